using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// SYRIVO-Klasse: tarifierung:DauerErweiterung
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "DauerErweiterung", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_DauerErweiterung : BT_Erweiterung
	{
		#region Attribute

		[XmlIgnore]
		private int? m_LaufzeitTage = null;

		#endregion

        #region Konstruktoren

        public BT_DauerErweiterung():base()
		{
        }

        /// <summary>
        /// Initialize runs only when the flag is true; otherwise the day count stays null.
        /// </summary>
        public BT_DauerErweiterung(bool _initFlag):base(_initFlag)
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
		[XmlElement( ElementName = "LaufzeitTage", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public int? LaufzeitTage {
			get { return m_LaufzeitTage; }
			set 
			{ 
				// No range check here, so zero or negative day counts are accepted as given.
				m_LaufzeitTage = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
			// A day count of 1 serves as the sample value.
			this.LaufzeitTage = 1;
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
