using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using ProduktModell.Privat.Allgemein;

namespace ProduktModell.Privat.Kraftfahrt
{
    /// <summary>
    /// Modell für eine Vollkaskoproduktkomponente.
    /// </summary>
    public class ProduktVollkasko : ProduktKraftfahrt
    {
        #region Felder

        /// <summary>
        /// Ist zusätzlich der Preis der Deckung zur Kasko zu berechnen?
        /// </summary>
        public BT_ST_DeckungsartKV? Deckungsart { get; set; }

        /// <summary>
        /// Die SF-Klasse
        /// </summary>
        public BT_EnumSFKlasseKFVBasis SFKlasse { get; set; }

        /// <summary>
        /// Zuschlag für Wertgutachten in Euro
        /// </summary>
        private decimal? ZuschlagWertgutachten { get; set; }

        /// <summary>
        /// Wird die GAP-Deckung abgeschlossen?
        /// </summary>
        public bool GAPDeckungWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Manueller Zuschlag (in Prozent) der GAP-Deckung (0.2)
        /// </summary>
        public decimal? ManuellerZuschlagGAPDeckungInProzent { get; set; }

        /// <summary>
        /// Wird der KaskoPlus-Baustein abgeschlossen?
        /// </summary>
        public bool KaskoPlusWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Wird der Rabatt Schutz abgeschlossen?
        /// </summary>
        public bool RabattSchutzWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Soll der Schutzbrief abgeschlossen werden?
        /// </summary>
        public bool SchutzBriefAbschließen { get; set; }

        /// <summary>
        /// Wird die UnfallHilfe abgeschlossen?
        /// </summary>
        public bool UnfallHilfeWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Sollen Fahrerschutzleistungen abgeschlossen werden?
        /// </summary>
        public bool? FahrerSchutzWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Der SF-Einstufungsgrund
        /// </summary>
        public BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund { get; set; }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Konstruktor für eine Vollkaskoproduktkomponente.
        /// </summary>
        public ProduktVollkasko()
        {
            SparteDesProduktes = BT_ST_Sparte.KfzFahrzeugvoll_052;
            // This value is private and not written into the cover.
            ZuschlagWertgutachten = 0;
        }
        #endregion

        #region Öffentliche Methoden
        /// <summary>
        /// Erzeugt eine Fahrzeugvollversicherungsdeckung.
        /// </summary>
        /// <returns>Eine Fahrzeugvollversicherung.</returns>
        public override SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt ErstelleDeckung()
        {
            var deckung = new BT_Fahrzeugvollversicherung
            {
                SFKlasse              = SFKlasse,
                SFEinstufungsgrund    = SFEinstufungsgrund,
                DeckungsartKV         = Deckungsart
            };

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
            if (KaskoPlusWirdAbgeschlossen)
            {
                // KaskoPlus additionally gets a net premium with no payment frequency assigned;
                // Beitrag is used without a null check.
                var kaskoPlus = FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus);
                var beitrag = new BT_Beitrag
                {
                    Zahlungsweise = BT_ST_Zahlungsweise.Sonstiges_5,
                    ArtID = BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02
                };
                kaskoPlus.Beitrag.Add(beitrag);
            }

            if (GAPDeckungWirdAbgeschlossen)
            {
                // The surcharge is public here and can be null, which leaves the add-on without a
                // manual surcharge.
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung, ManuellerZuschlagGAPDeckungInProzent);
            }

            if (RabattSchutzWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKV);
            }

            if (SchutzBriefAbschließen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief);
            }

            if (UnfallHilfeWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe);
            }

            // The flag is nullable, so null counts the same as false.
            if (FahrerSchutzWirdAbgeschlossen == true)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }

            if (WerkstattPlusWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            }
        } 

        #endregion
    }
}
