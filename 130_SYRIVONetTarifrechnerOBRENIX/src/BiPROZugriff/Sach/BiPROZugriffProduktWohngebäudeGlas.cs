/*
 * Gives the residential-building glass product access to its glass covers. It reports which of the
 * two glass covers, whole building (1402) or general building glazing (1403), is taken. For the
 * special-costs cover it reads both the amount and the deductible from the sum-insured entry. A
 * second constructor rebuilds the object from an existing product access and keeps its offer data.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach
{
    internal class BiPROZugriffProduktWohngebäudeGlas : BiPROZugriffProduktSach
    {
        #region Konstruktoren

        public BiPROZugriffProduktWohngebäudeGlas(BT_Produkt produktDaten) : base(produktDaten)
        {
        }

        /// <summary>
        /// Copies Angebotsdaten over after building from the same product data, so switching to
        /// this subtype keeps the offer context of the old access object.
        /// </summary>
        public BiPROZugriffProduktWohngebäudeGlas(BiPROZugriffProdukt alterZugriff) : this(alterZugriff.Produktdaten)
        {
            Angebotsdaten = alterZugriff.Angebotsdaten;
        }

        #endregion Konstruktoren

        #region Methoden

        internal decimal? GetFreibetragSonderkosten()
        {
            var deckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.GlasSonderkosten);

            // Reads the deductible from the Versicherungssumme entry of the special-costs cover;
            // GetSonderkosten reads the amount from that same entry.
            var freibetrag = HoleFreibetragAusVersicherungssummeOderLeistung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

            return freibetrag;
        }

        /// <summary>
        /// Form A takes precedence: 1402 when the whole-building cover is present, otherwise 1403,
        /// which is returned even when no 1403 cover exists.
        /// </summary>
        internal override BT_EnumDeckungBasis GetGefahrenDeckung()
        {
            return IstDeckungGesamtesGebäudeFormAAbgeschlossen()
                ? BT_EnumDeckungBasis.VGVGlasGesamtesGebaeude_1402
                : BT_EnumDeckungBasis.VGVAllgemeineGebaeudeverglasung_1403;
        }

        internal decimal? GetSonderkosten()
        {
            var deckung = GetDeckungMitArtId(BT_EnumDeckungErweitert.GlasSonderkosten);

            var sonderkosten =
                HoleWertAusVersicherungssummeOderLeistung(deckung, BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

            return sonderkosten;
        }

        internal bool IstDeckungAllgemeinerGebrauchFormBAbgeschlossen()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.VGVAllgemeineGebaeudeverglasung_1403);
        }

        internal bool IstDeckungGesamtesGebäudeFormAAbgeschlossen()
        {
            return IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis.VGVGlasGesamtesGebaeude_1402);
        }

        #endregion Methoden
    }
}
