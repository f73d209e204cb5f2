namespace SYRIVO.Net.DM.Bipro.Analyse
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.Global.Serialisierung;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Klasse um die Daten für BT_LebenVertrag zu speichern
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.bipro.net/namespace/analyse", TypeName="LebenVertrag"), Serializable()]
    [DataContract]
    public partial class BT_LebenVertrag : BT_BestehenderVertrag
    {
        #region Members
        /// Persönliche Produktattribute "FirmenProduktAttribut" Liste
        [System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_ST_FirmenProduktAttribut> m_FirmenProduktAttribut;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut> m_Produktattribut;
	    [System.Xml.Serialization.XmlIgnoreAttribute()]
		private System.Nullable<bool> m_VertragBeruecksichtigen;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private SYRIVO.Net.DM.Bipro.Leben.BT_BAV m_BAV;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Eigenbeitragsart> m_Eigenbeitragsart;
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private string m_ZertifizierungsNr;
        #endregion

        #region Constructors
        /// Konstruktoren
        public BT_LebenVertrag()
		{
		}
        /// Konstruktoren
        public BT_LebenVertrag(bool _initFlag)
			: base(_initFlag)
		{
			if (_initFlag) 
			{
				Initialize();
			}
		}
		#endregion

		#region Properties
		/// Persönliche Produktattribute "FirmenProduktAttribut"
        [System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "FirmenProduktAttribut", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_ST_FirmenProduktAttribut> FirmenProduktAttribut
		{
			get 
			{
				if(m_FirmenProduktAttribut == null) { m_FirmenProduktAttribut = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Zendelio.Leben.BT_ST_FirmenProduktAttribut>(); }
				return this.m_FirmenProduktAttribut;
			}
			set 
			{
				this.m_FirmenProduktAttribut = value;
			}
		}
		/// Persönliche Produktattribute "Produktattribut"
		[System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "Produktattribut", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut> Produktattribut
		{
			get 
			{
				if(m_Produktattribut == null) { m_Produktattribut = new SYRIVO.Net.DM.Basis.BT_List<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Produktattribut>(); }
				return this.m_Produktattribut;
			}
			set 
			{
				this.m_Produktattribut = value;
			}
		}
		/// Soll der Bestandsvertrag bei der Analyse berücksichtigt werden?
		[System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "VertragBeruecksichtigen", Namespace = "http://www.bipro.net/namespace/analyse")]
		[DataMember]
		public  System.Nullable<bool> VertragBeruecksichtigen
		{
			get 
			{
				return this.m_VertragBeruecksichtigen;
			}
			set 
			{
				this.m_VertragBeruecksichtigen = value;
			}
        }

        /// Eigenbeitragsart, insbesondere im Zusammenhang mit der Förderung im Rahmen der Riester-Rente relevant, da ansonsten bereits die Beiträge als Eigenbeiträge gelten und von einer höheren Grundzulage auszugehen ist
        [System.Xml.Serialization.XmlElement(IsNullable = true, ElementName = "Eigenbeitragsart", Namespace = "http://www.bipro.net/namespace/analyse")]
        [DataMember]
        public System.Nullable<SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Eigenbeitragsart> Eigenbeitragsart
        {
            get
            {
                return m_Eigenbeitragsart;
            }
            set
            {
                m_Eigenbeitragsart = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "ZertifizierungsNr", Namespace = "http://www.bipro.net/namespace/analyse")]
        [SYRIVO.Net.Global.Serialisierung.BT_Valid(MaxLaenge = "12", MinLaenge = "0")]
        [DataMember]
        public string ZertifizierungsNr
        {
            get
            {
                return m_ZertifizierungsNr;
            }
            set
            {
                SYRIVO.Net.Global.Meldung.BT_Exception exp = null;
                // Validation is skipped when the value is unchanged or null, so null always clears
                // the number; any other new text must pass the 12-character text rule, otherwise
                // the exception is thrown and the old value stays.
                if(m_ZertifizierungsNr != value && value != null && Datentypen.BT_ST_Text012.IsValid(value, out exp) == false)
				{
					throw exp;
				}
                m_ZertifizierungsNr = value;
            }
        }

        [System.Xml.Serialization.XmlElement(IsNullable = false, ElementName = "BAV", Namespace = "http://www.bipro.net/namespace/analyse")]
        [DataMember]
        public SYRIVO.Net.DM.Bipro.Leben.BT_BAV BAV
        {
            get
            {
                return m_BAV;
            }
            set
            {
                m_BAV = value;
            }
        }
        #endregion

		#region BT_Object Members
		/// Initialisiert das Objekt.
		public override void Initialize()
		{
			VertragBeruecksichtigen = false;
            // Sample value of four characters, which fits the 12-character limit.
            ZertifizierungsNr = "Test";
            BAV = new Leben.BT_BAV(true);
		}
        #endregion

        /// <summary>
        /// Liefert die Information, ob es sich bei diesem Leben-Vertrag um einen
        /// BAV-Vertrag handelt oder nicht.
        /// </summary>
        public bool IstBav()
        {
            // A contract counts as company pension exactly when a BAV object is attached, whatever
            // its contents.
            if (BAV != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Liefert die Information, ob es sich bei diesem Leben-Vertrag um einen
        /// BAV-Vertrag handelt (3.63/Pensionskasse/Pensionsfonds) oder nicht.
        /// </summary>
        public bool IstDvPkPf363()
        {
            if (BAV != null)
            {
                // Direct insurance counts here only without the section 40b attribute; together
                // with IstDv40b the two methods split direct insurance into disjoint cases.
                if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung && !FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_40b))
                {
                    return true;
                }
                else if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
                {
                    return true;
                }
                else if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds)
                {
                    return true;
                }
            }
            // Also returned for support fund, direct commitment and a null route.
            return false;
        }

        /// <summary>
        /// Liefert die Information, ob es sich bei diesem Leben-Vertrag um einen
        /// BAV-Vertrag 40b handelt oder nicht.
        /// </summary>
        public bool IstDv40b()
        {
            if (BAV != null)
            {
                // True only for direct insurance that carries the section 40b attribute; every
                // other route returns false.
                if (BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung
                    && FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_40b))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Liefert den Durchfuehrungsweg als lesbares Textformat
        /// </summary>
        public string BavDurchfuehrungswegText()
        {
            if (BAV == null || BAV.Durchfuehrungsweg == null)
            {
                return null;
            }
            else
            {
                switch (BAV.Durchfuehrungsweg.Value)
                {
                    case BT_ST_Durchfuehrungsweg.Direktversicherung:
                        // Section 3.63 is checked first, so a contract with both attributes is
                        // labelled as 3.63.
                        if (FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_3_63))
                        {
                            return "Direktversicherung nach §3.63";
                        }
                        else if (FirmenProduktAttribut.Contains(BT_ST_FirmenProduktAttribut.Paragraph_40b))
                        {
                            return "Direktversicherung nach §40b";
                        }
                        else
                        {
                            return "Direktversicherung";
                        }
                    case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse: return "Unterstützungskasse";
                }

                // Routes without an explicit text fall back to the enum member name.
                return BAV.Durchfuehrungsweg.Value.ToString();
            }
        }

        /// <summary>
        /// Ermittle den Ablauf des Vertrages durch den letzten vorkommenden Leistungstermin
        /// der in der Leistungsliste aufgeführt ist.
        /// </summary>
        public override string AblaufText()
        {
            DateTime? ergebnis = null;

            // Only benefits with a date and of type old age, disability or death take part; others
            // are ignored even if they fall later.
            foreach(var liste in Leistung.Where(_leist => _leist.Termin_DateTime.HasValue && (_leist.ArtID == BT_ST_Versorgungsart.Alter || _leist.ArtID == BT_ST_Versorgungsart.Berufsunfaehigkeit || _leist.ArtID == BT_ST_Versorgungsart.Tod)))
            {
                // Keeps the latest date; an equal or earlier date is skipped, so the first of
                // several equal dates stays. Example: dates 2030, 2045 and 2040 give 2045.
                if (ergebnis.HasValue && !(liste.Termin_DateTime.Value > ergebnis.Value))
                {
                    continue;
                }

                ergebnis = liste.Termin_DateTime;
            }

            // No matching benefit gives null rather than an empty string.
            if(!ergebnis.HasValue)
            {
                return null;
            }

            // Output uses day.month.year, e.g. 01.07.2045, unlike the ISO form used in the
            // serialised Termin.
            return ergebnis.Value.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Prüft, ob alle in der Liste _firmenProduktAttribute enthaltenen FirmenProduktAttribute
        /// auch in der Property FirmenProduktAttribute des BT_LebenVertrag-Objektes enthalten sind.
        /// </summary>
        public bool HatAlleFirmenProduktAttribute(IEnumerable<BT_ST_FirmenProduktAttribut> _firmenProduktAttribute)
        {
            //gibt es überhaupt eine _firmenProduktAttribute-Liste
            if (_firmenProduktAttribute == null || !_firmenProduktAttribute.Any())
            {
                // An empty or missing requirement list is always met.
                return true;
            }
            //wenn nun ein Element von _firmenProduktAttribute nicht enthalten ist, dann wird false zurückgegeben
            if (_firmenProduktAttribute.Except(this.FirmenProduktAttribut).Any())
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Prüft, ob nicht eines der nicht-gewünschten FirmenProduktAttribute 
        /// enthalten ist. 
        /// </summary>
        public bool HatKeinFirmenProduktAttribut(IEnumerable<BT_ST_FirmenProduktAttribut> _nichtGewuenschteFirmenProduktAttribute)
        {
            // Wenn keine Liste vorhanden ist, wird true zurückgegeben.
            if (_nichtGewuenschteFirmenProduktAttribute == null || !_nichtGewuenschteFirmenProduktAttribute.Any())
            {
                // An empty or missing exclusion list never excludes a contract.
                return true;
            }
            // Wenn aus der Liste der nicht gewünschten Attribute eine Übereinstimmung
            // mit den FirmenProduktAttributen des Vertrages gefunden wird, 
            // dann wird false zurückgegeben.
            if (_nichtGewuenschteFirmenProduktAttribute.Intersect(this.FirmenProduktAttribut).Any())
            {
                return false;
            }

            return true;
        }
    }
}
