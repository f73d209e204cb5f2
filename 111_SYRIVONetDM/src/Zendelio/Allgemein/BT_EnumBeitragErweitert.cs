namespace SYRIVO.Net.DM.Zendelio.Allgemein
{
	using System.Xml.Serialization;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Bipro.Allgemein;
	using SYRIVO.Net.DM.Bipro;
	using SYRIVO.Net.Global.Meldung;
	using SYRIVO.Net.Global.Serialisierung;
	using SYRIVO.Net.DM.Bipro.Kontext;
	using SYRIVO.Net.DM.Zendelio.Allgemein;
	using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
	using SYRIVO.Net.DM.Zendelio.KontextOrt;
	using SYRIVO.Net.DM.Zendelio.Partner;

	/// <summary>
	///  Spezielle Beitragstypen
	/// </summary>
	[BT_EnumKlasse()]
	public class BT_EnumBeitragErweitert : SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis
	{
		
		#region Constructors
		///<summary>
		///Konstruktor, der neues unbelegtes Objekt erzeugt.
		///</summary>
		public BT_EnumBeitragErweitert()
		{
		}
		#endregion Constructors

		#region Properties
		///<summary>
		///Arbeitgebervertrag. Gibt den Betrag des vom Arbeitgeber eingezahlten Beitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Arbeitgeberbeitrag
		{
			get
			{
				// Each read builds a new instance, so two reads of the same property are different
				// objects. Compare Wert values, not references.
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Arbeitgeberbeitrag;
				// EnumTyp records that Wert belongs to BT_STE_BeitragErweitert rather than to the
				// base class's value set.
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Arbeitnehmerbeitrag. Gibt den Betrag des vom Arbeitnehmer eingezahlten Beitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Arbeitnehmerbeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Arbeitnehmerbeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Zuzahlung. Gibt den Betrag der als Zuzahlung gezahlt wird.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Zuzahlung
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Zuzahlung;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///VWL-Anteil vom Bruttobeitrag VWL. Gibt die Höhe des VWL-Anteils am Beitrag für den VWL-Empfänger an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert VWLAnteilVomBruttobeitrag_VWL
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.VWLAnteilVomBruttobeitrag_VWL;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Anfangsbeitrag. Gibt die Höhe des Anfangsbeitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Anfangsbeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Anfangsbeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Fortsetzungsbeitrag. Gibt die Höhe des Fortsetzungsbeitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Folgebeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Folgebeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Wunschbeitrag. Gibt die Höhe des Wunschbeitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Wunschbeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Wunschbeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Historischer Beitrag. Gibt die Höhe des Historischen Beitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert HistorischerBeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.HistorischerBeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Betragswert für &quot;Jährliche Beitragssumme incl. Gebühren&quot; am Schluss der Beitragsberechnung.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert JaehrlicheBeitragssumme
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.JaehrlicheBeitragssumme;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Rumpfbeitrag. Gibt die Höhe des Rumpfbeitrages an.
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Rumpfbeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Rumpfbeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///VWL-Ansprüche. Gibt die Höhe der VWL-Ansprüche an
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert VwlAn
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.VwlAn;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///AVWL-Anteil vom Bruttobeitrag AVWL. Gibt die Höhe des AVWL-Anteils am Beitrag für den AVWL-Empfänger an
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert AVWLAnteilVomBruttobeitrag_AVWL
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///Zwischensumme. Gibt die Höhe der Zwischensumme an
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Zwischensumme
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Zwischensumme;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///TG-Beitrag. Gibt der Höhe des TG-Beitrages an
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Tarifgrundbeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Tarifgrundbeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}

		///<summary>
		///TJ-Beitrag. Gibt der Höhe des TJ-Beitrages an
		///</summary>
		///<value>vom Typ BT_EnumBeitragErweitert.</value>
		public static BT_EnumBeitragErweitert Tarifjahresbeitrag
		{
			get
			{
				BT_EnumBeitragErweitert item = new BT_EnumBeitragErweitert();
				item.Wert = BT_STE_BeitragErweitert.Tarifjahresbeitrag;
				item.EnumTyp = typeof(BT_STE_BeitragErweitert);
				return item;
			}
		}
		#endregion Properties
		
		#region Methods

		///<summary>
		///Gibt einen BT_EnumItem anhand des übergebenen Wertes zurück.
		///</summary>
		///<param name="enumItem">Wert des gesuchten Beitragstyps als Zeichenkette</param>
		///<returns>BT_EnumItem</returns>

		public static SYRIVO.Net.DM.Basis.BT_EnumItem GetEnumItem(string enumItem)
		{
			// Matching uses ordinal, case-sensitive string equality against Wert.ToString(). Each
			// test creates a fresh item, so a late match allocates up to fifteen throwaway
			// objects. A null argument never matches and falls through to the base lookup.
			if (enumItem == BT_EnumBeitragErweitert.Arbeitgeberbeitrag.Wert.ToString())
			{
				// A new instance is returned, not the one used in the comparison above.
				return BT_EnumBeitragErweitert.Arbeitgeberbeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.Arbeitnehmerbeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Arbeitnehmerbeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.Zuzahlung.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Zuzahlung;
			}
			if (enumItem == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL;
			}
			if (enumItem == BT_EnumBeitragErweitert.Anfangsbeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Anfangsbeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.Folgebeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Folgebeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.Wunschbeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Wunschbeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.HistorischerBeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.HistorischerBeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.JaehrlicheBeitragssumme.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.JaehrlicheBeitragssumme;
			}
			if (enumItem == BT_EnumBeitragErweitert.Rumpfbeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Rumpfbeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.VwlAn.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.VwlAn;
			}
			if (enumItem == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL;
			}
			if (enumItem == BT_EnumBeitragErweitert.Zwischensumme.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Zwischensumme;
			}
			if (enumItem == BT_EnumBeitragErweitert.Tarifgrundbeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Tarifgrundbeitrag;
			}
			if (enumItem == BT_EnumBeitragErweitert.Tarifjahresbeitrag.Wert.ToString())
			{
				return BT_EnumBeitragErweitert.Tarifjahresbeitrag;
			}
			// Strings not found among the extended types are resolved by the base class, so base
			// premium types can be looked up through this method too. Because the extended types
			// are checked first, an extended value wins if its text equals a base value.
			return SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumBeitragBasis.GetEnumItem(enumItem);
		}
		#endregion Methods
	}
}
