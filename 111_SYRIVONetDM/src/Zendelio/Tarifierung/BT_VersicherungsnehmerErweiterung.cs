using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// SYRIVO-Klasse: tarifierung:VersicherungsnehmerErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "VersicherungsnehmerErweiterung", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_VersicherungsnehmerErweiterung : BT_Erweiterung
	{
		#region Attribute

		/// <summary>
		/// Both risk class fields share one type; one holds the determined class and the other the
		/// selected one, and nothing here keeps them consistent.
		/// </summary>
		[XmlIgnore]
		private BT_ST_Risikoklasse? m_RisikoklasseErmittelt = null;

		[XmlIgnore]
		private BT_ST_Fondsloesung? m_FondsloesungErsteinstufung = null;

		[XmlIgnore]
		private BT_ST_Risikoklasse? m_RisikoklasseAusgewaehlt = null;

		#endregion

        #region Konstruktoren

        public BT_VersicherungsnehmerErweiterung():base()
		{
        }

        /// <summary>
        /// Construction with the flag still calls the base constructor with the flag first.
        /// </summary>
        public BT_VersicherungsnehmerErweiterung(bool _initFlag):base(_initFlag)
        {
            if(_initFlag) {
                Initialize();
            }
		}

        #endregion

		#region Properties

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "RisikoklasseErmittelt", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_Risikoklasse? RisikoklasseErmittelt {
			get { return m_RisikoklasseErmittelt; }
			set 
			{ 
				// Any value, including null, is stored without checks.
				m_RisikoklasseErmittelt = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "FondsloesungErsteinstufung", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_Fondsloesung? FondsloesungErsteinstufung {
			get { return m_FondsloesungErsteinstufung; }
			set 
			{ 
				m_FondsloesungErsteinstufung = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "RisikoklasseAusgewaehlt", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_Risikoklasse? RisikoklasseAusgewaehlt {
			get { return m_RisikoklasseAusgewaehlt; }
			set 
			{ 
				m_RisikoklasseAusgewaehlt = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
