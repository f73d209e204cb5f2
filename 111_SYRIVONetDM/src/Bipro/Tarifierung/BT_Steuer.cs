/*
 * Models a tax entry in the tarifierung namespace with kind, rate, amount, country and currency.
 * Each of these is nullable and marked IsNullable, so an unset value is serialized as a nil
 * element. Of these setters, only Betrag's checks its input: it tests a new non-null value with
 * BT_ST_Betrag.IsValid and throws the exception that check returns, which leaves the old value in
 * place. The bool constructor runs Initialize from the companion partial file to fill rate and
 * amount.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "Steuer", Namespace = "http://www.bipro.net/namespace/tarifierung")]


    public partial class BT_Steuer : BT_Objekt
    {
		[XmlIgnore]
		private BT_ST_Steuerart? m_ArtID;

		[XmlIgnore]
		private decimal? m_Satz;

		[XmlIgnore]
		private decimal? m_Betrag;

		[XmlIgnore]
		private BT_ST_Laenderkennzeichen? m_Land;

		[XmlIgnore]
		private BT_ST_Waehrungsschluessel? m_Waehrung;
        
        public BT_Steuer()
        {
        }

		public BT_Steuer(bool _initFlag)
			: base(_initFlag)
		{

			if (_initFlag)
				this.Initialize();
		}

        [DataMember()]
		[XmlElement(ElementName = "ArtID", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_ST_Steuerart? ArtID
		{
			get {return this.m_ArtID;}
			set {this.m_ArtID = value;}
		}

        [DataMember()]
		[XmlElement(ElementName = "Satz", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public decimal? Satz
		{
			get {return this.m_Satz;}
			set {this.m_Satz = value;}
		}

        [DataMember()]
		[XmlElement(ElementName = "Betrag", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
		[BT_ValidAttribute(MaxWert = "9999999999.99", MaxNachkommastellen = "2")]
        public decimal? Betrag
		{
			get {return this.m_Betrag;}
			set
			{
				// The check runs only when the value changes, so assigning the amount already
				// stored skips validation. The lifted comparison treats two nulls as equal.
				if (this.m_Betrag != value)
				{
					BT_Exception exBetrag;
					// Null is accepted without a check. For example, setting 12.50M on a field
					// that holds null calls IsValid, and if that check fails, the out exception is
					// thrown and m_Betrag keeps null.
					if (value.HasValue && !BT_ST_Betrag.IsValid(value, out exBetrag))
					{
						throw exBetrag;
					}
				}

				this.m_Betrag = value;
			}
		}

        [DataMember()]
		[XmlElement(ElementName = "Land", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_ST_Laenderkennzeichen? Land
		{
			get {return this.m_Land;}
			set {this.m_Land = value;}
		}

        [DataMember()]
		[XmlElement(ElementName = "Waehrung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/tarifierung")]
        public BT_ST_Waehrungsschluessel? Waehrung
		{
			get {return this.m_Waehrung;}
			set {this.m_Waehrung = value;}
		}

	}
}
