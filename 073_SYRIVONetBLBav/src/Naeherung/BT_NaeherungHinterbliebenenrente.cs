/*
 * Searches the Hinterbliebenenrente percentage (1 to 100, step 0.01) on the Rente so that the
 * total monthly Hinterbliebenenrente at product start meets a target. Each step runs the base
 * class default Rechne on the BT_BAV.
 */
using System.Linq;

using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.BAV.Naeherung
{
    /// <summary>
    /// Hinterbliebenenrente
    /// </summary>
    public class BT_NaeherungHinterbliebenenrente : BT_Naeherung
    {
        #region =====   Konstruktoren   =====

        public BT_NaeherungHinterbliebenenrente(BT_BAV bl)
        {
            Init(bl);
        }

        #endregion


        #region =====   Properties   =====
        protected override decimal MinVorgabe           { get { return 1; } }
        protected override decimal MaxVorgabe           { get { return 100; } }
        protected override decimal MinVorgabenschritt   { get { return 0.01m; } }

        /// <summary>
        /// The hooks below require Hv to be a BT_Rente, because they dereference this property.
        /// </summary>
        private BT_Rente Rente
        {
            get { return Hv as BT_Rente; }
        }
        #endregion


        #region =====   Methoden   =====

        /// <summary>
        /// The tolerance is 0.03 percent of an existing monthly guaranteed pension (1000 gives
        /// 0.30); if there is none, it is 0.5 percent of the target (200 gives 1.00).
        /// </summary>
        protected override decimal GetErlaubteAbweichung(decimal ziel)
        {
            BT_VersicherungssummeOderLeistung garantierteRente = Rente.VersicherungssummeOderLeistung.FirstOrDefault(x =>
                x.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente &&
                x.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);

            return garantierteRente != null
                       ? (garantierteRente.Wert ?? 0) * 0.0003m
                       : ziel * 0.005m;
        }


        /// <summary>
        /// The Vorgabe is always written as a Prozentsatz, replacing any other VorgabeArt that was
        /// set before.
        /// </summary>
        protected override void SetVorgabe(BT_Naeherungswerte werte)
        {
            if (Rente.Hinterbliebenenversorgung == null) Rente.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung();

            Rente.Hinterbliebenenversorgung.VorgabeArt    = BT_ST_VorgabeArt.Prozentsatz;
            Rente.Hinterbliebenenversorgung.VorgabeWert   = werte.Vorgabe;
        }

        
        protected override void LeseErgebnis(BT_Naeherungswerte werte)
        {
            // Reads GesamteMonatlicheHinterbliebenenrente_116 at Beginn_DateTime in the Rente's
            // scenario, or 0 if none is found.
            decimal ergebnis = Bl.SucheBetragDecimal(Produkt, BT_EnumLeistungsArtVerlaufEintragErweitert.GesamteMonatlicheHinterbliebenenrente_116, Rente.GetSzenario(), Produkt.Beginn_DateTime)
            ?? 0;

            werte.Ergebnis = ergebnis;
        }
        #endregion
    }
}
