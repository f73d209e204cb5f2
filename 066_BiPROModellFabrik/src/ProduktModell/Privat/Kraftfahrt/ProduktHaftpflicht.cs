using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;

namespace ProduktModell.Privat.Kraftfahrt
{
    /// <summary>
    /// Modell für eine Haftpflichproduktkomponente.
    /// </summary>
    public class ProduktHaftpflicht : ProduktKraftfahrt
    {
        #region Felder
        /// <summary>
        /// Die Deckungsart in Haftpflicht
        /// </summary>
        public BT_EnumDeckungsartKHBasis Deckungsart { get; set; }

        /// <summary>
        /// Die SF-Klasse
        /// </summary>
        public BT_EnumSFKlasseKHBasis SFKlasse { get; set; }

        /// <summary>
        /// Der SF-Einstufungsgrund
        /// </summary>
        public BT_EnumSFEinstufungsgrundBasis SFEinstufungsgrund { get; set; }

        /// <summary>
        /// Die SFKlasseFuerEinstufung
        /// </summary>
        public BT_EnumSFKlasseKHBasis SFKlasseFuerEinstufung { get; set; }
 
        /// <summary>
        /// Sollen Fahrerschutzleistungen abgeschlossen werden?
        /// </summary>
        public bool FahrerSchutzAbschließen { get; set; }
    
        /// <summary>
        /// Wird der Rabatt Schutz abgeschlossen?
        /// </summary>
        public bool RabattSchutzWirdAbgeschlossen { get; set; }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Konstruktor für eine Haftpflichproduktkomponente.
        /// </summary>
        public ProduktHaftpflicht()
        {
            // The line stays fixed for the lifetime of this component, so the base class and the
            // factories can tell the cover type apart without inspecting the subtype.
            SparteDesProduktes = BT_ST_Sparte.KfzHaftpflicht_051;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Erstellt das Produkt für das Angebot
        /// </summary>
        /// <param name="taaZugriff">Der TAA-Zugriff</param>
        /// <param name="verkaufsprodukt">Das Verkaufsprodukt</param>
        /// <returns>Das allgemeine Produkt</returns>
        public override IBiPROZugriffKfzVersicherung ErstelleProdukt(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
        {
            // This override replaces the base version and does not set the insurer, unlike
            // ProduktKraftfahrt.ErstelleProdukt.
            IBiPROZugriffKfzVersicherung produkt = BiPROModellFabrik.Fabrik.Kraftfahrt.BiPROZugriffKfzVersicherungFabrik.ErstelleKfzVersicherung(taaZugriff, verkaufsprodukt);

            // The cover, the conditions and the add-on covers are written into the model created
            // here, so the returned access object already carries them.
            FügeWerteZuBiPROModellHinzu(produkt.KfzVersicherung);

            return produkt;
        }

        /// <summary>
        /// Erstellt das Produkt als Zugriff zum Abschluss
        /// </summary>
        /// <param name="taaZugriff">Der TAA-Zugriff</param>
        /// <param name="vpZugriff">Der Werteträger für den Abschluss</param>
        /// <returns>Das KFZ-Produkt</returns>
        public BiPROZugriffProduktKFZ ErstelleProduktAlsZugriff(IBiPROZugriffTAA taaZugriff, BiPROZugriffVerkaufsprodukt vpZugriff)
        {
            // The cover, the conditions and the add-ons of this component are written into the
            // model via FügeWerteZuBiPROModellHinzu before it is registered.
            IBiPROZugriffKfzVersicherung zugriff = BiPROModellFabrik.Fabrik.Kraftfahrt.BiPROZugriffKfzVersicherungFabrik.ErstelleKfzVersicherung(taaZugriff, vpZugriff.VerkaufsproduktDaten);

            BT_KfzVersicherung bipro = zugriff.KfzVersicherung;
            FügeWerteZuBiPROModellHinzu(bipro);

            // A sales product without a product list gets an empty one first, so that Add does not
            // fail on null.
            if (vpZugriff.VerkaufsproduktDaten.Produkt == null)
                vpZugriff.VerkaufsproduktDaten.Produkt = new BT_List<BT_Produkt>();
            // The product is registered in the sales product before the access object is built, so
            // the access object and the sales product share the same instance.
            vpZugriff.VerkaufsproduktDaten.Produkt.Add(bipro);
            BiPROZugriffProduktKFZ produkt = new BiPROZugriffProduktKFZ(bipro, taaZugriff, vpZugriff.VerkaufsproduktDaten);

            return produkt;
        }

        /// <summary>
        /// Erstellt die Deckung
        /// </summary>
        /// <returns>Die Deckung</returns>
        public override SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt ErstelleDeckung()
        {
            // The no-claims fields are copied as they stand, with no check of their values.
            BT_KfzHaftpflichtVersicherung deckung = new BT_KfzHaftpflichtVersicherung
            {
                SFKlasse = SFKlasse,
                SFEinstufungsgrund = SFEinstufungsgrund,
                SFKlasseFuerEinstufung = SFKlasseFuerEinstufung,
                Deckungsart = Deckungsart
            };

            // Add-ons are attached after the no-claims data is set and before the cover is
            // returned.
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
            // Each add-on selected adds exactly one entry, in the order no-claims protection,
            // driver protection, free workshop choice; setting the same flag again does not add a
            // duplicate.
            if (RabattSchutzWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.RabattSchutzKH);
            }

            if (FahrerSchutzAbschließen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz);
            }

            // WerkstattPlusWirdAbgeschlossen comes from the base class and is shared by every
            // motor component.
            if (WerkstattPlusWirdAbgeschlossen)
            {
                FügeZusatzVersicherungHinzu(deckung, BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl);
            }
        } 

        #endregion
    }
}
