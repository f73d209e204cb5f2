using System;




using System.Runtime.Serialization;

using System.Xml.Serialization;
using System.Xml.Schema;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;


namespace SYRIVO.Net.DM.Bipro.Leben
{
    #region /// Klassen ///

    #region BT_Kind
    /// <summary>Kindspartner</summary>
    [Serializable]
    [DataContract]
    [XmlType( TypeName="Kind", Namespace="http://www.bipro.net/namespace/leben" )]
    public class BT_Kind : BT_Partnerrolle
    {
        #region private-Felder

        /// <summary>H채chstalter bis zu dem das Kind l채nger in der Familienversicherung mitversichert wird.</summary>
        /// <remarks>
        /// Eine H채chstalter von bspw. 4 bedeutet, dass das Kind mit 4 Jahren in eine eigene Versicherung wechseln muss, also kein Kind mehr.
        /// 
        /// <para>WICHTIG: Es findet eine Umdeutung im Datenmodell statt, da diese Information im Schnittstellenstandard BiPRO 430
        /// nicht genau zur Verf체gung steht. In der Nachricht 430001 (Antrag anfordern) enth채lt eine Beteiligung mit Rolle Kind den verschl체sselten Code <b>ND00</b>
        /// (Foerderungsfaehig) DatumAb und DatumBis. Wir interpretieren dabei DatumAb als Geburtsdatum und DatumBis als Ende der F철rderung. Zus채tzlich kann es vorkommen,
        /// dass die Information geboren ab 2008 verschl체sselt in der Nachricht mitgeschickt wird. Die beiden Information (f철rderfaehig und geboren in 2008) kann nur in der
        /// Nachricht 430000 (Antrag anbieten) wieder zur체ck gelesen werden.</para>
        /// <para>F체r die betroffene Daten im Softwarehaus gilt, dass diese Felder "Schl체sselzahl" als Platzhalter f체r Foerderungsfaehig und "Provisionsgruppe"
        /// als Platzhalter f체r geboren in 2008 in der Bank Software verwendet wird.</para>
        /// </remarks>
        [XmlIgnore]
        private int? m_Foerderungshoechstalter;

        #endregion // private-Felder

        #region Erzeugung

        /// <remarks>Nur f체r die XML-Serialisierung/Deserialisierung enthalten</remarks>
        public BT_Kind() : base()
        {
        }

        /// <summary>Konstruktor</summary>
        public BT_Kind( bool _initFlag ) : base( _initFlag )
        {
            if( _initFlag )
            {
                #region Initialisierung der Klasse

                Initialize();

                #endregion
            }
        }

        #endregion // Erzeugung

        #region Eigenschaften

        /// <summary>H채chstalter bis zu dem das Kind l채nger in der Familienversicherung mitversichert wird.</summary>
        /// <remarks>
        /// Eine H채chstalter von bspw. 4 bedeutet, dass das Kind mit 4 Jahren in eine eigene Versicherung wechseln muss, also kein Kind mehr.
        /// 
        /// <para>WICHTIG: Es findet eine Umdeutung im Datenmodell statt, da diese Information im Schnittstellenstandard BiPRO 430
        /// nicht genau zur Verf체gung steht. In der Nachricht 430001 (Antrag anfordern) enth채hlt eine Beteiligung mit Rolle Kind den verschl체sselten Code <b>ND00</b>
        /// (Foerderungsfaehig) DatumAb und DatumBis. Wir interpretieren dabei DatumAb als Geburtsdatum und DatumBis als Ende der F철rderung. Zus채tzlich kann es vorkommen,
        /// dass die Information geboren ab 2008 verschl체sselt in der Nachricht mitgeschickt wird. Die beiden Information (f철rderfaehig und geboren in 2008) kann nur in der
        /// Nachricht 430000 (Antrag anbieten) wieder zur체ck gelesen werden.</para>
        /// <para>F체r die betroffene Daten im Softwarehaus gilt, dass diese Felder "Schl체sselzahl" als Platzhalter f체r Foerderungsfaehig und "Provisionsgruppe"
        /// als Platzhalter f체r geboren in 2008 in der Bank Software verwendet wird.</para>
        /// </remarks>
        [DataMember()]
        [XmlElement( ElementName="Foerderungshoechstalter", IsNullable=true, Namespace="http://www.bipro.net/namespace/leben" )]
        public int? Foerderungshoechstalter
        {
            get
            {
                #region Rueckgabewert liefern

                return m_Foerderungshoechstalter;

                #endregion
            }
            set
            {
                #region Wert zuweisen

                m_Foerderungshoechstalter = value;

                #endregion
            }
        }

        /// <summary> Bietet Zugriff auf die Erweiterungen als Petra-Kind-Erweiterung. </summary>
        [XmlIgnore]
        private BT_KindErweiterung KindErweiterung
        {
            get
            {
                #region Rueckgabewert liefern

                // The extension is created on first access, so reading GeborenAb2008 or Zuordnung
                // on a fresh object has the side effect of setting Erweiterung.
                if( Erweiterung == null )
                {
                    Erweiterung = new BT_KindErweiterung();
                }

                BT_KindErweiterung iKindErweiterung = Erweiterung as BT_KindErweiterung;

                if( iKindErweiterung == null )
                {
                    // An extension of another type is converted by cloning into the child
                    // extension and replaces the old one, so later reads get the same converted
                    // object.
                    iKindErweiterung = ErweiterungUmwandeln<BT_KindErweiterung>();
                }

                // If the clone cannot yield a child extension, a field-check exception names the
                // type that was found.
                if( iKindErweiterung == null )
                {
                    throw new BT_Exception( BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                         BT_ST_Meldungsart.Fehler, null,
                         string.Format( Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name ) ) );
                }

                return iKindErweiterung;

                #endregion
            }
        }

        /// <summary>
        /// Ist der Kind ab 2008 (true), vor 2008 (false) oder unbekannt (null) geboren.
        /// Diese Information wird in der Bank Software auf das bestehende Datenmodell gemappt und zwar aus die Felder "Schl체sselnummer" 
        /// als Platzhalter und "Provisionsgruppe". Die Bedeutung der einzelnen Werte wird in der BT_Net Mitte erkl채rt und zum kommunizieren
        /// sollten nur die Zahlen aus 1-3 verwendet werden.
        /// </summary>
        [XmlIgnore]
        public bool? GeborenAb2008
        {
            get
            {
                #region Rueckgabewert liefern

                // This value is not serialized on its own; it exists only inside the extension, so
                // it goes out and comes back with Erweiterung.
                return KindErweiterung.GeborenAb2008;

                #endregion
            }
            set
            {
                #region Wert zuweisen

                KindErweiterung.GeborenAb2008 = value;

                #endregion
            }
        }

        /// <summary>
        /// Die Zuordnung eines Kindes wird benutzt um von der Bank beim Beantragen eines Bausparvertrages zwischen Kindern des
        /// Antragsteller(s) und Kindern des Ehepartners unterscheiden zu k철nnen.
        /// </summary>
        [XmlIgnore]
        public BT_KindZuordnung Zuordnung
        {
            get
            {
                return KindErweiterung.Zuordnung;
            }
            set
            {
                KindErweiterung.Zuordnung = value;
            }
        }

        #endregion // Eigenschaften

        #region Methoden

        /// <summary>Innere Initialisierung der Klasse gem채ss Standardvorgaben</summary>
        public override void Initialize()
        {
            // Newly built children start with a maximum age of 1, not null; callers must override
            // it for the real eligibility age.
            Foerderungshoechstalter = 1;
        }

        #endregion // Methoden
    } // Klasse BT_Kind
    #endregion

    #endregion // Klassen
} // Namespace SYRIVO.Net.DM.Bipro.Leben
