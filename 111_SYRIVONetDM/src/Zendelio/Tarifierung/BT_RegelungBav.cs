/*
 * Extends BT_Objekt with a single optional ArtId of type BT_ST_RegelungBav, mapped to the ArtId
 * XML element. Initialize does nothing, so both constructors leave ArtId null.
 */
using System;
using SYRIVO.Net.DM.Basis;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using System.Xml;
namespace SYRIVO.Net.DM.Zendelio.Tarifierung {
	[System.SerializableAttribute()]
	[DataContractAttribute()]
	[XmlType(TypeName = "RegelungBav", Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
	public class BT_RegelungBav : BT_Objekt {
		public BT_RegelungBav() {
		}
		
			public BT_RegelungBav(bool _initFlag) : base(_initFlag) {
				if (_initFlag) {
					Initialize();
				}
			}
		
		#region Properties
		[XmlIgnoreAttribute()]
		private BT_ST_RegelungBav? m_ArtId;
		/// <summary>
		/// The setter stores any value, including null, unchecked. Because IsNullable is true, null
		/// is written as an xsi:nil element rather than omitted.
		/// </summary>
		[XmlElement(ElementName = "ArtId", IsNullable = true, Namespace = "http://services.evrador.de/bipro/nvg-tarifierung")]
		[DataMember()]
		public BT_ST_RegelungBav? ArtId  {
			get { 
				return this.m_ArtId;
			}
			set {
				m_ArtId = value;
			}
		}
		#endregion
		
		public
			override 
			void Initialize() {
			}
	}
}
