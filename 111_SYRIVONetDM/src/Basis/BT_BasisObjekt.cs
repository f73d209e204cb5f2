using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Basis
{
    /// <summary>
    /// Basisklasse für jegliches Objekt, das in BiPro-PM gültig ist und von WK-BiPRO ausgeliefert, verarbeitet oder von der PM aufgenommen werden kann.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "BasisObjekt",
        Namespace = "http://services.insurer.example/bipro/allgemein")]
    public class BT_BasisObjekt : SYRIVO.Net.DM.Basis.IBT_Cloneable
    {
        #region Private Member
        /// <summary>
        /// Backing fields carry XmlIgnore, so only the public properties are written as XML
        /// elements.
        /// </summary>
        [XmlIgnore]
        private BT_MetaDaten m_MetaDaten;
        [XmlIgnore]
        private string m_instanzID;
        [XmlIgnore]
        private SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo m_ErfassungsfeldInfo;
        /// <summary>
        /// Die Feld-bezogenen SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo können abgefragt werden, indem Bezeichner als Schlüssel eingesetzt werden. Mögliche Zeichenketten sind z.B.
        /// 
        /// runtimeMitfahrer.Verkaufsprodukt;  -- entspricht diesem Basisobjekt selber
        /// runtimeMitfahrer.Verkaufsprodukt.Name;
        /// runtimeMitfahrer.Verkaufsprodukt.Bezeichnung;
        /// runtimeMitfahrer.Verkaufsprodukt.Produktbuendel; -- entspricht einem weiteren Basisobjekt 
        /// runtimeMitfahrer.Verkaufsprodukt.Produktbuendel.Name;
        /// uvm.
        /// </summary>
        [XmlIgnore]
        private SerializableDictionary<string, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> m_FeldbezogeneErfassungsfeldInfos;
        #endregion Private Member

        #region Public Property

        /// <summary>
        /// Per-object header metadata. Can be null, because nothing here creates it.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "MetaDaten", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public BT_MetaDaten MetaDaten
        {
            get { return m_MetaDaten; }
            set { m_MetaDaten = value; }
        }

        /// <summary>
        /// Eindeutige ID, um diese Instanz zu kennzeichnen
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "InstanzID", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public string InstanzID
        {
            get { return m_instanzID; }
            set { m_instanzID = value; }
        }

        /// <summary>
        /// Die Feld-bezogenen SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo können abgefragt werden, indem Bezeichner als Schlüssel eingesetzt werden. Mögliche Zeichenketten sind z.B.
        /// 
        /// runtimeMitfahrer.Verkaufsprodukt;  -- entspricht diesem Basisobjekt selber
        /// runtimeMitfahrer.Verkaufsprodukt.Name;
        /// runtimeMitfahrer.Verkaufsprodukt.Bezeichnung;
        /// runtimeMitfahrer.Verkaufsprodukt.Produktbuendel; -- entspricht einem weiteren Basisobjekt 
        /// runtimeMitfahrer.Verkaufsprodukt.Produktbuendel.Name;
        /// uvm.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "FeldbezogeneErfassungsfeldInfos", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public SerializableDictionary<string, SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo> FeldbezogeneErfassungsfeldInfos
        {
            get { return m_FeldbezogeneErfassungsfeldInfos; }
            set { m_FeldbezogeneErfassungsfeldInfos = value; }
        }

        /// <summary>
        /// Field-info entry that applies to this object itself, as opposed to the keyed entries.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "ErfassungsfeldInfo", IsNullable = false,
         Namespace = "http://services.insurer.example/bipro/allgemein")]
        public SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo ErfassungsfeldInfo
        {
            get { return m_ErfassungsfeldInfo; }
            set { m_ErfassungsfeldInfo = value; }
        }
        #endregion Public Property

        #region Basisobjekt-Funktionen aus Schnittstellen

        /// <summary>
        /// Deep copy of this object of the same runtime type, with the behaviour described in
        /// BT_Clone.Copy.
        /// </summary>
        public object Clone()
        {
            return BT_Clone.Copy(this);
        }

        #endregion Basisobjekt-Funktionen aus Schnittstellen
        #region public Methoden
        /// <summary>
        /// Returns null unless zielSubTyp derives from the runtime type of this object.
        /// </summary>
        public object Clone(Type zielSubTyp)
        {
            return BT_Clone.Copy(this, zielSubTyp);
        }
        /// <summary>
        /// Copies into a related type found through a common base. Returns null if no common type
        /// is found.
        /// </summary>
        public object CloneBasisObjektInZielTyp(Type zielTyp)
        {
            return BT_Clone.CopyZielBasisObjektInZielTyp(this, zielTyp);
        }
        #endregion public Methoden
    }
}
