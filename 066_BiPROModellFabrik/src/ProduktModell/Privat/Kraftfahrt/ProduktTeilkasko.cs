using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;

namespace ProduktModell.Privat.Kraftfahrt
{
    /// <summary>
    /// Modell für eine Teilkaskoproduktkomponente.
    /// </summary>
    public class ProduktTeilkasko : ProduktKraftfahrt
    {
        #region Felder

        /// <summary>
        /// Ist zusätzlich der Preis der Deckung zur Kasko zu berechnen?
        /// </summary>
        public BT_ST_DeckungsartKT? Deckungsart { get; set; }

        /// <summary>
        /// Zuschlag für Wertgutachten in Euro
        /// </summary>
        public decimal? ZuschlagWertgutachten { get; set; }

        /// <summary>
        /// Wird die GAP-Deckung abgeschlossen?
        /// </summary>
        public bool GAPDeckungWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Manueller Zuschlag (in Prozent) der GAP-Deckung (0.2) für GAPDeckung.
        /// Kann nur gesetzt werden, wenn GAPDEckung zur Verfügung steht.
        /// </summary>
        private decimal? ManuellerZuschlagGAPDeckungInProzent { get; set; }

        /// <summary>
        /// Soll der Schutzbrief abgeschlossen werden?
        /// </summary>
        public bool SchutzBriefAbschließen { get; set; }

        /// <summary>
        /// Wird die UnfallHilfe abgeschlossen?
        /// </summary>
        public bool UnfallHilfeWirdAbgeschlossen { get; set; }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Konstruktor für eine Teilkaskoproduktkomponente.
        /// </summary>
        public ProduktTeilkasko()
        {
            SparteDesProduktes    = BT_ST_Sparte.KfzFahrzeugteil_053;
            // The GAP surcharge always starts at 0, and because the property is private nothing
            // outside this class sets it, so a GAP add-on here carries 0 rather than null.
            ManuellerZuschlagGAPDeckungInProzent = 0;            
        }
        #endregion

        #region Öffentliche Methoden
        /// <summary>
        /// Erzeugt eine Fahrzeugteilversicherungsdeckung.
        /// </summary>
        /// <returns>Eine Fahrzeugteilversicherung.</returns>
        public override SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt ErstelleDeckung()
        {
            BT_Fahrzeugteilversicherung deckung = new BT_Fahrzeugteilversicherung();
            // A null cover type is passed on unchanged as "not set".
            deckung.DeckungsartKT = Deckungsart;

            FügeGgfZusatzversicherungenHinzu(deckung);

            return deckung;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Fügt evtl. Zusatzversicherungen hinzu
        /// </summary>
        /// <param name="deckung">Deckung</param>
        protected void FügeGgfZusatzversicherungenHinzu(SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt deckung)
        {
            if (GAPDeckungWirdAbgeschlossen)
            {
                // This is the only add-on here that carries a manual surcharge.
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung, ManuellerZuschlagGAPDeckungInProzent);
            }

            if (SchutzBriefAbschließen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            }

            if (UnfallHilfeWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            }

            if (WerkstattPlusWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            }
        } 

        #endregion
    }
}
