/*
 * Serializes as VersichertePersonenGruppe in its own XML namespace while adding no data to
 * BT_Personengruppenrolle; all its state comes from the base class.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.DM.Zendelio.Kranken
{
    [Serializable()]
    [DataContract]
    [XmlType(TypeName = "VersichertePersonenGruppe", Namespace = "http://services.insurer.example/bipro/zendelio-kranken")]
    public class BT_VersichertePersonenGruppe : BT_Personengruppenrolle
    {
		#region Konstruktoren

		/// <summary>
		/// Konstruktor zum De-Serialisieren der Klasse
		/// </summary>
		public BT_VersichertePersonenGruppe() : base ()
		{
		}

		/// <summary>
		/// Konstruktor zum manuellen Initialisieren von Objekten
		/// </summary>
		/// <param name="_initFlag"></param>
		public BT_VersichertePersonenGruppe(bool _initFlag) : base(_initFlag)
		{
			if (_initFlag)
			{
				 Initialize();
			}
		}

		#endregion
		#region Methoden

        /// <summary>
        /// Empty override that doesn't call base.Initialize. Constructing with true therefore runs
        /// no initialization from this method, and any sample values the base version would set are
        /// skipped on this path.
        /// </summary>
        public override void Initialize()
        {

        }
		#endregion
    }
}
