/*
 * Builds the field descriptions for choosing a product: a heading group and a required selection
 * field whose options come from the product assignment list.
 */
using System;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.MehrfachangebotsprogrammOF
{
    public static class MehrfachangebotsprogrammEFIFactory
    {
        /// <summary>
        /// Each call fetches the options afresh through Auswahlliste, which reads them from the
        /// data service.
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Zuordnung()
        {
            return new BT_ErfassungsfeldInfo<string>
            {
                AnzeigeText = AnzeigeTextZuordnungAuswahlliste,
                Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung",
                PflichtFeld = true,
                AuswahlListe = BT_BestandsaktionLebenAuswahllisteZuordnung.Auswahlliste(),
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Group heading under which the product selection field is shown.
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeProduktAuswaehlen()
        {
            return BT_ErfassungsfeldFabrik.InfoOberpunkt("BestandsaktionLebenAllgemeinGruppeProduktAuswahl", AnzeigeTextAuswahlProdukt);
        }

        #region consts
        private static readonly String AnzeigeTextZuordnungAuswahlliste = "Produkt";
        private static readonly String AnzeigeTextAuswahlProdukt = "Produkt auswählen";
        #endregion
    }
}
