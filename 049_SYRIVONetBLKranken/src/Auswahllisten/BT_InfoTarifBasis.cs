/*
 * Builds the selectable tariff choices for a health-insurance product and writes a chosen one into
 * the product's list of elementary products. Each entry is a set of tariff enum values with a
 * display text, identified by the concatenated enum names. AuswahlListe filters the entries for
 * display, current and GetWert find the entry whose tariffs are all on the product, and
 * FuelleBipro removes the tariffs of the listed entries (through Zuruecksetzen) before adding
 * those of the chosen entry. BiProFeld and IstTagegeld are static, so they are shared by all
 * entries of one subclass and change how FuelleBipro behaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System.Reflection;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// T is the concrete subclass itself, so each subclass gets its own closed base type and
    /// therefore its own copy of the static BiProFeld and IstTagegeld.
    /// </summary>
    public abstract class BT_InfoTarifBasis<T> : BT_InfoBasis where T : BT_InfoTarifBasis<T>, new()
    {
        /// <summary>
        /// Methode fuer die GUI
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> AuswahlListe(BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<T>> _alle)
        {
            foreach (var zustand in _alle)
            {
                // An entry tied to a group of insured persons is offered only if the product name
                // contains that group; a product with a null name offers no such entry.
                if (zustand.Versichertengruppe != null && (_produkt.Bezeichnung == null || !_produkt.Bezeichnung.Contains(zustand.Versichertengruppe)))
                    continue;
                // Only an explicit false hides the entry; null and true both keep it in the list.
                if (zustand.MitVorsorgeKombinierbar != null && zustand.MitVorsorgeKombinierbar == false && _produkt.HatTarif(BT_Tarif.KV_TARIFE.KRANKENVORSORGEPROGRAMM))
                    continue; //grundsaetzlich ist Option 300 mit Vorsorge kombinierbar, lediglich den 600 nicht
                yield return new BT_AuswahlEintrag<string>(zustand.Identifizierer, zustand.Text);
            }
        }

        /// <summary>
        /// Name of a bool property on the product that FuelleBipro sets by reflection; while it is
        /// null, FuelleBipro sets no property.
        /// </summary>
        protected static string BiProFeld { get; set; }
        public string Versichertengruppe { get; set; } //eine Bezeichnung der Versichertengruppe: aufgrund dieser Information kann z.B. Option 600 ausgeblendet werden bei Kindern
        public bool? MitVorsorgeKombinierbar { get; set; }
        /// <summary>
        /// Only the value true makes FuelleBipro carry the daily allowance over to the newly added
        /// tariffs; null and false skip it.
        /// </summary>
        protected static bool? IstTagegeld { get; set; }
        public bool? IstNulleintrag { get; set; }

        /// <summary>
        /// Concatenates the tariff enum names, e.g. a single TOP3 gives
        /// "TOP3"; an empty list gives "Kein", which FuelleBipro treats as the empty
        /// choice.
        /// </summary>
        public string Identifizierer
        {
            get
            {
                if (Tarife.Count == 0)
                    return "Kein";
                return Tarife.Aggregate("", (_current, _tar) =>
                    _current + _tar.ToString()
                    );
            }
        }

        /// <summary>
        /// Returns null both for a null product and when no entry with at least one tariff is fully
        /// present, so "Kein" is never returned here.
        /// </summary>
        public static string GetWert(BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<T>> _alle)
        {
            var aktuell = current(_produkt, _alle);
            if (aktuell != null)
                return aktuell.Identifizierer;
            return null;
        }

        /// <summary>
        /// Created on first read of Tarife; assigning null through the setter gives a fresh empty
        /// list on the next read.
        /// </summary>
        protected List<BT_Tarif.KV_TARIFE> m_tarife;
        public List<BT_Tarif.KV_TARIFE> Tarife
        {
            get
            {
                if (m_tarife == null)
                    m_tarife = new List<BT_Tarif.KV_TARIFE>();
                return m_tarife;
            }
            set { m_tarife = value; }
        }

        protected static BT_InfoTarifBasis<T> current(BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<T>> _alle)
        {
            if (_produkt == null)
                return null;

            var _max = 0;
            BT_InfoTarifBasis<T> current = null;
            // An entry with no tariffs passes this filter because TrueForAll is true for an empty
            // list, but the count check below skips it, since 0 is not greater than 0.
            foreach (var zustand in _alle.Where(_info => _info.Tarife.TrueForAll(_tar => _produkt.HatTarif(_tar))))
            {
                // Keeps the entry with the most tariffs, and on a tie the earlier one: with
                // entries {TOP3} and {TOP3, X} both present, the second wins with count 2.
                if (zustand.Tarife.Count <= _max)
                    continue;
                _max = zustand.Tarife.Count;
                current = zustand;
            }
            return current;
        }

        /// <summary>
        /// Setzt die Auswahl auf "Kein": die Tarife dieser Auswahl werden aus dem Produkt entfernt
        /// (z.B. wenn der Tarif wegen des Eintrittsalters nicht versicherbar ist).
        /// </summary>
        public static void FuelleBipro(BT_KrankenProdukt produkt, IEnumerable<BT_InfoTarifBasis<T>> treffer)
        {
            FuelleBipro("Kein", produkt, treffer);
        }

        /// <summary>
        /// _pos and _istTagegeldSelbst are only passed on to Zuruecksetzen; FuelleBipro itself does
        /// nothing more with them.
        /// </summary>
        public static void FuelleBipro(string _ident, BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<T>> _alle, int? _pos = null, bool _istTagegeldSelbst = false)
        {
            if (_produkt == null)
                return;

            int? tagegeld = null;
            // The daily allowance is read before Zuruecksetzen runs, because after its tariffs are
            // removed the old selection can no longer be found by current.
            if (IstTagegeld == true && current(_produkt, _alle) != null)
                tagegeld = _produkt.HoleTagegeld(current(_produkt, _alle).Identifizierer);
            Zuruecksetzen(_ident, _produkt, _alle, _pos, _istTagegeldSelbst);

            // Only the first entry with a matching identifier is added, because of the break
            // below; an identifier no entry has, such as "Kein" where no entry is empty, adds
            // nothing and just leaves the reset product.
            foreach (var zustand in _alle)
            {
                if (zustand.Identifizierer != _ident)
                    continue;
                foreach (var tarif in zustand.Tarife)
                {
                    // Each added tariff gets a new GUID and copies the product's calculation bases
                    // and start date.
                    _produkt.Elementarprodukt.Add(new BT_Tarif
                    {
                        TarifID = tarif.ToString(),
                        ID = Guid.NewGuid().ToString(),
                        Substitutiv = false,
                        Berechnungsgrundlage = _produkt.Berechnungsgrundlage,
                        WeitereBerechnungsgrundlage = _produkt.WeitereBerechnungsgrundlage,
                        Beginn_DateTime = _produkt.Beginn_DateTime
                    });
                    if (IstTagegeld == true && tagegeld != null)
                        _produkt.SetzeOderLoescheTagegeld(tagegeld, tarif.ToString());
                }
                break;
            }
            if (_ident == "Kein" && BiProFeld != null)
            {
                // InvokeMember throws if the product type has no settable property with this name.
                _produkt.GetType().InvokeMember(BiProFeld, BindingFlags.SetProperty, null, _produkt, new object[] { false });
            }
            else
            {
                // With BiProFeld set, "Kein" always takes the branch above, so this branch runs
                // only for a real selection on a product whose name contains "Nulleintrag".
                if (_produkt.Bezeichnung != null && _produkt.Bezeichnung.Contains("Nulleintrag") && BiProFeld != null && _ident != null)
                {
                    _produkt.GetType().InvokeMember(BiProFeld, BindingFlags.SetProperty, null, _produkt, new object[] {true});
                }
            }

        }

        /// <summary>
        /// ermittelt einen Tarif aus der Produktsystematik, der 'mehr' kann
        /// </summary>
        public static string GetGroesserenWert(BT_KrankenProdukt _prod)
        {
            // Keeps the last matching entry, while GetKleinerenWert takes the first; if only one
            // entry matches, both are the same and null is returned.
            BT_TagegeldSelbststInfo _groesser = null;
            foreach (var _info in BT_TagegeldSelbststInfo.Alle())
            {
                if (_info.Tarife.TrueForAll(_tar => _prod.HatTarif(_tar)))
                    _groesser = _info as BT_TagegeldSelbststInfo;
            }
            if (_groesser != null)
            {
                if (_groesser.Identifizierer != GetKleinerenWert(_prod))
                    return _groesser.Identifizierer;
            }
            return null;
        }

        /// <summary>
        /// ermittelt einen Tarif aus der Produktsystematik, der 'weniger' kann
        /// </summary>
        public static string GetKleinerenWert(BT_KrankenProdukt _prod)
        {
            var _kleiner = BT_TagegeldSelbststInfo.Alle().FirstOrDefault(_info => _info.Tarife.TrueForAll(_tar => _prod.HatTarif(_tar))) as BT_TagegeldSelbststInfo;
            if (_kleiner != null)
                return _kleiner.Identifizierer;
            return null;
        }

        /// <summary>
        /// ermittelt einen Tarif aus der Produktsystematik, der 'weniger' kann
        /// </summary>
        public static BT_TagegeldSelbststInfo GetKleinerenTarif(BT_KrankenProdukt _prod)
        {
            var _kleiner = BT_TagegeldSelbststInfo.Alle().FirstOrDefault(_info => _info.Tarife.TrueForAll(_tar => _prod.HatTarif(_tar))) as BT_TagegeldSelbststInfo;
            return _kleiner;
        }

        protected static void Zuruecksetzen(string _ident, BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<T>> _alle, int? _pos = null, bool _istTagegeldSelbst = false)
        {
            if (!_istTagegeldSelbst)
            {
                foreach (var zustand in _alle)
                {
                    foreach (var tarif in zustand.Tarife)
                        _produkt.Elementarprodukt.RemoveAll(_tar => _tar is BT_Tarif && ((BT_Tarif)_tar).TarifID == tarif.ToString());
                }
            }
            else
            {
                // Both values are worked out before anything is removed, because removing tariffs
                // changes what HatTarif reports.
                var _kleinerer = GetKleinerenWert(_produkt);
                var _groesserer = GetGroesserenWert(_produkt);

                foreach (var zustand in _alle)
                {
                    // For example, with _pos 1, greater entry B and _ident "X", every entry except
                    // B is removed; with _ident "B", B is removed as well. A null _ident or a _pos
                    // other than 1 or 2 removes nothing.
                    var _entfernen = (_pos == 1 && _ident != null && (zustand.Identifizierer != _groesserer || _ident == _groesserer))
                        || (_pos == 2 && _ident != null && (zustand.Identifizierer != _kleinerer || _ident == _kleinerer));
                    if (!_entfernen)
                        continue;
                    foreach (var tarif in zustand.Tarife)
                        _produkt.Elementarprodukt.RemoveAll(_tar => _tar is BT_Tarif && ((BT_Tarif)_tar).TarifID == tarif.ToString());
                }
            }
        }

        protected static void setzeTagegeld(int? _wert, BT_KrankenProdukt _produkt, IEnumerable<BT_InfoTarifBasis<T>> _alle)
        {
            // Without a current selection nothing is set; otherwise the value is applied to every
            // tariff of that selection.
            if (current(_produkt, _alle) == null)
                return;
            foreach (var _tarif in current(_produkt, _alle).Tarife)
                _produkt.SetzeOderLoescheTagegeld(_tarif, _wert);
        }
    }
}
