/*
 * Declares the data model of an Antragspruefung: an enum of internal result kinds and
 * property-only interfaces that nest from the whole check down to single cost types. A check holds
 * a list typed BT_Pruefergebnis, each result a list per insured person, each of those a list per
 * tariff, and each tariff a list per Kostenart, with Kondition lists and Unterlage entries at the
 * lower levels. The interfaces hold no logic and need no call order; null on a nullable property
 * means the value was not given.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    /// <summary>
    /// Members take implicit values in declaration order, so Normal is 0 and Zuschlagspruefung 40;
    /// inserting or reordering members shifts every later number wherever that number is stored. A
    /// DataContractSerializer writes the EnumMember string, XmlSerializer writes the member name
    /// under the XmlType name without the BT_ prefix, and for every member here the two strings
    /// match.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "ST_ArtPruefergebnisIntern", Namespace = "http://services.versicherer.example/bipro/kranken")]
    public enum BT_ST_ArtPruefergebnisIntern
    {
        [EnumMember(Value = "Normal")]
        Normal,
        [EnumMember(Value = "Hinweis")]
        Hinweis,
        [EnumMember(Value = "Risikozuschlag")]
        Risikozuschlag,
        [EnumMember(Value = "Leistungseinschraenkung")]
        Leistungseinschraenkung,
        [EnumMember(Value = "Leistungsausschluss")]
        Leistungsausschluss,
        [EnumMember(Value = "Unterlage")]
        Unterlage,
        [EnumMember(Value = "Selbstauskunft")]
        Selbstauskunft,
        [EnumMember(Value = "Arztauskunft")]
        Arztauskunft,
        [EnumMember(Value = "UnterlagenAuswerten")]
        UnterlagenAuswerten,
        [EnumMember(Value = "Vorlage")]
        Vorlage,
        [EnumMember(Value = "Rueckstellung")]
        Rueckstellung,
        [EnumMember(Value = "Ablehnung")]
        Ablehnung,
        [EnumMember(Value = "AbgabeAnDenInnendienst")]
        AbgabeAnDenInnendienst,
        [System.Runtime.Serialization.EnumMember(Value="bitteUeberpruefen")]
        bitteUeberpruefen,
        /// <summary>
        /// The gewicht members are declared 100, 50, 60 and on, so the number in a name says
        /// nothing about its value: gewicht100 is 14 and gewicht50 is 15.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="gewicht100")]
        gewicht100,
        [System.Runtime.Serialization.EnumMember(Value="gewicht50")]
        gewicht50,
        [System.Runtime.Serialization.EnumMember(Value="gewicht60")]
        gewicht60,
        [System.Runtime.Serialization.EnumMember(Value="gewicht65")]
        gewicht65,
        [System.Runtime.Serialization.EnumMember(Value="gewicht70")]
        gewicht70,
        [System.Runtime.Serialization.EnumMember(Value="gewicht80")]
        gewicht80,
        [System.Runtime.Serialization.EnumMember(Value="gewicht90")]
        gewicht90,
        [System.Runtime.Serialization.EnumMember(Value="grundVorhanden")]
        grundVorhanden,
        [System.Runtime.Serialization.EnumMember(Value="notAcceptable")]
        notAcceptable,
        [System.Runtime.Serialization.EnumMember(Value="valuationRequired")]
        valuationRequired,
        [System.Runtime.Serialization.EnumMember(Value="weitereFragen")]
        weitereFragen,
        [System.Runtime.Serialization.EnumMember(Value="wichtigeFragen")]
        wichtigeFragen,
        [System.Runtime.Serialization.EnumMember(Value="Antrag")]
        Antrag,
        [System.Runtime.Serialization.EnumMember(Value="Fremdgesellschaft")]
        Fremdgesellschaft,
        [System.Runtime.Serialization.EnumMember(Value="Santrax")]
        Santrax,
        [System.Runtime.Serialization.EnumMember(Value="UmV")]
        UmV,
        [System.Runtime.Serialization.EnumMember(Value="Rueckfrage")]
        Rueckfrage,
        /// <summary>
        /// This member and Praxisgebühr carry umlauts in both name and wire string, so parsing or
        /// comparing by string needs those exact characters; Rueckfragebestaetigung does not match.
        /// </summary>
        [System.Runtime.Serialization.EnumMember(Value="Rückfragebestätigung")]
        Rückfragebestätigung,
        [System.Runtime.Serialization.EnumMember(Value="Tarifausschluss")]
        Tarifausschluss,
        [System.Runtime.Serialization.EnumMember(Value="Nachversicherungsgarantie")]
        Nachversicherungsgarantie,
        [System.Runtime.Serialization.EnumMember(Value="Anzeigepflicht")]
        Anzeigepflicht,
        [System.Runtime.Serialization.EnumMember(Value="Praxisgebühr")]
        Praxisgebühr,
        [System.Runtime.Serialization.EnumMember(Value="VariabelAbhaengig")]
        VariabelAbhaengig,
        [System.Runtime.Serialization.EnumMember(Value="Arztanfrage")]
        Arztanfrage,
        [System.Runtime.Serialization.EnumMember(Value="Ergaenzung")]
        Ergaenzung,
        [System.Runtime.Serialization.EnumMember(Value="Ausschluss")]
        Ausschluss,
        [System.Runtime.Serialization.EnumMember(Value="Zuschlagspruefung")]
        Zuschlagspruefung,
    }

    public interface IBT_Antragspruefung
    {
        bool? FragenAmPOS
        {
            get;
            set;
        }
        int? AnzahlPruefungen
        {
            get;
            set;
        }

        BT_ST_ArtAntragspruefung? ArtID
        {
            get;
            set;
        }

        BT_List<BT_Pruefergebnis> Pruefergebnis
        {
            get;
            set;
        }
    }

    /// <summary>
    /// ArtID uses BT_ST_ArtPruefergebnis and ArtIDintern the enum above, so one result can carry
    /// both kinds, each with its own free text beside it.
    /// </summary>
    public interface IBT_PruefergebnisBasis
    {
        BT_ST_ArtPruefergebnis? ArtID
        {
            get;
            set;
        }

        string Hinweis
        {
            get;
            set;
        }

        BT_ST_ArtPruefergebnisIntern? ArtIDintern
        {
            get;
            set;
        }

        string KlassifizierungHinweis
        {
            get;
            set;
        }
    }

    public interface IBT_Pruefergebnis
    {
        string Ergebnistext
        {
            get;
            set;
        }

        string Datenbankversion
        {
            get;
            set;
        }

        BT_List<BT_PruefergebnisJeVP> PruefergebnisJeVP
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Per-person level: pairs BetroffenePerson with that person's tariff results and a list of
    /// Unterlage.
    /// </summary>
    public interface IBT_PruefergebnisJeVP
    {
        BT_List<BT_PruefergebnisJeTarif> PruefergebnisJeTarif
        {
            get;
            set;
        }

        BT_BetroffenePerson BetroffenePerson
        {
            get;
            set;
        }

        BT_List<BT_Unterlage> Unterlage
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Per-tariff level keyed by the ProduktID string; Kondition holds conditions for the whole
    /// tariff, and each per-Kostenart entry has its own Kondition list.
    /// </summary>
    public interface IBT_PruefergebnisJeTarif
    {
        string ProduktID
        {
            get;
            set;
        }

        BT_List<BT_Kondition> Kondition
        {
            get;
            set;
        }

        BT_List<BT_PruefergebnisJeKostenart> PruefergebnisJeKostenart
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Lowest level: unlike the per-person level, it holds a single Unterlage rather than a list.
    /// </summary>
    public interface IBT_PruefergebnisJeKostenart
    {
        string Kostenart
        {
            get;
            set;
        }

        BT_List<BT_Kondition> Kondition
        {
            get;
            set;
        }

        BT_Unterlage Unterlage
        {
            get;
            set;
        }
    }

    public interface IBT_Unterlage
    {
        string Name
        {
            get;
            set;
        }

        string Druckstuecknummer
        {
            get;
            set;
        }

        /// <summary>
        /// Grund is a list while KlassifizierungGrund is one string for the whole list.
        /// </summary>
        BT_List<string> Grund
        {
            get;
            set;
        }

        string Hinweis
        {
            get;
            set;
        }

        string KlassifizierungGrund
        {
            get;
            set;
        }
    }
}
