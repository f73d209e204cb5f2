/*
 * Declares the value sets of the analysis domain as plain enums. They hold no logic, share no
 * state and have no call order. Each enum is mapped twice for the wire. The XmlType attribute
 * gives the XmlSerializer a simple-type name and the analysis namespace, and that serializer
 * writes each member by its C# name. The DataContract attribute hands the enum to the
 * DataContractSerializer, which serializes only members marked with EnumMember and writes their
 * Value string instead of the name. Integer values are positional unless pinned, so the order
 * inside each declaration fixes the numbers.
 */
using SYRIVO.Net.DM.Basis;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
    /// <summary>
    /// Die Ausgabe kann auch für Werte verwendet werden, die letzten Endes Sparbeiträge sind, beispielsweise. Der
    /// angegebene Wert wird nicht für eine Kumulation, wie in ST_NettoVerlaufAttribut, erweitert.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Ausgabe", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_Ausgabe
    {
        /// <summary>
        /// Lebenserhaltung has the implicit value 0, so it is also default(BT_ST_Ausgabe). A field
        /// of this type that was never set reads as Lebenserhaltung, and only a nullable
        /// BT_ST_Ausgabe can express that no expense kind was chosen.
        /// </summary>
        [EnumMember(Value = "Lebenserhaltung")]
        Lebenserhaltung,

        /// <summary>
        /// Implicit values count up by one from 0 in declaration order, so MieteNebenkosten is 1
        /// and Sonstiges is 2. Inserting a member here would shift every later integer, while the
        /// Value strings stay as they are.
        /// </summary>
        [EnumMember(Value = "MieteNebenkosten")]
        MieteNebenkosten,

        /// <summary>
        /// Sonstiges holds 2 and is a different member from SonstigerKredit further down, which
        /// holds 20. Text mapped onto this enum has to name one of them exactly.
        /// </summary>
        [EnumMember(Value = "Sonstiges")]
        Sonstiges,

        [EnumMember(Value = "Verbindlichkeit")]
        Verbindlichkeit,

        [EnumMember(Value = "Darlehensrate")]
        Darlehensrate,

        [EnumMember(Value = "Hausgeld")]
        Hausgeld,

        /// <summary>
        /// Strom, Wasser and Heizkosten hold 6, 7 and 8. Their Value strings repeat the member
        /// names exactly, so data-contract output and XmlSerializer output agree for them.
        /// </summary>
        [EnumMember(Value = "Strom")]
        Strom,

        [EnumMember(Value = "Wasser")]
        Wasser,

        [EnumMember(Value = "Heizkosten")]
        Heizkosten,

        [EnumMember(Value = "Abfallgebuehr")]
        Abfallgebuehr,

        [EnumMember(Value = "Grundsteuer")]
        Grundsteuer,

        [EnumMember(Value = "TelefonInternetHandy")]
        TelefonInternetHandy,

        [EnumMember(Value = "Rundfunkgebuehr")]
        Rundfunkgebuehr,

        [EnumMember(Value = "Freizeit")]
        Freizeit,

        [EnumMember(Value = "KfzFinanzierung")]
        KfzFinanzierung,

        [EnumMember(Value = "Konsumentenkredit")]
        Konsumentenkredit,

        [EnumMember(Value = "KfzLeasing")]
        KfzLeasing,

        [EnumMember(Value = "Urlaub")]
        Urlaub,

        [EnumMember(Value = "Baufinanzierung")]
        Baufinanzierung,

        [EnumMember(Value = "Mobilitaet")]
        Mobilitaet,

        /// <summary>
        /// SonstigerKredit ends the block whose members are separated by blank lines and holds 20.
        /// The packed members below continue the count without a gap.
        /// </summary>
        [EnumMember(Value = "SonstigerKredit")]
        SonstigerKredit,
        /// <summary>
        /// The fully qualified System.Runtime.Serialization.EnumMember is the same attribute as the
        /// short EnumMember form above, so grundschuld_kredit behaves like any other member and
        /// takes 21. Its lower-case Value must be matched exactly, because enum text is compared
        /// case-sensitively when it is read.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "grundschuld_kredit")]
        grundschuld_kredit,
        [System.Runtime.Serialization.EnumMember(Value = "forward_darlehn_grundschuld_kredit")]
        forward_darlehn_grundschuld_kredit,
        [System.Runtime.Serialization.EnumMember(Value = "auto_konsumkredit")]
        auto_konsumkredit,
        [System.Runtime.Serialization.EnumMember(Value = "existenzgrundlage_sonstige")]
        existenzgrundlage_sonstige,
        /// <summary>
        /// The three existenzgrundlage members hold 24, 25 and 26. Their shared prefix is only part
        /// of each string, and the enum itself does not group them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "existenzgrundlage_ausbildung")]
        existenzgrundlage_ausbildung,
        [System.Runtime.Serialization.EnumMember(Value = "existenzgrundlage_existenzgruendung")]
        existenzgrundlage_existenzgruendung,
        [System.Runtime.Serialization.EnumMember(Value = "DarlehenAndere")]
        DarlehenAndere,
        /// <summary>
        /// Kredit (28), KreditDarlehenUndKontokorrent (29) and Kreditkarte (30) are separate
        /// members. Reading compares whole strings, so Kredit received on the wire never matches
        /// the longer ones.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Kredit")]
        Kredit,
        [System.Runtime.Serialization.EnumMember(Value = "KreditDarlehenUndKontokorrent")]
        KreditDarlehenUndKontokorrent,
        [System.Runtime.Serialization.EnumMember(Value = "Kreditkarte")]
        Kreditkarte,
        /// <summary>
        /// Unterhalt is the last member and holds 31, so the enum defines 32 values. An integer
        /// above 31 cast to this type is not a declared member and has no Value string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Unterhalt")]
        Unterhalt,
    }


    /// <summary>
    /// Werte die eine Anpassungsart bei der kumulierten Steigerung haben, z.B. GehaltPlus
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_NettoVerlaufAttribut", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_NettoVerlaufAttribut
    {
        /// <summary>
        /// GehaltPlus holds 0 and is therefore the default, so an unset field of this type already
        /// reads as GehaltPlus.
        /// </summary>
        [EnumMember(Value = "GehaltPlus")]
        GehaltPlus,
        /// <summary>
        /// ORIGINAL holds 1 and is written in capitals on the wire. A lower-case spelling does not
        /// read back into this member.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "ORIGINAL")]
        ORIGINAL,

    }


    /// <summary>
    /// SteuerOhneKinderfreibetrag ist bei Heirat ohnehin schon das Nettoeinkommen und ist bei (noch) Ledigen (und nutzbarem Freibetrag) <b>1.</b>
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_NettoeinkommenEintrag", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_NettoeinkommenEintrag
    {
        /// <summary>
        /// SteuerMitKinderfreibetrag holds 0 and is this enum's default; SteuerOhneKinderfreibetrag
        /// follows with 1.
        /// </summary>
        [EnumMember(Value = "SteuerMitKinderfreibetrag")]
        SteuerMitKinderfreibetrag,

        [EnumMember(Value = "SteuerOhneKinderfreibetrag")]
        SteuerOhneKinderfreibetrag,

        [EnumMember(Value = "ZuVersteuerndesEinkommen")]
        ZuVersteuerndesEinkommen,

        [EnumMember(Value = "SteuerBrutto")]
        SteuerBrutto,

        [EnumMember(Value = "Vorsorgeaufwendung")]
        Vorsorgeaufwendung,

        /// <summary>
        /// nettoNachSteuer starts with a lower-case letter in both name and Value, unlike its
        /// neighbours. It holds 5, and a sender has to use exactly this spelling.
        /// </summary>
        [EnumMember(Value = "nettoNachSteuer")]
        nettoNachSteuer,
        /// <summary>
        /// The packed entries from BemessungsgroesseSteuer on continue at 6, 7, 8 and 9, so
        /// zvEZusammenveranlagt holds 9.
        /// </summary>
        [EnumMember(Value="BemessungsgroesseSteuer")]
        BemessungsgroesseSteuer,
        /// <summary>
        /// EnumSteuerGrundlage is an ordinary member with the value 7 whose string happens to begin
        /// with Enum. It does not refer to another enum.
        /// </summary>
        [EnumMember(Value="EnumSteuerGrundlage")]
        EnumSteuerGrundlage,
        [EnumMember(Value="Kalendermonat")]
        Kalendermonat,
        [EnumMember(Value="zvEZusammenveranlagt")]
        zvEZusammenveranlagt,
    }


    /// <summary>
    /// Anlageform mit durch Berater empfundener Priorität
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Prioritaet", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_Prioritaet
    {
        /// <summary>
        /// Wichtig holds 0 and Unwichtig holds 1, and both Value strings equal their member names.
        /// </summary>
        [EnumMember(Value = "Wichtig")]
        Wichtig,
        [EnumMember(Value = "Unwichtig")]
        Unwichtig,
        /// <summary>
        /// Muss is pinned to 2, the value it would get implicitly anyway. SollEher continues from
        /// the pin and holds 3, so changing the pin moves SollEher with it.
        /// </summary>
        Muss = 2,
        SollEher,
    }


    /// <summary>
    /// Anlageform unabhängig davon, ob diese vorhanden ist oder noch neu vorhanden sein soll (Chance für Bestand)
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Anlageform", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_Anlageform
    {
        /// <summary>
        /// Sparbuch holds 0 and is the default of this enum; Fondssparplan, Banksparplan and
        /// Bausparvertrag follow as 1, 2 and 3.
        /// </summary>
        [EnumMember(Value = "Sparbuch")]
        Sparbuch,

        [EnumMember(Value = "Fondssparplan")]
        Fondssparplan,

        [EnumMember(Value = "Banksparplan")]
        Banksparplan,

        [EnumMember(Value = "Bausparvertrag")]
        Bausparvertrag,

        /// <summary>
        /// Member name and Value differ here. The DataContractSerializer writes and expects VWL,
        /// while the XmlSerializer, which ignores EnumMember, writes
        /// VermoegenswirksameLeistungen_VWL. The member holds 4 either way, but its text depends on
        /// the serializer.
        /// </summary>
        [EnumMember(Value = "VWL")]
        VermoegenswirksameLeistungen_VWL,

        /// <summary>
        /// Sonstige (5) and Sonstiges (12, at the end) are two members with different strings, so a
        /// value sent as one never reads back as the other.
        /// </summary>
        [EnumMember(Value = "Sonstige")]
        Sonstige,
        [EnumMember(Value = "SonstigeVersicherung")]
        SonstigeVersicherung,

        /// <summary>
        /// Immobilie holds 7. FondspolizeBasis1 and FondspolizeBasis2 follow as 8 and 9,
        /// Lebensversicherung as 10 and RuerupRentenVersicherung as 11.
        /// </summary>
        [EnumMember(Value = "Immobilie")]
        Immobilie,
        [System.Runtime.Serialization.EnumMember(Value = "FondspolizeBasis1")]
        FondspolizeBasis1,
        [System.Runtime.Serialization.EnumMember(Value = "FondspolizeBasis2")]
        FondspolizeBasis2,
        [System.Runtime.Serialization.EnumMember(Value = "Lebensversicherung")]
        Lebensversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "RuerupRentenVersicherung")]
        RuerupRentenVersicherung,
        /// <summary>
        /// Sonstiges is the last member and holds 12, which gives the enum 13 values.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Sonstiges")]
        Sonstiges,
    }


    /// <summary>
    /// RechtlicheGestaltungArt für die Beiträge, ähnlich zu Formanfordernummer in bAV 
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_RechtlicheGestaltung", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_RechtlicheGestaltung
    {
        /// <summary>
        /// Direktversicherung40b holds 0 and is the default of this enum. The members separated by
        /// blank lines run up to Wertkonto at 12.
        /// </summary>
        [EnumMember(Value = "Direktversicherung40b")]
        Direktversicherung40b,

        /// <summary>
        /// Direktversicherung3_63 (1) is a different string from
        /// DirektversicherungNachSteuerParagraf3Nr63 (70) and Direktversicherung3Nr63 (75) further
        /// down. Each is its own member, so incoming text must match one of them exactly.
        /// </summary>
        [EnumMember(Value = "Direktversicherung3_63")]
        Direktversicherung3_63,

        [EnumMember(Value = "Pensionszusage")]
        Pensionszusage,

        [EnumMember(Value = "Pensionsfonds")]
        Pensionsfonds,

        [EnumMember(Value = "Pensionskasse")]
        Pensionskasse,

        [EnumMember(Value = "Unterstuetzungskasse")]
        Unterstuetzungskasse,

        [EnumMember(Value = "PrivateVersicherung")]
        PrivateVersicherung,

        [EnumMember(Value = "ZulagenRente")]
        ZulagenRente,

        [EnumMember(Value = "BasisRente")]
        BasisRente,

        /// <summary>
        /// Sonstige holds 9. Further down, Sonstig (61) and SonstigeVorhanden (62) are separate
        /// members with their own strings.
        /// </summary>
        [EnumMember(Value = "Sonstige")]
        Sonstige,
        [EnumMember(Value = "ZusatzversorgungOeD")]
        ZusatzversorgungOeD,

        [EnumMember(Value = "Direktversicherung40bSonder")]
        Direktversicherung40bSonder,

        [EnumMember(Value = "Wertkonto")]
        Wertkonto,

        /// <summary>
        /// BasisversorgungAufschubBasisRente holds 13. From here on the members are packed and
        /// count on by one up to Sozial at 84, so the enum defines 85 values.
        /// </summary>
        [EnumMember(Value = "BasisversorgungAufschubBasisRente")]
        BasisversorgungAufschubBasisRente,
        [EnumMember(Value = "BasisversorgungAufschubRuerup")]
        BasisversorgungAufschubRuerup,
        [EnumMember(Value = "BasisversorgungAufschubSonstige")]
        BasisversorgungAufschubSonstige,
        [EnumMember(Value = "DirektZusageBeitragsDynamischLeistungsOrientiert")]
        DirektZusageBeitragsDynamischLeistungsOrientiert,
        [EnumMember(Value = "DirektZusageExternerDurchfuehrungsweg")]
        DirektZusageExternerDurchfuehrungsweg,
        [EnumMember(Value = "DirektZusageLumpSum")]
        DirektZusageLumpSum,
        [EnumMember(Value = "Eigenvorsorge")]
        Eigenvorsorge,
        [EnumMember(Value = "Entgeltumwandlung")]
        Entgeltumwandlung,
        [EnumMember(Value = "ORentengarantie")]
        ORentengarantie,
        [EnumMember(Value = "Organzusage")]
        Organzusage,
        [EnumMember(Value = "PrivaterVersorgungsausgleich")]
        PrivaterVersorgungsausgleich,
        [EnumMember(Value = "PrivatjalveNex")]
        PrivatjalveNex,
        [EnumMember(Value = "RGEST_BuergerlRechtBAV")]
        RGEST_BuergerlRechtBAV,
        [EnumMember(Value = "RGEST_EinzelvertragBAV")]
        RGEST_EinzelvertragBAV,
        [EnumMember(Value = "RGEST_FondFlieisch")]
        RGEST_FondFlieisch,
        [EnumMember(Value = "RGEST_FondGesch")]
        RGEST_FondGesch,
        [EnumMember(Value = "RGEST_GrvUnterPrivat")]
        RGEST_GrvUnterPrivat,
        /// <summary>
        /// Unbekannt holds 30. As an explicit member it differs from an unset field, which reads as
        /// Direktversicherung40b (0).
        /// </summary>
        [EnumMember(Value = "Unbekannt")]
        Unbekannt,
        [EnumMember(Value = "UnterstuetzungskasseDeckungsKapital")]
        UnterstuetzungskasseDeckungsKapital,
        /// <summary>
        /// Both the member name and its Value contain a non-ASCII letter, and both serializers
        /// write it as it stands. Senders and receivers must agree on the exact Unicode text. The
        /// member holds 32.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "ZulagenunbegünstigteRente")]
        ZulagenunbegünstigteRente,
        [System.Runtime.Serialization.EnumMember(Value = "Versicherer_Pensionsfond")]
        Versicherer_Pensionsfond,
        [System.Runtime.Serialization.EnumMember(Value = "BetrieblicheAltersvorsorgeNachARTIKEl")]
        BetrieblicheAltersvorsorgeNachARTIKEl,
        [System.Runtime.Serialization.EnumMember(Value = "Nachrangige_Hinterbliebenenversorgung")]
        Nachrangige_Hinterbliebenenversorgung,
        /// <summary>
        /// Keine holds 36 and is an explicit choice. Like Unbekannt, it is different from the
        /// default value 0.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Keine")]
        Keine,
        [System.Runtime.Serialization.EnumMember(Value = "BetrieblicheAltersversorgung")]
        BetrieblicheAltersversorgung,
        /// <summary>
        /// Individuell holds 38 here, while BT_ST_RentenBeginn has a member with the same string at
        /// 2. The two are separate types, so a stored integer must be read against the right enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Individuell")]
        Individuell,
        [System.Runtime.Serialization.EnumMember(Value = "UnterstuetzungskasseAnnex")]
        UnterstuetzungskasseAnnex,
        [System.Runtime.Serialization.EnumMember(Value = "Altersrente")]
        Altersrente,
        [System.Runtime.Serialization.EnumMember(Value = "Unfallrente")]
        Unfallrente,
        [System.Runtime.Serialization.EnumMember(Value = "Erwerbsminderungsrente")]
        Erwerbsminderungsrente,
        [System.Runtime.Serialization.EnumMember(Value = "Gesetzlich")]
        Gesetzlich,
        [System.Runtime.Serialization.EnumMember(Value = "Uebergang")]
        Uebergang,
        [System.Runtime.Serialization.EnumMember(Value = "AnspruchsgrundlageEKZugewiesen")]
        AnspruchsgrundlageEKZugewiesen,
        [System.Runtime.Serialization.EnumMember(Value = "Arbeitgeber_09")]
        Arbeitgeber_09,
        [System.Runtime.Serialization.EnumMember(Value = "Basis")]
        Basis,
        [System.Runtime.Serialization.EnumMember(Value = "BetriebAbschluss")]
        BetriebAbschluss,
        [System.Runtime.Serialization.EnumMember(Value = "ErstVersorgung")]
        ErstVersorgung,
        [System.Runtime.Serialization.EnumMember(Value = "Fonds")]
        Fonds,
        [System.Runtime.Serialization.EnumMember(Value = "Gesamt_7")]
        Gesamt_7,
        [System.Runtime.Serialization.EnumMember(Value = "Kapital")]
        Kapital,
        [System.Runtime.Serialization.EnumMember(Value = "NichtSteuerlich_6")]
        NichtSteuerlich_6,
        [System.Runtime.Serialization.EnumMember(Value = "Privat_08")]
        Privat_08,
        [System.Runtime.Serialization.EnumMember(Value = "Private")]
        Private,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateAbsicherung")]
        PrivateAbsicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateRenteRechtFreigestellt")]
        PrivateRenteRechtFreigestellt,
        [System.Runtime.Serialization.EnumMember(Value = "PrivaterVertrag")]
        PrivaterVertrag,
        [System.Runtime.Serialization.EnumMember(Value = "Rentenvertrag")]
        Rentenvertrag,
        [System.Runtime.Serialization.EnumMember(Value = "Risikoversorgung")]
        Risikoversorgung,
        [System.Runtime.Serialization.EnumMember(Value = "Sonstig")]
        Sonstig,
        [System.Runtime.Serialization.EnumMember(Value = "SonstigeVorhanden")]
        SonstigeVorhanden,
        [System.Runtime.Serialization.EnumMember(Value = "Sparvertrag")]
        Sparvertrag,
        [System.Runtime.Serialization.EnumMember(Value = "Steuerlich_9")]
        Steuerlich_9,
        [System.Runtime.Serialization.EnumMember(Value = "Umlagekasse")]
        Umlagekasse,
        [System.Runtime.Serialization.EnumMember(Value = "Versorgungswerk_06")]
        Versorgungswerk_06,
        /// <summary>
        /// alleArten holds 67 and starts in lower case; it has to arrive in exactly this spelling
        /// to be read.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "alleArten")]
        alleArten,
        [System.Runtime.Serialization.EnumMember(Value = "PflichtversicherungSchulbersufsgruppe")]
        PflichtversicherungSchulbersufsgruppe,
        [System.Runtime.Serialization.EnumMember(Value = "DirektversicherungNachSteuerParagraf40b")]
        DirektversicherungNachSteuerParagraf40b,
        [System.Runtime.Serialization.EnumMember(Value = "DirektversicherungNachSteuerParagraf3Nr63")]
        DirektversicherungNachSteuerParagraf3Nr63,
        [System.Runtime.Serialization.EnumMember(Value = "PrivaterZukunftsvorsorge")]
        PrivaterZukunftsvorsorge,
        [System.Runtime.Serialization.EnumMember(Value = "Zulagen")]
        Zulagen,
        [System.Runtime.Serialization.EnumMember(Value = "WeitereEinkuenfte")]
        WeitereEinkuenfte,
        [System.Runtime.Serialization.EnumMember(Value = "RestVorhandeneVersorgung")]
        RestVorhandeneVersorgung,
        [System.Runtime.Serialization.EnumMember(Value = "Direktversicherung3Nr63")]
        Direktversicherung3Nr63,
        [System.Runtime.Serialization.EnumMember(Value = "PensionsfondsUnternehmensbezogen")]
        PensionsfondsUnternehmensbezogen,
        [System.Runtime.Serialization.EnumMember(Value = "PensionskasseUnternehmensbezogen")]
        PensionskasseUnternehmensbezogen,
        [System.Runtime.Serialization.EnumMember(Value = "PrivaterFondsUnternehmensbezogen")]
        PrivaterFondsUnternehmensbezogen,
        [System.Runtime.Serialization.EnumMember(Value = "ZulagenfoerderungFuerGeringverdiener")]
        ZulagenfoerderungFuerGeringverdiener,
        [System.Runtime.Serialization.EnumMember(Value = "Riester_Rente")]
        Riester_Rente,
        [System.Runtime.Serialization.EnumMember(Value = "GesetzlicheZusatzversorgungOeD")]
        GesetzlicheZusatzversorgungOeD,
        [System.Runtime.Serialization.EnumMember(Value = "BeihilfefreieAblaufRente")]
        BeihilfefreieAblaufRente,
        [System.Runtime.Serialization.EnumMember(Value = "Direktzusage")]
        Direktzusage,
        [System.Runtime.Serialization.EnumMember(Value = "Sozial")]
        Sozial,
    }


    /// <summary>
    /// Die Immobilienart wird <b>nicht</b> über ST_WohnGewerbeArt geführt!!!
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Immobilientyp", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_Immobilientyp
    {
        /// <summary>
        /// Values here are pinned explicitly from 0 to 6, so reordering these lines leaves their
        /// integers unchanged. Wohnung, at 0, stays the default.
        /// </summary>
        [EnumMember(Value = "Wohnung")]
        Wohnung = 0,

        [EnumMember(Value = "Einfamilienhaus")] 
        Einfamilienhaus = 1,

        [EnumMember(Value = "Zweifamilienhaus")] 
        Zweifamilienhaus = 2,

        [EnumMember(Value = "Mehrfamilienhaus")] 
        Mehrfamilienhaus = 3,

        [EnumMember(Value = "GewerblichesObjekt")]
        GewerblichesObjekt = 4,

        /// <summary>
        /// The Value spells Grundstück with ü, while the member name uses ue. The
        /// DataContractSerializer writes Grundstück and the XmlSerializer writes Grundstueck, and
        /// each reads back only its own form. The integer is pinned at 5.
        /// </summary>
        [EnumMember(Value = "Grundstück")] 
        Grundstueck = 5,

        [EnumMember(Value = "Reihenhaus")] 
        Reihenhaus = 6,
        /// <summary>
        /// ID_0_Mietwohnung has no pin and follows the last pinned member, Reihenhaus = 6, so it
        /// holds 7. The digit 0 in its name is not its value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "ID_0_Mietwohnung")]
        ID_0_Mietwohnung,
    }


    /// <summary>
    /// ST_TerminErinnerung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_TerminErinnerung", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_TerminErinnerung
    {


        /// <summary>
        /// keine
        /// </summary>
        [EnumMember(Value = "KeineErinnerung")]
        KeineErinnerung,


        /// <summary>
        /// vom Kunden gewünscht
        /// </summary>
        [EnumMember(Value = "Gewuenscht")]
        Gewuenscht,


        /// <summary>
        /// vom Berater versendet
        /// </summary>
        [EnumMember(Value = "Versendet")]
        Versendet,
        /// <summary>
        /// Anpassung_noetig holds 3, after KeineErinnerung 0, Gewuenscht 1 and Versendet 2.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Anpassung_noetig")]
        Anpassung_noetig,
        /// <summary>
        /// Email holds 4 and is the last member of this enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Email")]
        Email,
    }


    /// <summary>
    /// Rentenbeginn fix nach DRV bzw angegebenen Zeitpunkt oder individuell nach dieser
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_RentenBeginn", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_RentenBeginn
    {
        /// <summary>
        /// GrvRegelalter holds 0 and is the default, so an unset field of this type reads as this
        /// member.
        /// </summary>
        [EnumMember(Value = "GrvRegelalter")]
        GrvRegelalter,

        [EnumMember(Value = "FruehstmoeglicheGrv")]
        FruehstmoeglicheGrv,

        [EnumMember(Value = "Individuell")]
        Individuell,

        /// <summary>
        /// AnalyseVorgabeWurdeAbgelehnt holds 3, after FruehstmoeglicheGrv at 1 and Individuell at
        /// 2.
        /// </summary>
        [EnumMember(Value = "AnalyseVorgabeWurdeAbgelehnt")]
        AnalyseVorgabeWurdeAbgelehnt,
        /// <summary>
        /// GesetzlichSchnell holds 4 and continues the count without a gap; Alter, Beginn, Jahr and
        /// Monat take 5 to 8.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "GesetzlichSchnell")]
        GesetzlichSchnell,
        [System.Runtime.Serialization.EnumMember(Value = "Alter")]
        Alter,
        [System.Runtime.Serialization.EnumMember(Value = "Beginn")]
        Beginn,
        [System.Runtime.Serialization.EnumMember(Value = "Jahr")]
        Jahr,
        [System.Runtime.Serialization.EnumMember(Value = "Monat")]
        Monat,
    }


    /// <summary>
    /// Art der eigentlichen Versicherung hinter Risiko, etwa Risiko des Aufrufs gegen den Verminderten Rentenversicherungsschutz der VZ
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_RisikoArt", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_RisikoArt
    {
        /// <summary>
        /// RisikoVersicherung holds 0 and is the default; Sterbegeld and Bestattung follow as 1 and
        /// 2.
        /// </summary>
        [EnumMember(Value = "RisikoVersicherung")]
        RisikoVersicherung,

        [EnumMember(Value = "Sterbegeld")]
        Sterbegeld,

        [EnumMember(Value = "Bestattung")]
        Bestattung,
        /// <summary>
        /// BU holds 3 here and UU holds 4. BT_ST_BUVorsorgeart has its own BU member at 13, and the
        /// two belong to different types.
        /// </summary>
        [EnumMember(Value = "BU")]
        BU,
        [EnumMember(Value = "UU")]
        UU,
    }


    /// <summary>
    /// Art des Risikos der Teilanalyse
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_RisikoSparte", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_RisikoSparte
    {
        /// <summary>
        /// PrivatHaftpflicht holds 0 and is the default. Private_Haftpflicht further down is a
        /// separate member at 50 with a different string.
        /// </summary>
        [EnumMember(Value = "PrivatHaftpflicht")]
        PrivatHaftpflicht,

        [EnumMember(Value = "TierhalterHaftpflicht")]
        TierhalterHaftpflicht,

        [EnumMember(Value = "HausundGrundbesitzerHaftpflicht")]
        HausundGrundbesitzerHaftpflicht,

        [EnumMember(Value = "BauherrenHaftpflicht")]
        BauherrenHaftpflicht,

        [EnumMember(Value = "GewaesserschadenHaftpflicht")]
        GewaesserschadenHaftpflicht,

        [EnumMember(Value = "JagdHaftpflicht")]
        JagdHaftpflicht,

        [EnumMember(Value = "DienstHaftpflicht")]
        DienstHaftpflicht,

        [EnumMember(Value = "VermoegensschadenHaftpflicht")]
        VermoegensschadenHaftpflicht,

        [EnumMember(Value = "Hausrat")]
        Hausrat,

        [EnumMember(Value = "HaushaltGlas")]
        HaushaltGlas,

        [EnumMember(Value = "Wohngebaeude")]
        Wohngebaeude,

        [EnumMember(Value = "RohbauSchutz")]
        RohbauSchutz,

        /// <summary>
        /// The vehicle members count on from KFZHaftpflicht at 12 through
        /// OldtimerHaftpflichtVollkasko at 23. Each vehicle kind takes three consecutive values:
        /// liability, then the two kasko variants.
        /// </summary>
        [EnumMember(Value = "KFZHaftpflicht")]
        KFZHaftpflicht,

        [EnumMember(Value = "KFZHaftpflichtVollkasko")]
        KFZHaftpflichtVollkasko,

        [EnumMember(Value = "KFZHaftpflichtTeilkasko")]
        KFZHaftpflichtTeilkasko,

        [EnumMember(Value = "MopedHaftpflicht")]
        MopedHaftpflicht,

        [EnumMember(Value = "MopedHaftpflichtTeilkasko")]
        MopedHaftpflichtTeilkasko,

        [EnumMember(Value = "MopedHaftpflichtVollkasko")]
        MopedHaftpflichtVollkasko,
        
        [EnumMember(Value = "MotorradHaftpflicht")]
        MotorradHaftpflicht,
        
        [EnumMember(Value = "MotorradHaftpflichtTeilkasko")]
        MotorradHaftpflichtTeilkasko,
        
        [EnumMember(Value = "MotorradHaftpflichtVollkasko")]
        MotorradHaftpflichtVollkasko,
        
        [EnumMember(Value = "OldtimerHaftpflicht")]
        OldtimerHaftpflicht,
        
        [EnumMember(Value = "OldtimerHaftpflichtTeilkasko")]
        OldtimerHaftpflichtTeilkasko,
        
        [EnumMember(Value = "OldtimerHaftpflichtVollkasko")]
        OldtimerHaftpflichtVollkasko,
        
        [EnumMember(Value = "RechtsschutzVerkehr")]
        RechtsschutzVerkehr,
        
        [EnumMember(Value = "RechtsschutzPrivatBerufVerkehr")]
        RechtsschutzPrivatBerufVerkehr,
        
        [EnumMember(Value = "RechtsschutzGrundstueckMiete")]
        RechtsschutzGrundstueckMiete,

        [EnumMember(Value = "PferdeTransport")]
        PferdeTransport,
        
        [EnumMember(Value = "WassersportHaftpflicht")]
        WassersportHaftpflicht,
        
        [EnumMember(Value = "WassersportKasko")]
        WassersportKasko,

        /// <summary>
        /// Sonstige holds 30. Sonstige_Sachversicherung, at 75, is a different member with its own
        /// string.
        /// </summary>
        [EnumMember(Value = "Sonstige")]
        Sonstige,
        /// <summary>
        /// Rechtschutz (31) is spelled with a single s, unlike RechtsschutzPrivat (51) and the
        /// other Rechtsschutz members. Reading matches the exact spelling, so neither spelling
        /// stands in for the other.
        /// </summary>
        [EnumMember(Value = "Rechtschutz")]
        Rechtschutz,
        [EnumMember(Value = "GebaeudeGlas")]
        GebaeudeGlas,
        [EnumMember(Value = "RohbauFeuerschutz")]
        RohbauFeuerschutz,
        [EnumMember(Value = "Bauleistung")]
        Bauleistung,
        [EnumMember(Value = "Reisegepaeck")]
        Reisegepaeck,
        [EnumMember(Value = "SchmuckPelz")]
        SchmuckPelz,
        [EnumMember(Value = "Musikinstrumente")]
        Musikinstrumente,
        [EnumMember(Value = "Pferdehalter")]
        Pferdehalter,
        [EnumMember(Value = "Sportbootkasko")]
        Sportbootkasko,
        /// <summary>
        /// Lkw_Versicherung holds 40. LKW_Haftpflicht, LKW_Teilkasko and LKW_Vollkasko, at 93 to
        /// 95, differ in letter case and are separate members.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Lkw_Versicherung")]
        Lkw_Versicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Wohnmobil_Versicherung")]
        Wohnmobil_Versicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateUnfallversicherung")]
        PrivateUnfallversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateUnfallversicherungMitGewisserGesundBeeintraechtigung")]
        PrivateUnfallversicherungMitGewisserGesundBeeintraechtigung,
        [System.Runtime.Serialization.EnumMember(Value = "UnfallzusatzVersicherung")]
        UnfallzusatzVersicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateKrankenversicherungSelbststaendige")]
        PrivateKrankenversicherungSelbststaendige,
        [System.Runtime.Serialization.EnumMember(Value = "KrankenversicherungAngestellte")]
        KrankenversicherungAngestellte,
        [System.Runtime.Serialization.EnumMember(Value = "PrivateKrankenzusatzversicherung")]
        PrivateKrankenzusatzversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "AuslandsKrankenversicherung")]
        AuslandsKrankenversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Hausrat_InventarUndGebaeudeversicherung")]
        Hausrat_InventarUndGebaeudeversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Private_Haftpflicht")]
        Private_Haftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzPrivat")]
        RechtsschutzPrivat,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzPrivatBeruf")]
        RechtsschutzPrivatBeruf,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzSelbststaendige")]
        RechtsschutzSelbststaendige,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzPrivatAktiverVertrag")]
        RechtsschutzPrivatAktiverVertrag,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzPrivatPassiverVertrag")]
        RechtsschutzPrivatPassiverVertrag,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzFirmaAktiverVertrag")]
        RechtsschutzFirmaAktiverVertrag,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzFirmaPassiverVertrag")]
        RechtsschutzFirmaPassiverVertrag,
        [System.Runtime.Serialization.EnumMember(Value = "Hausrat_Rechtsschutz")]
        Hausrat_Rechtsschutz,
        /// <summary>
        /// Kasko holds 59. It is separate from KraftfahrKasko (92) and from each vehicle-specific
        /// kasko member, and each of them has its own string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Kasko")]
        Kasko,
        [System.Runtime.Serialization.EnumMember(Value = "Kraftfahrtschutzbrief")]
        Kraftfahrtschutzbrief,
        [System.Runtime.Serialization.EnumMember(Value = "Direkter_Rechtsschutz")]
        Direkter_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Firmen_Rechtsschutz")]
        Firmen_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Landwirtschafts_Rechtsschutz")]
        Landwirtschafts_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Neugebaeude_Rechtsschutz")]
        Neugebaeude_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Neuwertversicherung")]
        Neuwertversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Praxis_Rechtsschutz")]
        Praxis_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Pruefpapiere")]
        Pruefpapiere,
        [System.Runtime.Serialization.EnumMember(Value = "Verkehrs_Rechtsschutz")]
        Verkehrs_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Vermieter_Rechtsschutz")]
        Vermieter_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Betriebshaftpflicht")]
        Betriebshaftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "Einbruchdiebstahl")]
        Einbruchdiebstahl,
        [System.Runtime.Serialization.EnumMember(Value = "Feuer")]
        Feuer,
        [System.Runtime.Serialization.EnumMember(Value = "Sturm")]
        Sturm,
        [System.Runtime.Serialization.EnumMember(Value = "DrittesRisiko")]
        DrittesRisiko,
        [System.Runtime.Serialization.EnumMember(Value = "Sonstige_Sachversicherung")]
        Sonstige_Sachversicherung,
        /// <summary>
        /// BUNDHANDWERK (76), BUNDIN (77) and FREIE (78) are upper-case strings that must arrive in
        /// exactly this case.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "BUNDHANDWERK")]
        BUNDHANDWERK,
        [System.Runtime.Serialization.EnumMember(Value = "BUNDIN")]
        BUNDIN,
        [System.Runtime.Serialization.EnumMember(Value = "FREIE")]
        FREIE,
        [System.Runtime.Serialization.EnumMember(Value = "BesondereBetriebs_undBerufshaftpflicht_oD")]
        BesondereBetriebs_undBerufshaftpflicht_oD,
        [System.Runtime.Serialization.EnumMember(Value = "BesondereBetriebs_undBerufshaftpflicht_vermoegen")]
        BesondereBetriebs_undBerufshaftpflicht_vermoegen,
        [System.Runtime.Serialization.EnumMember(Value = "ErweiterteFamilien_undSingleHaftpflicht")]
        ErweiterteFamilien_undSingleHaftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "FahrradKomposit")]
        FahrradKomposit,
        [System.Runtime.Serialization.EnumMember(Value = "GlasKomposit")]
        GlasKomposit,
        [System.Runtime.Serialization.EnumMember(Value = "GrundstueckseigentumHaftpflicht")]
        GrundstueckseigentumHaftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "HaftpflichtversicherungFuerSegelRuderSportboote")]
        HaftpflichtversicherungFuerSegelRuderSportboote,
        [System.Runtime.Serialization.EnumMember(Value = "HundehalterHaftpflicht")]
        HundehalterHaftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "KFZ_Rechtsschutz")]
        KFZ_Rechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "Kaskoversicherung_Segelruderboote")]
        Kaskoversicherung_Segelruderboote,
        /// <summary>
        /// Krad_Haftpflicht, Krad_Teilkasko and Krad_Vollkasko hold 89, 90 and 91. They are
        /// distinct from the Motorrad members at 18 to 20, and nothing in the enum links them.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "Krad_Haftpflicht")]
        Krad_Haftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "Krad_Teilkasko")]
        Krad_Teilkasko,
        [System.Runtime.Serialization.EnumMember(Value = "Krad_Vollkasko")]
        Krad_Vollkasko,
        [System.Runtime.Serialization.EnumMember(Value = "KraftfahrKasko")]
        KraftfahrKasko,
        [System.Runtime.Serialization.EnumMember(Value = "LKW_Haftpflicht")]
        LKW_Haftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "LKW_Teilkasko")]
        LKW_Teilkasko,
        [System.Runtime.Serialization.EnumMember(Value = "LKW_Vollkasko")]
        LKW_Vollkasko,
        [System.Runtime.Serialization.EnumMember(Value = "MotorradRechtsschutz")]
        MotorradRechtsschutz,
        [System.Runtime.Serialization.EnumMember(Value = "PKW_Haftpflichtversicherung")]
        PKW_Haftpflichtversicherung,
        [System.Runtime.Serialization.EnumMember(Value = "PKW_Teilkasko")]
        PKW_Teilkasko,
        [System.Runtime.Serialization.EnumMember(Value = "PKW_Vollkasko")]
        PKW_Vollkasko,
        [System.Runtime.Serialization.EnumMember(Value = "RechtsschutzIndividuell")]
        RechtsschutzIndividuell,
        [System.Runtime.Serialization.EnumMember(Value = "Verkehrsrechtschutz")]
        Verkehrsrechtschutz,
        [System.Runtime.Serialization.EnumMember(Value = "WeitereHabUndGutKomposit")]
        WeitereHabUndGutKomposit,
        [System.Runtime.Serialization.EnumMember(Value = "WohngebaeudeMieterUndEigentuemerprivat")]
        WohngebaeudeMieterUndEigentuemerprivat,
        [System.Runtime.Serialization.EnumMember(Value = "Wohnmobil_Haftpflicht")]
        Wohnmobil_Haftpflicht,
        [System.Runtime.Serialization.EnumMember(Value = "Wohnmobil_Teilkasko")]
        Wohnmobil_Teilkasko,
        [System.Runtime.Serialization.EnumMember(Value = "Wohnmobil_Vollkasko")]
        Wohnmobil_Vollkasko,
        /// <summary>
        /// premium_KFZ_Rechtsschutz is the last member and holds 107, so this enum defines 108
        /// values. Its lower-case prefix is part of the string.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "premium_KFZ_Rechtsschutz")]
        premium_KFZ_Rechtsschutz,
    }


    /// <summary>
    /// Risikoprofil der Anlage
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_Risikoprofil", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_Risikoprofil
    {
        /// <summary>
        /// Chance holds 0 and is the default of this enum; Rendite and Sicher follow as 1 and 2.
        /// </summary>
        [EnumMember(Value = "Chance")]
        Chance,

        [EnumMember(Value = "Rendite")]
        Rendite,

        [EnumMember(Value = "Sicher")]
        Sicher,
        [System.Runtime.Serialization.EnumMember(Value="L_RisikenEkel")]
        L_RisikenEkel,
        [System.Runtime.Serialization.EnumMember(Value="L_RisikenMaessig")]
        L_RisikenMaessig,
        [System.Runtime.Serialization.EnumMember(Value="L_RisikengrossVorsichtig")]
        L_RisikengrossVorsichtig,
        [System.Runtime.Serialization.EnumMember(Value="sicherheitsorientiert")]
        sicherheitsorientiert,
        /// <summary>
        /// Sicherheit (7), Sicher (2) and sicherheitsorientiert (6) are three different members.
        /// Their strings differ, so none of them reads back as another.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Sicherheit")]
        Sicherheit,
        [System.Runtime.Serialization.EnumMember(Value="Ausgewogen")]
        Ausgewogen,
        [System.Runtime.Serialization.EnumMember(Value="Renditeorientiert")]
        Renditeorientiert,
        [System.Runtime.Serialization.EnumMember(Value="kapitalmarktorientiert")]
        kapitalmarktorientiert,
        /// <summary>
        /// fondsgebunden ends the enum at 11, which gives 12 values.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="fondsgebunden")]
        fondsgebunden,
    }


    /// <summary>
    /// Wünsche zur Versorgung, im Grunde die Besonderheiten des Zieles, welche die Analyse und Anpassung prägen.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_VersorgungsWunschArt", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_VersorgungsWunschArt
    {
        /// <summary>
        /// BeitragStaatlichGefoerdert holds 0 and is the default, so an unset field of this type
        /// reads as this wish rather than as no wish.
        /// </summary>
        [EnumMember(Value = "BeitragStaatlichGefoerdert")]
        BeitragStaatlichGefoerdert,

        [EnumMember(Value = "Kapitalwahl")]
        Kapitalwahl,

        [EnumMember(Value = "HartzIVSicher")]
        HartzIVSicher,

        [EnumMember(Value = "BeitragVererbbar")]
        BeitragVererbbar,
        /// <summary>
        /// Die Razahlung der Prämie, beispielsweise bei Unfall oder Arbeitslosigkeit 
        /// </summary>
        [EnumMember(Value = "Beitragsrueckzahlung")]
        Beitragsrueckzahlung,

        /// <summary>
        /// Guenstig holds 5. The count runs on through Beitragsrueckzahlung, which takes 4 after
        /// BeitragVererbbar at 3.
        /// </summary>
        [EnumMember(Value = "Guenstig")]
        Guenstig,

        [EnumMember(Value = "MitHinterbliebenenvorsorge")]
        MitHinterbliebenenvorsorge,

        [EnumMember(Value = "LeistungBeiSchwererErkrankung")]
        LeistungBeiSchwererErkrankung,

        [EnumMember(Value = "LeistungTodUndErleben")]
        LeistungTodUndErleben,

        [EnumMember(Value = "LebenslangeRente")]
        LebenslangeRente,

        /// <summary>
        /// Assistance is the last member and holds 10.
        /// </summary>
        [EnumMember(Value = "Assistance")]
        Assistance,
    }


    /// <summary>
    /// Art der Absicherung speziell bei BU
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_BuArtID", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_BuArtID
    {
        /// <summary>
        /// Berufsunfaehigkeit holds 0 and is the default. The same string also names a member of
        /// BT_ST_TeilanalyseArt, where it holds 6.
        /// </summary>
        [EnumMember(Value = "Berufsunfaehigkeit")]
        Berufsunfaehigkeit,

        [EnumMember(Value = "Erwerbsunfaehigkeit")]
        Erwerbsunfaehigkeit,

        [EnumMember(Value = "Grundunfaehigkeit")]
        Grundunfaehigkeit,

        [EnumMember(Value = "Dienstunfaehigkeit")]
        Dienstunfaehigkeit,

        [EnumMember(Value = "DreadDisease")]
        DreadDisease,

        [EnumMember(Value = "Schulunfaehigkeit")]
        Schulunfaehigkeit,

        /// <summary>
        /// BUART_AbgelaufeneRente holds 6, and the packed members below continue at 7, 8 and 9.
        /// </summary>
        [EnumMember(Value = "BUART_AbgelaufeneRente")]
        BUART_AbgelaufeneRente,
        [System.Runtime.Serialization.EnumMember(Value = "KeinAbgleich")]
        KeinAbgleich,
        [System.Runtime.Serialization.EnumMember(Value = "Arbeitsunfaehigkeit")]
        Arbeitsunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value = "Pflegjalvenex")]
        Pflegjalvenex,
    }


    /// <summary>
    /// Art der Sozialversicherung
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_SozialversicherungArt", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_SozialversicherungArt
    {
        /// <summary>
        /// Rente holds 0 and is the default; Arbeitslos, Krankheit and Pflege follow as 1, 2 and 3.
        /// </summary>
        [EnumMember(Value = "Rente")]
        Rente,

        [EnumMember(Value = "Arbeitslos")]
        Arbeitslos,

        [EnumMember(Value = "Krankheit")]
        Krankheit,

        [EnumMember(Value = "Pflege")]
        Pflege,

        /// <summary>
        /// SVAllgemein holds 4, and the two members below follow as 5 and 6.
        /// </summary>
        [EnumMember(Value = "SVAllgemein")]
        SVAllgemein,
        [EnumMember(Value = "ZALRORIX")]
        ZALRORIX,
        [EnumMember(Value = "Zusatzkv")]
        Zusatzkv,
    }


    /// <summary>
    /// ST_TeilanalyseArt
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_TeilanalyseArt", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_TeilanalyseArt
    {
        /// <summary>
        /// RundumSchutzMobil holds 0 and is the default. The enum runs to Versorgung at 17, which
        /// gives 18 values.
        /// </summary>
        [EnumMember(Value = "RundumSchutzMobil")]
        RundumSchutzMobil,

        [EnumMember(Value = "Existenzsicherheit")]
        Existenzsicherheit,

        [EnumMember(Value = "Zukunftssicherheit")]
        Zukunftssicherheit,

        [EnumMember(Value = "HabUndGut")]
        HabUndGut,
        [System.Runtime.Serialization.EnumMember(Value = "Sterbegeld")]
        Sterbegeld,
        [System.Runtime.Serialization.EnumMember(Value = "Hinterbliebenenversorgung")]
        Hinterbliebenenversorgung,
        [System.Runtime.Serialization.EnumMember(Value = "Berufsunfaehigkeit")]
        Berufsunfaehigkeit,
        [System.Runtime.Serialization.EnumMember(Value = "Absicherung")]
        Absicherung,
        [System.Runtime.Serialization.EnumMember(Value = "Beratung")]
        Beratung,
        /// <summary>
        /// EINNAHMEN_AUSGABEN_KALKULATION holds 9 and, like VORSORGEBEDARF at 15, is written
        /// entirely in capitals on the wire.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value = "EINNAHMEN_AUSGABEN_KALKULATION")]
        EINNAHMEN_AUSGABEN_KALKULATION,
        [System.Runtime.Serialization.EnumMember(Value = "Gesundheit")]
        Gesundheit,
        [System.Runtime.Serialization.EnumMember(Value = "HaftpflichtunfallRisiko")]
        HaftpflichtunfallRisiko,
        [System.Runtime.Serialization.EnumMember(Value = "KomplettAnalyse")]
        KomplettAnalyse,
        [System.Runtime.Serialization.EnumMember(Value = "Schnellcheck")]
        Schnellcheck,
        [System.Runtime.Serialization.EnumMember(Value = "Sonstiges")]
        Sonstiges,
        [System.Runtime.Serialization.EnumMember(Value = "VORSORGEBEDARF")]
        VORSORGEBEDARF,
        [System.Runtime.Serialization.EnumMember(Value = "Versicherungscheck")]
        Versicherungscheck,
        [System.Runtime.Serialization.EnumMember(Value = "Versorgung")]
        Versorgung,
    }


    /// <summary>
    /// Art der Vorsorge, die im Reformgesetz definiert ist, welche an der Rentenversicherung definirt nach Grad / Umfang der Erwerbsfähigkeit ist
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_BUVorsorgeart", Namespace = "http://www.bipro.net/namespace/analyse")]
    public enum BT_ST_BUVorsorgeart
    {
        /// <summary>
        /// VolleErwerbsminderungsrente holds 0 and is the default; HalbeErwerbsminderungsrente and
        /// KeineErwerbsminderungsrente follow as 1 and 2.
        /// </summary>
        [EnumMember(Value = "VolleErwerbsminderungsrente")]
        VolleErwerbsminderungsrente,

        [EnumMember(Value = "HalbeErwerbsminderungsrente")]
        HalbeErwerbsminderungsrente,

        [EnumMember(Value = "KeineErwerbsminderungsrente")]
        KeineErwerbsminderungsrente,

        /// <summary>
        /// KompassKlassisch holds 3. From Nein at 4 the members are packed and run to BU at 13.
        /// </summary>
        [EnumMember(Value = "KompassKlassisch")]
        KompassKlassisch,
        [System.Runtime.Serialization.EnumMember(Value = "Nein")]
        Nein,
        [System.Runtime.Serialization.EnumMember(Value = "Invaliditaet")]
        Invaliditaet,
        [System.Runtime.Serialization.EnumMember(Value = "GesetzlichOderZusatz")]
        GesetzlichOderZusatz,
        [System.Runtime.Serialization.EnumMember(Value = "Hausfrau")]
        Hausfrau,
        [System.Runtime.Serialization.EnumMember(Value = "Schueler")]
        Schueler,
        /// <summary>
        /// The short EnumMember form returns here and means the same attribute. AlleEinbeziehen
        /// holds 9, and Beides_2 holds 11, so the digit in its name is not its value.
        /// </summary>
        [EnumMember(Value = "AlleEinbeziehen")]
        AlleEinbeziehen,
        [EnumMember(Value = "AltausBUHalbeRente")]
        AltausBUHalbeRente,
        [EnumMember(Value = "Beides_2")]
        Beides_2,
        [EnumMember(Value = "HalberEU")]
        HalberEU,
        [System.Runtime.Serialization.EnumMember(Value = "BU")]
        BU,
    }
}
