/*
 * Supplies field values for a person, runs print jobs and writes entered values back onto existing
 * contracts. GetWertPerson maps a field key to a value read from the person, the analysis or the
 * data set, and passes unknown keys on to BlBasisOf. Printing takes one of two paths. Consent
 * forms go through DruckeEinwilligungen, which may check inputs, rebuilds the document requests
 * from two flags, sets the signature state on Analyse around the print, and resets it afterwards;
 * every other tab calls Drucke. Both paths return problems as BT_ErfassungsfeldInfo entries, and
 * an empty result means success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Sachen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Sachen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using Steuer = SYRIVO.Net.BL.SteuerRechner.BT_SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns a boxed value for the field key. When person is null, most keys give null,
        /// WeitereEingabePartner gives false, and the two child keys still call
        /// BT_KundePartnerInfo.Create with the null person.
        /// </summary>
        protected object GetWertPerson(BT_ErfassungsfeldInfo erfassungsfeldInfo, BT_Person person)
        {
            // A null field info returns null before the switch, so the fallback in the default
            // branch is never reached either.
            if (erfassungsfeldInfo == null) { return null; }
            switch (erfassungsfeldInfo.Schluessel)
            {
                //Partner
                case "WeitereEingabePartner":
                    // Reports whether a partner exists: any non-null person gives true.
                    if (person == null) { return false; }
                    else { return true; }
                case "PersGebDat":
                    return person?.Geburtsdatum_DateTime;
                case "PersStellung":
                    // The enum value is returned as its string name; a missing job record or
                    // missing position gives null.
                    return person?.Berufstaetigkeit?.StellungImBeruf != null ? person.Berufstaetigkeit.StellungImBeruf.Wert.ToString() : null;
                // Before the value is read, the field's maximum length is set from the Beruf
                // member of BT_Berufstaetigkeit. This only happens for string-typed field infos,
                // because the as-cast gives null otherwise and the call is skipped.
                case "PersBeruf":
                    (erfassungsfeldInfo as BT_ErfassungsfeldInfo<string>)?.SetMaxLaenge("Beruf", typeof(BT_Berufstaetigkeit));
                    return person?.Berufstaetigkeit?.Beruf;
                // Same length setup, this time from the Name member of BT_Person; the employer
                // name itself is looked up through Analyse by the person's partner id.
                case "PernArbeitgeber":
                    (erfassungsfeldInfo as BT_ErfassungsfeldInfo<string>)?.SetMaxLaenge("Name", typeof(BT_Person));
                    return person != null ? Analyse.GetArbeitgeberName(person.PartnerID) : null;
                case "PersFamStand":
                    // Familienstand is returned as text; a null person makes the whole expression
                    // null.
                    return person?.Familienstand.ToString();

                //Kinder
                case "PersAnzahlKinder":
                    // Counts the children linked to this partner id in Daten; the int? cast lets
                    // both branches of the conditional share one type.
                    return person != null ? Daten.GetKinderZuPerson(person.PartnerID).Count() : (int?)null;
                case "PersKindSteuer":
                    // The steuer and riester keys differ only in which analysis flag is set, and
                    // both return the key of the created info or null.
                    return BT_KundePartnerInfo.Create(person, Kunde, EhegatteBzwLebenspartner, analyseSteuer: true, analyseRiester: null)?.Schluessel;
                case "PersKindRiester":
                    return BT_KundePartnerInfo.Create(person, Kunde, EhegatteBzwLebenspartner, analyseSteuer: null, analyseRiester: true)?.Schluessel;

                //Berechnung
                //Grunddaten
                case "Bundesland":
                    if (person == null) { return null; }
                    else
                    {
                        // The nullable enum is turned into its name, so the caller gets a string
                        // or null, never the enum itself.
                        BT_ST_Bundesland? bundesland = person.GetBundesland();
                        return bundesland != null ? bundesland.ToString() : null;
                    }
                case "GehaltBruttoMtl":
                    return person?.GetBruttoMtlOhneVwl();
                case "VorgabeArt":
                    if (person == null) { return null; }
                    else
                    {
                        // As with Bundesland and LstKl, the nullable enum is handed back as its
                        // string name.
                        BT_ST_NaeherungErfassung? nettoArt = person?.GetNettoVorgabeArt();
                        return nettoArt != null ? nettoArt.ToString() : null;
                    }
                case "GehaltNettoMtl":
                    return person?.GetNettoMtl();
                case "GehaltAnzahl":
                    return person?.GetAnzahlGehaelterImJahr();

                //Lebensversicherung
                case "GehaltBruttoAnno":
                    return person?.GetBruttoAnno();
                case "LstKl":
                    if (person == null) { return null; }
                    else
                    {
                        BT_ST_Lohnsteuerklasse? st_StLohnsteuerklasse = person?.GetSteuerklasse();
                        return st_StLohnsteuerklasse != null ? st_StLohnsteuerklasse.ToString() : null;
                    }
                case "GehaltKiSt":
                    return person?.IstKiSt();

                //Krankenversicherung
                case "GehaltKVArt":
                    // Create receives the person even when it is null; only a null result is
                    // turned into a null text.
                    BT_KVInfo kv = BT_KVInfo.Create(person, BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt);
                    return kv != null ? kv.Text : null;
                case "GehaltKVUnternehmen":
                    // Returns the key of the created info, or null when Create gives nothing.
                    BT_ZalrorixMitZusatzInfo gzi = BT_ZalrorixMitZusatzInfo.Create(person);
                    return gzi != null ? gzi.Schluessel : null;
                case "GehaltKVBeitragMtl":
                    return person?.GetVollPkvBeitragMtl();
                case "GehaltPflegeBeitragMtl":
                    return person?.GetVollPrivaterPflegeBeitragMtl();
                case "GehaltKVSteuerBeitragMtl":
                    return person?.GetVollPkvBasisBeitragMtl();
                case "GehaltPflegeSteuerBeitragMtl":
                    return person?.GetVollPrivaterPflegeBasisBeitragMtl();
                case "GehaltPflegeZusatz":
                    // Negates the calculator's MitKindernOderUnter23 answer for this partner; a
                    // new Steuer over Daten is built on each call, and a null person gives a null
                    // bool.
                    return person != null ? !new Steuer(Daten).MitKindernOderUnter23(person.PartnerID) : (bool?)null;
                case "GehaltVwlAG":
                    return person?.GetVwlAG();

                //Notiz
                case "AnalysePartnerDatenNotiz":
                    return person?.GetAnalysePartnerDaten()?.Notiz;

                case "HobbyDesPartners":
                    // Ignores the person argument and reads the hobby text from AnalyseDaten.
                    return this.AnalyseDaten.GetHobbyText(true);
                case "EinnahmenSonstige":
                    if (person == null) { return null; }
                    else
                    {
                        // Only the first income entry is read; an empty income list gives null.
                        BT_Einkommen einkommen = person.Einkommen.FirstOrDefault();
                        return einkommen?.SonstEinkommenMtl;
                    }
                default:
                    // Keys not handled above are resolved by the shared base logic with the same
                    // field info and person.
                    return BlBasisOf.GetWertPersonObj(erfassungsfeldInfo, person);
            }
        }

        /// <summary>
        /// Zum Drucken
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdfPfad, string tabSchluessel = null)
        {
            // Collects error entries only; an empty list means the print went through. The
            // Einwilligungen tab prints consents without a signature type, which is the paper
            // path.
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();

            //Einwilligungen
            if (tabSchluessel == "Einwilligungen")
            {
                result.AddRange(DruckeEinwilligungen(zielPdfPfad, null));
            }
            //Verkaufsunterlagen
            else
            {
                List<string> fehler = new List<string>();
                //Bei VO-Druck auf Seite NBMP
                bool voDruck = Daten.Dokumentanforderung.Any(x => x.DokumentID.Contains(BT_Enumerationen.SeitenID.NBVO.ToString()));
                // Print data is set only for this case, and the NVC_Druck entry is removed again
                // after printing, so the technical data does not keep it for later runs.
                if (voDruck)
                    SetzeDruckDaten();

                //Drucken
                fehler = Drucke(zielPdfPfad);

                if (voDruck)
                    TechnischeDaten.LoescheEintrag("NVC_Druck");

                if (fehler != null && fehler.Any())
                {
                    // Each error string becomes its own entry with key Fehler and the message as
                    // display text.
                    result.AddRange(fehler.Select(x => new BT_ErfassungsfeldInfo() { Schluessel = "Fehler", AnzeigeText = x }));
                }
            }
            return result;
        }

        /// <summary>
        /// Die Analyse kennt keine eigenen VVG-Unterlagen: die VVG-Druckausgabe ist die Druckausgabe der Analyse.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeVvgDruckausgabe(string zielPdf, string tabSchluessel = null, string button = null)
        {
            // The button argument is not passed on, so both entry points behave the same for a
            // given tab key.
            return ErzeugeDruckausgabe(zielPdf, tabSchluessel);
        }

        /// <summary>
        /// Gibt den Dateinamen für das Erzeugen einer PDF-Datei für den BiPRo-Drucklauf an.
        /// </summary>
        /// <returns>Name der PDF-Datei</returns>
        public override string ZielPdfDateiname
        {
            get
            {
                // The name is built in steps: a fixed prefix, then the customer's name and first
                // name, then date and guid parts, and finally a pass that makes the result a valid
                // file name.
                string pdfName = "NVC_";
                pdfName = GetNameVornameFuerZielPdfDateiname(pdfName, Kunde.PartnerID);
                pdfName = BT_AllgemeineFunktionen.GetDatumGuidFuerZielPdfDateiname(pdfName);
                pdfName = BT_AllgemeineFunktionen.KonformenDateinamenHerstellen(pdfName);
                return pdfName;
            }
        }

        /// <summary>
        /// Zentator: Einwilligungen
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string zielPdf)
        {
            // Same consent print as the paper version, but with electronic signature type DCSF and
            // the Zentator input checks.
            return DruckeEinwilligungen(zielPdf, BT_ST_ElektronischeUnterschriftArt.DCSF);
        }

        /// <summary>
        /// Differs from the IS2 variant only in the signature type it passes on.
        /// </summary>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string zielPdf)
        {
            // Electronic signature type ERGO with the Zentator input checks.
            return DruckeEinwilligungen(zielPdf, BT_ST_ElektronischeUnterschriftArt.ERGO);
        }

        /// <summary>
        /// A null signature type means a paper run: the Zentator checks are skipped and Analyse
        /// keeps no signature values.
        /// </summary>
        protected IEnumerable<BT_ErfassungsfeldInfo> DruckeEinwilligungen(string zielPdf, BT_ST_ElektronischeUnterschriftArt? unterschriftArt)
        {
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();

            //Eigene Laufzeitprüfungen für die Datenbereitstellung
            bool zentator = unterschriftArt != null;
            // For electronic runs, result is replaced by the check messages, so any failed check
            // blocks the print below.
            if (zentator)
            result = PruefeEingabenVorZentator();

            //Drucken
            if (result.Count == 0)
            {
                // Runs only when no check failed, so on failure the document requests and the two
                // print flags stay untouched.
                SetzeDokumentanforderungZentator();
                if (zentator)
                {
                    // Set before ErstelleDruckausgabe so that the print run sees the electronic
                    // signature type.
                    Analyse.Unterschriftsverfahren = BT_ST_Unterschriftsverfahren.Elektronisch;
                    Analyse.ElektronischeUnterschriftArt = unterschriftArt;
                }
                // Print messages are appended to the same list that is returned.
                ErstelleDruckausgabe(result, zielPdf);
                // Both values are reset after every print run, electronic or not, so a later paper
                // print never inherits the signature settings of an Zentator run.
                Analyse.Unterschriftsverfahren = null;
                Analyse.ElektronischeUnterschriftArt = null;
            }
            return result;
        }

        private void SetzeDokumentanforderungZentator()
        {
            // Drops every earlier request, including any NBVO page; afterwards at most the two
            // flag-selected pages are requested, and none when both flags are false.
            Daten.Dokumentanforderung.Clear();
            if (AnalyseAuftragDrucken)
                DokAnforderungSetzen(BT_Enumerationen.SeitenID.NvBestandsuebertragung);
            if (WerbeeinwilligungDrucken)
                DokAnforderungSetzen(BT_Enumerationen.SeitenID.Werbemitteleinwilligung);
            // Both flags are cleared after use, so the next consent print has to select its pages
            // again.
            AnalyseAuftragDrucken = false;
            WerbeeinwilligungDrucken = false;
        }

        /// <summary>
        /// Returns one error entry per failed check and runs every check rather than stopping at
        /// the first. It also changes the first intermediary's numbers as a side effect.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> PruefeEingabenVorZentator()
        {
            List<BT_ErfassungsfeldInfo> result = new List<BT_ErfassungsfeldInfo>();

            //Im Drucksystem werden die Vermittlernummer mit der TempMitarbeiterNr abgeglichen
            BT_Vermittler vermittler = Daten.Vermittler.FirstOrDefault();
            if (vermittler != null)
            {
                // Three cases: an existing temp number overwrites VermittlernummerVM; missing
                // branch data is created holding the VM number; an empty temp number is filled
                // from the VM number. In each case both numbers end up equal.
                if (vermittler.Niederlassungsdaten != null && !string.IsNullOrEmpty(vermittler.Niederlassungsdaten.MitarbeiterNrTemp))
                    vermittler.VermittlernummerVM = vermittler.Niederlassungsdaten.MitarbeiterNrTemp;
                else if (vermittler.Niederlassungsdaten == null)
                    vermittler.Niederlassungsdaten = new BT_Niederlassungsdaten() { MitarbeiterNrTemp = vermittler.VermittlernummerVM };
                else if (string.IsNullOrEmpty(vermittler.Niederlassungsdaten.MitarbeiterNrTemp))
                    vermittler.Niederlassungsdaten.MitarbeiterNrTemp = vermittler.VermittlernummerVM;
            }

            //Im Drucksystem wird die Mailadresse in der CalneDex-Datei benötigt
            if (string.IsNullOrEmpty(BT_VermittlerBL.AktuellerVermittler(BlBasisOf).EMail()))
            {
                // Checks the current intermediary's mail address, not the one in Daten.
                IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Bitte erfassen Sie eine E-Mailadresse in der Benutzerverwaltung.");
                result.Add(BT_BasisOF.Meldung2Efi(meldung));
            }

            //"Ohne Werbemittel nicht vorhanden"-Prüfung
            if (string.IsNullOrEmpty(Kunde.Telefon1()))
            {
                // A missing phone number is an error only when phone advertising is explicitly
                // wanted; null or false lets the check pass.
                bool? telefonWerbung = Analyse.TelefonwerbungErwuenscht;
                if (telefonWerbung == true && telefonWerbung != null)
                {
                    IBT_Meldung meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), "Bitte erfassen Sie eine Telefonnummer.");
                    result.Add(BT_BasisOF.Meldung2Efi(meldung));
                }
            }
            return result;
        }

        private void ErstelleDruckausgabe(List<BT_ErfassungsfeldInfo> fehler, string zielPdf)
        {
            // Without a print control nothing is printed and no error is added, so the caller sees
            // success.
            BT_Druckausgabesteuerung bdc = LiefereDruckausgabeSteuerung();
            if (bdc != null)
            {
                // The module name for the CalneDex file is derived from the module of the current
                // data set.
                string st_Modul = BT_AllgemeineFunktionen.GetModuleNameFuerCalneDexDatei(GetModul(Daten));

                // The whole data set is serialized to bytes and handed to the print control along
                // with the target path and module name.
                IEnumerable<IBT_Meldung> meldungen = bdc.Drucke(zielPdf, true, BT_Basis.ToByteArray(Daten), st_Modul);
                // The returned messages are converted to field infos and added to the caller's
                // list.
                fehler.AddRange(BT_BasisOF.Meldungen2Efi(meldungen).ToList());
            }
        }

        /// <summary>
        /// Betreff der Mail für den Zentator-Drucklauf
        /// </summary>
        public override string GetMailSubject(BT_Typ? typ, string id)
        {
            // Uses the current local date with a two-digit day, month and year; typ and id are not
            // used.
            return "Einwilligung vom " + DateTime.Now.ToString("dd.MM.yy");
        }

        /// <summary>
        /// Mailtext für den Zentator-Drucklauf
        /// </summary>
        public override string GetMailText(BT_Typ? typ, string id)
        {
            // Fixed text regardless of typ and id, with paragraphs separated by a blank line made
            // of two line breaks.
            string text = @"Sehr geehrte Damen und Herren,";
            text += Environment.NewLine + Environment.NewLine + @"wie vereinbart erhalten Sie mit dieser E-Mail die Einwilligung im PDF-Format. Aus Datenschutzgründen ist diese Datei verschlüsselt. Zum Öffnen der Datei gehen Sie bitte wie folgt vor:" + Environment.NewLine + Environment.NewLine + @"1. Mit Doppelklick auf die Datei öffnet sich ein Fenster zur Eingabe des Passworts." + Environment.NewLine + Environment.NewLine + @"2. Bitte geben Sie hier das mit Ihnen vereinbarte Passwort ein." + Environment.NewLine + Environment.NewLine + @"3. Nach Bestätigung wird die Datei entschlüsselt und kann von Ihnen angesehen, gespeichert oder ausgedruckt werden." + Environment.NewLine + Environment.NewLine;
            text += @"Mit freundlichen Grüßen" + Environment.NewLine + Environment.NewLine;
            text += @"Vertrieb/VertriebsDienstleistung" + Environment.NewLine + Environment.NewLine;
            text += @"Musterhaus Assekuranz" + Environment.NewLine + @"Musterstraße 1, 12345 Musterstadt" + Environment.NewLine + @"Tel. 01234 567-890, Fax 01234 567-891" + Environment.NewLine + @"vertrieb@musterhaus.example" + Environment.NewLine + @"http://www.musterhaus.example";
            text += Environment.NewLine + Environment.NewLine + @"Hinweis:" + Environment.NewLine + @"Der Inhalt dieser E-Mail ist ausschließlich für den bezeichneten Empfänger bestimmt und kann vertrauliche Informationen enthalten. Wenn Sie nicht der Empfänger dieser E-Mail oder dessen Vertreter sind, dann senden Sie bitte die E-Mail an den Absender zurück (Antwort-Funktion). Entfernen Sie bitte danach die Nachricht aus Ihrem System.";
            return text;
        }

        public void SetWertBestehenderVertragObj(BT_ErfassungsfeldInfo efi, object parameter)
        {
            // A null parameter is passed on as null; a non-null object of another type breaks into
            // an attached debugger and then throws.
            BT_Analyseparameter analyseparameter = parameter as BT_Analyseparameter;
            if (parameter != null && analyseparameter == null)
            {
                if (System.Diagnostics.Debugger.IsAttached)
                    System.Diagnostics.Debugger.Break();
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "SetWertBestehenderVertrag benötigt BT_Analyseparameter"));
            }

            SetWertBestehenderVertrag(efi, analyseparameter);
        }

        /// <summary>
        /// Vertrag_Einzelgrafik_Elementarv.xml
        /// </summary>
        public void SetWertImmobilie(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            // parameterliste must not be null, because it is dereferenced before any check.
            BT_Analyse analyse = parameterliste.Analyse;
            BT_BestehenderVertrag bVertrag = parameterliste.Vertrag;
            // GetImmobilie is only called when analyse is set; if the analysis, the contract or
            // the property is missing, nothing is written.
            BT_Immobilie bInfo = analyse?.GetImmobilie(bVertrag);
            if (analyse == null || bVertrag == null || bInfo == null)
            {
                return;
            }
            // Keys not listed here are ignored.
            switch (efi.Schluessel)
            {
                case "WohnenGebaeudeWertTyp":
                    // The value text is parsed into a unit; text that cannot be parsed leaves
                    // Werteinheit unchanged.
                    BT_GebaeudeWertInfo wertInfo = BT_GebaeudeWertInfo.Create(efi.WertText());
                    if (wertInfo != null)
                        bInfo.Werteinheit = wertInfo.Einheit;
                    break;
                case "WohnenGebaeudeWert":
                    bInfo.Wert = efi.WertDezimal();
                    break;
                case "WohnenFlaeche":
                    bInfo.Wohnflaeche = efi.WertZahl();
                    break;
                case "WohnenBaujahr":
                    bInfo.Baujahr = efi.WertZahl();
                    break;
            }
        }

        public void SetWertRechtsschutzVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            //Vertrag_Einzelgrafik_RECHTSSCHUTZ.xml
            BT_RechtschutzVertrag bInfo = parameterliste.Vertrag as BT_RechtschutzVertrag;
            // Only legal-protection contracts are handled; any other contract type, or a null one,
            // is left alone.
            if (bInfo == null)
            {
                return;
            }
            switch (efi.Schluessel)
            {
                case "RisikoSparteVerkehr":
                    // Only an explicit true or false is written; a null WertBool keeps the flag's
                    // current value. The same pattern holds for each risk line below.
                    if (efi.WertBool() == true) { bInfo.Verkehr = true; }
                    else if (efi.WertBool() == false) { bInfo.Verkehr = false; }
                    break;
                case "RisikoSparteBeruf":
                    if (efi.WertBool() == true) { bInfo.Beruf = true; }
                    else if (efi.WertBool() == false) { bInfo.Beruf = false; }
                    break;
                case "RisikoSpartePrivat":
                    if (efi.WertBool() == true) { bInfo.Privat = true; }
                    else if (efi.WertBool() == false) { bInfo.Privat = false; }
                    break;
                case "RisikoSparteGrundstueckMiete":
                    if (efi.WertBool() == true) { bInfo.GrundstueckMiete = true; }
                    else if (efi.WertBool() == false) { bInfo.GrundstueckMiete = false; }
                    break;
                case "RisikoSparteStrafrecht":
                    if (efi.WertBool() == true) { bInfo.Strafrechtsschutz = true; }
                    else if (efi.WertBool() == false) { bInfo.Strafrechtsschutz = false; }
                    break;
            }
        }
    }
}
