/*
 * Declares a sales product as a product building block that holds a list of BT_Produkt under the
 * Produkt element name. The getter creates an empty list on first read, so callers and the
 * companion partial methods can iterate Produkt without a null check. The setter accepts null, and
 * the next read then replaces it with a new empty list. The bool constructor runs Initialize,
 * which seeds the list with one product.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Verkaufsprodukt", Namespace = "http://www.bipro.net/namespace/tarifierung")]


    public partial class BT_Verkaufsprodukt : BT_Produktbaustein
    {
		[XmlIgnore]
		private BT_List<BT_Produkt> m_Produkt;
        
        public BT_Verkaufsprodukt()
        {
        }

		public BT_Verkaufsprodukt(bool _initFlag)
			: base(_initFlag)
		{

			if (_initFlag)
				this.Initialize();
		}

        [DataMember()]
		[XmlElement(ElementName = "Produkt", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_List<BT_Produkt> Produkt
		{
			get
			{
				if (this.m_Produkt == null)
				{
					// Defaultkonstruktor des entsprechenden Objektes aufrufen
					this.m_Produkt = new BT_List<BT_Produkt>();
				}
				return this.m_Produkt;
			}
			set {this.m_Produkt = value;}
		}

	}
}
