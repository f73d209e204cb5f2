/*
 * Base for BiPRO process requests that carries the BiPRO version string, which defaults to
 * 2.1.0.2.2 through the field initializer and again through Initialize.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Basis;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein
{
	[Serializable]
	[DataContractAttribute]
	[XmlType(TypeName = "ProzessAnfrage", Namespace = "http://www.bipro.net/namespace/allgemein")]
	public abstract class BT_ProzessAnfrage : BT_Objekt
	{
		#region Member
		[XmlIgnore]
		private string m_BiPROVersion = "2.1.0.2.2";
		#endregion

		#region public BT_ProzessAnfrage()
		public BT_ProzessAnfrage()
		{
		} 
		#endregion

		#region public BT_ProzessAnfrage(bool _initFlag)
		public BT_ProzessAnfrage(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				// This class's Initialize hides BT_Objekt's virtual method rather than overriding
				// it, so the base constructor's call only reaches the empty base version. This
				// explicit call is what sets the version.
				Initialize();
			}
		}
		#endregion

		#region BiPROVersion
		[DataMember]
		[XmlElement(ElementName = "BiPROVersion", IsNullable = false, Namespace = "http://www.bipro.net/namespace/allgemein")]
		[BT_ValidAttribute(Pattern = @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}")]
		public string BiPROVersion
		{
			get { return m_BiPROVersion; }
			set
			{
				BT_Exception be;
				if (m_BiPROVersion != value && value != null && !BT_ST_Version.IsValid(value, out be))
				{
					throw be;
				}
				m_BiPROVersion = value;
			}
		}  
		#endregion

		#region public void Initialize()
		public new void Initialize()
		{
			// Initialising sets the default version, which matches the dotted pattern in the attribute.
			BiPROVersion = "2.1.0.2.2";
		} 
		#endregion
	}
}
