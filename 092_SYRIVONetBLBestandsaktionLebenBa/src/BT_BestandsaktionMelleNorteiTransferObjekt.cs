using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.XPath;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// The XML type name is BT_BestandsaktionMelleNorteiObjekt, not the class name; schemas and
    /// consumers see that name.
    /// </summary>
    [Serializable()]
    [XmlType(TypeName = "BT_BestandsaktionMelleNorteiObjekt", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
    public class BT_BestandsaktionMelleNorteiTransferObjekt
    {
        #region Membervariables

        /// <summary>
        /// Der Name der Datei zum Testen (evtl aktiv/inAktiv)
        /// </summary>
        [XmlIgnore]
        private String dateiName;

        /// <summary>
        /// Dateiendung
        /// </summary>
        [XmlIgnore]
        private string dateiEndung;

        /// <summary>
        /// Ist die Datei komprimiert (zip) oder nicht
        /// </summary>
        [XmlIgnore]
        private bool komprimiert;

        /// <summary>
        /// Der Content 
        /// </summary>
        [XmlIgnore]
        private Byte[] content;

        #endregion
        #region Konstruktor
        /// <summary>
        /// Default Konstruktor
        /// </summary>
        public BT_BestandsaktionMelleNorteiTransferObjekt()
        {

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_BestandsaktionMelleNorteiTransferObjekt(String dateiName, bool komprimiert, String dateiEndung)
        {
            // The setters run the null guard, so a null name or extension fails here in the
            // constructor.
            Dateiname = dateiName;
            Komprimiert = komprimiert;
            Dateiendung = dateiEndung;

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_BestandsaktionMelleNorteiTransferObjekt(String dateiName, bool komprimiert, Byte[] template, String dateiEndung)
        {
            // Content is guarded too, so a null template is rejected. Use the three-argument
            // constructor when there is no content yet.
            Dateiname = dateiName;
            Komprimiert = komprimiert;
            Content = template;
            Dateiendung = dateiEndung;
        }
        #endregion Konstruktor

        /// <summary>
        /// Ist die Datei komprimiert (zip) oder nicht
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Komprimiert")]
        public bool Komprimiert
        {
            get
            {
                return this.komprimiert;
            }
            set
            {
                // bool is a value type and can never be null, so this check always passes.
                BT_ArgumentGuard.RequireNotNull(value, "Komprimiert");
                this.komprimiert = value;
            }
        }

        /// <summary>
        /// Der Name der Datei
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Dateiname")]
        public String Dateiname
        {
            get
            {
                return this.dateiName;
            }
            set
            {

                BT_ArgumentGuard.RequireNotNull(value, "Dateiname");
                this.dateiName = value;
            }
        }

        /// <summary>
        /// Die Endung der Datei
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Dateiendung")]
        public String Dateiendung
        {
            get
            {
                return this.dateiEndung;
            }
            set
            {
                BT_ArgumentGuard.RequireNotNull(value, "Dateiendung");
                this.dateiEndung = value;
            }
        }
        /// <summary>
        /// The file bytes go out in data-contract transfers only; XmlIgnore keeps them out of XML.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public Byte[] Content
        {
            get
            {
                return this.content;
            }
            set
            {
                BT_ArgumentGuard.RequireNotNull(value, "Content");
                this.content = value;
            }
        }
    }
}
