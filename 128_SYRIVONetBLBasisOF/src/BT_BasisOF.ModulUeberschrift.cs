#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF.Ressourcen;

#endregion

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Klasse zur Übergabe von häufig benutzen statischen Methoden an die BT_Masken,BT_ControlProperties und an die Standard-Rechner,
    /// wenn diese sich für CalneDex OF eingebunden werden.
    /// </summary>
    /// <remarks>z.B. get wert, set wert.</remarks>
    public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Setzt das Nettojahreseinkommen
        /// </summary>
        /// <param name="_gruppe">Die Gruppe, zu der das Nettojahresseinkommen gehört</param>
        /// <param name="_person">Die Person, deren Einkommen dargestellt werden soll</param>
        /// <param name="_produktBaustein">Der Produktbaustein, bei dessen Beginn das Nettojahreseinkommen bestimmt werden soll</param>
        public void GetNettoJahresEinkommenLetzteDreiJahreEfis(BT_ErfassungsfeldInfo _gruppe, BT_Person _person, BT_Produktbaustein _produktBaustein)
        {
            // Hole Einkommen nur wenn sich der Kunde im Abschluss Risikomodul befindet, wo das Einkommen erfasst werden muß
            if (JahresNettoNoetig(_produktBaustein, _person, AktuellerBenutzer))
            {
                // Wenn Antrag und Antragsdaten
                BT_Antrag antrag = TAA as BT_Antrag;
                // Any() is checked first, so the FirstOrDefault below finds an entry.
                if (antrag != null && antrag.ZusaetzlicheAntragsdaten != null && antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Any())
                {
                    // ... hole Autoprüfung
                    BT_Antragspruefung apr = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                    // ... Autoprüfung vorhanden?
                    if (apr != null && apr.Pruefergebnis != null)
                    {
                        // ... noch keine Risikoprüfung mit Einkommensfragen vorhanden?
                        if (!_person.GetRisikopruefung().Any(_ris => _ris.Fragenkomplex != null && _ris.Fragenkomplex.Any(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen)))
                        {
                            // ... entferne Prüfergebnis der Autoprüfung
                            // Dies muss gemacht werden damit die Autoprüfung bei einer notwendigen Erfassung des Einkommens abgebrochen wird und nicht einfach übernommen wird
                            apr.Pruefergebnis = null;
                        }
                    }
                }

                // This heading is also the parent that the income fields below are added to.
                BT_ErfassungsfeldInfo efi;
                // Überschrift der Gruppe
                efi = BT_BasisEfiFactory.UeberschriftJahresNettoEfi;
                _gruppe.Add(efi);
                // Person and building block travel together as the binding object, so the shared
                // setter can work out the year from the block's start date when a value is
                // written.
                var tuple = new Tuple<BT_Partner, BT_Produktbaustein>(_person, _produktBaustein);
                decimal? letzterWert = null;
                decimal? letzterWertVorjahr = null;
                decimal? letzterWertVorVorjahr = null;
                // Einkommen erfassen
                decimal? delta = GetMaxFeldWert("Nettojahreseinkommen", typeof(BT_Einkommen));
                // All three years are read relative to the building block's start date. If either
                // argument is null, the three values stay null and every field shows the
                // required-field warning.
                if (_person != null && _produktBaustein != null)
                {
                    letzterWert = _person.GetNettoEinkommenLaufendesJahr(_produktBaustein.Beginn_DateTime);
                    letzterWertVorjahr = _person.GetNettoEinkommenVorjahr(_produktBaustein.Beginn_DateTime);
                    letzterWertVorVorjahr = _person.GetNettoEinkommenVorVorjahr(_produktBaustein.Beginn_DateTime);
                }
                BT_ErfassungsfeldInfo<decimal?> einkommenEfi = BT_BasisEfiFactory.JahresNettoEinkommenLaufendesJahrEfi;
                // With no current-year value, which is also the case when person or product
                // building block was null, the field gets a required-field input warning instead
                // of blocking entry.
                if(!letzterWert.HasValue) { einkommenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.PflichtfeldNichtAusgefuellt, "Bei Antragsstellung ist die Angabe des Einkommens erforderlich.")); }
                // A value equal to the maximum that GetMaxFeldWert reports for
                // Nettojahreseinkommen on BT_Einkommen is treated as having been capped at that
                // maximum, so the user is told the entry was adjusted.
                if(letzterWert == delta) { einkommenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Werteanpassung, "Das Einkommen wurde auf den maximal zulässigen Wert von 9999999999,99 EUR angepasst.")); }
                // The field is attached under the heading created above rather than directly to
                // _gruppe, so the heading and its three year fields form one block.
                einkommenEfi.AddTo(efi, tuple, GetWertPersonStaticObj, SetWertPersonProduktTupleObj, false);

                // The variable is reused for the previous-year field. The warnings must be added
                // before AddTo, as for the current year.
                einkommenEfi = BT_BasisEfiFactory.JahresNettoEinkommenVorjahrEfi;
                if (!letzterWertVorjahr.HasValue) { einkommenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.PflichtfeldNichtAusgefuellt, "Bei Antragsstellung ist die Angabe des Einkommens erforderlich.")); }
                if (letzterWertVorjahr == delta) { einkommenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Werteanpassung, "Das Einkommen wurde auf den maximal zulässigen Wert von 9999999999,99 EUR angepasst.")); }
                einkommenEfi.AddTo(efi, tuple, GetWertPersonStaticObj, SetWertPersonProduktTupleObj, false);

                // Same steps for the year before the previous one. All three fields share the same
                // getter, setter and maximum.
                einkommenEfi = BT_BasisEfiFactory.JahresNettoEinkommenVorVorjahrEfi;
                if (!letzterWertVorVorjahr.HasValue) { einkommenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.PflichtfeldNichtAusgefuellt, "Bei Antragsstellung ist die Angabe des Einkommens erforderlich.")); }
                if (letzterWertVorVorjahr == delta) { einkommenEfi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Werteanpassung, "Das Einkommen wurde auf den maximal zulässigen Wert von 9999999999,99 EUR angepasst.")); }
                einkommenEfi.AddTo(efi, tuple, GetWertPersonStaticObj, SetWertPersonProduktTupleObj, false);


                // Without this return, the code below would run as well and delete the income that
                // was just offered for entry.
                return;
            }

            // Einkommen löschen falls es vorhanden ist
            if (_person != null)
            {
                // The three years are cleared only if the person has income records and a building
                // block is given. Clearing still uses the building block's start date to pick the years.
                if (_person.Einkommen.Count > 0 && _produktBaustein != null)
                {
                    _person.SetAktuellesEinkommenNettoJahr(_produktBaustein.Beginn_DateTime, null);
                    _person.SetVorjahresEinkommenNettoJahr(_produktBaustein.Beginn_DateTime, null);
                    _person.SetVorVorjahresEinkommenNettoJahr(_produktBaustein.Beginn_DateTime, null);
                }

                List<BT_Risikopruefung> liste = _person.GetRisikopruefung();
                // Only the first risk check in the list is searched for an income question set,
                // and only its first matching entry is removed.
                if (liste != null && liste.Count > 0)
                {
                    // Einkommensfragen löschen falls es vorhanden ist
                    BT_Fragenkomplex einkommenFragenkomplex = liste[0].Fragenkomplex.FirstOrDefault(_r => _r.ArtID == BT_EnumFragenkomplexArtErweitert.Einkommen);
                    // If there is no income question set, nothing is removed and the risk check
                    // stays as it is.
                    if (einkommenFragenkomplex != null)
                    {
                        // ... löschen
                        liste[0].Fragenkomplex.Remove(einkommenFragenkomplex);
                    }
                }
            }

        }

        /// <summary>
        /// Gibt die Branche der Person zurück.
        /// </summary>
        /// <param name="_kunde">Der Kunde, bei dem ermittelt werden soll.</param>
        /// <param name="_schluessel">Der Befehl, der angibt, was gemacht werden soll.</param>
        /// <returns>Die Branche.</returns>
        public static string GetBranche(BT_Person _kunde, string _schluessel)
        {
            // The comparison is ordinal and case-sensitive. Any key other than the two shown
            // returns null.
            if (_schluessel.Equals("BrancheOberbegriff"))
            {
                // The upper-level term is derived from the enum value's text, not from a separate
                // number.
                return ErmittleOberbegriff(_kunde.Berufstaetigkeit.Branche.Wert.ToString());
                // Aufruf der Logik zur Filterung vom Branchen
            }
            else if (_schluessel.Equals("BrancheSpeziell"))
            {
                return _kunde.Berufstaetigkeit.Branche.Wert.ToString();
            }
            return null;
        }

        /// <summary>
        /// Gibt einfach die Branchennummer zurück indem die letzte Zahl der Enumriation einfach übernommen wird
        /// </summary>
        /// <param name="_branche"></param>
        /// <returns></returns>
        private static int GetBranchenKennzahl(string _branche)
        {
            if (_branche != null)
            {
                // LastIndexOf returns -1 when there is no underscore, which makes pos 0 and the
                // method return 0. Example: "X_12" gives pos 2, substring "12", result 12.
                int pos = _branche.LastIndexOf("_", StringComparison.Ordinal) + 1;
                if ((pos > 0) && (pos <= _branche.Length))
                {
                    int kennzahl;
                    // If parsing fails, for example on "X_" (empty rest) or "X_ab", TryParse
                    // leaves kennzahl at 0, so 0 is returned.
                    int.TryParse(_branche.Substring(pos), out kennzahl);
                    return kennzahl;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gibt einen Erfassungsfeldinfo mit Gruppenüberschrift der Expander für das jeweilige Modul zurück.
        /// </summary>
        /// <param name="_modul">Modul, das dargestellt werden soll</param>
        /// <param name="_istSterbegeld">Flag der angibt, dass es sich um den Sterbegeldexpander handelt</param>
        /// <param name="_partner">Der Partner (Person), für den der Expander dargestellt wird</param>
        /// <returns>Einen Erfassungsfeldinfo mit Gruppenüberschrift der Expander für das jeweilige Modul.</returns>
        public static BT_ErfassungsfeldInfo GetExpanderModulUeberschrift(Modul _modul, bool _istSterbegeld = false, BT_Partner _partner = null)
        {
            // Hole den richtigen Modulnamen für den Expander
            string name = GetModulnameFuerExpanderUeberschrift(_modul, _istSterbegeld);

            // ggf. Namen des Kunden hinzufügen
            BT_Person partnerPerson = null;
            // Only a BT_Person carries first name and last name. Other partner types keep the bare
            // module name.
            if (_partner is BT_Person)
                partnerPerson = _partner as BT_Person;

            // The name is appended only when both first name and last name are set. For a module
            // with an empty heading, the result then begins with " für".
            if (partnerPerson != null && partnerPerson.Vorname != null && partnerPerson.Name != null)
                name += " für " + partnerPerson.Vorname + " " + partnerPerson.Name;

            // Erstelle EFI für den Expander
            return new BT_ErfassungsfeldInfo
            {
                Schluessel = "ExpanderModulUeberschrift",
                AnzeigeText = name, // z.B. "Analyse" oder "BU-Rentenversicherung" oder "BU-Rentenversicherung für <Vorname Nachname>"
                Kennzeichen = BT_Kennzeichen.Ueberschrift
                // Das richtige UI ist im XAML bereits hinterlegt
            };
        }

        /// <summary>
        /// Gibt eine Liste mit Erfassungsfeldinfo mit Gruppenüberschrift der Expander für das jeweilige Modul zurück.
        /// </summary>
        /// <param name="modul">Modul, das dargestellt werden soll</param>
        /// <param name="istSterbegeld">Flag der angibt, dass es sich um den Sterbegeldexpander handelt</param>
        /// <returns>Eine Liste mit Erfassungsfeldinfo mit Gruppenüberschrift der Expander für das jeweilige Modul.</returns>
        public static List<BT_ErfassungsfeldInfo> GetExpanderListeModulUeberschrift(Modul modul, bool istSterbegeld = false)
        {
            // Hole den richtigen Modulnamen für den Expander
            string name = GetModulnameFuerExpanderUeberschrift(modul, istSterbegeld);

            // Erstelle die Expanderüberschrift
            var Liste = new List<BT_ErfassungsfeldInfo>();
            BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo
            {
                Schluessel = "ExpanderModulUeberschrift",
                AnzeigeText = name, // z.B. "Analyse" oder "BU-Rentenversicherung"
                Kennzeichen = BT_Kennzeichen.Ueberschrift
                // Das richtige UI ist im XAML bereits hinterlegt
            };

            Liste.Add(efi);

            // Liste zurückgeben
            return Liste;
        }

        /// <summary>
        /// Gib den richtigen Modulnamen für den Expander zurück.
        /// </summary>
        /// <param name="_modul">Modul, das dargestellt werden soll</param>
        /// <param name="istSterbegeld">Flag der angibt, dass es sich um den Sterbegeldexpander handelt</param>
        /// <returns>Der richtigen Modulname für den Expander.</returns>
        private static string GetModulnameFuerExpanderUeberschrift(Modul _modul, bool istSterbegeld = false)
        {
            // Hole den richtigen Modulnamen für den Expander
            switch (_modul)
            {
                #region Start, ohne Überschrift

                // These modules get an empty heading text. The expander still gets an entry with
                // the heading key.
                case Modul.Start:
                case Modul.AnsprechpartnerBeifuegen:
                case Modul.AnbieterWechsel:
                case Modul.Beteiligung:
                case Modul.Beratungsgrundlage:
                case Modul.Beratungsprotokoll:
                case Modul.BestaetigungAnnahmeAngebot:
                case Modul.BestaetigungAnnahmeAngebotPflege:
                case Modul.Fremdantrag:
                case Modul.OeffentlicheGeschaeftsvorgaenge:
                case Modul.Interessenabfrage:
                case Modul.Antraege:
                case Modul.KlassischerAntrag:
                case Modul.KlassischerAntragFuerPflege:
                case Modul.ModellrechnungOeffentlich:
                case Modul.Sonstiges:
                case Modul.PflegeBeratungsprotokoll:
                case Modul.WechselProzess:
                case Modul.ZusatzbemerkungBetriebAlt:
                case Modul.ZusatzbemerkungPkv:
                    return String.Empty;

                #endregion

                #region Überschrift vorhanden

                case Modul.VersCheck:
                    return CalneDexModulnamen.VersCheck;
                case Modul.Analyse:
                    return CalneDexModulnamen.Analyse;
                case Modul.AnalyseBAV:
                    return CalneDexModulnamen.BAVAnalyse;
                case Modul.BAV_Direktversicherung:
                    return CalneDexModulnamen.BAVDirektversicherung;
                case Modul.BAV_Pensionskasse:
                    return CalneDexModulnamen.BAVPensionskasse;
                case Modul.BAV_Unterstützungskasse:
                    return CalneDexModulnamen.BAVUkasse;
                case Modul.BAV_Pensionszusage:
                    return CalneDexModulnamen.BAVPensionszusage;
                case Modul.BAVPensionAuslagerung:
                    return CalneDexModulnamen.BAVPensionAuslagerung;
                case Modul.BAV_Gruppenangebot:
                    return CalneDexModulnamen.BAVGruppenangebot;
                case Modul.Bestandsaktion:
                    return CalneDexModulnamen.Bestandsaktion;
                case Modul.Auslandsreise:
                    return CalneDexModulnamen.Auslandsreise;
                case Modul.BeihilfeRechner:
                    return CalneDexModulnamen.Beihilfe;
                case Modul.Brille:
                    return CalneDexModulnamen.Brille;
                case Modul.KrankenPflegeabsicherung:
                    return CalneDexModulnamen.KrankenPflegeabsicherung;
                case Modul.KrankenPflegeKompassModul:
                    return CalneDexModulnamen.KrankenPflegeKompass;
                case Modul.KundenrechnerPflege:
                    return CalneDexModulnamen.KundenrechnerPflege;
                case Modul.KundenrechnerAuslandsreise:
                    return CalneDexModulnamen.AuslandsreiseKundenrechner;
                case Modul.VollZusatzEB:
                    return CalneDexModulnamen.VollZusatz;
                case Modul.Zusatzversicherung:
                    return CalneDexModulnamen.Zusatzversicherung;
                case Modul.Vollversicherung:
                    return CalneDexModulnamen.Vollversicherung;
                case Modul.ZusatzKompakt:
                    return CalneDexModulnamen.ZusatzKompakt;
                case Modul.BetrieblicheKV:
                    return CalneDexModulnamen.BetrieblicheKv;

                #endregion

                // Modules not listed also get an empty heading, so a new module shows no name
                // until it is added above.
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Gibt einen Erfassungsfeldinfo mit Gruppenüberschrift der Expander für das Startmodul zurück.
        /// </summary>
        /// <returns>Einen Erfassungsfeldinfo mit Gruppenüberschrift der Expander für das Startmodul zurück.</returns>
        public static BT_ErfassungsfeldInfo GetStartModulGruppe()
        {
            // Erstelle EFI für den Expander
            return new BT_ErfassungsfeldInfo
            {
                Schluessel = "ExpanderModulUeberschrift",
                AnzeigeText = "",    // Kein Name für die Start Prozessgruppe
                Kennzeichen = BT_Kennzeichen.Ueberschrift
                // Das richtige UI ist im XAML bereits hinterlegt
            };
        }

        /// <summary>
        /// Untyped entry point for field bindings, which pass the bound object as object.
        /// </summary>
        public static object GetWertGeschaeftsvorgangObj(BT_ErfassungsfeldInfo _efi, object _gevo)
        {
            BT_Geschaeftsvorgang gevo = _gevo as BT_Geschaeftsvorgang;
            // Null passes through to GetWertGeschaeftsvorgang, which returns null for it. Only an
            // object of the wrong type is logged and thrown.
            if (_gevo != null && gevo == null)
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertGeschaeftsvorgangObj benötigt BT_Geschaeftsvorgang"), null);
                Log4BT.Fehler(BT_LogBereich.CoreTarif, ex, "GetWertGeschaeftsvorgangObj benötigt BT_Geschaeftsvorgang");

                // The exception is logged before it is thrown, so the error is recorded even if a
                // caller catches it.
                throw ex;
            }

            return GetWertGeschaeftsvorgang(_efi, gevo);
        }

        /// <summary>
        /// Gibt den Wert eines Geschaeftsvorgangs anhand des Schluessels im Erfassungsfeld zurück.
        /// </summary>
        /// <param name="_efi">Ein BT_ErfassungsfeldInfo.</param>
        /// <param name="_gevo">Ein BT_Geschaeftsvorgang.</param>
        /// <returns>null oder Wert des Geschäftsvorgangs.</returns>
        public static object GetWertGeschaeftsvorgang(BT_ErfassungsfeldInfo _efi, BT_Geschaeftsvorgang _gevo)
        {
            // With a missing field info or business transaction, the value is null and is not an
            // error.
            if (_efi == null) return null;
            if (_gevo == null) return null;

            switch (_efi.Schluessel)
            {
                case "OrtDerBeratungAuswahl":
                    // Only the first BT_Beratung in the additional data is used. If there is none,
                    // the break falls through to return null.
                    BT_Beratung br1 = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (br1 != null) { return br1.OrtDerBeratungAuswahl; }
                    break;
                case "OrtDerBeratungFreieEingabe":
                    BT_Beratung br2 = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (br2 != null) { return br2.OrtDerBeratung; }
                    break;
                case "WeitereGespraechsteilnehmer1":
                    // The participant number and the value passed after it differ by one in each
                    // of these four cases, e.g. 1 and 0, 4 and 3.
                    return GetWeitereGespraechsteilnehmer(_gevo, 1, 0);
                case "WeitereGespraechsteilnehmer2":
                    return GetWeitereGespraechsteilnehmer(_gevo, 2, 1);
                case "WeitereGespraechsteilnehmer3":
                    return GetWeitereGespraechsteilnehmer(_gevo, 3, 2);
                case "WeitereGespraechsteilnehmer4":
                    return GetWeitereGespraechsteilnehmer(_gevo, 4, 3);
                case "GespraechBeginn":
                    BT_Beratung beginn = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    // No consultation data means no start time, not an exception.
                    if (beginn == null) return null;
                    return beginn.GespraechBeginn_DateTime;
                case "GespraechEnde":
                    BT_Beratung ende = _gevo.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().FirstOrDefault();
                    if (ende == null) return null;
                    return ende.GespraechEnde_DateTime;
            }

            return null;
        }

        /// <summary>
        /// Wrapper des Handlers um einen Wert aus einem <see cref="BT_Kommunikationsverbindung"/> anhand eines <see cref="BT_ErfassungsfeldInfo"/> zu ermitteln.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Der <see cref="BT_ErfassungsfeldInfo"/> der spezifiziert, welcher Wert der <see cref="BT_Kommunikationsverbindung"/> benötigt wird.</param>
        /// <param name="_kommunikationsverbindung">Die <see cref="BT_Kommunikationsverbindung"/> mit den benötigten Werten.</param>
        /// <returns>(<c>null</c> oder) Der gefundene Wert.</returns>
        public object GetWertTelefonnummerObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _kommunikationsverbindung)
        {
            BT_Kommunikationsverbindung kommunikationsverbindung = _kommunikationsverbindung as BT_Kommunikationsverbindung;
            // As with the other wrappers, null is allowed through and only a wrong type throws.
            if (_kommunikationsverbindung != null && kommunikationsverbindung == null)
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertTelefonnummer benötigt BT_Kommunikationsverbindung"), null);
                Log4BT.Fehler(BT_LogBereich.CoreBasis, ex, "GetWertTelefonnummer benötigt BT_Kommunikationsverbindung");

                throw ex;
            }

            return GetWertTelefonnummer(_erfassungsfeldInfo, kommunikationsverbindung);
        }


        /// <summary>
        /// Wrapper für <see cref="BT_Basis.GetWertPartnerBeziehungZuVn(BT_ErfassungsfeldInfo, BT_Partner, BT_Partner)"/>.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Der <see cref="BT_ErfassungsfeldInfo"/> der spezifiziert, welcher Wert benötigt wird.</param>
        /// <param name="_partner">Der Partner.</param>
        /// <returns>Die Partnerbeziehung zum VN oder <c>null</c>.</returns>
        public object GetWertPartnerBeziehungZuVnObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _partner)
        {
            BT_Partner partner = _partner as BT_Partner;
            // Unlike most wrappers here, null also throws, because the relation to the
            // policyholder needs a partner.
            if (partner == null)
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertPartnerBeziehungZuVnObj benötigt BT_Partner"), null);
                Log4BT.Fehler(BT_LogBereich.CoreBasis, ex, "GetWertPartnerBeziehungZuVnObj benötigt BT_Partner");

                throw ex;
            }
            // Antrag is cast directly to BT_TAA. If it is of another type, this throws
            // InvalidCastException instead of the logged BT_Exception.
            return GetWertPartnerBeziehungZuVn(_erfassungsfeldInfo, partner, Antrag.GetVersicherungsnehmer());
        }

        /// <summary>
        /// Wrapper für <see cref="BT_Basis.GetWertTAA"/>.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Der <see cref="BT_ErfassungsfeldInfo"/> der spezifiziert, welcher Wert benötigt wird.</param>
        /// <param name="_taa">Das <see cref="BT_TAA"/>, von welchem ein Wert zurückgegeben werden soll.</param>
        /// <returns>(<c>null</c> oder) Der gefundene Wert.</returns>
        public object GetWertTAAObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _taa)
        {
            BT_TAA taa = _taa as BT_TAA;
            // Null is passed on to GetWertTAA. Only a non-null object of another type is rejected.
            if (_taa != null && taa == null)
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "getWertTAA benötigt BT_TAA"), null);
                Log4BT.Fehler(BT_LogBereich.CoreBasis, ex, "getWertTAA benötigt BT_TAA");

                throw ex;
            }
            return GetWertTAA(_erfassungsfeldInfo, taa);
        }


        /// <summary>
        /// Sozusagen ein Wrapper für den eigentliche GetHandler, der den Wert eines <see cref="BT_AnbieterWechsel"/> ermittelt.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Der <see cref="BT_ErfassungsfeldInfo"/> der spezifiziert, welcher Wert der <see cref="BT_AnbieterWechsel"/> benötigt wird.</param>
        /// <param name="_anbieterwechsel">Der <see cref="BT_AnbieterWechsel"/> dessen Erfassungsfeld bearbeitet wird.</param>
        /// <returns>(<c>null</c> oder) Der gesetzte Wert.</returns>
        private object GetWertAnbieterwechselObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _anbieterwechsel)
        {
            // There is no type check here. An object of another type reaches
            // GetWertAnbieterWechsel as null.
            return GetWertAnbieterWechsel(_erfassungsfeldInfo, _anbieterwechsel as BT_AnbieterWechsel);
        }


        /// <summary>
        /// Die Methode um in den BT_ExtendGridGeschaeftsvorgangUebersicht verwendeten Werten zur Geltung zu verhelfen.
        /// </summary>
        /// <param name="_erfassungsfeldInfo">Der <see cref="BT_ErfassungsfeldInfo"/> der spezifiziert, welcher Wert der <see cref="BT_JuristischePerson"/> benötigt wird.</param>
        /// <param name="_juristischeperson">Das Objekt dessen Erfassungsfeld benötigt werden.</param>
        /// <returns>Der benötigte Wert, falls er vorhanden ist.</returns>
        public object GetWertAnsprechpartnerObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _juristischeperson)
        {
            // A null person passes through to GetWertAnsprechpartner together with TAA. Only a
            // wrong type is rejected.
            BT_JuristischePerson jp = _juristischeperson as BT_JuristischePerson;
            
            // Prüfung, ob es in der Bindung dede CalneDex Core ein Problem geben wird
            if (_juristischeperson != null && jp == null)
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertAnsprechpartner benötigt BT_JuristischePerson"), null);
                Log4BT.Fehler(BT_LogBereich.CoreBasis, ex, "GetWertAnsprechpartner benötigt BT_JuristischePerson");

                throw ex;
            }

            // TAA is passed as context in addition to the legal person.
            return GetWertAnsprechpartner(_erfassungsfeldInfo, jp, TAA);
        }

        /// <summary>
        /// Ist die Person Erziehungsberechtigter eines Kindes?
        /// </summary>
        /// <param name="_person">Die Person.</param>
        /// <returns>JA/NEIN.</returns>
        public object GetWertIstErziehungsberechtigtObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _person)
        {
            BT_Person person = _person as BT_Person;
            // Null is rejected here too, because the question needs an actual person.
            if (person == null)
            {
                BT_Exception ex = new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "GetWertPartnerBeziehungZuVnObj benötigt BT_Person"), null);
                Log4BT.Fehler(BT_LogBereich.CoreBasis, ex, "GetWertPartnerBeziehungZuVnObj benötigt BT_Person");

                throw ex;
            }
            return GetWertIstErziehungsberechtigt(_erfassungsfeldInfo, person);
        }


    }
}
