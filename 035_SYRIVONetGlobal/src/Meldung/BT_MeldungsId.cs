using System;

namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// SYRIVO interne MeldungsId.
    /// </summary>
    public class BT_MeldungsId : IBT_MeldungsId, IComparable, IEquatable<BT_MeldungsId>
    {
        /// <summary>
        /// speichert den zeitunterschied zwischen dem zeitpunkt des erstellens des objektes
        /// und der minimalen unterstützten Datumsgranularität.
        /// </summary>
        private TimeSpan _zeitSpanneSeit;

        /// <summary>
        /// konstruktor
        /// </summary>
        public BT_MeldungsId()
        {
            // Local time, so clock changes or daylight saving shifts can make a later ID compare
            // smaller.
            this._zeitSpanneSeit = DateTime.Now - new DateTime(2011, 8, 1);
        }

        /// <summary>
        /// Gibt die hex-zeit der id zurück.
        /// </summary>
        /// <returns>hex-zeit der id</returns>
        public override string ToString()
        {
            // Truncated to whole seconds, so two IDs made within the same second have the same
            // text and are equal.
            return ((long)this._zeitSpanneSeit.TotalSeconds).ToString("X");                
        }

        #region IComparable Members

        /// <summary>
        /// implementiert eine default sortierung für objekte dieses Typs
        /// </summary>
        /// <param name="obj">objekt gegen welches verglichen werden soll</param>
        /// <returns>-1 wenn A &lt; B; 0 wenn A == B; +1 wenn A &gt; B</returns>
        public int CompareTo(object obj)
        {
            // Exact type match; a subclass or null is not accepted, and null throws before the
            // check.
            if (obj.GetType().Equals(typeof(BT_MeldungsId)))
            {
                BT_MeldungsId E = obj as BT_MeldungsId;
                // Parses back the hex text made by ToString, so comparison works on whole seconds.
                Int64 A = Int64.Parse(this.ToString(), System.Globalization.NumberStyles.HexNumber);
                Int64 B = Int64.Parse(E.ToString(), System.Globalization.NumberStyles.HexNumber);

                return A.CompareTo(B);
            }
            throw new ArgumentException("obj nicht von Typ IBT_MeldungsId", "obj");
        }

        #endregion

        #region IEquatable<BT_MeldungsId> Members

        /// <summary>
        /// Überprüft ob die id die meldung vom anderen [other] widerspiegeln.
        /// </summary>
        /// <param name="other">Das andere BT_MeldungsId.</param>
        /// <returns>ob so</returns>
        public bool Equals(BT_MeldungsId other)
        {
            // Same-second IDs count as equal; a null other throws.
            return ToString().Equals(other.ToString());
        }

        #endregion
    }
}
