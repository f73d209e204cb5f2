using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// <para>ID: 7268; TYPE: [Datentyp]; STATUS: [in Bearbeitung];VERSION: [2.2.10]</para>
	/// <para>Global eindeutige ID: {4CCD7D4A-2567-4c33-8D9D-80EC97EAB381}</para>
	/// <para>Umsetzung: [Code]</para>
	/// <para>Hinweis: in der finalen BiPRO-Version nicht enthalten, da veraltet.</para>
	/// <para>Nutzung: Tarifgenerationen für Leben-Produkte-ND</para>
	/// </summary>
	[BT_EnumKlasse()]
	public class BT_EnumTarifgenerationErweitert : BT_EnumTarifgenerationBasis
    {
        /// <summary>
        /// Gibt ein SYRIVO-EnumTarifgenerationBasis-Item für Tarifgeneration2008_2008 zurück
        /// </summary>
        public static BT_EnumTarifgenerationErweitert Tarifgeneration2008_2008
        {
            // Each read returns a new instance. Comparing by reference therefore never matches, so
            // compare by Wert.
            get
            {
                // EnumTyp records the extended enum type so the base class can tell these values
                // apart from the base tariff generations.
                return new BT_EnumTarifgenerationErweitert()
                {
                    Wert = BT_STE_TarifgenerationErweitert.Tarifgeneration2008_2008,
                    EnumTyp = typeof(BT_STE_TarifgenerationErweitert)
                };
            }
        }

        /// <summary>
        /// Gibt ein SYRIVO-EnumTarifgenerationBasis-Item für Tarifgeneration2011_2011 zurück
        /// </summary>
        public static BT_EnumTarifgenerationErweitert Tarifgeneration2011_2011
        {
            get
            {
                return new BT_EnumTarifgenerationErweitert()
                {
                    Wert = BT_STE_TarifgenerationErweitert.Tarifgeneration2011_2011,
                    EnumTyp = typeof(BT_STE_TarifgenerationErweitert)
                };
            }
        }

        /// <summary>
        /// Gibt ein SYRIVO-EnumTarifgenerationBasis-Item für Tarifgeneration2012_2012 zurück
        /// </summary>
        public static BT_EnumTarifgenerationErweitert Tarifgeneration2012_2012
        {
            get
            {
                return new BT_EnumTarifgenerationErweitert()
                {
                    Wert = BT_STE_TarifgenerationErweitert.Tarifgeneration2012_2012,
                    EnumTyp = typeof(BT_STE_TarifgenerationErweitert)
                };
            }
        }


        /// <summary>
        /// Gibt ein SYRIVO-EnumTarifgenerationBasis-Item für Tarifgeneration2013_2013 zurück
        /// </summary>
        public static BT_EnumTarifgenerationErweitert Tarifgeneration2013_2013
        {
            get
            {
                return new BT_EnumTarifgenerationErweitert()
                {
                    Wert = BT_STE_TarifgenerationErweitert.Tarifgeneration2013_2013,
                    EnumTyp = typeof(BT_STE_TarifgenerationErweitert)
                };
            }
        }

        /// <summary>
        /// Gibt ein SYRIVO-EnumTarifgenerationBasis-Item für Tarifgeneration2015_2015 zurück
        /// </summary>
        public static BT_EnumTarifgenerationErweitert Tarifgeneration2015_2015
        {
            get
            {
                return new BT_EnumTarifgenerationErweitert()
                {
                    Wert = BT_STE_TarifgenerationErweitert.Tarifgeneration2015_2015,
                    EnumTyp = typeof(BT_STE_TarifgenerationErweitert)
                };
            }
        }


        /// <summary>
        /// Gibt ein SYRIVO-EnumTarifgenerationBasis-Item für Tarifgeneration2017_2017 zurück
        /// </summary>
        public static BT_EnumTarifgenerationErweitert Tarifgeneration2017_2017
        {
            get
            {
                return new BT_EnumTarifgenerationErweitert()
                {
                    Wert = BT_STE_TarifgenerationErweitert.Tarifgeneration2017_2017,
                    EnumTyp = typeof(BT_STE_TarifgenerationErweitert)
                };
            }
        }

        /// <summary>
        /// Liefert das Enum-Item zum angegebenen Wert
        /// </summary>
        /// <param name="enumItem">Wert als Text</param>
        /// <returns>das passende Enum-Item</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Matching compares the exact, case-sensitive result of Wert.ToString(). Each check
            // builds a new temporary instance.
            if (enumItem == Tarifgeneration2008_2008.Wert.ToString())
                return Tarifgeneration2008_2008;
            if (enumItem == Tarifgeneration2011_2011.Wert.ToString())
                return Tarifgeneration2011_2011;
            if (enumItem == Tarifgeneration2012_2012.Wert.ToString())
                return Tarifgeneration2012_2012;
            if (enumItem == Tarifgeneration2013_2013.Wert.ToString())
                return Tarifgeneration2013_2013;
            if (enumItem == Tarifgeneration2015_2015.Wert.ToString())
                return Tarifgeneration2015_2015;
            if (enumItem == Tarifgeneration2017_2017.Wert.ToString())
                return Tarifgeneration2017_2017;

            // Text that matches no extended generation falls back to the base class lookup.
            // Whatever that returns, including for null or unknown text, is passed through
            // unchanged.
            return BT_EnumTarifgenerationBasis.GetEnumItem(enumItem);
        }
	}
}
