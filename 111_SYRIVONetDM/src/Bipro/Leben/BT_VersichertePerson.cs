/*
 * Adds one value, Risikogruppe, to the inherited partner role of an insured person. The value is
 * stored in an extension object held in the inherited Erweiterung, not in a field of this class. A
 * private accessor creates that extension when none exists, and asks ErweiterungUmwandeln for the
 * expected type when Erweiterung holds another. If neither works, it throws a BT_Exception naming
 * the actual type.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.DM.Bipro.Leben
{
	/// <summary>
	/// Versichertenperson, der für diese Rolle z.B. das Geschlecht und der gesundheitliche Zustand zugeordnet sind.
	/// </summary>
	[System.Serializable()]
	[DataContract()]
	[XmlType(TypeName = "VersichertePerson", Namespace = "http://www.bipro.net/namespace/leben")]
	public class BT_VersichertePerson : BT_Partnerrolle
    {

		#region Konstruktoren

		/// <summary>
		/// .Net Framework Konformität.
		/// </summary>
		public BT_VersichertePerson()
			: base()
		{

		}

		/// <param name='_initFlag'>
		/// true: Das Business Objekt wird mit initialwerten belegt.
		/// Sonst: Keine Initialisierung.
		/// </param>
		public BT_VersichertePerson(bool _initFlag)
			: base(_initFlag)
		{

			// Initialize is called only when the flag is set, and the override below is empty, so
			// for this class it sets no values.
			if (_initFlag)
			{
				this.Initialize();
			}
		}
		#endregion Konstruktoren

        #region Methoden
		#region ZENDELIO-spezifische BO-Felder

		/// <summary>
		///Hilfsproperty für die ZENDELIO-spezifische Erweiterung des BO
		/// </summary>
		[XmlIgnore()]
		private SYRIVO.Net.DM.Zendelio.Leben.BT_VersichertePersonErweiterung VersichertePersonErweiterung
		{
			get
			{
				if (this.Erweiterung == null)
					this.Erweiterung = new SYRIVO.Net.DM.Zendelio.Leben.BT_VersichertePersonErweiterung();

				var tmpErweiterung = this.Erweiterung as SYRIVO.Net.DM.Zendelio.Leben.BT_VersichertePersonErweiterung;

				if (tmpErweiterung == null)
				{
					tmpErweiterung = ErweiterungUmwandeln<SYRIVO.Net.DM.Zendelio.Leben.BT_VersichertePersonErweiterung>();
				}

				if (tmpErweiterung == null)
				{
					var meldung = SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance;
					var text = string.Format(SYRIVO.Net.DM.Properties.Resources.FalscheErweiterung, this.Erweiterung.GetType().Name);
					throw new SYRIVO.Net.Global.Meldung.BT_Exception(meldung.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, null, text));
				}

				return tmpErweiterung;
			}
		}
		#endregion ZENDELIO-spezifische BO-Felder

		#region ZENDELIO-spezifische Felder

		/// <summary>
		///Siehe XML-Schema unter: T_VersichertePerson/Risikogruppe
		/// <para>Risikogruppe</para>
		/// </summary>
		[XmlIgnore()]
		public SYRIVO.Net.DM.Zendelio.Leben.BT_ST_Risikogruppe? Risikogruppe
		{
			get
			{
				// Every read or write goes through the accessor, so even reading Risikogruppe
				// creates an extension if none exists; marked XmlIgnore and without DataMember,
				// the value is not written as an element of this type.
				return VersichertePersonErweiterung.Risikogruppe;
			}
			set
			{
				VersichertePersonErweiterung.Risikogruppe = value;
			}
		}
		#endregion ZENDELIO-spezifische Felder

		/// <summary>
		/// Empty and without a call to base.Initialize, so whatever the inherited Initialize would
		/// set is skipped for this type.
		/// </summary>
		public override void Initialize()
		{
		}
		#endregion Methoden
    }
}
