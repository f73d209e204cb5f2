/*
 * Extends the abstract BT_Erweiterung with a single Niederlassungsdaten element. XmlSerializer and
 * DataContract write it under its own XML namespace, not the allgemein namespace used by the base
 * type.
 */
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Logging;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
	[DataContract]
	[Serializable]
	[XmlTypeAttribute(TypeName="VermittlerErweiterung", Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
	public class BT_VermittlerErweiterung : BT_Erweiterung
    {
        #region Member
		[XmlIgnore]
		private BT_Niederlassungsdaten m_Niederlassungsdaten;
		#endregion
        #region constructors
        public BT_VermittlerErweiterung()
        {
        }
		
        #endregion
        
        #region Properties


		/// <summary>
		/// Stored and returned without any check, so null is accepted. The element is declared with
		/// IsNullable=false, so XmlSerializer leaves it out of the output when the value is null.
		/// </summary>
		[SYRIVO.Net.Global.Serialisierung.BT_NichtOeffentlich()]
		[DataMember]
        [XmlElement(ElementName="Niederlassungsdaten", IsNullable=false, Namespace="http://services.insurer.example/bipro/zendelio-allgemein")]
        public BT_Niederlassungsdaten Niederlassungsdaten
        {
	        get
	        {
		        return this.m_Niederlassungsdaten;
	        }
            set 
	        {
		        this.m_Niederlassungsdaten = value;
	        }
        }
         #endregion
    }
}
