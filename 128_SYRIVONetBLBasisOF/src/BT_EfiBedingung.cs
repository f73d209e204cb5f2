/*
 * Renders a condition on a capture field as expression text. Vergleich picks the comparison
 * operator, and the base SchluesselToString writes the key, the access and the value around it.
 * Chained conditions in WeitereBedingungen are appended with && or || and render themselves the
 * same way, so a condition tree becomes nested parenthesised text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.BasisOF
{
    /// <summary>
    /// Bedingung, die auf Basis eines Erfassungsfeldes (EFI) prüft
    /// </summary>
    public class BT_EfiBedingung : BT_BedingungAnweisungBasis
    {
        private List<Tuple<BT_Verknuepfung, BT_EfiBedingung>> weitereBedingungen;

        /// <summary>
        /// Als was wird auf EFI ein vergleich angewendet
        /// </summary>
        public BT_Vergleich Vergleich { get; set; }


        /// <summary>
        /// Durch Verknüpfungen und Folge-Bedingungen wird ein rekursiver 
        /// Bedingungs-"Baum" aufgebaut werden
        /// </summary>
        public List<Tuple<BT_Verknuepfung, BT_EfiBedingung>> WeitereBedingungen
        {
            // The list is created on first read, so callers can add to it directly. A null stored
            // through the setter is replaced by an empty list on the next read.
            get { if (weitereBedingungen == null) { weitereBedingungen = new List<Tuple<BT_Verknuepfung, BT_EfiBedingung>>(); }
                return weitereBedingungen;
            }
            set { weitereBedingungen = value; }
        }


        public BT_EfiBedingung(string _schluessel, BT_Zugriff _zugriff, BT_Vergleich _vergleich, object _wert = null)
            : base(_schluessel, _zugriff, _wert)
        {
            this.Vergleich = _vergleich;
        }

        /// <summary>
        /// Bedingung "Feld ist angehakt": der Wert des Felds ist gleich true.
        /// </summary>
        public BT_EfiBedingung(string _schluessel)
            : this(_schluessel, BT_Zugriff.Wert, BT_Vergleich.Gleich, true)
        {
        }

        public override string ToString()
        {
            StringBuilder res = new StringBuilder();
            string strV;
            switch (this.Vergleich)
            {
                case BT_Vergleich.Gleich: strV = "=="; break;
                case BT_Vergleich.Ungleich: strV = "!="; break;
                case BT_Vergleich.Groesser: strV = ">"; break;
                case BT_Vergleich.Kleiner: strV = "<"; break;
                case BT_Vergleich.GroeserGleich: strV = ">="; break;
                case BT_Vergleich.KleinerGleich: strV = "<="; break;
                // An unknown comparison yields an empty string and also drops every chained
                // condition. ToEfi turns that empty text into null.
                default: return "";
            }

            SchluesselToString(res, strV);
            // The getter never returns null, so this always holds and every condition is wrapped
            // in parentheses. ToEfi strips only the outermost pair.
            if (WeitereBedingungen != null)
            {
                StringBuilder resW = new StringBuilder("(");
                resW.Append(res.ToString());
                // Null entries are skipped. A link other than Und or Oder adds no operator, so the
                // next condition is written straight after the previous text.
                foreach (Tuple<BT_Verknuepfung, BT_EfiBedingung> w in WeitereBedingungen.Where(_bed => _bed.Item2 != null))
                {
                    switch (w.Item1)
                    {
                        case BT_Verknuepfung.Und: resW.Append("&&"); break;
                        case BT_Verknuepfung.Oder: resW.Append("||"); break;
                    }
                    resW.Append(w.Item2.ToString());
                }
                resW.Append(")");
                res = resW;
            }
            return res.ToString();
        }      
    }
}
