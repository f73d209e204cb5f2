using System;




using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.DM.Bipro.Leben
{
    #region /// Klassen ///

    #region BT_KapitalbildendeVersicherung
    /// <summary>Kapitalbildende Zweige sind Lebensversicherungen mit einer Versicherung im Auszahlungsfall.</summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName="KapitalbildendeVersicherung", Namespace="http://www.bipro.net/namespace/leben" )]
    public class BT_KapitalbildendeVersicherung : BT_Elementarprodukt
    {
        #region private-Felder

        /// <summary>Zeitraum, in der Monate oder Jahre in denen das Vertragsende nach hinten geschoben werden kann.</summary>
        [XmlIgnore]
        private BT_Zeitraum m_FlexibleAuszahlphase;

        #endregion // private-Felder

        #region Erzeugung

        /// <remarks>Nur f체r die XML-Serialisierung/Deserialisierung enthalten</remarks>
        public BT_KapitalbildendeVersicherung() : base()
        {
        }

        /// <summary>Konstruktor</summary>
        public BT_KapitalbildendeVersicherung( bool _initFlag ) : base( _initFlag )
        {
            if( _initFlag )
            {
                #region Initialisierung der Klasse

                // The initialized form always starts with an empty payout period, so HatAbrufphase
                // and the getters see an object rather than null.
                Initialize();

                #endregion
            }
        }

        #endregion // Erzeugung

        #region Eigenschaften

        /// <summary>Zeitraum, in der Monate oder Jahre in denen das Vertragsende nach hinten geschoben werden kann.</summary>
        [DataMember()]
        [XmlElement( ElementName="FlexibleAuszahlphase", IsNullable=false, Namespace="http://www.bipro.net/namespace/leben" )]
        public BT_Zeitraum FlexibleAuszahlphase
        {
            get
            {
                #region Rueckgabewert liefern

                return m_FlexibleAuszahlphase;

                #endregion
            }
            set
            {
                #region Wert zuweisen

                m_FlexibleAuszahlphase = value;

                #endregion
            }
        }

        #endregion // Eigenschaften

        #region Methoden

        /// <summary>Innere Initialisierung der Klasse gem채ss Standardvorgaben</summary>
        public override void Initialize()
        {
            #region Klasse initialisieren

            // This default is replaced by SetAbrufphase when it is given a year value.
            FlexibleAuszahlphase = new BT_Zeitraum( true );

            #endregion
        }

        /// <summary>Setzt die Abrufphase eines Vertrages in der Einheit Jahr.</summary>
        /// <remarks>
        /// Die Abrufphase ist der Zeitraum in der der Vertrag in Jahren verschoben werden kann.</remarks>
        /// <param name="_abrufphaseJahre">Gilt eine Abrufphase wird diese in Jahren angegeben.</param>
        public void SetAbrufphase( int? _abrufphaseJahre )
        {
            // A new period is built whenever a number of years is passed; an existing period is
            // replaced by it.
            if( _abrufphaseJahre != null )
            {
                FlexibleAuszahlphase = new BT_Zeitraum();
                // The expiry date is refreshed first so that the period starts at the current
                // contract end and not at a stale one.
                AblaufDatumAktualisieren();

                if( Ablauf_DateTime != null )
                {
                    FlexibleAuszahlphase.Von_DateTime = Ablauf_DateTime;
                }
                else
                {
                    // With no expiry date known, the period starts today, so the result depends on
                    // the day of the call.
                    FlexibleAuszahlphase.Von_DateTime = System.DateTime.Today;
                }
                // Example: expiry 2030-07-01 and 3 years give a period up to 2033-07-01; a
                // negative value puts the end before the start.
                FlexibleAuszahlphase.Bis_DateTime = FlexibleAuszahlphase.Von_DateTime.Value.AddYears( _abrufphaseJahre.Value );
            }
            else
            {
                // Passing null always clears the payout period, whatever it held before.
                FlexibleAuszahlphase = null;
            }
        }

        /// <summary>Liefert die Abrufphase eines Vertrages als BT_Dauer Objekt</summary>
        /// <returns>BT_Dauer Objekt. Wenn keine flexible Auszahlphase vorhanden ist, wird null zurueckgegeben.</returns>
        public BT_Dauer GetAbrufphaseDauer()
        {
            if( FlexibleAuszahlphase != null )
                return FlexibleAuszahlphase.GetDauer();
            else
                return null;
        }

        /// <summary>Liefert nach Moeglichkeit die Abrufphase eines Vertrags in Jahren</summary>
        /// <returns>Abrufphase in Jahren. Kann null werden, wenn z.B. Monate verwendet wurden.</returns>
        public override int? GetAbrufphaseJahre()
        {
            #region Rückgabewert liefern

            BT_Dauer abrufphase = GetAbrufphaseDauer();
            // With no period set, both the year and month getters return null instead of zero.
            if( abrufphase != null )
                return abrufphase.LaufzeitJahre;
            else
                return null;

            #endregion
        }

        /// <summary>Liefert nach Moeglichkeit die Abrufphase eines Vertrags in Monaten</summary>
        /// <returns>Abrufphase in Monaten Kann null werden, wenn Monate nicht verwendet wurden.</returns>
        public int? GetAbrufphaseMonate()
        {
            #region Rückgabewert liefern

            BT_Dauer abrufphase = GetAbrufphaseDauer();
            if( abrufphase != null )
                return abrufphase.LaufzeitMonate;
            else
                return null;

            #endregion
        }

        /// <summary>Gibt an ob der Vertrag eine Abrufphase hat.</summary>
        /// <returns>True, wenn Abrufphase mindestens ein Jahr. False wenn kuerzer als ein Jahr.</returns>
        public override bool HatAbrufphase()
        {
            #region Rückgabewert liefern

            // A null year count compares as false, so a period given only in months, or one
            // shorter than a year, means no payout period here.
            if( GetAbrufphaseJahre() > 0 )
            {
                return true;
            }
            return false;

            #endregion
        }

        #endregion // Methoden
    } // Klasse BT_KapitalbildendeVersicherung
    #endregion

    #endregion // Klassen
} // Namespace SYRIVO.Net.DM.Bipro.Leben
