using System.Windows;

namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// enthält die Auswertungsmethodik.
    /// Ein Model bzw. eine ViewModel dient zur Bindung des Meldungshelpers in einemFeld darzustellen
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules",
        "SA1402:FileMayOnlyContainASingleClass", Justification = "reviewed.")]
    public class BT_DataContext
    {

        /// <summary>
        /// Speichert eine Instanz des Models welches sich auf dem Datenkontext befindet
        /// </summary>
        private object m_Objekt;

        /// <summary>
        /// speichert den Feldnamen im Model bzw. den Namen eines Wertes dessen 
        /// Helpertext angezeigt werden soll
        /// </summary>
        private string m_Feldname_Hilfe;

        /// <summary>
        /// speichert den Feldpfad zum Zielvalue im Model
        /// </summary>
        private string m_Feldpfad_Wert;

        /// <summary>
        /// speichert, ob der in Feldname gespeicherte Wert verwendet werden soll,
        /// um ein mit der Baumhierarchie kompatibles Binding herzustellen.
        /// (Konvention Aggregat.Feldname_Info)
        /// </summary>
        private bool m_FeldnamenInhaltVerwenden;

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public BT_DataContext()
        {
        }

        /// <summary>
        /// DataTemplate kompatibler Konstruktor
        /// </summary>
        /// <param name="_objekt">Referenz auf das Objekt</param>
        /// <param name="_feldname_Hilfe">speichert den Feldnamen im Model bzw. den Namen eines Wertes dessen 
        /// Helpertext angezeigt werden soll</param>
        /// <param name="_feldnamenInhaltVerwenden">speichert, ob der in Feldname gespeicherte Wert verwendet werden soll,
        /// um ein mit der Baumhierarchie kompatibles Binding herzustellen.
        /// (Konvention Aggregat.Feldname_Info)</param>
         /// <param name="_feldpfad_Wert">speichert den Feldnamen im Model  welches den Wert enthält, welcher im Mouseover angezeigt werden soll
        /// Helpertext angezeigt werden soll</param>
        public BT_DataContext(object _objekt, string _feldname_Hilfe, bool _feldnamenInhaltVerwenden, string _feldpfad_Wert)
        {
            // Only this overload keeps separate paths for the help text and the value; the shorter
            // overloads copy one field name into both.
            this.Objekt = _objekt;
            // Null or empty names are stored as given; nothing here checks them against the model.
            this.m_Feldname_Hilfe = _feldname_Hilfe;
            this.m_Feldpfad_Wert = _feldpfad_Wert;
            this.FeldnamenInhaltVerwenden = _feldnamenInhaltVerwenden;
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="_objekt">speichert eine Instanz des Models welches sich auf dem Datenkontext befindet</param>
        /// <param name="_feldname">speichert den Feldnamen im Model bzw. den Namen eines Wertes dessen 
        /// Helpertext angezeigt werden soll</param>
        /// <param name="_feldnamenInhaltVerwenden">speichert, ob der in Feldname gespeicherte Wert verwendet werden soll,
        /// um ein mit der Baumhierarchie kompatibles Binding herzustellen.
        /// (Konvention Aggregat.Feldname_Info)</param>
        public BT_DataContext(object _objekt, string _feldname, bool _feldnamenInhaltVerwenden)
        {
            this.Objekt = _objekt;
            this.m_Feldname_Hilfe = _feldname;
            // The help name doubles as the value path, so a caller needing different paths must
            // use the four-argument overload.
            this.m_Feldpfad_Wert = _feldname;
            this.FeldnamenInhaltVerwenden = _feldnamenInhaltVerwenden;
        }

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        /// <param name="_objekt">speichert eine Instanz des Models welches sich auf dem Datenkontext befindet</param>
        /// <param name="_feldname">speichert den Feldnamen im Model bzw. den Namen eines Wertes dessen 
        /// Helpertext angezeigt werden soll</param>
        public BT_DataContext(object _objekt, string _feldname)
        {
            this.Objekt = _objekt;
            this.m_Feldname_Hilfe = _feldname;
            this.m_Feldpfad_Wert = _feldname;
            // The two-argument form never uses the stored field content as a second search term;
            // only the overloads with the flag can switch it on.
            this.FeldnamenInhaltVerwenden = false;
        }

        /// <summary>
        /// Gibt die Referenz des Models zurück
        /// </summary>
        public object Objekt
        {
            // The reference is held, not copied, so changes to the model are seen through this
            // context.
            get { return this.m_Objekt; }
            set { this.m_Objekt = value; }
        }

        /// <summary>
        /// gibt den Feldnamen des Models zurück
        /// </summary>
        public string Feldname_fuer_Hilfe
        {
            get { return this.m_Feldname_Hilfe; }
            set { this.m_Feldname_Hilfe = value; }
        }
        /// <summary>
        /// gibt den Feldpfadnamen des Models zurück
        /// </summary>
        public string Feldpfad_fuer_Wert
        {
            get { return this.m_Feldpfad_Wert; }
            // Setting this after construction makes the value path differ from the help name even
            // when a shorter overload was used.
            set { this.m_Feldpfad_Wert= value; }
        }


        /// <summary>
        /// gibt zurück, ob der im Feld gespeicherte Wert als
        /// zweiter Suchausdruck verwendet werden soll.
        /// </summary>
        public bool FeldnamenInhaltVerwenden
        {
            get { return this.m_FeldnamenInhaltVerwenden; }
            // The flag follows the Aggregat.Feldname_Info convention named on the backing field,
            // so the binding reads the content of the field name, not the name itself.
            set { this.m_FeldnamenInhaltVerwenden = value; }
        }
    }
}
