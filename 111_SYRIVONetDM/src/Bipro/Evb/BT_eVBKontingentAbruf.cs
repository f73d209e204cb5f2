/*
 * Models an eVB quota request as a BT_Geschaeftsvorgang mapped to XML and a data contract: how
 * many numbers are requested, the vehicles and the insurer. Each member is a plain property over a
 * private field, except Fahrzeug, which builds its list on first read. Constructing with true runs
 * the base constructor with that flag and then Initialize, which fills one sample value for each
 * member.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.Global.Meldung;
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Runtime.Serialization;

namespace SYRIVO.Net.DM.Bipro.Evb
{
    [XmlType(TypeName = "eVBKontingentAbruf", Namespace = "http://www.bipro.net/namespace/evb")]
    [Serializable()]
    [DataContract()]
    public class BT_eVBKontingentAbruf : SYRIVO.Net.DM.Bipro.Allgemein.BT_Geschaeftsvorgang
    {
        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private int? m_AnzahlNummern;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private BT_List<Fahrzeug.BT_Fahrzeug> m_Fahrzeug;

        // ReSharper disable once InconsistentNaming
        [XmlIgnore()]
        private SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsunternehmen m_Versicherungsunternehmen;


        public BT_eVBKontingentAbruf()
            : base()
        {
        }

        public BT_eVBKontingentAbruf(bool _initFlag) : base(_initFlag)
            {
            if (_initFlag)
                Initialize();
            }

        /// <summary>
        /// Nullable with IsNullable true, so an unset count is written as a nil element instead of
        /// being left out.
        /// </summary>
        [XmlElement(ElementName = "AnzahlNummern", IsNullable = true, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public int? AnzahlNummern
            {
            get { return m_AnzahlNummern; }
            set { m_AnzahlNummern = value; }
            }


        [XmlElement(ElementName = "Fahrzeug", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public BT_List<Fahrzeug.BT_Fahrzeug> Fahrzeug
            {
            // Never returns null: a missing or null-assigned list is replaced by an empty one on
            // the next read, so callers can Add without a check.
            get { if (m_Fahrzeug == null) { m_Fahrzeug = new BT_List<Fahrzeug.BT_Fahrzeug>(); } return m_Fahrzeug; }
            set { m_Fahrzeug = value; }
            }


        [XmlElement(ElementName = "Versicherungsunternehmen", IsNullable = false, Namespace = "http://www.bipro.net/namespace/evb")]
        [DataMember()]
        public SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsunternehmen Versicherungsunternehmen
            {
            get { return m_Versicherungsunternehmen; }
            set { m_Versicherungsunternehmen = value; }
            }


        public override void Initialize()
            {
            AnzahlNummern = 1;

            // Assigns a fresh list rather than adding to the current one, so a second Initialize
            // call still leaves exactly one sample vehicle.
            this.Fahrzeug = new BT_List<Fahrzeug.BT_Fahrzeug>();
            this.Fahrzeug.Add(new Fahrzeug.BT_Fahrzeug(true));

            Versicherungsunternehmen = new SYRIVO.Net.DM.Bipro.Evb.BT_Versicherungsunternehmen(true);

            }






        }
}
