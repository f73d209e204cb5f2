/*
 * Represents a co-insured person role whose only own data, a risk group, is not stored on this
 * object but in an extension object held in the inherited Erweiterung member. A private accessor
 * creates that extension on first use, tries to convert one of another type, and throws a
 * BT_Exception when neither yields the expected type. Risikogruppe reads and writes through this
 * accessor, so even a plain read can create the extension or throw. Because Risikogruppe is marked
 * XmlIgnore, it is not written as an element of its own.
 */
using System;




using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.DM.Bipro.Leben
{
    #region /// Klassen ///

    #region BT_MitversichertePerson
    /// <summary>Die Person, die im Rahmen des Antrags bei der Lebensverischerung mitversichert wird.</summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName="MitversichertePerson", Namespace="http://www.bipro.net/namespace/leben" )]
    public class BT_MitversichertePerson : BT_Partnerrolle
    {
        #region Erzeugung

        /// <remarks>Nur f체r die XML-Serialisierung/Deserialisierung enthalten</remarks>
        public BT_MitversichertePerson() : base()
        {
        }

        /// <summary>Konstruktor</summary>
        public BT_MitversichertePerson( bool _initFlag ) : base( _initFlag )
        {
            // Initialize runs only for a true flag; the parameterless constructor never calls it.
            if( _initFlag )
            {
                #region Initialisierung der Klasse

                Initialize();

                #endregion
            }
        }

        #endregion // Erzeugung

        #region Eigenschaften

        /// <summary> Bietet Zugriff auf die Erweiterungen als Mitversicherte-Person-Erweiterung. </summary>
        [XmlIgnore]
        private BT_MitversichertePersonErweiterung MitversichertePersonErweiterung
        {
            // Every access to Risikogruppe passes through this getter, so its side effects apply
            // to reads as well as writes.
            get
            {
                #region Rueckgabewert liefern

                // A missing extension is created empty, so a fresh object gets an Erweiterung on
                // the first Risikogruppe read.
                if( Erweiterung == null )
                {
                    Erweiterung = new BT_MitversichertePersonErweiterung();
                }

                // The as cast gives null instead of throwing when Erweiterung holds a different
                // type.
                BT_MitversichertePersonErweiterung iMitversichertePersonErweiterung = Erweiterung as BT_MitversichertePersonErweiterung;

                if( iMitversichertePersonErweiterung == null )
                {
                    // Conversion is attempted only for an extension that is present but of another
                    // type.
                    iMitversichertePersonErweiterung = ErweiterungUmwandeln<BT_MitversichertePersonErweiterung>();
                }

                // If conversion also produced null, no usable extension exists and the getter must
                // fail.
                if( iMitversichertePersonErweiterung == null )
                {
                    // The message inserts the actual extension type name into the
                    // FalscheErweiterung resource text.
                    throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                         BT_ST_Meldungsart.Fehler, null,
                         string.Format( Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name ) ) );
                }

                return iMitversichertePersonErweiterung;

                #endregion
            }
        }

        /// <summary>Risikogruppe der mitversicherten Person.</summary>
        [XmlIgnore]
        public BT_ST_Risikogruppe? Risikogruppe
        {
            get
            {
                #region Rueckgabewert liefern

                // The value comes from the extension, not from a field of this class.
                return MitversichertePersonErweiterung.Risikogruppe;

                #endregion
            }
            set
            {
                #region Wert zuweisen

                // The value is written into the extension object; null is passed through as is.
                MitversichertePersonErweiterung.Risikogruppe = value;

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
    } // Klasse BT_MitversichertePerson
    #endregion

    #endregion // Klassen
} // Namespace SYRIVO.Net.DM.Bipro.Leben
