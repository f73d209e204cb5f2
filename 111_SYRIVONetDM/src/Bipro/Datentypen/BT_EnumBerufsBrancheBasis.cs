/*
 * Defines a fixed set of named items, one per BT_STE_BerufsBrancheBasis value. Each item is a
 * static property whose getter builds a fresh BT_EnumBerufsBrancheBasis, setting Wert to the
 * matching value and EnumTyp to typeof(BT_STE_BerufsBrancheBasis). GetEnumItem reverses this: it
 * compares an input string with the string form of each property's Wert, in declaration order, and
 * returns the first match. No state is kept between calls, because every property read allocates a
 * new object. A lookup that matches the k-th of the 139 properties therefore reads k+1 of them. A
 * string that matches none ends in a BT_Exception built from a BT_MeldungsFactory error message.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    #region using...

    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Serialisierung;

    #endregion

    #region Enumerations...

    /// <summary>
    /// Enumeration für Berufe und Branchen
    /// </summary>
    [BT_EnumKlasse]
    public class BT_EnumBerufsBrancheBasis : BT_EnumItem
    {
        #region Enum lists...

        /// <summary>
        /// First of the 139 items and the first one GetEnumItem tests. Like every item below, it is
        /// a computed getter, not a stored field: each read runs the object initializer again. Two
        /// reads therefore give two separate objects, and changing Wert or EnumTyp on one returned
        /// item does not touch what later reads return. The property name, the
        /// BT_STE_BerufsBrancheBasis member it assigns and its check in GetEnumItem all name the
        /// same entry, and that pairing is what makes string lookup land on this item.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AgrarRohstoffgewinnung_0100
        {
            // No backing field or cache sits behind this getter. A read costs one allocation plus
            // the two assignments in the initializer, which matters mainly inside GetEnumItem,
            // where getters are read once per comparison.
            get
            {
                // Wert is the value GetEnumItem turns into a string and compares. EnumTyp records
                // the type that Wert belongs to. Both are set in the initializer, so the caller
                // never sees a half-filled item. Every getter in this class sets EnumTyp to the
                // same typeof(BT_STE_BerufsBrancheBasis), so items differ from one another only in
                // Wert.
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AgrarRohstoffgewinnung_0100,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Second in lookup order. GetEnumItem reaches it after one failed comparison, so a match
        /// on its string reads AgrarRohstoffgewinnung_0100 once and this property twice (compare,
        /// then return): three objects in all.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Bergbau_0101
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Bergbau_0101,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// The properties run in ascending order of their four-digit suffix, and GetEnumItem tests
        /// them in the same order. Keeping both lists in step makes it easy to check that each
        /// property has exactly one test and that no test points at a missing property.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Recycling_0102
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Recycling_0102,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis FischereiFischzucht_0103
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.FischereiFischzucht_0103,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 5. Its check is the fifth comparison, and a hit builds six objects, five during
        /// the comparisons and one for the returned item.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Gartenbau_0104
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Gartenbau_0104,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Last entry whose suffix starts with 01; the next property starts the 02 run. Position 6
        /// in lookup order, so a match costs six comparisons and seven allocations.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis LandUndForstwirtschaft_0105
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.LandUndForstwirtschaft_0105,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 7. A name ending in 00 opens a run of entries that share their first two suffix
        /// digits, here 0200 to 0205. Such entries are ordinary items: GetEnumItem gives them no
        /// special treatment and matches them only by their own exact string.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis NaturstoffeChemieKonsumgueterproduktion_0200
        {
            // Same shape as every other getter: a new object per read with no shared instance, so
            // reference comparison between two reads of this property cannot be used to test
            // identity.
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.NaturstoffeChemieKonsumgueterproduktion_0200,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis ChemischeIndustrie_0201
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.ChemischeIndustrie_0201,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Pharmaindustrie_0202
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Pharmaindustrie_0202,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Konsumgueterproduktion_0203
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Konsumgueterproduktion_0203,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Baustoffindustrie_0204
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Baustoffindustrie_0204,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 12 and the end of the 02 run. Matching its string in GetEnumItem reads 13
        /// properties in total.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Nahrungsmittelproduktion_0205
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Nahrungsmittelproduktion_0205,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 13; opens the 0300 to 0306 run of seven entries.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis MetallMaschinenbau_0300
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.MetallMaschinenbau_0300,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Automobilindustrie_0301
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Automobilindustrie_0301,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Stahlindustrie_0302
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Stahlindustrie_0302,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Elektrotechnik_0303
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Elektrotechnik_0303,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 17. Maschinenbau_0304 and MetallMaschinenbau_0300 are separate items with
        /// separate Wert values; one name containing the other has no effect on lookup, which
        /// compares whole strings only.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Maschinenbau_0304
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Maschinenbau_0304,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Metallbau_0305
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Metallbau_0305,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 19 and last of the 03 run. A hit builds 20 objects.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Baumaschinenindustrie_0306
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Baumaschinenindustrie_0306,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 20; starts the 0400 to 0406 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis HandelAuchKFZ_0400
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.HandelAuchKFZ_0400,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Apotheken_0401
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Apotheken_0401,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Einzelhandel_0402
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Einzelhandel_0402,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Grosshandel_0403
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Grosshandel_0403,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Handelsvermittlung_0404
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Handelsvermittlung_0404,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// KfzHandel_0405 and KfzHandwerk_0509 share a stem but are separate entries with their own
        /// BT_STE_BerufsBrancheBasis values, so code choosing between them has to use the full name
        /// including the suffix.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis KfzHandel_0405
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KfzHandel_0405,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 26, last of the 04 run. It is distinct from Baustoffindustrie_0204, which is a
        /// separate item in the 02 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Baustoffhandel_0406
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Baustoffhandel_0406,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 27; opens the 05 run, which holds 14 entries from 0500 to 0510 plus the three
        /// at 0597 to 0599.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis BauHandwerkKFZ_0500
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.BauHandwerkKFZ_0500,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Bauindustrie_0501
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Bauindustrie_0501,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Elektroinstallations_0502
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Elektroinstallations_0502,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis FliesenlegerHandwerk_0503
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.FliesenlegerHandwerk_0503,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis MalerHandwerk_0504
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.MalerHandwerk_0504,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis RaumausstatterHandwerk_0505
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.RaumausstatterHandwerk_0505,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis SchlosserHandwerk_0506
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.SchlosserHandwerk_0506,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 34. The name is used exactly as the BT_STE_BerufsBrancheBasis member it
        /// assigns, so lookups for this item must supply that same string.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis SHKBetrieb_0507
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.SHKBetrieb_0507,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis TischlerHandwerk_0508
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.TischlerHandwerk_0508,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis KfzHandwerk_0509
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KfzHandwerk_0509,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 37 and the highest contiguous suffix of the 05 run; the next property jumps to
        /// 0597.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis BaumaschinenVermietungVerkauf_0510
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.BaumaschinenVermietungVerkauf_0510,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// The suffix jumps from 0510 to 0597. Lookup works on strings, not on numeric suffixes, so
        /// gaps in the numbering change nothing in GetEnumItem. Position 38: a hit reads 39
        /// properties.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AndereBauhandwerk_0597
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereBauhandwerk_0597,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis AndereBaugewerbe_0598
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereBaugewerbe_0598,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 40 and the final entry with a 05 prefix.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AndereHandwerk_0599
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereHandwerk_0599,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 41; opens the 0600 to 0620 run. At 21 entries it is the longest run, so strings
        /// in it cost between 42 and 62 property reads to resolve.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis FreieBerufe_0600
        {
            // Reading this getter from several places yields unrelated objects, so any per-item
            // data a caller attaches to a returned instance stays with that instance only.
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.FreieBerufe_0600,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis ArchitektenArchitekturbuero_0601
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.ArchitektenArchitekturbuero_0601,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis AerzteUndSonstigeHeilberufe_0602
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AerzteUndSonstigeHeilberufe_0602,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Bauingenieure_0603
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Bauingenieure_0603,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis FahrlehrerFahrschulen_0604
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.FahrlehrerFahrschulen_0604,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis GartenUndLandschaftsarchitekten_0605
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.GartenUndLandschaftsarchitekten_0605,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 47. The name stops at IngenieurbueroMitAmtlich; it is kept verbatim because
        /// GetEnumItem compares against the string form of the matching BT_STE_BerufsBrancheBasis
        /// member.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis IngenieurbueroMitAmtlich_0606
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.IngenieurbueroMitAmtlich_0606,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Ingenieure_0607
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Ingenieure_0607,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Innenarchitekten_0608
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Innenarchitekten_0608,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Krankengymnastiker_0609
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Krankengymnastiker_0609,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis NotareNotariat_0610
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.NotareNotariat_0610,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Paedagogen_0611
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Paedagogen_0611,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis RechtsanwaelteRechtsanwaltkanzleien_0612
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.RechtsanwaelteRechtsanwaltkanzleien_0612,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Rechtsberater_0613
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Rechtsberater_0613,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Richter_0614
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Richter_0614,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Sachverstaendigen_0615
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Sachverstaendigen_0615,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Steuerberater_0616
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Steuerberater_0616,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Tiermediziner_0617
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Tiermediziner_0617,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 59. The name is used as it stands; lookups must spell it exactly, since
        /// GetEnumItem does no case folding or trimming.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis UnternehmensberaterMtgl_0618
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.UnternehmensberaterMtgl_0618,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Wirtschaftspruefer_0619
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Wirtschaftspruefer_0619,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 61 and the last 06 entry. A match here reads 62 properties, the most for any
        /// entry in the 06 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Zahnaerzte_0620
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Zahnaerzte_0620,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 62; opens the 0700 to 0712 run. Traced through GetEnumItem: 61 failed
        /// comparisons, one successful comparison and one final read to return, 63 objects.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis BankKreditgewerbeUnd_0700
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.BankKreditgewerbeUnd_0700,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Banken_0701
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Banken_0701,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Baufinanzierungsberatung_0702
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Baufinanzierungsberatung_0702,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// BausparkassenNichtOefftl_0703 and BausparkassenOefftl_0704 differ only in the middle of
        /// the name, so they are easy to swap by mistake; each must assign its own same-named
        /// BT_STE_BerufsBrancheBasis member.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis BausparkassenNichtOefftl_0703
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.BausparkassenNichtOefftl_0703,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis BausparkassenOefftl_0704
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.BausparkassenOefftl_0704,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Finanzberatung_0705
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Finanzberatung_0705,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Investmentgesellschaften_0706
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Investmentgesellschaften_0706,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Kreditinstitute_0707
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Kreditinstitute_0707,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis OeffentlicheFinanzdienstleistungsunternehmen_0708
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.OeffentlicheFinanzdienstleistungsunternehmen_0708,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Sparkassen_0709
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Sparkassen_0709,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Vertriebsorganisationen appears twice, here with suffix 0710 and again at 0805. The two
        /// are separate items with separate values, and only the suffix tells them apart in code
        /// and in the strings GetEnumItem accepts.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Vertriebsorganisationen_0710
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Vertriebsorganisationen_0710,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// AngeschlosseneUnternehmen also exists as _0804. As with the other repeated stems, the
        /// suffix is part of the identity, and each property must keep pointing at the
        /// BT_STE_BerufsBrancheBasis member with the same suffix.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AngeschlosseneUnternehmen_0711
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AngeschlosseneUnternehmen_0711,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 74 and the last of the 07 run. A hit builds 75 objects.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis MaklerVonFinanzdienstleistungen_0712
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.MaklerVonFinanzdienstleistungen_0712,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 75; opens the 0800 to 0807 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis VersicherungsgewerbeUnd_0800
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.VersicherungsgewerbeUnd_0800,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Versicherungsgesellschaften_0801 and _0802 share a stem and differ only in suffix.
        /// GetEnumItem tests _0801 first (position 76) and _0802 next (position 77). Because their
        /// Wert strings differ, the order decides nothing between them; it would only matter if two
        /// entries ever produced the same string, in which case the earlier one wins.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Versicherungsgesellschaften_0801
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Versicherungsgesellschaften_0801,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Second of the pair with the same stem; reached one comparison after _0801, so a hit
        /// reads 78 properties.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Versicherungsgesellschaften_0802
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Versicherungsgesellschaften_0802,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis KrankenUndErsatzkassen_0803
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KrankenUndErsatzkassen_0803,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis AngeschlosseneUnternehmen_0804
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AngeschlosseneUnternehmen_0804,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Vertriebsorganisationen_0805
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Vertriebsorganisationen_0805,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Versicherungsagentur_0806
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Versicherungsagentur_0806,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 82, last of the 08 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Versicherungsmakler_0807
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Versicherungsmakler_0807,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 83; opens the short 0900 to 0902 run. A match reads 84 properties.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Gastgewerbe_0900
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Gastgewerbe_0900,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Gastronomie_0901
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Gastronomie_0901,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 85 and the last 09 entry.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Hotel_0902
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Hotel_0902,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 86; 1000 to 1003 form a run of four.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis ITTelekommunikation_1000
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.ITTelekommunikation_1000,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis ITDatenverarbeitung_1001
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.ITDatenverarbeitung_1001,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Telekommunikation_1002
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Telekommunikation_1002,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Nachrichtenuebermittlung_1003
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Nachrichtenuebermittlung_1003,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 90; opens the 11 run, which has 12 contiguous entries (1100 to 1111) plus 1198
        /// and 1199.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis VerkehrTransportTouristik_1100
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.VerkehrTransportTouristik_1100,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Logistik_1101
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Logistik_1101,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// OeffentlicherPersonenverkehr exists as _1102 here and _1103 next, at positions 92 and
        /// 93. Each maps to its own BT_STE_BerufsBrancheBasis member, and callers must pick by
        /// suffix.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis OeffentlicherPersonenverkehr_1102
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.OeffentlicherPersonenverkehr_1102,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis OeffentlicherPersonenverkehr_1103
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.OeffentlicherPersonenverkehr_1103,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// VerkehrsbetriebeOefftl_1104 and _1105 are another same-stem pair, at positions 94 and
        /// 95; GetEnumItem tests them in that order.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis VerkehrsbetriebeOefftl_1104
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.VerkehrsbetriebeOefftl_1104,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis VerkehrsbetriebeOefftl_1105
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.VerkehrsbetriebeOefftl_1105,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Touristik_1106
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Touristik_1106,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis SpeditionFrachtfuehrer_1107
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.SpeditionFrachtfuehrer_1107,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Selbstfahrervermietunternehmen_1108
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Selbstfahrervermietunternehmen_1108,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Werttransporte_1109
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Werttransporte_1109,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Bahn_1110
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Bahn_1110,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 101 and the highest contiguous 11 suffix before the jump to 1198.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Post_1111
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Post_1111,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Suffix jumps from 1111 to 1198; as elsewhere, this does not affect lookup, which only
        /// compares strings. Position 102.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AndereVerkehr_1198
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereVerkehr_1198,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 103, last of the 11 run. A hit reads 104 properties.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AndereTransport_1199
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereTransport_1199,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 104; opens the 1200 to 1204 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis MedienKulturSport_1200
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.MedienKulturSport_1200,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Medien_1201
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Medien_1201,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis KulturUnterhaltung_1202
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KulturUnterhaltung_1202,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Sport_1203
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Sport_1203,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis VerlagswesenDruck_1204
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.VerlagswesenDruck_1204,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 109; opens the 13 run of ten contiguous entries (1300 to 1309) plus 1398 and
        /// 1399.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis GesundheitBildungSozialwesen_1300
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.GesundheitBildungSozialwesen_1300,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis ErsatzschulenPrivat_1301
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.ErsatzschulenPrivat_1301,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis WissenschaftForschung_1302
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.WissenschaftForschung_1302,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Veterinaerwesen_1303
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Veterinaerwesen_1303,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis KrankenhaeuserPrivat_1304
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KrankenhaeuserPrivat_1304,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Sozialwesen_1305
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Sozialwesen_1305,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// KrankenhaeuserPrivat_1304 and KrankenhaeuserOefftl_1306 differ in the name ending as
        /// well as the suffix, and they are not adjacent in lookup order (positions 113 and 115).
        /// </summary>
        public static BT_EnumBerufsBrancheBasis KrankenhaeuserOefftl_1306
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KrankenhaeuserOefftl_1306,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis RehaeinrichtungenVorsorgeeinrichtungen_1307
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.RehaeinrichtungenVorsorgeeinrichtungen_1307,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Pflegeheime_1308
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Pflegeheime_1308,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Dentallabore_1309
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Dentallabore_1309,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Suffix jumps from 1309 to 1398. Position 119.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AndereBildung_1398
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereBildung_1398,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 120, last of the 13 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis AndereGesundheit_1399
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.AndereGesundheit_1399,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 121; opens the 1400 to 1412 run of 13 entries.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis OeffentlSektorOrganisationen_1400
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.OeffentlSektorOrganisationen_1400,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis StadtGemeindeKreisverwaltungen_1401
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.StadtGemeindeKreisverwaltungen_1401,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis SonstigeOrganisationen_1402
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.SonstigeOrganisationen_1402,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis EnergieWasserversorgung_1403
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.EnergieWasserversorgung_1403,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Entsorgung_1404
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Entsorgung_1404,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis GrundstuecksWohungswesen_1405
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.GrundstuecksWohungswesen_1405,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// This name carries digits before the underscore (Wohnungsbauunternehmen50). Any code that
        /// splits these names to reach the four-digit suffix has to take the part after the last
        /// underscore, not the first digits it meets.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Wohnungsbauunternehmen50_1406
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Wohnungsbauunternehmen50_1406,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis KirchlicheMildtaetige_1407
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.KirchlicheMildtaetige_1407,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Gewerkschaften_1408
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Gewerkschaften_1408,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Verbraucherschutzorganisationen_1409
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Verbraucherschutzorganisationen_1409,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis VerbaendeVereine_1410
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.VerbaendeVereine_1410,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis BotschaftenUndKonsulate_1411
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.BotschaftenUndKonsulate_1411,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 133 and the last 14 entry. A match reads 134 properties.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis PolizeiFeuerwehrBundeswehrTHW_1412
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.PolizeiFeuerwehrBundeswehrTHW_1412,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 134; opens the 1500 to 1504 run.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis SonstigeDienstleistungen_1500
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.SonstigeDienstleistungen_1500,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Immobilienvermittlung_1501
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Immobilienvermittlung_1501,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Immobilienverwaltung_1502
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Immobilienverwaltung_1502,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        public static BT_EnumBerufsBrancheBasis Leasingunternehmen_1503
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Leasingunternehmen_1503,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Position 138, the last contiguous suffix before the jump to 9900.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Sicherheitsgewerbe_1504
        {
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Sicherheitsgewerbe_1504,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        /// <summary>
        /// Last of the 139 items and last in GetEnumItem's test order. Its string is resolved only
        /// after 138 failed comparisons, so a hit reads 140 properties. Any item added after it
        /// must also get a check before the final throw in GetEnumItem; otherwise its string falls
        /// through to the exception.
        /// </summary>
        public static BT_EnumBerufsBrancheBasis Sonstige_9900
        {
            // Same allocation-per-read getter as the others. Being last adds no special role:
            // GetEnumItem has no default item and throws instead of falling back to this one.
            get
            {
                return new BT_EnumBerufsBrancheBasis()
                           {
                               Wert = BT_STE_BerufsBrancheBasis.Sonstige_9900,
                               EnumTyp = typeof(BT_STE_BerufsBrancheBasis)
                           };
            }
        }

        #endregion Enum lists

        #region Methods...

        /// <summary>
        /// Resolves a string to one of this class's items by linear search. Each check reads a
        /// property, converts its Wert with ToString and compares with the string == operator,
        /// which is ordinal and case-sensitive. The input is neither trimmed nor case-folded, so it
        /// must equal that string form exactly. The result is typed as the base BT_EnumItem, and
        /// callers that need BT_EnumBerufsBrancheBasis must cast. Each call does at most 139
        /// comparisons and keeps no cache. A property without a matching check here can never be
        /// returned from a string, so both lists must change together.
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Every comparison reads the property, building a throwaway object only to take its
            // Wert string; nothing is reused between comparisons or between calls. A null enumItem
            // compares unequal to each string here, provided each ToString gives a non-null
            // string, and so falls through to the throw.
            if (enumItem == AgrarRohstoffgewinnung_0100.Wert.ToString())
                return AgrarRohstoffgewinnung_0100;
            // On a hit the property is read a second time for the return, so the returned object
            // is not the one used in the comparison. For Bergbau_0101 that means three objects in
            // total.
            if (enumItem == Bergbau_0101.Wert.ToString())
                return Bergbau_0101;
            if (enumItem == Recycling_0102.Wert.ToString())
                return Recycling_0102;
            if (enumItem == FischereiFischzucht_0103.Wert.ToString())
                return FischereiFischzucht_0103;
            if (enumItem == Gartenbau_0104.Wert.ToString())
                return Gartenbau_0104;
            if (enumItem == LandUndForstwirtschaft_0105.Wert.ToString())
                return LandUndForstwirtschaft_0105;
            // Seventh check. A caller passing the string of
            // NaturstoffeChemieKonsumgueterproduktion_0200 gets an item whose Wert equals that
            // value, freshly built for this call.
            if (enumItem == NaturstoffeChemieKonsumgueterproduktion_0200.Wert.ToString())
                return NaturstoffeChemieKonsumgueterproduktion_0200;
            if (enumItem == ChemischeIndustrie_0201.Wert.ToString())
                return ChemischeIndustrie_0201;
            if (enumItem == Pharmaindustrie_0202.Wert.ToString())
                return Pharmaindustrie_0202;
            if (enumItem == Konsumgueterproduktion_0203.Wert.ToString())
                return Konsumgueterproduktion_0203;
            if (enumItem == Baustoffindustrie_0204.Wert.ToString())
                return Baustoffindustrie_0204;
            if (enumItem == Nahrungsmittelproduktion_0205.Wert.ToString())
                return Nahrungsmittelproduktion_0205;
            // Thirteenth check; a hit reads 14 properties.
            if (enumItem == MetallMaschinenbau_0300.Wert.ToString())
                return MetallMaschinenbau_0300;
            if (enumItem == Automobilindustrie_0301.Wert.ToString())
                return Automobilindustrie_0301;
            if (enumItem == Stahlindustrie_0302.Wert.ToString())
                return Stahlindustrie_0302;
            if (enumItem == Elektrotechnik_0303.Wert.ToString())
                return Elektrotechnik_0303;
            if (enumItem == Maschinenbau_0304.Wert.ToString())
                return Maschinenbau_0304;
            if (enumItem == Metallbau_0305.Wert.ToString())
                return Metallbau_0305;
            if (enumItem == Baumaschinenindustrie_0306.Wert.ToString())
                return Baumaschinenindustrie_0306;
            if (enumItem == HandelAuchKFZ_0400.Wert.ToString())
                return HandelAuchKFZ_0400;
            if (enumItem == Apotheken_0401.Wert.ToString())
                return Apotheken_0401;
            if (enumItem == Einzelhandel_0402.Wert.ToString())
                return Einzelhandel_0402;
            if (enumItem == Grosshandel_0403.Wert.ToString())
                return Grosshandel_0403;
            if (enumItem == Handelsvermittlung_0404.Wert.ToString())
                return Handelsvermittlung_0404;
            if (enumItem == KfzHandel_0405.Wert.ToString())
                return KfzHandel_0405;
            if (enumItem == Baustoffhandel_0406.Wert.ToString())
                return Baustoffhandel_0406;
            // Twenty-seventh check, the start of the 05 entries in test order.
            if (enumItem == BauHandwerkKFZ_0500.Wert.ToString())
                return BauHandwerkKFZ_0500;
            if (enumItem == Bauindustrie_0501.Wert.ToString())
                return Bauindustrie_0501;
            if (enumItem == Elektroinstallations_0502.Wert.ToString())
                return Elektroinstallations_0502;
            if (enumItem == FliesenlegerHandwerk_0503.Wert.ToString())
                return FliesenlegerHandwerk_0503;
            if (enumItem == MalerHandwerk_0504.Wert.ToString())
                return MalerHandwerk_0504;
            if (enumItem == RaumausstatterHandwerk_0505.Wert.ToString())
                return RaumausstatterHandwerk_0505;
            if (enumItem == SchlosserHandwerk_0506.Wert.ToString())
                return SchlosserHandwerk_0506;
            if (enumItem == SHKBetrieb_0507.Wert.ToString())
                return SHKBetrieb_0507;
            if (enumItem == TischlerHandwerk_0508.Wert.ToString())
                return TischlerHandwerk_0508;
            if (enumItem == KfzHandwerk_0509.Wert.ToString())
                return KfzHandwerk_0509;
            if (enumItem == BaumaschinenVermietungVerkauf_0510.Wert.ToString())
                return BaumaschinenVermietungVerkauf_0510;
            // Checks continue straight from the 0510 entry to 0597. The lookup has no numeric
            // range logic, so the gap needs no handling here.
            if (enumItem == AndereBauhandwerk_0597.Wert.ToString())
                return AndereBauhandwerk_0597;
            if (enumItem == AndereBaugewerbe_0598.Wert.ToString())
                return AndereBaugewerbe_0598;
            if (enumItem == AndereHandwerk_0599.Wert.ToString())
                return AndereHandwerk_0599;
            // Forty-first check. From here to the 0620 check, hits cost 42 to 62 property reads.
            if (enumItem == FreieBerufe_0600.Wert.ToString())
                return FreieBerufe_0600;
            if (enumItem == ArchitektenArchitekturbuero_0601.Wert.ToString())
                return ArchitektenArchitekturbuero_0601;
            if (enumItem == AerzteUndSonstigeHeilberufe_0602.Wert.ToString())
                return AerzteUndSonstigeHeilberufe_0602;
            if (enumItem == Bauingenieure_0603.Wert.ToString())
                return Bauingenieure_0603;
            if (enumItem == FahrlehrerFahrschulen_0604.Wert.ToString())
                return FahrlehrerFahrschulen_0604;
            if (enumItem == GartenUndLandschaftsarchitekten_0605.Wert.ToString())
                return GartenUndLandschaftsarchitekten_0605;
            if (enumItem == IngenieurbueroMitAmtlich_0606.Wert.ToString())
                return IngenieurbueroMitAmtlich_0606;
            if (enumItem == Ingenieure_0607.Wert.ToString())
                return Ingenieure_0607;
            if (enumItem == Innenarchitekten_0608.Wert.ToString())
                return Innenarchitekten_0608;
            if (enumItem == Krankengymnastiker_0609.Wert.ToString())
                return Krankengymnastiker_0609;
            if (enumItem == NotareNotariat_0610.Wert.ToString())
                return NotareNotariat_0610;
            if (enumItem == Paedagogen_0611.Wert.ToString())
                return Paedagogen_0611;
            if (enumItem == RechtsanwaelteRechtsanwaltkanzleien_0612.Wert.ToString())
                return RechtsanwaelteRechtsanwaltkanzleien_0612;
            if (enumItem == Rechtsberater_0613.Wert.ToString())
                return Rechtsberater_0613;
            if (enumItem == Richter_0614.Wert.ToString())
                return Richter_0614;
            if (enumItem == Sachverstaendigen_0615.Wert.ToString())
                return Sachverstaendigen_0615;
            if (enumItem == Steuerberater_0616.Wert.ToString())
                return Steuerberater_0616;
            if (enumItem == Tiermediziner_0617.Wert.ToString())
                return Tiermediziner_0617;
            if (enumItem == UnternehmensberaterMtgl_0618.Wert.ToString())
                return UnternehmensberaterMtgl_0618;
            if (enumItem == Wirtschaftspruefer_0619.Wert.ToString())
                return Wirtschaftspruefer_0619;
            if (enumItem == Zahnaerzte_0620.Wert.ToString())
                return Zahnaerzte_0620;
            // Sixty-second check. Worked trace for the string of BankKreditgewerbeUnd_0700: 61
            // earlier comparisons fail, this one succeeds, and the return reads the property once
            // more, 63 allocations.
            if (enumItem == BankKreditgewerbeUnd_0700.Wert.ToString())
                return BankKreditgewerbeUnd_0700;
            if (enumItem == Banken_0701.Wert.ToString())
                return Banken_0701;
            if (enumItem == Baufinanzierungsberatung_0702.Wert.ToString())
                return Baufinanzierungsberatung_0702;
            if (enumItem == BausparkassenNichtOefftl_0703.Wert.ToString())
                return BausparkassenNichtOefftl_0703;
            if (enumItem == BausparkassenOefftl_0704.Wert.ToString())
                return BausparkassenOefftl_0704;
            if (enumItem == Finanzberatung_0705.Wert.ToString())
                return Finanzberatung_0705;
            if (enumItem == Investmentgesellschaften_0706.Wert.ToString())
                return Investmentgesellschaften_0706;
            if (enumItem == Kreditinstitute_0707.Wert.ToString())
                return Kreditinstitute_0707;
            if (enumItem == OeffentlicheFinanzdienstleistungsunternehmen_0708.Wert.ToString())
                return OeffentlicheFinanzdienstleistungsunternehmen_0708;
            if (enumItem == Sparkassen_0709.Wert.ToString())
                return Sparkassen_0709;
            // Tests Vertriebsorganisationen_0710, not the _0805 entry further down. Each same-stem
            // entry has its own check, and none shadows another because their strings differ.
            if (enumItem == Vertriebsorganisationen_0710.Wert.ToString())
                return Vertriebsorganisationen_0710;
            if (enumItem == AngeschlosseneUnternehmen_0711.Wert.ToString())
                return AngeschlosseneUnternehmen_0711;
            if (enumItem == MaklerVonFinanzdienstleistungen_0712.Wert.ToString())
                return MaklerVonFinanzdienstleistungen_0712;
            if (enumItem == VersicherungsgewerbeUnd_0800.Wert.ToString())
                return VersicherungsgewerbeUnd_0800;
            // The two Versicherungsgesellschaften checks sit one after the other. Each compares
            // against its own suffixed property, so each string resolves to exactly one of them.
            if (enumItem == Versicherungsgesellschaften_0801.Wert.ToString())
                return Versicherungsgesellschaften_0801;
            if (enumItem == Versicherungsgesellschaften_0802.Wert.ToString())
                return Versicherungsgesellschaften_0802;
            if (enumItem == KrankenUndErsatzkassen_0803.Wert.ToString())
                return KrankenUndErsatzkassen_0803;
            if (enumItem == AngeschlosseneUnternehmen_0804.Wert.ToString())
                return AngeschlosseneUnternehmen_0804;
            if (enumItem == Vertriebsorganisationen_0805.Wert.ToString())
                return Vertriebsorganisationen_0805;
            if (enumItem == Versicherungsagentur_0806.Wert.ToString())
                return Versicherungsagentur_0806;
            if (enumItem == Versicherungsmakler_0807.Wert.ToString())
                return Versicherungsmakler_0807;
            // Eighty-third check; a hit reads 84 properties.
            if (enumItem == Gastgewerbe_0900.Wert.ToString())
                return Gastgewerbe_0900;
            if (enumItem == Gastronomie_0901.Wert.ToString())
                return Gastronomie_0901;
            if (enumItem == Hotel_0902.Wert.ToString())
                return Hotel_0902;
            if (enumItem == ITTelekommunikation_1000.Wert.ToString())
                return ITTelekommunikation_1000;
            if (enumItem == ITDatenverarbeitung_1001.Wert.ToString())
                return ITDatenverarbeitung_1001;
            if (enumItem == Telekommunikation_1002.Wert.ToString())
                return Telekommunikation_1002;
            if (enumItem == Nachrichtenuebermittlung_1003.Wert.ToString())
                return Nachrichtenuebermittlung_1003;
            if (enumItem == VerkehrTransportTouristik_1100.Wert.ToString())
                return VerkehrTransportTouristik_1100;
            if (enumItem == Logistik_1101.Wert.ToString())
                return Logistik_1101;
            // OeffentlicherPersonenverkehr_1102 is tested here and _1103 next. As with the other
            // same-stem pairs, suffix-specific properties keep the two results apart.
            if (enumItem == OeffentlicherPersonenverkehr_1102.Wert.ToString())
                return OeffentlicherPersonenverkehr_1102;
            if (enumItem == OeffentlicherPersonenverkehr_1103.Wert.ToString())
                return OeffentlicherPersonenverkehr_1103;
            // VerkehrsbetriebeOefftl_1104 is tested before _1105; a hit on either costs 95 or 96
            // reads.
            if (enumItem == VerkehrsbetriebeOefftl_1104.Wert.ToString())
                return VerkehrsbetriebeOefftl_1104;
            if (enumItem == VerkehrsbetriebeOefftl_1105.Wert.ToString())
                return VerkehrsbetriebeOefftl_1105;
            if (enumItem == Touristik_1106.Wert.ToString())
                return Touristik_1106;
            if (enumItem == SpeditionFrachtfuehrer_1107.Wert.ToString())
                return SpeditionFrachtfuehrer_1107;
            if (enumItem == Selbstfahrervermietunternehmen_1108.Wert.ToString())
                return Selbstfahrervermietunternehmen_1108;
            if (enumItem == Werttransporte_1109.Wert.ToString())
                return Werttransporte_1109;
            if (enumItem == Bahn_1110.Wert.ToString())
                return Bahn_1110;
            if (enumItem == Post_1111.Wert.ToString())
                return Post_1111;
            if (enumItem == AndereVerkehr_1198.Wert.ToString())
                return AndereVerkehr_1198;
            if (enumItem == AndereTransport_1199.Wert.ToString())
                return AndereTransport_1199;
            // One hundred and fourth check.
            if (enumItem == MedienKulturSport_1200.Wert.ToString())
                return MedienKulturSport_1200;
            if (enumItem == Medien_1201.Wert.ToString())
                return Medien_1201;
            if (enumItem == KulturUnterhaltung_1202.Wert.ToString())
                return KulturUnterhaltung_1202;
            if (enumItem == Sport_1203.Wert.ToString())
                return Sport_1203;
            if (enumItem == VerlagswesenDruck_1204.Wert.ToString())
                return VerlagswesenDruck_1204;
            // One hundred and ninth check.
            if (enumItem == GesundheitBildungSozialwesen_1300.Wert.ToString())
                return GesundheitBildungSozialwesen_1300;
            if (enumItem == ErsatzschulenPrivat_1301.Wert.ToString())
                return ErsatzschulenPrivat_1301;
            if (enumItem == WissenschaftForschung_1302.Wert.ToString())
                return WissenschaftForschung_1302;
            if (enumItem == Veterinaerwesen_1303.Wert.ToString())
                return Veterinaerwesen_1303;
            if (enumItem == KrankenhaeuserPrivat_1304.Wert.ToString())
                return KrankenhaeuserPrivat_1304;
            if (enumItem == Sozialwesen_1305.Wert.ToString())
                return Sozialwesen_1305;
            if (enumItem == KrankenhaeuserOefftl_1306.Wert.ToString())
                return KrankenhaeuserOefftl_1306;
            if (enumItem == RehaeinrichtungenVorsorgeeinrichtungen_1307.Wert.ToString())
                return RehaeinrichtungenVorsorgeeinrichtungen_1307;
            if (enumItem == Pflegeheime_1308.Wert.ToString())
                return Pflegeheime_1308;
            if (enumItem == Dentallabore_1309.Wert.ToString())
                return Dentallabore_1309;
            if (enumItem == AndereBildung_1398.Wert.ToString())
                return AndereBildung_1398;
            if (enumItem == AndereGesundheit_1399.Wert.ToString())
                return AndereGesundheit_1399;
            // One hundred and twenty-first check; it opens the 14 entries in test order.
            if (enumItem == OeffentlSektorOrganisationen_1400.Wert.ToString())
                return OeffentlSektorOrganisationen_1400;
            if (enumItem == StadtGemeindeKreisverwaltungen_1401.Wert.ToString())
                return StadtGemeindeKreisverwaltungen_1401;
            if (enumItem == SonstigeOrganisationen_1402.Wert.ToString())
                return SonstigeOrganisationen_1402;
            if (enumItem == EnergieWasserversorgung_1403.Wert.ToString())
                return EnergieWasserversorgung_1403;
            if (enumItem == Entsorgung_1404.Wert.ToString())
                return Entsorgung_1404;
            if (enumItem == GrundstuecksWohungswesen_1405.Wert.ToString())
                return GrundstuecksWohungswesen_1405;
            // The string compared is the Wert string of Wohnungsbauunternehmen50_1406, not the
            // property name itself, so only the string form that the BT_STE_BerufsBrancheBasis
            // value yields will match.
            if (enumItem == Wohnungsbauunternehmen50_1406.Wert.ToString())
                return Wohnungsbauunternehmen50_1406;
            if (enumItem == KirchlicheMildtaetige_1407.Wert.ToString())
                return KirchlicheMildtaetige_1407;
            if (enumItem == Gewerkschaften_1408.Wert.ToString())
                return Gewerkschaften_1408;
            if (enumItem == Verbraucherschutzorganisationen_1409.Wert.ToString())
                return Verbraucherschutzorganisationen_1409;
            if (enumItem == VerbaendeVereine_1410.Wert.ToString())
                return VerbaendeVereine_1410;
            if (enumItem == BotschaftenUndKonsulate_1411.Wert.ToString())
                return BotschaftenUndKonsulate_1411;
            if (enumItem == PolizeiFeuerwehrBundeswehrTHW_1412.Wert.ToString())
                return PolizeiFeuerwehrBundeswehrTHW_1412;
            // One hundred and thirty-fourth check; five checks remain before the throw.
            if (enumItem == SonstigeDienstleistungen_1500.Wert.ToString())
                return SonstigeDienstleistungen_1500;
            if (enumItem == Immobilienvermittlung_1501.Wert.ToString())
                return Immobilienvermittlung_1501;
            if (enumItem == Immobilienverwaltung_1502.Wert.ToString())
                return Immobilienverwaltung_1502;
            if (enumItem == Leasingunternehmen_1503.Wert.ToString())
                return Leasingunternehmen_1503;
            if (enumItem == Sicherheitsgewerbe_1504.Wert.ToString())
                return Sicherheitsgewerbe_1504;
            // Final check. After it the method cannot return normally: an unmatched string has by
            // now read all 139 properties and goes to the exception below.
            if (enumItem == Sonstige_9900.Wert.ToString())
                return Sonstige_9900;
            
            // The error message is built only after every check has failed. string.Format places
            // enumItem into the EnummemberNichtGefunden resource text; a null enumItem is
            // formatted as an empty string there, so the message is still built. The message kind
            // is BT_ST_Meldungsart.Fehler, and the factory is reached through BT_Singleton rather
            // than created here.
            var meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem));
            // The method has no null or default result. Callers that may pass strings outside the
            // 139 known ones must catch BT_Exception, which carries the message built above.
            throw new BT_Exception(meldung);
        }

        #endregion
    }

    #endregion
}
