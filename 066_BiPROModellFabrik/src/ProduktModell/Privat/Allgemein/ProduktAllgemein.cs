/*
 * Holds the general tariff settings of a product and writes them onto a BT_Produkt.
 * FügeWerteZuBiPROModellHinzu sets dates, frequency, name, line of business, package and insurer,
 * then adds conditions and finally appends a premium element. The start date is the tariff
 * generation and the end is derived as one year minus one day later; the insurer comes from a
 * factory whose Konzerngesellschaft this class passes through.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BiPROModellFabrik.Fabrik.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using System;
using BT_EnumKonditionErweitert = SYRIVO.Net.DM.Zendelio.Tarifierung.BT_EnumKonditionErweitert;

namespace ProduktModell.Privat.Allgemein
{
    public abstract class ProduktAllgemein<T> : Angebot
        where T : IBiPROZugriffProdukt
    {
        /// <summary>
        /// Holds the Konzerngesellschaft between set and use; the property below reads and writes
        /// it here.
        /// </summary>
        private BiPROZugriffVersicherungsunternehmenFabrik unternehmensFabrik =
            new BiPROZugriffVersicherungsunternehmenFabrik();

        /// <summary>
        /// Starts with a surcharge or discount of 0 in the Abschlag category.
        /// </summary>
        public ProduktAllgemein()
        {
            this.SonderZuAbschlag = 0.0M;
            this.SonderZuAbschlagKategorie = BT_EnumKategorieIDBasis.Abschlag;
        }

        public abstract T ErstelleProdukt(IBiPROZugriffTAA taaZugriff, BT_Verkaufsprodukt verkaufsprodukt);

        public DateTime? Tarifgeneration { get; set; }

        public string BezeichnungProdukt { get; set; }

        public string BezeichnungVerkaufsProdukt { get; set; }

        public BT_ST_Konzerngesellschaft? Konzerngesellschaft
        {
            get { return unternehmensFabrik.Konzerngesellschaft; }
            set { unternehmensFabrik.Konzerngesellschaft = value; }
        }

        public BT_EnumPaketBasis Paket { get; set; }

        private decimal? SonderZuAbschlag { get; set; }

        public BT_EnumKategorieIDBasis SonderZuAbschlagKategorie { get; set; }

        public BT_ST_Sparte? SparteDesProduktes { get; set; }

        public BT_ST_WeitereSparte? WeitereSparteDesProduktes { get; set; }

        public decimal? Steuersatz { get; set; }

        public int? TarifJahr { get; set; }

        public BT_EnumVarianteBasis TarifVariante { get; set; }

        public BT_ST_Zahlungsweise? Zahlweise { get; set; }

        /// <summary>
        /// Fügt die Werte aus dem Zugriff zum BiPROModell hinzu
        /// </summary>
        /// <param name="produkt">Das Produkt an das die Werte hinzugüfgt werden</param>
        internal virtual void FügeWerteZuBiPROModellHinzu(BT_Produkt produkt)
        {
            // Beginn, Tarifdatum and Ablauf all derive from Tarifgeneration, so a null generation
            // leaves all three null.
            produkt.Ablauf_DateTime = GetAblauf(Tarifgeneration);
            produkt.Beginn_DateTime = Tarifgeneration;
            produkt.Tarifdatum_DateTime = Tarifgeneration;
            produkt.Bezeichnung = BezeichnungVerkaufsProdukt;
            produkt.GewuenschteZahlungsweise = Zahlweise;
            produkt.SetZahlweise(Zahlweise);

            // Overwrites the Bezeichnung set above, so the product name is the value that remains.
            produkt.Bezeichnung = BezeichnungProdukt;

            produkt.Tarifjahr = TarifJahr;
            produkt.Variante = TarifVariante;

            produkt.Sparte = SparteDesProduktes;
            produkt.WeitereSparte = WeitereSparteDesProduktes;

            produkt.Paket = Paket;
            // Created from the current Konzerngesellschaft, so that must be set before this call.
            produkt.Versicherungsunternehmen = unternehmensFabrik.ErstelleVersicherungsUnternehmen();

            // Conditions are added before the premium element is appended.
            ErweitereProduktUmKonditionen(produkt);

            produkt.Beitrag.Add(ErzeugeBeitragUndSteuerelement());
        }

        /// <summary>
        /// Setzt die Condition auf das Produkt
        /// </summary>
        /// <param name="produkt">Das Produkt an dem die Konditonen angefügt werden</param>
        private void ErweitereProduktUmKonditionen(BT_Produkt produkt)
        {
            // The surcharge or discount condition is added only when SollEingeschlossenWerden
            // accepts the value, in currency units.
            if (SollEingeschlossenWerden(SonderZuAbschlag))
            {
                Allgemeine.ErweitereProduktBausteinUmKondition(produkt,
                    BT_EnumKonditionErweitert.SonderZuAbschlag, SonderZuAbschlag,
                    SonderZuAbschlagKategorie, BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);
            }
            // A NachlassBeiBankeinzug_EEV condition is added only when the payment method is
            // Lastschrift_1.
            if (Zahlweg == BT_ST_Zahlungsart.Lastschrift_1)
            {
                Allgemeine.ErweitereProduktBausteinUmKondition(produkt,
                    BT_EnumKonditionErweitert.NachlassBeiBankeinzug_EEV);
            }
        }

        /// <summary>
        /// Liefert das Ablaufdatum anhand des Beginns
        /// </summary>
        private DateTime? GetAblauf(DateTime? beginn)
        {
            // Null propagates to null. A start on 1 March yields the last day of February in the
            // following year.
            return beginn?.AddYears(1).AddDays(-1);
        }
    }
}
