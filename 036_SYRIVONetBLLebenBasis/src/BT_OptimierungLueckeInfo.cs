using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Klasse zur Abbildung von Optimierungen bzgl. Versorgungslücke, Nettorente oder Beitrag nach Versorgungslücke, Nettorente oder Beitrag
    /// </summary>
    public class BT_OptimierungLueckeInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// privater Konstruktor
        /// </summary>
        /// <param name="_schluessel">Schluessel der Optimierung</param>
        /// <param name="_text">Text der Optimierung</param>
        private BT_OptimierungLueckeInfo(string _schluessel, string _text)
            : base(_text, _schluessel)
        {
        }

        /// <summary>
        /// Liste der möglichen Optimierungarten
        /// </summary>
        /// <returns>Liste der bekannten Optimierungarten</returns>
        public static IEnumerable<BT_OptimierungLueckeInfo> Alle()
        {
            // The order here is the search order used by Create(string), so it also decides which
            // entry wins if two keys ever matched.
            yield return BT_OptimierungLueckeInfo.Versorgungsluecke;
            yield return BT_OptimierungLueckeInfo.BURente;
            yield return BT_OptimierungLueckeInfo.Beitrag;
        }

        /// <summary>
        /// Auslesen der möglichen Optimierungarten bezogen auf Leben-Produkt
        /// </summary>
        /// <param name="_lebenProdukt">BiPRO-Lebensversicherung</param>
        /// <returns>Liste der bekannten Optimierungarten je nach Lebensversicherung</returns>
        public static IEnumerable<BT_AuswahlEintrag<string>> Auswahlliste
            (BT_Produkt _lebenProdukt)
        {
            // Versorgungslücke and BU-Rente are always offered, even when the product is null.
            yield return BT_OptimierungLueckeInfo.Versorgungsluecke.AuswahlEintrag();
            yield return BT_OptimierungLueckeInfo.BURente.AuswahlEintrag();

            // Beitrag is offered only for a non-null product that is not BU with Risiko-LV; with a
            // null product the list has just two entries.
            if (_lebenProdukt != null && !_lebenProdukt.IstBUMitRisikoLV())
                yield return BT_OptimierungLueckeInfo.Beitrag.AuswahlEintrag();
        }

        /// <summary>
        /// Optimierung Versorgungslücke
        /// </summary>
        /// <returns>BT_OptimierungLueckeInfo Versorgungslücke</returns>
        public static BT_OptimierungLueckeInfo Versorgungsluecke
        {
            // Each access builds a new instance, so options must be compared by Schluessel, never
            // by reference.
            get { return new BT_OptimierungLueckeInfo("VersorgungslückeSchluessel", "Versorgungslücke"); }
        }

        /// <summary>
        /// Optimierung Netto BU-Rente
        /// </summary>
        /// <returns>BT_OptimierungLueckeInfo Netto BU-Rente</returns>
        public static BT_OptimierungLueckeInfo BURente
        {
            get { return new BT_OptimierungLueckeInfo("BuRenteSchluessel", "BU-Rente"); }
        }

        /// <summary>
        /// Optimierung Beitrag
        /// </summary>
        /// <returns>BT_OptimierungLueckeInfo Beitrag</returns>
        public static BT_OptimierungLueckeInfo Beitrag
        {
            get { return new BT_OptimierungLueckeInfo("BeitragSchluessel", "Beitrag"); }
        }

        /// <summary>
        /// Löst den Schlüssel auf
        /// </summary>
        /// <param name="_schluessel">enthält den Schlüssel</param>
        /// <returns>Die passende Optimierung oder <code>null</code> falls keine Schlüssel oder falscher Schluessel angegeben</returns>
        public static BT_OptimierungLueckeInfo Create(string _schluessel)
        {
            // Null, empty or whitespace keys return null without searching; an unknown key also
            // ends as null through FirstOrDefault.
            if (string.IsNullOrWhiteSpace(_schluessel))
                return null;

            // Key comparison is ordinal and case-sensitive, so "beitragschluessel" does not match.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _schluessel);
        }

        /// <summary>
        /// Löst den BiPRO-Wert ggf.auf
        /// </summary>
        /// <param name="_lebenProdukt">enthält den BiPRO "Wert"</param>
        /// <returns>Die gesetzte Optimierung oder <code>null</code> falls keine gültige VorgabeBerechnung vorhanden</returns>
        public static BT_OptimierungLueckeInfo Create(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return null;

            // Only the first VorgabeBerechnung with one of the three known Optimierung values
            // decides; entries with other values are skipped, and later entries are never
            // examined.
            foreach (BT_VorgabeBerechnung _vorgabeBerechnung in _lebenProdukt.VorgabeBerechnung)
            {
                if (_vorgabeBerechnung.Optimierung == BT_ST_Optimierungsart.Versorgungsluecke)
                    return Create(Versorgungsluecke.Schluessel);

                if (_vorgabeBerechnung.Optimierung == BT_ST_Optimierungsart.BURenteNetto)
                    return Create(BURente.Schluessel);

                if (_vorgabeBerechnung.Optimierung == BT_ST_Optimierungsart.Beitrag)
                    return Create(Beitrag.Schluessel);
            }

            // Reached for an empty VorgabeBerechnung list or when no entry carries one of the
            // three Optimierung values.
            return null;
        }

        /// <summary>
        /// Prüft den BiPRO-Wert auf Optimierung nach Versorgungslücke
        /// </summary>
        /// <param name="_lebenProdukt">enthält ggf. den BiPRO "Wert"</param>
        /// <returns><code>true</code> falls VorgabeBerechnung-Optimierung-Versorgungslücke vorhanden, sonst <code>false</code></returns>
        public static bool IstOptimierungNachVersorgungsluecke(BT_Produkt _lebenProdukt)
        {
            // A null product gives a null info here, so the method answers false rather than
            // throwing.
            BT_OptimierungLueckeInfo _info = BT_OptimierungLueckeInfo.Create(_lebenProdukt);

            if (_info == null)
                return false;

            return _info.Schluessel == BT_OptimierungLueckeInfo.Versorgungsluecke.Schluessel;
        }

        /// <summary>
        /// Prüft den BiPRO-Wert auf Optimierung nach Netto-BU-Rente
        /// </summary>
        /// <param name="_lebenprodukt">enthält ggf. den BiPRO "Wert"</param>
        /// <returns><code>true</code> falls VorgabeBerechnung-Optimierung-Netto-BU-Rente vorhanden, sonst <code>false</code></returns>
        public static bool IstOptimierungNachNettoBuRente(BT_Produkt _lebenprodukt)
        {
            BT_OptimierungLueckeInfo _info = BT_OptimierungLueckeInfo.Create(_lebenprodukt);

            return _info != null && _info.Schluessel == BT_OptimierungLueckeInfo.BURente.Schluessel;
        }

        /// <summary>
        /// Setzt den für BiPRO-Wert und VorgabeBerechnung zugehörigen Wert (Schlüssel)
        /// </summary>
        /// <param name="_schluessel">zu schreibender Schlüssel</param>
        /// <param name="_lebenProdukt">in diese BiPRO-Instanz wird der Schlüssel geschrieben</param>
        public static void FuelleBipro(string _schluessel, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
                return;

            // The key is looked up directly rather than through Create(string), so null or
            // whitespace keys simply find no match; the method then returns without changing the
            // product.
            BT_OptimierungLueckeInfo _info = BT_OptimierungLueckeInfo.Alle().FirstOrDefault(_temp => _temp.Schluessel == _schluessel);

            if (_info == null)
                return;

            // For BU with Risiko-LV the Vorgabeart is left as it is and only Optimierung is
            // written below. Otherwise both gap and BU-Rente optimization set the guaranteed
            // monthly BU-Rente as Vorgabe, and Beitrag optimization sets the gross premium.
            if (!_lebenProdukt.IstBUMitRisikoLV())
            {
                if ((_info.Schluessel == BT_OptimierungLueckeInfo.Versorgungsluecke.Schluessel)
                    || (_info.Schluessel == BT_OptimierungLueckeInfo.BURente.Schluessel))
                    BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.MonatlicheBURenteGarantiert, _lebenProdukt);
                else if (_info.Schluessel == BT_OptimierungLueckeInfo.Beitrag.Schluessel)
                    BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
            }

            // Every VorgabeBerechnung receives the same Optimierung, keeping them consistent for
            // Create(BT_Produkt), which reads the first matching entry. An empty list leaves the
            // Optimierung unwritten while the Vorgabeart above may already have changed.
            foreach (BT_VorgabeBerechnung _vorgabeBerechnung in _lebenProdukt.VorgabeBerechnung)
            {
                if (_info.Schluessel == BT_OptimierungLueckeInfo.Versorgungsluecke.Schluessel)
                    _vorgabeBerechnung.Optimierung = BT_ST_Optimierungsart.Versorgungsluecke;
                else if (_info.Schluessel == BT_OptimierungLueckeInfo.BURente.Schluessel)
                    _vorgabeBerechnung.Optimierung = BT_ST_Optimierungsart.BURenteNetto;
                else if (_info.Schluessel == BT_OptimierungLueckeInfo.Beitrag.Schluessel)
                    _vorgabeBerechnung.Optimierung = BT_ST_Optimierungsart.Beitrag;
            }
        }
    }
}
