/*
 * Maps each entry of a catalogue to an enum member whose name ends in a three-digit code and whose
 * EnumMember attribute carries the same code as text, from 001 to 440 and then 999 for the last
 * member. The type is marked for both the data-contract serializer and the XML serializer, and the
 * two write different text for one value: the code string for the first, the member name for the
 * second. No member has an explicit number, so each integer is its declaration position, 0 to 440,
 * and never the code itself. Members are declared in code order, which keeps integer comparisons
 * in step with the codes.
 */
namespace SYRIVO.Net.DM.Bipro.Kataloge {
    /// <summary>
    /// XmlType gives the schema name ST_KatalogHunderasse and its namespace only to the XML
    /// serializer. DataContract sets neither Name nor Namespace, so the data-contract serializer
    /// uses the CLR name BT_ST_KatalogHunderasse in the default namespace derived from the CLR
    /// namespace. A schema or peer that expects one of these names will not match output from the
    /// other serializer. Binary serialization, enabled by Serializable, records the integer, not
    /// the name or the code.
    /// </summary>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ST_KatalogHunderasse", Namespace="http://www.bipro.net/namespace/kataloge")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public enum BT_ST_KatalogHunderasse {
        
        /// <summary>
        /// Holds integer 0, which is also the enum's default. A field of this type that is never
        /// assigned, or default(BT_ST_KatalogHunderasse), reads as Afghane_001 and is written as
        /// 001 by the data-contract serializer. An unset value cannot be told apart from this entry
        /// unless the field holding it is nullable.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="001")]
        Afghane_001,
        
        /// <summary>
        /// Enum.Parse and Enum.TryParse read any string that starts with a digit as a number, not
        /// as a name or an EnumMember value. Parsing the wire code "001" therefore gives integer 1,
        /// which is this member, not Afghane_001, and "002" gives AkitaInu_003. Codes must be
        /// resolved through the EnumMember attribute or the name suffix.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="002")]
        Aidi_002,
        
        /// <summary>
        /// Up to code 440 the integer is the code minus one: 003 becomes 2 here, and 440 becomes
        /// 439. The relation holds only while no member is inserted, removed or moved above a given
        /// entry, since each integer is counted from the top of the list.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="003")]
        AkitaInu_003,
        
        /// <summary>
        /// ToString, Enum.GetName and string interpolation give the member name, here Alano_004,
        /// and never 004. Only reflection over the field's EnumMemberAttribute, or the
        /// data-contract serializer, yields the code text. Display or logging code that needs the
        /// code has to take one of those paths.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="004")]
        Alano_004,
        
        /// <summary>
        /// The data-contract serializer writes this value as the text 005 and reads 005 back to
        /// AlaskanMalamute_005. Text that matches no EnumMember value exactly, such as 441 or an
        /// unpadded 5, is rejected with a SerializationException rather than mapped to a member, so
        /// peers must send all three digits.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="005")]
        AlaskanMalamute_005,
        
        /// <summary>
        /// The XML serializer sees no XmlEnum attribute, so it writes this value as
        /// AngloFrancaisDePetite_006 and accepts only that name when reading. XML produced by one
        /// serializer therefore cannot be read by the other, even though both are configured on
        /// this one type.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="006")]
        AngloFrancaisDePetite_006,
        
        /// <summary>
        /// Relational operators and the default comparer work on integers, and because declaration
        /// follows code order they agree with the codes. Ariegeois_007 (6) is less than
        /// AustralianCattleDog_008 (7), just as 007 precedes 008. Sorting a list of values thus
        /// yields code order.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="007")]
        Ariegeois_007,
        
        /// <summary>
        /// There is no Flags attribute, so each value stands for one entry. Combining values with |
        /// still compiles and can land on an unrelated member: Aidi_002 (1) | AkitaInu_003 (2) is
        /// 3, which is Alano_004.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="008")]
        AustralianCattleDog_008,
        
        /// <summary>
        /// Enum.GetValues returns 441 values in ascending integer order, which here is both
        /// declaration and code order, from Afghane_001 through SonstigerHund_999. A list filled
        /// from it shows entries by code, not alphabetically.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="009")]
        AustralianKelpie_009,
        
        /// <summary>
        /// Turning a code into a value with int.Parse(code) - 1 and a cast works for 001 to 440:
        /// 010 gives 9, which is AustralianShepherd_010. It does not work for 999, which gives 998,
        /// an integer no member has, because the last member's integer is 440.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="010")]
        AustralianShepherd_010,
        
        /// <summary>
        /// Casting an int to this type never checks it, so (BT_ST_KatalogHunderasse)10 is
        /// Azawakh_011 and (BT_ST_KatalogHunderasse)500 is a value with no member. Enum.IsDefined
        /// returns true for 0 to 440 and false for anything else, including 999.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="011")]
        Azawakh_011,
        
        /// <summary>
        /// Renaming a member changes what the XML serializer writes and reads and what ToString
        /// returns, but not the data-contract output, which comes from Value. Existing
        /// XML-serializer data holding an old name such as Bandog_012 would then fail to load.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="012")]
        Bandog_012,
        
        /// <summary>
        /// Changing a Value affects only the data-contract form: a peer still sending the old text
        /// is rejected, while XML-serializer output, ToString and the integer stay as they were.
        /// Code that reads the code from the name suffix would then disagree with the wire text.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="013")]
        Barbet_013,
        
        /// <summary>
        /// Each Value has to be unique. The data-contract serializer refuses a contract in which
        /// two members share one, and two members with one code could not be told apart on the
        /// wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="014")]
        BaerenhundKarelischer_014,
        
        /// <summary>
        /// Inserting a member anywhere shifts the integers of every member after it by one, so
        /// adding one above Barzoi_015 would move it from 14 to 15. Data-contract XML keeps its
        /// meaning because it carries codes, but stored integers and binary-serialized values would
        /// then point at the neighbouring entry.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="015")]
        Barzoi_015,
        
        /// <summary>
        /// The underlying type is int, so any int fits the cast, and the 441 members use only 0 to
        /// 440 of that range.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="016")]
        Basenji_016,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="017")]
        BassetArtesienNormand_017,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="018")]
        BassetBleuDeGascogne_018,
        
        /// <summary>
        /// To get the code from a value without reflection, take the text after the last underscore
        /// of ToString(): BassetDArtois_019 gives 019. Splitting at the first underscore works here
        /// but not for every member, as names with an inner underscore further down show.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="019")]
        BassetDArtois_019,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="020")]
        BassetFauveDeBretagne_020,
        
        /// <summary>
        /// Enum.Parse accepts a member name, so "Beagle_021" gives integer 20. "Beagle" alone makes
        /// Parse throw ArgumentException and TryParse return false, because the code suffix is part
        /// of every name.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="021")]
        Beagle_021,
        
        /// <summary>
        /// Its name begins with the whole name part of Beagle_021, so StartsWith("Beagle") on names
        /// matches both 021 and 022. Matching on the full name or the code is needed to pick one.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="022")]
        BeagleHarrier_022,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="023")]
        Beauceron_023,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="024")]
        Bergamasker_024,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="025")]
        BergerDeBrie_025,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="026")]
        BergerDesPyrenees_026,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="027")]
        BergerPicard_027,
        
        /// <summary>
        /// Name parsing is case-sensitive by default: "bernhardiner_028" is accepted only by the
        /// Parse or TryParse overloads with ignoreCase set to true. The data-contract form 028 has
        /// no letters and no case issue.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="028")]
        Bernhardiner_028,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="029")]
        BichonAPoilFrise_029,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="030")]
        BichonHavanais_030,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="031")]
        Billy_031,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="032")]
        Bluthund_032,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="033")]
        Bobtail_033,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="034")]
        BoehmischerRauhbart_034,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="035")]
        Boulogneser_035,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="036")]
        BouvierDesFlandres_036,
        
        /// <summary>
        /// Boxer_037 and DeutscherBoxer_102 are distinct members with codes 037 and 102 and
        /// integers 36 and 101. A case-sensitive search for Boxer in the names finds both.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="037")]
        Boxer_037,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="038")]
        BraccoItaliano_038,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="039")]
        BrackeAlpenlaendische_039,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="040")]
        BrackeBalkanBracke_040,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="041")]
        BrackeBrandlbracke_041,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="042")]
        BrackeDeutscheBracke_042,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="043")]
        BrackeFinnenbracke_043,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="044")]
        BrackeHygenbracke_044,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="045")]
        BrackeJugoslawische_045,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="046")]
        BrackeKurzhaarigeIstrianer_046,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="047")]
        BrackePolnischeBracke_047,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="048")]
        BrackeRauhhaarigeIstrianer_048,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="049")]
        BrackeSauerlaenderDachsbracke_049,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="050")]
        BrackeSavetalBracke_050,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="051")]
        BrackeSchwedischeDachsbracke_051,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="052")]
        BrackeSiebenbuergerBracke_052,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="053")]
        BrackeSlowakischeSchwarzwildbracke_053,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="054")]
        BrackeSteirischeRauhaarige_054,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="055")]
        BrackeTirolerBracke_055,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="056")]
        BrackeWestfaelische_056,
        
        /// <summary>
        /// This name holds an underscore before the code, so splitting ToString() at the first
        /// underscore gives "Auverne_057" instead of "057". Only the part after the last underscore
        /// is the code, and the same holds for BraqueBraqueDeL_Ariège_058.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="057")]
        BraqueBraqueD_Auverne_057,
        
        /// <summary>
        /// The identifier contains a non-ASCII letter, which C# allows. The XML serializer writes
        /// it unchanged as element text, so readers must decode the XML with its declared encoding,
        /// while the data-contract form 058 is plain digits.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="058")]
        BraqueBraqueDeL_Ariège_058,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="059")]
        BraqueBraqueDuBourbonnais_059,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="060")]
        BraqueBraqueDupuy_060,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="061")]
        BraqueBraqueFrancais_061,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="062")]
        BraqueBraqueSaintGermain_062,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="063")]
        Briard_063,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="064")]
        Broholmer_064,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="065")]
        BrunoDuJura_065,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="066")]
        BuhundNorwegischerBuhund_066,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="067")]
        BulldogAmericanBulldog_067,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="068")]
        Bulldog_068,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="069")]
        BulldoggeAzorenBulldogge_069,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="070")]
        BulldoggeEnglische_070,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="071")]
        BulldoggeFranzoesische_071,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="072")]
        Bullmastiff_072,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="073")]
        CaCaDeBestiar_073,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="074")]
        CaCaDeBou_074,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="075")]
        CaneCaneCorso_075,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="076")]
        CaneCaneDaPastoreMaremmano_076,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="077")]
        CaoCaoDaSerraDaEstrela_077,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="078")]
        CaoCaoDaSerraDeAires_078,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="079")]
        CaoCaoDeAguaPortugues_079,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="080")]
        CaoCaoDeCastroLaboreiro_080,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="081")]
        CeskyFousek_081,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="082")]
        ChienChienDeBergerDe_082,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="083")]
        ChienChienDeSaintHubert_083,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="084")]
        Chihuahua_084,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="085")]
        ChinchaBull_085,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="086")]
        ChineseCrestedDog_086,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="087")]
        ChinesischerFaltenhund_087,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="088")]
        ChinesischerHaarloser_088,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="089")]
        ChowChow_089,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="090")]
        CobanKoepegi_090,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="091")]
        CollieBeardedCollie_091,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="092")]
        CollieBorderCollie_092,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="093")]
        Collie_093,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="094")]
        CotonDeTulear_094,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="095")]
        Dachshund_095,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="096")]
        Dackel_096,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="097")]
        Dalmatiner_097,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="098")]
        DeutschDrahthaar_098,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="099")]
        DeutschKurzhaar_099,
        
        /// <summary>
        /// All Values are exactly three characters, so ordinal string comparison of codes agrees
        /// with numeric order: "099" is less than "100". Unpadded text would not, since "99"
        /// compares greater than "100".
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="100")]
        DeutschLanghaar_100,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="101")]
        DeutschStichelhaar_101,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="102")]
        DeutscherBoxer_102,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="103")]
        DeutscherWachtelhund_103,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="104")]
        DoKhyi_104,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="105")]
        Dobermann_105,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="106")]
        DoggeBordeauxDogge_106,
        
        /// <summary>
        /// Members are declared by code, not by name, so Niederlaufhund_107 sits among the Dogge
        /// entries. Sorting values by ToString() moves it among the N names, while sorting by value
        /// keeps it at integer 106, code 107.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="107")]
        Niederlaufhund_107,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="108")]
        DoggeBrasilianischeDogge_108,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="109")]
        DoggeDaenischeDogge_109,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="110")]
        DoggeDeutscheDogge_110,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="111")]
        DoggeEnglischeDogge_111,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="112")]
        DoggeItalienischeDogge_112,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="113")]
        DoggeSpanischeDogge_113,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="114")]
        DoggeTibetDogge_114,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="115")]
        DogoDogoArgentino_115,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="116")]
        DogoDogoCanario_116,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="117")]
        DogoDogoMallorquin_117,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="118")]
        DrentschePatijshond_118,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="119")]
        Drever_119,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="120")]
        Dunker_120,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="121")]
        ElchhundGrosserSchwedischer_121,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="122")]
        ElchhundNorwegischer_122,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="123")]
        EnglischerPointer_123,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="124")]
        EpagneulBleuDePicardie_124,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="125")]
        EpagneulBreton_125,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="126")]
        EpagneulDePontAudemer_126,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="127")]
        EpagneulFrancais_127,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="128")]
        EpagneulNainContinental_128,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="129")]
        EpagneulPicard_129,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="130")]
        ErdelyiKopo_130,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="131")]
        Eurasier_131,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="132")]
        FilaBrasileiro_132,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="133")]
        FinskSpets_133,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="134")]
        FinskStoevare_134,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="135")]
        FoxhoundAmerikanischer_135,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="136")]
        Foxhound_136,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="137")]
        FrancaisBlancEtNoir_137,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="138")]
        FrancaisBlancEtOrange_138,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="139")]
        FrancaisTricolor_139,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="140")]
        GalgoEspanol_140,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="141")]
        GammelDanskHønsehund_141,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="142")]
        GebirgslaufhundJugoslawischer_142,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="143")]
        Gebirgsschweisshund_143,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="144")]
        GonicBalkanskiGonic_144,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="145")]
        GonicIstarskiOstrodlaki_145,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="146")]
        GonicJugoslavenskiGonic_146,
        
        /// <summary>
        /// Shares its name part with GonicJugoslavenskiGonic_146, and only the suffix differs. The
        /// two are separate members with codes 146 and 147 and integers 145 and 146. Any label
        /// built by cutting off the code shows the same text for both.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="147")]
        GonicJugoslavenskiGonic_147,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="148")]
        GrandAngloFrancais_148,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="149")]
        GrandBleuDeGascogne_149,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="150")]
        GrandGasconSaintongeois_150,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="151")]
        Greyhound_151,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="152")]
        GriechischerSpuerhund_152,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="153")]
        GriffonBelgischerGriffon_153,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="154")]
        GriffonBriquetGriffon_154,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="155")]
        GriffonBruesselerGriffon_155,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="156")]
        GriffonGrandBasset_156,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="157")]
        GriffonGrandGriffon_157,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="158")]
        GriffonGriffonAPoil_158,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="159")]
        GriffonGriffonBelge_159,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="160")]
        GriffonGriffonBruxellois_160,
        
        /// <summary>
        /// Parsing this name needs the exact letter À. Input with a plain A in its place matches no
        /// member, so Enum.Parse throws and TryParse returns false.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="161")]
        GriffonGriffonDArretÀDur_161,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="162")]
        GriffonGriffonFauveDe_162,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="163")]
        GriffonGriffonNivernais_163,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="164")]
        GriffonKorthalsGriffon_164,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="165")]
        GriffonPetitBasset_165,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="166")]
        Groenendael_166,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="167")]
        Groenlandshund_167,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="168")]
        Haldenstoever_168,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="169")]
        HamiltonStoevare_169,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="170")]
        Harrier_170,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="171")]
        Havaneser_171,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="172")]
        Heidewachtel_172,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="173")]
        HellenikosIchnilatis_173,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="174")]
        HirtenhundAnatolischer_174,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="175")]
        Hokkaido_175,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="176")]
        HollaendischerRattler_176,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="177")]
        HollandseSmoushond_177,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="178")]
        HoundBassetHound_178,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="179")]
        HoundBlackAndTanCoonhound_179,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="180")]
        HoundBloodhound_180,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="181")]
        HoundIrishWolfhound_181,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="182")]
        HoundNorwegianHound_182,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="183")]
        HoundOtterhound_183,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="184")]
        HoundPharaohHound_184,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="185")]
        HoundSaarloosWolfhound_185,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="186")]
        Hovawart_186,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="187")]
        HrvatskiOvcar_187,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="188")]
        HuehnerhundAltdaenischer_188,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="189")]
        HuehnerhundBurgosHuehnerhund_189,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="190")]
        HuehnerhundPortugiesischer_190,
        
        /// <summary>
        /// Husky_191 and SiberianHusky_338 are separate members. Contains("Husky") on names finds
        /// both, with integers 190 and 337.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="191")]
        Husky_191,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="192")]
        Hygenhund_192,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="193")]
        Islandhund_193,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="194")]
        ItalienischesWindspiel_194,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="195")]
        Jaemthund_195,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="196")]
        Jaemtlaender_196,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="197")]
        JapanChin_197,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="198")]
        KaiInu_198,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="199")]
        KanaanHund_199,
        
        /// <summary>
        /// A table indexed by (int)value needs 441 slots and holds this member at slot 199. One
        /// indexed by the numeric code would need 1000 slots, because the last member's code is 999
        /// while its integer is 440.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="200")]
        Kangal_200,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="201")]
        KelbTalFenek_201,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="202")]
        KishuInu_202,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="203")]
        KleinerBrabanter_203,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="204")]
        KleinerMuensterlaender_204,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="205")]
        Komondor_205,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="206")]
        Kuvasz_206,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="207")]
        Laekenois_207,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="208")]
        Lagotto_208,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="209")]
        Landseer_209,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="210")]
        Lapinporokoira_210,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="211")]
        LapphundFinnischer_211,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="212")]
        LapphundSchwedischer_212,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="213")]
        LapphundSvenskLapphund_213,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="214")]
        LapplaendskeSpets_214,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="215")]
        LapplaenderRentierhund_215,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="216")]
        LaufhundBalearenLaufhund_216,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="217")]
        LaufhundBernerLaufhund_217,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="218")]
        LaufhundItalienischer_218,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="219")]
        LaufhundLuzernerLaufhund_219,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="220")]
        LaufhundSchweizerLaufhund_220,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="221")]
        LaufhundSchwyzerLaufhund_221,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="222")]
        Leonberger_222,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="223")]
        LhasaApso_223,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="224")]
        Loewchen_224,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="225")]
        LundehundNorwegischer_225,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="226")]
        MagyarAgar_226,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="227")]
        MagyarVizsla_227,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="228")]
        Malinois_228,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="229")]
        Malteser_229,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="230")]
        Mastiff_230,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="231")]
        MastinDeLosPirineos_231,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="232")]
        MastinEspanol_232,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="233")]
        MastinoNapoletano_233,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="234")]
        Molosser_234,
        
        /// <summary>
        /// Any int can be cast into this type, so a switch that lists all 441 members can still
        /// receive values such as -1 or 441. A default branch is the only place those values
        /// arrive.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="235")]
        Mops_235,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="236")]
        Mudi_236,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="237")]
        NackthundMexikanischer_237,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="238")]
        NackthundPeruanischer_238,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="239")]
        Napoletano_239,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="240")]
        Neufundlaender_240,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="241")]
        NiederlaendischerKooikerhondje_241,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="242")]
        NiederlaufhundSchweizer_242,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="243")]
        NihonSupittsu_243,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="244")]
        NihonTeria_244,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="245")]
        NorbottenSpets_245,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="246")]
        Otterhund_246,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="247")]
        Owtscharka_247,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="248")]
        PalasthundPekingPalasthund_248,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="249")]
        Papillon_249,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="250")]
        Pekinese_250,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="251")]
        PerdigueiroPortugues_251,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="252")]
        PerdiguereDeBurgos_252,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="253")]
        PerroPerroDeAguaEspanol_253,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="254")]
        PerroPerroDePastor_254,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="255")]
        PerroPerroDePresaCanario_255,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="256")]
        PerroPerroDePresaMallorquin_256,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="257")]
        PerroPerroSinPeloDelPeru_257,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="258")]
        PetitBleuDeGascogne_258,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="259")]
        PetitBrabancon_259,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="260")]
        PetitChienLion_260,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="261")]
        PetitGasconSaintongeois_261,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="262")]
        Phalene_262,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="263")]
        Pharaonenhund_263,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="264")]
        Picard_264,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="265")]
        PinscherAffenpinscher_265,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="266")]
        PinscherDeutscherPinscher_266,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="267")]
        PinscherOesterreichischer_267,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="268")]
        PinscherZwergpinscher_268,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="269")]
        Pitbull_269,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="270")]
        PodencoCanario_270,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="271")]
        PodencoIbicenco_271,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="272")]
        PodengoPortugues_272,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="273")]
        Podhalaner_273,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="274")]
        Poitevin_274,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="275")]
        PolnischerNiederungshuetehund_275,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="276")]
        PolskiOwczarekNizinny_276,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="277")]
        PolskiOwczarekPodhalanski_277,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="278")]
        Porcelaine_278,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="279")]
        PudelNiederlaendischer_279,
        
        /// <summary>
        /// Because Enum.Parse reads digits as a number, Enum.Parse("280") gives integer 280, which
        /// is PudelPudelpointer_281, not Pudel_280, whose integer is 279. The same off-by-one
        /// appears for every code from 001 to 440.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="280")]
        Pudel_280,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="281")]
        PudelPudelpointer_281,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="282")]
        Puli_282,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="283")]
        Pumi_283,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="284")]
        Pyrenaeenberghund_284,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="285")]
        Pyrenaeenhund_285,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="286")]
        RafeiroDoAlentejo_286,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="287")]
        Rebhuhnhund_287,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="288")]
        RetrieverChesapeakeBay_288,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="289")]
        RetrieverCurlyCoated_289,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="290")]
        RetrieverFlatCoated_290,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="291")]
        RetrieverGoldenRetriever_291,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="292")]
        RetrieverLabradorRetriever_292,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="293")]
        RetrieverNovaScotiaDuck_293,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="294")]
        RidgebackRhodesian_294,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="295")]
        Rottweiler_295,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="296")]
        EuroRussischpaeischer_296,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="297")]
        SabuesoEspanol_297,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="298")]
        Saluki_298,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="299")]
        Samojede_299,
        
        /// <summary>
        /// Contains("Bernhard") on names finds Bernhardiner_028 and SanktBernhardsHund_300, two
        /// members with separate codes and integers 27 and 299.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="300")]
        SanktBernhardsHund_300,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="301")]
        Sarplaninac_301,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="302")]
        SchaeferhundACWeisser_302,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="303")]
        SchaeferhundBelgischer_303,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="304")]
        SchaeferhundDeutscher_304,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="305")]
        SchaeferhundHollaendischer_305,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="306")]
        SchaeferhundIllyrischer_306,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="307")]
        SchaeferhundKarstSchaeferhund_307,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="308")]
        SchaeferhundKatalonischer_308,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="309")]
        SchaeferhundKroatischer_309,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="310")]
        SchaeferhundMaremmen_310,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="311")]
        SchaeferhundPyreaeenschaeferhund_311,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="312")]
        SchaeferhundPyrenaeenschaeferhund_312,
        
        /// <summary>
        /// StartsWith("Schaeferhund") on names matches the thirteen members from 302 to 314, this
        /// one included. Picking Schaeferhund_313 alone needs the full name or the code 313.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="313")]
        Schaeferhund_313,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="314")]
        SchaeferhundWeisser_314,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="315")]
        Schapendoes_315,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="316")]
        Schillerstoevare_316,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="317")]
        SchnauzerRiesenschnauzer_317,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="318")]
        Schnauzer_318,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="319")]
        SchnauzerZwergschnauzer_319,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="320")]
        SchweisshundHannoverscher_320,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="321")]
        SegugioItaliano_321,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="322")]
        SennenhundAppenzeller_322,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="323")]
        SennenhundBernerSennenhund_323,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="324")]
        SennenhundEntlebucher_324,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="325")]
        SennenhundGrosserSchweizer_325,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="326")]
        SetterEnglishSetter_326,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="327")]
        SetterGordonSetter_327,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="328")]
        SetterIrischRotWeisser_328,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="329")]
        SetterIrishRedAndWhite_329,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="330")]
        SetterIrishSetter_330,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="331")]
        SharPei_331,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="332")]
        SheepdogOldEnglish_332,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="333")]
        SheepdogShetlandSheepdog_333,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="334")]
        Sheltie_334,
        
        /// <summary>
        /// Enum.GetName(typeof(BT_ST_KatalogHunderasse), 334) returns "ShibaInu_335", while 335
        /// returns the name of ShihTzu_336. Passing a parsed code straight to GetName is off by one
        /// in the same way as Parse.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="335")]
        ShibaInu_335,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="336")]
        ShihTzu_336,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="337")]
        ShikokuInu_337,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="338")]
        SiberianHusky_338,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="339")]
        Sloughi_339,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="340")]
        SlovenskyCuvacSlovensky_340,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="341")]
        SlovenskyHruborstyStavac_341,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="342")]
        SlovenskyKopovSlovensky_342,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="343")]
        SlowakischerTchuwatsch_343,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="344")]
        Smalandsstoevare_344,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="345")]
        SpanielAmericanCocker_345,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="346")]
        SpanielAmericanWater_346,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="347")]
        SpanielAmerikanischer_347,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="348")]
        SpanielCavalierKing_348,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="349")]
        SpanielClumberSpaniel_349,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="350")]
        SpanielCockerSpaniel_350,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="351")]
        SpanielEnglischerCocker_351,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="352")]
        SpanielEnglischerSpringer_352,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="353")]
        SpanielFieldSpaniel_353,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="354")]
        SpanielIrischerWasserspaniel_354,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="355")]
        SpanielIrishWaterSpaniel_355,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="356")]
        SpanielKingCharles_356,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="357")]
        SpanielSussexSpaniel_357,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="358")]
        SpanielTibetSpaniel_358,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="359")]
        SpanielWelshSpringer_359,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="360")]
        SpanishMastiff_360,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="361")]
        SpinoneItaliano_361,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="362")]
        SpitzDeutscherSpitz_362,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="363")]
        SpitzFinnenspitz_363,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="364")]
        SpitzJapanSpitz_364,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="365")]
        SpitzNorbottenspitz_365,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="366")]
        SpitzSchwedischerSchaeferspitz_366,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="367")]
        Spitz_367,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="368")]
        Stabijhoun_368,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="369")]
        SuedrussischerOwtscharka_369,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="370")]
        Suomenajokoira_370,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="371")]
        Suomenlapinkoira_371,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="372")]
        Suomenpystykorva_372,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="373")]
        Tatrahund_373,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="374")]
        Teckel_374,
        
        /// <summary>
        /// The 37 members with codes 375 to 411 all start with Terrier and have integers 374 to
        /// 410. A range check on integers or codes selects them as one block only while nothing is
        /// inserted among them.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="375")]
        TerrierAiredaleTerrier_375,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="376")]
        TerrierAmericanPitBull_376,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="377")]
        TerrierAmericanStafford_377,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="378")]
        TerrierAmericanStaffordshire_378,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="379")]
        TerrierAustralianSilky_379,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="380")]
        TerrierAustralianTerrier_380,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="381")]
        TerrierBedlingtonTerrier_381,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="382")]
        TerrierBorderTerrier_382,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="383")]
        TerrierBullterrier_383,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="384")]
        TerrierCairnTerrier_384,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="385")]
        TerrierCeskyTerrier_385,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="386")]
        TerrierDandieDinmont_386,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="387")]
        TerrierDeutscherJagdterrier_387,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="388")]
        TerrierEnglishToyTerrier_388,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="389")]
        TerrierFoxTerrier_389,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="390")]
        TerrierGlenOfImaal_390,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="391")]
        TerrierIrishTerrier_391,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="392")]
        TerrierJackRussell_392,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="393")]
        TerrierJapanischer_393,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="394")]
        TerrierKerryBlueTerrier_394,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="395")]
        TerrierLakelandTerrier_395,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="396")]
        TerrierManchesterTerrier_396,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="397")]
        TerrierNorfolkTerrier_397,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="398")]
        TerrierNorwichTerrier_398,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="399")]
        TerrierParsonJackRussel_399,
        
        /// <summary>
        /// Contains is case-sensitive, so "Pitbull" finds Pitbull_269 and TerrierPitbullterrier_400
        /// but not TerrierAmericanPitBull_376, which spells PitBull with a capital B. Only an
        /// ignore-case comparison finds all three.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="400")]
        TerrierPitbullterrier_400,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="401")]
        TerrierSchwarzerRussischer_401,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="402")]
        TerrierSchwarzerTerrier_402,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="403")]
        TerrierScottishTerrier_403,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="404")]
        TerrierSealyhamTerrier_404,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="405")]
        TerrierSkyeTerrier_405,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="406")]
        TerrierSoftCoatedWheaten_406,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="407")]
        TerrierStaffordshire_407,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="408")]
        TerrierTibetTerrier_408,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="409")]
        TerrierWelshTerrier_409,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="410")]
        TerrierWestHighlandWhite_410,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="411")]
        TerrierYorkshireTerrier_411,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="412")]
        Tervueren_412,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="413")]
        TibetMastiff_413,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="414")]
        Toller_414,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="415")]
        TosaInu_415,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="416")]
        Vallhund_416,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="417")]
        Vaestgoetaspets_417,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="418")]
        VolpinoItaliano_418,
        
        /// <summary>
        /// Four members, with codes 419 to 422 and integers 418 to 421, share the name part
        /// VorstehhundDeutscher and differ only in the suffix. A label with the code cut off is
        /// identical for all four, so lists or lookups keyed by that label collapse them into one.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="419")]
        VorstehhundDeutscher_419,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="420")]
        VorstehhundDeutscher_420,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="421")]
        VorstehhundDeutscher_421,
        
        /// <summary>
        /// Last of the four. StartsWith("VorstehhundDeutscher") matches exactly these, while the
        /// next member, VorstehhundGrosserMuensterlaender_423, shares only Vorstehhund.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="422")]
        VorstehhundDeutscher_422,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="423")]
        VorstehhundGrosserMuensterlaender_423,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="424")]
        VorstehhundItalienischer_424,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="425")]
        VorstehhundSlowakischer_425,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="426")]
        Waeller_426,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="427")]
        WasserhundPortugiesischer_427,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="428")]
        WasserhundSpanischer_428,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="429")]
        Weimaraner_429,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="430")]
        WelshCorgiCardigan_430,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="431")]
        WelshCorgiPembroke_431,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="432")]
        WestsibirischerLaika_432,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="433")]
        Wetterhoun_433,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="434")]
        Whippet_434,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="435")]
        WindhundAfghanischer_435,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="436")]
        WindhundArabischer_436,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="437")]
        WindhundRussischer_437,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="438")]
        WindhundSpanischer_438,
        
        [System.Runtime.Serialization.EnumMemberAttribute(Value="439")]
        WindhundUngarischer_439,
        
        /// <summary>
        /// This is the last member whose integer is its code minus one: code 440, integer 439. No
        /// member has a code from 441 to 998, so the data-contract serializer rejects such text.
        /// The XML serializer throws InvalidOperationException when asked to write an integer such
        /// as 441 that has no member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="440")]
        WolfshundIrischerWolfshund_440,
        
        /// <summary>
        /// Its code 999 and its integer 440 are unrelated: (int)SonstigerHund_999 is 440, while
        /// (BT_ST_KatalogHunderasse)999 and Enum.Parse("999") give an integer with no member, for
        /// which Enum.IsDefined is false. Converting this entry needs the attribute, the name
        /// suffix or a direct reference to the member, never arithmetic on the code. Adding a
        /// member before it raises its integer to 441 and leaves its code unchanged.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute(Value="999")]
        SonstigerHund_999,
    }
}
