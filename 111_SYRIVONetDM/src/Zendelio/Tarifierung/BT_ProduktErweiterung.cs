using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// SYRIVO-Klasse: tarifierung:ProduktErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "ProduktErweiterung", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_ProduktErweiterung : BT_ProduktbausteinErweiterung
	{
		#region Attribute

		[XmlIgnore]
		private BT_Verbundprodukt m_Verbundprodukt = null;

		[XmlIgnore]
		private BT_ST_WeitereSparte? m_WeitereSparte = null;

		#endregion

        #region Konstruktoren

        public BT_ProduktErweiterung():base()
		{
        }

        public BT_ProduktErweiterung(bool _initFlag):base(_initFlag)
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
		[XmlElement( ElementName = "Verbundprodukt", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_Verbundprodukt Verbundprodukt {
			// Lazily created so callers and the XML serializer never receive null; reading the
			// property therefore always gives an object, even after null was set.
			get { 
				if (m_Verbundprodukt == null)
				{
					// Created through the parameterless constructor, so its fields stay null and
					// Initialize is not run.
					m_Verbundprodukt = new BT_Verbundprodukt();
				}

				return m_Verbundprodukt;
			}
			set 
			{ 
				// Null is allowed here, but the next read replaces it with a fresh empty object.
				m_Verbundprodukt = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "WeitereSparte", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_WeitereSparte? WeitereSparte {
			get { return m_WeitereSparte; }
			set 
			{ 
				m_WeitereSparte = value;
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
