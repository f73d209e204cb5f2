using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// SYRIVO-Klasse: tarifierung:AnbieterWechsel
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "AnbieterWechsel", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_AnbieterWechsel : BT_ZusaetzlicheAntragsdaten
	{
		#region Attribute

		[XmlIgnore]
		private bool? m_KopieDesKuendigungsschreibens = null;

		/// <summary>
		/// Unlike the other fields, this reference is not nullable in the XML; a null value leads
		/// to the element being left out rather than written as nil.
		/// </summary>
		[XmlIgnore]
		private BT_VorNebenVersicherung m_VorNebenVersicherung = null;

		#endregion

        #region Konstruktoren

        public BT_AnbieterWechsel():base()
		{
        }

        /// <summary>
        /// Only the flagged constructor creates the nested object; the default constructor leaves
        /// it null.
        /// </summary>
        public BT_AnbieterWechsel(bool _initFlag):base(_initFlag)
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
		[XmlElement( ElementName = "KopieDesKuendigungsschreibens", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public bool? KopieDesKuendigungsschreibens {
			get { return m_KopieDesKuendigungsschreibens; }
			set 
			{ 
				m_KopieDesKuendigungsschreibens = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "VorNebenVersicherung", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_NichtOeffentlich]
		public BT_VorNebenVersicherung VorNebenVersicherung {
			get { return m_VorNebenVersicherung; }
			set 
			{ 
				m_VorNebenVersicherung = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
			// Sample data: no copy of the cancellation letter, plus a fully initialized nested
			// object.
			this.KopieDesKuendigungsschreibens = false;
			// Initialisiere 1:1 Beziehung mit BT_VorNebenVersicherung
			this.VorNebenVersicherung = new BT_VorNebenVersicherung( true );
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
