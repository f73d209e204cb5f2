using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using System.Xml.Serialization;
using System;

namespace SYRIVO.Net.DM.Bipro.Allgemein
{
    /// <summary>
    /// Der reine Gegenstand, der noch nicht weiter ausspezifiziert ist.
    /// </summary>
    public interface IBT_Gegenstandsrolle
    {
        /// <summary>
        /// Identifier only; further data about the item lives on IBT_Gegenstand.
        /// </summary>
        String GegenstandID { get; set; }
    }


    public interface IBT_Gegenstand
    {
        String GegenstandID { get; set; }
        BT_List<BT_ZusaetzlicheGegenstandsdaten> ZusaetzlicheGegenstandsdaten { get; set; }
    }
    
    
    public interface IBT_Nicht
    {
        /// <summary>
        /// Negates exactly one condition, while IBT_Oder and IBT_Und combine a list.
        /// </summary>
        BT_Bedingung Bedingung { get; set; }
    }


    public interface IBT_Oder
    {
        /// <summary>
        /// Satisfied when any listed condition holds; the handling of an empty list is left to the
        /// evaluating code.
        /// </summary>
        BT_List<BT_Bedingung> Bedingung { get; set; }
    }


    public interface IBT_Und
    {
        /// <summary>
        /// Satisfied when all listed conditions hold.
        /// </summary>
        BT_List<BT_Bedingung> Bedingung { get; set; }
    }


    public interface IBT_Vermittlerrolle
    {
        /// <summary>
        /// Wert is read together with Werteinheit; a number without its unit has no defined
        /// meaning.
        /// </summary>
        decimal? Wert { get; set; }
        BT_EnumVermittlerrolleSchluesselBasis Wertschluessel { get; set; }
        BT_ST_Berechnungseinheit? Werteinheit { get; set; }
        BT_ST_Vermittlerrolle? ArtID { get; set; }
        BT_ST_Vermittlertyp? Vermittlertyp { get; set; }
    }
    
    /// <summary>
    /// Der eigentliche Vermittler.
    /// </summary>
    public interface IBT_Vermittler
    {
        String VermittlernummerVU { get; set; }
        String VermittlernummerVM { get; set; }
        /// <summary>
        /// PartnerID links the broker to a partner record; VU and VM numbers identify the same
        /// broker on the insurer and broker side.
        /// </summary>
        String PartnerID { set; get; }
        String IHKRegistrierungsnummer { get; set; }
        BT_ST_Vermittlerart? Art { get; set; }
        BT_List<BT_Vermittlerrolle> Vermittlerrolle { get; set; }
    }

    /// <summary>
    /// Eine Prüfsumme.
    /// </summary>
    public interface IBT_Pruefsumme
    {
        BT_ST_Pruefsummetyp? Typ { get; set; }
        /// <summary>
        /// Held as text so any checksum type given by Typ fits; it is meant to be compared against
        /// the bytes in Daten of the owning file.
        /// </summary>
        String Wert { get; set; }
    }


    /// <summary>
    /// <para>
    ///   Gibt bekannt, dass eine Datei registriert oder modifiziert wurde. Meldet die Versicherungsschnittstelle eine über die
    ///   GDV-Datei hinausgehende Datei. Wird diese in das Maklerverwaltungsprogramm geholt geschickt.
    /// </para>
    /// <para>
    ///   Die Datei kann hier auch als download-Link erfolgen, um bei Dringlichkeit die Datei umgehen mit diesem abholen zu können.
    /// </para>
    /// </summary>
    public interface IBT_Datei
    {
        /// <summary>
        /// Nullable so an absent element stays null rather than defaulting to the first enum value.
        /// </summary>
        BT_ST_Dateityp? Dateityp { get; set; }
        BT_ST_Komprimierungstyp? Komprimierungstyp { get; set; }
        BT_List<BT_ST_DokumentartID> DokumentartID { get; set; }
        BT_Pruefsumme Pruefsumme { get; set; }

        /// <summary>
        /// Used by IBT_Dokumentanforderung and IBT_Dokumentinformation to refer to this file.
        /// </summary>
        String DateiID { get; set; }

        /// <summary>
        /// Dateiname im Format 8.3
        /// </summary>
        String Dateiname { get; set; }

        /// <summary>
        /// Auf Dokumentebene nur in 7.8.5 möglich. Ab 7.8.6 oder 7.8.9 auch auf Vorgangsebene. Wenn das der Fall ist, bzw. nur dann, soll auf Dokumentenebene  
        /// </summary>
        String Datenlink { get; set; }

        /// <summary>
        /// Dates are carried as strings; parsing and format are left to the caller.
        /// </summary>
        String Erstelldatum { get; set; }


        /// <summary>
        /// <para>Optionale Angabe des Inhalts an die andere Seite. Sollte von der Gegenseite bei der Anforderung nach Dokumenten entsprechend Bipro-Leitfaden behandelt werden.</para>
        /// <para>Der Inhalt soll an die Gegenseite kommuniziert werden, welche dann soll.</para>
        /// </summary>
        Byte[] Daten { get; set; }
    }


    public interface IBT_Dokumentanforderung
    {
        BT_ST_Versandart? Versandart { get; set; }
        String Empfaenger { get; set; }
        String ReferenzEmpfaenger { get; set; }
        Boolean? VermittleranschriftAufDokument { get; set; }


        /// <summary>
        /// Bei der Anforderung wird hier das Dokument eindeutig über seine BiPRO-Dokumentenart ausgewählt, welche zugleich
        /// </summary>
        BT_List<BT_ST_DokumentartID> ArtID { get; set; }


        /// <summary>
        /// Für den Geschäftsvorgang, entweder von Vermittler angefordert, oder von VU im Zuge einer Rückfrage angefordert.
        /// </summary>
        String DateiID { get; set; }


        /// <summary>
        /// besondere vermittlerspezifische Dokumentenergänzung
        /// </summary>
        BT_List<BT_Datei> VermittlerSpezifischeDokumentenergaenzung { get; set; }
    }


    public interface IBT_Dokumentinformation
    {
        /// <summary>
        /// Nullable and single, unlike the list in IBT_Datei, so an information entry names at most
        /// one document type.
        /// </summary>
        BT_ST_DokumentartID? DokumentartID { get; set; }
        String DateiID { get; set; }

        /// <summary>
        /// Bessere Beschreibung als Dateiname, denn nur bei bestimmten Dokumentenarten kann der Dokumentenname frei gestaltet werden.
        /// </summary>
        String Bezeichnung { get; set; }

        String Erlaeuterung { get; set; }
        /// <summary>
        /// Carried as a string; the end of availability is not parsed here.
        /// </summary>
        String BereitstellungBis { get; set; }
    }


    /// <summary>
    /// Enthält Verwaltungsinformationen für den Geschäftsvorgang.
    /// </summary>
    public interface IBT_Geschaeftsvorgang
    {
        String VorgangsnummerVU { get; set; }
        String VorgangsnummerVM { get; set; }
        String Erstelldatum { get; set; }
        String Freitext { get; set; }
        /// <summary>
        /// Nullable so an unset process type is not read as the first enum value.
        /// </summary>
        BT_ST_GeVoArt? ArtID { get; set; }
        BT_List<BT_Vermittler> Vermittler { get; set; }
        BT_List<BT_Dokumentanforderung> Dokumentanforderung { get; set; }
        BT_List<BT_Datei> Datei { get; set; }
        BT_List<BT_Dokumentinformation> Dokumentinformation { get; set; }
    }


    public interface IBT_Objekt
    {
        BT_Erweiterung Erweiterung { get; set; }
    }
    
    public interface IBT_Vertragsnummer
    {
        String Versicherungsscheinnummer { get; set; }
        String DruckaufbereiteteVersicherungsscheinnummer { get; set; }
        String VorgangsnummerVU { get; set; }
    }

    public interface IBT_FrageZeitraum
    {
        BT_AntwortZeitraum AntwortZeitraum { get; set; }
    }


    public interface IBT_FrageText
    {
        BT_AntwortText AntwortText { get; set; }
        /// <summary>
        /// Nullable; null means no length limit is given for the free-text answer.
        /// </summary>
        int? MaximaleTextlaenge { get; set; }
    }


    public interface IBT_FrageDatum
    {
        BT_AntwortDatum AntwortDatum { get; set; }
    }


    public interface IBT_FrageWerteliste
    {
        BT_AntwortWerteliste AntwortWerteliste { get; set; }
        /// <summary>
        /// The permitted values for the answer list; the answer is expected to be one of these
        /// strings.
        /// </summary>
        BT_List<String> MoeglicherWert { get; set; }
    }


    public interface IBT_FrageZahl
    {
        BT_AntwortZahl AntwortZahl { get; set; }
    }


    public interface IBT_FrageJaNein
    {
        BT_AntwortJaNein AntwortJaNein { get; set; }
    }


    /// <summary>
    /// Eine Datei
    /// </summary>
    public interface IBT_FileRequest
    {
        /// <summary>
        /// A request may name several files in one call.
        /// </summary>
        BT_List<BT_Datei> Datei { get; set; }
    }


    /// <summary>
    /// Unabhängig von der angeforderten Datei enthält die Response die angeforderte Datei.
    /// </summary>
    public interface IBT_FileResponse
    {
        BT_List<BT_Datei> Datei { get; set; }
    }

    /// <summary>
    /// Versicherungsunternehmen mit NR, Anzeigename und Ort.
    /// </summary>
    public interface IBT_Versicherungsunternehmen
    {
        String Nummer { get; set; }
        String Name { get; set; }
        String Ort { get; set; }
        String Geschaeftsstelle { get; set; }
        BT_ST_VUNummernart? Nummernart { get; set; }
        String PartnerID { get; set; }
    }

    public interface IBT_EinfacheFrage
    {
        /// <summary>
        /// Die fachliche ID ist eine Kombination (z. B. aus Sparte und Dokument) zur fachlichen Identifikation in der Fragenkomplex-ID
        /// </summary>
        string FachlicheID { set; get; }


        /// <summary>
        /// Die technische ID ist ein Schlüsselwert zur technischen Identifizierung im Fragenkomplex.
        /// </summary>
        String TechnischeID { get; set; }


        /// <summary>
        /// Frage-Text
        /// </summary>
        String Text { get; set; }


        /// <summary>
        /// Wenn ja, dann kann die Antwort darüber hinaus noch mit Freitext formuliert werden
        /// </summary>
        Boolean? FreitextErlaubt { get; set; }
    }

    /// <summary>
    /// Das Element im Fragenkomplex. Verfeinert die Sortierung und zugleich den Hintergrund oder einfach Makler-vs.-VU-Agenda
    /// </summary>
    public interface IBT_Element
    {
        /// <summary>
        /// Ordnungsnummer sets the sort order, while Anzeigenummer is only the displayed label and
        /// may differ.
        /// </summary>
        int? Ordnungsnummer { get; set; }
        string Anzeigenummer { get; set; }
    }

    public interface IBT_Fragenkomplex
    {
        /// <summary>
        /// Not nullable, so a complex always carries a type.
        /// </summary>
        BT_EnumFragenkomplexArtBasis ArtID { get; set; }
        String Bezeichnung { get; set; }
        BT_List<BT_Element> Element { get; set; }
    }

    /// <summary>
    /// Die reine Frage, noch ohne korrespondierenden Antwort
    /// </summary>
    public interface IBT_Frage
    {
        /// <summary>
        /// Freitext zur Erläuterung der Frage
        /// </summary>
        String Erlaeuterung { get; set; }
        BT_Bedingung Bedingung { get; set; }
    }


    public interface IBT_KomplexeFrage
    {
        string FachlicheID { get; set; }
        string Text { get; set; }
        /// <summary>
        /// Groups several simple questions under one shared text and FachlicheID.
        /// </summary>
        BT_List<BT_EinfacheFrage> EinfacheFrage { get; set; }
    }

    public interface IBT_Gliederungspunkt
    {
        String Text { get; set; }
        BT_List<BT_Element> Element { get; set; }
    }

    public interface IBT_Status
    {
        /// <summary>
        /// Status and messages belong to the process named by ProzessID.
        /// </summary>
        String ProzessID { get; set; }
        String Zeitstempel { get; set; }
        BT_ST_Status? StatusID { get; set; }
        String Gueltigkeitsende { get; set; }
        /// <summary>
        /// Nullable; null means the pending state was not reported, as opposed to false.
        /// </summary>
        bool? Schwebe { get; set; }
        /// <summary>
        /// Holds interface-typed messages, unlike the concrete BT_ lists elsewhere, so any
        /// IBT_Meldung implementation can be added.
        /// </summary>
        BT_List<IBT_Meldung> Meldung { get; set; }
    }

    public interface IBT_ProzessAnfrage
    {
        /// <summary>
        /// BiPRO-Version, die dem Schnittstelleninterface als Vorbild diente.
        /// </summary>
        string BiPROVersion { get; set; }

        /// <summary>
        /// Die eindeutige Identität einer Kommunikationspartnerseite einschließlich ihres Prozesskontext.
        /// </summary>
        String ConsumerID { get; set; }
    }

    public interface IBT_ProzessAntwort
    {
        /// <summary>
        /// BiPRO-Version, die dem Schnittstelleninterface als Vorbild diente.
        /// </summary>
        string BiPROVersion { get; set; }

        /// <summary>
        /// Die eindeutige Identität einer Kommunikationspartnerseite einschließlich ihres Prozesskontext.
        /// </summary>
        String ConsumerID { get; set; }

        /// <summary>
        /// Verarbeitungsstatus (erfolgreich, noch in Bearbeitung, abgebrochen) zu einer Anforderung bzw. aller offenen Anforderungen.
        /// </summary>
        BT_Status Status { get; set; }
    }

    public interface IBT_ProzessFehler
    {
        /// <summary>
        /// Has no ConsumerID, unlike request and response, so an error carries only version and
        /// status.
        /// </summary>
        string BiPROVersion { get; set; }
        BT_Status Status { get; set; }
    }
}
