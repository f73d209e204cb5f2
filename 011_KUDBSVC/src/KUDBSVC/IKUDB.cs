/*
 * Declares the WCF service contract named KundenDB, whose operations search, load, save and delete
 * Angebot, Kunde, Arbeitgeber and Dokument records. Every operation takes a Zugangsdaten as its
 * first argument. Several operations return data through out and ref parameters as well as through
 * their return value.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Data.SqlClient;
using System.Xml.XPath;
using OGCS = System.Globalization.CultureInfo;

namespace KUDBSVC
{
    /// <summary>
    /// WCF uses this Namespace and Name to identify the contract in its metadata and messages, so
    /// changing either breaks clients built against the old values.
    /// </summary>
    [ServiceContract(Namespace = "http://KundenDB.insurer.example", Name = "KundenDB")]
    public interface IKUDB
    {
        [OperationContract]
        Angebot[] AngeboteLaden(Zugangsdaten auth, Kunde kuSuche, Angebot angSuche);
        [OperationContract]
        Angebot[] AngeboteKundeLaden(Zugangsdaten auth, ulong KuID, out Kunde ku);
        [OperationContract]
        Angebot[] AngeboteArbeitgeberLaden(Zugangsdaten auth, ulong agID, out Arbeitgeber ag);
        /// <summary>
        /// Ref parameters are serialized both ways, so the caller receives the service's returned
        /// Kunde and Angebot in place of the ones it sent.
        /// </summary>
        [OperationContract]
        void AngebotKundeSpeichern(Zugangsdaten auth, ref Kunde ku, ref Angebot ang);
        [OperationContract]
        void AngebotKundeArbeitgeberSpeichern(Zugangsdaten auth, ref Kunde ku, ref Arbeitgeber ag, ref Angebot ang);
        [OperationContract]
        void AngebotLoeschen(Zugangsdaten auth, ulong AngID);
        [OperationContract]
        Arbeitgeber[] ArbeitgeberLaden(Zugangsdaten auth, Arbeitgeber agSuche);
        [OperationContract]
        Kunde[] KundenLaden(Zugangsdaten auth, Kunde kusuche, bool exaktMatch);
        [OperationContract]
        void KundenLoeschen(Zugangsdaten auth, ulong KuID);
        [OperationContract]
        Angebot AngebotKomplett(Zugangsdaten auth, ulong AngID);
        [OperationContract]
        void AddDokumente(Zugangsdaten auth, ulong AngID, ref Dokument[] dokumente);
        [OperationContract]
        Dokument[] LadeDokumente(Zugangsdaten auth, ulong AngID);
        [OperationContract]
        Dokument[] LadeDokumenteEckdaten(Zugangsdaten auth, ulong AngID);
        /// <summary>
        /// The angId and kuId out values travel back in the same reply as the Dokument.
        /// </summary>
        [OperationContract]
        Dokument LadeDokument(Zugangsdaten auth, ulong dokId, out ulong angId, out ulong kuId);
        [OperationContract]
        void DokumentLoeschen(Zugangsdaten auth, ulong dokId);

        [OperationContract]
        bool HatAngebot(Zugangsdaten auth, ulong angId);

    }
}
