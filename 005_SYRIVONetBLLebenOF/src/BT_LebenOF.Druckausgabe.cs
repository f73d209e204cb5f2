using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Druck, Zentator-Druck, Antragsreiter und Angebotsausgabe-Getter der Oberflächensteuerung Leben.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Druck

        /// <summary>
        /// Erzeugt die Druckausgabe des Reiters als PDF. Bei individueller Seitenauswahl ordnet
        /// <paramref name="_sortiereIndividuelleAuswahl"/> die Dokumentanforderungen vor dem Druck.
        /// Liegen Fehler vor, wird nicht gedruckt und die Fehler werden zurückgegeben.
        /// </summary>
        /// <returns>Meldungen als Erfassungsfelder, oder null, wenn es nichts zu melden gibt</returns>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPDF, string _tabSchluessel, Action _sortiereIndividuelleAuswahl)
        {
            if (FehlerMeldungen.Count() < 1)
            {
                bool? mitInhaltsverzeichnis = InhaltsverzeichnisDruckenErlaubt(_tabSchluessel);

                // Null means individual output: the user's page choice is put in order first.
                if (_sortiereIndividuelleAuswahl != null)
                {
                    _sortiereIndividuelleAuswahl();
                }

                IEnumerable<IBT_Meldung> meldungen = ErzeugeDruckAusgabeAlsPdf(_zielPDF, mitInhaltsverzeichnis);
                return DruckMeldungenInEfi(meldungen);
            }

            var fehlerEfis = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
            Meldungen.Clear();
            return fehlerEfis;
        }

        /// <summary>
        /// Druck für Zentator (elektronische Unterschrift): das Unterschriftsverfahren wird am Antrag
        /// gesetzt und der Druck ohne Inhaltsverzeichnis im Zentator-Modus erzeugt.
        /// </summary>
        /// <param name="_zielPDF">Zielpfad der Ausgabe PDF</param>
        /// <returns>Meldungen als Erfassungsfelder, oder null, wenn es nichts zu melden gibt</returns>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorDruckausgabe(string _zielPDF)
        {
            // The offer encryption is reset first, so it happens even when errors stop the signing.
            BT_BasisOF.AngebotVerschluesselnFuerAntragUndAbschlussZuruecksetzen(Antrag);

            if (FehlerMeldungen.Count() < 1)
            {
                SetUnterschriftsverfahrenZentator();
                IEnumerable<IBT_Meldung> meldungen = ErzeugeDruckAusgabeAlsPdf(_zielPDF, false, true);
                return DruckMeldungenInEfi(meldungen);
            }

            var fehlerEfis = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
            Meldungen.Clear();
            return fehlerEfis;
        }

        /// <summary>
        /// Druck für Zentator mit Unterschrift am Signaturpad (IS2): wie ErzeugeZentatorDruckausgabe,
        /// alle Druckstücke in einem Ergebnis; die Art der elektronischen Unterschrift wird nach dem
        /// Unterschriftsverfahren auf das Signaturpad festgelegt.
        /// </summary>
        /// <param name="_zielPDF">Zielpfad der Ausgabe PDF</param>
        /// <returns>Meldungen als Erfassungsfelder, oder null, wenn es nichts zu melden gibt</returns>
        public virtual IEnumerable<BT_ErfassungsfeldInfo> ErzeugeZentatorFuerIS2Druckausgabe(string _zielPDF)
        {
            BT_BasisOF.AngebotVerschluesselnFuerAntragUndAbschlussZuruecksetzen(Antrag);

            if (FehlerMeldungen.Count() < 1)
            {
                SetUnterschriftsverfahrenZentator();
                Antrag.ElektronischeUnterschriftArt = SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ElektronischeUnterschriftArt.SignaturPad;
                IEnumerable<IBT_Meldung> meldungen = ErzeugeDruckAusgabeAlsPdf(_zielPDF, false, true);
                return DruckMeldungenInEfi(meldungen);
            }

            var fehlerEfis = BT_BasisOF.MeldungInEfi(FehlerMeldungen);
            Meldungen.Clear();
            return fehlerEfis;
        }

        /// <summary>
        /// Nur Info- und Fehlermeldungen des Drucks werden als Erfassungsfelder zurückgegeben;
        /// andere Meldungsarten ergeben null.
        /// </summary>
        private IEnumerable<BT_ErfassungsfeldInfo> DruckMeldungenInEfi(IEnumerable<IBT_Meldung> _meldungen)
        {
            if (_meldungen != null && _meldungen.Any(_meldung => _meldung != null && (_meldung.ArtID == BT_ST_Meldungsart.Info || _meldung.ArtID == BT_ST_Meldungsart.Fehler)))
            {
                var efis = BT_BasisOF.MeldungInEfi(_meldungen);
                Meldungen.Clear();
                return efis;
            }
            return null;
        }

        #endregion Druck

        #region Antrag

        /// <summary>
        /// Erfassungsfelder des Antragsreiters: die allgemeinen Antragsangaben der Antrags-Businesslogik Leben.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen)
        {
            var antragErfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            FuegtAntragsexpander(antragErfassungsfelder, _pruefen);
            return antragErfassungsfelder;
        }

        /// <summary>
        /// Fügt die Antragsexpander des eigenen Vorgangs an. Die Antrags-Businesslogik kann die
        /// Daten dabei ändern, deshalb werden sie danach übernommen.
        /// </summary>
        protected void FuegtAntragsexpander(List<BT_ErfassungsfeldInfo> _antragErfassungsfelder, bool _pruefen)
        {
            var antragLebenOf = new BT_BLAntragLebenOF(Daten, AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.LV_AufrufCompassWS_erlaubt));
            antragLebenOf.AktuellerBenutzer = AktuellerBenutzer;
            _antragErfassungsfelder.AddRange(antragLebenOf.GetAntragErfassungsfelder(_pruefen));
            Daten = antragLebenOf.Daten;
        }

        #endregion Antrag

        #region Angebotsausgabe

        /// <summary>
        /// Getter zu <see cref="SetWertAngebotObj"/>: liefert den gewählten Umfang der Ausgabe des
        /// Ausgabe- bzw. Abschlussreiters.
        /// </summary>
        public object GetWertAngebotObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, object _taa)
        {
            BT_Geschaeftsvorgang ltaa = _taa as BT_Geschaeftsvorgang;
            if (_erfassungsfeldInfo == null || ltaa == null)
            {
                return null;
            }

            BT_UmfangDerAusgabeReiterAusgabe umfang = null;
            switch (_erfassungsfeldInfo.Schluessel)
            {
                case "UmfangAusgabe":
                    umfang = BT_UmfangDerAusgabeReiterAusgabe.Create(ltaa);
                    break;
                case "UmfangAusgabeAbschluss":
                    umfang = BT_UmfangDerAusgabeReiterAusgabe.CreateAbschluss(ltaa);
                    break;
            }
            return umfang == null ? null : umfang.Schluessel;
        }

        #endregion Angebotsausgabe

        #region Schlüssel der Zielplanung (Beratungsdokument)

        /// <summary>Spaltenschlüssel der Zielplanung, die nur das Beratungsdokument liest.</summary>
        private static class Schluessel
        {
            public const string BeitragText = "Zielplanung.BeitragText";
            public const string Garantiezins = "Zielplanung.Garantiezins";
            public const string Ueberschuss = "Zielplanung.Ueberschuss";
            public const string UEBERSCHUSS_SONDERARTEN = "Zielplanung.UeberschussSonderarten";
            public const string UEBERSCHUSS_TATSAECHLICH = "Zielplanung.UeberschussTatsaechlich";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.BvGesamt"</summary>
        public static string GetSchluesselBvGesamt()
        {
            return "Zielplanung.BvGesamt";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.RentenFaktor"</summary>
        public static string GetSchluesselRentenFaktor()
        {
            return "Zielplanung.RentenFaktor";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.RenteMonatlich"</summary>
        public static string GetSchluesselRenteMonatlich()
        {
            return "Zielplanung.RenteMonatlich";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.BvPmRente"</summary>
        public static string GetSchluesselBvPmRente()
        {
            return "Zielplanung.BvPmRente";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.RenteMonatlichPmRente"</summary>
        public static string GetSchluesselRenteMonatlichPmRente()
        {
            return "Zielplanung.RenteMonatlichPmRente";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.VsGarantie"</summary>
        public static string GetSchluesselVsGarantie()
        {
            return "Zielplanung.VsGarantie";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.VsUeberschuss"</summary>
        public static string GetSchluesselVsUeberschuss()
        {
            return "Zielplanung.VsUeberschuss";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.BvMitUeberschuss"</summary>
        public static string GetSchluesselBvMitUeberschuss()
        {
            return "Zielplanung.BvMitUeberschuss";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.Tod"</summary>
        public static string GetSchluesselTod()
        {
            return "Zielplanung.Tod";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.TodLetztenLaufzeit"</summary>
        public static string GetSchluesselTodLetztenLaufzeit()
        {
            return "Zielplanung.TodLetztenLaufzeit";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.Schlussueberschuss"</summary>
        public static string GetSchluesselSchlussueberschuss()
        {
            return "Zielplanung.Schlussueberschuss";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.BvRbExtraGarantiezins"</summary>
        public static string GetSchluesselBvRbExtraGarantiezins()
        {
            return "Zielplanung.BvRbExtraGarantiezins";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.Ueberschuesse"</summary>
        public static string GetSchluesselUeberschuesse()
        {
            return "Zielplanung.Ueberschuesse";
        }

        /// <summary>liefert den Spaltenschlüssel "Zielplanung.Kapitalabfindungmarktuebl"</summary>
        public static string GetSchluesselKapitalabfindungmarktuebl()
        {
            return "Zielplanung.Kapitalabfindungmarktuebl";
        }

        #endregion Schlüssel der Zielplanung (Beratungsdokument)

        #region Zusatzerklärungen

        /// <summary>
        /// Erfassungsfelder der zusätzlichen Erklärungen zum Antrag, ohne die ohnehin benötigten
        /// Antragsanlagen (die stehen in der Gruppe der benötigten Anlagen), nach Anzeigetext sortiert.
        /// </summary>
        protected List<BT_ErfassungsfeldInfo> GetZusaetzlicheErklaerungenEfis(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            List<BT_ErfassungsfeldInfo> efis = new List<BT_ErfassungsfeldInfo>();
            if (_lebenProdukt == null)
            {
                return efis;
            }

            List<BT_AnlagenZumAntragInfo> zusaetzlicheErklaerungen = BT_AnlagenZumAntragInfo.AlleZusaetzlichenErklaerungen().ToList();
            foreach (BT_AnlagenZumAntragInfo benoetigt in GetAlleBenoetigtenAnlagenZumAntrag(_lebenProdukt, TAA))
            {
                zusaetzlicheErklaerungen.RemoveAll(_anlage => _anlage.DruckstueckNummer == benoetigt.DruckstueckNummer);
            }

            BT_BasisOF basisOF = new BT_BasisOF(Daten, SortierteDokumente, UnsortierteDokumente);
            foreach (BT_AnlagenZumAntragInfo erklaerung in zusaetzlicheErklaerungen)
            {
                efis.Add(basisOF.GetEfiAnlageZumAntrag(erklaerung, _lebenProdukt, false));
            }

            efis.Sort(BT_ErfassungsfeldInfo.VergleicheAnzeigeText);
            return efis;
        }

        #endregion Zusatzerklärungen

        #region Zusatzversicherungen nach Änderungen der BUZ

        /// <summary>
        /// Zusatzversicherungen lassen sich nur nachziehen, solange das Produkt eine Hauptversicherung hat.
        /// </summary>
        private bool IstWeitereZvsAktualisierungMoeglich(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt)
        {
            return _lebenProdukt != null && _lebenProdukt.GetHauptVersicherung() != null;
        }

        /// <summary>
        /// Nach einer Änderung der BU-Rente erhält die Schnellhilfe-Rente denselben Vorgabewert,
        /// wie beim Setzen der BU-Rente über die Oberfläche.
        /// </summary>
        private void BetreibeBuzRChanged(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
        {
            if (_person == null || !_lebenProdukt.HatSchnellHilfeRente(_person))
            {
                return;
            }

            decimal? buRente = BT_BuzRenteEurVorgabe.GetBuzRenteVorgabewert(_lebenProdukt, _person, AlleBuzAuspraegungen);
            BT_ArbeitskraftAbsicherung dd = _lebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, _person).FirstOrDefault();
            BT_ZVS_SH.SetVorgabewertSH(buRente, dd, _lebenProdukt, _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person));
        }

        /// <summary>
        /// Garantierte Rentensteigerung und verlängerte Leistungsdauer bei psychischen Gründen
        /// schließen sich aus: ist eine Steigerung gesetzt, wird die Verlängerung ausgeschaltet.
        /// </summary>
        private void BetreibeGarantierteRentensteigerungChanged(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _lebenProdukt, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung buz = _lebenProdukt.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, _person)
                .FirstOrDefault(_buzAusp => _buzAusp.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (BT_RentensteigerungInfo.Create(buz) > 0)
            {
                BT_ZVS_BuzRa.SetBuzVerlaengerteLeistungsdauerJN(false, _lebenProdukt, _person, AlleBuzAuspraegungen, PartnerListe);
            }
        }

        #endregion Zusatzversicherungen nach Änderungen der BUZ

        #region Anlagen zum Antrag

        /// <summary>
        /// Fordert die Anlage zum Antrag mit dem Schlüssel für den Produktbaustein zum Druck an
        /// (true) oder löscht die Anforderung (false).
        /// </summary>
        protected void DokumentAnlageZumAntrag(BT_Produktbaustein _produktbaustein, string _schluessel, bool _druckenOderLoeschen)
        {
            SetzeAnlageZumAntrag(_schluessel, _druckenOderLoeschen, _produktbaustein);
        }

        #endregion Anlagen zum Antrag

        #region Bildschirmausgabe: Bausteine

        /// <summary>Reiterschlüssel, die die Bildschirmausgabe gesondert behandelt.</summary>
        private static class TabSchluessel
        {
            /// <summary>Abruf der Eigenschaften als Binärdaten; das Ergebnis der Risikoprüfung bleibt dabei erhalten.</summary>
            public const string tsGetEigenschaftenBinaer = "GetEigenschaftenBinaer";
        }

        /// <summary>
        /// Expander mit dem Verlauf des Beitragsdepots: Einzahlung, Zinssatz, Entnahmedauer und Entnahme.
        /// Ohne Beitragsdepot wird nichts ausgegeben.
        /// </summary>
        public void ExpanderBeitragsdepotverlauf(BT_Produkt _lebenProdukt, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (_lebenProdukt == null || !_lebenProdukt.HatBeitragsdepot())
            {
                return;
            }

            var depot = _lebenProdukt.Beitragsdepot;
            var expanderObjekt = new BT_ExpanderObjekt
            {
                AnzeigeText = "Beitragsdepotverlauf",
                ExpanderZu = true
            };

            BausteinBeitragsdepoteinzahlung(expanderObjekt.KindAusgabeObjekte, _lebenProdukt);
            if (depot.Zinssatz.HasValue)
            {
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalEinheit("Zinssatz", depot.Zinssatz.Value.ToString("N2"), "%"));
            }
            if (depot.Entnahmedauer != null && depot.Entnahmedauer.LaufzeitJahre.HasValue)
            {
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Entnahmedauer", depot.Entnahmedauer.LaufzeitJahre.Value + " Jahre", false));
            }
            if (depot.Entnahmebetrag != null && depot.Entnahmebetrag.Betrag.HasValue)
            {
                expanderObjekt.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Tabelle1("Entnahme", depot.Entnahmebetrag.Betrag.Value, 2, true));
            }

            // An empty deposit (no values at all) adds no expander.
            if (expanderObjekt.KindAusgabeObjekte.Count > 0)
            {
                _kurzAusgabe.Add(expanderObjekt);
            }
        }

        /// <summary>Lizenzhinweis zum DAX bei DAX-Renten.</summary>
        public void BausteinLizenzhinweisDAX(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            var hv = _lebenProdukt == null ? null : _lebenProdukt.GetHauptVersicherung();
            if (hv == null || !hv.IstDaxRente())
            {
                return;
            }

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("DAX® ist eine eingetragene Marke der Deutsche Börse AG."));
        }

        /// <summary>
        /// Hinweise zum Produkt: die Hinweismeldungen der Berechnung unter einer Überschrift, jeder Text einmal.
        /// </summary>
        public void BausteinHinweise(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }

            List<string> hinweise = Meldungen
                .Where(_meldung => _meldung != null && _meldung.ArtID == BT_ST_Meldungsart.Hinweis && !string.IsNullOrWhiteSpace(_meldung.Text))
                .Select(_meldung => _meldung.Text)
                .Distinct()
                .ToList();
            if (hinweise.Count == 0)
            {
                return;
            }

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Hinweise:"));
            foreach (string hinweis in hinweise)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(hinweis));
            }
        }

        /// <summary>
        /// Tarifpalette des ErnstfallSchutzes (NES): Beiträge, Leistung bei schwerer Erkrankung, bei Tod und bei Vertragsablauf.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugeNESAusgabe(BT_Produkt _lebenProdukt)
        {
            var ausgabeListe = new List<BT_AusgabeObjekt>();
            var hauptVers = _lebenProdukt == null ? null : _lebenProdukt.GetHauptVersicherung();
            if (hauptVers == null || VersichertePerson == null)
            {
                return ausgabeListe;
            }

            BausteinBeitragssumme(ausgabeListe, hauptVers);
            BausteinBruttobeitragMonat(ausgabeListe, hauptVers.GewuenschteZahlungsweise, _lebenProdukt);
            BausteinSchwereErkrankung(ausgabeListe, hauptVers);
            BausteinBeiTodNES(ausgabeListe, hauptVers, VersichertePerson);
            BausteinBeiVertragsablaufNES(ausgabeListe, _lebenProdukt, hauptVers);
            return ausgabeListe;
        }

        /// <summary>
        /// Hinweis auf die Umstellungsoption auf einen BU-Tarif mit Verzicht auf die abstrakte
        /// Verweisung, wenn die BU-Absicherung der Person diese Option enthält.
        /// </summary>
        public void BausteinUmstellungAufTarifVerzichtMitAbstrakterVerweisung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _elementarprodukt, SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
        {
            BT_ArbeitskraftAbsicherung aka = _elementarprodukt as BT_ArbeitskraftAbsicherung;
            if (aka == null && _elementarprodukt != null && LebenProdukt != null && _person != null)
            {
                aka = LebenProdukt.GetArbeitskraftAbsicherungen(BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, _person).FirstOrDefault();
            }
            if (aka == null || aka.BUUmstellungsoption != true)
            {
                return;
            }

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("inkl. Umstellungsoption auf eine Berufsunfähigkeitsversicherung"));
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("mit Verzicht auf die abstrakte Verweisung sowie Erhöhungsoptionen"));
        }

        #endregion Bildschirmausgabe: Bausteine

        #region Fondsinformationen

        /// <summary>
        /// Zeile eines Fonds im Expander Fondsinformationen: Fondsname (mit ISIN, falls vorhanden) und Anteil in Prozent.
        /// </summary>
        private void FuegeFondsinformationenHinzu(BT_FondsAnteil _fondsAnteil, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            if (_fondsAnteil == null)
            {
                return;
            }

            string name = string.IsNullOrWhiteSpace(_fondsAnteil.ISIN)
                ? _fondsAnteil.Bezeichnung
                : string.Format("{0} ({1})", _fondsAnteil.Bezeichnung, _fondsAnteil.ISIN);
            string anteil = _fondsAnteil.Prozentsatz.HasValue ? _fondsAnteil.Prozentsatz.Value.ToString("0.##") + " %" : string.Empty;
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23(name, anteil));
        }

        #endregion Fondsinformationen

        #region Antrag: Prüfungen

        /// <summary>
        /// Prüft im Antrag das Datum "selbstständig seit": es darf nicht in der Zukunft liegen.
        /// </summary>
        protected void PruefSelbststaendigSeitDatum(BT_ErfassungsfeldInfo _antragGruppe)
        {
            if (_antragGruppe == null)
            {
                return;
            }

            foreach (BT_ErfassungsfeldInfo efi in _antragGruppe.SucheNachkommen("SelbststaendigSeit"))
            {
                DateTime? seit = efi.WertDatum();
                if (seit.HasValue && seit.Value.Date > DateTime.Today)
                {
                    efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Ungueltig,
                        "Das Datum \"selbstständig seit\" darf nicht in der Zukunft liegen."));
                }
            }
        }

        /// <summary>
        /// Macht die Eingabefelder einer in den Antrag übernommenen Gruppe zu Pflichtfeldern, solange sie
        /// sichtbar und bearbeitbar sind; beim Prüfen werden leere Pflichtfelder gemeldet.
        /// </summary>
        protected BT_ErfassungsfeldInfo SetPflichtfeldUndBedingungen(BT_ErfassungsfeldInfo _gruppe, bool _pruefen)
        {
            if (_gruppe == null)
            {
                return null;
            }

            foreach (BT_ErfassungsfeldInfo kind in _gruppe.KindInfos)
            {
                if (kind.KindInfos != null && kind.KindInfos.Count > 0)
                {
                    SetPflichtfeldUndBedingungen(kind, _pruefen);
                    continue;
                }
                if (kind.HatKennzeichen(BT_Kennzeichen.Unsichtbar) || kind.HatKennzeichen(BT_Kennzeichen.NurAnzeige))
                {
                    continue;
                }

                kind.PflichtFeld = true;
                if (_pruefen && string.IsNullOrWhiteSpace(kind.WertText()))
                {
                    kind.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.PflichtfeldNichtAusgefuellt,
                        string.Format("Bitte erfassen Sie \"{0}\".", kind.AnzeigeText)));
                }
            }
            return _gruppe;
        }

        #endregion Antrag: Prüfungen
    }
}
