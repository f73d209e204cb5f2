/*
 * Declares a serializable partner-role type that adds no fields, properties or initial values of
 * its own. All of its data and behaviour come from BT_Partnerrolle, and it is written as the
 * AbweichenderPostempfaenger type in the tarifierung namespace.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.Global.Serialisierung;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Zendelio.Tarifierung
{
	/// <summary>
	/// SYRIVO-Klasse: tarifierung:AbweichenderPostempfaenger
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName = "AbweichenderPostempfaenger", Namespace = "http://services.versicherer.example/bipro/tarifierung")]
	public class BT_AbweichenderPostempfaenger : BT_Partnerrolle
	{
		#region Attribute

		#endregion

        #region Konstruktoren

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances. It runs only the
        /// base constructor.
        /// </summary>
        public BT_AbweichenderPostempfaenger():base()
		{
        }

        /// <summary>
        /// The flag goes to the base constructor first, then to Initialize. Initialize is empty
        /// here, so a true flag changes nothing beyond what the base does.
        /// </summary>
        public BT_AbweichenderPostempfaenger(bool _initFlag):base(_initFlag)
        {
            if(_initFlag) {
                Initialize();
            }
		}

        #endregion

		#region Properties

		#endregion

		#region Methoden

		/// <summary>
		/// Initialisiert ein Objekt dieser Klasse mit Default- oder Beispielwerten.
		/// </summary>
		public override void Initialize()
		{
		}

		#endregion

	} // Ende Klasse
} // Ende Namespace
