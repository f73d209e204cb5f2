/*
 * Supplies field values for a company health insurance entry form, checks the entered data before
 * a calculation, picks the mail recipients and imports a CSV file of insured persons.
 * GetWertProdukt maps a field key to a value taken from the firm, the product, the financing
 * blocks or the contract. PruefeErfassung runs its checks in a fixed order and stops at the first
 * one that fails; most failing checks add a message to Meldungen first. DateiHochladen sets the
 * upload flag and message that PruefeCsv reads, and it rebuilds the CSV persons and age groups. It
 * also sets the flag that makes PruefeSg2A recalculate the SG2A surcharge.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.AntragKrankenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.BetrieblicheKv;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO.Csv.Objecter.Bestücker;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

#endregion

namespace SYRIVO.Net.BL.KrankenOF.Rechner.BetrieblicheKrankenversicherung {
    public sealed partial class BT_BetrieblicheOF : BT_KrankenOF {
        #region Methoden

        #region IBT_ValueClass Mitglieder

        /// <summary>
        /// Chooses the value by efi.Schluessel. Keys that match no case return null, and so do the
        /// location keys, which break out of the switch instead of returning.
        /// </summary>
        public override object GetWertProdukt(BT_ErfassungsfeldInfo efi, BT_KrankenProdukt produkt)
        {
            string schluessel = efi.Schluessel;
            // Keys with the "EAG-" prefix are answered by the firm before SetElternKindBeziehung
            // runs, so they never need parent information.
            if (schluessel.StartsWith("EAG-"))
            {
                return GetWertFirma(efi);
            }
            // Must run before the switch, because the financing cases below read
            // efi.ElternInfo.Schluessel to find their financing block.
            efi.SetElternKindBeziehung();

            switch (schluessel)
            {
                //Firma
                case "BrancheOberbegriff":
                case "HatMiniJobber":
                case "Beitragsberechnung":
                case "NameFirma":
                case "Strasse":
                case "Hausnummer":
                case "ArbeitgeberAnsprechpartner":
                case "FunktionDesAnsprechpartners":
                case "ZeileTelefontypnummer1":
                case "Telefon":
                case "EMail":
                case "Homepage":
                    return GetWertFirma(efi);

                case "Laenderkuerzel":
                case "Ort":
                case "PLZ":
                    // The return value of this call is not used, so these keys end up at the final
                    // return null.
                    BT_BasisOF.GetWertPerson(efi, _firma);
                    break;
                case "HatWeitereFinanzierung":
                    {
                        // Asks about the block after the parent's block: if the parent key gives
                        // financing number 2, this checks whether financing 3 exists.
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel) + 1;
                        return HatWeitereFinanzierung(finanzierungsNum);
                    }
                case "VersBeginn":
                    // Uses the begin date of the first sales product when the list exists and is
                    // not empty. Otherwise it falls back to the passed product, which may be null
                    // and then gives null.
                    if (TAA.Verkaufsprodukt == null)
                    {
                        return produkt?.Beginn_DateTime;
                    }
                    var verkaufsProdukt = TAA.Verkaufsprodukt.FirstOrDefault();
                    if (verkaufsProdukt != null)
                    {
                        return verkaufsProdukt.Beginn_DateTime;
                    }
                    return produkt?.Beginn_DateTime;
                case "Zahlweise":
                    // A product without a requested payment mode gives null instead of a string,
                    // so the field stays empty.
                    if (produkt?.GewuenschteZahlungsweise == null)
                    {
                        return null;
                    }
                    return produkt.GewuenschteZahlungsweise.ToString();
                case "Finanzierung":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        return GetFinanzierungArtAsString(finanzierungsNum);
                    }
                case "AgAnteil":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        return GetAgAnteil(finanzierungsNum);
                    }
                case "AnAnteil":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        return GetAnAnteil(finanzierungsNum);
                    }
                case "AgAnteilArt":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        return GetFinanzierungEinheit(finanzierungsNum);
                    }
                case "KOMPCheckBox ":
                case "KOMPZCheckBox":
                case "CARECheckBox ":
                case "AMEDCheckBox":
                case "VORSCheckBox":
                case "SUHCheckBox":
                case "ZE30CheckBox":
                case "ZE40CheckBox":
                case "ZE50CheckBox":
                case "ZRCheckBox":
                case "ZVCheckBox":
                case "SG2ACheckBox":
                case "SZUCheckBox":
                case "ZEP80CheckBox":
                case "TA6CheckBox":
                case "KHTJNCheckBox":
                case "Ptf1JNCheckBox":
                case "Ptf2JNCheckBox":
                case "Ptf3JNCheckBox":
                case "PtsJNCheckBox":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        var tarif = BetrieblicheTarifCheckbox.Tarif4CheckboxSchluessel(efi.Schluessel);
                        // The checkbox is ticked only when the tariff for this key is assigned to
                        // the same financing block as the field's parent. For example, a tariff in
                        // block 1 shows as ticked only inside block 1.
                        return GetFinanzierungNum4Tarif(tarif.ToString()) == finanzierungsNum;
                    }

                case "BestehenderTagegeldWoche":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        // The SP daily allowance is shown only in the block that finances SP;
                        // every other block gets 0.
                        return GetFinanzierungNum4Tarif(BT_Tarif.KV_TARIFE.SP.ToString()) == finanzierungsNum
                                   ? produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.SP)
                             : 0;
                    }
                case "KrankenhausTagesatz":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        return GetFinanzierungNum4Tarif(BT_Tarif.KV_TARIFE.KHT.ToString()) == finanzierungsNum
                                   ? produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.KHT)
                             : 0;
                    }
                case "PflegeGesamtTagessatzPTF":
                    {
                        // Reads the product from HoleEinKrankenProdukt instead of the passed
                        // product. Only the first sum or benefit entry is used, converted to int,
                        // and null is returned when there is none.
                        var bkvProdukt = HoleEinKrankenProdukt();
                        if (bkvProdukt.VersicherungssummeOderLeistung == null || !bkvProdukt.VersicherungssummeOderLeistung.Any())
                        {
                            return null;
                        }
                        return Convert.ToInt32(bkvProdukt.VersicherungssummeOderLeistung.First().Wert);
                    }
                case "PflegeTagegeldPTSWert":
                    {
                        int finanzierungsNum = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        return GetFinanzierungNum4Tarif(BT_Tarif.KV_TARIFE.PTS.ToString()) == finanzierungsNum
                                   ? produkt.HoleTagegeld(BT_Tarif.KV_TARIFE.PTS)
                             : 0;
                    }
                case "PtfJNCheckBox":
                    {
                        int aktFinanzierung = BetrieblicheEfiHelper.GetFinanzierungsNum(efi.ElternInfo.Schluessel);
                        // True only when PTF, PTF2 and PTF3 all belong to the current financing
                        // block. If even one of them is financed in another block, the result is
                        // false.
                        return new List<BT_Tarif.KV_TARIFE>
                               {
                                   BT_Tarif.KV_TARIFE.PTF, BT_Tarif.KV_TARIFE.PTF2, BT_Tarif.KV_TARIFE.PTF3
                               }.All(tarif
                                         => GetFinanzierungNum4Tarif(tarif.ToString())
                                            == aktFinanzierung);
                    }
                case "AngebotVerschluesseln":
                    return Antrag.AngebotVerschluesseln;
                case "PasswortEmailVersandVollstaendigeUnterlagenVVG":
                    return Daten.PdfSchluessel1;
                case "VersandMitStandardtext":
                    return Antrag.StandardtextVerwenden;
            }
            return null;

        }

      /// <summary>
      /// Picks the address in this order. The broker key, or a missing contact person, goes to the
      /// base logic. Next is the contact's VVG mail for "SendAbschluss", then the contact's general
      /// mail. When every mail is empty, the base logic decides.
      /// </summary>
      public override List<string> GetMailAdresse(BT_Typ? typ, string id) {
        if (id == "VermittlerMail" || Ansprechpartner == null) {
          return base.GetMailAdresse(typ, id);
        }
        else if (id=="SendAbschluss" && !string.IsNullOrEmpty(Ansprechpartner.EMail_VVGSenden())) {
          return new List<string> {Ansprechpartner.EMail_VVGSenden()};
        }
        else if (!string.IsNullOrEmpty(Ansprechpartner.EMail())) {
          return new List<string> {Ansprechpartner.EMail()};
        }
        return base.GetMailAdresse(typ, id);
      }


      #endregion

      /// <summary>
      /// Runs CSV, person count, begin date, tariff presence, age limits, ZV and SG2A checks in
      /// this order. The first failure returns false and the later checks are skipped. The
      /// ohnePruefungTarifKombi parameter is not read here.
      /// </summary>
      public override bool PruefeErfassung(bool ohnePruefungTarifKombi = false)
        {
            BT_MeldungsFactory mf = BT_Singleton<BT_MeldungsFactory>.Instance;
            if (Meldungen == null)
            {
                Meldungen = new SYRIVO.Net.DM.Basis.BT_List<IBT_Meldung>();
            }
            // Only blocking error messages from a previous run are removed. Hint messages are
            // kept.
            Meldungen.RemoveAll(item => item.ArtID == BT_ST_Meldungsart.Fehler);

            // The upload result is checked first, so a broken file is reported before any count or
            // age message.
            if (!PruefeCsv(mf))
            {
                return false;
            }
            if (!PruefeAnzahlPersonen(mf))
            {
                return false;
            }
            BT_KrankenProdukt kprodukt = HoleEinKrankenProdukt();
            // A product without a begin date fails without a message. The age check below needs
            // this date to compute the entry age.
            if (!kprodukt.Beginn_DateTime.HasValue)
            {
                return false;
            }
            if (!PruefeSindTarifeDa(mf, kprodukt))
            {
                return false;
            }
            if (!PruefeAltersbegrenzungen(mf, kprodukt))
            {
                return false;
            }

            if (!PruefeZv(mf, kprodukt))
            {
                return false;
            }

            if (!PruefeSg2A(mf, kprodukt))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the CSV calculation mode depends on the upload. A failed upload adds the exception
        /// text saved by DateiHochladen as an error.
        /// </summary>
        private bool PruefeCsv(BT_MeldungsFactory meldungsFactory)
        {
            if (Beitragsberechnung != "CSV")
            {
                return true;
            }
            if (FehlerBeimHochladen) 
{
                // MeldungBeimDateiLaden holds the message of the exception caught during the last
                // failed import.
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL, MeldungBeimDateiLaden));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ten or more persons pass without a message. Fewer than 5 are rejected with an error. For
        /// example, 7 persons pass with a hint that all employees must take part, while 3 persons
        /// fail.
        /// </summary>
        private bool PruefeAnzahlPersonen(BT_MeldungsFactory meldungsFactory)
        {
            if (AnzahlVp > 9)
            {
                return true;
            }
            if (AnzahlVp < 5)
            {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL,"Unter 5 Personen ist leider kein Angebot möglich."));
                return false;
            }
            // Only counts from 5 to 9 get here, because smaller counts have already returned.
            if (AnzahlVp > 0)
            {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL, @"Firmen unter 10 Mitarbeitern können nur versichert werden, wenn alle Mitarbeiter teilnehmen und es mindestens 5 Personen sind."));
                return true;
            }

            if(Beitragsberechnung == "CSV")
            {
				MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL, "Entweder wurde noch keine CSV-Datei eingelesen oder es sind keine korrekten Personendaten in der Datei."));
                return false;
            }
            if (Beitragsberechnung == "EAG")
            {
				MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL, "Sie haben keine Werte in den Altersgruppen erfasst."));
                return false;
            }

            return true;
        }

        /// <summary>
        /// The product needs at least one elementary product, meaning a chosen tariff. A null or
        /// empty list adds an error.
        /// </summary>
        private bool PruefeSindTarifeDa(BT_MeldungsFactory meldungsFactory, BT_KrankenProdukt kprodukt)
        {
            if (kprodukt.Elementarprodukt != null && kprodukt.Elementarprodukt.Any())
            {
                return true;
            }
            MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL, "Kein Tarif ausgewählt"));
            return false;
        }

        /// <summary>
        /// Checks every insured person against every chosen tariff. The first person whose entry
        /// age is outside a tariff's limits stops the check with one error. If there are no
        /// persons, the check passes.
        /// </summary>
        private bool PruefeAltersbegrenzungen(BT_MeldungsFactory meldungsFactory, BT_KrankenProdukt kprodukt)
        {
            if (kprodukt == null || kprodukt.Beginn_DateTime == null)
            {
                return false;
            }
            var bkvPersonen = BetrieblicheErweiterungen.GetBkvVersichertePersonen(Verkaufsproduktlist, PartnerListe,
                                                                                  TAA);
            if (!bkvPersonen.Any())
            {
                return true;
            }

            foreach (BT_Person person in bkvPersonen)
            {
                // Null entries in the person list are skipped and do not cause an error.
                if (person == null)
                {
                    continue;
                }
                foreach (BT_Tarif tarif in kprodukt.Elementarprodukt)
                {
                    DateTime? geburtsdatum = person.Geburtsdatum_DateTime;
                    // A missing birth date is reported as an incomplete CSV column and ends the
                    // check.
                    if (geburtsdatum == null)
                    {
                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler
                                       , BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL
                                       , "Fehler in csv-Datei: Spalte mit Geburtsdatum nicht vollständig ausgefüllt"));
                        return false;
                    }
                    DateTime geburtsDatum2 = geburtsdatum.Value;
                    DateTime? beginn = kprodukt.Beginn_DateTime;
                    // The age is taken at the insurance begin date, not today. A person whose
                    // computed age at the begin date is 1 above a tariff's maximum is rejected for
                    // that tariff.
                    int aussagVersIntegerLebensalter = BT_AllgemeineFunktionen.Lebensalter(geburtsDatum2, beginn.Value);
                    // The maximum entry age depends on the current user and the tariff, while the
                    // minimum depends only on the tariff.
                    int maxEintrittsalter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, tarif);
                    int minEintrittsalter = KrankenEintrittsalter.GetMinEintrittsalter(tarif);
                    if (aussagVersIntegerLebensalter > maxEintrittsalter
                        || aussagVersIntegerLebensalter < minEintrittsalter)
                    {
                        string tarifS = BT_KrankenBasis.TarifIdFuerAusgabe(
                            BT_KrankenBasis.KV_TarifID(tarif.TarifID));
                            
                        string zieltarif = "Tarif " + tarifS;
                        // The message shows the birth date as day-month-year with dashes, and the
                        // tariff ID in its output form.
                        string meldung = "Personen mit Geburtsdatum " + geburtsdatum.Value.ToString("dd-MM-yyyy") + " sind für " + zieltarif + " nicht versicherbar";

                        MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL, meldung));

                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// With SG2A chosen in age-group mode, only a hint is added, because exact birth dates are
        /// unknown. In CSV mode, the age structure surcharge decides whether SG2A can be insured.
        /// </summary>
        private bool PruefeSg2A(BT_MeldungsFactory meldungsFactory, BT_KrankenProdukt kprodukt)
        {
            BT_Tarif tarifSg2A = kprodukt.HoleTarif(BT_Tarif.KV_TARIFE.SG2A);

            if (tarifSg2A != null && ((Beitragsberechnung == "EAG")))
            {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL
                    ,
                                                           @"Bitte beachten Sie: Beim Tarif SG2A muss unter Umständen ein Altersstrukturzuschlag berechnet werden. Ein verbindlicher Beitrag kann daher nur nach Bekanntgabe der genauen Geburtsdaten genannt werden"));

            }

            if (tarifSg2A != null && Beitragsberechnung == "CSV")
            {
                try
                {
                  // The surcharge is recalculated only after a new upload has set this flag.
                  if (ZuschlagSg2ARechnen)
                    {
                        BkvErmittlungAlterszuschlagSG2A();
                    }
                }
                catch (Exception)
                {
                    // 51 is just above the 50 percent limit below, so a failed calculation always
                    // rejects SG2A.
                    Sg2AZuschlagProzent = 51;
                }
                // A surcharge of 50 passes, while 51 or more adds an error and fails the check.
                if (Sg2AZuschlagProzent > 50)
                {
                    MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL
                        ,
                                                                     "Der Tarif SG2A ist wegen der vorgegebenen Altersstruktur nicht versicherbar."));

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ZV cannot be insured on its own. It needs at least one ZE, ZR, AMED, VORS or SUH tariff.
        /// </summary>
        private bool PruefeZv(BT_MeldungsFactory meldungsFactory, BT_KrankenProdukt kprodukt)
        {

            if (kprodukt.HoleTarif(BT_Tarif.KV_TARIFE.ZV) == null)
            {
                return true;
            }
            // A count of 1 means ZV is the only chosen tariff, because HoleTarif found ZV above.
            if (kprodukt.Elementarprodukt.Count == 1)
            {
                MeldungHinzufuegen(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL
                    , "Der Tarif ZV darf nicht alleine versichert werden. Hierzu muss immer eine Kombination mit den ZE-Tarifen, dem ZR, AMed, VORS oder SuH vorliegen."));

                return false;

            }

            // This message is of the hint kind, but the check still returns false, so the entry is
            // blocked.
            if (!kprodukt.HatZE() && !kprodukt.HatZR() && !kprodukt.HatAMED() && !kprodukt.HatVORS() && !kprodukt.HatSUH())
            {
                MeldungHinzufuegen(
                  meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.STANDARD_MELDUNGSSCHLUESSEL,
                                                "Der Tarif ZV muss immer in Kombination mit den ZE-Tarifen, dem ZR, AMed, VORS oder SuH abgeschlossen werden."));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes the upload and parses it into person records. On success it replaces the earlier
        /// CSV persons and age groups with the new data.
        /// </summary>
        public override void DateiHochladen(string base64, string name, string id) {
            // Decoding happens outside the try block, so invalid Base64 throws a FormatException
            // to the caller and sets no upload flag.
            byte[] csvDatei = Convert.FromBase64String(base64);

            IList<SYRIVO.Net.BL.KrankenBestandsaktion.Daten.DatenBestandsAktionKranken> bestandsaktionPersonen;
            try {
                ObjektVonCsvBestücker<SYRIVO.Net.BL.KrankenBestandsaktion.Daten.DatenBestandsAktionKranken> csvBestücker =
                  new ObjektVonCsvBestücker<SYRIVO.Net.BL.KrankenBestandsaktion.Daten.DatenBestandsAktionKranken>();
                bestandsaktionPersonen = csvBestücker.BestückeObjektVonCsv(csvDatei);
                FehlerBeimHochladen = false;
                MeldungBeimDateiLaden = "";
                CsvFileName = name;
            }
            catch (Exception e) {
                // A parse error keeps the previous persons and age groups unchanged. It only
                // records the failure, which PruefeCsv reports on the next check.
                FehlerBeimHochladen = true;
                MeldungBeimDateiLaden = e.Message;
                return;
            }
            // Forces PruefeSg2A to recalculate the SG2A surcharge for the new persons.
            ZuschlagSg2ARechnen = true;
            // Old CSV persons and age-group values are cleared before inserting, so the new data
            // replaces the previous import and is not added to it.
            LoescheCsvPersonen();
            LeereAltersgruppen();
            // The same id list is passed to both inserts, which run in this order: the
            // partner-list insert first, then the age-group insert.
            IList<string> importierteIds = new List<string>();
            InsertCsvDatenInPartnerListe(bestandsaktionPersonen, importierteIds);
            InsertCsvDatenInPersonenAltergruppen(importierteIds);
        }

        #endregion
    }
}
