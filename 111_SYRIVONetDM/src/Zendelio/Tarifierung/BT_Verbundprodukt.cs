/*
 * Carries an optional Sparte and a Verbundnummer string limited by BT_ST_Text255, as a
 * serializable BT_Objekt. BT_ProduktErweiterung creates one of these lazily through the
 * parameterless constructor, so such an instance starts with both values null. Initialize gives
 * the Verbundnummer a sample value that goes through the validating setter.
 */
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
	/// SYRIVO-Klasse: tarifierung:Verbundprodukt
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "Verbundprodukt", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_Verbundprodukt : BT_Objekt
	{
		#region Attribute

		[XmlIgnore]
		private BT_ST_Sparte? m_Sparte = null;

		/// <summary>
		/// IsNullable = false on Verbundnummer means XmlSerializer leaves the element out while
		/// this is null rather than writing it as nil.
		/// </summary>
		[XmlIgnore]
		private string m_Verbundnummer = null;

		#endregion

        #region Konstruktoren

        /// <summary>
        /// Leaves Sparte and Verbundnummer null.
        /// </summary>
        public BT_Verbundprodukt():base()
		{
        }

        /// <summary>
        /// The base constructor runs first; Initialize runs only when the flag is true.
        /// </summary>
        public BT_Verbundprodukt(bool _initFlag):base(_initFlag)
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
		[XmlElement( ElementName = "Sparte", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		public BT_ST_Sparte? Sparte {
			// Sparte has no validation; any value of the nullable enum, or null, is stored as
			// given.
			get { return m_Sparte; }
			set 
			{ 
				m_Sparte = value;
			}
		}

		/// <summary>
		/// Hilfseigenschaft zur Serialisierung des Datentyps mit Element-Namen und Namespace
		/// </summary>
		[DataMember]
		[XmlElement( ElementName = "Verbundnummer", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/tarifierung" )]
		[BT_Valid( MaxLaenge = "255", MinLaenge = "0" )]
		public string Verbundnummer {
			get { return m_Verbundnummer; }
			set 
			{ 
				// An unchanged string, including null after null, skips validation.
				if (m_Verbundnummer != value)
				{
					BT_Exception exception = null;
					// A non-null string is checked by BT_ST_Text255.IsValid, matching the declared
					// length of 0 to 255. On failure the exception it returns is thrown and the
					// old value is kept.
					if (value != null && !SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Text255.IsValid(value , out exception))
					{
				throw exception;
			}
				}
			
				m_Verbundnummer = value;
			}
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
			// "Test" has four characters, within the declared 0 to 255 range, and passes through
			// the validating setter.
			this.Verbundnummer = "Test";
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
