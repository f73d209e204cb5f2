/*
 * Extends BT_Erweiterung with a nullable flag and a text field for XML and DataContract
 * serialization. The text setter validates only changed, non-null values through BT_ST_Text060,
 * while the flag is stored as given. Passing true to the bool constructor runs Initialize, which
 * fills in sample values.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "PartnerdatenErweiterung", Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
    public class BT_PartnerdatenErweiterung : SYRIVO.Net.DM.Bipro.Allgemein.BT_Erweiterung
    {
        #region Felder

        [XmlIgnore]
        private bool? m_VerbeamtungVorStichtag;
        [XmlIgnore]
        private string m_Brillengestellnummer;

        #endregion
        #region Konstruktoren

        /// <summary>
        /// Konstruktor zum De-Serialisieren der Klasse
        /// </summary>
        public BT_PartnerdatenErweiterung() : base ()
        {
        }

        /// <summary>
        /// Konstruktor zum manuellen Initialisieren von Objekten
        /// </summary>
        /// <param name="_initFlag"></param>
        public BT_PartnerdatenErweiterung(bool _initFlag) : base(_initFlag)
        {
            if (_initFlag)
            {
                 Initialize();
            }
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// IsNullable = true, so a null flag is written as an element marked xsi:nil rather than
        /// dropped.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "VerbeamtungVorStichtag", IsNullable = true, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        public bool? VerbeamtungVorStichtag
        {
            get
            {
                return m_VerbeamtungVorStichtag;
            }
            set
            {
                m_VerbeamtungVorStichtag = value;
            }
        }
        /// <summary>
        /// With IsNullable = false, XmlSerializer omits the element when the value is null instead
        /// of writing xsi:nil.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Brillengestellnummer", IsNullable = false, Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
        [BT_Valid(MaxLaenge = "60", MinLaenge = "0")]
        public string Brillengestellnummer
        {
            get
            {
                return m_Brillengestellnummer;
            }
            set
            {
                BT_Exception ex;
                // Null and an unchanged value skip validation, so clearing the field is always
                // allowed. Any other value must pass BT_ST_Text060.IsValid; otherwise its
                // exception is thrown and the old value kept.
                if (m_Brillengestellnummer != value && value != null)	
                {
                	if(!BT_ST_Text060.IsValid(value, out ex))
                	{
                		throw ex;
                	}
                }
                m_Brillengestellnummer = value;
            }
        }
        #endregion
        #region Methoden

        /// <summary>
        /// The flag gets false directly, while "Test" goes through the validating setter.
        /// </summary>
        public override void Initialize()
        {
            VerbeamtungVorStichtag = false;

            Brillengestellnummer = "Test";

        }
        #endregion
    }
}
