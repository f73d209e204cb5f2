/*
 * Defines a fixed set of expense kinds, each pairing a BT_ST_Ausgabe value with its display text,
 * and uses them to build and read back rows of an expense table. LiefereZeile builds one container
 * row per kind, keyed by the kind's Key, holding a heading cell plus amount and payment-mode
 * cells. The getters for those cells find the row's kind again through the parent row's key.
 * SetWertEfiAusgabeTabelleZeile goes the other way: it matches a row's key to its kind and writes
 * the child cells' values into the partner's analysis data. The Key string is the only link
 * between a row and its kind, so the key set on the row and the key Create looks up must stay the
 * same.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
	/// <summary>
	/// Liste der unter Ausgaben angezeigten Einträge aus Bipro-Sicht
	/// </summary>
	public class BT_AusgabeArt
	{
		/// <summary>
		/// These static instances are shared. Alle yields these same objects, so Create and Liste
		/// hand out these instances rather than new ones.
		/// </summary>
		private static readonly BT_AusgabeArt Miete = new BT_AusgabeArt(BT_ST_Ausgabe.MieteNebenkosten, "Kaltmiete");
		private static readonly BT_AusgabeArt Lebensunterhalt = new BT_AusgabeArt(BT_ST_Ausgabe.Unterhalt, "Lebensunterhalt");
		private static readonly BT_AusgabeArt Sonstiges = new BT_AusgabeArt(BT_ST_Ausgabe.Sonstiges, "Sonstige Ausgaben");
		private static readonly BT_AusgabeArt Hausgeld = new BT_AusgabeArt(BT_ST_Ausgabe.Hausgeld, "Hausgeld (Wohneigentum)");
		private static readonly BT_AusgabeArt Strom = new BT_AusgabeArt(BT_ST_Ausgabe.Strom, "Strom");
		private static readonly BT_AusgabeArt Wasser = new BT_AusgabeArt(BT_ST_Ausgabe.Wasser, "Wasser");
		private static readonly BT_AusgabeArt Heizung = new BT_AusgabeArt(BT_ST_Ausgabe.Heizkosten, "Heizung");
		private static readonly BT_AusgabeArt Abfall = new BT_AusgabeArt(BT_ST_Ausgabe.Abfallgebuehr, "Abfallgebühren");
		private static readonly BT_AusgabeArt Grundsteuer = new BT_AusgabeArt(BT_ST_Ausgabe.Grundsteuer, "Grundsteuer");
		private static readonly BT_AusgabeArt Telefon = new BT_AusgabeArt(BT_ST_Ausgabe.TelefonInternetHandy, "Telefon, Internet, Handy");
		private static readonly BT_AusgabeArt Tv = new BT_AusgabeArt(BT_ST_Ausgabe.Rundfunkgebuehr, "TV und Rundfunk");
		private static readonly BT_AusgabeArt Freizeit = new BT_AusgabeArt(BT_ST_Ausgabe.Freizeit, "Freizeit (Verein, Fitness, Hobby)");
		private static readonly BT_AusgabeArt Mobilitaet = new BT_AusgabeArt(BT_ST_Ausgabe.Mobilitaet, "Mobilität (Fahrkarten, Benzin)");
		private static readonly BT_AusgabeArt Urlaub = new BT_AusgabeArt(BT_ST_Ausgabe.Urlaub, "Urlaub");

		private string Key { get; set; }

		private string Anzeigetext { get; set; }

		private BT_ST_Ausgabe Ausgabeart { get; set; }

		private BT_AusgabeArt(BT_ST_Ausgabe ausgabeart, string anzeigetext)
		{
			Ausgabeart = ausgabeart;
			Anzeigetext = anzeigetext;
			// Key is the enum member's name, for example "Strom" for BT_ST_Ausgabe.Strom. Rows are
			// keyed with it, and Create matches on it.
			Key = ausgabeart.ToString();
		}

		/// <summary>
		/// The yield order sets the order of the list returned by Liste.
		/// </summary>
		private static IEnumerable<BT_AusgabeArt> Alle()
		{
			yield return Miete;
			yield return Lebensunterhalt;
			yield return Sonstiges;
			yield return Hausgeld;
			yield return Strom;
			yield return Wasser;
			yield return Heizung;
			yield return Abfall;
			yield return Grundsteuer;
			yield return Telefon;
			yield return Tv;
			yield return Freizeit;
			yield return Mobilitaet;
			yield return Urlaub;
		}

		private static BT_AusgabeArt Create(string key)
		{
			// This is a linear search over the 14 kinds. It returns null when no kind has this
			// key, and every caller checks for that.
			return Alle().FirstOrDefault(x => x.Key == key);
		}

		internal static List<BT_AusgabeArt> Liste()
		{
			return Alle().ToList();
		}

		/// <summary>
		/// Erzeugt Zeile Ausgabeart
		/// </summary>
		/// <param name="person"></param>
		/// <param name="ausgabe"></param>
		/// <returns></returns>
		internal static BT_ErfassungsfeldInfo LiefereZeile(BT_Person person, BT_AusgabeArt ausgabe)
		{
			BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();

			// The row's key is ausgabe.Key, so the cell getters below can recover the kind from
			// their parent row's Schluessel.
			BT_ErfassungsfeldInfo efi = new BT_ErfassungsfeldInfo(ausgabe.Key, "")
			{
				Typ = BT_Typ.EB_Container
			};
			efi.Add(BT_ErfassungsfeldFabrik.InfoOberpunkt("AusgabeArt", ausgabe.Anzeigetext));
			// GetWertAusgabeBetrag and GetWertAusgabeZahlweise are passed as the value readers for
			// these cells; neither one captures the kind.
			BT_AnalyseEfiFactory.AusgabeBetrag.AddTo(efi, analysePartnerDaten, GetWertAusgabeBetrag);
			BT_AnalyseEfiFactory.AusgabeZahlweise.AddTo(efi, analysePartnerDaten, GetWertAusgabeZahlweise);
			return efi;
		}

		private static object GetWertAusgabeBetrag(BT_ErfassungsfeldInfo efiZelle, object analysePartnerDatenObj)
		{
			BT_AnalysePartnerDaten analysePartnerDaten = analysePartnerDatenObj as BT_AnalysePartnerDaten;
			// The kind comes from the cell's parent row. If that key is unknown, or the data
			// object is not a BT_AnalysePartnerDaten, the cell gets null.
			BT_AusgabeArt zeilenArt = BT_AusgabeArt.Create(efiZelle.ElternInfo.Schluessel);
			if (zeilenArt != null && analysePartnerDaten != null)
			{
				return analysePartnerDaten.GetAusgabe(zeilenArt.Ausgabeart);
			}

			return null;
		}

		private static object GetWertAusgabeZahlweise(BT_ErfassungsfeldInfo efiZelle, object analysePartnerDatenObj)
		{
			BT_AnalysePartnerDaten analysePartnerDaten = analysePartnerDatenObj as BT_AnalysePartnerDaten;
			BT_AusgabeArt zeilenArt = BT_AusgabeArt.Create(efiZelle.ElternInfo.Schluessel);
			if (zeilenArt != null && analysePartnerDaten != null)
			{
				return analysePartnerDaten.GetAusgabeZahlweise(zeilenArt.Ausgabeart);
			}

			return null;
		}


		/// <summary>
		/// Schreibt Betrag und Zahlweise einer Ausgabenzeile in die Analysedaten des Partners zurück.
		/// </summary>
		/// <param name="efiZeile"></param>
		/// <param name="analysePartnerDatenObj"></param>
		internal static void SetWertEfiAusgabeTabelleZeile(BT_ErfassungsfeldInfo efiZeile, object analysePartnerDatenObj)
		{
			BT_AnalysePartnerDaten analysePartnerDaten = analysePartnerDatenObj as BT_AnalysePartnerDaten;
			if (analysePartnerDaten == null)
			{ return; }

			// A row without child cells leaves the partner data unchanged.
			if (efiZeile.KindInfos.Count == 0)
			{
				return;
			}

			BT_AusgabeArt zeilenArt = BT_AusgabeArt.Create(efiZeile.Schluessel);
			if (zeilenArt == null)
			{
				return;
			}

			foreach (var x in efiZeile.KindInfos)
			{
				// Only children keyed "Betrag" or "Zahlweise" are written back; any other child is
				// skipped.
				switch (x.Schluessel)
				{
					case "Betrag":
						analysePartnerDaten.SetAusgabe(zeilenArt.Ausgabeart, x.WertDezimal());
						break;
					case "Zahlweise":
						string wert = x.WertText();
						// If the text does not resolve to a payment mode, the stored payment mode
						// is cleared to null rather than kept.
						BT_ZahlweiseInfo zahlweise = BT_ZahlweiseInfo.Create(wert);
						if (zahlweise != null)
						{
							analysePartnerDaten.SetAusgabeZahlweise(zeilenArt.Ausgabeart, zahlweise.Zahlungsweise);
						}
						else
						{
							analysePartnerDaten.SetAusgabeZahlweise(zeilenArt.Ausgabeart, null);
						}
						break;
				}
			}
		}
	}
}
