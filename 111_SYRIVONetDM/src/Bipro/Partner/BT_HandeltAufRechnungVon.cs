/*
 * Defines a partner role that adds no data of its own: it inherits everything from
 * BT_Partnerrolle, supplies only its own XML type name under the partner namespace, and its
 * Initialize does nothing.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DB;

namespace SYRIVO.Net.DM.Bipro.Partner
{
	/// <summary>
	/// Beschreibung von BT_HandeltAufRechnungVon
	/// </summary>
	//*****************************************************************
	[Serializable]
	[DataContract]
	[XmlType("HandeltAufRechnungVon", Namespace = "http://www.bipro.net/namespace/partner")]
	public class BT_HandeltAufRechnungVon : BT_Partnerrolle
	{
		#region Konstruktoren *********************************************
		/// <summary>
		/// Parameterless constructor used when the object is deserialized. It runs the base
		/// constructor without a flag.
		/// </summary>
		public BT_HandeltAufRechnungVon()
		{
		}

		/// <summary>
		/// Konstruktor für die Klasse BT_HandeltAufRechnungVon
		/// </summary>
		/// <param name="_initFlag">Initialisierungsflag</param>
		public BT_HandeltAufRechnungVon(bool _initFlag)
			: base(_initFlag)
		{
			// Initialize is empty here, so with the flag set to true only the initialization done
			// by the base constructor takes effect.
			if (_initFlag)
			{
				Initialize();
			}
		}
		#endregion //--- Ende der Regions für Konstruktoren

		#region Propertys *************************************************
		#endregion //--- Ende der Regions für Propertys

		#region Methoden **************************************************
		/// <summary>
		/// Initialisierung der Membervariablen
		/// </summary>
		//*****************************************************************
		public override void Initialize()
		{
		}
		#endregion //--- Ende der Regions für Methoden
	}
}
