using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Rechtsschutz {

	/// <summary>
	/// Zusätzliche Tierdaten in der Schadenklausel
	/// </summary>
	[Serializable()]
	[DataContract()]
	[XmlType(TypeName = "ZusaetzlicheTierdaten", Namespace = "http://services.versicherer.example/bipro/zendelio-rechtsschutz")]
	public class BT_ZusaetzlicheTierdaten : BT_ZusaetzlicheGegenstandsdaten {

		#region Properties

		/// <summary>
		/// A missing WeitereArtID stays null here; the described default key 9 is not filled in by
		/// this class.
		/// </summary>
		[XmlIgnore()]
		private BT_ST_WeitereTierart? m_WeitereArtID;
		/// <summary>
		/// <para>Beschreibung: </para>
		/// <para>- Weitere Tierart</para>
		/// <para></para>
		/// <para>Schadenklausel: </para>
		/// <para>- Hierfür gelten folgende Schlüssel; 0 = Fisch, 1 = Vogel, 2 = Reptil, 3 = Amphibie, 4 = Hamster, 5 = Meerschweinchen, 6 = Chinchilla, 7 = Ziervogel, 8 = Frettchen. Wird dieses Element nicht mitgeliefert wird 9 = Sonstige (= Schlüssel zur Zeit: unbekannt)unterstellt.</para>
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "WeitereArtID", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/zendelio-rechtsschutz")]
		public BT_ST_WeitereTierart? WeitereArtID {
			get { return m_WeitereArtID; }
			set {
				m_WeitereArtID = value;
			}
		}

		[XmlIgnore()]
		private string m_BegruendungFehlendeRegistiernummer;
		/// <summary>
		/// <para>Beschreibung: </para>
		/// <para>- BegruendungFehlendeRegistiernummer</para>
		/// <para></para>
		/// <para>Schadenklausel: </para>
		/// <para>- N/A</para>
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName = "BegruendungFehlendeRegistiernummer", IsNullable = false, Namespace = "http://services.versicherer.example/bipro/zendelio-rechtsschutz")]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string BegruendungFehlendeRegistiernummer {
			get { return m_BegruendungFehlendeRegistiernummer; }
			set {
				// An invalid value throws the exception out of the setter, and the field keeps its
				// previous value.
				BT_Exception ex;

				// Validation only runs when the value changes and is not null, so null clears the
				// field without a check and setting the same value again never throws.
				if (m_BegruendungFehlendeRegistiernummer != value && value != null && !(BT_ST_Text255.IsValid(value, out ex)))
					throw ex;

				m_BegruendungFehlendeRegistiernummer = value;
			}
		}

		#endregion


		#region Constructors

		public BT_ZusaetzlicheTierdaten()
			: base() {
		}

		public BT_ZusaetzlicheTierdaten(bool _initFlag)
			: base(_initFlag) {
			if (_initFlag) Initialize();
		}

		#endregion


		#region Methods

		override public void Initialize() {
			// Initialize is only called when the flag constructor gets true; the parameterless
			// constructor used by deserialisation leaves the text null and WeitereArtID null.
			BegruendungFehlendeRegistiernummer = "Test";
		}

		#endregion

	}
}
