/*
 * Extends BT_ElementarproduktErweiterung with two child objects, a nullable
 * BT_ST_ChanceRisikoKlasse value and two dates, Rentenbeginn_fruehestens and
 * Rentenbeginn_spaetestens. Each date is stored once in a nullable DateTime field and exposed
 * three ways: as that DateTime, as the serialized ISO "yyyy-MM-dd" string and as a German
 * "dd.MM.yyyy" string. A write through one view is read back through the others. The ISO setters
 * reject bad text with a BT_Exception. The German setters ignore text that fails their pattern and
 * throw only when matching text cannot be parsed. Construct with true to get defaults from
 * Initialize.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Properties;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	[XmlType(TypeName="RenteErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
	[Serializable]
	[DataContract]
	public class BT_RenteErweiterung : BT_ElementarproduktErweiterung
	{
		public BT_RenteErweiterung(): base() {}
		/// <summary>
		/// With false, neither child object is created and both dates stay null.
		/// </summary>
		public BT_RenteErweiterung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
				
		#region Properties
		/// <summary>
		/// Because IsNullable is false, a null child object is omitted from the XML.
		/// </summary>
		[DataMember][XmlElement(ElementName="Hinterbliebenenversorgung", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_Hinterbliebenenversorgung Hinterbliebenenversorgung
		{
			get 
			{
				return this.m_Hinterbliebenenversorgung;
			}
			set
			{
				this.m_Hinterbliebenenversorgung = value;
			}
		}
		[XmlIgnore()]
		private BT_Hinterbliebenenversorgung m_Hinterbliebenenversorgung;
		
		[DataMember][XmlElement(ElementName="BasisRenteDaten", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		[BT_NichtOeffentlich]
		public BT_BasisRenteDaten BasisRenteDaten
		{
			get 
			{
				return this.m_BasisRenteDaten;
			}
			set
			{
				this.m_BasisRenteDaten = value;
			}
		}
		[XmlIgnore()]
		private BT_BasisRenteDaten m_BasisRenteDaten;
		
		/// <summary>
		/// Because IsNullable is true, a null value is serialized as a nil element. Initialize
		/// leaves this value null.
		/// </summary>
		[DataMember][XmlElement(ElementName="ChanceRisikoKlasse", IsNullable=true, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		public BT_ST_ChanceRisikoKlasse? ChanceRisikoKlasse
		{
			get 
			{
				return this.m_ChanceRisikoKlasse;
			}
			set
			{
				this.m_ChanceRisikoKlasse = value;
			}
		}
		[XmlIgnore()]
		private BT_ST_ChanceRisikoKlasse? m_ChanceRisikoKlasse;
		
		/// <summary>
		/// This DateTime view is excluded from both serializers, since it has XmlIgnore and no
		/// DataMember. Only the string form Rentenbeginn_fruehestens is serialized.
		/// </summary>
		[XmlIgnore()]
		public System.DateTime? Rentenbeginn_fruehestens_DateTime
		{
			get 
			{			
				return this.m_Rentenbeginn_fruehestens_DateTime;
			}
			set
			{			
				this.m_Rentenbeginn_fruehestens_DateTime = value;
			}
		}
		[XmlIgnore()]
		private System.DateTime? m_Rentenbeginn_fruehestens_DateTime;
		
		[DataMember][XmlElement(ElementName="Rentenbeginn_fruehestens", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		public string Rentenbeginn_fruehestens
		{
			get 
			{			
				// Returns null when unset, so the element is omitted. Otherwise the time of day is
				// dropped, e.g. 2031-03-01 14:00 is written as "2031-03-01".
				if(this.m_Rentenbeginn_fruehestens_DateTime.HasValue)
				{
					System.DateTime v = this.m_Rentenbeginn_fruehestens_DateTime.Value;
					return v.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{			
				// A null string leaves the stored date unchanged. Other text must first pass
				// BT_ST_Datum.IsValid, whose exception is thrown as is. It is then parsed with the
				// current culture, and a parse failure raises the FalschesDatumsFormat message
				// without storing anything.
				if(value != null)
				{
				
					BT_Exception ex;
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}
				
				System.DateTime _value;
				if(System.DateTime.TryParse(value, out _value))
				{
					this.m_Rentenbeginn_fruehestens_DateTime = _value;
				}
				else
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}}
			}
		}
		[XmlIgnore()]
		public string Rentenbeginn_fruehestens_Datum
		{
			get 
			{			
				if(this.m_Rentenbeginn_fruehestens_DateTime.HasValue)
				{
					System.DateTime d = this.m_Rentenbeginn_fruehestens_DateTime.Value;
					return d.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{			
				Regex rex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				 
				// The pattern is unanchored and its dots match any character, so "01-03-2031" or
				// text around a date also passes; the actual conversion is left to TryParse with
				// the German culture. Text that does not match, or null, is ignored without an
				// error.
				if((value != null) && rex.IsMatch(value))
				{
					System.DateTime _value;
				// For example, "01.03.2031" is read day-first as 1 March 2031, while "39.19.2031"
				// passes the pattern but fails this parse and throws.
				if(System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _value))
				{
					this.m_Rentenbeginn_fruehestens_DateTime = _value;
				}
				else
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}}
			}
		}
		[XmlIgnore()]
		public System.DateTime? Rentenbeginn_spaetestens_DateTime
		{
			get 
			{			
				return this.m_Rentenbeginn_spaetestens_DateTime;
			}
			set
			{			
				this.m_Rentenbeginn_spaetestens_DateTime = value;
			}
		}
		[XmlIgnore()]
		private System.DateTime? m_Rentenbeginn_spaetestens_DateTime;
		
		[DataMember][XmlElement(ElementName="Rentenbeginn_spaetestens", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-leben")]
		public string Rentenbeginn_spaetestens
		{
			get 
			{			
				// Mirrors the earliest date: the getter returns null when unset and otherwise the
				// "yyyy-MM-dd" text.
				if(this.m_Rentenbeginn_spaetestens_DateTime.HasValue)
				{
					System.DateTime v = this.m_Rentenbeginn_spaetestens_DateTime.Value;
					return v.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{			
				// Uses the same order as the earliest-date setter. Null is ignored,
				// BT_ST_Datum.IsValid runs first and the current-culture parse follows. Either
				// failure keeps the old value and throws.
				if(value != null)
				{
				
					BT_Exception ex;
					if(!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out ex))
					{
						throw ex;
					}
				
				System.DateTime _value;
				if(System.DateTime.TryParse(value, out _value))
				{
					this.m_Rentenbeginn_spaetestens_DateTime = _value;
				}
				else
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}}
			}
		}
		[XmlIgnore()]
		public string Rentenbeginn_spaetestens_Datum
		{
			get 
			{			
				if(this.m_Rentenbeginn_spaetestens_DateTime.HasValue)
				{
					System.DateTime d = this.m_Rentenbeginn_spaetestens_DateTime.Value;
					return d.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{			
				Regex rex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				 
				// Same unanchored pattern as the earliest-date setter: text that does not match,
				// and null, are ignored.
				if((value != null) && rex.IsMatch(value))
				{
					System.DateTime _value;
				// Parsing uses German day-first order, so "31.12.2060" becomes 31 December 2060.
				if(System.DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out _value))
				{
					this.m_Rentenbeginn_spaetestens_DateTime = _value;
				}
				else
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}}
			}
		}
		
		#endregion
		
		#region Methoden
		///<summary>
		///Standard-Initialisierung, die Datentypen mit definierten Default-Werten versorgt 
		///</summary>
		public override void Initialize()
		{this.Rentenbeginn_fruehestens_DateTime = new System.DateTime(2000,1,1);
			// Both dates default to 2000-01-01, which reads back as "2000-01-01" through the ISO
			// properties and as "01.01.2000" through the _Datum properties.
			this.Rentenbeginn_spaetestens_DateTime = new System.DateTime(2000,1,1);
			// Only the two child objects are created here, each with its own init flag set to
			// true.
			this.BasisRenteDaten = new BT_BasisRenteDaten(true);
			this.Hinterbliebenenversorgung = new BT_Hinterbliebenenversorgung(true);
		}
		
		#endregion
	}
}
