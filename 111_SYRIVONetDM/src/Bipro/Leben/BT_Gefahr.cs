/*
 * Models an insured hazard as a serializable data object with two values, a classification (ArtID)
 * and a designation (Bezeichnung), kept in private fields and exposed through plain get/set
 * properties that the XML serializer and the data contract serializer read and write. The
 * parameterless constructor serves deserialization. The bool constructor calls Initialize only
 * when its flag is true, and Initialize here assigns nothing.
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

    #region BT_Gefahr
    /// <summary>Versicherte Gefahr, bspw. bei Risikolebensversicherungen</summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName="Gefahr", Namespace="http://www.bipro.net/namespace/leben" )]
    public class BT_Gefahr : BT_Objekt
    {
        #region private-Felder

        /// <summary>Klassifizierung einer Gefahr entsprechend der BiPRO 921: Gefahrarten [BiPRMo - Leben]</summary>
        [XmlIgnore]
        private BT_EnumGefahrArtBasis m_ArtID;
        /// <summary>Versicherte Gefahr</summary>
        [XmlIgnore]
        private BT_EnumGefahrBezeichnungBasis m_Bezeichnung;

        #endregion // private-Felder

        #region Erzeugung

        /// <remarks>Nur f체r die XML-Serialisierung/Deserialisierung enthalten</remarks>
        public BT_Gefahr() : base()
        {
        }

        /// <summary>Konstruktor</summary>
        public BT_Gefahr( bool _initFlag ) : base( _initFlag )
        {
            // Only a true flag runs the class-level defaults; with false the fields keep whatever
            // default they already hold.
            if( _initFlag )
            {
                #region Initialisierung der Klasse

                // Initialize is overridden below with an empty body, so this call leaves ArtID and
                // Bezeichnung unset.
                Initialize();

                #endregion
            }
        }

        #endregion // Erzeugung

        #region Eigenschaften

        /// <summary>Klassifizierung einer Gefahr entsprechend der BiPRO 921: Gefahrarten [BiPRMo - Leben]</summary>
        [DataMember()]
        [XmlElement( ElementName="ArtID", IsNullable=true, Namespace="http://www.bipro.net/namespace/leben" )]
        public BT_EnumGefahrArtBasis ArtID
        {
            // Returns the stored value unchanged; a null value is written as a nil ArtID element
            // because IsNullable is true.
            get
            {
                #region Rueckgabewert liefern

                return m_ArtID;

                #endregion
            }
            // Stores the value without any check, so null is accepted.
            set
            {
                #region Wert zuweisen

                m_ArtID = value;

                #endregion
            }
        }

        /// <summary>Versicherte Gefahr</summary>
        [DataMember()]
        [XmlElement( ElementName="Bezeichnung", IsNullable=true, Namespace="http://www.bipro.net/namespace/leben" )]
        public BT_EnumGefahrBezeichnungBasis Bezeichnung
        {
            // Returns the stored value as is; with IsNullable true, null is written as a nil
            // Bezeichnung element rather than being left out.
            get
            {
                #region Rueckgabewert liefern

                return m_Bezeichnung;

                #endregion
            }
            // No validation happens here, so any value, null included, replaces the previous one.
            set
            {
                #region Wert zuweisen

                m_Bezeichnung = value;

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
    } // Klasse BT_Gefahr
    #endregion

    #endregion // Klassen
} // Namespace SYRIVO.Net.DM.Bipro.Leben
