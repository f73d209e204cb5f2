/*
 * Holds the kind of hobby a life insurance product covers as a single serializable value. The XML
 * and data contract serializers read and write it through the ArtID property, while the backing
 * field itself is excluded from XML. The bool constructor calls Initialize only for a true flag,
 * and Initialize is empty here.
 */
using System;




using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.DM.Bipro.Leben
{
    #region /// Klassen ///

    #region BT_Hobby
    /// <summary>Hobby, das von einem Versicherungsprodukt abgedeckt wird.</summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName="Hobby", Namespace="http://www.bipro.net/namespace/leben" )]
    public class BT_Hobby : BT_Objekt
    {
        #region private-Felder

        ///<summary>Art des Hobbys.</summary>
        [XmlIgnore]
        private BT_EnumHobbyBasis m_ArtID;

        #endregion // private-Felder

        #region Erzeugung

        /// <remarks>Nur f체r die XML-Serialisierung/Deserialisierung enthalten</remarks>
        public BT_Hobby() : base()
        {
        }

        /// <summary>Konstruktor</summary>
        public BT_Hobby( bool _initFlag ) : base( _initFlag )
        {
            // A false flag skips Initialize, leaving ArtID at its default.
            if( _initFlag )
            {
                #region Initialisierung der Klasse

                // The empty override below means this call sets no value for ArtID.
                Initialize();

                #endregion
            }
        }

        #endregion // Erzeugung

        #region Eigenschaften

        ///<summary>Art des Hobbys.</summary>
        [DataMember()]
        [XmlElement( ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/leben" )]
        public BT_EnumHobbyBasis ArtID
        {
            // Returns the field unchanged; null is serialized as a nil element because IsNullable
            // is true.
            get
            {
                #region Rueckgabewert liefern

                return m_ArtID;

                #endregion
            }
            // Accepts any value, null included, without validation.
            set
            {
                #region Wert zuweisen

                m_ArtID = value;

                #endregion
            }
        }

        #endregion // Eigenschaften

        #region Methoden

        /// <summary>Innere Initialisierung der Klasse gem채ss Standardvorgaben</summary>
        public override void Initialize()
        {
        }

        #endregion // Methoden
    } // Klasse BT_Hobby
    #endregion

    #endregion // Klassen
} // Namespace SYRIVO.Net.DM.Bipro.Leben
