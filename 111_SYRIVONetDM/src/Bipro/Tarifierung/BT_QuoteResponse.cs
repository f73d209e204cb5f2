/*
 * Declares the quote response message of the tarifierung namespace: a process answer that carries
 * one Tarifierung element, serialized through DataContract or XmlSerializer. The parameterless
 * constructor does not set Tarifierung itself. The bool constructor forwards the flag to the base
 * and, when it is true, calls Initialize from the companion partial file to attach a new
 * Tarifierung.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "QuoteResponse", Namespace = "http://www.bipro.net/namespace/tarifierung")]


    public partial class BT_QuoteResponse : BT_ProzessAntwort
    {
		[XmlIgnore]
		private BT_Tarifierung m_Tarifierung;
        
        public BT_QuoteResponse()
        {
        }

		public BT_QuoteResponse(bool _initFlag)
			: base(_initFlag)
		{

			if (_initFlag)
				this.Initialize();
		}

        [DataMember()]
		[XmlElement(ElementName = "Tarifierung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_Tarifierung Tarifierung
		{
			get {return this.m_Tarifierung;}
			set {this.m_Tarifierung = value;}
		}

	}
}
