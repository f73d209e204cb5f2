/*
 * Supplies ten extra package values as objects derived from BT_EnumPaketBasis. Each object pairs a
 * BT_STE_PaketErweitert member in Wert with that enum's type in EnumTyp. Every static property
 * builds a fresh object on each read, so no caller ever shares an instance. GetEnumItem maps text
 * back to an object. It compares the text with each property's Wert.ToString() in a fixed order
 * and returns a new object for the first match. Text that matches none of the ten is handed to the
 * base class lookup.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.Global.Serialisierung;


namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    /// <summary>
    /// Every property below sets Wert and EnumTyp together, so an item always carries its value
    /// together with the enum type that value belongs to.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumPaketErweitert : BT_EnumPaketBasis
    {


        /// <summary>
        /// The property name and the enum member name are the same, and an enum's ToString yields
        /// the member name, so the text GetEnumItem accepts for this entry is "Komfort".
        /// </summary>
        public static BT_EnumPaketErweitert Komfort
        {
            get
            {
                // Each read builds a new object, so two reads of Komfort give distinct instances,
                // and changing one leaves the other untouched.
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.Komfort,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert Kompakt
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.Kompakt,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert Flatrate
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.Flatrate,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert Mobil
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.Mobil,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert Torrania
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.Torrania,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert FahrerPlus
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.FahrerPlus,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert Mobi
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.Mobi,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert FordHaendlerdienstHaftungsreduzierung_FHD
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.FordHaendlerdienstHaftungsreduzierung_FHD,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        public static BT_EnumPaketErweitert OnlineAntragsStreckE_OASE
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.OnlineAntragsStreckE_OASE,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }
        /// <summary>
        /// This is the last entry, and GetEnumItem reaches its check only after nine failed
        /// comparisons.
        /// </summary>
        public static BT_EnumPaketErweitert AktionFestpreistarif
        {
            get
            {
                return new BT_EnumPaketErweitert
                {
                    Wert = BT_STE_PaketErweitert.AktionFestpreistarif,
                    EnumTyp = typeof(BT_STE_PaketErweitert)

                };


            }
        }


        /// <summary>
        /// Static methods are not virtual, so this 'new' method runs only when called through
        /// BT_EnumPaketErweitert; a call written as BT_EnumPaketBasis.GetEnumItem skips these
        /// checks. The comparison is ordinal and case-sensitive, so "komfort" matches nothing here.
        /// A null text fails every check, because string == with null is false, and it goes on to
        /// the base lookup.
        /// </summary>
        new public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Each check reads its property and so builds a throwaway object just to get its text,
            // which means matching AktionFestpreistarif costs ten objects plus the one returned.
            // Example: "Flatrate" fails the Komfort and Kompakt checks and gets a new Flatrate at
            // the third.
            if (enumItem == BT_EnumPaketErweitert.Komfort.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Komfort;
            if (enumItem == BT_EnumPaketErweitert.Kompakt.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Kompakt;
            if (enumItem == BT_EnumPaketErweitert.Flatrate.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Flatrate;
            if (enumItem == BT_EnumPaketErweitert.Mobil.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Mobil;
            if (enumItem == BT_EnumPaketErweitert.Torrania.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Torrania;
            if (enumItem == BT_EnumPaketErweitert.FahrerPlus.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.FahrerPlus;
            if (enumItem == BT_EnumPaketErweitert.Mobi.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.Mobi;
            if (enumItem == BT_EnumPaketErweitert.FordHaendlerdienstHaftungsreduzierung_FHD.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.FordHaendlerdienstHaftungsreduzierung_FHD;
            if (enumItem == BT_EnumPaketErweitert.OnlineAntragsStreckE_OASE.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.OnlineAntragsStreckE_OASE;
            if (enumItem == BT_EnumPaketErweitert.AktionFestpreistarif.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumPaketErweitert.AktionFestpreistarif;


            // This line is reached only when no extended value matched. Because the extended
            // checks come first, an extended name equal to a base name would be answered above and
            // never reach the base. A new property needs its own check above this line to be found
            // by text.
            return BT_EnumPaketBasis.GetEnumItem(enumItem);
        }
    }
}
