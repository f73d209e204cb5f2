/*
 * Turns semicolon-separated attribute rows, looked up by tariff name, into Attribute objects. The
 * constructor reads the header row stored under "Listeneintrag" once. It maps each column index to
 * a product attribute enum, a further product attribute enum, or the Produktgruppe column.
 * GetAttributeAlsKlasse then splits the requested tariff's row and collects every mapped attribute
 * whose column holds "1", plus the product group. The dictionary must contain both "Listeneintrag"
 * and the requested tariff name, or the indexer throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenTOP.Tarife.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using Attribute = SYRIVO.Net.BL.LebenTOP.Tarife.Basis.Attribute;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
	internal class AttributFactory
	{
		/// <summary>
		/// Maps a tariff name, and the "Listeneintrag" header, to one semicolon-separated row.
		/// Column positions line up with the header.
		/// </summary>
		private readonly Dictionary<string, string> tarifeMitAttributenAlsString;

		private int IndexProduktgruppe { get; set; }
		private Dictionary<int, BT_ST_Produktattribut> AttributListe { get; set; }
		private Dictionary<int, BT_ST_WeiteresProduktAttribut> WeitereAttributListe { get; set; }

		private Dictionary<string, string> TarifeMitAttributenAlsString
		{
			get { return tarifeMitAttributenAlsString; }
		}

		public AttributFactory(Dictionary<string, string> tarifeMitAttributenAlsString)
		{
			this.tarifeMitAttributenAlsString = tarifeMitAttributenAlsString;
			BestueckeAttributsListen();
		}

		public Attribute GetAttributeAlsKlasse(string tarifBezeichnung)
		{
			var daten = TarifeMitAttributenAlsString[tarifBezeichnung].Split(';');
			var produktattribute = GetListeProduktAttribute(daten);
			var weitereAttribute = GetListeWeitereProduktAttribute(daten);
			// The inner overload reads the raw text at IndexProduktgruppe. The outer static
			// overload maps that text to the enum.
			var produktgruppe = GetProduktgruppe(GetProduktgruppe(daten));

			return new Attribute(produktattribute, weitereAttribute, produktgruppe);
		}

		private void BestueckeAttributsListen()
		{
			AttributListe = new Dictionary<int, BT_ST_Produktattribut>();
			WeitereAttributListe = new Dictionary<int, BT_ST_WeiteresProduktAttribut>();
			var tarifAttribute = TarifeMitAttributenAlsString["Listeneintrag"].Split(';');

			for (int i = 0; i < tarifAttribute.Length; i++)
			{
				var st = tarifAttribute[i];
				BT_ST_Produktattribut produktattribut;
				// Product attributes are tried first, so a header matching both enums lands only
				// in AttributListe. Enum.TryParse is case-sensitive here and also accepts numeric
				// text.
				if (Enum.TryParse(st, out produktattribut))
				{
					AttributListe.Add(i, produktattribut);
					continue;
				}
				BT_ST_WeiteresProduktAttribut weiteresProduktattribut;
				if (Enum.TryParse(st, out weiteresProduktattribut))
				{
					WeitereAttributListe.Add(i, weiteresProduktattribut);
					continue;
				}
				if (String.Equals(st, "Produktgruppe", StringComparison.OrdinalIgnoreCase))
				{
					// The comparison is case-insensitive, and the last matching column wins.
					// Without a match the index stays 0, so the first column is read as the group.
					IndexProduktgruppe = i;
				}
			}
		}

		private List<BT_ST_Produktattribut> GetListeProduktAttribute(string[] daten)
		{
			var list = new List<BT_ST_Produktattribut>();
			foreach (var attribut in AttributListe)
			{
				// Rows shorter than the header treat the missing columns as unset. Only the exact
				// text "1" counts, so values like " 1" or "true" are ignored.
				if (daten.Length > attribut.Key && daten[attribut.Key] == "1")
				{
					list.Add(attribut.Value);
				}
			}
			return list;
		}

		private List<BT_ST_WeiteresProduktAttribut> GetListeWeitereProduktAttribute(string[] daten)
		{
			var list = new List<BT_ST_WeiteresProduktAttribut>();
			foreach (var attribut in WeitereAttributListe)
			{
				if (daten.Length > attribut.Key && daten[attribut.Key] == "1")
				{
					list.Add(attribut.Value);
				}
			}
			return list;
		}

		private string GetProduktgruppe(string[] daten)
		{
			// There is no length check here: a row with fewer columns than IndexProduktgruppe + 1
			// throws IndexOutOfRangeException.
			return daten[IndexProduktgruppe];
		}

		private static BT_ST_Produktgruppe GetProduktgruppe(string produktgruppe)
		{
			// The match is exact and case-sensitive. Any other text, including an empty column,
			// falls back to Rentenversicherung.
			switch (produktgruppe)
			{
				case "Berufsunfaehigkeitsversicherung":
					return BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung;
				case "Rentenversicherung":
					return BT_ST_Produktgruppe.Rentenversicherung;
				case "Risikoversicherung":
					return BT_ST_Produktgruppe.Risikoversicherung;
				case "Kapitallebensversicherung":
					return BT_ST_Produktgruppe.Kapitallebensversicherung;
				default:
					return BT_ST_Produktgruppe.Rentenversicherung;
			}
		}
	}
}
