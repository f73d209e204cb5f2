using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Datentypen;
namespace SYRIVO.Net.DM.Zendelio.Komposit
{
	#region UnfallVersicherungJe
	/// <summary>
	/// Definition Unfallversicherung je Person
	/// </summary>
	[DataContract()]
	[XmlType(TypeName="UnfallVersicherungJe",Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
	[Serializable]
	public class BT_UnfallVersicherungJe : BT_Objekt
	{
		#region Konstruktoren
		/// <summary>
		/// Standard-Konstruktor
		/// </summary>
		public BT_UnfallVersicherungJe() : base(){}
		
		/// <summary>
		/// With true, Initialize runs here after the base constructor has finished; the
		/// parameterless constructor never calls it, so deserialised objects keep null dates and
		/// empty lists.
		/// </summary>
		public BT_UnfallVersicherungJe(bool _initFlag)
			: base(_initFlag)
		{ 
			if(_initFlag)
				Initialize();
		}
		#endregion
		#region Felder
		/// <summary>
		/// Interne Datenbankleitertypvariable für das DateTime-Handling.
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Ausschlussdatum_DateTime;
		/// <summary>
		/// Interne Datenbankleitertypvariable für das DateTime-Handling.
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Einschlussdatum_DateTime;
		/// <summary>
		/// Interne Datenbankleitertypvariable für das DateTime-Handling.
		/// </summary>
		[XmlIgnore]
		private DateTime? m_Aenderungsdatum_DateTime;
		/// <summary>
		/// Datentyp BT_Beitrag: <see cref="SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag"/>
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_Beitrag> m_Beitrag;
		/// <summary>
		/// Datentyp BT_Kondition: <see cref="SYRIVO.Net.DM.Bipro.Tarifierung.BT_Kondition"/>
		/// </summary>
		[XmlIgnore]
		private BT_List<BT_Kondition> m_Kondition;
		#endregion
		
		#region Ausschlussdatum_DateTime
		/// <summary>
		/// Ausschlussdatum_DateTime
		/// <para />Interne Datenbankleitertypvariable für das DateTime-Handling.
		/// </summary>
		[XmlIgnore]
		public DateTime? Ausschlussdatum_DateTime
		{
			get { return m_Ausschlussdatum_DateTime; }
			set { m_Ausschlussdatum_DateTime = value; }
		} //Ausschlussdatum_DateTime
		#endregion
		#region Ausschlussdatum
		/// <summary>
		/// BT_ST_Datum: Ausschlussdatum
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Ausschlussdatum",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public string Ausschlussdatum
		{
			// The wire form is always yyyy-MM-dd, while Ausschlussdatum_Datum gives the same value
			// as dd.MM.yyyy; both read the one nullable field.
			get 
			{
				// DateTime-Handling
				//--------------------
				if (this.m_Ausschlussdatum_DateTime != null)
				{
					// Rückgabe als String
					return (this.m_Ausschlussdatum_DateTime.Value.ToString("yyyy-MM-dd"));
				} // if
				return null;
			}
			
			set
			{				
				// A null value is ignored and leaves the stored date as it was, so clearing the
				// date goes through Ausschlussdatum_DateTime instead.
				if (value != null)
				{
					DateTime parserdatum = new DateTime();
					BT_Exception newEx;
					// BT_ST_Datum.IsValid is checked first and its own exception is rethrown; only
					// a string it accepts reaches DateTime.TryParse, which uses the current
					// culture.
					if(!BT_ST_Datum.IsValid(value, out newEx))
						throw newEx;
					else 
						if (DateTime.TryParse(value, out parserdatum ) == true)
						m_Ausschlussdatum_DateTime = parserdatum;
					else
						throw new BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			} // set
		} //Ausschlussdatum
		#endregion
		#region Ausschlussdatum_Datum
		/// <summary>
		/// Zeichenketten-Repräsentation als Datum
		/// </summary>
		[XmlIgnore]
		public string Ausschlussdatum_Datum
		{
			get 
			{
				// DateTime-Handling
				//--------------------
				if (this.m_Ausschlussdatum_DateTime != null)
				{
					// Rückgabe als String
					return (this.m_Ausschlussdatum_DateTime.Value.ToString("dd.MM.yyyy"));
				} // if
				return null;
			}
			set
			{
				// A null value clears the date; a string that cannot be parsed with the German culture
				// throws a BT_Exception.
				if (value == null)
					m_Ausschlussdatum_DateTime = null;
				else
				{
					DateTime parserdatum = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out parserdatum) == true)
						m_Ausschlussdatum_DateTime= parserdatum;
					else
						throw new BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
		} //Ausschlussdatum_Datum
		#endregion
		#region Einschlussdatum_DateTime
		/// <summary>
		/// Einschlussdatum_DateTime
		/// <para />Interne Datenbankleitertypvariable für das DateTime-Handling.
		/// </summary>
		[XmlIgnore]
		public DateTime? Einschlussdatum_DateTime
		{
			get { return m_Einschlussdatum_DateTime; }
			set { m_Einschlussdatum_DateTime = value; }
		} //Einschlussdatum_DateTime
		#endregion
		#region Einschlussdatum
		/// <summary>
		/// BT_ST_Datum: Einschlussdatum
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Einschlussdatum",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public string Einschlussdatum
		{
			// Same scheme as Ausschlussdatum: ISO text on the wire, backed by the nullable
			// Einschlussdatum_DateTime.
			get 
			{
				// DateTime-Handling
				//--------------------
				if (this.m_Einschlussdatum_DateTime != null)
				{
					// Rückgabe als String
					return (this.m_Einschlussdatum_DateTime.Value.ToString("yyyy-MM-dd"));
				} // if
				return null;
			}
			
			set
			{				
				// Null leaves the stored date unchanged; invalid text throws a BT_Exception.
				if (value != null)
				{
					DateTime parserdatum = new DateTime();
					BT_Exception newEx;
					if(!BT_ST_Datum.IsValid(value, out newEx))
						throw newEx;
					else 
						if (DateTime.TryParse(value, out parserdatum ) == true)
						m_Einschlussdatum_DateTime = parserdatum;
					else
						throw new BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			} // set
		} //Einschlussdatum
		#endregion
		#region Einschlussdatum_Datum
		/// <summary>
		/// Zeichenketten-Repräsentation als Datum
		/// </summary>
		[XmlIgnore]
		public string Einschlussdatum_Datum
		{
			get 
			{
				// DateTime-Handling
				//--------------------
				if (this.m_Einschlussdatum_DateTime != null)
				{
					// Rückgabe als String
					return (this.m_Einschlussdatum_DateTime.Value.ToString("dd.MM.yyyy"));
				} // if
				return null;
			}
			set
			{
				// A null value clears the date; a string that cannot be parsed with the German culture
				// throws a BT_Exception.
				if (value == null)
					m_Einschlussdatum_DateTime = null;
				else
				{
					DateTime parserdatum = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out parserdatum) == true)
						m_Einschlussdatum_DateTime= parserdatum;
					else
						throw new BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
		} //Einschlussdatum_Datum
		#endregion
		#region Aenderungsdatum_DateTime
		/// <summary>
		/// Aenderungsdatum_DateTime
		/// <para />Interne Datenbankleitertypvariable für das DateTime-Handling.
		/// </summary>
		[XmlIgnore]
		public DateTime? Aenderungsdatum_DateTime
		{
			get { return m_Aenderungsdatum_DateTime; }
			set { m_Aenderungsdatum_DateTime = value; }
		} //Aenderungsdatum_DateTime
		#endregion
		#region Aenderungsdatum
		/// <summary>
		/// BT_ST_Datum: Aenderungsdatum
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Aenderungsdatum",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		public string Aenderungsdatum
		{
			// Same scheme as the other dates: yyyy-MM-dd on the wire, null when no date is stored.
			get 
			{
				// DateTime-Handling
				//--------------------
				if (this.m_Aenderungsdatum_DateTime != null)
				{
					// Rückgabe als String
					return (this.m_Aenderungsdatum_DateTime.Value.ToString("yyyy-MM-dd"));
				} // if
				return null;
			}
			
			set
			{				
				// Null leaves the stored date unchanged; invalid text throws a BT_Exception.
				if (value != null)
				{
					DateTime parserdatum = new DateTime();
					BT_Exception newEx;
					if(!BT_ST_Datum.IsValid(value, out newEx))
						throw newEx;
					else 
						if (DateTime.TryParse(value, out parserdatum ) == true)
						m_Aenderungsdatum_DateTime = parserdatum;
					else
						throw new BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			} // set
		} //Aenderungsdatum
		#endregion
		#region Aenderungsdatum_Datum
		/// <summary>
		/// Zeichenketten-Repräsentation als Datum
		/// </summary>
		[XmlIgnore]
		public string Aenderungsdatum_Datum
		{
			get 
			{
				// DateTime-Handling
				//--------------------
				if (this.m_Aenderungsdatum_DateTime != null)
				{
					// Rückgabe als String
					return (this.m_Aenderungsdatum_DateTime.Value.ToString("dd.MM.yyyy"));
				} // if
				return null;
			}
			set
			{
				// A null value clears the date; a string that cannot be parsed with the German culture
				// throws a BT_Exception.
				if (value == null)
					m_Aenderungsdatum_DateTime = null;
				else
				{
					DateTime parserdatum = new DateTime();
					if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out parserdatum) == true)
						m_Aenderungsdatum_DateTime= parserdatum;
					else
						throw new BT_Exception(BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
				}
			}
		} //Aenderungsdatum_Datum
		#endregion
		#region Beitrag
		/// <summary>
		/// BT_Beitrag: Beitrag
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Beitrag",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		[BT_NichtOeffentlichAttribute()]
		public BT_List<BT_Beitrag> Beitrag
		{
			// Created lazily, so a reader never gets null, even after the setter was given null.
			get 
			{ 
				if (m_Beitrag == null)
					m_Beitrag = new BT_List<BT_Beitrag>();
				return m_Beitrag;
			}
			set 
			{
				m_Beitrag = value; 
			}
		} //Beitrag
		#endregion
		#region Kondition
		/// <summary>
		/// BT_Kondition: Kondition
		/// </summary>
		[DataMember()]
		[XmlElement(ElementName="Kondition",IsNullable=false, Namespace="http://services.evrador.de/bipro/zendelio-komposit")]
		[BT_NichtOeffentlichAttribute()]
		public BT_List<BT_Kondition> Kondition
		{
			// Created lazily like Beitrag, so callers can Add without a null check.
			get 
			{ 
				if (m_Kondition == null)
					m_Kondition = new BT_List<BT_Kondition>();
				return m_Kondition;
			}
			set 
			{
				m_Kondition = value; 
			}
		} //Kondition
		#endregion
		
		#region Methoden
		/// <summary>
		/// Initialisierung mit Standardwerten
		/// </summary>
		public override void Initialize()
		{
			// Each date starts as 1 January 2000, so the string properties give "2000-01-01" and
			// "01.01.2000".
			this.Ausschlussdatum_DateTime = new DateTime(2000, 1, 1);
			this.Einschlussdatum_DateTime = new DateTime(2000, 1, 1);
			this.Aenderungsdatum_DateTime = new DateTime(2000, 1, 1);
			// Both lists are replaced, not appended to, so each holds exactly one initialised
			// entry afterwards.
			this.Kondition = new BT_List<BT_Kondition>();
			this.Kondition.Add(new BT_Kondition(true));
			this.Beitrag = new BT_List<BT_Beitrag>();
			this.Beitrag.Add(new BT_Beitrag(true));
		}
		#endregion
	} //BT_UnfallVersicherungJe
	#endregion
}
