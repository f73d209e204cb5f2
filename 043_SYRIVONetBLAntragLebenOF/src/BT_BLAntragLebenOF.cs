/*
 * Builds the tree of input-field descriptions for a life-insurance application form. A top-level
 * group node is created, then FuegeExpanderUnterAntrag fills it with child groups. Customer data,
 * payment and declaration groups come from the shared general-application helper allgAntragOF, and
 * the beneficiary group comes from this class. Daten is handed to that helper and read back around
 * each call so both sides work on the same state. When a life product with allowance pension data
 * is present, allowance groups and their conditions are added as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.AntragLebenOF {
    /// <summary>
    /// Dieses BL stellt die Methoden zur Verfügung, die sowohl bei den Lebensproduktarten gebraucht werden.
    /// </summary>
    public partial class BT_BLAntragLebenOF : AntragLeben.BT_BLAntragLeben, IBT_Oberflaechensteuerung {
        /// <summary>
        /// When null, FuegeExpanderUnterAntrag adds no allowance groups at all.
        /// </summary>
        private BT_Produkt lebenProdukt;
        private bool voranfrageSendeButtonGedrueckt = false;

        public virtual List<BT_ErfassungsfeldInfo> GetAntragErfassungsfelder(bool _pruefen) {
            var erfassungsfelder = new List<BT_ErfassungsfeldInfo>();            
            // Heading is "Anmeldung" if any life product is a support fund, otherwise "Antrag"; an
            // empty product list also yields "Antrag".
            var ueberschrift = TAA.GetLebenProdukte().Any(lp => lp.IstUnterstuetzungskasse()) ? "Anmeldung" : "Antrag";
            var antrag = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAntragAllgemein", ueberschrift);
            antrag.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
            erfassungsfelder.Add(antrag);

            FuegeExpanderUnterAntrag(antrag, _pruefen);

            return erfassungsfelder;
        }

        public void FuegeExpanderUnterAntrag(BT_ErfassungsfeldInfo _eltern, bool _pruefen) {
            // Daten is pushed to the helper before its calls and taken back afterwards, so changes
            // it makes survive and are seen by GetBezugsrechteVereinbarungenErfassungsfeldInfo;
            // dropping either step would lose or hide them.
            allgAntragOF.Daten = Daten;
            allgAntragOF.AktuellerBenutzer = AktuellerBenutzer;
            _eltern.KindInfos.AddRange(allgAntragOF.GetAllgAntragKundendatenErfassungsfeldInfo(BT_ST_Sparte.Leben_010, _pruefen, false));
            _eltern.KindInfos.AddRange(allgAntragOF.GetAllgAntragZahlwegErfassungsfeldInfo(_pruefen, BT_ST_Sparte.Leben_010));
            Daten = allgAntragOF.Daten;            
            _eltern.KindInfos.AddRange(GetBezugsrechteVereinbarungenErfassungsfeldInfo(_pruefen));
            _eltern.AddKennzeichen(BT_Kennzeichen.ExpanderAufklappen);
            // Same round trip again, so the declaration group sees any changes made while building
            // the beneficiary group.
            allgAntragOF.Daten = Daten;
            _eltern.KindInfos.AddRange(allgAntragOF.GetAllgAntragErklaerungErfassungsfeldInfo(_pruefen));
            Daten = allgAntragOF.Daten;

            // -> Zulagen

            if (lebenProdukt != null) {                
                if (lebenProdukt.GetZulagenRenteHV() != null) {
                    // Reads the "istUnmittelbar" pair that GetZulagenAntragErfassungsfelder may
                    // attach; if no such pair exists the value defaults to true. A stored "False"
                    // from bool.ToString parses back to false.
                    var istUnmittelbar = _eltern.DatenPaare.Any(dp => dp.Schluessel == "istUnmittelbar")
                                         ? Convert.ToBoolean(_eltern.DatenPaare.FirstOrDefault(dp => dp.Schluessel == "istUnmittelbar").Wert)
                                         : true;
                    _eltern.KindInfos.AddRange(GetZulagedauerantragfuerKundeErfassungsfeldInfo(lebenProdukt.GetZulagenRenteHV(), istUnmittelbar));
                    SetBedingungenfuerZulagenantrag(_eltern);
                }
            }
            
            // The "Geprueft" entry mirrors _pruefen: set to "true" when checking, removed
            // otherwise.
            if (_pruefen)
                TechnischeDaten.SetzeWertZuSchluessel("Geprueft", "true");
            else
                TechnischeDaten.LoescheEintrag("Geprueft");

            // Conditions are added last, after every child group has been attached to _eltern.
            allgAntragOF.AddBedingungfuerAntrag(_eltern);
        }

        public List<BT_ErfassungsfeldInfo> GetZulagenAntragErfassungsfelder(string _schluessel, string _ueberschrift, bool _istaufklappen, bool? _istunmittelbar = null, bool _pruefen = false) {
            var erfassungsfelder = new List<BT_ErfassungsfeldInfo>();
            var antrag = BT_ErfassungsfeldFabrik.InfoOberpunkt(_schluessel, _ueberschrift);

            // With null no pair is stored, so FuegeExpanderUnterAntrag treats the application as
            // immediate.
            if (_istunmittelbar != null)
                antrag.DatenPaare.Add(new BT_AuswahlEintrag<string>("istUnmittelbar", _istunmittelbar.ToString()));

            if(_istaufklappen)
                antrag.AddKennzeichen((BT_Kennzeichen.ExpanderAufklappen));

            erfassungsfelder.Add(antrag);

            FuegeExpanderUnterAntrag(antrag, _pruefen);

            // Runs after the children exist, relabelling the customer address group; other groups
            // keep their text.
            foreach (var erf in antrag.KindInfos) {
                if (erf.Schluessel == "GruppeAnschriftKunde") {
                    erf.AnzeigeText = "Persönliche Daten";
                }
            }
            return erfassungsfelder;
        }

        /// <summary>
        /// Ausgelagert, weil hier (fast) immer AntragLeben benutzt wird
        /// </summary>
        private static Object GetWertAntragObj(BT_ErfassungsfeldInfo _erfassungsfeldInfo, Object _antrag) {
            var antrag = _antrag as BT_Antrag;
            // A null argument passes through as a null application, while a non-null object of
            // another type is logged and raised as a technical error.
            if (_antrag != null && antrag == null) {
                var exZurueck = new BT_Exception(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Technischer_Fehler, null, "getWertantrag benötigt BT_Antrag"), null);
                Log4BT.Fehler(BT_LogBereich.BT_NetKompatibel, exZurueck, "getWertantrag benötigt BT_Antrag");                
                throw exZurueck;
            }

            return GetWertAntrag(_erfassungsfeldInfo, antrag);
        }
    }
}
