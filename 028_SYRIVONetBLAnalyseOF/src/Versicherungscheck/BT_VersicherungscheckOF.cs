using System.Collections.Generic;
using System.IO;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.AnalyseOF.Versicherungscheck;

namespace SYRIVO.Net.BL.AnalyseOF.Versicherungscheck
{
    /// <summary>
    /// Klasse für den Versicherungscheck
    /// Abkürzung OF: OperativFunktionalität
    /// </summary>
    public class BT_VersicherungscheckOF : BT_AnalyseOF
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_VersicherungscheckOF() 
        {
             // Without existing analysis data a new empty BT_Analyse is created so Init can set
             // the module name on it.
             if (TAA == null)
             {
                 Daten = new BT_Analyse();
             }

             // Init must run after Daten exists, since it writes the module name and the logging
             // application name from it.
             Init();
        }

        /// <summary>
        /// Konstruktor mit BiPRO-Angbotsdaten
        /// </summary>
        /// <param name="daten">BiPRO-Antragsdaten</param>
        public BT_VersicherungscheckOF(BT_Geschaeftsvorgang daten) : base(daten) 
        {
            Init();
        }

        private void Init()
        {
            // The module name also becomes the logging application, so log entries from this
            // module carry VersAn.
            Daten.Modulname = Modul.VersAn.ToString();
            Log4BT.Applikation = Daten.Modulname;
        }

        /// <summary>
        /// Oeffnet das Angebot aus dem übergebenen Stream
        /// </summary>
        /// <param name="fs">angebotsdatei, serialisiertes BiPRO-Objekt</param>
        public override bool AngebotOeffnen(Stream fs)
        {
            return base.AngebotOeffnen(fs);
        }

        /// <summary>
        /// Rückgabe des Objektes für die Befüllung in der COM-Erfassung
        /// </summary>
        /// <param name="tabSchluessel">Schlüssel des Eintrags der Liste</param>
        /// <param name="pruefen">Prüfung ein/aus</param>
        /// <returns>BT_Erfassungsfeld-Objekt der entsprechenden Content-Eigenschaft</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string tabSchluessel, bool pruefen)
        {
           return base.GetTabErfassungsfeld(tabSchluessel, pruefen);
        }

        /// <summary>
        /// Schreibt den Inhalt des BT_Erfassungsfeld-Objects in die BiPRO-Eigenschaft
        /// </summary>
        /// <param name="efiListe">Objekt mit Daten</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> efiListe)
        {
            base.SetWert(efiListe);
        }

        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            return base.GetWorkFlow();
        }

        /// <summary>
        /// Liefert den Dateinamen für die Ausgabe (vor Speicherung im Archiv).
        /// </summary>
        public override string ZielPdfDateiname
        {
            get { return base.ZielPdfDateiname; }
        }

        /// <summary>
        /// Erstellung der Druckausgabe
        /// </summary>
        /// <param name="zielPdfPfad">Pfad der Ziel-PDF-Datei</param>
        public IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string zielPdfPfad, string tabSchluessel = null)
        {
            return base.ErzeugeDruckausgabe(zielPdfPfad, tabSchluessel);
        }
    }
}
