using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Vertrag;

namespace SYRIVO.Net.DM.Bipro.Analyse
{
	/// <summary>
	/// Zuordnung einer Person im Sinne eines steuerlichen Kindes.
	/// <para/>
	/// Objekt: SteuerlicheZuordnung Kind, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 994
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlType( TypeName="SteuerlicheZuordnungKind", Namespace="http://www.bipro.net/namespace/analyse" )]
	public class BT_SteuerlicheZuordnungKind: BT_Partnerrolle
	{
		/// <summary>
		/// Defaultkonstruktor.<para/>
		/// </summary>
		/// <remarks>
		/// Sollte alle verfügbaren Eigenschaften initialisieren.<para/>
		/// Die dabei verwendeten Defaultwerte werden von jeweiligen Property zur Verfügung gestellt.<para/>
		/// Objekt: SteuerlicheZuordnung Kind, Namensraum: http://www.bipro.net/namespace/analyse, Datenschlüssel: 994
		/// </remarks>
		public BT_SteuerlicheZuordnungKind() : base() { }

		/// <summary>
		/// This class adds no fields, so true only reaches the base class's own initialization
		/// through the base constructor and this empty override.
		/// </summary>
		public BT_SteuerlicheZuordnungKind( Boolean _initFlag ) : base( _initFlag )
		{

			if ( _initFlag ) {
				// Initialize is empty, and calling it keeps the same constructor pattern as the
				// other BT_ classes; whatever the base class's Initialize would set is not applied
				// by this override unless the base constructor already does it.
				Initialize();
			}

		}

		#region Methoden

		/// <summary>
		/// Initialisierungsmethode
		/// </summary>
		public override void Initialize()
		{
		}

		#endregion Methoden
	} // End of class BT_SteuerlicheZuordnungKind
} // End of namespace
