/*
 * Holds whether a valid work permit exists and its expiry date, for XML and data-contract
 * serialization. The expiry date lives in one nullable DateTime field that is exposed three ways:
 * as a DateTime, as the serialized ISO "yyyy-MM-dd" string and as a German "dd.MM.yyyy" string. A
 * write through any of these views is read back by the others. Construct with true to get defaults
 * from Initialize; the parameterless constructor leaves the flag and the date null.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;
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

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
	///<summary>
	///Angaben zur Arbeitsgenehmigung.
	///</summary>
	[XmlType(TypeName="Arbeitsgenehmigung", Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
	[Serializable]
	[DataContract]
	public class BT_Arbeitsgenehmigung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Objekt
	{
		public BT_Arbeitsgenehmigung(): base() {}
		/// <summary>
		/// With true, Initialize is called once the base constructor has returned; with false both
		/// fields stay null.
		/// </summary>
		public BT_Arbeitsgenehmigung(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				this.Initialize();
			}
		}
				
		#region Properties
		/// <summary>
		/// Because IsNullable is true, a null flag is written as a nil element rather than omitted.
		/// </summary>
		[DataMember][XmlElement(ElementName="GueltigeArbeitsgenehmigung", IsNullable=true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
		public bool? GueltigeArbeitsgenehmigung
		{
			get 
			{
				return this.m_GueltigeArbeitsgenehmigung;
			}
			set
			{
				this.m_GueltigeArbeitsgenehmigung = value;
			}
		}
		[XmlIgnore()]
		private bool? m_GueltigeArbeitsgenehmigung;
		
		[XmlIgnore()]
		public System.DateTime? GueltigBis_DateTime
		{
			get 
			{			
				return this.m_GueltigBis_DateTime;
			}
			set
			{			
				this.m_GueltigBis_DateTime = value;
			}
		}
		[XmlIgnore()]
		private System.DateTime? m_GueltigBis_DateTime;
		
		[DataMember][XmlElement(ElementName="GueltigBis", IsNullable=false, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
		public string GueltigBis
		{
			get 
			{			
				// The getter returns null when no date is set, so the element is left out of the
				// XML. Otherwise only the date part is written, e.g. 2000-01-01 becomes
				// "2000-01-01".
				if(this.m_GueltigBis_DateTime.HasValue)
				{
					System.DateTime v = this.m_GueltigBis_DateTime.Value;
					return v.ToString("yyyy-MM-dd");
				}
				return null;
			}
			set
			{			
				// A null value leaves the stored date unchanged. Other text must pass
				// BT_ST_Datum.IsValid, whose exception is thrown as is. It is then parsed with the
				// current culture, and either failure throws before anything is stored.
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
					this.m_GueltigBis_DateTime = _value;
				}
				else
				{
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Resources.FalschesDatumsFormat));
				}}
			}
		}
		[XmlIgnore()]
		public string GueltigBis_Datum
		{
			get 
			{			
				if(this.m_GueltigBis_DateTime.HasValue)
				{
					System.DateTime d = this.m_GueltigBis_DateTime.Value;
					return d.ToString("dd.MM.yyyy");
				}
				return null;
			}
			set
			{			
				Regex rex = new Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
				 
				// The dots in the pattern match any character and the pattern is not anchored;
				// text that does not match, or null, is skipped without an error.
				if((value != null) && rex.IsMatch(value))
				{
					System.DateTime _value;
				// For example, "31.12.2030" becomes 31 December 2030, while "39.19.2030" matches
				// the pattern but fails this parse and throws.
				if(System.DateTime.TryParse(value, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out _value))
				{
					this.m_GueltigBis_DateTime = _value;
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
		{this.GueltigeArbeitsgenehmigung = false;
			// The default reads back as "2000-01-01" through GueltigBis and as "01.01.2000"
			// through GueltigBis_Datum.
			this.GueltigBis_DateTime = new System.DateTime(2000,1,1);
		}
		
		#endregion
	}
}
