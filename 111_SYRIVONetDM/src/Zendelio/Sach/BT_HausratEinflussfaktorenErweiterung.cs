using System;
using System.Runtime;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Sach;



namespace SYRIVO.Net.DM.Zendelio.Sach
{
    /// <summary>
    /// Einflussfaktoren für eine Hausrat Risiko
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlType(TypeName = "HausratEinflussfaktorenErweiterung", Namespace = "http://services.versicherer.example/bipro/sach")]
    public class BT_HausratEinflussfaktorenErweiterung : BT_Erweiterung
    {
        /// <summary>
        /// The backing fields are excluded from XML because the public properties carry the
        /// XmlElement mapping; serializing both would emit every value twice.
        /// </summary>
        [XmlIgnoreAttribute()]
        private BT_ST_Benutzung? m_Nutzungsart;

        [XmlIgnoreAttribute()]
        private BT_ST_Gebaeudeeinheit? m_Gebaeudeeinheit;

		#region Konstruktoren

		/// <summary>
		/// Standardkonstruktor der Klasse BT_HausratEinflussfaktorenErweiterung
		/// </summary>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_HausratEinflussfaktorenErweiterung() : base()
		{
		}

		// <summary>
		/// Konstruktor der Klasse BT_HausratEinflussfaktorenErweiterung
		/// </summary>
		/// <param name="_initFlag">Gesetzt, falls Standardwerte zugewiesen werden sollen</param>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen im Konstruktor
		/// mit konkreten Datentypen initialisiert werden.
		/// </remarks>
        public BT_HausratEinflussfaktorenErweiterung(bool _initFlag) : base(_initFlag)
		{
			// Initialize runs only on request and after the base constructor, so base defaults are
			// already in place when this class sets its own.
			if (_initFlag)
			{
				// Initialize is empty here, so the flag currently leaves both nullable fields at
				// null.
				Initialize();
			}
		}

		#endregion


		#region Paket

        /// <summary>
        ///  Nutzungsart (1)
		/// <para />
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Nutzungsart", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/sach")]
        public BT_ST_Benutzung? Nutzungsart
        {
            // Null means the usage type was not given; with IsNullable true the XML serializer
            // writes it as an element marked xsi:nil rather than leaving it out.
            get { return m_Nutzungsart; }
            set { m_Nutzungsart = value; }
        }
        #endregion

        #region Risikomerkmale

        /// <summary>
        ///  Gebaeudeeinheit (1)
        /// <para />
        /// </summary>
        [DataMember()]
        [XmlElement(ElementName = "Gebaeudeeinheit", IsNullable = true, Namespace = "http://services.versicherer.example/bipro/sach")]
        public BT_ST_Gebaeudeeinheit? Gebaeudeeinheit
        {
            // Like the usage type, a null unit is written as an explicit nil element, so receivers
            // see the element even when no value is set.
            get { return m_Gebaeudeeinheit; }
            set { m_Gebaeudeeinheit = value; }
        }
        #endregion



		/// <summary>
		/// Initialisierung der Instanz mit Standardwerten.
		/// </summary>
		/// <remarks>
		/// Aufgrund der Tatsache, dass ein diskreter Basisdatentyp nicht erstellt werden kann,
		/// muss im Code sichergestellt werden, dass alle diskreten Basisdatentypen mit
		/// konkreten Datentypen initialisiert werden.
		/// </remarks>
		public override void Initialize()
		{
		}
	}
}
