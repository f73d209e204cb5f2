/*
 * Wraps each member of the BT_STE_VorgabeBerechnungBasis enum in an instance of this BT_EnumItem
 * subclass, and maps a value string back to such an instance. Each static property builds a new
 * item on every read, with Wert set to one enum member and EnumTyp set to the enum's type. Callers
 * therefore never share an instance, and two reads of the same property are different references.
 * GetEnumItem walks the same seventeen properties in a fixed order and compares the input with
 * each Wert's string form. It returns a fresh item for the first match and throws a BT_Exception
 * when nothing matches. A member added to the enum needs both a property and a GetEnumItem branch
 * before GetEnumItem can find it.
 */
using System;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Abbildung einer Enum-Wert-Datenkombination für die
    /// Enum-Struktur BT_STE_VorgabeBerechnungBasis
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumVorgabeBerechnungBasis : DM.Basis.BT_EnumItem
    {
        /// <summary>
        /// Bruttobeitrag
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis Bruttobeitrag
        {
            // GetEnumItem tests this property first, so a matching input builds two instances: one
            // for the comparison and one that is returned.
            get
            {
                // The object initializer runs after the empty constructor, so Wert and EnumTyp are
                // both set before the item is returned; EnumTyp is the same enum type for every
                // property in this class.
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.Bruttobeitrag,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Nettobeitrag
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis Nettobeitrag
        {
            // This is the second branch in GetEnumItem. A matching input first fails the
            // Bruttobeitrag test, then reads this property twice, giving three instances in all.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.Nettobeitrag,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Anteiliger Fondsbeitrag an einem vereinbarten Gesamtbeitrag
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis Fondsbeitrag
        {
            // This is third in the lookup order, and a match creates four instances, because every
            // tested property builds its own item.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.Fondsbeitrag,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Garantierte Rente
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GarantierteRente
        {
            // This is the fourth test in GetEnumItem, and a matching lookup builds five items, of
            // which only the last is returned.
            get
            {
                // Changing a returned item's Wert or EnumTyp does not affect later reads, because
                // each read creates a new object here.
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GarantierteRente,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Gesamte Rente
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GesamteRente
        {
            // This is the fifth test in the lookup, and a match creates six instances.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GesamteRente,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Garantierte Ablaufleistung
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GarantierteAblaufleistung
        {
            // This is the sixth branch, and reaching it creates six discarded items before the
            // seventh one is returned.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GarantierteAblaufleistung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Gesamte Ablaufleistung
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GesamteAblaufleistung
        {
            // This is seventh in GetEnumItem, and eight instances are built for a match.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GesamteAblaufleistung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Erlebensfallleistung
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis Erlebensfallleistung
        {
            // This is the eighth test, and a match costs nine short-lived items.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.Erlebensfallleistung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Garantierte Todesfalleistung
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GarantierteTodesfallleistung
        {
            // This is the ninth branch, and ten instances are built on a match; the guaranteed
            // variant is tested before the total one.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GarantierteTodesfallleistung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Gesamte Todesfalleistung
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GesamteTodesfallleistung
        {
            // This is the tenth test in the lookup, and a match creates eleven items.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GesamteTodesfallleistung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Versicherungssumme
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis Versicherungssumme
        {
            // This is the eleventh branch, and twelve instances are built when the input matches
            // this member.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.Versicherungssumme,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Garantierte Pflegerente der Stufe 1
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GarantiertePflegerenteStufe1
        {
            // This is twelfth in the lookup, and the three guaranteed care-level members come
            // before the three total ones, so a match here creates thirteen items.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GarantiertePflegerenteStufe1,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Garantierte Pflegerente der Stufe 2
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GarantiertePflegerenteStufe2
        {
            // This is the thirteenth test, and fourteen instances are built on a match.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GarantiertePflegerenteStufe2,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Garantierte Pflegerente der Stufe 3
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GarantiertePflegerenteStufe3
        {
            // This is the fourteenth branch, and a match builds fifteen items.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GarantiertePflegerenteStufe3,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Gesamte Pflegerente der Stufe 1
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GesamtePflegerenteStufe1
        {
            // This is the fifteenth test, and sixteen instances are created on a match.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GesamtePflegerenteStufe1,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Gesamte Pflegerente der Stufe 2
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GesamtePflegerenteStufe2
        {
            // This is the sixteenth branch, and a match costs seventeen items.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GesamtePflegerenteStufe2,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Gesamte Pflegerente der Stufe 3
        /// </summary>
        public static BT_EnumVorgabeBerechnungBasis GesamtePflegerenteStufe3
        {
            // This is the last branch: a match builds eighteen instances, and an input that
            // matches nothing builds seventeen before the throw.
            get
            {
                return new BT_EnumVorgabeBerechnungBasis
                {
                    Wert = BT_STE_VorgabeBerechnungBasis.GesamtePflegerenteStufe3,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungBasis)
                };
            }
        }

        /// <summary>
        /// Methode zum Ermitteln eines Enumitems aus einem Enumwert eines
        /// Enumeratorentyps
        /// </summary>
        /// <param name="enumItem">Enumwert als String</param>
        /// <returns>Enumitem</returns>
        public static DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
        {
            // The string comparison is ordinal and case-sensitive, so only an exact copy of Wert's
            // string form matches, and a null input matches no branch and reaches the throw. The
            // branches are tried top to bottom and the first match wins. The final throw passes
            // the default BT_ST_Meldungsart, null, and the resource text EnummemberNichtGefunden
            // with the input inserted to BT_MeldungsFactory, and wraps the resulting message in a
            // BT_Exception.
            if (enumItem == Bruttobeitrag.Wert.ToString()) return Bruttobeitrag;
            else if (enumItem == Nettobeitrag.Wert.ToString()) return Nettobeitrag;
            else if (enumItem == Fondsbeitrag.Wert.ToString()) return Fondsbeitrag;
            else if (enumItem == GarantierteRente.Wert.ToString()) return GarantierteRente;
            else if (enumItem == GesamteRente.Wert.ToString()) return GesamteRente;
            else if (enumItem == GarantierteAblaufleistung.Wert.ToString()) return GarantierteAblaufleistung;
            else if (enumItem == GesamteAblaufleistung.Wert.ToString()) return GesamteAblaufleistung;
            else if (enumItem == Erlebensfallleistung.Wert.ToString()) return Erlebensfallleistung;
            else if (enumItem == GarantierteTodesfallleistung.Wert.ToString()) return GarantierteTodesfallleistung;
            else if (enumItem == GesamteTodesfallleistung.Wert.ToString()) return GesamteTodesfallleistung;
            else if (enumItem == Versicherungssumme.Wert.ToString()) return Versicherungssumme;
            else if (enumItem == GarantiertePflegerenteStufe1.Wert.ToString()) return GarantiertePflegerenteStufe1;
            else if (enumItem == GarantiertePflegerenteStufe2.Wert.ToString()) return GarantiertePflegerenteStufe2;
            else if (enumItem == GarantiertePflegerenteStufe3.Wert.ToString()) return GarantiertePflegerenteStufe3;
            else if (enumItem == GesamtePflegerenteStufe1.Wert.ToString()) return GesamtePflegerenteStufe1;
            else if (enumItem == GesamtePflegerenteStufe2.Wert.ToString()) return GesamtePflegerenteStufe2;
            else if (enumItem == GesamtePflegerenteStufe3.Wert.ToString()) return GesamtePflegerenteStufe3;
            else
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
        }

        /// <summary>
        /// ctor
        /// </summary>
        public BT_EnumVorgabeBerechnungBasis()
        {
        }
    }
}
