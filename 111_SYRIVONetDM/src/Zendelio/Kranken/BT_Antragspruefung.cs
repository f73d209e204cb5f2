/*
 * Holds the data of an application check for XML and data-contract serialization, on top of
 * BT_ZusaetzlicheAntragsdaten. It carries a FragenAmPOS flag, an AnzahlPruefungen count, a
 * Pruefergebnis list and an ArtID. The parameterless constructor leaves every field of this class
 * null. The constructor taking true runs the base constructor first and then Initialize, which
 * fills in defaults.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global;
using System.Xml;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

		/// <summary>
		/// Objektklasse für Antragspruefung.
		/// </summary>
		[Serializable()]
		[DataContract()]
		[XmlTypeAttribute(Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", TypeName = "Antragspruefung")]
		public class BT_Antragspruefung : SYRIVO.Net.DM.Bipro.Tarifierung.BT_ZusaetzlicheAntragsdaten
		{
			#region private Felder
			[XmlIgnore()]
			private System.Nullable<bool> m_FragenAmPOS;
			[XmlIgnore()]
			private System.Nullable<int> m_AnzahlPruefungen;
			/// <summary>
			/// Stays null until the Pruefergebnis getter first runs, even when the object came from
			/// the parameterless constructor.
			/// </summary>
			[XmlIgnore()]
			private BT_List<BT_Pruefergebnis> m_Pruefergebnis;
			[XmlIgnore()]
			private System.Nullable<BT_ST_ArtAntragspruefung> m_ArtID;
			#endregion
			//========================================================================
			#region public Eigenschaften
			[DataMember()]
			[XmlElement(ElementName = "FragenAmPOS", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> FragenAmPOS
			{
				get { return this.m_FragenAmPOS; }
				set
				{
					this.m_FragenAmPOS = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "AnzahlPruefungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<int> AnzahlPruefungen
			{
				get { return this.m_AnzahlPruefungen; }
				set
				{
					this.m_AnzahlPruefungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "Pruefergebnis", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			[BT_NichtOeffentlich()]
			public BT_List<BT_Pruefergebnis> Pruefergebnis
			{
				get
				{
					// Because the list is created here, reading the property never yields null.
					// After null is assigned through the setter, the next read replaces it with a
					// fresh empty list and later reads return that same list.
					if (this.m_Pruefergebnis == null)
					{
						m_Pruefergebnis = new BT_List<BT_Pruefergebnis>();
					}
					return this.m_Pruefergebnis;
				}
				set
				{
					this.m_Pruefergebnis = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "ArtID", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<BT_ST_ArtAntragspruefung> ArtID
			{
				get { return this.m_ArtID; }
				set
				{
					this.m_ArtID = value;
				}
			}
			#endregion
			//========================================================================
			#region public Methoden

			public BT_Antragspruefung() { }

			/// <summary>
			/// With true, Initialize runs after the base constructor has finished. With false, the
			/// fields of this class stay null, just as with the parameterless constructor.
			/// </summary>
			public BT_Antragspruefung(bool _initFlag): base(_initFlag)
			{
				if (_initFlag)
				{
					Initialize();
				}
			}
			
			public override void Initialize()
			{
				// Only members of this class are set here, and base.Initialize is not called from
				// this method. After new BT_Antragspruefung(true), FragenAmPOS is false,
				// AnzahlPruefungen is 1 and Pruefergebnis holds one entry, while ArtID stays null.
				// Nothing keeps the count and the list length in step.
				this.FragenAmPOS = false;
				this.AnzahlPruefungen = 1;
				// A new list replaces any earlier one rather than clearing it. Callers still
				// holding the old list no longer reach this object through it.
				this.Pruefergebnis = new BT_List<BT_Pruefergebnis>();
				this.Pruefergebnis.Add(new BT_Pruefergebnis(true));
			}
			#endregion
			//========================================================================
			#region private Methoden
			#endregion
		}
#pragma warning restore 1591
}
