/*
 * Describes a group contract partner for the data contract serializer and the XML serializer,
 * under the partner namespace. It holds an ID object, a member number and a group contract number
 * that are checked on assignment, and a nullable status. The member status and the name of another
 * group contract partner are stored in a typed extension object, which the private accessor
 * creates or converts inside the inherited Erweiterung. SetID looks up an ID item by string, and
 * the true-flag constructor sets sample text values.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	/// <summary>
	/// Beschreibung von BT_Gruppenvertragspartner
	/// </summary>
	//*****************************************************************
	[Serializable]
	[DataContract]
	[XmlType("Gruppenvertragspartner", Namespace = "http://www.bipro.net/namespace/partner")]
	public class BT_Gruppenvertragspartner : BT_Objekt
	{

		#region Membervariablen *******************************************
		/// <summary>
		/// Reference-typed ID object. It stays null until something assigns it directly or SetID
		/// finds a matching item.
		/// </summary>
		[XmlIgnore()]
		private BT_EnumGruppenvertragspartnerBasis m_ID;
		#endregion

		#region Membervariablen *******************************************
		[XmlIgnore()]
		private string m_Mitgliedsnummer;
		#endregion
		#region Membervariablen *******************************************
		[XmlIgnore()]
		private string m_Gruppenvertragsnummer;
		#endregion
		#region Membervariablen *******************************************
		[XmlIgnore()]
		private BT_ST_GruppenvertragspartnerStatus? m_Status;
		#endregion

		#region Konstruktoren *********************************************
		/// <summary>
		/// Parameterless constructor for the serializers. It leaves every field null.
		/// </summary>
		public BT_Gruppenvertragspartner()
		{
		}

		/// <summary>
		/// Konstruktor für die Klasse BT_Gruppenvertragspartner
		/// </summary>
		/// <param name="_initFlag">Initialisierungsflag</param>
		public BT_Gruppenvertragspartner(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag)
			{
				Initialize();
			}
		}
		#endregion //--- Ende der Regions für Konstruktoren

		#region Propertys *************************************************
		/// <summary>
		/// In Abhaengigkeit von ST_Gruppenvertragspartner erfolgt die Klassifizierung der realen Gruppenvertragspartner zur Umsetzung der "verschiedenartigen-Kinder"-Anforderung.
		/// Surrogat für die Eigenschaft ID
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "ID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public BT_EnumGruppenvertragspartnerBasis ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		/// <summary>
		/// Mitgliedsnummer (Kennzeichnung des natürlichen Mitglieds bei der Krankenkasse)
		/// Surrogat für die Eigenschaft Mitgliedsnummer
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Mitgliedsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
		[BT_Valid(MaxLaenge = "25", MinLaenge = "0")]
		public string Mitgliedsnummer
		{
			get { return m_Mitgliedsnummer; }
			set
			{
				// Assigning the value that is already stored skips validation. Null is always
				// accepted. A non-null value must pass BT_ST_Text025, otherwise its exception is
				// thrown and the old number stays.
				if (m_Mitgliedsnummer != value)
				{
					if (value != null)
					{
						BT_Exception loException = null;
						if (!BT_ST_Text025.IsValid(value, out loException))
						{
							throw loException;
						}
					}
					m_Mitgliedsnummer = value;
				}
			}
		}

		/// <summary>
		/// Gruppenvertragsnummer (Kennzeichnung des Vertrags, welcher zwischen einem juristischen Unternehmer (z. B. Arbeitgeber) und dem Krankenversicherer geschlossen wird)
		/// Surrogat für die Eigenschaft Gruppenvertragsnummer
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Gruppenvertragsnummer", IsNullable = false, Namespace = "http://www.bipro.net/namespace/partner")]
		[BT_Valid(MaxLaenge = "30", MinLaenge = "0")]
		public string Gruppenvertragsnummer
		{
			get { return m_Gruppenvertragsnummer; }
			set
			{
				if (m_Gruppenvertragsnummer != value)
				{
					// The same rule as Mitgliedsnummer applies, with BT_ST_Text030 doing the
					// check.
					if (value != null)
					{
						BT_Exception loException = null;
						if (!BT_ST_Text030.IsValid(value, out loException))
						{
							throw loException;
						}
					}
					m_Gruppenvertragsnummer = value;
				}
			}
		}

		/// <summary>
		/// Status einer BT_Gruppenvertragspartner-Instanz
		/// Surrogat für die Eigenschaft Status
		/// </summary>
		//*****************************************************************
		[DataMember()]
		[XmlElement(ElementName = "Status", IsNullable = true, Namespace = "http://www.bipro.net/namespace/partner")]
		public BT_ST_GruppenvertragspartnerStatus? Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		}

		#region Erweiterung
		/// <summary>
		/// Lazy accessor for the extension. It creates the extension when Erweiterung is null and
		/// converts it when it holds another type. If conversion does not give a
		/// BT_GruppenvertragspartnerErweiterung, it throws a BT_Exception naming the actual type.
		/// Reading Mitgliedsstatus or NameSonstigerGruppenvertragspartner can therefore create the
		/// extension object.
		/// </summary>
		[XmlIgnore()]
		private BT_GruppenvertragspartnerErweiterung GruppenvertragspartnerErweiterung
		{
			get
			{
				if (this.Erweiterung == null)
					this.Erweiterung = new BT_GruppenvertragspartnerErweiterung();
				if ((Erweiterung as BT_GruppenvertragspartnerErweiterung) == null)
				{
					ErweiterungUmwandeln<BT_GruppenvertragspartnerErweiterung>();
				}
				if ((Erweiterung as BT_GruppenvertragspartnerErweiterung) == null)
				{
					throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Resources.FalscheErweiterung, Erweiterung.GetType().Name)));
				}
				return (Erweiterung as BT_GruppenvertragspartnerErweiterung);
			}
		}
		/// <summary>
		/// Status der Mitgliedschaft des natürlichen Mitglieds bei einer Krankenkasse
		/// </summary>
		[XmlIgnore()]
		public BT_ST_Mitgliedsstatus? Mitgliedsstatus
		{
			get { return GruppenvertragspartnerErweiterung.Mitgliedsstatus; }
			set { GruppenvertragspartnerErweiterung.Mitgliedsstatus = value; }
		}

		[XmlIgnore()]
		[BT_Valid(MaxLaenge = "255", MinLaenge = "0")]
		public string NameSonstigerGruppenvertragspartner
		{
			get { return GruppenvertragspartnerErweiterung.NameSonstigerGruppenvertragspartner; }
			set { GruppenvertragspartnerErweiterung.NameSonstigerGruppenvertragspartner = value; }
		}
		#endregion Erweiterung
		#endregion //--- Ende der Regions für Propertys

		#region Methoden **************************************************
		/// <summary>
		/// Initialisierung der Membervariablen
		/// </summary>
		//*****************************************************************
		public override void Initialize()
		{
			// Both sample values go through the validating setters, so "Test" must pass the
			// BT_ST_Text025 and BT_ST_Text030 checks.
			Mitgliedsnummer = "Test";

			Gruppenvertragsnummer = "Test";
		}
		#endregion //--- Ende der Regions für Methoden

		public void SetID(string _s)
		{
			// A null string leaves ID unchanged, and so does a string for which GetEnumItem finds
			// no item.
			if (_s != null)
			{
				if (BT_EnumGruppenvertragspartnerErweitert.GetEnumItem(_s) != null)
				{
					// The item found is converted with as. An item that is not a
					// BT_EnumGruppenvertragspartnerBasis sets ID to null instead of throwing.
					ID = BT_EnumGruppenvertragspartnerErweitert.GetEnumItem(_s) as BT_EnumGruppenvertragspartnerBasis;
				}
			}
		}
	}
}
