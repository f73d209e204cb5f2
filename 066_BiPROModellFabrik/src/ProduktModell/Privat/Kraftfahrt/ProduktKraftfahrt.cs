using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using ProduktModell.Privat.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using BT_EnumKonditionErweitert = SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumKonditionErweitert;

namespace ProduktModell.Privat.Kraftfahrt
{ 
    /// <summary>
    /// Die allgemeine Produktkomponente für KFZ
    /// </summary>
    public abstract class ProduktKraftfahrt : ProduktAllgemein<IBiPROZugriffKfzVersicherung>
    {
        #region Öffentliche Felder
        /// <summary>
        /// Der MAID-Abschlag in Prozent
        /// </summary>
        private decimal? MAIDAbschlag { get; set; }

        /// <summary>
        /// Ist der Tarif als Maklertarif zu berechnen?
        /// </summary>
        public bool? Maklertarif { get; set; }

        /// <summary>
        /// Der Mehrvertragsnachlass in Prozent.
        /// </summary>
        public decimal? Mehrvertragsnachlass { get; set; }

        /// <summary>
        /// Die ID des Mehrvertragsnachlasses
        /// </summary>
        public BT_ST_MehrVertragsNachlassDeckelID? MehrVertragsNachlassDeckelId { get; set; }

        /// <summary>
        /// Besitzt der Versicherungsnehmer bereits Wohneigentum?
        /// </summary>
        public bool VNHatWohneigentum { get; set; }

        /// <summary>
        /// Wird der Werkstattplus abgeschlossen?
        /// </summary>
        public bool WerkstattPlusWirdAbgeschlossen { get; set; }

        /// <summary>
        /// Wird der Unfallhelfer abgeschlossen?
        /// </summary>
        public bool UnfallHelferWirdAbgeschlossen { get; set; }
        
        /// <summary>
        /// Besitzt das Versicherungsnehmer einen Willkommensbonus?
        /// </summary>
        public bool WillkommensBonus { get; set; }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Konstruktor für eine Basisproduktkomponente.
        /// </summary>
        public ProduktKraftfahrt()
        {
            // Zero is not null, so these defaults still produce a discount condition with the
            // value 0 unless a caller sets null.
            MAIDAbschlag = 0.0M;
            Mehrvertragsnachlass = 0.0M;
            // A cap ID of none is not null either, so it is written as well when the
            // multi-contract discount itself is null.
            MehrVertragsNachlassDeckelId = BT_ST_MehrVertragsNachlassDeckelID.KeinMVN_0;
            WillkommensBonus = false;
        }
        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Erzeugt ein neues KFZ-Produkt.
        /// </summary>
        /// <param name="taaZugriff">Der TAA-Zugriff</param>
        /// <param name="verkaufsprodukt">Das Verkaufsprodukt</param>
        /// <returns>Die KFZ</returns>
        public override IBiPROZugriffKfzVersicherung ErstelleProdukt(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt)
        {
            // Unlike the third-party liability override, this version also sets the insurer.
            var produkt = BiPROModellFabrik.Fabrik.Kraftfahrt.BiPROZugriffKfzVersicherungFabrik.ErstelleKfzVersicherung(taaZugriff, verkaufsprodukt);
            produkt.SetVersicherungsunternehmen(BiPROModellFabrik.Fabrik.Allgemein.BiPROZugriffVersicherungsunternehmenFabrik.ErzeugeVersicherungsUnternehmen());
            FügeWerteZuBiPROModellHinzu(produkt.KfzVersicherung);
            return produkt;
        }

        /// <summary>
        /// Erstellt die Deckung bzw. die Deckungen.
        /// </summary>
        /// <returns>Die KFZ-Deckungen.</returns>
        public abstract SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt ErstelleDeckung();
        #endregion
    
        #region Protected Methods
        /// <summary>
        /// Fügt das Elementarprodukt dem Produkt hinzu.
        /// </summary>
        /// <param name="produkt">Das Produkt.</param>
        internal void ErweitereUmElementarProdukt(BT_Produkt produkt)
        {
            // A missing list of elementary products is created here; every call appends one more
            // cover.
            if (produkt.Elementarprodukt == null)
            {
                produkt.Elementarprodukt = new BT_List<SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt>();
            }

            produkt.Elementarprodukt.Add(ErstelleDeckung());
        }

        /// <summary>
        /// Erweitert das Produkt um Konditionen, die für alle KFZ-Produkte relevant sind.
        /// </summary>
        /// <param name="produkt">Das Produkt.</param>
        private void ErweitereProduktUmKonditionenKFZAllgemein(BT_Produkt produkt)
        {
            // Only the list is prepared here; the helper creates it too, but this guarantees that
            // a product with no conditions still ends up with an empty list.
            if (produkt.Kondition == null)
            {
                produkt.Kondition = new BT_List<BT_Kondition>();
            }
            
            // A value of null means unknown, and only then is the condition left out; a value of 0
            // is still written.
            if (SollEingeschlossenWerden(MAIDAbschlag))
            {
                Allgemeine.ErweitereProduktBausteinUmKondition(
                    produkt,
                    BT_EnumKonditionErweitert.MAIDAbschlag_MAID, 
                    MAIDAbschlag.Value, 
                    BT_EnumKategorieIDBasis.Abschlag, 
                    BT_ST_Werteinheit.Prozent_10);
            }

            // With a discount value the condition carries the value and the cap ID; with only a
            // cap ID it is written without value, category or unit, so the cap reaches the model
            // either way.
            if (SollEingeschlossenWerden(Mehrvertragsnachlass))
            {
                var konditionNachlass = Allgemeine.ErweitereProduktBausteinUmKondition(
                    produkt,
                    BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN, 
                    Mehrvertragsnachlass.Value, 
                    BT_EnumKategorieIDBasis.Abschlag, 
                    BT_ST_Werteinheit.Prozent_10);
                konditionNachlass.MehrVertragsNachlassDeckelID = MehrVertragsNachlassDeckelId;
            }
            else if (SollEingeschlossenWerden(MehrVertragsNachlassDeckelId))
            {
                var konditionNachlass = Allgemeine.ErweitereProduktBausteinUmKondition(
                    produkt,
                    BT_EnumKonditionErweitert.Mehrvertragsnachlass_MVN);
                konditionNachlass.MehrVertragsNachlassDeckelID = MehrVertragsNachlassDeckelId;
            }

            if (VNHatWohneigentum)
            {
                Allgemeine.ErweitereProduktBausteinUmKondition(
                    produkt,
                    BT_EnumKonditionErweitert.Wohneigentum);
            }

            if (WillkommensBonus)
            {
                Allgemeine.ErweitereProduktBausteinUmKondition(
                    produkt,
                    BT_EnumKonditionErweitert.WillkommensBonus);
            }

            // Beitrag is used without a null check, so the product must already have a premium
            // list here.
            if (UnfallHelferWirdAbgeschlossen)
            {
                produkt.Beitrag.Add(ErzeugeBeitragUnfallmeldestecker());
            }
        }

        /// <summary>
        /// Fügt eine Zusatzversicherung zu einer Deckung hinzu.
        /// </summary>
        /// <param name="deckung">Die Deckung.</param>
        /// <param name="artIdZusatz">Die ID der Zusatzversicherung.</param>
        /// <returns>Das Zusatzversicherungsobjekt.</returns>
        protected BT_KfzZusatzVersicherung FügeZusatzVersicherungHinzu(SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt deckung, BT_EnumKfzZusatzVersicherungErweitert artIdZusatz)
        {
            // The list is created on first use, so several add-ons accumulate on the same cover.
            if (deckung.KfzZusatzVersicherung == null)
            {
                deckung.KfzZusatzVersicherung = new BT_List<BT_KfzZusatzVersicherung>();
            }

            var zusatz = new BT_KfzZusatzVersicherung
            {
                ArtID = artIdZusatz
            };

            deckung.KfzZusatzVersicherung.Add(zusatz);
            return zusatz;
        }

        /// <summary>
        /// Fügt eine Zusatzversicherung mit manuellem Zuschlag zu einer Deckung hinzu.
        /// </summary>
        /// <param name="deckung">Die Deckung.</param>
        /// <param name="artIdZusatz">Die KFZ Zusatzversicherungs-ID.</param>
        /// <param name="manuellerZuschlag">Der manuelle Zuschlag als absoluter Wert (6,25 %-> 6,25).</param>
        protected void FügeZusatzVersicherungHinzu(SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt deckung, BT_EnumKfzZusatzVersicherungErweitert artIdZusatz, decimal? manuellerZuschlag)
        {
            // Null for the surcharge leaves the add-on without a manual surcharge; 6.25 means 6.25
            // %.
            var zusatz = FügeZusatzVersicherungHinzu(deckung, artIdZusatz);
            zusatz.ManuellerZuschlag = manuellerZuschlag;
        }        
        
        /// <summary>
        /// Fügt die Werte einer abgeleiteten Produktkomponente zur Buf-Produktklasse resp. hinzu.
        /// </summary>
        /// <param name="produkt">Das Produkt.</param>
        internal virtual void FügeWerteZuBiPROModellHinzu(BT_KfzVersicherung produkt)
        {
            // The base values come first, then the cover, then the conditions; the conditions step
            // needs the product already filled.
            base.FügeWerteZuBiPROModellHinzu(produkt);
            ErweitereUmElementarProdukt(produkt);
            ErweitereProduktUmKonditionenKFZAllgemein(produkt);
        } 
        
        #endregion
    }
}
