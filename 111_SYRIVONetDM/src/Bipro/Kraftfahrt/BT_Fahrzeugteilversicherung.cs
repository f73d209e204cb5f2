/*
 * Models a partial-cover motor insurance product for BiPRO XML and data-contract serialization,
 * adding a type class, a regional class and a deductible to the motor elementary product it
 * extends. Regionalklasse is checked against a five-character text rule whenever it changes.
 * DeckungsartKT has no field or XML element of its own: it is kept in the inherited Erweiterung
 * object, which the private accessor creates or converts on first use. Constructing with true
 * fills in fixed test values.
 */
using System;
using System.Timers;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global;
using System.ServiceModel;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Properties;


namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	/// <summary>
	/// Fahrzeugteilversicherung (Komplex)
	/// </summary>
	[Serializable]
	[DataContractAttribute]
	[XmlTypeAttribute(TypeName = "Fahrzeugteilversicherung", Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_Fahrzeugteilversicherung : BT_Elementarprodukt
	{

#region private Felder
		/// <summary>
		/// [Bezug: Fahrzeugteilversicherung.SelbstbeteiligungKFT] 
		/// </summary>
		[XmlIgnore]
		private BT_EnumSelbstbeteiligungKfzBasis m_SelbstbeteiligungKFT;
		/// <summary>
		/// [Bezug: Fahrzeugteilversicherung.Typklasse] 
		/// </summary>
		[XmlIgnore]
		private int? m_Typklasse;
		/// <summary>
		/// [Bezug: Fahrzeugteilversicherung.Regionalklasse] 
		/// </summary>
		[XmlIgnore]
		private string m_Regionalklasse;

#endregion

#region Konstruktoren
		/// <summary>
		/// Default Konstruktor benötigt für Serialisation / Deserialisation
		/// </summary>
		public BT_Fahrzeugteilversicherung()
		{

		}

		/// <summary>
		/// Konstruktor mit Angabe ob Initialisierung gewünscht
		/// </summary>
		/// <param name="_initFlag">true=Initialisiert die Instanz mit Zufallswerten</param>
		public BT_Fahrzeugteilversicherung(Boolean _initFlag) : base(_initFlag)
		{
			// The Kraftfahrt base constructor also calls the virtual Initialize when the flag is
			// true. That call dispatches to this class's override, so the test values are set once
			// there and again here.
			if (_initFlag)
			{
				Initialize();
			}
		}
#endregion



#region Properties
		[DataMemberAttribute]
		[XmlElement(ElementName = "SelbstbeteiligungKFT", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public BT_EnumSelbstbeteiligungKfzBasis SelbstbeteiligungKFT
		{
			get
			{
				return m_SelbstbeteiligungKFT;
			}
			set
			{
				m_SelbstbeteiligungKFT = value;
			}
		}

		[DataMemberAttribute]
		[XmlElement(ElementName = "Typklasse", IsNullable = true, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		public int? Typklasse
		{
			get
			{
				return m_Typklasse;
			}
			set
			{
				m_Typklasse = value;
			}
		}

		[DataMemberAttribute]
		[XmlElement(ElementName = "Regionalklasse", IsNullable = false, Namespace = "http://www.bipro.net/namespace/kraftfahrt")]
		[BT_ValidAttribute(MaxLaenge = "5", MinLaenge = "0")]
		public string Regionalklasse
		{
			get
			{
				return m_Regionalklasse;
			}
			set
			{
				// Validation runs only for a new non-null value. Null clears the field without a
				// check, and assigning the current value again skips BT_ST_Text005.
				if (m_Regionalklasse != value && value != null)
				{
					BT_Exception ex;
					if (!BT_ST_Text005.IsValid(value, out ex))
					{
						throw ex;
					}
				}
				m_Regionalklasse = value;
			}
		}

		[XmlIgnore]
		private BT_FahrzeugteilversicherungErweiterung FahrzeugteilversicherungErweiterung
		{
			get
			{
				// Reading or writing DeckungsartKT goes through here, so even a read creates an
				// extension when none exists. An extension of another type is first passed to
				// ErweiterungUmwandeln; if it is still not the right type, a BT_Exception is
				// thrown naming that type via Resources.FalscheErweiterung.
				if (Erweiterung == null)
				{
					Erweiterung = new BT_FahrzeugteilversicherungErweiterung();
				}
				if (!(Erweiterung is BT_FahrzeugteilversicherungErweiterung))
				{
					ErweiterungUmwandeln<BT_FahrzeugteilversicherungErweiterung>();
				}
				if (!(Erweiterung is BT_FahrzeugteilversicherungErweiterung))
				{
					String b = String.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung?), b));
				}
				return (BT_FahrzeugteilversicherungErweiterung)Erweiterung;
			}
		}

		/// <summary>
		/// Deckungsart für Bausteinversicherung
		/// </summary>
		[XmlIgnore]
		public BT_ST_DeckungsartKT? DeckungsartKT
		{
			get
			{
				return FahrzeugteilversicherungErweiterung.DeckungsartKT;
			}
			set
			{
				FahrzeugteilversicherungErweiterung.DeckungsartKT = value;
			}
		}
#endregion



#region Methoden

		/// <summary>
		/// Initialisiert die Instanz mit Zufallswerten
		/// </summary>
		public override void Initialize()
		{
			// This override does not call base.Initialize, so the KfzZusatzVersicherung entry the
			// Kraftfahrt base would add is not created here. SelbstbeteiligungKFT and
			// DeckungsartKT keep their defaults. "Test" has four characters, within the declared
			// MaxLaenge of 5.
			Typklasse = 1;
			Regionalklasse = "Test";
		}

#endregion

	}
}
