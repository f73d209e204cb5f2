/*
 * Declares an extension class for the tariff namespace that holds ID and TKZ strings, which
 * Initialize copies from the DM BT_Produktbaustein. Both setters check a new non-null value with a
 * BT_ST_* type and throw the BT_Exception it returns on failure.
 */
using System;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using CalneDex.Specifications.Services.Properties;
using CalneDex.Specifications.Services;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using CalneDex.Specifications.Services.VelteNix.Bipro.Tarifierung;
using CalneDex.Specifications.Services.VelteNix.Bipro.Leben;

namespace CalneDex.Specifications.Services.VelteNix.Nvg.Tarifierung
{
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-tarifierung", TypeName = "ProduktbausteinErweiterung", IncludeInSchema = true)]
     [Serializable] 	public class BT_ProduktbausteinErweiterung : BT_Erweiterung
     {
		#region Felder
					[XmlIgnore]
			private string m_ID;
			[XmlIgnore]
			private string m_TKZ;
		#endregion
		#region Konstruktoren
		public BT_ProduktbausteinErweiterung() : base() {
		}
		#endregion
		#region Methoden
		public void Initialize(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produktbaustein _produktbausteinDM)
		{
			// ID is set before TKZ, so if TKZ fails its check the exception leaves ID already
			// updated. A null DM object throws NullReferenceException.
			this.ID = _produktbausteinDM.ID;
			this.TKZ = _produktbausteinDM.TKZ;
		}
		#endregion
		#region Eigenschaften
		[DataMember(), XmlElement(ElementName = "ID", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MinLaenge="1")]
		[BT_NichtOeffentlich]
		public string ID
		{
			get {
				return m_ID;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
				// Validation runs only for a changed, non-null value; storing null or the current
				// ID again never throws.
				if (m_ID != value)
				{
					if (value != null && (BT_ST_ID.IsValid(value,out _bT_Exception) == false))
					throw _bT_Exception;
				}
				m_ID = value;
			}
		}
			[DataMember(), XmlElement(ElementName = "TKZ", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-tarifierung")]
		[BT_Valid(MaxLaenge="12", MinLaenge="0")]
		[BT_NichtOeffentlich]
		public string TKZ
		{
			get {
				return m_TKZ;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
				if (m_TKZ != value)
				{
					// BT_ST_Text012 decides validity; the BT_Valid attribute declares 0 to 12
					// characters for the same value.
					if (value != null && (BT_ST_Text012.IsValid(value,out _bT_Exception) == false))
					throw _bT_Exception;
				}
				m_TKZ = value;
			}
		}
		#endregion
     }
} //Ende Namespace "CalneDex.Specifications.Services.VelteNix.Nvg.Tarifierung"
