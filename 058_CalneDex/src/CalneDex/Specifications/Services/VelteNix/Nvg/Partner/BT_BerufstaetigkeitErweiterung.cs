/*
 * Declares an extension class for the partner namespace that carries one nullable VUMitarbeiter
 * flag. Initialize fills the flag from the DM Berufstaetigkeit object, and XML and DataContract
 * attributes serialize it.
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
using SYRIVO.Net.DM.Bipro.Partner;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using CalneDex.Specifications.Services.VelteNix.Bipro.Partner;

namespace CalneDex.Specifications.Services.VelteNix.Nvg.Partner
{
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-partner", TypeName = "BerufstaetigkeitErweiterung", IncludeInSchema = true)]
     [Serializable] 	public class BT_BerufstaetigkeitErweiterung : BT_Erweiterung
     {
		#region Felder
					[XmlIgnore]
			private bool? m_VUMitarbeiter;
		#endregion
		#region Konstruktoren
		public BT_BerufstaetigkeitErweiterung() : base() {
		}
		#endregion
		#region Methoden
		/// <summary>
		/// There is no null check, so a null DM object throws NullReferenceException. The flag is
		/// copied as it is: a null on the DM side stays null and, since IsNullable is true, is
		/// written as an xsi:nil element.
		/// </summary>
		public void Initialize(SYRIVO.Net.DM.Bipro.Partner.BT_Berufstaetigkeit _berufstaetigkeitDM)
		{
			this.VUMitarbeiter = _berufstaetigkeitDM.VUMitarbeiter;
		}
		#endregion
		#region Eigenschaften
		[DataMember(), XmlElement(ElementName = "VUMitarbeiter", IsNullable = true, Namespace="http://services.evrador.de/bipro/nvg-partner")]
		[BT_NichtOeffentlich]
		public bool? VUMitarbeiter
		{
			get {
				return m_VUMitarbeiter;
			}
			set
			{
				m_VUMitarbeiter = value;
			}
		}
		#endregion
     }
} //Ende Namespace "CalneDex.Specifications.Services.VelteNix.Nvg.Partner"
