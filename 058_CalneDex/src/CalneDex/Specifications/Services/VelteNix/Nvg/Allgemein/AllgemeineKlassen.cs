/*
 * Declares serializable extension and data classes for the general service namespace, most of them
 * filled from an object of the SYRIVO DM model. Data comes in through a constructor or an
 * Initialize method that assigns through the public setters, so strings assigned there pass the
 * same BT_ST_* check as a caller's assignment. String setters validate only a changed, non-null
 * value and throw the BT_Exception the check hands back. Nullable numbers, booleans and enums are
 * stored without checks. The backing fields are XmlIgnore, so only the properties appear in the
 * XML.
 */
using System;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using CalneDex.Specifications.Services.Properties;
using CalneDex.Specifications.Services;
using SYRIVO.Net.DM.Bipro.Allgemein;
using CalneDex.Specifications.Services.VelteNix.Basis;
using CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen;
using CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein;
using BT_Objekt = CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_Objekt;
using BT_Erweiterung = CalneDex.Specifications.Services.VelteNix.Bipro.Allgemein.BT_Erweiterung;

namespace CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein
{
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-allgemein", TypeName = "DokumentanforderungErweiterung", IncludeInSchema = true)]
     [Serializable] 	public class BT_DokumentanforderungErweiterung : BT_Erweiterung
     {
		#region Felder
					[XmlIgnore]
			private string m_ProduktID;
			[XmlIgnore]
			private BT_List<string> m_DokumentID;
			[XmlIgnore]
			private int? m_ErsteSeitenNummer;
			[XmlIgnore]
			private int? m_LetzteSeitenNummer;
		#endregion
		#region Konstruktoren
		public BT_DokumentanforderungErweiterung() : base() {
		}
		/// <summary>
		/// There is no null check here; a null DM object makes Initialize throw
		/// NullReferenceException on its first property access.
		/// </summary>
		public BT_DokumentanforderungErweiterung(SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung _dokAnfDM) : base() {
				 Initialize(_dokAnfDM);
		}
		#endregion
		#region Methoden
		public void Initialize(SYRIVO.Net.DM.Bipro.Allgemein.BT_Dokumentanforderung _dokAnfDM)
		{
			// Assigned through the setter, so a ProduktID that fails BT_ST_ID throws from here
			// before the page numbers and document IDs are copied.
			this.ProduktID = _dokAnfDM.ProduktID;
			this.ErsteSeitenNummer = _dokAnfDM.ErsteSeitenNummer;
			this.LetzteSeitenNummer = _dokAnfDM.LetzteSeitenNummer;
			if (this.DokumentID == null)
				this.DokumentID = new BT_List<string>();
			// IDs are appended to the existing list rather than replacing it, so a second call
			// adds them again. They go through Add and so skip the BT_ST_ID check that the
			// DokumentID setter applies. A null DokumentID on the DM object makes the foreach
			// throw.
			foreach (string tmp in _dokAnfDM.DokumentID)
			{
				this.DokumentID.Add(tmp);
			}
		}
		#endregion
		#region Eigenschaften
		[DataMember(), XmlElement(ElementName = "ProduktID", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_Valid(MinLaenge="1")]
		[BT_NichtOeffentlich]
		public string ProduktID
		{
			get {
				return m_ProduktID;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
				// An unchanged value skips validation and null is always accepted, so clearing the
				// ID never throws.
				if (m_ProduktID != value)
				{
					if (value != null && (BT_ST_ID.IsValid(value,out _bT_Exception) == false))
					throw _bT_Exception;
				}
				m_ProduktID = value;
			}
		}
			[DataMember(), XmlElement(ElementName = "DokumentID", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_Valid(MinLaenge="1")]
		[BT_NichtOeffentlich]
		public BT_List<string> DokumentID
		{
			get 
			{
				// Created on first read, so the getter never returns null even after the setter
				// has stored null.
				if (m_DokumentID == null)
					m_DokumentID = new BT_List<string>();
				return m_DokumentID;
			}
			set
			{
				// Assigning the same list instance again skips the check. A new list is validated
				// item by item, and the first invalid ID throws before anything is stored.
				if (m_DokumentID != value)
				{
					if (value != null)
					{
						for (int i = 0; i < value.Count; i++)
						{
							SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
							if (BT_ST_ID.IsValid(value[i],out _bT_Exception) == false)
							throw _bT_Exception;
						}
					}
				}
				m_DokumentID = value;
			}
		}
		/// <summary>
		/// Legt die Seitennummer fest, ab der der angeforderte Druck beginnen soll.
		/// </summary>
		[DataMember(), XmlElement(ElementName = "ErsteSeitenNummer", IsNullable = true, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_NichtOeffentlich]
		public int? ErsteSeitenNummer
		{
			get {
				return m_ErsteSeitenNummer;
			}
			set
			{
				m_ErsteSeitenNummer = value;
			}
		}
		/// <summary>
		/// Legt die Seitennummer fest, bis zu der der angeforderte Druck gehen soll.
		/// </summary>
		[DataMember(), XmlElement(ElementName = "LetzteSeitenNummer", IsNullable = true, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_NichtOeffentlich]
		public int? LetzteSeitenNummer
		{
			get {
				return m_LetzteSeitenNummer;
			}
			set
			{
				m_LetzteSeitenNummer = value;
			}
		}
		#endregion
     }
     /// <summary>
     /// Im Gegensatz zum PDF Druckstück des druckausgabebasis wird hier nur die Daten für die Dokumentanforderung als PDF  definiert und nicht das ganze Druckstück wie Racknr. usw.
     /// </summary>
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-allgemein", TypeName = "Druckstueck", IncludeInSchema = true)]
     [Serializable] 	public class BT_Druckstueck : BT_Objekt
     {
		#region Felder
					[XmlIgnore]
			private string m_KurzBezeichnung;
			[XmlIgnore]
			private int? m_SeitenAnzahl;
		#endregion
		#region Konstruktoren
		public BT_Druckstueck() : base() {
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// kurze inhaltliche Beschreibung des Druckstücks, z.B.: "Antragsbestaetigung"
		/// </summary>
		[DataMember(), XmlElement(ElementName = "KurzBezeichnung", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_Valid(MaxLaenge="50", MinLaenge="0")]
		[BT_NichtOeffentlich]
		public string KurzBezeichnung
		{
			get {
				return m_KurzBezeichnung;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
				// BT_ST_Text050 decides validity; the BT_Valid attribute declares a length of 0 to
				// 50 for the same value.
				if (m_KurzBezeichnung != value)
				{
					if (value != null && (BT_ST_Text050.IsValid(value,out _bT_Exception) == false))
					throw _bT_Exception;
				}
				m_KurzBezeichnung = value;
			}
		}
		/// <summary>
		/// Gibt die Seitenanzahl des Druckstücks an.
		/// </summary>
		[DataMember(), XmlElement(ElementName = "SeitenAnzahl", IsNullable = true, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_NichtOeffentlich]
		public int? SeitenAnzahl
		{
			get {
				return m_SeitenAnzahl;
			}
			set
			{
				m_SeitenAnzahl = value;
			}
		}
		#endregion
     }
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-allgemein", TypeName = "Niederlassungsdaten", IncludeInSchema = true)]
     [Serializable] 	public class BT_Niederlassungsdaten : BT_Objekt
     {
		#region Felder
					[XmlIgnore]
			private string m_Betreuung;
		#endregion
		#region Konstruktoren
		public BT_Niederlassungsdaten() : base() {
		}
		public BT_Niederlassungsdaten(SYRIVO.Net.DM.Zendelio.Allgemein.BT_Niederlassungsdaten _niederlassungsdatenDM) : base() {
			// A null DM object leaves Betreuung null instead of throwing.
			if (_niederlassungsdatenDM == null)
				return;
			this.Betreuung = _niederlassungsdatenDM.Betreuung;
		}
		#endregion
		#region Eigenschaften
		[DataMember(), XmlElement(ElementName = "Betreuung", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_Valid(MaxLaenge="17", MinLaenge="0")]
		[BT_NichtOeffentlich]
		public string Betreuung
		{
			get {
				return m_Betreuung;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
				if (m_Betreuung != value)
				{
					// The value is checked as a Vermittlernummer, and the BT_Valid attribute gives
					// its length as 0 to 17.
					if (value != null && (BT_ST_Vermittlernummer.IsValid(value,out _bT_Exception) == false))
					throw _bT_Exception;
				}
				m_Betreuung = value;
			}
		}
		#endregion
		#region Objekt Überschreibungen
		public override void Initialize()
		{
			this.Betreuung = "Test";
		}
		#endregion
     }
     [DataContract(), XmlTypeAttribute(Namespace = "http://services.evrador.de/bipro/nvg-allgemein", TypeName = "VersicherungsunternehmenErweiterung", IncludeInSchema = true)]
     [Serializable] 	public class BT_VersicherungsunternehmenErweiterung : BT_Erweiterung
     {
		#region Felder
					[XmlIgnore]
			private BT_ST_Konzerngesellschaft? m_Konzerngesellschaft;
			[XmlIgnore]
			private string m_KonzerngesellschaftText;
		#endregion
		#region Konstruktoren
		public BT_VersicherungsunternehmenErweiterung() : base() {
		}
		#endregion
		#region Methoden
		public void Initialize(SYRIVO.Net.DM.Bipro.Allgemein.BT_Versicherungsunternehmen _versicherungsunternehmenDM)
		{
			if (_versicherungsunternehmenDM == null)
			return;
			// The DM enum is matched by member name: its value is turned into a string and parsed
			// into BT_ST_Konzerngesellschaft. If the DM value is null or parsing fails, the
			// previous Konzerngesellschaft is kept rather than cleared.
			if (_versicherungsunternehmenDM.Konzerngesellschaft != null) {
			BT_ST_Konzerngesellschaft n1;
			if (Enum.TryParse(_versicherungsunternehmenDM.Konzerngesellschaft.Value.ToString(), out n1)) {
				Konzerngesellschaft = n1;
			}
		}
			// Copied whatever Konzerngesellschaft holds, null included; nothing here enforces that
			// only one of the two is set.
			this.KonzerngesellschaftText = _versicherungsunternehmenDM.KonzerngesellschaftText;
		}
		#endregion
		#region Eigenschaften
		/// <summary>
		/// Stellt die Namen der Konzerngesellschaften als Aufzählung dar.
		/// </summary>
		[DataMember(), XmlElement(ElementName = "Konzerngesellschaft", IsNullable = true, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_NichtOeffentlich]
		public BT_ST_Konzerngesellschaft? Konzerngesellschaft
		{
			get {
				return m_Konzerngesellschaft;
			}
			set
			{
				m_Konzerngesellschaft = value;
			}
		}
		/// <summary>
		/// Stellt die Namen der Konzerngesellschaften als Text dar. Wenn Konzerngesellschaft gesetzt ist, ist es KonzerngesellschaftText nicht.
		/// </summary>
		[DataMember(), XmlElement(ElementName = "KonzerngesellschaftText", IsNullable = false, Namespace="http://services.evrador.de/bipro/nvg-allgemein")]
		[BT_Valid(MaxLaenge="60", MinLaenge="0")]
		[BT_NichtOeffentlich]
		public string KonzerngesellschaftText
		{
			get {
				return m_KonzerngesellschaftText;
			}
			set
			{
				SYRIVO.Net.Global.Meldung.BT_Exception _bT_Exception = null;
				if (m_KonzerngesellschaftText != value)
				{
					if (value != null && (BT_ST_Text060.IsValid(value,out _bT_Exception) == false))
					throw _bT_Exception;
				}
				m_KonzerngesellschaftText = value;
			}
		}
		#endregion
     }
} //Ende Namespace "CalneDex.Specifications.Services.VelteNix.Nvg.Allgemein"
