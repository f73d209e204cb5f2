/*
 * Reads and sets the depot number of a fund portfolio. When setting it, the portfolio's fund
 * shares are refilled from the funds of the matching depot. Set stores the number first, then
 * loads the complete depot list for the given product and user, and writes each depot fund's
 * number into the shares in order.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Bipro.Leben;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;


    // ----------------------------------------------------------------------
    public class BT_EinzelfondsDepotAuswahl : BT_InfoBasis
    // ----------------------------------------------------------------------
    {
        // ------------------------------------------------------------------
        public static int? GetDepotnummer(BT_FondsPortfolio _fp)
        // ------------------------------------------------------------------
        {
            // wenn gar nichts da ist, dann gibt's auch nichts zum Auswerten
            if (_fp == null)
            {
                return null;
            }

            return _fp.Depotnummer;
        }

        // ------------------------------------------------------------------
        public static void Set(int? _depotnummer, BT_FondsInfo _fondsInfo, BT_FondsPortfolio _fp, IBT_Benutzer _aktuellerBenutzer, BT_Produkt _lebenProdukt, bool? _zurücksetzen = false)
        // ------------------------------------------------------------------
        {
            // wenn gar nichts da ist, dann gibt's auch nichts zum Setzen
            if (_fp == null)
            {
                return;
            }


           
            // The number is stored even when null, so a call with null clears any earlier depot.
            _fp.Depotnummer = _depotnummer;
            if (!_depotnummer.HasValue)
            {
                // Only a cleared depot with _zurücksetzen true writes the reset marker into
                // Bezeichnung; a null flag counts as false.
                if (_zurücksetzen == true)
                {
                    _fp.Bezeichnung = "ZURÜCKSETZEN";
                }
            }

            // Fondsliste neu setzen
            // Liste aufgrund des Depots neu laden
            BT_FondsInfo fi = new BT_FondsInfo(_lebenProdukt, _aktuellerBenutzer);
            if (fi != null)
            {
                // If no depot carries this number, the shares are left as they were.
                BT_Depot depot = fi.KompletteDepotliste.Find(_d => _d.Depotnummer == _depotnummer);
                if (depot != null)
                {
                    int idx = 0;
                    foreach (BT_Fonds fonds in depot.ListeFondsImDepot)
                    {
                        // Positions run 0, 1, 2 in depot order; shares beyond the depot's fund
                        // count are not touched here.
                        BT_PadFondsauswahlInfo.Set(fonds.Fondsnummer, _fp, idx, _aktuellerBenutzer,_lebenProdukt);

                        idx = idx + 1;
                    }
                }
            }

        }
    }
}
