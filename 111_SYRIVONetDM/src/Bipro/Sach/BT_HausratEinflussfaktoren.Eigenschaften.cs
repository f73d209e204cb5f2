using System;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using Nvg = SYRIVO.Net.DM.Zendelio;

namespace SYRIVO.Net.DM.Bipro.Sach
{
	public partial class BT_HausratEinflussfaktoren : Allgemein.BT_ZusaetzlicheGegenstandsdaten
	{
		/// <summary>
		/// Backing fields for the lazily created lists. They are hidden from XmlSerializer so each
		/// list is written only once, through its public property.
		/// </summary>
		[XmlIgnore()]
		private BT_List<BT_Vorschaden> _Vorschaden;
		[XmlIgnore()]
		private BT_List<BT_Safe> _Safe;
		[XmlIgnore()]
		private BT_List<BT_Sicherung> _Sicherung;
		[XmlIgnore()]
		private BT_List<Allgemein.BT_Fragenkomplex> _Fragenkomplex;

		/// <summary>
		/// Risikokennziffer
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Risikokennziffer", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_ST_RisikokennzifferHausrat? Risikokennziffer { get; set; }

		/// <summary>
		/// Wohnfläche
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Wohnflaeche", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public int? Wohnflaeche { get; set; }

		/// <summary>
		/// Lage, in welchem Stockwerk die Wohnung liegt.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "LageDerWohnung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_ST_LageDerWohnung? LageDerWohnung { get; set; }

		/// <summary>
		/// Handelt es sich um eine Wohnung mit Umgebungs trennender Tür?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "AbgeschlosseneWohnung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public bool? AbgeschlosseneWohnung { get; set; }

		/// <summary>
		/// Nutzung der Wohnung: Bewohnung in immer nur wenigen Nächten oder lebt der Versicherungsnehmer mit seiner Familie?
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Nutzung", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public Datentypen.BT_ST_Nutzung? Nutzung { get; set; }

		/// <summary>
		/// Sofern es sich nicht um eine Dauerbewohnung handelt, Anzahl der Tage pro Jahr, an
		/// denen die Wohnung unbewohnt ist.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "AnzahlTageUnbewohnt", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public int? AnzahlTageUnbewohnt { get; set; }

		/// <summary>
		/// Gibt es eine besondere Gefährdung in der Nachbarschaft: z.B. Baustellen, leer
		/// stehende Objekte bzw. ein Treffpunkt für Jugendliche etc.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "BesondereGefaehrdungNachbarschaft", IsNullable = true, Namespace = "http://www.bipro.net/namespace/sach")]
		public bool? BesondereGefaehrdungNachbarschaft { get; set; }

		/// <summary>
		/// vorhandene Vorschäden
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Vorschaden", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
		public BT_List<BT_Vorschaden> Vorschaden
		{
			// Never returns null: a missing list is created on first read. So callers and
			// XmlSerializer can Add without a null check, and reading the property alone already
			// allocates an empty list.
			get
			{
				if (_Vorschaden == null)
					_Vorschaden = new BT_List<BT_Vorschaden>();
				return _Vorschaden;
			}
			// Assigning null is allowed; the next get swaps it for a new empty list.
			set { _Vorschaden = value; }
		}

		/// <summary>
		/// Each entry is written as its own repeated Safe element with no wrapper. An empty list
		/// writes no element at all, so it reads back the same as an absent one.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Safe", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
		public BT_List<BT_Safe> Safe
		{
			get
			{
				if (_Safe == null)
					_Safe = new BT_List<BT_Safe>();
				return _Safe;
			}
			set { _Safe = value; }
		}

		/// <summary>
		/// Like Safe: repeated Sicherung elements with no wrapper; an empty list is omitted.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Sicherung", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
		public BT_List<BT_Sicherung> Sicherung
		{
			get
			{
				if (_Sicherung == null)
					_Sicherung = new BT_List<BT_Sicherung>();
				return _Sicherung;
			}
			set { _Sicherung = value; }
		}

		/// <summary>
		/// Fragenkomplex, zusätzliche Angaben, die nicht über das bestehende Einflussfaktorenmodell abgedeckt sind.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[XmlElement(ElementName = "Fragenkomplex", IsNullable = false, Namespace = "http://www.bipro.net/namespace/sach")]
		public BT_List<Allgemein.BT_Fragenkomplex> Fragenkomplex
		{
			get
			{
				if (_Fragenkomplex == null)
					_Fragenkomplex = new BT_List<Allgemein.BT_Fragenkomplex>();
				return _Fragenkomplex;
			}
			set { _Fragenkomplex = value; }
		}

#region Nicht-Bipro BT_..
		#region Erweiterungen-Hilfsmethoden

		/// <summary>
		/// Für Erweiterungen, die nur für SYRIVO verwendet werden
		/// </summary>
		[XmlIgnore()]
		private Nvg.Sach.BT_HausratEinflussfaktorenErweiterung HausratEinflussfaktorenErweiterung
		{
			// Gives Erweiterung as this typed extension. If it is null, a new one is created. If
			// it holds another type, it is cloned into this type and replaces the stored object,
			// so later reads reuse the same instance.
			get
			{
				if (Erweiterung == null)
					Erweiterung = new Nvg.Sach.BT_HausratEinflussfaktorenErweiterung();
				Nvg.Sach.BT_HausratEinflussfaktorenErweiterung ret = Erweiterung as Nvg.Sach.BT_HausratEinflussfaktorenErweiterung;
				if (ret == null)
				{
					// Clone runs only when the stored object is of another type. The replaced
					// object is dropped, so references callers hold to the old Erweiterung no
					// longer see changes.
					ret = ErweiterungUmwandeln<Nvg.Sach.BT_HausratEinflussfaktorenErweiterung>();
				}
				// Reached only when Clone yields null or an object of another type. That case
				// becomes a BT_Exception of kind Fehler that names the stored extension type.
				if (ret == null)
				{
					// Erweiterungsklasse falsch!!
					BT_MeldungsFactory factory = BT_Singleton<BT_MeldungsFactory>.Instance;
					string falscheErweiterung = String.Format(Properties.Resources.FalscheErweiterung, Erweiterung.GetType().Name);
					throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, falscheErweiterung));
				}
				return ret;
			}
		}

		/// <summary>
		/// Nutzungsart
		/// <para>Die aktuelle Version der Enumeration ist der Klasse BT_ST_Benutzung zu entnehmen: http://www.bipro.net/dokumentation/Datentypen/#bip_st_Nutzung</para>
		/// <para>Mehrfacheinträge sind gestattet, maximal jedoch pro Enumerationseintrag einmal.</para>
		/// </summary>
		[XmlIgnore()]
		public Nvg.Sach.BT_ST_Benutzung? Nutzungsart
		{
			// Even a plain read may create or replace Erweiterung, so this getter has side
			// effects.
			get { return HausratEinflussfaktorenErweiterung.Nutzungsart; }
			set { HausratEinflussfaktorenErweiterung.Nutzungsart = value; }
		}

		/// <summary>
		/// Gebäudeeinheit
		/// <para>Die aktuelle Version der Enumeration ist der Klasse BT_ST_Gebaeudeeinheit zu entnehmen: http://www.bipro.net/dokumentation/Datentypen/#bip_st_Gebaeudeeinheit</para>
		/// </summary>
		[XmlIgnore()]
		public Nvg.Sach.BT_ST_Gebaeudeeinheit? Gebaeudeeinheit
		{
			get { return HausratEinflussfaktorenErweiterung.Gebaeudeeinheit; }
			set { HausratEinflussfaktorenErweiterung.Gebaeudeeinheit = value; }
		}

		#endregion Erweiterungen-Hilfsmethoden
#endregion Nicht-Bipro BT_..

		/// <summary>
		/// Fills sample values, not defaults. Area and empty days are 1, both flags are false, and
		/// each list gets exactly one entry, itself initialized. The enum-typed nullable fields
		/// stay null.
		/// </summary>
		public override void Initialize()
		{
			Wohnflaeche = 1;
			AbgeschlosseneWohnung = false;
			AnzahlTageUnbewohnt = 1;
			BesondereGefaehrdungNachbarschaft = false;

			// New lists are assigned before adding, so entries already present are discarded
			// instead of kept. After Initialize each list has Count 1.
			Vorschaden = new BT_List<BT_Vorschaden>();
			Vorschaden.Add(new BT_Vorschaden(true));
			Fragenkomplex = new BT_List<BT_Fragenkomplex>();
			Fragenkomplex.Add(new BT_Fragenkomplex(true));
			Sicherung = new BT_List<BT_Sicherung>();
			Sicherung.Add(new BT_Sicherung(true));
			Safe = new BT_List<BT_Safe>();
			Safe.Add(new BT_Safe(true));

		}
	}
}
