/*
 * Message kinds that XmlSerializer writes as type ST_Meldungsart in the datentypen namespace.
 * Unlike BT_ST_Meldung, this enum has no DataContractAttribute, and every EnumMember Value equals
 * its member name. The wire text is therefore the name, whichever serializer is used. Integers
 * follow position from Fehler at 0 to Restriktion at 31; an explicit 32 on Allgemein then
 * continues the count to technische_Meldungen at 59.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.Global.Meldung
{
    [Serializable]
    [XmlTypeAttribute ( Namespace = "http://www.bipro.net/namespace/datentypen", TypeName = "ST_Meldungsart" )]
    public enum BT_ST_Meldungsart
    {
        /// <summary>
        /// Fehler is 0 and therefore the default, which is why IBT_Meldung declares ArtID as
        /// nullable: a missing kind can be null rather than Fehler.
        /// </summary>
        [EnumMember ( Value = "Fehler" )]
        Fehler,

        [EnumMember ( Value = "Hinweis" )]
        Hinweis,

        [EnumMember ( Value = "Warnung" )]
        Warnung,
        [System.Runtime.Serialization.EnumMember(Value="Ausrufezeichen")]
        Ausrufezeichen,
        [System.Runtime.Serialization.EnumMember(Value="BUZahlenmaessigeBeschraenkung")]
        BUZahlenmaessigeBeschraenkung,
        [System.Runtime.Serialization.EnumMember(Value="E")]
        E,
        [System.Runtime.Serialization.EnumMember(Value="Exception")]
        Exception,
        [System.Runtime.Serialization.EnumMember(Value="F")]
        F,
        [System.Runtime.Serialization.EnumMember(Value="FehlerBipro")]
        FehlerBipro,
        [System.Runtime.Serialization.EnumMember(Value="L_0")]
        L_0,
        [System.Runtime.Serialization.EnumMember(Value="Pflichtfeld")]
        Pflichtfeld,
        [System.Runtime.Serialization.EnumMember(Value="Pruefung")]
        Pruefung,
        [System.Runtime.Serialization.EnumMember(Value="Systemfehler")]
        Systemfehler,
        [System.Runtime.Serialization.EnumMember(Value="FehlerBearbeitbar")]
        FehlerBearbeitbar,
        [System.Runtime.Serialization.EnumMember(Value="Technischer_Fehler")]
        Technischer_Fehler,
        [System.Runtime.Serialization.EnumMember(Value="kritisch")]
        kritisch,
        [System.Runtime.Serialization.EnumMember(Value="LD_INTERN_FEHLER")]
        LD_INTERN_FEHLER,
        /// <summary>
        /// KeinFehler is 17, not 0, so testing an ArtID for zero tests for Fehler, not for
        /// KeinFehler.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="KeinFehler")]
        KeinFehler,
        [System.Runtime.Serialization.EnumMember(Value="Nvg")]
        Nvg,
        [System.Runtime.Serialization.EnumMember(Value="Vtr_Bearbeitungsstand")]
        Vtr_Bearbeitungsstand,
        [System.Runtime.Serialization.EnumMember(Value="FehlerExterneKomponente")]
        FehlerExterneKomponente,
        [System.Runtime.Serialization.EnumMember(Value="FehlerSchnittstelle")]
        FehlerSchnittstelle,
        [System.Runtime.Serialization.EnumMember(Value="HinweisTop")]
        HinweisTop,
        [System.Runtime.Serialization.EnumMember(Value = "BLF")]
        BLF,
        [System.Runtime.Serialization.EnumMember(Value = "Info")]
        Info,
        [System.Runtime.Serialization.EnumMember(Value = "BTApplikationsmeldung")]
        BTApplikationsmeldung,
        [System.Runtime.Serialization.EnumMember(Value = "Schluessel")]
        Schluessel,
        [System.Runtime.Serialization.EnumMember(Value = "xBearbeitungNichtOK")]
        xBearbeitungNichtOK,
        [System.Runtime.Serialization.EnumMember(Value="Erfolg")]
        Erfolg,
        [System.Runtime.Serialization.EnumMember(Value = "Sicherheitsmeldung")]
        Sicherheitsmeldung,
        [System.Runtime.Serialization.EnumMember(Value = "T")]
        T,
        // Appended for the bAV front end (093).
        [System.Runtime.Serialization.EnumMember(Value = "Restriktion")]
        Restriktion,
        /// <summary>
        /// Allgemein = 32 equals the next implicit position after Restriktion at 31, so any member
        /// inserted above it would also reach 32 and share that value. Members from here on have no
        /// EnumMember.
        /// </summary>
        Allgemein = 32,
        BT_MachCrashlogPrio9,
        Bestaetigungsmeldung,
        Echtzeittests,
        FachlicherFehler,
        FehlerAllgemein,
        FehlerExceptionWird,
        Fehler_CalneDex,
        Forderung,
        Geschaeftliche_Randbedingung_nicht_erfuellt,
        HinweisMussSein,
        /// <summary>
        /// I (43), Information (44), InfoMeldung (45), Info (24) and c_Info (58) are all separate
        /// members with their own integers.
        /// </summary>
        I,
        Information,
        InfoMeldung,
        KO_000,
        KO_001,
        Kein_Gespraech,
        Liste,
        MBL_000,
        MWst,
        Paketfehler,
        Plausi,
        Pruefmeldung,
        ST_3001_Allgemein,
        Sperre,
        Unbekannt,
        c_Info,
        technische_Meldungen,
    };

}
