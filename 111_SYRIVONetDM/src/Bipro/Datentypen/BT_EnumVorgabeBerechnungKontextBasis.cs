/*
 * Wraps the eight members of BT_STE_VorgabeBerechnungKontextBasis as BT_EnumItem instances, and
 * resolves a value string back to one of them. Each static property returns a newly built item
 * whose Wert is the member and whose EnumTyp is the enum type. GetEnumItem tests these properties
 * in declaration order and returns a new item for the first one whose Wert string equals the
 * input. If no property matches, it throws a BT_Exception.
 */
using System;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Abbildung einer Enum-Wert-Datenkombination für die
    /// Enum-Struktur BT_STE_VorgabeBerechnungKontextBasis
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumVorgabeBerechnungKontextBasis : DM.Basis.BT_EnumItem
    {
        /// <summary>
        /// Arbeitskraftabsicherung
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis ArbeitskraftAbsicherung
        {
            // GetEnumItem checks this property first, so a matching input builds two instances:
            // the one compared and the one returned.
            get
            {
                // Wert and EnumTyp are assigned by the object initializer right after the empty
                // constructor, so no half-filled item leaves the getter.
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Kapitalbildende Versicherung
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis KapitalbildendeVersicherung
        {
            // This is the second test in GetEnumItem, and a match creates three instances.
            get
            {
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.KapitalbildendeVersicherung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Pflegeabsicherung
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis PflegeAbsicherung
        {
            // This is the third branch, and a matching lookup builds four items.
            get
            {
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.PflegeAbsicherung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Produkt
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis Produkt
        {
            // This is fourth in the lookup order, and five instances are created on a match.
            get
            {
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.Produkt,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Rente
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis Rente
        {
            // This is the fifth test, and a match builds six items, each discarded except the
            // last.
            get
            {
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.Rente,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Todesfallabsicherung
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis TodesfallAbsicherung
        {
            // This is the sixth branch in GetEnumItem, and seven instances are built on a match.
            get
            {
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.TodesfallAbsicherung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Unfallabsicherung
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis UnfallAbsicherung
        {
            // This is the seventh test, and a match costs eight items.
            get
            {
                // Every read returns a distinct object, so changing one item's fields leaves later
                // reads unchanged.
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.UnfallAbsicherung,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
                };
            }
        }

        /// <summary>
        /// Rentenzulagen
        /// </summary>
        public static BT_EnumVorgabeBerechnungKontextBasis ZulagenRente
        {
            // This is the last branch: a match creates nine instances, while an unmatched input
            // builds eight and then throws.
            get
            {
                return new BT_EnumVorgabeBerechnungKontextBasis
                {
                    Wert = BT_STE_VorgabeBerechnungKontextBasis.ZulagenRente,
                    EnumTyp = typeof (BT_STE_VorgabeBerechnungKontextBasis)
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
            // The string equality is ordinal and case-sensitive, so an input such as a differently
            // cased member name fails every branch, and so does null. An input that matches
            // nothing throws a BT_Exception whose message comes from BT_MeldungsFactory, using the
            // default BT_ST_Meldungsart and the EnummemberNichtGefunden resource text formatted
            // with the input. A new enum member stays unresolvable until both a property and a
            // branch are added here.
            if (enumItem == ArbeitskraftAbsicherung.Wert.ToString()) return ArbeitskraftAbsicherung;
            else if (enumItem == KapitalbildendeVersicherung.Wert.ToString()) return KapitalbildendeVersicherung;
            else if (enumItem == PflegeAbsicherung.Wert.ToString()) return PflegeAbsicherung;
            else if (enumItem == Produkt.Wert.ToString()) return Produkt;
            else if (enumItem == Rente.Wert.ToString()) return Rente;
            else if (enumItem == TodesfallAbsicherung.Wert.ToString()) return TodesfallAbsicherung;
            else if (enumItem == UnfallAbsicherung.Wert.ToString()) return UnfallAbsicherung;
            else if (enumItem == ZulagenRente.Wert.ToString()) return ZulagenRente;
            else
                throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(default(BT_ST_Meldungsart), null, string.Format(Resources.EnummemberNichtGefunden, enumItem)));
        }

        /// <summary>
        /// ctor
        /// </summary>
        public BT_EnumVorgabeBerechnungKontextBasis()
        {
        }
    }
}
