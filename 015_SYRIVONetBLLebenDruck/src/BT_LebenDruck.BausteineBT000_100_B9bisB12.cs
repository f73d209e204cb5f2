/*
 * Builds the anti-money-laundering blocks of a life insurance application print and appends them
 * to the shared m_variantenListe. Each method first checks the product type and the application
 * data (TAA, PartnerListe, VersicherungsNehmer) to decide whether anything is printed. If so, it
 * creates a block with a report variant number and spacing, fills its variable list with checkbox
 * and text values, attaches the optional footer, and appends it. B9 opens a block group and always
 * hands over to B10, which closes that group. B12 chains on to B13. When data is missing, fields
 * get FormularfeldBleiben = true so they stay as form fields in the PDF; otherwise the
 * _antragCloud flag decides.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Partner;
using System.Collections.Generic;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{

    /// <summary>
    /// Basisklasse für den Druck der PK-/DV-/UKF-/PF-/RüDe-Schemata des Lebensversicherers
    /// </summary>
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {

        /// <summary>
        /// Ausgeben Baustein BT000_100_B9 - Apschlussbaustein für Antrag
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B9(BT_Produkt _prod, BT_DruckInfo _fuss)
        {

            //78 PK
            if (_prod.IstPensionskasse() || _prod.IstDirektversicherung() || _prod.IstUnterstuetzungskasse() || _prod.IstPensionsfonds())
            {
                // Pensionskasse, Direktversicherung, Unterstützungskasse and Pensionsfonds
                // products get neither B9 nor B10, because B10 is only reached through the rest of
                // this method.
                return;
            }

            BT_DruckInfoGruppen baustein;

            // Stays null when the application names no partner ID or no partner in PartnerListe
            // has it; a null here leads to the "no tax data" checkbox branch and to B10 being
            // called with null.
            BT_Partner wirtschaftlichBerechtigteBT_Partner = null;
            //wichtig: Zeich am Eintrag im Plänemanager ändern, falls switch/case geändert wird!
            var str = "WB";

            String partnerid;
            partnerid = TAA.GetPartnerIDVonWirtschaftlichBerechtigten();
            if (partnerid != null)
            {
                // Lazy filter over PartnerListe by ID; Count() and FirstOrDefault() each enumerate
                // it, and with duplicate IDs the first match wins.
                var person = PartnerListe.Where(_person => _person.PartnerID == partnerid);
                if (person.Count() > 0)
                {
                    wirtschaftlichBerechtigteBT_Partner = person.FirstOrDefault();
                }

                //Hiernach nichts ausgeben
                if (wirtschaftlichBerechtigteBT_Partner != null && wirtschaftlichBerechtigteBT_Partner.PartnerID == VersicherungsNehmer.PartnerID)
                {
                    // When the partner found is the policyholder, the method ends before creating
                    // anything, so neither B9 nor B10 is appended.
                    return;
                }
            }
            // Group opener; ErsterBausteinInGruppe below marks it as the first block, and the
            // group is only closed by the last block B10 appends.
            baustein = new BT_DruckInfoGruppen("0_B9.2");
            baustein.VariantenNrInReport = 355;
            baustein.Abstand = BT_BausteinAbstand.Zeilen1_5;


            // Ja and Nein share one FeldName, so the pair acts as one yes/no form field and the
            // 1/0 values decide which box is ticked; a missing partner or Besteuerung, or a flag
            // that is neither true nor false, falls to the last branch.
            if (wirtschaftlichBerechtigteBT_Partner != null && wirtschaftlichBerechtigteBT_Partner.Besteuerung != null && wirtschaftlichBerechtigteBT_Partner.Besteuerung.SteuerpflichtNurInD == true)
            {
                baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDJa",1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + str });
                baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDNein",0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + str });
            }
            else if (wirtschaftlichBerechtigteBT_Partner != null && wirtschaftlichBerechtigteBT_Partner.Besteuerung != null && wirtschaftlichBerechtigteBT_Partner.Besteuerung.SteuerpflichtNurInD == false)
            {
                baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDJa",0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + str });
                baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDNein",1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteueransaessigDJN" + str });
            }
            else
            {//Besteuerungsdaten nicht vorhanden, unansässigkeitserklärung bleibt auf jeden Fall im Pdf
                // Both boxes stay unticked and the fields are kept regardless of _antragCloud, so
                // the declaration can be filled in by hand.
                baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDJa",0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_KGWGSteueransaessigDJN" + str });
                baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteueransaessigDNein",0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_KGWGSteueransaessigDJN" + str });
            }

            if (_fuss != null)
            {
                baustein.FussBaustein = _fuss;
            }

            // These two flags mark the start of the group that B10 attaches its blocks to. This is
            // why B10 must run right after the block is appended, as it does below.
            baustein.ErsterBausteinInGruppe = true;
            baustein.AnGruppeAnhaengen = true;
            m_variantenListe.Add(baustein);

            // An empty SteuerdatenImAusland list is passed to B10 as null rather than as an empty
            // list. B10 emits nothing for an empty non-null list and would then leave the group
            // open; with null it appends one blank closing block.
            if (wirtschaftlichBerechtigteBT_Partner != null && wirtschaftlichBerechtigteBT_Partner.Besteuerung != null && wirtschaftlichBerechtigteBT_Partner.Besteuerung.SteuerdatenImAusland.Count > 0)
                //Wichtig: Zeich am Eintrag im Plänemanager ändern, falls Abfrage vom if wichtig wird
                AusgebenBausteinBT000_100_B10(wirtschaftlichBerechtigteBT_Partner.Besteuerung.SteuerdatenImAusland, _fuss, str);
            else
                AusgebenBausteinBT000_100_B10(null, _fuss, str);


        }



        /// <summary>
        /// Ausgeben Baustein BT000_100_B10 - Angaben zu im Ausland steuerpflichtigen Steuerdaten / Unansässigkeitserklärung
        /// </summary>
        /// <param name="steuerdaten"></param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B10(BT_List<BT_SteuerdatenImAusland> steuerdaten, BT_DruckInfo _fuss, string _endung)
        {
            // Zero-based entry index, used both to detect the last entry and as a field name
            // suffix so that each entry gets its own form fields.
            var count = 0;
            BT_DruckInfoGruppen baustein = null;
            if (steuerdaten != null)
            {
                foreach (BT_SteuerdatenImAusland sd in steuerdaten)
                {
                    // Only the last entry uses 0_B10.2 (variant 358); earlier ones use 0_B10.1
                    // (357). With three entries, counts 0 and 1 give B10.1 and count 2 gives
                    // B10.2; a single entry gives only B10.2.
                    if (count == steuerdaten.Count - 1)
                    {
                        baustein = new BT_DruckInfoGruppen("0_B10.2");
                        baustein.VariantenNrInReport = 358;
                        baustein.Abstand = BT_BausteinAbstand.EineZeile;
                    }
                    else
                    {
                        baustein = new BT_DruckInfoGruppen("0_B10.1");
                        baustein.VariantenNrInReport = 357;
                        baustein.Abstand = BT_BausteinAbstand.EineZeile;
                    }

                    if (_fuss != null)
                    {
                        baustein.FussBaustein = _fuss;
                    }

                    baustein.AnGruppeAnhaengen = true;
                    if (count == steuerdaten.Count - 1)
                    {
                        // Closes the group opened by B9's 0_B9.2 block.
                        baustein.LetzterBausteinInGruppe = true;
                    }
                    // The country enum is turned into display text by BT_EnumToString.Land; both
                    // text fields are 290 wide and named e.g. "CA_GWGSteueransaessigWoWB1" for the
                    // second entry with suffix "WB".
                    baustein.VariablenListe.Add(new BT_DruckVarWert("GWGSteueransaessigWo", BT_EnumToString.Land(sd.Land)) { FormularfeldBleiben = _antragCloud, FeldBreite = 290, FeldName = "CA_GWGSteueransaessigWo" + _endung + count });
                    baustein.VariablenListe.Add(new BT_DruckVarWert("GWGSteuernummer", sd.Steuernummer) { FormularfeldBleiben = _antragCloud, FeldBreite = 290, FeldName = "CA_GWGSteuernummer" + _endung + count });

                    // If WeiteresLandVorhanden is neither true nor false, no Ja/Nein checkbox pair
                    // is added for this entry.
                    if (sd.WeiteresLandVorhanden == true)
                    {
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteuerWeiterenStaatenJa",1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteuerWeitereStaaten" + _endung + count });
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteuerWeiterenStaatenNein",0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteuerWeitereStaaten" + _endung + count });
                    }
                    else if (sd.WeiteresLandVorhanden == false)
                    {
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteuerWeiterenStaatenJa",0) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteuerWeitereStaaten" + _endung + count });
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KGWGSteuerWeiterenStaatenNein",1) { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_KGWGSteuerWeitereStaaten" + _endung + count });
                    }

                    // The Z90 value is computed from the same suffix and added to every B10 block,
                    // including the placeholder below.
                    baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z90", LiefereVariableBT000_100_Z90(_endung)));

                    m_variantenListe.Add(baustein);

                    count++;
                }
            }
            else
            {
                // Placeholder when there is no foreign tax data: a single closing block with
                // empty, kept fields. count is still 0, so the names end in "0", as for a first
                // real entry.
                baustein = new BT_DruckInfoGruppen("0_B10.2");
                baustein.VariantenNrInReport = 358;
                baustein.Abstand = BT_BausteinAbstand.EineZeile;
                baustein.AnGruppeAnhaengen = true;
                baustein.LetzterBausteinInGruppe = true;
                if (_fuss != null)
                {
                    baustein.FussBaustein = _fuss;
                }

                baustein.VariablenListe.Add(new BT_DruckVarWert("GWGSteueransaessigWo", "") { FormularfeldBleiben = true, FeldBreite = 290, FeldName = "CA_GWGSteueransaessigWo" + _endung + count });
                baustein.VariablenListe.Add(new BT_DruckVarWert("GWGSteuernummer", "") { FormularfeldBleiben = true, FeldBreite = 290, FeldName = "CA_GWGSteuernummer" + _endung + count });
                baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z90", LiefereVariableBT000_100_Z90(_endung)));
                m_variantenListe.Add(baustein);
            }

        }

        /// <summary>
        /// Ausgeben Baustein BT000_100_B11 - Persönliche Identifikation 
        /// </summary>
        /// <param name="_prod">aktuelles Produkt</param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B11(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            BT_Partnerrolle zahlendePerson = null;
            BT_Partner zs = null;

            // Null when TAA is not a BT_Antrag; then no payer is determined, selbstabbuchend is
            // false and the PEP and payer checks below cannot return early.
            var taa = TAA as BT_Antrag;
            //Beitragszahler ermitteln
            if (taa != null)
            {
                zahlendePerson = taa.Beitragszahler;
                if (zahlendePerson != null && VersicherungsNehmer != null)
                {
                    // A payer who is the policyholder resolves directly to VersicherungsNehmer.
                    // Otherwise PartnerListe is scanned, the loop keeps the last match if IDs
                    // repeat, and zs stays null if nothing matches.
                    if (zahlendePerson.PartnerID == VersicherungsNehmer.PartnerID)
                    {
                        zs = VersicherungsNehmer;
                    }
                    else
                    {
                        foreach (var zahlungspartner in PartnerListe.Where(part => part.PartnerID == zahlendePerson.PartnerID))
                        {
                            zs = zahlungspartner;
                        }
                    }
                }
            }

            //?: Zahlungsart ist Lastschriftverfahren
            bool selbstabbuchend = taa != null && taa.Zahlungsart != null && taa.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1;
            // The running premium is compared against both limits below, whatever the payment
            // frequency.
            decimal lbeitr = Basis.Druck.BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_prod);
            //Beitragszahler ist VN des Vertrags und selbstabbuchend => bei laufender Zahlung bis 12.000, bei Einmalzahlung bis 100.000 KEIN Baustein
            if (zahlendePerson != null && VersicherungsNehmer != null && zahlendePerson.PartnerID == VersicherungsNehmer.PartnerID && selbstabbuchend)
            {
                // A policyholder paying his own premium by direct debit gets no block up to 12,000
                // for recurring payment or 100,000 for a single payment. For example, a single
                // payment of 100,000 returns, 100,000.01 continues, and a recurring 15,000
                // continues.
                if (((lbeitr <= 12000) && (_prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)) ||
                    ((lbeitr <= 100000) && (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)))
                {
                    return;
                }
            }


            //Pensions/Unterstuetzungskasse: Kein Baustein
            if (_prod.IstPensionskasse() || _prod.IstUnterstuetzungskasse() || _prod.IstDirektversicherung() && taa != null && taa.PersonMitPEP == false)
            {
                // && binds tighter than ||, so Pensionskasse and Unterstützungskasse always
                // return. Direktversicherung returns only for a BT_Antrag whose PersonMitPEP is
                // false.
                return;
            }

            // Remaining bAV products are skipped unless they are a Wertkonto or a
            // Rückdeckungsversicherung with or without UK.
            if ((_prod.IstBav() && (!(_prod.IstWertkonto())) && (!(_prod.IstRueckdeckungsversicherungMitUk())) && (!(_prod.IstRueckdeckungsversicherungOhneUk()))))
            {
                return;
            }

            // Skips only the case of a known payer who pays by direct debit but could not be
            // resolved to a partner, for example when the payer is not in PartnerListe.
            if (zs != null || !selbstabbuchend  || zahlendePerson == null )
            {
                //Nur bei Zusatzleistung "Zulagenvermittlung" NICHT ausgeben
                if ((!(_prod.IstZulagenRente())))
                {
                    BT_DruckInfo baustein;
                    // Kapitalisierungstarif products print block 10_B2.2a (variant 7571) instead
                    // of 0_B11.2 (variant 351); both get the same variables.
                    if ((_prod.IstKapitalisierungsTarif()))
                    {
                        baustein = new BT_DruckInfo("10_B2.2a");
                        baustein.VariantenNrInReport = 7571;
                        baustein.Abstand = BT_BausteinAbstand.Zeilen1_5;
                    }
                    else
                    {
                        baustein = new BT_DruckInfo("0_B11.2");
                        baustein.VariantenNrInReport = 351;
                        baustein.Abstand = BT_BausteinAbstand.Zeilen1_5;
                    }

                    if (_fuss != null)
                    {
                        baustein.FussBaustein = _fuss;
                    }


                    //Die Variabeln aus dem Formular werden nun separat gesetzt
                    var termine = new List<BT_DruckVarWert>();
                    //*************************
                    // PID Prüfung
                    //**************

                    BT_Person VSNehmerPerson = null;
                    BT_Ausweis Ausweis = null;
                    // The identity data always comes from the policyholder as a person, not from
                    // the resolved payer, and only the first Ausweis entry is used.
                    if (VersicherungsNehmerAlsPerson != null)
                        VSNehmerPerson = VersicherungsNehmerAlsPerson;
                    if (VSNehmerPerson !=null)
                        Ausweis = VSNehmerPerson.Ausweis.FirstOrDefault();
                    if (Ausweis !=null)
                    {
                        // Personalausweis and Reisepass tick their own box. Any other document
                        // type leaves both unticked and keeps the fields for manual entry.
                        if(Ausweis.Ausweistyp == BT_ST_Ausweistyp.Personalausweisnummer)
                        {
                            termine.Add(new BT_DruckVarWert("KPersonalausweis",1) {Checkbox = true, FormularfeldBleiben = _antragCloud});
                            termine.Add(new BT_DruckVarWert("KReisepass",0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        }else if (Ausweis.Ausweistyp == BT_ST_Ausweistyp.Reisepassnummer)
                        {
                            termine.Add(new BT_DruckVarWert("KReisepass",1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            termine.Add(new BT_DruckVarWert("KPersonalausweis",0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        }else
                        {
                            termine.Add(new BT_DruckVarWert("KReisepass",0) { FormularfeldBleiben = true, Checkbox = true });
                            termine.Add(new BT_DruckVarWert("KPersonalausweis",0) { FormularfeldBleiben = true, Checkbox = true });
                        }


                        // Number, authority and expiry date are each kept as an empty editable
                        // field when blank. Otherwise they are filled and kept only if
                        // _antragCloud is set.
                        if(string.IsNullOrWhiteSpace(Ausweis.Ausweisnummer))
                        {
                            termine.Add(new BT_DruckVarWert("Nummer", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                        }
                        else
                        {
                            termine.Add(new BT_DruckVarWert("Nummer", Ausweis.Ausweisnummer) { FormularfeldBleiben = _antragCloud, FeldBreite = 830 });
                        }

                        if(string.IsNullOrWhiteSpace(Ausweis.AusstellendeBehoerde))
                        {
                            termine.Add(new BT_DruckVarWert("Behoerde", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                        }
                        else
                        {
                            termine.Add(new BT_DruckVarWert("Behoerde", Ausweis.AusstellendeBehoerde) { FormularfeldBleiben = _antragCloud, FeldBreite = 1330 });
                        }


                        if (Ausweis.GueltigBis_DateTime != null)
                        {
                            // The expiry date is printed as two-digit day, two-digit month and
                            // four-digit year, separated by dots.
                            termine.Add(new BT_DruckVarWert("RPgueltigBis", Ausweis.GueltigBis_DateTime.Value.ToString("dd.MM.yyyy")) { FormularfeldBleiben = _antragCloud, FeldBreite = 470 });
                        }
                        else
                        {
                            termine.Add(new BT_DruckVarWert("RPgueltigBis", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                        }

                    }
                    else
                    {
                        // No person or no ID document: all five identity fields are printed empty
                        // and kept.
                        termine.Add(new BT_DruckVarWert("KReisepass", 0) { FormularfeldBleiben = true, Checkbox = true });
                        termine.Add(new BT_DruckVarWert("KPersonalausweis", 0) { FormularfeldBleiben = true, Checkbox = true });
                        termine.Add(new BT_DruckVarWert("Nummer", "") { FormularfeldBleiben = true, FeldBreite = 830 });
                        termine.Add(new BT_DruckVarWert("Behoerde", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                        termine.Add(new BT_DruckVarWert("RPgueltigBis", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                    }


                    // These three checkboxes are always unticked and kept, whatever the data.
                    termine.Add(new BT_DruckVarWert("KGWG_HandelsReg",0) { Checkbox = true, FormularfeldBleiben = true });
                    termine.Add(new BT_DruckVarWert("KGWG_L300_02",0) { Checkbox = true, FormularfeldBleiben = true });
                    termine.Add(new BT_DruckVarWert("KGWG_Gruendung",0) { Checkbox = true, FormularfeldBleiben = true });

                    // Replaces the block's variable list with the assembled one, so anything the
                    // list held before is dropped.
                    baustein.VariablenListe = termine;

                    m_variantenListe.Add(baustein);
                }
            }
        }

        /// <summary>
        /// Ausgeben Baustein BT000_100_B12 - Angaben zur Mittelherkunft und Mittelverwendung
        /// </summary>
        /// <param name="_prod">aktuelle Produkt</param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B12(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            var taa = TAA as BT_Antrag;
            // Pensionsfonds, Unterstützungskasse and Pensionskasse get neither B12 nor B13.
            if (_prod.IstPensionsfonds() || _prod.IstUnterstuetzungskasse() || _prod.IstPensionskasse())
            {
                return;
            }

            BT_DruckInfo baustein = null;
            // Wertkonto, Direktversicherung, Pensionszusage and Rückdeckung without UK print
            // 0_B12.3 (1101). Other non-bAV products print 0_B12.2 (1100). Any remaining bAV
            // product gets no block, and B13 is then skipped.
            if ((_prod.IstWertkonto() || _prod.IstDirektversicherung() || _prod.IstPensionszusage() || _prod.IstRueckdeckungsversicherungOhneUk()))
            {
                baustein = new BT_DruckInfo("0_B12.3");
                baustein.VariantenNrInReport = 1101;
                baustein.Abstand = BT_BausteinAbstand.Zeilen1_5;
            }
            else if (!(_prod.IstBav()))
            {
                baustein = new BT_DruckInfo("0_B12.2");
                baustein.VariantenNrInReport = 1100;
                baustein.Abstand = BT_BausteinAbstand.Zeilen1_5;
            }

            if (baustein != null)
            {
                if (_fuss != null)
                {
                    baustein.FussBaustein = _fuss;
                }

                if (taa != null)
                {
                    // PersonMitPEP is ticked only when true. A value that is neither true nor
                    // false leaves the box unticked but keeps the field for manual entry.
                    if (taa.PersonMitPEP == true)
                    {
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KPolitischExponiertePerson",1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    }
                    else if (taa.PersonMitPEP == false)
                    {
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KPolitischExponiertePerson",0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                    }
                    else
                    {
                        baustein.VariablenListe.Add(new BT_DruckVarWert("KPolitischExponiertePerson",0) { Checkbox = true,  FormularfeldBleiben = true});
                    }
                }
                else
                {
                    // Without a BT_Antrag the PEP state is unknown, so the box is unticked and
                    // kept.
                    baustein.VariablenListe.Add(new BT_DruckVarWert("KPolitischExponiertePerson", 0) { Checkbox = true, FormularfeldBleiben = true });
                }


                m_variantenListe.Add(baustein);
                // B13 runs only after a B12 block was appended, with the same product and footer,
                // so its output follows B12 in m_variantenListe.
                AusgebenBausteinBT000_100_B13(_prod, _fuss);
            }
        }

    }
}
