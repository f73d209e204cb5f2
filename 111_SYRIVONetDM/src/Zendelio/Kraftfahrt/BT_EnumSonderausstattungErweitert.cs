/*
 * Adds 46 extra equipment values on top of BT_EnumSonderausstattungBasis. Each is exposed as a
 * static property whose getter builds a new object holding a BT_STE_SonderausstattungErweitert
 * member in Wert and that enum's type in EnumTyp. GetEnumItem maps text back to one of these
 * objects by testing the entries in a fixed order against Wert.ToString() and returning a fresh
 * object for the first hit. Text that matches none of the 46 is passed unchanged to the base
 * class's GetEnumItem, so base values stay reachable through this class. No state is shared: every
 * read and every lookup produces its own instance.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.Global.Serialisierung;


namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    /// <summary>
    /// Every entry below sets Wert and EnumTyp together in its object initializer, which is how an
    /// item of this class keeps its value next to the enum type that value belongs to; a new entry
    /// follows the same pattern.
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumSonderausstattungErweitert : BT_EnumSonderausstattungBasis
    {


        /// <summary>
        /// This is the first of 46 entries and also the first check in GetEnumItem, so looking up
        /// "KOMBINATIONSGERAeTEAUDIO_KOMB" takes one comparison and builds two objects: one read
        /// for the test and one returned.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert KOMBINATIONSGERAeTEAUDIO_KOMB
        {
            get
            {
                // The initializer runs after the parameterless constructor, so the Wert and
                // EnumTyp set here replace whatever that constructor may have assigned.
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.KOMBINATIONSGERAeTEAUDIO_KOMB,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// The property name and the enum member name are identical, and an enum's ToString yields
        /// the member name, so "GESAMTLIMIT_GESL" is exactly the text GetEnumItem accepts for this
        /// entry.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert GESAMTLIMIT_GESL
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.GESAMTLIMIT_GESL,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// Reading DACHKOFFER_KOFF twice returns two distinct objects, so Object.ReferenceEquals on
        /// them is false; code that tells items apart has to look at Wert, not at identity.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert DACHKOFFER_KOFF
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.DACHKOFFER_KOFF,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert KINDERSITZ_KIND
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.KINDERSITZ_KIND,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// The lower-case "e" inside the name is part of the lookup text. Matching is ordinal and
        /// case-sensitive, so "KUEHLBOX_KBOX" misses this check and every other one, and ends up at
        /// the base class lookup.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert KUeHLBOX_KBOX
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.KUeHLBOX_KBOX,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// typeof returns the same Type object for a given type, so the EnumTyp of every item in
        /// this class refers to one shared Type instance even though the items themselves are all
        /// separate.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert SCHNEEKETTEN_KETT
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.SCHNEEKETTEN_KETT,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// No getter here reads another property or any static field, so entries can be read in any
        /// order without one read affecting another.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert HECKTRAeGERFUeRFAHRRAeDER_HETR
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.HECKTRAeGERFUeRFAHRRAeDER_HETR,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// The property has only a getter, so the static entry itself cannot be replaced; what
        /// differs between reads is only object identity.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert SCHUTZHELMEFUeRZWEIRADFAHRER_HELM
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.SCHUTZHELMEFUeRZWEIRADFAHRER_HELM,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// This entry and SCHUTZHELMEFUeRZWEIRADFAHRER_HELM share a long prefix and are told apart
        /// only by full-text equality, so a prefix such as "SCHUTZHELME" alone matches neither.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert SCHUTZHELMEMITLAUTSPRECHER_HELA
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.SCHUTZHELMEMITLAUTSPRECHER_HELA,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert GEPAeCKTRAeGER_GTRG
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.GEPAeCKTRAeGER_GTRG,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert HYDRAULISCHELADEBORDWAND_HYLA
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.HYDRAULISCHELADEBORDWAND_HYLA,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// This is the twelfth entry, so a lookup for "GASFLASCHENFUeRWOHNWAGENANHAeNGER_GASF" runs
        /// twelve comparisons and builds thirteen objects before it returns.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert GASFLASCHENFUeRWOHNWAGENANHAeNGER_GASF
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.GASFLASCHENFUeRWOHNWAGENANHAeNGER_GASF,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert CBFUNKGERAeTNUREINZELGERAeT_CB
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.CBFUNKGERAeTNUREINZELGERAeT_CB,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert FUNKANLAGEMITANTENNE_FUNK
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.FUNKANLAGEMITANTENNE_FUNK,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// Callers of GetEnumItem must reproduce the mixed case in "EuroFOTOAPPARATBIS35_FOTO"
        /// exactly; an all-capital "EUROFOTOAPPARATBIS35_FOTO" fails here and is passed on to the
        /// base class.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert EuroFOTOAPPARATBIS35_FOTO
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.EuroFOTOAPPARATBIS35_FOTO,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// The comparison uses string ==, which is ordinal and ignores the current culture, so
        /// "FEUERLOeSCHER_FLOE" matches the same way under every culture setting.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert FEUERLOeSCHER_FLOE
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.FEUERLOeSCHER_FLOE,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert DOPPELPEDALANLAGE_DOPP
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.DOPPELPEDALANLAGE_DOPP,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// An entry's place among the properties has no effect by itself; only the order of checks
        /// in GetEnumItem decides lookup cost and which check answers first.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert LAUTSPRECHERAUCHMEHRERE_LAUT
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.LAUTSPRECHERAUCHMEHRERE_LAUT,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert FERNSEHERMITANTENNE_TV
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.FERNSEHERMITANTENNE_TV,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert DIEBSTAHLSICHERUNG_DIEB
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.DIEBSTAHLSICHERUNG_DIEB,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// No trimming is applied, so a text with a leading or trailing space, such as
        /// "DACHTRAeGERFUeRFAHRRAeDER_DACH ", matches nothing here and goes to the base.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert DACHTRAeGERFUeRFAHRRAeDER_DACH
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.DACHTRAeGERFUeRFAHRRAeDER_DACH,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// The getter has no cache: every read allocates, so code that reads CDPLAYER_CDPL inside a
        /// loop creates one object per iteration.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert CDPLAYER_CDPL
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.CDPLAYER_CDPL,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert FAXGERAeTFESTEINGEBAUT_FAX
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.FAXGERAeTFESTEINGEBAUT_FAX,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert BESCHRIFTUNGREKLAME_REKL
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.BESCHRIFTUNGREKLAME_REKL,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert SPEZIALAUSRUeSTUNGBEHINDERTE_AUSR
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.SPEZIALAUSRUeSTUNGBEHINDERTE_AUSR,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert ALARMANLAGE_ALAR
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.ALARMANLAGE_ALAR,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// RADIOANTENNE_ANTE and RADIOANTENNE_BAR hold different enum members and give different
        /// texts, so each has its own check; "RADIOANTENNE" by itself matches neither and falls
        /// through to the base lookup.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert RADIOANTENNE_ANTE
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RADIOANTENNE_ANTE,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// A numeric string does not match any check here, because each check compares against the
        /// member name that ToString gives for these named members, not against the underlying
        /// number.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert SPEZIALAUFBAUUMBAU_AUFB
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.SPEZIALAUFBAUUMBAU_AUFB,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert ZUGELASSENEVERAeNDERUNGEN_ZUGV
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.ZUGELASSENEVERAeNDERUNGEN_ZUGV,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert WOHNWAGENINVENTARFEST_WWIN
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.WOHNWAGENINVENTARFEST_WWIN,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert RAeDERSATZWINTERODER_WINT
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RAeDERSATZWINTERODER_WINT,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// This is the 32nd entry, and its check comes five after RADIOANTENNE_ANTE, so a lookup of
        /// this text costs 32 comparisons and 33 objects.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert RADIOANTENNE_BAR
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RADIOANTENNE_BAR,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert TELEFONMITANTENNEFEST_TEL
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.TELEFONMITANTENNEFEST_TEL,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert SCHEIBENANTENNE_SANT
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.SCHEIBENANTENNE_SANT,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert RESERVERAeDERSOWEIT_RRAD
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RESERVERAeDERSOWEIT_RRAD,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert MIKROFONUNDLAUTSPRECHERANL_MIKR
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.MIKROFONUNDLAUTSPRECHERANL_MIKR,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert RADIOANLAGECASSRECCD_RADI
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RADIOANLAGECASSRECCD_RADI,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// A text ending in _RAD never matches the RADIOANLAGECASSRECCD_RADI check, and a text
        /// ending in _RADI never matches this one, because each check compares the whole string,
        /// not a prefix or suffix.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert RADIOOHNEZUSATZGERAeTE_RAD
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RADIOOHNEZUSATZGERAeTE_RAD,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert RADIOCDPLAYERCASSRECUAe_RACD
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RADIOCDPLAYERCASSRECUAe_RACD,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert POSTERMOTIVEUNTERKLARLACK_POST
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.POSTERMOTIVEUNTERKLARLACK_POST,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert PLANEUNDGESTELLFUeR_PLAN
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.PLANEUNDGESTELLFUeR_PLAN,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert PANZERGLAS_PANZ
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.PANZERGLAS_PANZ,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert PACKTASCHENANZWEIRAeDERN_PACK
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.PACKTASCHENANZWEIRAeDERN_PACK,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert NAVIGATIONSSYSTEMTRAVELPILOT_NAVI
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.NAVIGATIONSSYSTEMTRAVELPILOT_NAVI,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        public static BT_EnumSonderausstattungErweitert BESCHLAeGEMONOGRAMMUSW_MONO
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.BESCHLAeGEMONOGRAMMUSW_MONO,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }
        /// <summary>
        /// This is the last entry: its text fails all 45 earlier checks before it matches the 46th,
        /// so one lookup builds 47 objects in total.
        /// </summary>
        public static BT_EnumSonderausstattungErweitert RUNDUMLICHTBLAULICHTETC_RUND
        {
            get
            {
                return new BT_EnumSonderausstattungErweitert
                {
                    Wert = BT_STE_SonderausstattungErweitert.RUNDUMLICHTBLAULICHTETC_RUND,
                    EnumTyp = typeof(BT_STE_SonderausstattungErweitert)

                };


            }
        }


        /// <summary>
        /// 'new' hides the base class's static GetEnumItem. Static calls bind to the class named at
        /// the call site, so BT_EnumSonderausstattungBasis.GetEnumItem never runs these checks,
        /// while BT_EnumSonderausstattungErweitert.GetEnumItem runs them and then the base lookup.
        /// The result is typed BT_EnumItem, so a caller needs a cast to use it as the derived type.
        /// A null argument is unequal to every text, since string == with null is false, and is
        /// forwarded to the base.
        /// </summary>
        new public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Worked case: "KINDERSITZ_KIND" fails this check and the next two, matches the
            // fourth, and gets a newly built KINDERSITZ_KIND; every test reads its property first,
            // so the three failed tests each built and dropped an object.
            if (enumItem == BT_EnumSonderausstattungErweitert.KOMBINATIONSGERAeTEAUDIO_KOMB.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.KOMBINATIONSGERAeTEAUDIO_KOMB;
            if (enumItem == BT_EnumSonderausstattungErweitert.GESAMTLIMIT_GESL.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.GESAMTLIMIT_GESL;
            if (enumItem == BT_EnumSonderausstattungErweitert.DACHKOFFER_KOFF.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.DACHKOFFER_KOFF;
            if (enumItem == BT_EnumSonderausstattungErweitert.KINDERSITZ_KIND.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.KINDERSITZ_KIND;
            if (enumItem == BT_EnumSonderausstattungErweitert.KUeHLBOX_KBOX.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.KUeHLBOX_KBOX;
            if (enumItem == BT_EnumSonderausstattungErweitert.SCHNEEKETTEN_KETT.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.SCHNEEKETTEN_KETT;
            if (enumItem == BT_EnumSonderausstattungErweitert.HECKTRAeGERFUeRFAHRRAeDER_HETR.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.HECKTRAeGERFUeRFAHRRAeDER_HETR;
            if (enumItem == BT_EnumSonderausstattungErweitert.SCHUTZHELMEFUeRZWEIRADFAHRER_HELM.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.SCHUTZHELMEFUeRZWEIRADFAHRER_HELM;
            if (enumItem == BT_EnumSonderausstattungErweitert.SCHUTZHELMEMITLAUTSPRECHER_HELA.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.SCHUTZHELMEMITLAUTSPRECHER_HELA;
            if (enumItem == BT_EnumSonderausstattungErweitert.GEPAeCKTRAeGER_GTRG.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.GEPAeCKTRAeGER_GTRG;
            // The checks short-circuit: once one returns, the getters of the later entries are not
            // read at all, so a match early in the list costs far fewer objects than one near the
            // end.
            if (enumItem == BT_EnumSonderausstattungErweitert.HYDRAULISCHELADEBORDWAND_HYLA.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.HYDRAULISCHELADEBORDWAND_HYLA;
            if (enumItem == BT_EnumSonderausstattungErweitert.GASFLASCHENFUeRWOHNWAGENANHAeNGER_GASF.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.GASFLASCHENFUeRWOHNWAGENANHAeNGER_GASF;
            if (enumItem == BT_EnumSonderausstattungErweitert.CBFUNKGERAeTNUREINZELGERAeT_CB.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.CBFUNKGERAeTNUREINZELGERAeT_CB;
            if (enumItem == BT_EnumSonderausstattungErweitert.FUNKANLAGEMITANTENNE_FUNK.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.FUNKANLAGEMITANTENNE_FUNK;
            if (enumItem == BT_EnumSonderausstattungErweitert.EuroFOTOAPPARATBIS35_FOTO.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.EuroFOTOAPPARATBIS35_FOTO;
            if (enumItem == BT_EnumSonderausstattungErweitert.FEUERLOeSCHER_FLOE.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.FEUERLOeSCHER_FLOE;
            if (enumItem == BT_EnumSonderausstattungErweitert.DOPPELPEDALANLAGE_DOPP.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.DOPPELPEDALANLAGE_DOPP;
            if (enumItem == BT_EnumSonderausstattungErweitert.LAUTSPRECHERAUCHMEHRERE_LAUT.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.LAUTSPRECHERAUCHMEHRERE_LAUT;
            if (enumItem == BT_EnumSonderausstattungErweitert.FERNSEHERMITANTENNE_TV.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.FERNSEHERMITANTENNE_TV;
            // Each check returns the same property it tested, so the returned object carries the
            // Wert that produced the match.
            if (enumItem == BT_EnumSonderausstattungErweitert.DIEBSTAHLSICHERUNG_DIEB.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.DIEBSTAHLSICHERUNG_DIEB;
            if (enumItem == BT_EnumSonderausstattungErweitert.DACHTRAeGERFUeRFAHRRAeDER_DACH.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.DACHTRAeGERFUeRFAHRRAeDER_DACH;
            if (enumItem == BT_EnumSonderausstattungErweitert.CDPLAYER_CDPL.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.CDPLAYER_CDPL;
            if (enumItem == BT_EnumSonderausstattungErweitert.FAXGERAeTFESTEINGEBAUT_FAX.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.FAXGERAeTFESTEINGEBAUT_FAX;
            if (enumItem == BT_EnumSonderausstattungErweitert.BESCHRIFTUNGREKLAME_REKL.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.BESCHRIFTUNGREKLAME_REKL;
            if (enumItem == BT_EnumSonderausstattungErweitert.SPEZIALAUSRUeSTUNGBEHINDERTE_AUSR.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.SPEZIALAUSRUeSTUNGBEHINDERTE_AUSR;
            if (enumItem == BT_EnumSonderausstattungErweitert.ALARMANLAGE_ALAR.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.ALARMANLAGE_ALAR;
            // If two enum members shared one underlying value, their ToString texts could
            // coincide; only the earlier of the two checks would then ever answer, and the later
            // entry would be unreachable by text.
            if (enumItem == BT_EnumSonderausstattungErweitert.RADIOANTENNE_ANTE.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RADIOANTENNE_ANTE;
            if (enumItem == BT_EnumSonderausstattungErweitert.SPEZIALAUFBAUUMBAU_AUFB.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.SPEZIALAUFBAUUMBAU_AUFB;
            if (enumItem == BT_EnumSonderausstattungErweitert.ZUGELASSENEVERAeNDERUNGEN_ZUGV.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.ZUGELASSENEVERAeNDERUNGEN_ZUGV;
            if (enumItem == BT_EnumSonderausstattungErweitert.WOHNWAGENINVENTARFEST_WWIN.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.WOHNWAGENINVENTARFEST_WWIN;
            if (enumItem == BT_EnumSonderausstattungErweitert.RAeDERSATZWINTERODER_WINT.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RAeDERSATZWINTERODER_WINT;
            if (enumItem == BT_EnumSonderausstattungErweitert.RADIOANTENNE_BAR.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RADIOANTENNE_BAR;
            if (enumItem == BT_EnumSonderausstattungErweitert.TELEFONMITANTENNEFEST_TEL.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.TELEFONMITANTENNEFEST_TEL;
            if (enumItem == BT_EnumSonderausstattungErweitert.SCHEIBENANTENNE_SANT.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.SCHEIBENANTENNE_SANT;
            if (enumItem == BT_EnumSonderausstattungErweitert.RESERVERAeDERSOWEIT_RRAD.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RESERVERAeDERSOWEIT_RRAD;
            if (enumItem == BT_EnumSonderausstattungErweitert.MIKROFONUNDLAUTSPRECHERANL_MIKR.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.MIKROFONUNDLAUTSPRECHERANL_MIKR;
            // There is one check per property, in the same order as the properties above. A
            // property added without its own check is not found by this method, and its text goes
            // on to the base lookup.
            if (enumItem == BT_EnumSonderausstattungErweitert.RADIOANLAGECASSRECCD_RADI.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RADIOANLAGECASSRECCD_RADI;
            if (enumItem == BT_EnumSonderausstattungErweitert.RADIOOHNEZUSATZGERAeTE_RAD.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RADIOOHNEZUSATZGERAeTE_RAD;
            if (enumItem == BT_EnumSonderausstattungErweitert.RADIOCDPLAYERCASSRECUAe_RACD.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RADIOCDPLAYERCASSRECUAe_RACD;
            if (enumItem == BT_EnumSonderausstattungErweitert.POSTERMOTIVEUNTERKLARLACK_POST.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.POSTERMOTIVEUNTERKLARLACK_POST;
            if (enumItem == BT_EnumSonderausstattungErweitert.PLANEUNDGESTELLFUeR_PLAN.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.PLANEUNDGESTELLFUeR_PLAN;
            if (enumItem == BT_EnumSonderausstattungErweitert.PANZERGLAS_PANZ.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.PANZERGLAS_PANZ;
            if (enumItem == BT_EnumSonderausstattungErweitert.PACKTASCHENANZWEIRAeDERN_PACK.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.PACKTASCHENANZWEIRAeDERN_PACK;
            if (enumItem == BT_EnumSonderausstattungErweitert.NAVIGATIONSSYSTEMTRAVELPILOT_NAVI.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.NAVIGATIONSSYSTEMTRAVELPILOT_NAVI;
            if (enumItem == BT_EnumSonderausstattungErweitert.BESCHLAeGEMONOGRAMMUSW_MONO.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.BESCHLAeGEMONOGRAMMUSW_MONO;
            // This is the final extended check; after it, all 46 extended texts have been ruled
            // out.
            if (enumItem == BT_EnumSonderausstattungErweitert.RUNDUMLICHTBLAULICHTETC_RUND.Wert.ToString())
                return SYRIVO.Net.DM.Zendelio.Kraftfahrt.BT_EnumSonderausstattungErweitert.RUNDUMLICHTBLAULICHTETC_RUND;

            // Unmatched text, including null and any casing or spacing variant, is passed on
            // unchanged. Because the extended checks run first, an extended member whose text
            // equalled a base member's would be returned above and hide the base item from callers
            // of this class's lookup.
            return BT_EnumSonderausstattungBasis.GetEnumItem(enumItem);
        }
    }
}
