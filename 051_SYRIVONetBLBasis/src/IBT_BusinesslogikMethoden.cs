using System.IO;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Members shared by the business logic of each product line. Several of them return bool
    /// instead of throwing, so callers should check the result of each read, write, open and save.
    /// </summary>
    public interface IBT_BusinesslogikMethoden
    {
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Angebot Angebot { get; }
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag Antrag { get; }
        /// <summary>
        /// Liefert ein Geschaeftsvorgang mit den Kundendaten und dem Angebot oder Antrag
        /// </summary>
        SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang Daten { get; set; }

        /// <summary>
        /// Returns false when reading fails. Whether the stream is disposed or rewound is left to
        /// the implementation, so the caller keeps ownership of the stream.
        /// </summary>
        bool XmlLesen(Stream _fs);
        bool XmlSchreiben(Stream _fs);
        /// <summary>
        /// This overload writes to a file name, and the other writes to a caller-owned stream. Both
        /// report success as a bool.
        /// </summary>
        bool XmlSchreiben(string _dateiname);
        SYRIVO.Net.DM.Bipro.Tarifierung.BT_TAA TAA { get; }
        /// <summary>
        /// These pair with XmlLesen and XmlSchreiben, but they work on a whole proposal. Data saved
        /// with AngebotSpeichern is meant to be read back with AngebotOeffnen.
        /// </summary>
        bool AngebotOeffnen(Stream _fs);
        bool AngebotSpeichern(Stream _fs);
        SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang LiefereGeschaeftsvorgangMitKunden();
        /// <summary>
        /// Wird in der BL aufgerufen um das Eingabefenster für das Übernehmen von Daten 
        /// aus einem Geschäftsvorgang anzuzeigen 
        /// und liefert true, wenn ein Geschäftsvorgang zum Übernehmen gefunden wurde 
        /// </summary>
        /// <returns></returns>
        bool KundenDatenUebernahmeDialogAnzeigen();
        /// <summary>
        /// Setzt die Kundendaten eines Kunden in den Antrag aus einem Geschäftsvorgang.
        /// </summary>
        void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang);
        /// <summary>
        /// The origin and the direct-link flag are passed together, so the version information
        /// always reflects both of them.
        /// </summary>
        void SetzeInfoVersion(SYRIVO.Net.DM.Zendelio.Allgemein.BT_ST_Herkunft _herkunft, bool _istDirektlink);
        

        void ErzeugeIbanBic();
        /// <summary>
        /// The application is passed in as an XML string. The call returns nothing, so failures can
        /// only show up as exceptions or as state held in the implementation.
        /// </summary>
        void AntragSenden(string _sssxml);
        void SetConsumerKey(string _ck);
    }
}
