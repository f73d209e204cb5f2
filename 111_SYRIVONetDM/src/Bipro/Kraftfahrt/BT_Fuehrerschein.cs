/*
 * Keeps a driving licence's data as additional partner data: its classes, issue date, issuing
 * country and an EU flag. The issue date is stored once as a nullable DateTime and offered in
 * three forms. These are the raw value, the XML element FuehrerscheinAusstellung as yyyy-MM-dd,
 * and FuehrerscheinAusstellung_Datum as dd.MM.yyyy. Both string setters parse into the same field,
 * so writing through one changes what the others return. The class list is created on first read.
 */
namespace SYRIVO.Net.DM.Bipro.Kraftfahrt
{
	using System;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using SYRIVO.Net;
	using SYRIVO.Net.Global;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.Global.Meldung;
	using System.Xml;
	using SYRIVO.Net.DM.Basis;

	/// <summary>
	/// Führerschein
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType(TypeName = "Fuehrerschein", Namespace="http://www.bipro.net/namespace/kraftfahrt")]
	public class BT_Fuehrerschein: SYRIVO.Net.DM.Bipro.Partner.BT_ZusaetzlichePartnerdaten 
	{
		/// <summary>
		/// Fuehrerscheinklasse
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fuehrerscheinklasse> m_Fuehrerscheinklasse;
		/// <summary>
		/// FuehrerscheinAusstellung
		/// </summary>
		[XmlIgnore] 
		private System.DateTime? m_FuehrerscheinAusstellung_DateTime;
		/// <summary>
		/// FuehrerscheinAusstellungsLand
		/// </summary>
		[XmlIgnore] 
		private SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen? m_FuehrerscheinAusstellungsLand;
		/// <summary>
		/// EUFuehrerschein
		/// </summary>
		[XmlIgnore] 
		private System.Boolean? m_EUFuehrerschein;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public BT_Fuehrerschein() : base()
		{
		}

		/// <summary>
		/// When the flag is true, Initialize runs after the base constructor and sets the issue
		/// date to 1 January 2000 and EUFuehrerschein to false.
		/// </summary>
		public BT_Fuehrerschein(bool _initFlag) : base(_initFlag)
		{
		    if (_initFlag)
		    {
				this.Initialize();
		    }
		}

		[DataMember()]
		[XmlElement(ElementName="Fuehrerscheinklasse", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=false)]
		public SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fuehrerscheinklasse> Fuehrerscheinklasse 
		{ 
			get 
			{
				// Creating the list on first read means the getter never returns null, even after
				// null was assigned, so classes can be added at once.
				if (this.m_Fuehrerscheinklasse == null)
				{
					this.m_Fuehrerscheinklasse = new BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Fuehrerscheinklasse>();
				}
				return this.m_Fuehrerscheinklasse;
			}
			
			set 
			{
				this.m_Fuehrerscheinklasse = value;
			}
		}



		/// <summary>
		/// Ignored by XML because the same value is written through the string property
		/// FuehrerscheinAusstellung.
		/// </summary>
		[XmlIgnore()]
		public DateTime? FuehrerscheinAusstellung_DateTime
		{ 
			get 
			{
				return this.m_FuehrerscheinAusstellung_DateTime;
			}
			set 
			{
				this.m_FuehrerscheinAusstellung_DateTime = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="FuehrerscheinAusstellung", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=false)]
		public System.String FuehrerscheinAusstellung 
		{ 
			get 
			{
				if (this.m_FuehrerscheinAusstellung_DateTime == null)
				{
					return null;
				}
				else
				{
					// For 1 March 2010 the element text is 2010-03-01.
					return this.m_FuehrerscheinAusstellung_DateTime.Value.ToString("yyyy-MM-dd");
				}
			}
			
			set 
			{
                // A null value is ignored and leaves the stored date as it was; other text must
                // first pass BT_ST_Datum.IsValid, whose BT_Exception is thrown as is.
                if (value != null)
                {
                    BT_Exception xbtex;
                    if (!SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Datum.IsValid(value, out xbtex))
                    {
                        throw xbtex;
                    }

                    DateTime xtime = new DateTime();
                    // Parsed with the current culture's rules; if parsing fails even after
                    // BT_ST_Datum accepted the text, a BT_Exception with FalschesDatumsFormat is
                    // thrown and the stored date stays unchanged.
                    if (DateTime.TryParse(value, out xtime))
                    {
                        this.m_FuehrerscheinAusstellung_DateTime = xtime;
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }                    
                }
			}
		}

        /// <summary>
        /// Ignored by XML; reads and writes the issue date in German day.month.year form, for
        /// example 01.03.2010 for 1 March 2010.
        /// </summary>
        [XmlIgnore()]
        public String FuehrerscheinAusstellung_Datum
		{ 
			get 
			{
				if (this.m_FuehrerscheinAusstellung_DateTime == null)
				{
					return null;
				}
				else
				{
					return this.m_FuehrerscheinAusstellung_DateTime.Value.ToString("dd.MM.yyyy");
				}
			}
			
			set 
			{
                // The pattern is not anchored, and each dot matches any character, so it only
                // looks for a two-digit, two-digit, four-digit shape somewhere in the text; the
                // de-DE parse below decides the real date.
                System.Text.RegularExpressions.Regex szReal = new System.Text.RegularExpressions.Regex(@"[0-3][0-9].[0-1][0-9].\d{4}");
                // Input that does not match is ignored without an error, and so is null.
                if (value != null && szReal.IsMatch(value))
                {                    
                    DateTime xtime = new DateTime();
                    // Text that fits the pattern but names no real day, such as 31.02.2010, fails
                    // here and raises FalschesDatumsFormat.
                    if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out xtime))
                    {
                        this.m_FuehrerscheinAusstellung_DateTime = xtime;                        
                    }
                    else
                    {
                        throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, Properties.Resources.FalschesDatumsFormat));
                    }
                }
			}
		} 


		[DataMember()]
		[XmlElement(ElementName="FuehrerscheinAusstellungsLand", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Laenderkennzeichen? FuehrerscheinAusstellungsLand 
		{ 
			get 
			{
				return this.m_FuehrerscheinAusstellungsLand;
			}
			
			set 
			{
				this.m_FuehrerscheinAusstellungsLand = value;
			}
		}


		[DataMember()]
		[XmlElement(ElementName="EUFuehrerschein", Namespace="http://www.bipro.net/namespace/kraftfahrt", IsNullable=true)]
		public System.Boolean? EUFuehrerschein 
		{ 
			get 
			{
				return this.m_EUFuehrerschein;
			}
			
			set 
			{
				this.m_EUFuehrerschein = value;
			}
		}

		public override void Initialize ()
		{
			this.FuehrerscheinAusstellung_DateTime = (System.DateTime?) (new DateTime(2000,1,1));
			this.EUFuehrerschein = false;
		}
	}
}
