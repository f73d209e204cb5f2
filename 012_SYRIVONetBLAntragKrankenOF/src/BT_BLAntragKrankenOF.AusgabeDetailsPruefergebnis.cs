/*
 * Builds the red on-screen detail block for one insured person's check result, and separately the
 * tree of input fields for the customer calculator. The result method first turns documents still
 * to be submitted into text rows. It then looks each tariff result up in the person's health
 * product to print its tariff id, emitting rows in a fixed order: not insurable, referral to head
 * office, info request, exclusions and surcharges, and finally tariffs without surcharge. The
 * field method hands the shared Daten and current user to the general application helper, collects
 * its customer and SEPA fields under one start group, and then takes the helper's Daten back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    /// <summary>
    /// Oberflächensteuerung für das Krankenprodukt
    /// </summary>
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        #region private methodes

        /// <summary>
        /// Returns the rows in display order; the caller gets an empty list only if no branch adds
        /// anything, which cannot happen because the final if/else always adds at least nothing or
        /// one row per branch path shown below.
        /// </summary>
        private List<BT_AusgabeObjekt> ErzeugeAusgabeDetailsPruefergebnis(BT_PruefergebnisJeVP _vpErgebnis)
        {
            // Set as soon as any document is listed, even when the doctor filter below suppresses
            // their rows; it then still forces the per-tariff "ohne Erschwernis" listing at the
            // end instead of the blanket "alle Tarife" row.
            bool _hatNachreicheUnterlagen = false;
            List<BT_AusgabeObjekt> _ausgabeObjektArray = new List<BT_AusgabeObjekt>();

            #region Nachreichen
            if (_vpErgebnis.Unterlage != null && _vpErgebnis.Unterlage.Count > 0)
            {
                _hatNachreicheUnterlagen = true;

                // If any listed document name contains "Arzt", no document row and no trailing
                // empty line are produced at all; only when none does is every document turned
                // into a row.
                if (!_vpErgebnis.Unterlage.Where(_u => _u.Name.Contains("Arzt")).Any())
                {
                    foreach (BT_Unterlage _unterlage in _vpErgebnis.Unterlage)
                    {
                        // Default text, used as is only by the plain branch; the Attest and
                        // Selbstauskunft branches further down replace whatever was built here.
                        string _unterlageAusgabeText = " Die " + _unterlage.Name;

                        if (_unterlage.Name == "Heil- und Kostenplan")
                        {
                            // Grund[0] is read only when the document lists a reason; the same
                            // holds for the other Grund[0] reads in this loop.
                            if (_unterlage.Grund.Any() && !string.IsNullOrEmpty(_unterlage.Grund[0]) && _unterlage.Grund[0].Contains("=>"))
                            {
                                // Takes everything after the first "=>". Example: Grund[0] "x =>
                                // 14 fehlt Zahn20ZV" gives "Wegen Zahnangaben:  14 fehlt
                                // Zahn20ZV".
                                _unterlageAusgabeText = "Wegen Zahnangaben: " +
                                                        _unterlage.Grund[0].Substring(_unterlage.Grund[0].IndexOf("=>") + 2);

                                if (_unterlageAusgabeText.Contains("Zahn20ZV"))
                                {
                                    // Cuts from the character just before the marker to the end,
                                    // so the example above becomes "Wegen Zahnangaben:  14 fehlt".
                                    // The prefix guarantees the marker index is above zero here.
                                    _unterlageAusgabeText =
                                        _unterlageAusgabeText.Remove(_unterlageAusgabeText.IndexOf("Zahn20ZV") - 1);
                                }
                            }
                            else
                            {
                                _unterlageAusgabeText = "Ein Heil- und Kostenplan wegen Zahanangaben nachzureichen";
                            }
                        }
                        else
                        {
                            // Example: name "Bescheinigung", number "A1", Grund[0] "Tarif Z"
                            // yields " Die Bescheinigung (A1) ist für Tarif Z nachzureichen.";
                            // without number or reason it is " Die Bescheinigung nachzureichen."
                            if (!string.IsNullOrEmpty(_unterlage.Druckstuecknummer))
                            {
                                _unterlageAusgabeText += " (" + _unterlage.Druckstuecknummer + ")";
                            }
                            if (_unterlage.Grund.Any() && !string.IsNullOrEmpty(_unterlage.Grund[0]))
                            {
                                _unterlageAusgabeText += " ist für " + _unterlage.Grund[0];
                            }
                            _unterlageAusgabeText += " nachzureichen.";
                        }

                        // Name matching is by substring and checked in this order, so a name
                        // containing both "Attest" and "Selbstauskunft" is shown as an attest.
                        if (_unterlage.Name.Contains("Attest"))
                        {
                            // FirstOrDefault gives null when no reason is listed, and
                            // concatenating null leaves the text ending in "wegen ".
                            _unterlageAusgabeText = "ärztliches Attest wegen " + _unterlage.Grund.FirstOrDefault();
                            _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe(_unterlageAusgabeText, BT_Hintergrundfarbe.ROT, null));

                            if (!string.IsNullOrEmpty(_unterlage.Hinweis))
                            {
                                // The optional hint becomes its own red row directly below the
                                // attest heading.
                                _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(_unterlage.Hinweis, BT_Hintergrundfarbe.ROT, null));
                            }
                        }
                        else if (_unterlage.Name.Contains("Selbstauskunft"))
                        {
                            // Builds e.g. "Selbstauskunft A1 wegen Tarif Z"; the number is added
                            // with a space, not in brackets as in the plain case.
                            _unterlageAusgabeText = "Selbstauskunft";

                            if (!string.IsNullOrEmpty(_unterlage.Druckstuecknummer))
                            {
                                _unterlageAusgabeText += " " + _unterlage.Druckstuecknummer;
                            }
                            if (_unterlage.Grund.Any() && !string.IsNullOrEmpty(_unterlage.Grund[0]))
                            {
                                _unterlageAusgabeText += " wegen " + _unterlage.Grund[0];
                            }

                            _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(_unterlageAusgabeText, BT_Hintergrundfarbe.ROT, null));
                        }
                        else
                        {
                            _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(_unterlageAusgabeText, BT_Hintergrundfarbe.ROT, null));
                        }
                    }

                    // One red empty line closes the document section, added once after the loop.
                    _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.ROT));
                }
            }
            #endregion //Nachreichen

            #region tarifbezogene Fehler

            // The product is loaded for the affected person's partner id; every tariff lookup
            // below searches its Elementarprodukt list.
            BT_KrankenBasis _basis = new BT_KrankenBasis(Daten);
            BT_Produktbaustein _baustein = null;

            BT_KrankenProdukt _krankenProdukt = _basis.HoleKrankenProdukt(_vpErgebnis.BetroffenePerson.PartnerID, null);

            // Tarife nicht versicherbar
            foreach (BT_PruefergebnisJeTarif tarifErgebnis in
                _vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.NichtVersicherbar))
            {
                // Only elements that are BT_Tarif and whose ID equals the result's ProduktID
                // match; with no match the id text stays empty and the row reads "Tarif :".
                _baustein =
                    _krankenProdukt.Elementarprodukt.FirstOrDefault(
                        _e =>
                        _e is BT_Tarif &&
                        _e.ID == tarifErgebnis.ProduktID) as BT_Tarif;

                string _tarifIdText = string.Empty;

                if (_baustein != null)
                {
                    _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));
                }

                // Each not-insurable tariff gets one red two-column row, label left and status
                // text right.
                _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":",
                    "nicht versicherbar", false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5, true, true,
                    BT_Hintergrundfarbe.ROT));
            }

            // Tarife unbestimmte Antwort
            foreach (BT_PruefergebnisJeTarif tarifErgebnis in
                _vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung))
            {
                // Same lookup and empty-id fallback as above; these results are shown as a
                // head-office request.
                _baustein =
                    _krankenProdukt.Elementarprodukt.FirstOrDefault(
                        _e =>
                        _e is BT_Tarif &&
                        _e.ID == tarifErgebnis.ProduktID) as BT_Tarif;

                string _tarifIdText = string.Empty;

                if (_baustein != null)
                {
                    _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));
                }

                _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":",
                    "Anfrage in der Generaldirektion", false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5, true, true,
                    BT_Hintergrundfarbe.ROT));
            }

            // Tarife Infoanforderung VU
            foreach (BT_PruefergebnisJeTarif tarifErgebnis in
                _vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.InfoAnforderung))
            {
                // Same lookup again; info-request results get their own row but do not count
                // toward the condition that chooses the final listing below.
                _baustein =
                    _krankenProdukt.Elementarprodukt.FirstOrDefault(
                        _e =>
                        _e is BT_Tarif &&
                        _e.ID == tarifErgebnis.ProduktID) as BT_Tarif;

                string _tarifIdText = string.Empty;

                if (_baustein != null)
                {
                    _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));
                }

                _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":",
                    "Info-Anforderung", false, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5, true, true,
                    BT_Hintergrundfarbe.ROT));
            }

            // Tarife Annahme mit Erschwernissen
            foreach (BT_PruefergebnisJeTarif ergebnis in SortiereErgebnisse(_vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot), _krankenProdukt))
            {
                #region Klauseln
                // Only the first condition is tested for a clause; a clause row shows its Grund as
                // the reason for the exclusion.
                if (ergebnis.Kondition != null && ergebnis.Kondition.Count > 0 && ergebnis.Kondition[0].ArtID == BT_EnumKonditionErweitert.Klausel)
                {
                    _baustein =
                        _krankenProdukt.Elementarprodukt.FirstOrDefault(
                            _e =>
                            _e is BT_Tarif &&
                            _e.ID == ergebnis.ProduktID) as BT_Tarif;

                    string _tarifIdText = string.Empty;

                    if (_baustein != null)
                    {
                        _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));
                    }

                    _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":",
                                                                                                          "Leistungsausschluss wegen " + ergebnis.Kondition[0].Grund, false, false,
                                                                                                          HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5,
                                                                                                          true,
                                                                                                          true, BT_Hintergrundfarbe.ROT));
                }
                #endregion //Klauseln

                #region 1. Wagnis
                // The first condition is also tested for a risk surcharge. Example: Wert 25 and
                // Grund "Rücken" give "Risikozuschlag 25% wegen Rücken".
                if (ergebnis.Kondition != null && ergebnis.Kondition.Count > 0 && ergebnis.Kondition[0].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                {
                    _baustein =
                        _krankenProdukt.Elementarprodukt.FirstOrDefault(
                            _e =>
                            _e is BT_Tarif &&
                            _e.ID == ergebnis.ProduktID) as BT_Tarif;

                    string _tarifIdText = string.Empty;

                    if (_baustein != null)
                    {
                        _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));
                    }

                    _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":",
                                                                                                          "Risikozuschlag " + ergebnis.Kondition[0].Wert + "% wegen " + ergebnis.Kondition[0].Grund, false, false,
                                                                                                          HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5,
                                                                                                          true,
                                                                                                          true, BT_Hintergrundfarbe.ROT));
                }
                #endregion //1. Wagnis

                #region 2. Wagnis
                // The second condition is read only when at least two exist; conditions beyond
                // index 1 produce no row.
                if (ergebnis.Kondition != null && ergebnis.Kondition.Count > 1 && ergebnis.Kondition[1].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                {
                    _baustein =
                        _krankenProdukt.Elementarprodukt.FirstOrDefault(
                            _e =>
                            _e is BT_Tarif &&
                            _e.ID == ergebnis.ProduktID) as BT_Tarif;

                    string _tarifIdText = string.Empty;

                    if (_baustein != null)
                    {
                        _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));
                    }

                    _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":",
                                                                                                          "Risikozuschlag " + ergebnis.Kondition[1].Wert + "% wegen " + ergebnis.Kondition[1].Grund, false, false,
                                                                                                          HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5,
                                                                                                          true,
                                                                                                          true, BT_Hintergrundfarbe.ROT));
                }
                #endregion //2. Wagnis
            }

            // Tarife Annahme
            if ((_vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.NichtVersicherbar).Any())
                || (_vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung).Any())
                || (_vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot).Any())
                || _hatNachreicheUnterlagen)
            {
                #region Details anzeigen für betreffende Tarife

                // Tariffs without increased risk are sorted the same way as the surcharge results
                // before listing.
                IEnumerable<BT_PruefergebnisJeTarif> _pruefErgebnisTarifeOZ = _vpErgebnis.PruefergebnisJeTarif.Where(_erg => _erg.ArtID == BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko);
                foreach (BT_PruefergebnisJeTarif tarifErgebnis in SortiereErgebnisse(_pruefErgebnisTarifeOZ, _krankenProdukt))
                {
                    _baustein =
                        _krankenProdukt.Elementarprodukt.FirstOrDefault(
                            _e =>
                            _e is BT_Tarif &&
                            _e.ID == tarifErgebnis.ProduktID) as BT_Tarif;

                    // Unlike the rows above, a result whose tariff is not found in the product is
                    // skipped instead of printed with an empty id.
                    if (_baustein != null)
                    {
                        string _tarifIdText = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(((BT_Tarif)_baustein).TarifID));

                        _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif " + _tarifIdText + ":", "ohne Erschwernis", false, false,
                            HorizontaleAusrichtung.Linksbuendig,
                            HorizontaleAusrichtung.Linksbuendig, 2, 5, true, true, BT_Hintergrundfarbe.ROT));
                    }
                }
                #endregion
            }
            else
            {
                #region pauschale Info, falls kein Tarif betroffen

                // Reached when no tariff is refused, referred or surcharged and no documents were
                // listed; info-request results alone still lead here.
                _ausgabeObjektArray.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("alle Tarife:", "ohne Erschwernis", false, false,
                HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Linksbuendig, 2, 5, true, true, BT_Hintergrundfarbe.ROT));

                #endregion
            }

            #endregion //tarifbezogene Fehler

            return _ausgabeObjektArray;
        }

        #endregion //private methodes

        #region IBT_Oberflaechensteuerung Members

        /// <summary>
        /// Builds a one-element list whose start group carries all fields as children; pruefen is
        /// passed through unchanged to both field sources.
        /// </summary>
        public virtual List<BT_ErfassungsfeldInfo> GetAntragKundenrechnerErfassungsfelder(bool pruefen)
        {
            List<BT_ErfassungsfeldInfo> _felderArray = new List<BT_ErfassungsfeldInfo>();

            BT_ErfassungsfeldInfo _startFeld = BT_BasisOF.GetStartModulGruppe();
            // The start group's display text is blanked.
            _startFeld.AnzeigeText = "";
            _felderArray.Add(_startFeld);

            // The fields below are added to the list returned by KindInfos.
            List<BT_ErfassungsfeldInfo> _elementArray = _startFeld.KindInfos;

            #region Antrag
            // allgemeine Antrag-Felder

            allgAntragOF.Daten = Daten;
            // Data and user must be assigned before the helper is asked for its fields.
            allgAntragOF.AktuellerBenutzer = AktuellerBenutzer;

            // General customer data fields for the health insurance line come first, SEPA fields
            // after them.
            _elementArray.AddRange(allgAntragOF.GetAllgAntragKundendatenErfassungsfeldInfo(BT_ST_Sparte.Krankenversicherung_020, pruefen, false));

            _elementArray.AddRange(GetKundenRechnerSepaErfassungsfeldInfo(pruefen, false));

            // The helper's Daten are taken back after both field sources have run.
            Daten = allgAntragOF.Daten;

            #endregion //AntragErfassungsfelder

            return _felderArray;
        }

        #endregion IBT_Oberflaechensteuerung Members
    }
}
