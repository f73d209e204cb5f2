using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using SYRIVO.Net.Global.Meldung;

using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Contract between the screen front end and the business logic. Most members take a tab key or
    /// an id, so state is tracked per tab and per mail case.
    /// </summary>
    public interface IBT_Oberflaechensteuerung
    {
        void SetWert(List<BT_ErfassungsfeldInfo> _infos);

        /// <summary>
        /// The external data arrives Base64-encoded. The implementation is expected to decode it
        /// before use, so passing plain text here does not fit the contract.
        /// </summary>
        void SetExterneDaten(string _externeInformationenBase64Codiert);

        SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen);

        /// <summary>
        /// Returns the output objects to render together with the field infos for that tab. Both
        /// parts are needed, and neither depends on the other being non-empty.
        /// </summary>
        Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string _tabSchluessel);

        void SetzeAnwendungsart(BT_ST_Herkunft _herkunft);

        void SetzeDirektlink(bool? _direktlink);

        void SetzeCloudErgaenzung(bool? _cloudergaenzung);

        IEnumerable<BT_ErfassungsfeldInfo> ErzeugeAusgabePDFButton(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _efi, string _zielPDF);

        Tuple<string, string> ErzeugeAusgabeInfoButton(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo efi);

        void BenutzerdatenUebertragen();

        IEnumerable<IBT_Meldung> ElaSenden();

        List<WorkFlowSchrittDaten> GetWorkFlow();

        RahmenKundenrechner GetRahmenKundenrechner();

        /// <summary>
        /// Löst das Anlegen einer Dokumentation aus.
        /// Dabei wird
        /// Die Liste der zu verschickenden Geschäftsvorg änge erstell
        /// Alle Dokumente in einen Tempordner erstellt
        /// Alle Zu verschickenden Gechäftsvorgänge In den Tempordner geschrieben
        /// </summary>
        /// <param name="_callPara">der urspüngliche Parameter</param>
        /// <param name="_zielPDF">das Zielverzeichnis</param>
        /// <returns></returns>
        IEnumerable<BT_ErfassungsfeldInfo> ButtonDokument(string _callPara, string _zielPDF);

        /// <summary>
        /// Erzeugt den Ziel-Dateinamen als Methode, damit die Oberfläche diesen im Download-Button verwenden kann.
        /// Der Name wird auch im "ButtonDokument" verwendet - so kann man das Problem der beiden unterschiedlichen Dateinamen umgehen.
        /// </summary>
        /// <param name="_callPara">der urspüngliche Parameter</param>
        string ZielDateiname(string _callPara);

        /// <summary>
        /// Returns its results through out parameters and signals success with the bool. The two
        /// sequences are meant to match position by position, each stream with its name.
        /// </summary>
        bool GetDateiStream(out IEnumerable<Stream> _stream, out IEnumerable<string> _name);

        void NeuesAngebot();

        void DateiHochladen(string _base64, string _name, string _id);

        string DownloadFolder();

        /// <summary>
        /// Clears the download folder using the given cutoff. The cutoff decides which entries are
        /// affected, so passing a recent value can remove more.
        /// </summary>
        void ClearDownloadFolder(DateTime maxD);

        /// <summary>
        /// All of the GetMail members take the same type and id, so one mail is built by calling
        /// them with identical arguments. The type is nullable, so implementations must handle
        /// null.
        /// </summary>
        string GetMailSubject(BT_Typ? _typ, string _id);

        string GetMailText(BT_Typ? _typ, string _id);

        List<string> GetMailAdresse(BT_Typ? _typ, string _id);

        string GetMailFromAdresse(BT_Typ? _typ, string _id);

        List<string> GetMailReplyAdresse(BT_Typ? _typ, string _id);

        List<string> GetMailCCAdresse(BT_Typ? _typ, string _id);

        List<string> GetMailBCCAdresse(BT_Typ? _typ, string _id);

        /// <summary>
        /// Unlike the other GetMail members, this one also needs the tab key, because the
        /// attachments depend on the tab.
        /// </summary>
        List<Attachment> GetMailAttachments(BT_Typ? _typ, string _id, string _tabSchluessel);

        string GetMailVersendetText(string _id);
        /// <summary>
        /// These return a nullable bool, so a third state of "not decided" is possible besides
        /// showing and not showing.
        /// </summary>
        bool? ShowWeiterOhnePruefung(string _tab);
        bool? ShowWeiterOhneBeratungsbogen(string _tab);

    }
}
