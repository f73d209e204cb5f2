/*
 * Enumerates coded kinds of insurance figure, such as guaranteed and total pensions, lump sums,
 * surrender values, fund balances, premium deposits and premiums, each described in German by its
 * member's Content text. No member declares a number, so each member's integer is its declaration
 * position counted from 0. Its wire form is the three-digit text in its EnumMember attribute, and
 * the two never coincide. DataContractSerializer reads and writes those text codes, while
 * XmlTypeAttribute supplies the type name and XML namespace used by XmlSerializer. Codes run from
 * 101 to 249 without gaps, then 300 to 303, and end with 250.
 */
namespace SYRIVO.Net.DM.Zendelio.Leben {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No member has an XmlEnumAttribute, so XmlSerializer writes each member's identifier, and
    /// renaming a member changes that XML output. DataContractSerializer writes the EnumMember text
    /// instead and is unaffected by a rename. Inserting or reordering members shifts the integer of
    /// every later member, which matters wherever the integer is stored or cast. A new member keeps
    /// all existing integers only when it is appended after the last one.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="STE_LeistungsArtVerlaufEintragErweitert", Namespace="http://services.nuernberger.de/bipro/nvg-leben")]
    public enum BT_STE_LeistungsArtVerlaufEintragErweitert {
        
        /// <summary>
        /// This member holds integer 0, so it is also the default value of the type. A field or
        /// array slot of this enum that is never assigned reads as this member and goes out as
        /// "101" under DataContractSerializer. Casting it to int yields 0, not 101, so code that
        /// needs the three-digit code has to read the EnumMember value rather than cast. Every
        /// member carries the same BT_CommentAttribute shape: Item "Ignore" plus a German Content
        /// text.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "garantiertes Guthaben bei Anbieterwechsel (Zulagen-Rente)")]
        [System.Runtime.Serialization.EnumMember(Value="101")]
        GarantiertesGuthabenBei_101,
        
        /// <summary>
        /// Integer 1, code "102". Its Content differs from code 101 only in naming the whole
        /// balance rather than the guaranteed one. This guaranteed-then-total pairing on
        /// consecutive codes recurs through 103/104, 105/106, 107/108 and on to 117/118, with the
        /// guaranteed figure on the odd code in each of these early pairs.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "gesamtes Guthaben bei Anbieterwechsel  (Zulagen-Rente)")]
        [System.Runtime.Serialization.EnumMember(Value="102")]
        GesamtesGuthabenBeiRente_102,
        
        /// <summary>
        /// Integer 2 for code 103. For every member whose code lies between 101 and 249, integer =
        /// code − 101, so code 150 sits at integer 49 and code 249 at integer 148.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Rente bei Verlegung des Rentenbeginns (monatlich)")]
        [System.Runtime.Serialization.EnumMember(Value="103")]
        GarantierteRenteBeiDes_103,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Rente bei Verlegung des Rentenbeginns (monatlich)")]
        [System.Runtime.Serialization.EnumMember(Value="104")]
        GesamteRenteBeiVerlegung_104,
        
        /// <summary>
        /// Codes 105 to 108 form guaranteed and total pairs for a partial lump sum and a partial
        /// pension. The percentages appear only in the Content text, and nothing in this enum
        /// computes or checks them, so each member is only a label for a figure.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Teilkapitalauszahlung (30% des Garantiewertes) (Zulagen-Rente)")]
        [System.Runtime.Serialization.EnumMember(Value="105")]
        GarantierteTeilkapitalauszahlung_105,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Teilkapitalauszahlung (30% des Gesamtwertes) (Zulagen-Rente)")]
        [System.Runtime.Serialization.EnumMember(Value="106")]
        GesamteTeilkapitalauszahlung_106,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Teilrente (70% des Garantiewertes) (Zulagen-Rente)")]
        [System.Runtime.Serialization.EnumMember(Value="107")]
        GarantierteTeilrente70_107,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Teilrente (70% des Gesamtwertes) (Zulagen-Rente)")]
        [System.Runtime.Serialization.EnumMember(Value="108")]
        GesamteTeilrente70Des_108,
        
        /// <summary>
        /// Integer 8. Codes 109 and 110 are kept as codes of their own, apart from the
        /// deferral-period pension pair 103 and 104, so a reader must pick the code matching the
        /// phase it wants.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche Rente im Rentenbezug. Notwendig, da andere Szenarien (Wertsteigerung, Gesamtverzinsung) als in der Aufschubzeit abgebildet werden müssen.")]
        [System.Runtime.Serialization.EnumMember(Value="109")]
        GarantierteMonatlicheIm_109,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente im Rentenbezug. Notwendig, da andere Szenarien (Wertsteigerung, Gesamtverzinsung) als in der Aufschubzeit abgebildet werden müssen.")]
        [System.Runtime.Serialization.EnumMember(Value="110")]
        GesamteMonatlicheRenteIm_110,
        
        /// <summary>
        /// The identifier stem GarantierteMonatliche_ is shared with the members for codes 115, 117
        /// and 165. Only the numeric suffix, which equals the EnumMember code, tells them apart, so
        /// choosing a member by its stem alone is ambiguous.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche betragsfreie Rente (Vertrag wird nicht gekündigt)")]
        [System.Runtime.Serialization.EnumMember(Value="111")]
        GarantierteMonatliche_111,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche betragsfreie Rente (Vertrag wird nicht gekündigt)")]
        [System.Runtime.Serialization.EnumMember(Value="112")]
        GesamteMonatlicheBetragsfreie_112,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche Rente für Riester (inkl. Zulagen und Dynamikerhöhungen)")]
        [System.Runtime.Serialization.EnumMember(Value="113")]
        GarantierteMonatlicheFuer_113,
        
        /// <summary>
        /// The stem GesamteMonatlicheRente_ recurs with suffixes 114, 129, 157, 162, 166 and 170.
        /// Each suffix matches its own EnumMember value: this member is integer 13 with code "114",
        /// while GesamteMonatlicheRente_170 is integer 69 with code "170".
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente für Riester (inkl. Zulagen und Dynamikerhöhungen)")]
        [System.Runtime.Serialization.EnumMember(Value="114")]
        GesamteMonatlicheRente_114,
        
        /// <summary>
        /// Codes 115 to 118 are two more guaranteed/total pairs, at integers 14 to 17. The second
        /// pair differs from the first only by being premium-free.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche Hinterbliebenenrente")]
        [System.Runtime.Serialization.EnumMember(Value="115")]
        GarantierteMonatliche_115,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Hinterbliebenenrente")]
        [System.Runtime.Serialization.EnumMember(Value="116")]
        GesamteMonatlicheHinterbliebenenrente_116,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche beitragsfreie Hinterbliebenenrente")]
        [System.Runtime.Serialization.EnumMember(Value="117")]
        GarantierteMonatliche_117,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche beitragsfreie Hinterbliebenenrente")]
        [System.Runtime.Serialization.EnumMember(Value="118")]
        GesamteMonatlicheBeitragsfreie_118,
        
        /// <summary>
        /// Codes 119 and 120 pair a pension with a capital payment from the same source rather than
        /// a guaranteed figure with a total. The odd/even pattern of the earlier codes therefore
        /// carries no fixed meaning across the whole list.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente monatlich aus Bewertungsreserven")]
        [System.Runtime.Serialization.EnumMember(Value="119")]
        RenteMonatlichAusBewertungsreserven_119,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Kapitalzahlung aus Bewertungsreserven")]
        [System.Runtime.Serialization.EnumMember(Value="120")]
        KapitalzahlungAusBewertungsreserven_120,
        
        /// <summary>
        /// Codes 121 to 124 are figures tied to a fund balance: the balance itself, a pension from
        /// it, the balance in a given year and the balance at expiry. They sit at integers 20 to
        /// 23.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Fondsguthaben (z.B. bei IBU)")]
        [System.Runtime.Serialization.EnumMember(Value="121")]
        FondsguthabenZBBeiIBU_121,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "BU-Rente aus Fondsguthaben sofort (z.B. IBU, IBA)")]
        [System.Runtime.Serialization.EnumMember(Value="122")]
        BURenteAusFondsguthaben_122,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Fondsguthaben im Jahr x bei BU sofort (z.B. IBU, IBA)")]
        [System.Runtime.Serialization.EnumMember(Value="123")]
        FondsguthabenImJahrXBei_123,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Fondsguthaben bei Ablauf (z.B. IBU, IBA)")]
        [System.Runtime.Serialization.EnumMember(Value="124")]
        FondsguthabenBeiAblaufZ_124,
        
        /// <summary>
        /// Codes 125 to 128 alternate between a per-policy figure and an overall total for the
        /// call-off phase. GesamteKapitalabfindung_128 shares its stem with
        /// GesamteKapitalabfindung_137, and the two are distinct codes at integers 27 and 36.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche Rente in der Abrufphase für Police")]
        [System.Runtime.Serialization.EnumMember(Value="125")]
        MonatlicheRenteInDerFuer_125,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente in der Abrufphase")]
        [System.Runtime.Serialization.EnumMember(Value="126")]
        GesamteMonatlicheRenteIn_126,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Kapitalabfindung in der Abrufphase für Police")]
        [System.Runtime.Serialization.EnumMember(Value="127")]
        KapitalabfindungInDerFuer_127,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Kapitalabfindung in der Abrufphase")]
        [System.Runtime.Serialization.EnumMember(Value="128")]
        GesamteKapitalabfindung_128,
        
        /// <summary>
        /// The Content text of codes 129 and 130 ties them to one named tariff, but nothing in the
        /// enum restricts their use to it, and any value of the type can hold them.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente bei Ausübung der Pflegeoption (bei Tarif NRP2601)")]
        [System.Runtime.Serialization.EnumMember(Value="129")]
        GesamteMonatlicheRente_129,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rentenerhöhung bei Ausübung der Pflegeoption (bei Tarif NRP2601)")]
        [System.Runtime.Serialization.EnumMember(Value="130")]
        GesamteMonatlicheRentenerhoehung_130,
        
        /// <summary>
        /// Codes 131 and 132 return to the guaranteed-then-total order on odd and even codes, at
        /// integers 30 and 31, for a capital payment when the pension start is moved.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Kapitalauszahlung bei Verlegung des Rentenbeginns")]
        [System.Runtime.Serialization.EnumMember(Value="131")]
        GarantierteKapitalauszahlung_131,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Kapitalauszahlung bei Verlegung des Rentenbeginns")]
        [System.Runtime.Serialization.EnumMember(Value="132")]
        GesamteKapitalauszahlung_132,
        
        /// <summary>
        /// Integer 32. The growth with dynamic increases that the Content mentions is not modelled
        /// here; the member only names the figure.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Beitragssumme (steigt bei Dynamik)")]
        [System.Runtime.Serialization.EnumMember(Value="133")]
        BeitragssummeSteigtBei_133,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Rente mit Bewertungsreserven")]
        [System.Runtime.Serialization.EnumMember(Value="134")]
        GesamteRenteMitBewertungsreserven_134,
        
        /// <summary>
        /// The stem GesamteRenteMitBewertungsreserven_ has three members, with suffixes 134, 135
        /// and 171 at integers 33, 34 and 70. Code 171 is the variant of 135 that includes top-up
        /// payments.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Rente mit Bewertungsreserven für Riester (inkl. Zulagen und Dynamikerhöhungen)")]
        [System.Runtime.Serialization.EnumMember(Value="135")]
        GesamteRenteMitBewertungsreserven_135,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamter Ueberschuss aus Kapitalabfindung")]
        [System.Runtime.Serialization.EnumMember(Value="136")]
        GesamterUeberschussAus_136,
        
        /// <summary>
        /// Integer 36. This member and GesamteKapitalabfindung_128 have the same stem, so only the
        /// suffix separates them.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Kapitalabfindung mit Bewertungsreserven")]
        [System.Runtime.Serialization.EnumMember(Value="137")]
        GesamteKapitalabfindung_137,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Ueberschuss bei Tod")]
        [System.Runtime.Serialization.EnumMember(Value="138")]
        UeberschussBeiTod_138,
        
        /// <summary>
        /// Codes 139 and 140 are a guaranteed/total pair for a pension factor rather than an
        /// amount, at integers 38 and 39. Both are still plain enum labels with no unit attached.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierter Rentenfaktor in der Abrufphase")]
        [System.Runtime.Serialization.EnumMember(Value="139")]
        GarantierterRentenfaktor_139,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamter Rentenfaktor in der Abrufphase")]
        [System.Runtime.Serialization.EnumMember(Value="140")]
        GesamterRentenfaktorIn_140,
        
        /// <summary>
        /// Integer 40. Like codes 129 and 130, its Content ties it to one named tariff without any
        /// restriction in the code.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Mögliche einmalige Kapitalzahlung im Rentenbezug (notwendig bei NRP2601)")]
        [System.Runtime.Serialization.EnumMember(Value="141")]
        MoeglicheEinmaligeKapitalzahlung_141,
        
        /// <summary>
        /// Code 142 shares the stem MoeglicheMonatlicheRente_ with code 167, its counterpart
        /// including top-ups, and with code 249, its counterpart in the payout phase. Their
        /// integers are 41, 66 and 148.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Mögliche monatliche Rente Aus Fondsguthaben")]
        [System.Runtime.Serialization.EnumMember(Value="142")]
        MoeglicheMonatlicheRente_142,
        
        /// <summary>
        /// Codes 143 to 146 are surplus figures. Codes 143, 144 and 145 get counterparts including
        /// top-ups at codes 186, 182 and 183.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Ueberschuss aus Zusatzversicherungen")]
        [System.Runtime.Serialization.EnumMember(Value="143")]
        UeberschussAusZusatzversicherungen_143,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus Ueberschuss")]
        [System.Runtime.Serialization.EnumMember(Value="144")]
        RenteAusUeberschuss_144,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus Schlussueberschuss")]
        [System.Runtime.Serialization.EnumMember(Value="145")]
        RenteAusSchlussueberschuss_145,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Todesfallleistung aus Ueberschuss")]
        [System.Runtime.Serialization.EnumMember(Value="146")]
        TodesfallleistungAus_146,
        
        /// <summary>
        /// Codes 147 and 149 form a guaranteed/total pair for a partial payout, with code 148
        /// between them. Consecutive codes are therefore not always partners.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Teilauszahlung")]
        [System.Runtime.Serialization.EnumMember(Value="147")]
        GarantierteTeilauszahlung_147,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte beitragsfreie Versicherungssumme")]
        [System.Runtime.Serialization.EnumMember(Value="148")]
        GesamteBeitragsfreie_148,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Teilauszahlung")]
        [System.Runtime.Serialization.EnumMember(Value="149")]
        GesamteTeilauszahlung_149,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Schlussüberschuss aus Kapitalabfindung")]
        [System.Runtime.Serialization.EnumMember(Value="150")]
        SchlussueberschussAus_150,
        
        /// <summary>
        /// Integer 50. The twelve-month window named in the Content is not represented in the enum.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Summe der Einzahlungen der vorangegangenen 12 Monate (wichtig für Kapitalisierungstarif)")]
        [System.Runtime.Serialization.EnumMember(Value="151")]
        SummeDerEinzahlungenDer_151,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Laufender Überschuss aus Kapitalabfindung")]
        [System.Runtime.Serialization.EnumMember(Value="152")]
        LaufenderUeberschussAus_152,
        
        /// <summary>
        /// Codes 153 to 155 give one guaranteed care pension per care level, levels I, II and III
        /// in ascending code order. All three share the stem GarantierteMtlPflegerente_ and sit at
        /// integers 52, 53 and 54.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte mtl. Pflegerente Pflegestufe I (inkl. Dynamik, ohne BWR)")]
        [System.Runtime.Serialization.EnumMember(Value="153")]
        GarantierteMtlPflegerente_153,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte mtl. Pflegerente Pflegestufe II (inkl. Dynamik, ohne BWR)")]
        [System.Runtime.Serialization.EnumMember(Value="154")]
        GarantierteMtlPflegerente_154,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte mtl. Pflegerente Pflegestufe III (inkl. Dynamik, ohne BWR)")]
        [System.Runtime.Serialization.EnumMember(Value="155")]
        GarantierteMtlPflegerente_155,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "BUplus garantierte jährliche Erhöhungssumme")]
        [System.Runtime.Serialization.EnumMember(Value="156")]
        BUplusGarantierteJaehrliche_156,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente bei Ausübung der Pflegeoption zum Rentenbeginn")]
        [System.Runtime.Serialization.EnumMember(Value="157")]
        GesamteMonatlicheRente_157,
        
        /// <summary>
        /// Codes 158 to 171 carry figures that include top-up payments. For example, 169 and 170
        /// mirror 113 and 114, and 171 mirrors 135. The base and top-up variants are separate
        /// codes, so a consumer must choose which one to read; the enum does not relate them.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Bewertungsreserven monatliche Rente inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="158")]
        BewertungsreservenRente_158,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Bewertungsreserven Kapital inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="159")]
        BewertungsreservenInkl_159,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Teilkapitalauszahlung inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="160")]
        GesamteTeilkapitalauszahlung_160,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Teilrente inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="161")]
        GesamteMonatlicheTeilrente_161,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente mit BWR inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="162")]
        GesamteMonatlicheRente_162,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Kapitalzahlung inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="163")]
        GesamteKapitalzahlung_163,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Kapitalzahlung mit BWR inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="164")]
        GesamteKapitalzahlungMit_164,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche Rente inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="165")]
        GarantierteMonatliche_165,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="166")]
        GesamteMonatlicheRente_166,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Mögliche monatliche Rente aus Fondsguthaben inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="167")]
        MoeglicheMonatlicheRente_167,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Kapitalzahlung inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="168")]
        GarantierteKapitalzahlung_168,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte monatliche Rente für Riester (inkl. Zulagen und Dynamikerhöhungen) inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="169")]
        GarantierteMonatlicheFuer_169,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente für Riester (inkl. Zulagen und Dynamikerhöhungen) inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="170")]
        GesamteMonatlicheRente_170,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Rente mit Bewertungsreserven für Riester (inkl. Zulagen und Dynamikerhöhungen) inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="171")]
        GesamteRenteMitBewertungsreserven_171,
        
        /// <summary>
        /// Codes 172 to 174 are three premium-deposit figures for one year, at integers 71 to 73.
        /// Nothing here ties the start, end and interest values together arithmetically.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Beitragsdepot zu Beginn des Jahres abzgl. Beitrag")]
        [System.Runtime.Serialization.EnumMember(Value="172")]
        BeitragsdepotZuBeginnDes_172,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Beitragsdepot am Ende des Jahres")]
        [System.Runtime.Serialization.EnumMember(Value="173")]
        BeitragsdepotAmEndeDes_173,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Beitragsdepot Zinserträge")]
        [System.Runtime.Serialization.EnumMember(Value="174")]
        BeitragsdepotZinsertraege_174,
        
        /// <summary>
        /// Codes 175 and 176 share the stem ArbeitgeberwechselBAV_ and differ only in their suffix.
        /// They are a guaranteed/total pair at integers 74 and 75.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Arbeitgeberwechsel (garantiertes Guthaben, bAV)")]
        [System.Runtime.Serialization.EnumMember(Value="175")]
        ArbeitgeberwechselBAV_175,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Arbeitgeberwechsel (gesamtes Guthaben, bAV)")]
        [System.Runtime.Serialization.EnumMember(Value="176")]
        ArbeitgeberwechselBAV_176,
        
        /// <summary>
        /// Codes 177 and 178 share the stem MonatlicheTeildynamische_. Code 178 is the variant
        /// including top-ups, at integers 76 and 77.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche Teildynamische Bonusrente")]
        [System.Runtime.Serialization.EnumMember(Value="177")]
        MonatlicheTeildynamische_177,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche Teildynamische Bonusrente inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="178")]
        MonatlicheTeildynamische_178,
        
        /// <summary>
        /// Integer 78. The tariff named in the Content is an example only and is not enforced.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Versicherungssumme (z.B. für N2708)")]
        [System.Runtime.Serialization.EnumMember(Value="179")]
        VersicherungssummeZBFuer_179,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Fondsguthaben inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="180")]
        FondsguthabenInklZuzahlungen_180,
        
        /// <summary>
        /// Codes 181 to 186 are the versions including top-ups of codes 136, 144, 145, 152, 150 and
        /// 143 in that order, so the pairing does not follow code order.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamter Überschuss aus Kapitalabfindung inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="181")]
        GesamterUeberschussAus_181,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus Überschuss inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="182")]
        RenteAusUeberschussInkl_182,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche Rente aus Schlussüberschuss inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="183")]
        MonatlicheRenteAusInkl_183,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Laufender Überschuss aus Kapitalabfindung inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="184")]
        LaufenderUeberschussAus_184,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Schlussüberschuss aus Kapitalabfindung inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="185")]
        SchlussueberschussAusInkl_185,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Überschuss aus Zusatzversicherungen inkl. Zuzahlungen")]
        [System.Runtime.Serialization.EnumMember(Value="186")]
        UeberschussAusZusatzversicherungen_186,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Todesfallleistung im Rentenbezug (z.B. bei VorteilsRenten)")]
        [System.Runtime.Serialization.EnumMember(Value="187")]
        GesamteTodesfallleistung_187,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche Rente aus laufenden Überschüssen")]
        [System.Runtime.Serialization.EnumMember(Value="188")]
        MonatlicheRenteAus_188,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Todesfallleistung Versorger")]
        [System.Runtime.Serialization.EnumMember(Value="189")]
        GarantierteTodesfallleistung_189,
        
        /// <summary>
        /// Code 190 names a single combined pension from three surplus sources that also have codes
        /// of their own (144, 145 and 177). The enum performs no summing.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus Überschuss Schlussüberschuss und teildynamischer Bonusrente")]
        [System.Runtime.Serialization.EnumMember(Value="190")]
        RenteAusUeberschussUnd_190,
        
        /// <summary>
        /// Codes 191 to 193 are per-policy figures at integers 90 to 92.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Todesfallleistung für Police")]
        [System.Runtime.Serialization.EnumMember(Value="191")]
        TodesfallleistungFuer_191,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert Gesamtvertrag für Police")]
        [System.Runtime.Serialization.EnumMember(Value="192")]
        RueckkaufswertGesamtvertrag_192,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Beitragsfreie Summe für Police")]
        [System.Runtime.Serialization.EnumMember(Value="193")]
        BeitragsfreieSummeFuer_193,
        
        /// <summary>
        /// The Content text of code 194 equals its identifier stem, so it adds no further
        /// description. It sits at integer 93.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "VergangenheitsentwicklungRKW")]
        [System.Runtime.Serialization.EnumMember(Value="194")]
        VergangenheitsentwicklungRKW_194,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Summe der Nettobeiträge inkl. Dynamikerhöhungen")]
        [System.Runtime.Serialization.EnumMember(Value="195")]
        SummeDerNettobeitraege_195,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Erlebensfallgarantie bei Ablauf")]
        [System.Runtime.Serialization.EnumMember(Value="196")]
        ErlebensfallgarantieBei_196,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche Rente im Rentenbezug für Police")]
        [System.Runtime.Serialization.EnumMember(Value="197")]
        MonatlicheRenteImRentenbezug_197,
        
        /// <summary>
        /// Code 198 is the variant of code 136 that includes valuation reserves. Its stem differs
        /// from GesamterUeberschussAus_ (codes 136 and 181) only by the added Mit.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamter Überschuss aus Kapitalabfindung mit BWR")]
        [System.Runtime.Serialization.EnumMember(Value="198")]
        GesamterUeberschussAusMit_198,
        
        /// <summary>
        /// Codes 199 and 200 are performance figures on a EUR basis for a depot, cumulative and per
        /// one-year interval, at integers 98 and 99.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Kumulierte Wertentwicklung auf EUR-Basis für Profi-Auswahldepot")]
        [System.Runtime.Serialization.EnumMember(Value="199")]
        KumulierteWertentwicklung_199,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gewinne/Verluste in der Betrachtung von 1-Jahres-Zeit-Intervallen auf EUR-Basis für Profi-Auswahldepot")]
        [System.Runtime.Serialization.EnumMember(Value="200")]
        GewinneVerlusteInDerVon_200,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Monatliche BU-Rentenanwartschaft für Police")]
        [System.Runtime.Serialization.EnumMember(Value="201")]
        MonatlicheBURentenanwartschaft_201,
        
        /// <summary>
        /// Integer 101. Its Content refers to whichever of two surplus forms was not chosen, and
        /// the enum itself holds no record of that choice.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte monatliche Rente im Rentenbezug, nichtausgewählter Überschuss (entweder teildynamische Überschussrente oder dynamische Bonusrente)")]
        [System.Runtime.Serialization.EnumMember(Value="202")]
        GesamteMonatlicheRenteIm_202,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Beitragsfreie Rente bei Rückkauf (Rentenanwartschaft) für Police")]
        [System.Runtime.Serialization.EnumMember(Value="203")]
        BeitragsfreieRenteBeiFuer_203,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Vergleichsdeckungskapital für Police")]
        [System.Runtime.Serialization.EnumMember(Value="204")]
        Vergleichsdeckungskapital_204,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Stornoabzug für Police")]
        [System.Runtime.Serialization.EnumMember(Value="205")]
        StornoabzugFuerPolice_205,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Teilauszahlungen für Police")]
        [System.Runtime.Serialization.EnumMember(Value="206")]
        TeilauszahlungenFuer_206,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Übertragungswert bei AVmG für Police")]
        [System.Runtime.Serialization.EnumMember(Value="207")]
        UebertragungswertBeiAVmG_207,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Kapitalwert im Abrufzeitraum für Police")]
        [System.Runtime.Serialization.EnumMember(Value="208")]
        KapitalwertImAbrufzeitraum_208,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente im Abrufzeitraum für Police")]
        [System.Runtime.Serialization.EnumMember(Value="209")]
        RenteImAbrufzeitraumFuer_209,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Anfangsrente im Rentenbezug für Police")]
        [System.Runtime.Serialization.EnumMember(Value="210")]
        AnfangsrenteImRentenbezug_210,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Sockelrente im Rentenbezug")]
        [System.Runtime.Serialization.EnumMember(Value="211")]
        SockelrenteImRentenbezug_211,
        
        /// <summary>
        /// Codes 212 to 219 are surrender values at two points, the start of the call-off phase
        /// (212 to 215) and the contract end (216 to 219). Each point is split into guaranteed,
        /// running surplus, final surplus and total. The total is a code of its own, and nothing
        /// here checks that it equals the sum of the three parts. Integers run from 111 to 118.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert garantiert zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="212")]
        RueckkaufswertGarantiert_212,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert aus laufenden Überschuss zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="213")]
        RueckkaufswertAusLaufenden_213,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert aus Schlussüberschuss zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="214")]
        RueckkaufswertAusSchlussueberschuss_214,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert gesamt zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="215")]
        RueckkaufswertGesamtZum_215,
        
        /// <summary>
        /// RueckkaufswertGarantiert_216 shares its stem with code 212, and
        /// RueckkaufswertAusSchlussueberschuss_218 shares its stem with code 214. In each pair the
        /// suffix alone selects the point in time.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert garantiert zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="216")]
        RueckkaufswertGarantiert_216,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert aus laufendem Überschuss zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="217")]
        RueckkaufswertAusLaufendem_217,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert aus Schlussüberschuss zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="218")]
        RueckkaufswertAusSchlussueberschuss_218,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert gesamt zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="219")]
        RueckkaufswertGesamtZum_219,
        
        /// <summary>
        /// Codes 220 to 229 follow the same two-point layout for pensions but with five parts per
        /// point, adding a partially dynamic surplus pension before the total. Codes 220 to 224
        /// cover the start of the call-off phase and 225 to 229 the contract end.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente garantiert zum Beginn der Abrufphase VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="220")]
        RenteGarantiertZumBeginn_220,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus laufendem Überschuss zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="221")]
        RenteAusLaufendemUeberschuss_221,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus Schlussüberschuss zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="222")]
        RenteAusSchlussueberschuss_222,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus teildynamischer Überschussrente zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="223")]
        RenteAusTeildynamischer_223,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente gesamt zum Beginn der Abrufphase für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="224")]
        RenteGesamtZumBeginnDer_224,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente garantiert zum Vertragsende VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="225")]
        RenteGarantiertZumVvG_225,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus laufenden Überschuss zum Vertragsende für VvvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="226")]
        RenteAusLaufendenUeberschuss_226,
        
        /// <summary>
        /// RenteAusSchlussueberschuss_227 shares its stem with codes 145 and 222, giving three
        /// distinct codes at integers 44, 121 and 126.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus Schlussüberschuss zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="227")]
        RenteAusSchlussueberschuss_227,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente aus teildynamischer Überschussrente zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="228")]
        RenteAusTeildynamischer_228,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente gesamt zum Vertragsende für VvG-Info Beispielrechnung")]
        [System.Runtime.Serialization.EnumMember(Value="229")]
        RenteGesamtZumVertragsende_229,
        
        /// <summary>
        /// Codes 230 and 231 put the total before the guaranteed value. This reverses the order
        /// used from 101 to 118.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Aktivwert gesamt (für bAV, bilanzielle Auswirkung)")]
        [System.Runtime.Serialization.EnumMember(Value="230")]
        AktivwertGesamtFuerBAV_230,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Aktivwert garantiert (für bAV, bilanzielle Auswirkung)")]
        [System.Runtime.Serialization.EnumMember(Value="231")]
        AktivwertGarantiertFuer_231,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Jährliche BU-Rentenanwartschaft für Police")]
        [System.Runtime.Serialization.EnumMember(Value="232")]
        JaehrlicheBURentenanwartschaft_232,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert für Police")]
        [System.Runtime.Serialization.EnumMember(Value="233")]
        RueckkaufswertFuerPolice_233,
        
        /// <summary>
        /// Codes 234 and 235 split one payout of present value into before and after the pension
        /// start, at integers 133 and 134.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Barwertauszahlung der Überschüsse vor Rentenbeginn")]
        [System.Runtime.Serialization.EnumMember(Value="234")]
        BarwertauszahlungDerVor_234,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Barwertauszahlung der Überschüsse nach Rentenbeginn")]
        [System.Runtime.Serialization.EnumMember(Value="235")]
        BarwertauszahlungDerNach_235,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rückkaufswert inklusive Bewertungsreserven")]
        [System.Runtime.Serialization.EnumMember(Value="236")]
        RueckkaufswertInklusive_236,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte ausgezahlte Renten")]
        [System.Runtime.Serialization.EnumMember(Value="237")]
        GesamteAusgezahlteRenten_237,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Deckungskapital garantiert im Rentenbezug")]
        [System.Runtime.Serialization.EnumMember(Value="238")]
        DeckungskapitalGarantiert_238,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Aktivwerte gesamt im Rentenbezug")]
        [System.Runtime.Serialization.EnumMember(Value="239")]
        AktivwerteGesamtIm_239,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Zeitwerte gesamt")]
        [System.Runtime.Serialization.EnumMember(Value="240")]
        ZeitwerteGesamt_240,
        
        /// <summary>
        /// Codes 241 to 244 also list the total before the guaranteed figure, first for the pension
        /// and then for capital, at integers 140 to 143. Code order therefore says nothing reliable
        /// about which member is guaranteed and which is total.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Rente bei aufgeschobenen Renten")]
        [System.Runtime.Serialization.EnumMember(Value="241")]
        GesamteRenteBeiAufgeschobenen_241,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Rente bei aufgeschobenen Renten")]
        [System.Runtime.Serialization.EnumMember(Value="242")]
        GarantierteRenteBei_242,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Gesamte Kapitalzahlung bei aufgeschobenen Renten")]
        [System.Runtime.Serialization.EnumMember(Value="243")]
        GesamteKapitalzahlungBei_243,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Kapitalzahlung bei aufgeschobenen Renten")]
        [System.Runtime.Serialization.EnumMember(Value="244")]
        GarantierteKapitalzahlung_244,
        
        /// <summary>
        /// Codes 245 to 248 cross gross and net with and without assistance, giving four separate
        /// codes at integers 144 to 147.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Bruttobeitrag Assistance")]
        [System.Runtime.Serialization.EnumMember(Value="245")]
        BruttobeitragAssistance_245,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Nettobeitrag Assistance")]
        [System.Runtime.Serialization.EnumMember(Value="246")]
        NettobeitragAssistance_246,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Bruttobeitrag ohne Assistance")]
        [System.Runtime.Serialization.EnumMember(Value="247")]
        BruttobeitragOhneAssistance_247,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Nettobeitrag ohne Assistance")]
        [System.Runtime.Serialization.EnumMember(Value="248")]
        NettobeitragOhneAssistance_248,
        
        /// <summary>
        /// This member has integer 148 and the last code of the unbroken run from 101. The next
        /// member jumps to code 300 while its integer rises only by one, to 149, so integer
        /// arithmetic on members no longer matches code arithmetic past this point.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Mögliche monatliche Rente aus Fondsguthaben im Rentenbezug")]
        [System.Runtime.Serialization.EnumMember(Value="249")]
        MoeglicheMonatlicheRente_249,
        
        /// <summary>
        /// Codes 300 to 303 form a guaranteed/total grid for pension and capital at contract end,
        /// at integers 149 to 152. Here the formula integer = code − 101 fails: 300 − 101 gives
        /// 199, not 149.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente garantiert zum Vertragsende für AltZertG-PIB")]
        [System.Runtime.Serialization.EnumMember(Value="300")]
        RenteGarantiertZumFuerPIB_300,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Rente gesamt zum Vertragsende für AltZertG-PIB")]
        [System.Runtime.Serialization.EnumMember(Value="301")]
        RenteGesamtZumVertragsende_301,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Kapital garantiert zum Vertragsende für AltZertG-PIB")]
        [System.Runtime.Serialization.EnumMember(Value="302")]
        KapitalGarantiertZumFuer_302,
        
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Kapital gesamt zum Vertragsende für AltZertG-PIB")]
        [System.Runtime.Serialization.EnumMember(Value="303")]
        KapitalGesamtZumVertragsende_303,
        
        /// <summary>
        /// Declared last, so its integer is 153 even though its code 250 is lower than 300 to 303.
        /// Enum.GetValues orders members by integer and lists it after code 303, while sorting by
        /// code would place it before them. Moving it up beside code 249 would shift codes 300 to
        /// 303 to integers 150 to 153 and break any stored integers. Appending further members
        /// after it keeps every existing integer, and the next member takes 154.
        /// </summary>
        [SYRIVO.Net.Global.Serialisierung.BT_CommentAttribute(Item = "Ignore", Content = "Garantierte Kapitalabfindung inkl. Dynamik bei Ablauf")]
        [System.Runtime.Serialization.EnumMember(Value="250")]
        GarantierteKapitalabfindung_250,
    }
}
