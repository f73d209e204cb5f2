#region Using Directives

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;



#endregion






namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    ///   Basisbaustein für Sonderbehandlungen.
    /// </summary>
   public abstract class BT_AktionsspezifischeSonderbehandlungen
   {
       #region Felder

       /// <summary>
       /// Der Nachfolger des BT_AktionsspezifischeSonderbehandlungen handler.
       /// </summary>
       protected BT_AktionsspezifischeSonderbehandlungen nachfolger;

       #endregion



       #region Properties

       /// <summary>
       /// Liefert die zu dieser Aktion gehörige Aktionsnummer
       /// </summary>
       public abstract string Aktionsnummer { get; }

       #endregion


       /// <summary>
       /// Inhaltsverzeichnis erstellen
       /// </summary>
       /// <param name="antragFuerVerarbeitung"> Antrag der verarbeitet werden soll</param>
       /// <returns>inhaltsverzeichnis wird benötigt</returns>
       public abstract bool MitInhaltsverzeichnis(BT_Antrag antragFuerVerarbeitung);


       /// <summary>
       /// prüft ob vorvertraglicher Antrag übernommen werden darf
       /// </summary>
       /// <param name="antragFuerVerarbeitung"> Antrag der verarbeitet werden soll</param>
       /// <returns>true-> der vorvertragliche-Antrag darf in die Verarbeitung übergeben werden</returns>
           /// <param name="meldung">meldung</param>
       public abstract bool ValidiereVorvertragsstatus(BT_Antrag antragFuerVerarbeitung, out string meldung);


       /// <summary>
       /// Durchführen von SonderbehandlungDokuemntenAuswahl.
       /// </summary>
       /// <param name="antrag"> Dokument für dass die Produkteinordnung bestimmt werden soll</param>
       /// <param name="modifiziert">indiziert ob SonderbehandlungDokumentenAuswahl durchgeführt wurde.</param>
       /// <param name="meldung">Aktionsspezifische Meldung.</param>
       public abstract void SonderbehandlungDokumentenAuswahl(BT_Antrag antrag, out bool modifiziert, out string meldung);


       /// <summary>
       /// Durchführen von SonderbehandlungDokumentenAuswahlDauerzulagenantrag.
       /// </summary>
       /// <param name="antrag">Antrag für den die Dokumentenwahl durchgeführt werden soll</param>
       /// <param name="meldung">Aktionsspezifische Meldung.</param>
       public abstract void SonderbehandlungDokumentenAuswahlDauerzulagenantrag(BT_Antrag antrag, out string meldung);


       /// <summary>
       /// Durchführen von SonderbehandlungDokuemntenAuswahlVorvertragsstatusAbhaengig.
       /// </summary>
       /// <param name="antrag"> Dokument für dass die Produkteinordnung bestimmt werden soll</param>
       /// <param name="modifiziert">indiziert ob SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig durchgeführt wurde.</param>
           /// <param name="meldung">Aktionsspezifische Meldung.</param>
       public abstract void SonderbehandlungDokumentenAuswahlVorvertragsstatusAbhaengig(BT_Antrag antrag, out bool modifiziert, out string meldung);

       /// <summary>
       /// Durchführen von SonderbehandlungsSpezifischeDokumentsortierung.
       /// </summary>
       /// <returns>DokumentanforderungsListe.</returns>
       public abstract BT_List<BT_Dokumentanforderung> SonderbehandlungSpezifischeDokumentsortierung(BT_Antrag antrag, BT_List<BT_Dokumentanforderung> dokumentanforderung);

          /// <summary>
       /// Durchführen von SonderbehandlungAnlegerprofil.
       /// </summary>
       /// <param name="antragFuerVerarbeitung">Antrag der verarbeitet werden soll</param>
       public abstract void SonderBehandlungAnlegerprofil(BT_Antrag antragFuerVerarbeitung);

       #region Methoden

       /// <summary>
       /// Setzt den Nachfolger
       /// </summary>
       public void SetNachfolger(BT_AktionsspezifischeSonderbehandlungen nachfolger)
       {
           // The chain is built by linking handlers. Each handler forwards only to its one
           // successor, and a null successor ends the chain, so every override has to check for
           // null before forwarding.
           this.nachfolger = nachfolger;
       }


       #endregion



    }
}
