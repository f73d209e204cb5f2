using System;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.DM.Zendelio.Leben
{
	/// <summary>
	/// <para>ID: 2173; TYPE: [Klasse]; STATUS: [in Bearbeitung];VERSION: [2.2.10]</para>
	/// <para>Global eindeutige ID: {9392A06D-71A0-4895-BCD5-BFE4F968DB1F}</para>
	/// <para>Umsetzung: [Code]</para>
	/// <para>Bemerkung: Der Verlauf und die Ergebnisse eines BiPRO-Vergleichsrechnung. Die Verlaufsdaten werden über Match auf die Versicherungsnehmer (VN) und die versicherten Personen (VP) abgebildet. Signifikant jedoch der erste VN als Beitragszahler; dies ist der Ansprechpartner für den Anbieter.</para>
	/// <para>Hinweis: über datenwürfel in Grunddeteils namentlich abgebildet. Hier nur der Verlauf.</para>
	/// </summary>
	[Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlType(TypeName = "VerlaufErweiterung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben")]
    public class BT_VerlaufErweiterung : BT_Erweiterung
	{
        #region private Felder

        /// <summary>
        /// The field carries XmlIgnore so the value is serialized only once, through the
        /// Wertsteigerung property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        private decimal? m_Wertsteigerung;

        [System.Xml.Serialization.XmlIgnore]
        private decimal? m_Gesamtverzinsung;

        #endregion
        #region public Konstruktoren

        public BT_VerlaufErweiterung()
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_initFlag">initializiert wenn true</param>
        public BT_VerlaufErweiterung(bool _initFlag)
            : base (_initFlag)
        {
            // The base class is initialized first. Initialize then sets both values to the test
            // number.
            if (_initFlag)
            {
                Initialize();
            }
        }
        #endregion
        #region public Eigenschaften

        /// <summary>
        /// <para>Quelle: Tarifierung_ZENDELIO</para>
        /// <para>Länge: </para>
        /// <para>Typ: Dec12V9;optional</para>
        /// <para>Wertsteigerung mit 3 % Verzinsung</para>
        /// 
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Wertsteigerung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public decimal? Wertsteigerung
        {
            // Null means no value was supplied and is written as xsi:nil. A value of 0 is a real
            // value.
            get { return m_Wertsteigerung; }
            set { m_Wertsteigerung = value; }
        }

        /// <summary>
        /// <para>Quelle: Tarifierung_ZENDELIO</para>
        /// <para>Länge: </para>
        /// <para>Typ: Dec12V9;optional</para>
        /// <para>Gesamtverzinsung mit 3 % Verzinsung</para>
        /// 
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlElement(ElementName = "Gesamtverzinsung", Namespace = "http://services.versicherer.example/bipro/zendelio-leben", IsNullable = true)]
        public decimal? Gesamtverzinsung
        {
            get { return m_Gesamtverzinsung; }
            set { m_Gesamtverzinsung = value; }
        }
        #endregion
        #region public Methoden

        /// <summary>
        /// initialisiert alle internen Felder
        /// </summary>
        public override void Initialize()
        {
            // The cast turns the double literal 1.99 into decimal. Writing 1.99m would state the
            // same value directly. Both properties get the same test number.
            this.Gesamtverzinsung = (decimal)1.99;
            this.Wertsteigerung = (decimal)1.99;
        }
        #endregion
    }
}
