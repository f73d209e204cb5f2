/*
 * Carries further product data on top of BT_ProduktErweiterung for XML and data-contract
 * serialization. This covers a Versicherungsart, two product attribute lists, ten flags whose
 * names end in AusVoreinstellungen, calculation settings, Beitragsentwicklung entries, a
 * Produktvariante text and a VersichertePersonenGruppe. The three list properties create an empty
 * list on first read; every other property passes straight through to its field. The constructor
 * taking true runs the base constructor and then Initialize, which sets all ten flags to false and
 * creates one Beitragsentwicklung entry and one person group. The parameterless constructor leaves
 * everything null.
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
using SYRIVO.Net.DM.Zendelio.Tarifierung;
namespace SYRIVO.Net.DM.Zendelio.Kranken
{
#pragma warning disable 1591

		/// <summary>
		/// Objektklasse für KrankenProduktErweiterung.
		/// </summary>
		[Serializable()]
		[DataContract()]
		[XmlTypeAttribute(Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", TypeName = "KrankenProduktErweiterung")]
		public class BT_KrankenProduktErweiterung : SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ProduktErweiterung
		{
			#region private Felder
			/// <summary>
			/// Nullable enum fields like this one stay null until set. Their XML elements are
			/// declared IsNullable = true, so XmlSerializer writes a null value as an element
			/// marked xsi:nil instead of dropping it.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<BT_ST_KVVersicherungart> m_Versicherungsart;
			/// <summary>
			/// Backing list for VollProduktattribut. It is null until that getter first runs, and
			/// Initialize does not touch it.
			/// </summary>
			[XmlIgnore()]
			private BT_List<BT_ST_KVVollProduktattribut> m_VollProduktattribut;
			[XmlIgnore()]
			private BT_List<BT_ST_KVZusatzProduktattribut> m_ZusatzProduktattribut;
			/// <summary>
			/// This and the nine other flags ending in AusVoreinstellungen are nullable booleans.
			/// Initialize sets all ten to false, while the parameterless constructor leaves them
			/// null, so null and false are different states here.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<bool> m_ZahnergaenzungAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_ErgaenzungAusVoreinstellungen;
			/// <summary>
			/// Declared as the base enum class, so it can hold base items as well as items of
			/// BT_EnumVorgabeBerechnungErweitert such as Tagessaetze. Being a reference type it
			/// needs no Nullable wrapper, and Initialize leaves it null.
			/// </summary>
			[XmlIgnore()]
			private BT_EnumVorgabeBerechnungBasis m_VorgabeArt;
			[XmlIgnore()]
			private System.Nullable<bool> m_StationaerAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_VorsorgeAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_ZahnzusatzAusVoreinstellungen;
			/// <summary>
			/// Initialize sets no value here or in Versicherungsart, VorgabeArt,
			/// Berechnungsgrundlage and WeitereBerechnungsgrundlage, so these stay null until
			/// assigned.
			/// </summary>
			[XmlIgnore()]
			private System.Nullable<BT_ST_KVEinzelFamilie> m_Versichertengruppe;
			[XmlIgnore()]
			private System.Nullable<bool> m_TagegeldTaAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_TagegeldTsAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_TagegeldTfAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_TagegeldKhtAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<bool> m_OptionAusVoreinstellungen;
			[XmlIgnore()]
			private System.Nullable<BT_ST_Berechnungsgrundlage> m_Berechnungsgrundlage;
			/// <summary>
			/// Backing list for Beitragsentwicklung. Initialize replaces it with a list holding
			/// exactly one entry.
			/// </summary>
			[XmlIgnore()]
			private BT_List<BT_Beitragsentwicklung> m_Beitragsentwicklung;
			/// <summary>
			/// A plain string with no Nullable wrapper. Its XML element has IsNullable = false, so
			/// XmlSerializer leaves the element out while the value is null.
			/// </summary>
			[XmlIgnore()]
			private System.String m_Produktvariante;
			[XmlIgnore()]
			private System.Nullable<BT_ST_WeitereBerechnungsgrundlage> m_WeitereBerechnungsgrundlage;
			/// <summary>
			/// Unlike the three list fields, this one has no lazy creation. Its getter returns null
			/// until a value is assigned or Initialize has run.
			/// </summary>
			[XmlIgnore()]
			private BT_VersichertePersonenGruppe m_VersichertePersonenGruppe;
			#endregion
			//========================================================================
			#region public Eigenschaften
			[DataMember()]
			[XmlElement(ElementName = "Versicherungsart", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<BT_ST_KVVersicherungart> Versicherungsart
			{
				get { return this.m_Versicherungsart; }
				set
				{
					this.m_Versicherungsart = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "VollProduktattribut", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			public BT_List<BT_ST_KVVollProduktattribut> VollProduktattribut
			{
				get
				{
					// A null field, whether never set or set to null, is replaced by a new empty
					// list on this read, and later reads return that same list.
					// ZusatzProduktattribut and Beitragsentwicklung work the same way.
					if (this.m_VollProduktattribut == null)
					{
						m_VollProduktattribut = new BT_List<BT_ST_KVVollProduktattribut>();
					}
					return this.m_VollProduktattribut;
				}
				set
				{
					this.m_VollProduktattribut = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "ZusatzProduktattribut", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			public BT_List<BT_ST_KVZusatzProduktattribut> ZusatzProduktattribut
			{
				get
				{
					if (this.m_ZusatzProduktattribut == null)
					{
						m_ZusatzProduktattribut = new BT_List<BT_ST_KVZusatzProduktattribut>();
					}
					return this.m_ZusatzProduktattribut;
				}
				set
				{
					this.m_ZusatzProduktattribut = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "ZahnergaenzungAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> ZahnergaenzungAusVoreinstellungen
			{
				get { return this.m_ZahnergaenzungAusVoreinstellungen; }
				set
				{
					this.m_ZahnergaenzungAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "ErgaenzungAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> ErgaenzungAusVoreinstellungen
			{
				get { return this.m_ErgaenzungAusVoreinstellungen; }
				set
				{
					this.m_ErgaenzungAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "VorgabeArt", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public BT_EnumVorgabeBerechnungBasis VorgabeArt
			{
				get { return this.m_VorgabeArt; }
				set
				{
					this.m_VorgabeArt = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "StationaerAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> StationaerAusVoreinstellungen
			{
				get { return this.m_StationaerAusVoreinstellungen; }
				set
				{
					this.m_StationaerAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "VorsorgeAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> VorsorgeAusVoreinstellungen
			{
				get { return this.m_VorsorgeAusVoreinstellungen; }
				set
				{
					this.m_VorsorgeAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "ZahnzusatzAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> ZahnzusatzAusVoreinstellungen
			{
				get { return this.m_ZahnzusatzAusVoreinstellungen; }
				set
				{
					this.m_ZahnzusatzAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "Versichertengruppe", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<BT_ST_KVEinzelFamilie> Versichertengruppe
			{
				get { return this.m_Versichertengruppe; }
				set
				{
					this.m_Versichertengruppe = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "TagegeldTaAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> TagegeldTaAusVoreinstellungen
			{
				get { return this.m_TagegeldTaAusVoreinstellungen; }
				set
				{
					this.m_TagegeldTaAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "TagegeldTsAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> TagegeldTsAusVoreinstellungen
			{
				get { return this.m_TagegeldTsAusVoreinstellungen; }
				set
				{
					this.m_TagegeldTsAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "TagegeldTfAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> TagegeldTfAusVoreinstellungen
			{
				get { return this.m_TagegeldTfAusVoreinstellungen; }
				set
				{
					this.m_TagegeldTfAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "TagegeldKhtAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> TagegeldKhtAusVoreinstellungen
			{
				get { return this.m_TagegeldKhtAusVoreinstellungen; }
				set
				{
					this.m_TagegeldKhtAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "OptionAusVoreinstellungen", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<bool> OptionAusVoreinstellungen
			{
				get { return this.m_OptionAusVoreinstellungen; }
				set
				{
					this.m_OptionAusVoreinstellungen = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "Berechnungsgrundlage", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<BT_ST_Berechnungsgrundlage> Berechnungsgrundlage
			{
				get { return this.m_Berechnungsgrundlage; }
				set
				{
					this.m_Berechnungsgrundlage = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "Beitragsentwicklung", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			[BT_NichtOeffentlich()]
			public BT_List<BT_Beitragsentwicklung> Beitragsentwicklung
			{
				get
				{
					// Because the getter creates the list, a null check cannot tell an unset list
					// from an empty one. Use Count for that, for example 0 after the parameterless
					// constructor and 1 after Initialize.
					if (this.m_Beitragsentwicklung == null)
					{
						m_Beitragsentwicklung = new BT_List<BT_Beitragsentwicklung>();
					}
					return this.m_Beitragsentwicklung;
				}
				set
				{
					this.m_Beitragsentwicklung = value;
				}
			}

			[DataMember()]
			[XmlElement(ElementName = "Produktvariante", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			public System.String Produktvariante
			{
				get { return this.m_Produktvariante; }
				set { this.m_Produktvariante = value; }
			}

			/// <summary>
			/// Antragsnummer, unter der die Tarife dieses Produkts geprüft werden (Bezug der Tarifergebnisse der Antragsprüfung).
			/// </summary>
			[DataMember()]
			[XmlElement(ElementName = "AntragsnummerJeTarif", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			public System.String AntragsnummerJeTarif { get; set; }

			[DataMember()]
			[XmlElement(ElementName = "WeitereBerechnungsgrundlage", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = true)]
			public System.Nullable<BT_ST_WeitereBerechnungsgrundlage> WeitereBerechnungsgrundlage
			{
				get { return this.m_WeitereBerechnungsgrundlage; }
				set { this.m_WeitereBerechnungsgrundlage = value; }
			}

			[DataMember()]
			[XmlElement(ElementName = "VersichertePersonenGruppe", Namespace = "http://services.versicherer.example/bipro/zendelio-kranken", IsNullable = false)]
			[BT_NichtOeffentlich()]
			public BT_VersichertePersonenGruppe VersichertePersonenGruppe
			{
				get
				{
					return this.m_VersichertePersonenGruppe;
				}
				set { this.m_VersichertePersonenGruppe = value; }
			}
			#endregion
			//========================================================================
			#region public Methoden
			public BT_KrankenProduktErweiterung() { }

			/// <summary>
			/// With true, the base constructor runs first and Initialize follows. With false, or
			/// through the parameterless constructor, every field here remains null and the lists
			/// appear only on first read.
			/// </summary>
			public BT_KrankenProduktErweiterung(bool _initFlag): base(_initFlag)
			{
				if (_initFlag)
				{
					Initialize();
				}
			}

			public override void Initialize()
			{
				// Only members of this class are set, and base.Initialize is not called from this
				// method. All ten AusVoreinstellungen flags start as false.
				this.ErgaenzungAusVoreinstellungen = false;
				this.StationaerAusVoreinstellungen= false;
				this.VorsorgeAusVoreinstellungen= false;
				this.ZahnergaenzungAusVoreinstellungen= false;
				this.ZahnzusatzAusVoreinstellungen= false;
				this.TagegeldTaAusVoreinstellungen= false;
				this.TagegeldTsAusVoreinstellungen=false;
				this.TagegeldTfAusVoreinstellungen =false;
				this.TagegeldKhtAusVoreinstellungen =false;
				this.OptionAusVoreinstellungen =false;

				// Produktvariante gets the fixed text "Test". AntragsnummerJeTarif is not touched
				// and stays null.
				this.Produktvariante = "Test";
				// Assigning a new list drops any earlier one instead of clearing it. After
				// Initialize, Beitragsentwicklung.Count is 1, and that entry is built with its own
				// constructor taking true.
				this.Beitragsentwicklung = new BT_List<BT_Beitragsentwicklung>();
				this.Beitragsentwicklung.Add(new BT_Beitragsentwicklung(true));
				// Created with true so the group gets its own defaults. Without this line the
				// getter would keep returning null.
				this.VersichertePersonenGruppe = new BT_VersichertePersonenGruppe(true);
			}
			#endregion
			//========================================================================
			#region private Methoden
			#endregion
		}
#pragma warning restore 1591
}
