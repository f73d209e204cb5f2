/*
 * Builds the entry-field trees for expenses, credits and the pension and health tab of an
 * analysis, and writes entered values from those trees back into the data. The build methods
 * create BT_ErfassungsfeldInfo nodes with fixed keys and attach getter callbacks such as
 * GetWertKredit. The SetWert methods walk the same trees by those keys and write values into each
 * person's BT_AnalysePartnerDaten and BT_Einkommen. The key "GruppeKredit" plus an index ties each
 * credit expander to a position in GetKredite(person). AufzuklappendeExpander is shared state: the
 * set methods add keys to it, and the next build marks the newest child and removes the key, so
 * values must be set before the tree is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AngestellteOed;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.RentenKompassOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        private void AddEfisAusgaben(BT_ErfassungsfeldInfo efiGruppe, BT_Person person)
        {
            person.GetAnalysePartnerDaten();
            // Builds an Ausgaben group holding one table; its first child is a header row with
            // three display-only text columns (Ausgabe, EUR, Zahlweise), followed by one row for
            // each expense type.
            BT_ErfassungsfeldInfo efiAusgabeGruppe = new BT_ErfassungsfeldInfo<string>(BT_AnalyseEfiSchluessel.GruppeAusgaben, "Ausgaben");
            efiAusgabeGruppe.AddTo(efiGruppe);
            BT_ErfassungsfeldInfo efiAusgabenTabelle = BT_ErfassungsfeldFabrik.InfoOberpunkt(BT_AnalyseEfiSchluessel.TabelleAusgaben, "Tabelle Ausgaben");
            efiAusgabenTabelle.Typ = BT_Typ.Tabelle;
            BT_ErfassungsfeldInfo efiTabellenUeberschrift = BT_ErfassungsfeldFabrik.InfoOberpunkt(BT_AnalyseEfiSchluessel.TabellenUeberschrift, "Tabellenüberschrift");
            efiTabellenUeberschrift.Typ = BT_Typ.TabelleUeberschrift;
            // The header row is added before the loop adds the data rows, so it stays the table's
            // first child and sits above every row.
            efiAusgabenTabelle.Add(efiTabellenUeberschrift);
            BT_ErfassungsfeldInfo<String> efiSpalte1 = BT_ErfassungsfeldFabrik.InfoString(BT_AnalyseEfiSchluessel.UeberschriftSpalte1, "Ausgabe");
            efiSpalte1.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            efiSpalte1.Typ = BT_Typ.Zeichenfolge;
            efiTabellenUeberschrift.Add(efiSpalte1);
            BT_ErfassungsfeldInfo<String> efiSpalte2 = BT_ErfassungsfeldFabrik.InfoString(BT_AnalyseEfiSchluessel.UeberschriftSpalte2, "EUR");
            efiSpalte2.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            efiSpalte2.Typ = BT_Typ.Zeichenfolge;
            efiTabellenUeberschrift.Add(efiSpalte2);
            BT_ErfassungsfeldInfo<String> efiSpalte3 = BT_ErfassungsfeldFabrik.InfoString(BT_AnalyseEfiSchluessel.UeberschriftSpalte3, "Zahlweise");
            efiSpalte3.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            efiSpalte3.Typ = BT_Typ.Zeichenfolge;
            efiTabellenUeberschrift.Add(efiSpalte3);
            efiAusgabeGruppe.Add(efiAusgabenTabelle);

            // Each row is built by BT_AusgabeArt.LiefereZeile from the person's data for that
            // expense type, so the row count equals the number of entries that
            // BT_AusgabeArt.Liste() returns.
            foreach (BT_AusgabeArt artEnum in BT_AusgabeArt.Liste())
            {
                BT_ErfassungsfeldInfo efiAusgabeArt = BT_AusgabeArt.LiefereZeile(person, artEnum);
                efiAusgabeArt.AddTo(efiAusgabenTabelle);
            }
        }

        private void AddEfisKredit(BT_ErfassungsfeldInfo efiAusgabeGruppe, BT_Person person)
        {
            // The fixed key "GruppeKredit" is the one SetGruppeAusgabensituation looks for when
            // values are written back.
            BT_ErfassungsfeldInfo<string> efiGruppeKredit = new BT_ErfassungsfeldInfo<string>("GruppeKredit", "Kredite");
            efiGruppeKredit.AddTo(efiAusgabeGruppe);

            List<BT_Ausgabe> ausgabenKredit = GetKredite(person);
            int loopIndex = 0;
            // With no credits, the group holds only a yes/no "Kredit vorhanden?" question;
            // SetWertEfiKredit adds an empty credit when it is answered yes.
            if (ausgabenKredit.Count == 0)
            {
                BT_ErfassungsfeldInfo<bool?> efiO_AD_AO_K3 = BT_AnalyseEfiFactory.VertragVorhanden;
                efiO_AD_AO_K3.AnzeigeText = "Kredit vorhanden?";
                efiO_AD_AO_K3.AddTo(efiGruppeKredit, person, GetWertKredit);
            }
            else
            {
                BT_ErfassungsfeldInfo<String> neueGruppeKredit = new BT_ErfassungsfeldInfo<string>();
                BT_Ausgabe lastAusgabe = ausgabenKredit.Last();
                foreach (BT_Ausgabe ausgabe in ausgabenKredit)
                {
                    // Keys and labels are numbered from the loop index; for example, two credits
                    // give GruppeKredit0 "Kredit 1" and GruppeKredit1 "Kredit 2". SetWertEfiKredit
                    // reads the number back from the key to find the credit again.
                    neueGruppeKredit = new BT_ErfassungsfeldInfo<string>("GruppeKredit" + loopIndex, "Kredit " + (loopIndex + 1));
                    neueGruppeKredit.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
                    neueGruppeKredit.AddTo(efiGruppeKredit);

                    BT_AnalyseEfiFactory.AusgabeArt.AddTo(neueGruppeKredit, ausgabe, GetWertKredit);
                    BT_AnalyseEfiFactory.AusgabeRatenhoehe.AddTo(neueGruppeKredit, ausgabe, GetWertKredit);
                    BT_AnalyseEfiFactory.AusgabeKreditZahlweise.AddTo(neueGruppeKredit, ausgabe, GetWertKredit);
                    BT_AnalyseEfiFactory.AusgabeAblauf.AddTo(neueGruppeKredit, ausgabe, GetWertKredit);

                    // Only the last credit's expander gets the "Weiteren Kredit" field, so at most
                    // one such question appears in the group.
                    if (ausgabe == lastAusgabe)
                    {
                        BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Kredit").AddTo(neueGruppeKredit, ausgabe, GetWertKredit);
                    }

                    loopIndex++;
                }

                // When SetWertEfiKredit has queued the key "GruppeKredit" (after "Weiteren Kredit"
                // was answered yes), the newest credit expander is marked Aktualisiert. The key is
                // then removed, so the mark applies to one rebuild only.
                BT_ErfassungsfeldInfo letztesKind = efiGruppeKredit.KindInfos.LastOrDefault();
                if (letztesKind != null &&
                    AufzuklappendeExpander.Contains(efiGruppeKredit.Schluessel))
                {
                    letztesKind.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                    AufzuklappendeExpander.Remove(efiGruppeKredit.Schluessel);
                }
            }
        }

        /// <summary>
        /// Getter for credit fields, chosen by the field key. Keys that are not listed return null,
        /// and an AusgabeArt with no matching credit type also returns null.
        /// </summary>
        private object GetWertKredit(BT_ErfassungsfeldInfo efi, object kreditObj)
        {
            // For the "Kredit vorhanden?" field the object passed in is the person, so ausgabe is
            // null here; that key returns before ausgabe is used.
            BT_Ausgabe ausgabe = kreditObj as BT_Ausgabe;
            string schluessel = efi.Schluessel;

            switch (schluessel)
            {
                case "AusgabeArt":
                    // The credit type is shown as the key of its BT_KreditArtInfo, the same text
                    // that BT_KreditArtInfo.FuelleBirpo receives back in SetWertEfiKredit.
                    BT_KreditArtInfo kreditArt = BT_KreditArtInfo.Create(ausgabe);
                    if (kreditArt != null)
                    {
                        return kreditArt.Schluessel;
                    }
                    break;
                case "Dahrlehen":
                    return ausgabe.Wert;
                case BT_AnalyseEfiSchluessel.KreditAblauf:
                    return ausgabe.Ablauf_DateTime;
                case "DahrlehenZahlweise":
                    // The payment mode is passed as text; SetWertEfiKredit turns the text back
                    // into a value through BT_ZahlweiseInfo.Create.
                    return ausgabe.Zahlweise.ToString();
                case BT_AnalyseEfiSchluessel.WeitereEingabe:
                case BT_AnalyseEfiSchluessel.VertragVorhanden:
                    // Both yes/no questions start as false on each build, so every yes leads to
                    // exactly one write-back.
                    return false;
                default:
                    break;
            }

            return null;
        }


        /// <summary>
        /// Passes the two known child groups of the income and expenses tab to their setters; other
        /// children are left untouched.
        /// </summary>
        public void SetTabEinnahmenAusgaben(BT_ErfassungsfeldInfo expander)
        {
            foreach (BT_ErfassungsfeldInfo efiGruppe in expander.KindInfos)
            {
                if (efiGruppe.Schluessel == BT_AnalyseEfiSchluessel.GruppeEinkommenssituation)
                {
                    SetWertEinkommenssituation(efiGruppe);
                }
                else if (efiGruppe.Schluessel == BT_AnalyseEfiSchluessel.GruppeAusgabensituation)
                {
                    SetWertAusgabensituation(efiGruppe);
                }
            }
        }

        private void SetWertEinkommenssituation(BT_ErfassungsfeldInfo efiGruppe)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiGruppe.KindInfos)
            {
                // Child keys are GruppeGehalt followed by a person-type text. A suffix equal to
                // the text of BT_PersonArt.Kunde selects KundeAlsPerson, and a suffix equal to the
                // text of Partner selects EhegatteBzwLebenspartner; any other suffix is skipped.
                if (efi.Schluessel.StartsWith(BT_AnalyseEfiSchluessel.GruppeGehalt))
                {
                    string personTyp = efi.Schluessel.Substring(BT_AnalyseEfiSchluessel.GruppeGehalt.Length);
                    if (personTyp == BT_PersonArt.Kunde.ToString())
                    {
                        SetWertEfiEinkommenssituation(efi, KundeAlsPerson);
                    }
                    else if (personTyp == BT_PersonArt.Partner.ToString())
                    {
                        SetWertEfiEinkommenssituation(efi, EhegatteBzwLebenspartner);
                    }
                }
            }
        }

        private void SetWertEfiEinkommenssituation(BT_ErfassungsfeldInfo efiGruppe, object personObj)
        {
            BT_Person person = personObj as BT_Person;

            // The civil-servant and public-service setters run for every child, before the
            // key-based branches below and whatever its key is.
            foreach (BT_ErfassungsfeldInfo efi in efiGruppe.KindInfos)
            {
                if (person.IstBeamter())
                {
                    BT_BeamtenEfis.SetWertBesoldungsdaten(efi, person);
                    // The flag is only ever set to true here, never reset, so a single updated
                    // child is enough to record that civil-servant data changed.
                    if (efi.IstKindAktualisiert())
                    {
                        SindBeamtendatenGeaendert = true;
                    }
                }
                if (person.IstOeffentlicherDienst())
                {
                    BT_AngestellteOedOF.SetWertEinkommenAngOeD(efi, person);
                }
                // Keys starting with GrpZalrorix or GrpPkv go to the shared group setter; the bool
                // tells the two kinds apart.
                if (efi.Schluessel.StartsWith("GrpZalrorix"))
                {
                    SetWertGruppeZalrorixPkv(efi, true);
                }
                else if (efi.Schluessel.StartsWith("GrpPkv"))
                {
                    SetWertGruppeZalrorixPkv(efi, false);
                }
                else
                {
                    SetWertPerson(efi, person);
                    // Other monthly income is stored on the person's first BT_Einkommen. A record
                    // is created only when a value was entered, so an empty field with no record
                    // changes nothing. An empty field with an existing record sets
                    // SonstEinkommenMtl to null.
                    if (efi.Schluessel == "EinnahmenSonstige")
                    {
                        BT_Einkommen personEinkommen = person.Einkommen.FirstOrDefault();
                        if (personEinkommen == null && efi.WertDezimal().HasValue)
                        {
                            personEinkommen = new BT_Einkommen();
                            person.Einkommen.Add(personEinkommen);
                        }
                        if (personEinkommen != null)
                        {
                            personEinkommen.SonstEinkommenMtl = efi.WertDezimal();
                        }
                    }
                }
            }
        }

        private void SetWertAusgabensituation(BT_ErfassungsfeldInfo efiGruppe)
        {
            foreach (BT_ErfassungsfeldInfo efi in efiGruppe.KindInfos)
            {
                // Uses the same person-suffix scheme as the income groups, here after the
                // GruppeAusgabenUeberschrift prefix.
                if (efi.Schluessel.StartsWith(BT_AnalyseEfiSchluessel.GruppeAusgabenUeberschrift))
                {
                    string personTyp = efi.Schluessel.Substring(BT_AnalyseEfiSchluessel.GruppeAusgabenUeberschrift.Length);
                    if (personTyp == BT_PersonArt.Kunde.ToString())
                    {
                        SetGruppeAusgabensituation(efi, KundeAlsPerson);
                    }
                    else if (personTyp == BT_PersonArt.Partner.ToString())
                    {
                        SetGruppeAusgabensituation(efi, EhegatteBzwLebenspartner);
                    }
                }
            }
        }

        private void SetGruppeAusgabensituation(BT_ErfassungsfeldInfo efiGruppe, object personObj)
        {
            BT_Person person = personObj as BT_Person;

            // Each person's group holds the expense table group and the credit group, matched by
            // the keys that AddEfisAusgaben and AddEfisKredit assign.
            foreach (BT_ErfassungsfeldInfo efi in efiGruppe.KindInfos)
            {
                if (efi.Schluessel == BT_AnalyseEfiSchluessel.GruppeAusgaben)
                {
                    SetWertEfiAusgabensituation(efi, person);
                }
                else if (efi.Schluessel == "GruppeKredit")
                {
                    SetWertEfiKredit(efi, person);
                }
            }
        }

        private void SetWertEfiAusgabensituation(BT_ErfassungsfeldInfo gruppeAusgaben, object personObj)
        {
            BT_Person person = personObj as BT_Person;
            // Creates and stores the partner analysis data when it is missing, so every table row
            // has an object to write into.
            BT_AnalysePartnerDaten analyse = person.GetAnalysePartnerDaten();
            if (analyse == null)
            {
                analyse = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(analyse);
            }

            // Walks two levels, tables and then their rows, and passes each row to BT_AusgabeArt
            // to be written.
            foreach (BT_ErfassungsfeldInfo efiTabelle in gruppeAusgaben.KindInfos)
            {
                foreach (BT_ErfassungsfeldInfo efiTeilTabelle in efiTabelle.KindInfos)
                {
                    BT_AusgabeArt.SetWertEfiAusgabeTabelleZeile(efiTeilTabelle, analyse);
                }
            }
        }
        private void SetWertEfiKredit(BT_ErfassungsfeldInfo efiGruppe, object personObj)
        {
            BT_Person person = personObj as BT_Person;
            // Creates and stores the partner analysis data when it is missing; new credits are
            // appended to its Ausgabe list.
            BT_AnalysePartnerDaten analyse = person.GetAnalysePartnerDaten();
            if (analyse == null)
            {
                analyse = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(analyse);
            }
            // Credits are removed only after the loop, because removing inside it would shift
            // positions that GetKredite(person).ElementAt relies on for the remaining groups.
            List<BT_Ausgabe> deleteAusgaben = new List<BT_Ausgabe>();

            foreach (BT_ErfassungsfeldInfo efi in efiGruppe.KindInfos)
            {
                // The "Kredit vorhanden?" field only appears when no credit exists; a yes
                // adds one empty credit and marks the grandparent expander so it opens again on
                // the next build.
                if (efi.Schluessel == BT_AnalyseEfiSchluessel.VertragVorhanden)
                {
                    if (efi.WertBool() != true)
                    {
                        continue;
                    }
                    if (efi.ElternInfo != null && efi.ElternInfo.ElternInfo != null)
                    {
                        AddAufzuklappenderExpander(efi.ElternInfo.ElternInfo.Schluessel);
                    }
                    // Appends an empty credit, so the next AddEfisKredit finds one credit and
                    // shows its expander instead of the question.
                    analyse.Ausgabe.Add(new BT_Ausgabe() { ArtID = BT_ST_Ausgabe.Kredit });
                }
                else
                {
                    // Every other child is a GruppeKreditN expander. N picks the credit by
                    // position in GetKredite(person), the same order AddEfisKredit used to number
                    // them; for example, GruppeKredit1 maps to the second credit.
                    int gruppeKreditIndex = GetSchluesselIndex(efi, "GruppeKredit");
                    BT_Ausgabe ausgabe = GetKredite(person).ElementAt(gruppeKreditIndex);
                    // A credit marked for deletion is only collected here, and its fields are not
                    // written.
                    if (efi.IstDatenLoeschen())
                    {
                        deleteAusgaben.Add(ausgabe);
                        continue;
                    }
                    foreach (BT_ErfassungsfeldInfo efiKredit in efi.KindInfos)
                    {
                        // Built from every child's text, but only used for the payment-mode key.
                        BT_ZahlweiseInfo zahlweiseInfo = BT_ZahlweiseInfo.Create(efiKredit.WertText());
                        switch (efiKredit.Schluessel)
                        {
                            case "AusgabeArt":
                                // The chosen credit-type key is applied to the credit through
                                // BT_KreditArtInfo, which also receives the analysis data.
                                BT_KreditArtInfo.FuelleBirpo(analyse, ausgabe, efiKredit.WertText());
                                break;
                            case "Dahrlehen":
                                ausgabe.Wert = efiKredit.WertDezimal();
                                break;
                            case BT_AnalyseEfiSchluessel.KreditAblauf:
                                ausgabe.Ablauf_DateTime = efiKredit.WertDatum();
                                break;
                            case "DahrlehenZahlweise":
                                ausgabe.Zahlweise = zahlweiseInfo.Zahlungsweise;
                                break;
                            case BT_AnalyseEfiSchluessel.WeitereEingabe:
                                // A yes appends an empty credit and queues the grandparent key.
                                // For this field the grandparent is the "GruppeKredit" group,
                                // which the next AddEfisKredit checks to mark the new last
                                // expander.
                                if (efiKredit.WertBool() != true)
                                {
                                    break;
                                }
                                analyse.Ausgabe.Add(new BT_Ausgabe() { ArtID = BT_ST_Ausgabe.Kredit });
                                if (efiKredit.ElternInfo != null && efiKredit.ElternInfo.ElternInfo != null)
                                {
                                    AddAufzuklappenderExpander(efiKredit.ElternInfo.ElternInfo.Schluessel);
                                }
                                break;
                        }
                    }
                }
            }

            // Deleted credits are removed by reference from the analysis list once all groups have
            // been read.
            foreach (BT_Ausgabe deleteAusgabe in deleteAusgaben)
            {
                analyse.Ausgabe.Remove(deleteAusgabe);
            }
        }

        public BT_ErfassungsfeldInfo AddEfisZukunft(bool pruefen)
        {
            // The quick-check flag decides whether the extra-entry button is added and is passed
            // to each sub-expander.
            bool schnellCheck = AnalyseDaten.IstSchnellCheck(BT_ST_TeilanalyseArt.Schnellcheck);

            // The Gesundheit group is built already expanded and holds four sub-expanders in a
            // fixed order, followed by the button row.
            BT_ErfassungsfeldInfo efiGruppeGesundheit = new BT_ErfassungsfeldInfo("Gesundheit")
            {
                Kennzeichen = BT_Kennzeichen.ExpanderAufklappen
            };

            efiGruppeGesundheit.Add(GetExpanderPrivateVersorgung(schnellCheck));

            efiGruppeGesundheit.Add(GetExpanderKrankenversicherung(schnellCheck));
            efiGruppeGesundheit.Add(GetExpanderPrivateZusatzversicherung(pruefen, schnellCheck));

            efiGruppeGesundheit.Add(GetExpanderKapitalVertraege(pruefen, schnellCheck));

            BT_ErfassungsfeldInfo efiButtonzeile = BT_AnalyseEfiFactory.ButtonZeile;
            BT_AnalyseEfiFactory.AddButtonBerechnen(efiButtonzeile, "Berechnen");
            BT_AnalyseEfiFactory.AddButtonModulwechselRentenKompass(efiButtonzeile);

            // After the Rentenkompass switch button was pressed, a CalneDex file is generated from
            // the serialized analysis, and its bytes are loaded into that button's field. If Daten
            // is not a BT_Analyse, a new empty analysis is used. If generation fails, the button
            // gets no file data.
            if (ModulWechselButtonRentenkompassGedrueckt)
            {
                var efiMerken = efiButtonzeile.KindInfos.FirstOrDefault(x => x.Schluessel == BT_AnalyseEfiSchluessel.ButtonModulRentenkompassWechsel) as BT_ErfassungsfeldInfo<bool?>;

                var analyse = Daten as BT_Analyse;
                if (analyse == null)
                {
                    analyse = new BT_Analyse();
                }

                BT_RentenKompassOF rentenkompass = new BT_RentenKompassOF(analyse);
                byte[] bytes;
                string dateipfadInforce;

                string calnedexDateiname = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei( BT_Basis.GetModul(analyse));
                CalneDexDateiGenerator dateiGenerator = new CalneDexDateiGenerator();
                if (dateiGenerator.TryGeneriereCalneDexDatei(BT_Basis.ToByteArray(analyse), "00000000-0000-0000-0000-000000000000", calnedexDateiname, null, out bytes, out dateipfadInforce))
                {
                    BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(efiMerken, bytes);
                }
            }

            efiGruppeGesundheit.Add(efiButtonzeile);

            // The extra-entry button is added to the row only in quick check; it receives whether
            // the developer-view right is present.
            if (schnellCheck)
            {
                BT_AnalyseEfiFactory.AddButtonWeitereEingabe(efiButtonzeile, IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht));
            }

            return efiGruppeGesundheit;
        }

        internal BT_ErfassungsfeldInfo GetExpanderPrivateVersorgung(bool istSchnellCheck)
        {
            // Builds the "Rente/Pension" expander: the desired pension type and net pension for
            // the customer, the partner's net pension when a partner exists, then the contracts or
            // a question whether any exist.
            BT_ErfassungsfeldInfo efiGruppeRente = BT_ErfassungsfeldFabrik.InfoOberpunkt("GrpPrivateVersorgung", "Rente/Pension");

            List<BT_LebenVertrag> vertraege = GetVertraege();
            int index = 0;
            // Sorting by the number in the insurance check fixes the order, so each contract's
            // index and the last-contract flag are stable between builds.
            vertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            BT_Analyseparameter analyseParam = new BT_Analyseparameter() { Person = KundeAlsPerson };
            

            BT_ErfassungsfeldInfo<string> efiAltersrente = BT_AnalyseEfiFactory.VorgabeArt();
            efiAltersrente.AddTo(efiGruppeRente, analyseParam, GetWertGewuenschteAltersrente, SetWertGewuenschteAltersrente, false);


            BT_ErfassungsfeldInfo<decimal?> efiRente = BT_AnalyseEfiFactory.MtlNettoRente;
            efiRente.AddTo(efiGruppeRente, analyseParam, GetWertGewuenschteAltersrente, SetWertGewuenschteAltersrente, false);

            // When the type is Naeherungsrechnung, the net pension fields become display-only,
            // both for the customer and, below, for the partner.
            if (efiAltersrente.WertText() == BT_NaeherungErfassungInfo.Naeherungsrechnung.Schluessel)
            {
                efiRente.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            if (EhegatteBzwLebenspartner != null)
            {
                BT_Analyseparameter analyseParamPartner = new BT_Analyseparameter() { Person = EhegatteBzwLebenspartner };
                BT_ErfassungsfeldInfo<decimal?> efiRentePartner = BT_AnalyseEfiFactory.MtlNettoRentePartner;
                efiRentePartner.AddTo(efiGruppeRente, analyseParamPartner, GetWertGewuenschteAltersrente, SetWertGewuenschteAltersrente, false);
                if (efiAltersrente.WertText() == BT_NaeherungErfassungInfo.Naeherungsrechnung.Schluessel)
                {
                    efiRentePartner.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                }
            }

            // With no contracts, only the "Vertrag vorhanden?" question is added, its value read
            // through GetWertKompositVertraege.
            if (vertraege.Count == 0)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGruppeRente, analyseParam,
                                                            GetWertKompositVertraege);
            }
            else
            {
                foreach (BT_LebenVertrag lvAus in vertraege)
                {
                    // The same parameter object is reused for each contract, with Person set to
                    // that contract's insured person and Vertrag to the contract before each call.
                    analyseParam.Person = GetVersichertePersonVersicherungscheck(lvAus);
                    analyseParam.Vertrag = lvAus;
                    // The last-contract flag is true only when index + 1 equals the count; for
                    // example, with three contracts only index 2 gets true.
                    bool istLetzter = (index + 1) == vertraege.Count;
                    AddEfiLebenVertrag(efiGruppeRente, analyseParam, index, istSchnellCheck, istLetzter);
                    index++;
                }
            }

            // Uses the same one-rebuild marking as the credit group: if this expander's key was
            // queued, its last child is marked Aktualisiert and the key is removed.
            BT_ErfassungsfeldInfo letztesKind = efiGruppeRente.KindInfos.LastOrDefault();
            if (letztesKind != null &&
                AufzuklappendeExpander.Contains(efiGruppeRente.Schluessel))
            {
                letztesKind.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
                AufzuklappendeExpander.Remove(efiGruppeRente.Schluessel);
            }

            return efiGruppeRente;
        }

    }
}
