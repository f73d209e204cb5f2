using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Basis
{
    /// <summary>
    /// Metadata for a field: nested metadata by path key, choice list, typed values by BT_MetaArt
    /// and node information.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "MetaDaten",
        Namespace = "http://services.insurer.example/bipro/allgemein")]
    public class BT_MetaDaten
    {
        #region Private Member
        /// <summary>
        /// Die Feld-bezogenen 'Headerinformationen' können abgefragt werden, indem Bezeichner als Schlüssel eingesetzt werden. Mögliche Zeichenketten sind z.B.
        /// 
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt"];  
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Typ"];
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Produktbuendel"];  
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Produktbuendel.Typ"];
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Produktbuendel.Produkt"];  
        /// uvm.
        /// </summary>
        [XmlIgnore]
        private SerializableDictionary<string, BT_MetaDaten> m_FeldbezogeneMetaDaten;
        /// <summary>
        /// Die Fremd-bezogenen 'Headerinformationen' können abgefragt werden, indem Bezeichner als Schlüssel eingesetzt werden. Mögliche Zeichenketten sind z.B.
        /// 
        /// adressMetaDaten["Produktbuendel"];  
        /// adressMetaDaten["Produktbuendel.WebID"];
        /// adressMetaDaten["Produktbuendel.Name"];  
        /// uvm.
        /// </summary>
        [XmlIgnore]
        private SerializableDictionary<string, BT_MetaDaten> m_FremdbezogeneMetaDaten;
        /// <summary>
        /// Falls es mehrere Auswahlmöglichkeiten gibt, so ist in diesem Member die jeweilige Auswahlliste enthalten.
        /// </summary>
        [XmlIgnore]
        private List<BT_ListElement> m_AuswahlListe;
        /// <summary>
        /// Enthält die gültigen Werte des feldbezogenen Metadatums. 
        /// Der Zugriff erfolgt über den Datatyp METAART, wie z.B. METAART.Maximum, METAART.Minimum, METAART.HilfeText etc.
        /// </summary>
        [XmlIgnore]
        private SerializableDictionary<BT_MetaArt, string> m_Werte;
        /// <summary>
        /// Gibt an, ob das darüber hängende Basis-Objekt manuell oder automatisch zugeordnet wird
        /// </summary>
        [XmlIgnore]
        private BT_Zuordnungsart m_Zuordnungsart;
        /// <summary>
        /// Gibt über das KnotenStack-Objekt Aufschluss, welche Daten im Metadaten-Objekt zurückgegeben werden.
        /// Als Knotenbezeichnung kann z.B. übergeben werden: Verkaufsprodukt, Produktbuendel, Produkt, Teilprodukt, Deckung, Name, Typ, Wert, WertID, VorbelegungListenelement usw.
        /// </summary>
        [XmlIgnore]
        private SerializableDictionary<BT_KnotenBezeichnung, string> m_KnotenStack;
        [XmlIgnore]
        private List<SerializableDictionary<BT_KnotenBezeichnung, object>> m_pmWerte;
        #endregion Private Member

        #region Public Member

        /// <summary>
        /// Die Feld-bezogenen 'Headerinformationen' können abgefragt werden, indem Bezeichner als Schlüssel eingesetzt werden. Mögliche Zeichenketten sind z.B.
        /// 
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt"];  
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Typ"];
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Produktbuendel"];  
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Produktbuendel.Typ"];
        /// runtimeMitfahrerMetaDaten["Verkaufsprodukt.Produktbuendel.Produkt"];  
        /// uvm.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FeldbezogeneMetaDaten", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public SerializableDictionary<string, BT_MetaDaten> FeldbezogeneMetaDaten
        {
            get { return m_FeldbezogeneMetaDaten; }
            set { m_FeldbezogeneMetaDaten = value; }
        }

        /// <summary>
        /// Die Fremd-bezogenen 'Headerinformationen' können abgefragt werden, indem Bezeichner als Schlüssel eingesetzt werden. Mögliche Zeichenketten sind z.B.
        /// 
        /// adressMetaDaten["Produktbuendel"];  
        /// adressMetaDaten["Produktbuendel.WebID"];
        /// adressMetaDaten["Produktbuendel.Name"];  
        /// uvm.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FremdbezogeneMetaDaten", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public SerializableDictionary<string, BT_MetaDaten> FremdbezogeneMetaDaten
        {
            get { return m_FremdbezogeneMetaDaten; }
            set { m_FremdbezogeneMetaDaten = value; }
        }

        /// <summary>
        /// Falls es mehrere Auswahlmöglichkeiten gibt, so ist in diesem Member die jeweilige Auswahlliste enthalten.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "AuswahlListe", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public List<BT_ListElement> AuswahlListe
        {
            get { return m_AuswahlListe; }
            set { m_AuswahlListe = value; }
        }

        /// <summary>
        /// Enthält die gültigen Werte des feldbezogenen Metadatums. 
        /// Der Zugriff erfolgt über den Datatyp METAART, wie z.B. METAART.Maximum, METAART.Minimum, METAART.HilfeText etc.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Werte", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public SerializableDictionary<BT_MetaArt, string> Werte
        {
            get { return m_Werte; }
            set { m_Werte = value; }
        }

        /// <summary>
        /// Gibt an, ob das darüber hängende Basis-Objekt manuell oder automatisch zugeordnet wird
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Zuordnungsart", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public BT_Zuordnungsart Zuordnungsart
        {
            get { return m_Zuordnungsart; }
            set { m_Zuordnungsart = value; }
        }

        /// <summary>
        /// Gibt über das KnotenStack-Objekt Aufschluss, welche Daten im Metadaten-Objekt zurückgegeben werden.
        /// Als Knotenbezeichnung kann z.B. übergeben werden: Verkaufsprodukt, Produktbuendel, Produkt, Teilprodukt, Deckung, Name, Typ, Wert, WertID, VorbelegungListenelement usw.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "KnotenStack", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public SerializableDictionary<BT_KnotenBezeichnung, string> KnotenStack
        {
            get { return m_KnotenStack; }
            set { m_KnotenStack = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "PMWerte", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public List<SerializableDictionary<BT_KnotenBezeichnung, object>> PMWerte
        {
            get { return m_pmWerte; }
            set { m_pmWerte = value; }
        }
        #endregion Public Member


        #region public Methoden
        /// <summary>
        /// Requires FeldbezogeneMetaDaten to be set. An unknown key returns null instead of
        /// throwing.
        /// </summary>
        public BT_MetaDaten GetMetaDaten(string _key)
        {
            if(!m_FeldbezogeneMetaDaten.ContainsKey(_key))
            {
                return null;
            }

            return m_FeldbezogeneMetaDaten[_key];
        }
        public void SetMetaDaten(string _key, BT_MetaDaten _wert)
        {
            // Adds the entry or replaces an existing one. Requires the dictionary to exist.
            m_FeldbezogeneMetaDaten[_key] = _wert;
        }

        #region Abfragen des Metadaten Wertes

        /// <summary>
        /// Returns null both when no values exist and when the kind is missing, so callers cannot
        /// tell the two apart.
        /// </summary>
        public string GetWert(BT_MetaArt _metaArt)
        {
            if (m_Werte == null)
            {
                return null;
            }
            if (!m_Werte.ContainsKey(_metaArt))
            {
                return null;
            }

            return m_Werte[_metaArt];
        }
        /// <summary>
        /// A missing or unparsable value yields 0, the same as a stored "0". Use GetIntNullable to
        /// tell them apart.
        /// </summary>
        public int GetInt(BT_MetaArt _metaArt)
        {
            int output = 0;

            if (Int32.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return 0;
        }
        public int? GetIntNullable(BT_MetaArt _metaArt)
        {
            int output = 0;

            if (Int32.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return null;
        }
        /// <summary>
        /// Parsing uses the current culture, so "1,5" reads as 1.5 under German settings and
        /// differently elsewhere.
        /// </summary>
        public double GetDouble(BT_MetaArt _metaArt)
        {
            double output = 0;

            if (Double.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return 0.0;
        }
        public double? GetDoubleNullable(BT_MetaArt _metaArt)
        {
            double output = 0;

            if (Double.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return null;
        }
        public decimal GetDecimal(BT_MetaArt _metaArt)
        {
            decimal output = 0;

            if (decimal.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return 0.0M;
        }
        public decimal? GetDecimalNullable(BT_MetaArt _metaArt)
        {
            decimal output = 0;

            if (decimal.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return null;
        }
        /// <summary>
        /// Only the words "true" and "false" in any case parse. "1" or "ja" yields false.
        /// </summary>
        public bool GetBool(BT_MetaArt _metaArt)
        {
            bool output = false;

            if (Boolean.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return false; 
        }
        public bool? GetBoolNullable(BT_MetaArt _metaArt)
        {
            bool output = false;

            if (Boolean.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return null; 
        }
        /// <summary>
        /// Parses with the current culture. A missing or invalid value returns DateTime.MinValue.
        /// </summary>
        public DateTime GetDateTime(BT_MetaArt _metaArt)
        {
            DateTime output;

            if (DateTime.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return System.DateTime.MinValue;
        }
        public DateTime? GetDateTimeNullable(BT_MetaArt _metaArt)
        {
            DateTime output;

            if (DateTime.TryParse(GetWert(_metaArt), out output))
            {
                return output;
            }

            return null;
        }


        #endregion Abfragen des Metadaten Wertes
        /// <summary>
        /// Overwrites any existing value. Requires Werte to be set, because it is not created here.
        /// </summary>
        public void SetWert(BT_MetaArt _metaArt, string _wert)
        {
            m_Werte[_metaArt] = _wert;
        }
        #endregion public Methoden
    }
}
