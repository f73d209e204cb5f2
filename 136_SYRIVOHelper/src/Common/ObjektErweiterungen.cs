using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Helper.Common
{
    /// <summary>
    /// Erweiterungsmethoden für beliebige Werte.
    /// </summary>
    public static class ObjektErweiterungen
    {
        /// <summary>
        /// Ob der Wert einem der angegebenen Werte gleicht (Vergleich mit dem Standardvergleich des Typs).
        /// </summary>
        public static bool IsIn<T>(this T _wert, params T[] _werte)
        {
            return _werte != null && _werte.Contains(_wert, EqualityComparer<T>.Default);
        }
    }
}
