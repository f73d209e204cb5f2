/*
 * Builds descriptor objects of type BT_ErfassungsfeldInfo for a customer-database screen: search
 * fields, groups, hidden values, buttons and read-only tables. Each table builder creates a top
 * item with a key and a table Typ, attaches one heading row from EfiTabellenUeberschrift, and
 * hangs one child per column under that heading. In most tables the first column is the checkbox
 * from EfiCheckboxSpalte. The per-row cell methods return read-only string items whose keys match
 * the heading column keys, for example "TabelleKundePlzOrt". The class holds no fields, so calls
 * share no state and can run in any order.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Kundendatenbank.KudbSvc;

namespace SYRIVO.Net.BL.Kundendatenbank
{
    /// <summary>
    /// Static class with no fields, so each method depends only on its arguments and on the factory
    /// helpers it calls.
    /// </summary>
    public static class BT_KundenDBEfiFactory
    {
        #region GRID

        /// <summary>
        /// Marks the group with Kennzeichen GruppeOhneExpander. The key is fixed as "GruppeAktion",
        /// so two calls give two items with the same key and different labels.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiGruppeAktion(string anzeigetext)
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = "GruppeAktion";
            efi.AnzeigeText = anzeigetext;
            efi.Kennzeichen = BT_Kennzeichen.GruppeOhneExpander;
            return efi;
        }

        /// <summary>
        /// Sets only the key and the label. Typ and Kennzeichen keep whatever defaults a new
        /// BT_ErfassungsfeldInfo has.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiAnzeigetext(string anzeigetext)
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = "AnzeigeText";
            efi.AnzeigeText = anzeigetext;
            return efi;
        }

        /// <summary>
        /// Group with the fixed key "GruppeSuche" and the fixed label "Suche"; unlike
        /// EfiGruppeAktion it sets no Kennzeichen.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiGruppeSuche()
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = "GruppeSuche";
            efi.AnzeigeText = "Suche";
            return efi;
        }

        /// <summary>
        /// istAnalyse chooses the label: true gives "Nachname", false gives "Nachname /
        /// Firmenname". The key stays "KuDbNachname" either way, and the field is optional with
        /// UpdateNoetig false.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiNachname(bool istAnalyse)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "KuDbNachname";
            efi.AnzeigeText = istAnalyse ? "Nachname" : "Nachname / Firmenname";
            efi.PflichtFeld = false;
            efi.UpdateNoetig = false;
            return efi;
        }

        /// <summary>
        /// Optional search field keyed "KuDbOrt", built the same way as the name field but with a
        /// fixed label.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiOrt()
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "KuDbOrt";
            efi.AnzeigeText = "Ort";
            efi.PflichtFeld = false;
            efi.UpdateNoetig = false;
            return efi;
        }

        /// <summary>
        /// Nullable bool field keyed "ZeigeNurNeueAnalysen". Wert is not assigned here, so it keeps
        /// the default of the generic type.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EfiArchiv()
        {
            BT_ErfassungsfeldInfo<bool?> efi = new BT_ErfassungsfeldInfo<bool?>();
            efi.Schluessel = "ZeigeNurNeueAnalysen";
            efi.AnzeigeText = "Nur unversendete Analysen anzeigen?";
            efi.PflichtFeld = false;
            efi.UpdateNoetig = false;
            return efi;
        }

        /// <summary>
        /// Max is set as the string "9". The example in the label also has nine digits.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiAgenturnummer()
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "Agenturnummer";
            efi.AnzeigeText = "Agenturnummer (z.B. 123456789)";
            efi.PflichtFeld = false;
            efi.UpdateNoetig = false;
            efi.Max = "9";
            return efi;
        }

        /// <summary>
        /// istAnalyse picks the group heading: true gives "Analysen", false gives "Kunde /
        /// Angebot"; the key is the same in both cases.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiGruppeKundeAngebot(bool istAnalyse)
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = "GruppeKundeAngebot";
            efi.AnzeigeText = istAnalyse ? "Analysen" : "Kunde / Angebot";
            return efi;
        }

        /// <summary>
        /// Group keyed "GruppeKundeSpeichern" with the fixed label "Angebot speichern".
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiGruppeSpeichern()
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = "GruppeKundeSpeichern";
            efi.AnzeigeText = "Angebot speichern";
            return efi;
        }
        #endregion

        /// <summary>
        /// Hidden (Unsichtbar) string field whose key and label are both "DatenSchluessel"; no
        /// value is set here.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiDatenSchluessel()
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "DatenSchluessel";
            efi.AnzeigeText = "DatenSchluessel";
            efi.Kennzeichen = BT_Kennzeichen.Unsichtbar;
            return efi;
        }

        /// <summary>
        /// Heading row that every table builder below attaches under its top item before adding its
        /// column items to it. Typ TabelleUeberschrift marks it as the heading.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabellenUeberschrift()
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = "TabellenUeberschrift";
            efi.AnzeigeText = "Tabellenüberschrift";
            efi.Typ = BT_Typ.TabelleUeberschrift;
            return efi;
        }

        /// <summary>
        /// Hidden nullable bool that starts at false and has UpdateNoetig true. It uses the same
        /// key, "DetailTabelleBool", as the checkbox column from EfiCheckboxSpalte.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EfiTabelleBool()
        {
            BT_ErfassungsfeldInfo<bool?> efi = new BT_ErfassungsfeldInfo<bool?>();
            efi.Schluessel = "DetailTabelleBool";
            efi.AnzeigeText = "DetailTabelleBool";
            efi.Wert = false;
            efi.UpdateNoetig = true;
            efi.Kennzeichen = BT_Kennzeichen.Unsichtbar;
            return efi;
        }

        #region BUTTONS

        /// <summary>
        /// The key comes from the caller, so several button rows can exist under different keys
        /// while all share the label "Buttonzeile".
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiButtonzeile(string schluessel)
        {
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo();
            efi.Schluessel = schluessel;
            efi.AnzeigeText = "Buttonzeile";
            efi.Typ = BT_Typ.ButtonZeile;
            return efi;
        }

        /// <summary>
        /// Typ and Kennzeichen are both Button. The item carries exactly one data pair, keyed
        /// "rBtn_Para", holding btnParaWert. Example: EfiButton("btnX", "Laden", "laden") gives key
        /// "btnX", label "Laden" and DatenPaare [{rBtn_Para, laden}].
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EfiButton(string schluessel, string anzeigetext, string btnParaWert)
        {
            BT_ErfassungsfeldInfo<bool?> efi = new BT_ErfassungsfeldInfo<bool?>();
            efi.Schluessel = schluessel;
            efi.AnzeigeText = anzeigetext;
            efi.Typ = BT_Typ.Button;
            efi.Kennzeichen = BT_Kennzeichen.Button;
            efi.DatenPaare = new List<BT_AuswahlEintrag<string>>();
            efi.DatenPaare.Add(new BT_AuswahlEintrag<string> { Schluessel = "rBtn_Para", Wert = btnParaWert });
            return efi;
        }
        #endregion

        /// <summary>
        /// Hidden text field keyed "Benutzername"; it is built with no value.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiBenutzername()
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "Benutzername";
            efi.AnzeigeText = "Benutzername";
            efi.Typ = BT_Typ.Text;
            efi.Kennzeichen = BT_Kennzeichen.Unsichtbar;
            return efi;
        }

        #region KUNDENMASKE

        /// <summary>
        /// Customer list table with the top key "TabelleKunden" and Typ TabelleAngebot. Its
        /// columns, in order, are checkbox, Anrede, Vorname, Nachname, PLZ Ort, Straße Hausnummer
        /// and Letzte Änderung. Each column key matches the key of one EfiTabelleKunde… cell method
        /// below.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabelleKundeMaskeLaden()
        {
            BT_ErfassungsfeldInfo efiOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleKunden", "Tabelle KundenDB-Kunden");
            efiOberpunkt.Typ = BT_Typ.TabelleAngebot;

            // Überschriften
            BT_ErfassungsfeldInfo efiUeberschrift = EfiTabellenUeberschrift();
            efiOberpunkt.Add(efiUeberschrift);
            // The checkbox column is always the first column in this heading.
            efiUeberschrift.Add(EfiCheckboxSpalte());
            BT_ErfassungsfeldInfo<string> efiAnrede = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeAnrede", "Anrede");
            efiUeberschrift.Add(efiAnrede);
            BT_ErfassungsfeldInfo<string> efiVorname = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeVorname", "Vorname");
            efiUeberschrift.Add(efiVorname);
            BT_ErfassungsfeldInfo<string> efiNachname = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeNachname", "Nachname");
            efiUeberschrift.Add(efiNachname);
            BT_ErfassungsfeldInfo<string> efiPlzOrt = BT_ErfassungsfeldFabrik.InfoString("TabelleKundePlzOrt", "PLZ Ort");
            efiUeberschrift.Add(efiPlzOrt);
            BT_ErfassungsfeldInfo<string> efiStrasse = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeStrasse", "Straße Hausnummer");
            efiUeberschrift.Add(efiStrasse);
            BT_ErfassungsfeldInfo<string> efiLetzteAenderung = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeLetzteAenderung", "Letzte Änderung");
            efiUeberschrift.Add(efiLetzteAenderung);

            return efiOberpunkt;
        }

        /// <summary>
        /// The top key comes from the caller while the title is fixed. Columns are checkbox, PLZ
        /// Ort, Straße Hausnummer, Beruf and Familienstand, and their keys match the cell methods
        /// for Partner and Kunde below.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabelleKundeMaskeSpeichern(string schluessel)
        {
            BT_ErfassungsfeldInfo efiOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt(schluessel, "Tabelle Aktueller Kunde");
            efiOberpunkt.Typ = BT_Typ.TabelleAngebot;

            // Überschriften
            BT_ErfassungsfeldInfo efiUeberschrift = EfiTabellenUeberschrift();
            efiOberpunkt.Add(efiUeberschrift);
            efiUeberschrift.Add(EfiCheckboxSpalte());
            BT_ErfassungsfeldInfo<string> efiPlzOrt = BT_ErfassungsfeldFabrik.InfoString("TabelleKundePlzOrt", "PLZ Ort");
            efiUeberschrift.Add(efiPlzOrt);
            BT_ErfassungsfeldInfo<string> efiStrasse = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeStrasse", "Straße Hausnummer");
            efiUeberschrift.Add(efiStrasse);
            BT_ErfassungsfeldInfo<string> efiBeruf = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeBeruf", "Beruf");
            efiUeberschrift.Add(efiBeruf);
            BT_ErfassungsfeldInfo<string> efiFamilienstand = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeFamilienstand", "Familienstand");
            efiUeberschrift.Add(efiFamilienstand);

            return efiOberpunkt;
        }

        /// <summary>
        /// Reads kunde.Anrede directly, so a null kunde throws NullReferenceException. The string
        /// overload below produces the same cell when only the text is at hand.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeAnrede(Kunde kunde)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeAnrede";
            efi.AnzeigeText = "TabelleKundeAnrede";
            efi.Wert = kunde.Anrede;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Same key, label and NurAnzeige flag as the Kunde overload; only the source of Wert
        /// differs.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeAnrede(string wert)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeAnrede";
            efi.AnzeigeText = "TabelleKundeAnrede";
            efi.Wert = wert;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Unlike the other Kunde cells, this one checks for null: a null kunde yields an empty
        /// string instead of an exception.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeVorname(Kunde kunde)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeVorname";
            efi.AnzeigeText = "TabelleKundeVorname";
            efi.Wert = kunde != null ? kunde.Vorname : string.Empty;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Takes the name from Partner.Name. A null partner throws NullReferenceException.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeNachname(Partner partner)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeNachname";
            efi.AnzeigeText = "TabelleKundeNachname";
            efi.Wert = partner.Name;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Joins the PLZ part and Ort with one space. GetPlz() is called only when PLZ is
        /// non-empty, and each empty or null part becomes "". Example: PLZ empty and Ort "Köln"
        /// gives " Köln" with a leading space; both empty gives a single space.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundePlzOrt(Partner partner)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundePlzOrt";
            efi.AnzeigeText = "TabelleKundePlzOrt";
            efi.Wert = (!string.IsNullOrEmpty(partner.PLZ) ? partner.GetPlz() : string.Empty) + " " + (!string.IsNullOrEmpty(partner.Ort) ? partner.Ort : string.Empty);
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Joins Strasse and Hausnummer with one space, and each empty or null part becomes "".
        /// Example: "Hauptstr." and "5" give "Hauptstr. 5"; a missing Hausnummer leaves "Hauptstr.
        /// " with a trailing space.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeStrasse(Partner partner)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeStrasse";
            efi.AnzeigeText = "TabelleKundeStraße";
            efi.Wert = (!string.IsNullOrEmpty(partner.Strasse) ? partner.Strasse : string.Empty) + " " +
                       (!string.IsNullOrEmpty(partner.Hausnummer) ? partner.Hausnummer : string.Empty);
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Copies Kunde.Beruf unchanged, so null stays null. A null argument throws.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeBeruf(Kunde _kunde)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeBeruf";
            efi.AnzeigeText = "TabelleKundeBeruf";
            efi.Wert = _kunde.Beruf;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// The text comes from Kunde.GetFamilienstand(). A null argument throws.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeFamilienstand(Kunde _kunde)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeFamilienstand";
            efi.AnzeigeText = "TabelleKundeFamilienstand";
            efi.Wert = _kunde.GetFamilienstand();
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Fills the "Letzte Änderung" column from Partner.LetzteBeratung. The custom pattern gives
        /// a two-digit day and month, a four-digit year and 24-hour time. A null LetzteBeratung
        /// gives an empty string.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleKundeLetzteAenderung(Partner _kunde)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleKundeLetzteAenderung";
            efi.AnzeigeText = "TabelleKundeLetzteÄnderung";
            efi.Wert = _kunde.LetzteBeratung.HasValue ? _kunde.LetzteBeratung.Value.ToString("dd.MM.yyyy HH:mm") : string.Empty;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        #endregion

        #region ANGEBOTSMASKE

        /// <summary>
        /// Offer table with the top key "TabelleAngebote". Its columns, in order, are checkbox,
        /// Sparte, Produkt, Beitrag, Zahlweise, Beginn and Letzte Änderung, each matching one
        /// EfiTabelleAngebot… cell method below.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabelleAngebot()
        {
            BT_ErfassungsfeldInfo efiOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleAngebote", "Tabelle KundenDB-Angebote");
            efiOberpunkt.Typ = BT_Typ.TabelleAngebot;

            // Überschriften
            BT_ErfassungsfeldInfo efiUeberschrift = EfiTabellenUeberschrift();
            efiOberpunkt.Add(efiUeberschrift);
            efiUeberschrift.Add(EfiCheckboxSpalte());
            BT_ErfassungsfeldInfo<string> efiSparte = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotSparte", "Sparte");
            efiUeberschrift.Add(efiSparte);
            BT_ErfassungsfeldInfo<string> efiProdukt = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotProdukt", "Produkt");
            efiUeberschrift.Add(efiProdukt);
            BT_ErfassungsfeldInfo<string> efiBeitrag = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotBeitrag", "Beitrag");
            efiUeberschrift.Add(efiBeitrag);
            BT_ErfassungsfeldInfo<string> efiZahlweise = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotZahlweise", "Zahlweise");
            efiUeberschrift.Add(efiZahlweise);
            BT_ErfassungsfeldInfo<string> efiBeginn = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotBeginn", "Beginn");
            efiUeberschrift.Add(efiBeginn);
            BT_ErfassungsfeldInfo<string> efiLetzteAenderung = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotLetzteAenderung", "Letzte Änderung");
            efiUeberschrift.Add(efiLetzteAenderung);

            return efiOberpunkt;
        }

        /// <summary>
        /// Uses the same top key and title as EfiTabelleAngebot but different columns: checkbox,
        /// Vorname, Nachname, Geburtsdatum, PLZ, Agenturnummer, Vertragsdatum, "An Datev versandt"
        /// and Letzte Änderung. The name columns reuse the customer cell keys.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabelleAngebotAnalyse()
        {
            BT_ErfassungsfeldInfo efiOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleAngebote", "Tabelle KundenDB-Angebote");
            efiOberpunkt.Typ = BT_Typ.TabelleAngebot;

            // Überschriften
            BT_ErfassungsfeldInfo efiUeberschrift = EfiTabellenUeberschrift();
            efiOberpunkt.Add(efiUeberschrift);
            efiUeberschrift.Add(EfiCheckboxSpalte());
            BT_ErfassungsfeldInfo<string> efiVorname = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeVorname", "Vorname");
            efiUeberschrift.Add(efiVorname);
            BT_ErfassungsfeldInfo<string> efiNachname = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeNachname", "Nachname");
            efiUeberschrift.Add(efiNachname);
            BT_ErfassungsfeldInfo<string> efiGeburtsdatum = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeGeburtsdatum", "Geburtsdatum");
            efiUeberschrift.Add(efiGeburtsdatum);
            // The label is "PLZ" but the key is "TabelleKundePlzOrt", the same key that
            // EfiTabelleKundePlzOrt fills with PLZ and Ort together.
            BT_ErfassungsfeldInfo<string> efiPlzOrt = BT_ErfassungsfeldFabrik.InfoString("TabelleKundePlzOrt", "PLZ");
            efiUeberschrift.Add(efiPlzOrt);
            BT_ErfassungsfeldInfo<string> efiAgenturnummer = BT_ErfassungsfeldFabrik.InfoString("TabelleAngeboteAgenturnummer", "Agenturnummer");
            efiUeberschrift.Add(efiAgenturnummer);
            BT_ErfassungsfeldInfo<string> efiVertragsdatum = BT_ErfassungsfeldFabrik.InfoString("TabelleAngeboteVertragsdatum", "Vertragsdatum");
            efiUeberschrift.Add(efiVertragsdatum);
            BT_ErfassungsfeldInfo<string> efiArchiv = BT_ErfassungsfeldFabrik.InfoString("TabelleAngeboteArchiv", "An Datev versandt");
            efiUeberschrift.Add(efiArchiv);
            BT_ErfassungsfeldInfo<string> efiLetzteAenderung = BT_ErfassungsfeldFabrik.InfoString("TabelleAngebotLetzteAenderung", "Letzte Änderung");
            efiUeberschrift.Add(efiLetzteAenderung);

            return efiOberpunkt;
        }

        /// <summary>
        /// Copies Angebot.Sparte unchanged. A null _angebot throws, as it does in every Angebot
        /// cell method below.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleAngebotSparte(Angebot _angebot)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleAngebotSparte";
            efi.AnzeigeText = "TabelleAngebotSparte";
            efi.Wert = _angebot.Sparte;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Copies Angebot.Produkt unchanged into the read-only cell.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleAngebotProdukt(Angebot _angebot)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleAngebotProdukt";
            efi.AnzeigeText = "TabelleAngebotProdukt";
            efi.Wert = _angebot.Produkt;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Formats the nullable Beitrag through BT_AllgemeineFunktionen.KonvertToString, passing 2.
        /// A null Beitrag gives an empty string.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleAngebotBeitrag(Angebot _angebot)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleAngebotBeitrag";
            efi.AnzeigeText = "TabelleAngebotBeitrag";
            efi.Wert = _angebot.Beitrag.HasValue ? BT_AllgemeineFunktionen.KonvertToString(_angebot.Beitrag, 2) : string.Empty;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Copies the Zahlweise text as stored on the Angebot.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleAngebotZahlweise(Angebot _angebot)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleAngebotZahlweise";
            efi.AnzeigeText = "TabelleAngebotZahlweise";
            efi.Wert = _angebot.Zahlweise;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// ToShortDateString follows the current culture's short date pattern, so this cell can
        /// look different on other cultures. The LetzteAenderung cells use a fixed pattern instead.
        /// A null Versicherungsbeginn gives an empty string.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleAngebotBeginn(Angebot _angebot)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleAngebotBeginn";
            efi.AnzeigeText = "TabelleAngebotBeginn";
            efi.Wert = _angebot.Versicherungsbeginn.HasValue ? _angebot.Versicherungsbeginn.Value.ToShortDateString() : string.Empty;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        /// <summary>
        /// Uses the same fixed "dd.MM.yyyy HH:mm" pattern as the customer cell, taken from
        /// DatumSpeicherung. Null gives an empty string.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabelleAngebotLetzteAenderung(Angebot _angebot)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = "TabelleAngebotLetzteAenderung";
            efi.AnzeigeText = "TabelleAngebotLetzteÄnderung";
            efi.Wert = _angebot.DatumSpeicherung.HasValue ? _angebot.DatumSpeicherung.Value.ToString("dd.MM.yyyy HH:mm") : string.Empty;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            return efi;
        }

        #endregion

        #region DOKUMENTENMASKE

        /// <summary>
        /// Document table with the top key "TabelleDokumente". Its columns are checkbox, Name,
        /// Kategorie and Zeitstempel. Name and Zeitstempel reuse the customer keys
        /// "TabelleKundeNachname" and "TabelleKundeLetzteAenderung", so those customer cell methods
        /// produce cells with matching keys.
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabelleDokument()
        {
            BT_ErfassungsfeldInfo efiOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleDokumente", "Tabelle Dokumente");
            efiOberpunkt.Typ = BT_Typ.TabelleAngebot;

            // Überschriften
            BT_ErfassungsfeldInfo efiUeberschrift = EfiTabellenUeberschrift();
            efiOberpunkt.Add(efiUeberschrift);
            efiUeberschrift.Add(EfiCheckboxSpalte());
            BT_ErfassungsfeldInfo<string> efiSparte = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeNachname", "Name");
            efiUeberschrift.Add(efiSparte);
            BT_ErfassungsfeldInfo<string> efiProdukt = BT_ErfassungsfeldFabrik.InfoString("TabelleDokumenteKategorie", "Kategorie");
            efiUeberschrift.Add(efiProdukt);
            BT_ErfassungsfeldInfo<string> efiLetzteAenderung = BT_ErfassungsfeldFabrik.InfoString("TabelleKundeLetzteAenderung", "Zeitstempel");
            efiUeberschrift.Add(efiLetzteAenderung);

            return efiOberpunkt;
        }
        #endregion

        #region PHASE 3

        /// <summary>
        /// Private helper that builds the checkbox column through the constructor that takes a key
        /// and a label. The label is empty and the key "DetailTabelleBool" matches the hidden field
        /// from EfiTabelleBool.
        /// </summary>
        private static BT_ErfassungsfeldInfo EfiCheckboxSpalte()
        {
            return new BT_ErfassungsfeldInfo<bool?>("DetailTabelleBool", "");
        }

        /// <summary>
        /// Comparison table with Typ TabelleKundeSpeichern rather than TabelleAngebot and no
        /// checkbox column. It has three text columns: an unlabelled entry column, "Aktueller
        /// Kunde" and "Gespeicherter Kunde".
        /// </summary>
        public static BT_ErfassungsfeldInfo EfiTabelleKundeSpeichern()
        {
            BT_ErfassungsfeldInfo efiOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("TabelleKundeSpeichern", "Tabelle KundenDB-Kunde speichern");
            efiOberpunkt.Typ = BT_Typ.TabelleKundeSpeichern;

            // Überschriften
            BT_ErfassungsfeldInfo efiUeberschrift = EfiTabellenUeberschrift();
            efiOberpunkt.Add(efiUeberschrift);
            // The first column gets an empty label, so it has no visible heading text.
            BT_ErfassungsfeldInfo<string> efiEintrag = EfiTabellenZelle("TabelleKundeSpeichernEintrag", string.Empty);
            efiUeberschrift.Add(efiEintrag);
            BT_ErfassungsfeldInfo<string> efiAktuellerKunde = EfiTabellenZelle("TabelleKundeSpeichernAktuellerKunde", "Aktueller Kunde");
            efiUeberschrift.Add(efiAktuellerKunde);
            BT_ErfassungsfeldInfo<string> efiGespeicherterKunde = EfiTabellenZelle("TabelleKundeSpeichernGespeicherterKunde", "Gespeicherter Kunde");
            efiUeberschrift.Add(efiGespeicherterKunde);

            return efiOberpunkt;
        }

        /// <summary>
        /// Read-only text cell with the key and label given by the caller. EfiTabelleKundeSpeichern
        /// uses it for its heading columns.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> EfiTabellenZelle(string _schluessel, string _text)
        {
            BT_ErfassungsfeldInfo<string> efi = new BT_ErfassungsfeldInfo<string>();
            efi.Schluessel = _schluessel;
            efi.AnzeigeText = _text;
            efi.Kennzeichen = BT_Kennzeichen.NurAnzeige;
            efi.Typ = BT_Typ.Text;
            return efi;
        }
        #endregion
    }
}
