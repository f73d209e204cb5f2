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
	/// SYRIVO-Klasse: tarifierung:Kosten
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "Kosten", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_Kosten : BT_Objekt
	{
		#region Attribute

		[XmlIgnore]
		private BT_ST_Kostenart? m_ArtID = null;

		/// <summary>
		/// Amount without the range or decimal checks the transfer values use, so any decimal,
		/// including negatives or more than two places, is stored.
		/// </summary>
		[XmlIgnore]
		private decimal? m_Wert = null;

		[XmlIgnore]
		private BT_ST_Werteinheit? m_Werteinheit = null;

		/// <summary>
		/// Null, true and false are distinct states; null is written as nil in XML.
		/// </summary>
		[XmlIgnore]
		private bool? m_Relevant = null;

		#endregion

        #region Konstruktoren

        public BT_Kosten():base()
		{
        }

        /// <summary>
        /// With the flag, only the amount and relevance flag get values.
        /// </summary>
        public BT_Kosten(bool _initFlag):base(_initFlag)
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
		[XmlElement( ElementName = "ArtID", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_Kostenart? ArtID {
			get { return m_ArtID; }
			set 
			{ 
				m_ArtID = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "Wert", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public decimal? Wert {
			get { return m_Wert; }
			set 
			{ 
				m_Wert = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "Werteinheit", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_Werteinheit? Werteinheit {
			get { return m_Werteinheit; }
			set 
			{ 
				m_Werteinheit = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "Relevant", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public bool? Relevant {
			get { return m_Relevant; }
			set 
			{ 
				m_Relevant = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
			// Sample value; the cost type and unit stay null, so an initialized entry has an
			// amount with no unit.
			this.Wert = ((decimal)(1.99));
			this.Relevant = false;
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
