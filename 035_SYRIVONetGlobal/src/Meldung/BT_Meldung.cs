using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace SYRIVO.Net.Global.Meldung
{
    /// <summary>
    /// Technische Meldungsklasse
    /// </summary>
    [Serializable]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules",
        "SA1124:DoNotUseRegions", Justification = "Reviewed. Suppression is OK here.")]
    [XmlType(TypeName = "Meldung", Namespace = "http://www.bipro.net/namespace/allgemein")]
    internal class BT_Meldung : IBT_Meldung
    {
        /// <summary>
        /// Speichert die ID der Meldungsart
        /// </summary>
        private BT_ST_Meldungsart? m_ArtID;
        /// <summary>
        /// Speichert die ID der Meldung
        /// </summary>
        private BT_ST_Meldung? m_MeldungID;
        /// <summary>
        /// Speichert den Meldungtext
        /// </summary>
        private string m_Text;
        /// <summary>
        /// Speichert den Meldungsgeber
        /// </summary>
        private string m_Quelle;
        /// <summary>
        /// speichert den Identifiationsnummer
        /// </summary>
        private string m_Identifikationsnummer;
        /// <summary>
        /// Speichert optionale Parameter
        /// </summary>
        private string[] m_Parameter;
        /// <summary>
        /// Speichert die Datenkontexte
        /// </summary>
        private IList<BT_DataContext> m_DataContexte;
        /// <summary>
        /// speichert die technischeId
        /// </summary>
        private IBT_MeldungsId m_technischeId;

        /// <summary>
        /// Standardkonstruktor für den Serializer.
        /// </summary>
        public BT_Meldung()
        {
        }

        /// <summary>
        /// Gibt die ArtID in der Meldung an ('0 Pflichtfeld)
        /// </summary>
        [XmlElement(ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Meldungsart? ArtID
        {
            get { return m_ArtID; }
            set { m_ArtID = value; }
        }

        /// <summary>
        /// Gibt die MeldungID an (0..1 BT_ST_Meldung)
        /// </summary>
        [XmlElement(ElementName="MeldungID", IsNullable = true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public BT_ST_Meldung? MeldungID
        {
            get 
            { 
                return m_MeldungID; 
            }
            // Private setter: the message ID is set only through the internal constructor, so an
            // XmlSerializer round trip may not restore it.
            private set 
            { 
                m_MeldungID = value; 
            }
        }

        /// <summary>
        /// Gibt den Meldungstext an ('0 BT_ST_String_Einfach).
        /// </summary>
        [XmlElement(ElementName="Text", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary>
        /// Gibt den Meldungsgeber an (0..1 BT_ST_String_Einfach).
        /// </summary>
        [XmlElement(ElementName="Quelle", IsNullable=true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Quelle
        {
            get { return m_Quelle; }
            set { m_Quelle = value; }
        }

        /// <summary>
        /// Eigene Verlaufsnummer zur Identifikation der Meldung.
        /// </summary>
        [XmlElement(ElementName="Identifikationsnummer", IsNullable = true, Namespace="http://www.bipro.net/namespace/allgemein")]
        public string Identifikationsnummer
        {
            get { return m_Identifikationsnummer; }
            set { m_Identifikationsnummer = value; }
        }

        /// <summary>
        /// Datenkontext
        /// </summary>
        [XmlIgnore]
        public IList<BT_DataContext> DataContexte
        {
            // Not serialized to XML, so field bindings are lost on a round trip and may be null
            // after deserializing.
            get { return this.m_DataContexte; }
            set { this.m_DataContexte = value; }

        }
        /// <summary>
        /// optionale Parameter
        /// </summary>
        [XmlIgnore]
        public string[] Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        /// <summary>
        /// Gibt als String die Darstellung des BT_Meldung Objektes zurück.
        /// </summary>
        /// <returns>String Darstellung des Meldung Objektes</returns>
        public override string ToString()
        {
            // Returns only the text, which may be null.
            return m_Text;
        }

        /// <summary>
        /// Überprüft die Gleichheit zweier BT_Meldungsobjekte.
        /// </summary>
        /// <param name="_obj">BT_Meldungsobjekt gegen das das aktuelle Objekt
        /// abgeprüft werden soll.</param>
        /// <returns>true wenn die BT_Meldungsobjekte inhaltlich für Meldungen gleich sind.</returns>
        public override bool Equals(object _obj)
        {
            BT_Meldung t_otherMeldung = _obj as BT_Meldung;
            if (t_otherMeldung != null) 
            {
                // Equality compares type, Identifikationsnummer and Text; null fields count as
                // empty strings, matching GetHashCode.
                if (this.GetType() == t_otherMeldung.GetType()
                    && string.Equals(this.Identifikationsnummer ?? string.Empty, t_otherMeldung.Identifikationsnummer ?? string.Empty)
                    && string.Equals(this.Text ?? string.Empty, t_otherMeldung.Text ?? string.Empty)) 
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Generiert einen Hashcode zur Identifikation, für die wichtigsten Objektmerkmale
        /// </summary>
        /// <returns>Hashcode der Meldung</returns>
        public override int GetHashCode()
        {
            // Only type, Identifikationsnummer and Text count; ArtID, MeldungID, Quelle and
            // parameters do not affect equality. Null fields hash like empty strings.
            return this.GetType().GetHashCode() ^
                (this.Identifikationsnummer ?? string.Empty).GetHashCode() ^
                (this.Text ?? string.Empty).GetHashCode();
        }

        /// <summary>
        /// holt die TechnischeId
        /// </summary>
        [XmlIgnore]
        public IBT_MeldungsId TechnischeId
        {
            get
            {
                // Created lazily on first read, so the ID's time reflects first access, not
                // creation of the message.
                if (this.m_technischeId == null)
                {
                    this.m_technischeId = new BT_MeldungsId();
                }
                return this.m_technischeId;
            }
            set { this.m_technischeId = value; }
        }

	/// <summary>
	/// The nullable enum allows a message with no message ID; the type is required.
	/// </summary>
	internal BT_Meldung(BT_ST_Meldungsart artID, string text, BT_ST_Meldung? biproMeldungsEnumMember)
            : this()
        {
            this.m_ArtID = artID;
            this.Text = text;
            this.MeldungID = biproMeldungsEnumMember;
        }
    }
}
