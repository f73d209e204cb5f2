/*
 * Turns coded enum values and enum-like class instances from insurance data into German display
 * texts, and in one case turns a display text back into a code. Each method is a self-contained
 * lookup: a switch, an if chain, or a cut of the enum member name at an underscore. There is no
 * shared state and no required call order. Nullable inputs are tested first. The unset case gives
 * a fixed result per method: an angle-bracket placeholder in the Tarifierung region, otherwise
 * null or an empty string. Unlisted values usually get that same result, though some methods
 * return a fixed word or the member name instead.
 */
namespace SYRIVO.Net.BL.Basis
{
	using System;

	using SYRIVO.Net.DM.Bipro.Analyse;
	using SYRIVO.Net.DM.Bipro.Datentypen;
	using SYRIVO.Net.DM.Zendelio.Allgemein;
	using SYRIVO.Net.DM.Zendelio.Kranken;
	using SYRIVO.Net.DM.Zendelio.Leben;
	using SYRIVO.Net.DM.Zendelio.Partner;
	using SYRIVO.Net.DM.Zendelio.Tarifierung;

	/// <summary>
	/// Being a static class is what lets the methods whose first parameter is marked with this act
	/// as extension methods. For example, a BT_ST_Familienstand? value can be written as
	/// value.Familienstand(true), while the other methods take the value as an ordinary argument.
	/// </summary>
	public static class BT_EnumToString
	{
		#region Tarifierung
		
		/// <summary>
		/// Maps the five risk classes to a label that combines the number and the German adjective.
		/// An unset value and any value outside the five listed members give the same angle-bracket
		/// placeholder, so the returned text alone cannot tell a caller which of the two happened.
		/// </summary>
		public static string Risikoklasse(BT_ST_Risikoklasse? _risikoKlasse)
		{
			// The unset case returns before the switch, because reading Value on an empty nullable
			// would throw InvalidOperationException.
			if (!_risikoKlasse.HasValue)
				return "<Risikoklasse nicht belegt>";
			switch (_risikoKlasse.Value)
			{
				case BT_ST_Risikoklasse.RisikoklasseKonservativ_1:
					return "Risikoklasse 1 (konservativ)";
				case BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2:
					return "Risikoklasse 2 (sicherheitsorientiert)";
				case BT_ST_Risikoklasse.RisikoklasseAusgewogen_3:
					return "Risikoklasse 3 (ausgewogen)";
				case BT_ST_Risikoklasse.RisikoklasseChancenorientiert_4:
					return "Risikoklasse 4 (chancenorientiert)";
				case BT_ST_Risikoklasse.RisikoklasseRisikofreudig_5:
					return "Risikoklasse 5 (risikofreudig)";
				default:
					return "<Risikoklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Seven fund classes map to "Fondsklasse 1" through "Fondsklasse 7". The number in the
		/// text follows the numeric suffix of the member name, e.g. HohesWertschwankungsrisiko_6
		/// gives "Fondsklasse 6". Unset and unlisted values share the placeholder.
		/// </summary>
		public static string Fondsklasse(BT_ST_Fondsloesung? _fondsloesung)
		{
			if (!_fondsloesung.HasValue)
				return "<Fondsklasse nicht belegt>";
			switch (_fondsloesung.Value)
			{
				case BT_ST_Fondsloesung.SehrGeringesWertschwankungsrisiko_1:
					return "Fondsklasse 1";
				case BT_ST_Fondsloesung.GeringesWertschwankungsrisiko_2:
					return "Fondsklasse 2";
				case BT_ST_Fondsloesung.AnsteigendesWertschwankungsrisiko_3:
					return "Fondsklasse 3";
				case BT_ST_Fondsloesung.AusgewogenesWertschwankungsrisiko_4:
					return "Fondsklasse 4";
				case BT_ST_Fondsloesung.HoeheresWertschwankungsrisiko_5:
					return "Fondsklasse 5";
				case BT_ST_Fondsloesung.HohesWertschwankungsrisiko_6:
					return "Fondsklasse 6";
				case BT_ST_Fondsloesung.SehrHohesWertschwankungsrisiko_7:
					return "Fondsklasse 7";
				default:
					return "<Fondsklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Returns only the class digit, e.g. AusgewogenesWertschwankungsrisiko_4 gives "4". The
		/// unset case still returns the placeholder sentence, not a digit, so a caller that parses
		/// the result as a number has to handle that text first.
		/// </summary>
		public static string FondsklasseNr(BT_ST_Fondsloesung? _fondsloesung)
		{
			if (!_fondsloesung.HasValue)
				return "<Fondsklasse nicht belegt>";
			switch (_fondsloesung.Value)
			{
				case BT_ST_Fondsloesung.SehrGeringesWertschwankungsrisiko_1:
					return "1";
				case BT_ST_Fondsloesung.GeringesWertschwankungsrisiko_2:
					return "2";
				case BT_ST_Fondsloesung.AnsteigendesWertschwankungsrisiko_3:
					return "3";
				case BT_ST_Fondsloesung.AusgewogenesWertschwankungsrisiko_4:
					return "4";
				case BT_ST_Fondsloesung.HoeheresWertschwankungsrisiko_5:
					return "5";
				case BT_ST_Fondsloesung.HohesWertschwankungsrisiko_6:
					return "6";
				case BT_ST_Fondsloesung.SehrHohesWertschwankungsrisiko_7:
					return "7";
				default:
					return "<Fondsklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Uses the same numbering as Fondsklasse and appends typical fund types in parentheses.
		/// The part before the parenthesis equals what Fondsklasse returns for the same member, so
		/// the two stay consistent only if both switches are edited together.
		/// </summary>
		public static string FondsklasseMitBeispielen(BT_ST_Fondsloesung? _fondsloesung)
		{
			if (!_fondsloesung.HasValue)
				return "<Fondsklasse nicht belegt>";
			switch (_fondsloesung.Value)
			{
				case BT_ST_Fondsloesung.SehrGeringesWertschwankungsrisiko_1:
					return "Fondsklasse 1 (z.B. Geldmarktfonds)";
				case BT_ST_Fondsloesung.GeringesWertschwankungsrisiko_2:
					return "Fondsklasse 2 (z.B. Rentenfonds mit Anleihen, die eine kurze Restlaufzeit haben)";
				case BT_ST_Fondsloesung.AnsteigendesWertschwankungsrisiko_3:
					return "Fondsklasse 3 (z.B. Rentenfonds, Mischfonds)";
				case BT_ST_Fondsloesung.AusgewogenesWertschwankungsrisiko_4:
					return "Fondsklasse 4 (z.B. vermögensverwaltete Portfolios oder Rentenfonds mit Währungsanleihen)";
				case BT_ST_Fondsloesung.HoeheresWertschwankungsrisiko_5:
					return "Fondsklasse 5 (z.B. vermögensverwaltete Portfolios oder Mischfonds mit erhöhtem Aktienanteil)";
				case BT_ST_Fondsloesung.HohesWertschwankungsrisiko_6:
					return "Fondsklasse 6 (z.B. Aktienfonds)";
				case BT_ST_Fondsloesung.SehrHohesWertschwankungsrisiko_7:
					return "Fondsklasse 7 (z.B. Aktienfonds mit Anlageschwerpunkten in den Emerging Markets oder kleineren Unternehmen)";
				default:
					return "<Fondsklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Returns one descriptive sentence per fund class. Every sentence ends in "z. B.:", so it
		/// reads as the lead-in to a list of examples. FondsklasseKurztextBsp returns short example
		/// texts keyed on the same seven members.
		/// </summary>
		public static string FondsklasseKurztext(BT_ST_Fondsloesung? _fondsloesung)
		{
			if (!_fondsloesung.HasValue)
				return "<Fondsklasse nicht belegt>";
			switch (_fondsloesung.Value)
			{
				case BT_ST_Fondsloesung.SehrGeringesWertschwankungsrisiko_1:
					return
						"In dieser Fondsklasse finden sich Investmentfonds mit sehr geringen Schwankungen wieder die hierdurch eine sehr niedrigere Wahrscheinlichkeit für Kursverluste aufweisen, z. B.:";
				case BT_ST_Fondsloesung.GeringesWertschwankungsrisiko_2:
					return
						"In dieser Fondsklasse finden sich Investmentfonds mit geringen Schwankungen wieder die hierdurch eine niedrigere Wahrscheinlichkeit für Kursverluste aufweisen, z. B.:";
				case BT_ST_Fondsloesung.AnsteigendesWertschwankungsrisiko_3:
					return
						"Hier sind alle Fonds zusammengefasst, die in der Regel eine geringe Schwankungsbreite aufweisen und eine kapitalmarktorientierte Rendite bieten, z. B.:";
				case BT_ST_Fondsloesung.AusgewogenesWertschwankungsrisiko_4:
					return
						"In der Fondsklasse 4 befinden sich Fonds mit einer mittleren Schwankungsbreite, deren Ertragserwartung über dem Inflationsniveau liegt, z. B.:";
				case BT_ST_Fondsloesung.HoeheresWertschwankungsrisiko_5:
					return
						"Die Fondsklasse 5 umfasst wachstumsorientierte Fonds, die auch höheren Schwankungen unterliegen können, z. B.:";
				case BT_ST_Fondsloesung.HohesWertschwankungsrisiko_6:
					return
						"Die Fondsklasse 6 beinhaltet chancenorientierte Investmentfonds, die hohe Renditeerwartungen bieten, aber auch hohen Schwankungen unterliegen, z. B.:";
				case BT_ST_Fondsloesung.SehrHohesWertschwankungsrisiko_7:
					return
						"Die Fondsklasse 7 beinhaltet chancenorientierte Investmentfonds, die sehr hohe Renditeerwartungen bieten, aber auch extrem hohen Schwankungen unterliegen, z. B.:";
				default:
					return "<Fondsklasse nicht belegt>";
			}
		}

		/// <summary>
		/// The example texts here are shorter than those inside the parentheses of
		/// FondsklasseMitBeispielen for the same class. For class 2, for instance, this method
		/// gives only "Rentenfonds", where the other names the short remaining term of the bonds.
		/// </summary>
		public static string FondsklasseKurztextBsp(BT_ST_Fondsloesung? _fondsloesung)
		{
			if (!_fondsloesung.HasValue)
				return "<Fondsklasse nicht belegt>";
			switch (_fondsloesung.Value)
			{
				case BT_ST_Fondsloesung.SehrGeringesWertschwankungsrisiko_1:
					return "Geldmarktfonds ";
				case BT_ST_Fondsloesung.GeringesWertschwankungsrisiko_2:
					return "Rentenfonds";
				case BT_ST_Fondsloesung.AnsteigendesWertschwankungsrisiko_3:
					return "Mischfonds";
				case BT_ST_Fondsloesung.AusgewogenesWertschwankungsrisiko_4:
					return "vermögensverwaltete Portfolios.";
				case BT_ST_Fondsloesung.HoeheresWertschwankungsrisiko_5:
					return "vermögensverwaltete Portfolios, Mischfonds mit erhöhtem Aktienanteil";
				case BT_ST_Fondsloesung.HohesWertschwankungsrisiko_6:
					return "Aktienfonds";
				case BT_ST_Fondsloesung.SehrHohesWertschwankungsrisiko_7:
					return "Aktienfonds mit Anlageschwerpunkten in den Emerging Markets.";
				default:
					return "<Fondsklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Maps each risk class to the tariff family it stands for. The range runs from
		/// conventional tariffs with conventional surplus use in class 1 to unit-linked tariffs
		/// without a guarantee in class 5.
		/// </summary>
		public static string RisikoklasseKurztext(BT_ST_Risikoklasse? _risikoKlasse)
		{
			if (!_risikoKlasse.HasValue)
				return "<Risikoklasse nicht belegt>";
			switch (_risikoKlasse.Value)
			{
				case BT_ST_Risikoklasse.RisikoklasseKonservativ_1:
					return "Konventionelle Tarife mit konventionellen Überschussverwendungen";
				case BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2:
					return "Konventionelle Tarife mit Invest-Bonus und Konzept-Tarife";
				case BT_ST_Risikoklasse.RisikoklasseAusgewogen_3:
					return "InvestGarant-Tarife";
				case BT_ST_Risikoklasse.RisikoklasseChancenorientiert_4:
					return "Fondsgebundene Tarife mit Garantie (in Höhe der eingezahlten Beiträge)";
				case BT_ST_Risikoklasse.RisikoklasseRisikofreudig_5:
					return "Fondsgebundene Tarife ohne Garantie";
				default:
					return "<Risikoklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Returns the class digit alone, e.g. RisikoklasseAusgewogen_3 gives "3". As in
		/// FondsklasseNr, the unset and unlisted cases return the placeholder text rather than a
		/// digit.
		/// </summary>
		public static string RisikoklasseNr(BT_ST_Risikoklasse? _risikoKlasse)
		{
			if (!_risikoKlasse.HasValue)
				return "<Risikoklasse nicht belegt>";
			switch (_risikoKlasse.Value)
			{
				case BT_ST_Risikoklasse.RisikoklasseKonservativ_1:
					return "1";
				case BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2:
					return "2";
				case BT_ST_Risikoklasse.RisikoklasseAusgewogen_3:
					return "3";
				case BT_ST_Risikoklasse.RisikoklasseChancenorientiert_4:
					return "4";
				case BT_ST_Risikoklasse.RisikoklasseRisikofreudig_5:
					return "5";
				default:
					return "<Risikoklasse nicht belegt>";
			}
		}

		/// <summary>
		/// Describes how the surpluses, and from class 4 on the savings part of the premium, are
		/// invested for each risk class. Unset and unlisted values fall back to the placeholder.
		/// </summary>
		public static string RisikoklasseErgebnistext(BT_ST_Risikoklasse? _risikoKlasse)
		{
			if (!_risikoKlasse.HasValue)
				return "<Risikoklasse nicht belegt>";
			switch (_risikoKlasse.Value)
			{
				case BT_ST_Risikoklasse.RisikoklasseKonservativ_1:
					return "Die Überschüsse werden konservativ (Verzinsliche Ansammlung bzw. Kapitalbonus) angelegt.";
				case BT_ST_Risikoklasse.RisikoklasseSicherheitsorientiert_2:
					return
						"Die Überschüsse werden fondsorientiert angelegt. Beim Konzept-Tarif werden die Überschüsse vor Rentenbeginn in einer speziellen Kapitalanlage, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird, angelegt.";
				case BT_ST_Risikoklasse.RisikoklasseAusgewogen_3:
					return "Die Überschüsse werden fondsorientiert angelegt.";
				// Classes 4 and 5 share one case body and so produce the identical sentence.
				// Giving them different texts means splitting the two case labels.
				case BT_ST_Risikoklasse.RisikoklasseChancenorientiert_4:
				case BT_ST_Risikoklasse.RisikoklasseRisikofreudig_5:
					return "Die im Beitrag enthaltenen Sparbeiträge sowie Überschüsse werden in Fonds angelegt.";
				default:
					return "<Risikoklasse nicht belegt>";
			}
		}
		#endregion
		#region Basis
		/// <summary>
		/// Extension on the nullable marital status. The optional flag only affects
		/// EingetrageneLebensgemeinschaft_7: true gives "eingetragene Lebenspartnerschaft", false
		/// or omitted gives "eingetragene Lebensgemeinschaft". Unset and unlisted values give null,
		/// which C# string concatenation treats as empty.
		/// </summary>
		public static string Familienstand(this BT_ST_Familienstand? _famStand, bool _fuerLeben = false)
		{
			if (!_famStand.HasValue)
				return null;
			switch (_famStand.Value)
			{
				case BT_ST_Familienstand.Ledig_1:
					return "ledig";
				case BT_ST_Familienstand.Verheiratet_2:
					return "verheiratet";
				case BT_ST_Familienstand.Geschieden_3:
					return "geschieden";
				case BT_ST_Familienstand.Verwitwet_4:
					return "verwitwet";
				case BT_ST_Familienstand.GetrenntLebend_5:
					return "getrennt lebend";
				case BT_ST_Familienstand.EheaehnlicheGemeinschaft_6:
					return "eheähnliche Gemeinschaft";
				// This is the only case whose text depends on the second parameter, so passing
				// true changes nothing for the other members.
				case BT_ST_Familienstand.EingetrageneLebensgemeinschaft_7:
					if (_fuerLeben)
						return "eingetragene Lebenspartnerschaft";
					return "eingetragene Lebensgemeinschaft";
				case BT_ST_Familienstand.Sonstiges_9:
					return "sonstiges";
				default:
					return null;
			}
		}

		/// <summary>
		/// Turns a country code into the German adjective of nationality for a fixed set of
		/// countries. Unlike most methods here, a country not in the list gives the word "sonstige"
		/// rather than null; only an unset value gives null.
		/// </summary>
		public static string Staatsangehoerigkeit(this BT_ST_Laenderkennzeichen? _land)
		{
			if (!_land.HasValue)
				return null;
			switch (_land.Value)
			{
				case BT_ST_Laenderkennzeichen.Deutschland_D:
					return "deutsch";
				case BT_ST_Laenderkennzeichen.Tuerkei_TR:
					return "türkisch";
				case BT_ST_Laenderkennzeichen.Italien_I:
					return "italienisch";
				case BT_ST_Laenderkennzeichen.Griechenland_GR:
					return "griechisch";
				case BT_ST_Laenderkennzeichen.Spanien_E:
					return "spanisch";
				case BT_ST_Laenderkennzeichen.Oesterreich_A:
					return "österreichisch";
				case BT_ST_Laenderkennzeichen.Frankreich_F:
					return "französisch";
				case BT_ST_Laenderkennzeichen.VereinigtesKoenigreich_GB:
					return "britisch";
				case BT_ST_Laenderkennzeichen.Niederlande_NL:
					return "niederländisch";
				case BT_ST_Laenderkennzeichen.Kroatien_HR:
					return "kroatisch";
				case BT_ST_Laenderkennzeichen.Indien_IND:
					return "indisch";
				case BT_ST_Laenderkennzeichen.Slowenien_SLO:
					return "slowenisch";
				case BT_ST_Laenderkennzeichen.Mazedonien_MK:
					return "mazedonisch";
				case BT_ST_Laenderkennzeichen.BosnienUndHerzegowina_BIH:
					return "bosnisch";
				case BT_ST_Laenderkennzeichen.VereinigteStaatenVon_USA:
					return "US-amerikanisch";
				case BT_ST_Laenderkennzeichen.Russland_RUS:
					return "russisch";
				case BT_ST_Laenderkennzeichen.Polen_PL:
					return "polnisch";
				case BT_ST_Laenderkennzeichen.Kanada_CDN:
					return "kanadisch";
				case BT_ST_Laenderkennzeichen.Ungarn_H:
					return "ungarisch";
				case BT_ST_Laenderkennzeichen.Tschechien_CZ:
					return "tschechisch";
				case BT_ST_Laenderkennzeichen.Bulgarien_BG:
					return "bulgarisch";
				case BT_ST_Laenderkennzeichen.Rumaenien_RO:
					return "rumänisch";
				case BT_ST_Laenderkennzeichen.Belgien_B:
					return "belgisch";
				case BT_ST_Laenderkennzeichen.Daenemark_DK:
					return "dänisch";
				case BT_ST_Laenderkennzeichen.Irland_IRL:
					return "irisch";
				case BT_ST_Laenderkennzeichen.Norwegen_N:
					return "norwegisch";
				case BT_ST_Laenderkennzeichen.Portugal_P:
					return "portugiesisch";
				case BT_ST_Laenderkennzeichen.Schweden_S:
					return "schwedisch";
				case BT_ST_Laenderkennzeichen.Finnland_FIN:
					return "finnisch";
				case BT_ST_Laenderkennzeichen.Schweiz_CH:
					return "schweizerisch";
				// Every member without its own case, including ones that exist in the enum, lands
				// here. Adding a nationality therefore needs a new case, or the country keeps
				// showing as "sonstige".
				default:
					return "sonstige";
			}
		}

		/// <summary>
		/// Builds a German country name in two stages. First, a list of members whose display text
		/// cannot be read straight off the member name (because of umlauts, spaces, hyphens or
		/// extra wording) returns a fixed text. Every other member has its name cut at the first
		/// underscore. For example, Oesterreich_A returns "Österreich" from the list, while
		/// Deutschland_D, which is not listed, becomes "Deutschland".
		/// </summary>
		public static string Land(this BT_ST_Laenderkennzeichen? _land)
		{
			if (!_land.HasValue)
				return null;
			// ToString on a nullable that has a value returns the enum member name, e.g.
			// "Deutschland_D". It is computed before the comparisons, but only the fallback at the
			// end uses it.
			var s = _land.ToString();

			// Each comparison lifts the enum constant to the nullable type. Since the unset case
			// has already returned, these act as plain enum comparisons. The chain runs top to
			// bottom and the first match returns, so each member should appear only once.
			if (_land == BT_ST_Laenderkennzeichen.Oesterreich_A)
				return "Österreich";
			if (_land == BT_ST_Laenderkennzeichen.BurkinaFaso_BF)
				return "Burkina Faso";
			if (_land == BT_ST_Laenderkennzeichen.Belize_BH)
				return "Belize / British Honduras";
			if (_land == BT_ST_Laenderkennzeichen.BosnienUndHerzegowina_BIH)
				return "Bosnien und Herzegowina";
			if (_land == BT_ST_Laenderkennzeichen.Weissrussland_BY)
				return "Republik Weißrussland";
			if (_land == BT_ST_Laenderkennzeichen.DemokratischeRepublik_ZRE)
				return "Demokratische Republik Kongo";
			if (_land == BT_ST_Laenderkennzeichen.Elfenbeinkueste_CI)
				return "Cote d\'Ivoire / ELfenbeinküste";
			if (_land == BT_ST_Laenderkennzeichen.SriLanka_CL)
				return "Ceylon / Sri Lanka";
			if (_land == BT_ST_Laenderkennzeichen.CostaRica_CR)
				return "Costa Rica";
			if (_land == BT_ST_Laenderkennzeichen.Tschechien_CZ)
				return "Tschechische Republik";
			if (_land == BT_ST_Laenderkennzeichen.Daenemark_DK)
				return "Dänemark";
			if (_land == BT_ST_Laenderkennzeichen.DominikanischeRepublik_DOM)
				return "Dominikanische Republik";
			if (_land == BT_ST_Laenderkennzeichen.Benin_DY)
				return "Benin / Dahome";
			if (_land == BT_ST_Laenderkennzeichen.ElSalvador_ES)
				return "El Salvador";
			if (_land == BT_ST_Laenderkennzeichen.Aegypten_ET)
				return "Ägypten";
			if (_land == BT_ST_Laenderkennzeichen.Aethiopien_ETH)
				return "Äthiopien";
			if (_land == BT_ST_Laenderkennzeichen.Faeroeer_FR)
				return "Färöer";
			if (_land == BT_ST_Laenderkennzeichen.VereinigtesKoenigreich_GB)
				return "Vereinigtes Königreich (Großbritannien)";
			if (_land == BT_ST_Laenderkennzeichen.InselMan_GBM)
				return "Insel Man";
			if (_land == BT_ST_Laenderkennzeichen.Kroatien_HR)
				return "Republik Kroatien";
			if (_land == BT_ST_Laenderkennzeichen.Jamaika_JA)
				return "Jamaika / Britische Antillen";
			if (_land == BT_ST_Laenderkennzeichen.Kambodscha_K)
				return "Kambodscha / Kamputschea";
			if (_land == BT_ST_Laenderkennzeichen.Libyen_LAR)
				return "Libysch-Arabische Dschamahiri";
			if (_land == BT_ST_Laenderkennzeichen.Lettland_LV)
				return "Republik Lettland";
			if (_land == BT_ST_Laenderkennzeichen.Moldawien_MD)
				return "Republik Moldawien";
			if (_land == BT_ST_Laenderkennzeichen.Mazedonien_MK)
				return "Republik Makedonien";
			if (_land == BT_ST_Laenderkennzeichen.NiederlaendischeAntillen_NA)
				return "Niederländische Antillen";
			if (_land == BT_ST_Laenderkennzeichen.PapuaNeuguinea_PNG)
				return "Papa-Neuguinea";
			if (_land == BT_ST_Laenderkennzeichen.RepublikChinaTaiwan_RC)
				return "China / Taiwan";
			if (_land == BT_ST_Laenderkennzeichen.Zentralafrikanische_RCA)
				return "Zentralafrikanische Republik";
			if (_land == BT_ST_Laenderkennzeichen.RepublikKongo_RCB)
				return "Kongo (Brazzaville)";
			if (_land == BT_ST_Laenderkennzeichen.Rumaenien_RO)
				return "Rumänien";
			if (_land == BT_ST_Laenderkennzeichen.Suedkorea_ROK)
				return "Korea (Republik)";
			if (_land == BT_ST_Laenderkennzeichen.SanMarino_RSM)
				return "San Marino";
			if (_land == BT_ST_Laenderkennzeichen.Russland_RUS)
				return "Russische Förderation";
			if (_land == BT_ST_Laenderkennzeichen.SaudiArabien_SA)
				return "Saudi-Arabien";
			if (_land == BT_ST_Laenderkennzeichen.Slowenien_SLO)
				return "Republik Slowenien";
			if (_land == BT_ST_Laenderkennzeichen.Sowjetunion_SU)
				return "Sowjetunion (ehemalige)";
			if (_land == BT_ST_Laenderkennzeichen.Tuerkei_TR)
				return "Türkei";
			if (_land == BT_ST_Laenderkennzeichen.TrinidadUndTobago_TT)
				return "Trinidad und Tobago";
			if (_land == BT_ST_Laenderkennzeichen.Ukraine_UA)
				return "Republik Ukraine";
			if (_land == BT_ST_Laenderkennzeichen.VereinigteArabische_UAE)
				return "Vereinigte Arabische Emirate";
			if (_land == BT_ST_Laenderkennzeichen.VereinigteStaatenVon_USA)
				return "Vereinigte Staaten von Amerika";
			if (_land == BT_ST_Laenderkennzeichen.SierraLeone_WAL)
				return "Sierra Leone";
			if (_land == BT_ST_Laenderkennzeichen.Dominica_WD)
				return "Sominica (Winward-Insel)";
			if (_land == BT_ST_Laenderkennzeichen.StLucia_WL)
				return "Santa Lucia (Windward-Insel)";
			if (_land == BT_ST_Laenderkennzeichen.StVincentUndDieGrenadinen_WV)
				return "St Vincent und die Grenadinen";
			if (_land == BT_ST_Laenderkennzeichen.Suedafrika_ZA)
				return "Südafrikanische Union";

			// This is the fallback for members not listed above. Everything from the first
			// underscore onward is removed. For "Deutschland_D", IndexOf gives 11 and Remove(11,
			// 2) leaves "Deutschland". A name with no underscore is returned whole; this includes
			// the digits .NET prints for a value that is not a declared member.
			if (s.Length > 0)
			{
				int i = s.IndexOf("_");
				if (i != -1)
					s = s.Remove(i, s.Length - i);
				return s;
			}
			return "";
		}

		/// <summary>
		/// Maps a payment frequency to its lowercase German word. The seven texts are exactly the
		/// strings that the string overload below accepts, so each listed value survives a round
		/// trip through the two methods.
		/// </summary>
		public static string Zahlweise(this BT_ST_Zahlungsweise? _zw)
		{
			if (!_zw.HasValue)
				return null;
			switch (_zw.Value)
			{
				case BT_ST_Zahlungsweise.Jaehrlich_1:
					return "jährlich";
				case BT_ST_Zahlungsweise.Halbjaehrlich_2:
					return "halbjährlich";
				case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
					return "vierteljährlich";
				case BT_ST_Zahlungsweise.Sonstiges_5:
					return "sonstiges";
				case BT_ST_Zahlungsweise.Einmalig_6:
					return "einmalig";
				case BT_ST_Zahlungsweise.Monatlich_8:
					return "monatlich";
				case BT_ST_Zahlungsweise.Beitragsfrei_9:
					return "beitragsfrei";
				default:
					return null;
			}
		}

		/// <summary>
		/// Reverse lookup for the texts the extension above produces. Null, empty and
		/// whitespace-only input give null without any comparison.
		/// </summary>
		public static BT_ST_Zahlungsweise? Zahlweise(string _zw)
		{
			if (!String.IsNullOrWhiteSpace(_zw))
			{
				// The comparisons are exact and case-sensitive with no trimming. So "monatlich"
				// gives Monatlich_8, while "Monatlich" or " monatlich" fall through every test and
				// give null. The abbreviations from ZahlweiseGekuerzt are not recognised either.
				if (_zw == "monatlich")
					return BT_ST_Zahlungsweise.Monatlich_8;
				if (_zw == "einmalig")
					return BT_ST_Zahlungsweise.Einmalig_6;
				if (_zw == "jährlich")
					return BT_ST_Zahlungsweise.Jaehrlich_1;
				if (_zw == "halbjährlich")
					return BT_ST_Zahlungsweise.Halbjaehrlich_2;
				if (_zw == "vierteljährlich")
					return BT_ST_Zahlungsweise.Vierteljaehrlich_4;
				if (_zw == "sonstiges")
					return BT_ST_Zahlungsweise.Sonstiges_5;
				if (_zw == "beitragsfrei")
					return BT_ST_Zahlungsweise.Beitragsfrei_9;
			}
			return null;
		}

		/// <summary>
		/// Abbreviated form of the same frequencies, e.g. Monatlich_8 gives "mtl." and
		/// Beitragsfrei_9 gives "btrgsfr.". Sonstiges_5 is the only value whose text equals the
		/// long form. Unlike Zahlweise, this is not an extension method, so the value is passed as
		/// an argument.
		/// </summary>
		public static string ZahlweiseGekuerzt(BT_ST_Zahlungsweise? _zw)
		{
			if (!_zw.HasValue)
				return null;
			switch (_zw.Value)
			{
				case BT_ST_Zahlungsweise.Jaehrlich_1:
					return "jährl.";
				case BT_ST_Zahlungsweise.Halbjaehrlich_2:
					return "halbjährl.";
				case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
					return "viertl.";
				case BT_ST_Zahlungsweise.Sonstiges_5:
					return "sonstiges";
				case BT_ST_Zahlungsweise.Einmalig_6:
					return "einmal.";
				case BT_ST_Zahlungsweise.Monatlich_8:
					return "mtl.";
				case BT_ST_Zahlungsweise.Beitragsfrei_9:
					return "btrgsfr.";
				default:
					return null;
			}
		}

		/// <summary>
		/// Extension that returns the currency code part of the member name, i.e. the text after
		/// the first underscore, for any member of the enum. An unset value gives null.
		/// </summary>
		public static string Waehrung(this BT_ST_Waehrungsschluessel? _waehrung)
		{
			if (!_waehrung.HasValue)
				return null;
			var s = _waehrung.ToString();
			// For example, "Euro_EUR" gives i = 4, and Remove(0, 5) drops "Euro_" to leave "EUR".
			// If a name has no underscore, i is -1, so Remove(0, 0) changes nothing and the whole
			// name is returned.
			int i = s.IndexOf("_");
			if (i < s.Length)
				s = s.Remove(0, i + 1);
			return s;
		}

		/// <summary>
		/// Returns the three-letter currency code followed by the German currency name, e.g.
		/// Euro_EUR gives "EUR Euro". Only the ten listed currencies are covered; any other member,
		/// like an unset value, gives null. Waehrung, by contrast, yields a code for every member.
		/// </summary>
		public static string WaehrungKomplettTexte(BT_ST_Waehrungsschluessel? _waehrung)
		{
			if (!_waehrung.HasValue)
				return null;
			switch (_waehrung.Value)
			{
				case BT_ST_Waehrungsschluessel.BritischesPfund_GBP:
					return "GBP Britisches Pfund";
				case BT_ST_Waehrungsschluessel.Euro_EUR:
					return "EUR Euro";
				case BT_ST_Waehrungsschluessel.USDollar_USD:
					return "USD US Dollar";
				case BT_ST_Waehrungsschluessel.KanadischerDollar_CAD:
					return "CAD Kanadischer Dollar";
				case BT_ST_Waehrungsschluessel.AustralischerDollar_AUD:
					return "AUD Australischer Dollar";
				case BT_ST_Waehrungsschluessel.SchweizerFranken_CHF:
					return "CHF Schweizer Franken";
				case BT_ST_Waehrungsschluessel.DaenischeKrone_DKK:
					return "DKK Dänische Krone";
				case BT_ST_Waehrungsschluessel.JapanischerYen_JPY:
					return "JPY Japanischer Yen";
				case BT_ST_Waehrungsschluessel.NorwegischeKrone_NOK:
					return "NOK Norwegische Krone";
				case BT_ST_Waehrungsschluessel.SchwedischeKrone_SEK:
					return "SEK SchwedischeKrone Krone";
				default:
					return null;
			}
		}

		/// <summary>
		/// Maps the two listed sexes to "männlich" and "weiblich". Unset and any other value give
		/// null.
		/// </summary>
		public static string Geschlecht(BT_ST_Geschlecht? _geschlecht)
		{
			if (!_geschlecht.HasValue)
				return null;
			switch (_geschlecht.Value)
			{
				case BT_ST_Geschlecht.Maennlich_1:
					return "männlich";
				case BT_ST_Geschlecht.Weiblich_2:
					return "weiblich";
				default:
					return null;
			}
		}

		/// <summary>
		/// Produces the occupational status text for a BT_EnumStellungImBerufBasis instance. The
		/// extended members are tested first with ==, and only when none matches is the instance's
		/// Wert cast to BT_STE_StellungImBerufBasis and switched on. The extended texts therefore
		/// win, whatever Wert those members carry.
		/// </summary>
		public static string StellungImBeruf_NachBipro(BT_EnumStellungImBerufBasis _stellung)
		{
			// The parameter is a class, not a nullable enum, so null is tested explicitly before
			// any member or Wert is read.
			if (_stellung == null)
				return null;
			if (_stellung == BT_EnumStellungImBerufErweitert.Polizist_51)
				return "Polizist";
			if (_stellung == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
				return "Soldat/Bundespolizist";
			if (_stellung == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
				return "selbstständig (GRV-pflichtig)";
			if (_stellung == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54)
				return "selbstständig (Versorgungswerk)";
			if (_stellung == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
				return "Lehramtstudent";
			if (_stellung == BT_EnumStellungImBerufErweitert.SelbstaendigNeugruendung_56)
				return "selbstständig (Neugründung)";
			if (_stellung == BT_EnumStellungImBerufErweitert.Berufssoldat_57)
				return "Berufssoldat";
			if (_stellung == BT_EnumStellungImBerufErweitert.Zeitsoldat_58)
				return "Zeitsoldat";
			if (_stellung == BT_EnumStellungImBerufErweitert.Akademiker_59)
				return "Akademiker";
			if (_stellung == BT_EnumStellungImBerufErweitert.BeamterAufProbe_60)
				return "Beamter auf Probe";
			if (_stellung == BT_EnumStellungImBerufErweitert.BeamterAufWiderruf_61)
				return "Beamter auf Widerruf";
			if (_stellung == BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62)
				return "Freiwillig Wehrdienstleistende / BFD";

			// The cast reinterprets Wert as the basic enum. A Wert that matches no listed basic
			// member falls to default and gives null.
			switch ((BT_STE_StellungImBerufBasis)_stellung.Wert)
			{
				case BT_STE_StellungImBerufBasis.Angestellter_01:
					return "Angestellter";
				case BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23:
					return "Angestellter im öffentlichen Dienst";
				case BT_STE_StellungImBerufBasis.Arbeiter_02:
					return "Arbeiter";
				case BT_STE_StellungImBerufBasis.Arbeitsloser_09:
					return "Arbeitsloser";
				case BT_STE_StellungImBerufBasis.Auszubildender_17:
					return "Auszubildender";
				case BT_STE_StellungImBerufBasis.Beamtenanwaerter_20:
					return "Beamtenanwärter";
				case BT_STE_StellungImBerufBasis.Beamter_03:
					return "Beamter";
				case BT_STE_StellungImBerufBasis.Bundeswehrbeschaeftigter_10:
					return "Bundeswehrbeschäftigte";
				case BT_STE_StellungImBerufBasis.Erwerbsunfaehiger_15:
					return "Erwerbsunfähiger";
				case BT_STE_StellungImBerufBasis.Freiberufler_05:
					return "Freiberufler";
				case BT_STE_StellungImBerufBasis.FreierMitarbeiter_12:
					return "Freier Mitarbeiter";
				case BT_STE_StellungImBerufBasis.HausfrauMann_08:
					return "Hausfrau/Hausmann";
				case BT_STE_StellungImBerufBasis.InWeiterbildung_13:
					return "in Weiterbildung";
				case BT_STE_StellungImBerufBasis.MedizinerImPraktischen_21:
					return "Mediziner im Praktikum";
				case BT_STE_StellungImBerufBasis.Praktikant_22:
					return "Praktikant";
				case BT_STE_StellungImBerufBasis.RentnerPensionaer_06:
					return "Rentner/Pensionär";
				case BT_STE_StellungImBerufBasis.Schueler_07:
					return "Schüler";
				case BT_STE_StellungImBerufBasis.Selbststaendiger_04:
					return "Selbstständige/r";
				case BT_STE_StellungImBerufBasis.Sonstiges_99:
					return "Sonstiges";
				case BT_STE_StellungImBerufBasis.Student_16:
					return "Student";
				case BT_STE_StellungImBerufBasis.Trainee_11:
					return "Trainee";
				case BT_STE_StellungImBerufBasis.Unbekannt_00:
					return "nicht bekannt";
				case BT_STE_StellungImBerufBasis.UnbeschaeftigerNicht_14:
					return "Unbeschäftigt (nicht erwerbstätig)";
				case BT_STE_StellungImBerufBasis.Wehrpflichtiger_18:
					return "Wehrpflichtiger";
				case BT_STE_StellungImBerufBasis.Zivildienstleistender_19:
					return "Zivildienstleistender";
				default:
					return null;
			}
		}

		/// <summary>
		/// Works like StellungImBeruf_NachBipro but returns gendered German forms, chosen first by
		/// sex and then by the Wert of the status. Both arguments must be present: a null status or
		/// an unset sex gives null. Some texts differ from the ungendered method, e.g.
		/// Angestellter_01 gives "Arbeitnehmer" or "Arbeitnehmerin" here instead of "Angestellter".
		/// </summary>
		public static string StellungImBerufMitGeschlecht(BT_EnumStellungImBerufBasis _stellung, BT_ST_Geschlecht? _geschlecht)
		{
			if (_stellung == null || !_geschlecht.HasValue)
				return null;

			var g = _geschlecht.Value;

			// The outer switch picks the text set by sex. Each inner switch then repeats the full
			// list of basic members, so a new status member has to be added to both branches to
			// get a text for either sex.
			switch (g)
			{
				case BT_ST_Geschlecht.Maennlich_1:
					switch ((BT_STE_StellungImBerufBasis)_stellung.Wert)
					{
						case BT_STE_StellungImBerufBasis.Angestellter_01:
							return "Arbeitnehmer";
						case BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23:
							return "Angestellter im öffentlichen Dienst";
						case BT_STE_StellungImBerufBasis.Arbeiter_02:
							return "Arbeiter";
						case BT_STE_StellungImBerufBasis.Arbeitsloser_09:
							return "Arbeitsloser";
						case BT_STE_StellungImBerufBasis.Auszubildender_17:
							return "Auszubildender";
						case BT_STE_StellungImBerufBasis.Beamtenanwaerter_20:
							return "Beamtenanwärter";
						case BT_STE_StellungImBerufBasis.Beamter_03:
							return "Beamter";
						case BT_STE_StellungImBerufBasis.Bundeswehrbeschaeftigter_10:
							return "Bundeswehrbeschäftigter";
						case BT_STE_StellungImBerufBasis.Erwerbsunfaehiger_15:
							return "Erwerbsunfähiger";
						case BT_STE_StellungImBerufBasis.Freiberufler_05:
							return "Freiberufler";
						case BT_STE_StellungImBerufBasis.FreierMitarbeiter_12:
							return "Freier Mitarbeiter";
						case BT_STE_StellungImBerufBasis.HausfrauMann_08:
							return "Hausmann";
						case BT_STE_StellungImBerufBasis.InWeiterbildung_13:
							return "in Weiterbildung";
						case BT_STE_StellungImBerufBasis.MedizinerImPraktischen_21:
							return "Mediziner im Praktikum";
						case BT_STE_StellungImBerufBasis.Praktikant_22:
							return "Praktikant";
						case BT_STE_StellungImBerufBasis.RentnerPensionaer_06:
							return "Rentner/Pensionär";
						case BT_STE_StellungImBerufBasis.Schueler_07:
							return "Schüler";
						case BT_STE_StellungImBerufBasis.Selbststaendiger_04:
							return "Selbstständiger";
						case BT_STE_StellungImBerufBasis.Sonstiges_99:
							return "Sonstiges";
						case BT_STE_StellungImBerufBasis.Student_16:
							return "Student";
						case BT_STE_StellungImBerufBasis.Trainee_11:
							return "Trainee";
						case BT_STE_StellungImBerufBasis.Unbekannt_00:
							return "nicht bekannt";
						case BT_STE_StellungImBerufBasis.UnbeschaeftigerNicht_14:
							return "nicht berufstätig";
						case BT_STE_StellungImBerufBasis.Wehrpflichtiger_18:
							return "Wehrpflichtiger";
						case BT_STE_StellungImBerufBasis.Zivildienstleistender_19:
							return "Zivildienstleistender";
						// Here the extended members are checked only after the basic switch has
						// found no match, the reverse of the order in StellungImBeruf_NachBipro.
						// Only three extended members get a text; every other extended member
						// returns null.
						default:
							if (_stellung == BT_EnumStellungImBerufErweitert.Polizist_51)
								return "Polizist";
							if (_stellung == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
								return "Soldat/Bundespolizist";
							if (_stellung == BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62)
								return "Freiwillig Wehrdienstleistende / BFD";
							return null;
					}
				case BT_ST_Geschlecht.Weiblich_2:
					switch ((BT_STE_StellungImBerufBasis)_stellung.Wert)
					{
						case BT_STE_StellungImBerufBasis.Angestellter_01:
							return "Arbeitnehmerin";
						case BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23:
							return "Angestellte im öffentlichen Dienst";
						case BT_STE_StellungImBerufBasis.Arbeiter_02:
							return "Arbeiterin";
						case BT_STE_StellungImBerufBasis.Arbeitsloser_09:
							return "Arbeitslose";
						case BT_STE_StellungImBerufBasis.Auszubildender_17:
							return "Auszubildende";
						case BT_STE_StellungImBerufBasis.Beamtenanwaerter_20:
							return "Beamtenanwärterin";
						case BT_STE_StellungImBerufBasis.Beamter_03:
							return "Beamtein";
						case BT_STE_StellungImBerufBasis.Bundeswehrbeschaeftigter_10:
							return "Bundeswehrbeschäftigte";
						case BT_STE_StellungImBerufBasis.Erwerbsunfaehiger_15:
							return "Erwerbsunfähige";
						case BT_STE_StellungImBerufBasis.Freiberufler_05:
							return "Freiberuflerin";
						case BT_STE_StellungImBerufBasis.FreierMitarbeiter_12:
							return "Freier Mitarbeiterin";
						case BT_STE_StellungImBerufBasis.HausfrauMann_08:
							return "Hausfrau";
						case BT_STE_StellungImBerufBasis.InWeiterbildung_13:
							return "in Weiterbildung";
						case BT_STE_StellungImBerufBasis.MedizinerImPraktischen_21:
							return "Medizinerin im Praktikum";
						case BT_STE_StellungImBerufBasis.Praktikant_22:
							return "Praktikantin";
						case BT_STE_StellungImBerufBasis.RentnerPensionaer_06:
							return "Rentnerin/Pensionärin";
						case BT_STE_StellungImBerufBasis.Schueler_07:
							return "Schülerin";
						case BT_STE_StellungImBerufBasis.Selbststaendiger_04:
							return "Selbstständige";
						case BT_STE_StellungImBerufBasis.Sonstiges_99:
							return "Sonstiges";
						case BT_STE_StellungImBerufBasis.Student_16:
							return "Studentin";
						case BT_STE_StellungImBerufBasis.Trainee_11:
							return "Trainee";
						case BT_STE_StellungImBerufBasis.Unbekannt_00:
							return "nicht bekannt";
						case BT_STE_StellungImBerufBasis.UnbeschaeftigerNicht_14:
							return "nicht berufstätig";
						case BT_STE_StellungImBerufBasis.Wehrpflichtiger_18:
							return "Wehrpflichtige";
						case BT_STE_StellungImBerufBasis.Zivildienstleistender_19:
							return "Zivildienstleistende";
						// Checks the same three extended members as the male branch. The police
						// and soldier texts take feminine forms, while the volunteer service text
						// is the same for both sexes.
						default:
							if (_stellung == BT_EnumStellungImBerufErweitert.Polizist_51)
								return "Polizistin";
							if (_stellung == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
								return "Soldatin/Bundespolizistin";
							if (_stellung == BT_EnumStellungImBerufErweitert.FreiwilligWehrdienstleistende_62)
								return "Freiwillig Wehrdienstleistende / BFD";
							return null;
					}
				// Reached only for a sex value other than Maennlich_1 and Weiblich_2; no status
				// text is produced for it.
				default:
					return null;
			}
		}

		/// <summary>
		/// Maps vocational training to its German description. Unset and unlisted values both give
		/// an empty string, not null.
		/// </summary>
		public static string BeruflicheAusbildung(BT_ST_BeruflicheAusbildung? _ausbildung)
		{
			if (!_ausbildung.HasValue)
				return "";
			// The switch runs on the nullable itself rather than on Value. Each case constant
			// matches when the nullable holds that value, which is safe to rely on here because
			// the unset case has already returned.
			switch (_ausbildung)
			{
				case BT_ST_BeruflicheAusbildung.Meisterpruefung_01:
					return "Meisterprüfung";
				case BT_ST_BeruflicheAusbildung.WeiterbildungZumTechniker_02:
					return "Weiterbildung zum Techniker";
				case BT_ST_BeruflicheAusbildung.WeiterbildungZumFach_03:
					return "Weiterbildung zum Fach-/Betriebswirt";
				case BT_ST_BeruflicheAusbildung.AbgeschlKaufmaennische_04:
					return "kaufmännische Berufsausbildung";
				case BT_ST_BeruflicheAusbildung.AbgeschlIndustrielle_05:
					return "industrielle Berufsausbildung";
				case BT_ST_BeruflicheAusbildung.AbgeschlHandwerkliche_06:
					return "handwerkliche Berufsausbildung";
				case BT_ST_BeruflicheAusbildung.AbgeschlSonstigeBerufsausbildung_07:
					return "sonstige Berufsausbildung";
				case BT_ST_BeruflicheAusbildung.KeineBeruflicheAusbildung_08:
					return "keine Berufsausbildung";
			}
			return "";
		}

		/// <summary>
		/// The flag chooses between a coarse and a detailed set of texts. With _vvg true, both
		/// Bachelor members give "Bachelor", and all Master, Diplom, Magister and Staatsexamen
		/// members give one combined text. With false, each degree and institution type gets its
		/// own text. A null instance gives an empty string.
		/// </summary>
		public static string HoechsterBildungsabschluss(BT_EnumBildungsabschlussBasis _ausbildung, bool _vvg = false)
		{
			if (_ausbildung == null)
				return "";

			if (_vvg)
			{
				switch ((BT_STE_BildungsabschlussBasis)_ausbildung.Wert)
				{
					case BT_STE_BildungsabschlussBasis.KeinAbschluss_01:
						return "kein Abschluss";
					case BT_STE_BildungsabschlussBasis.Hauptschulabschluss_02:
						return "Hauptschulabschluss";
					// In both text sets, MittlereReife_04 and QualifizierterHauptschulabschluss_03
					// share one case body and return the same combined text.
					case BT_STE_BildungsabschlussBasis.MittlereReife_04:
					case BT_STE_BildungsabschlussBasis.QualifizierterHauptschulabschluss_03:
						return "Realschulabschluss / Qualifizierter Hauptschulabschluss";
					case BT_STE_BildungsabschlussBasis.Fachabitur_05:
						return "Fachabitur";
					case BT_STE_BildungsabschlussBasis.Abitur_06:
						return "Abitur";
					case BT_STE_BildungsabschlussBasis.BachelorFachhochschule_07:
					case BT_STE_BildungsabschlussBasis.BachelorUniversitaet_08:
						return "Bachelor";
					case BT_STE_BildungsabschlussBasis.MasterFachhochschule_09:
					case BT_STE_BildungsabschlussBasis.MasterUniversitaet_10:
					case BT_STE_BildungsabschlussBasis.DiplomFachhochschule_11:
					case BT_STE_BildungsabschlussBasis.DiplomMagister_12:
					case BT_STE_BildungsabschlussBasis.StaatsexamenUniversitaet_13:
					case BT_STE_BildungsabschlussBasis.StaatsexamenFachhochschule:
						return "Master / Diplom / Magister / Staatsexamen";
					default:
						return "";
				}
			}
			else
			{
				// This is the detailed set used when _vvg is false. As in the coarse set, a Wert
				// that matches no listed member gives an empty string.
				switch ((BT_STE_BildungsabschlussBasis)_ausbildung.Wert)
				{
					case BT_STE_BildungsabschlussBasis.KeinAbschluss_01:
						return "kein Abschluss";
					case BT_STE_BildungsabschlussBasis.Hauptschulabschluss_02:
						return "Hauptschulabschluss";
					case BT_STE_BildungsabschlussBasis.MittlereReife_04:
					case BT_STE_BildungsabschlussBasis.QualifizierterHauptschulabschluss_03:
						return "Realschulabschluss / Qualifizierter Hauptschulabschluss";
					case BT_STE_BildungsabschlussBasis.Fachabitur_05:
						return "Fachabitur";
					case BT_STE_BildungsabschlussBasis.Abitur_06:
						return "Abitur";
					case BT_STE_BildungsabschlussBasis.BachelorFachhochschule_07:
						return "Bachelor (Fachhochschule)";
					case BT_STE_BildungsabschlussBasis.BachelorUniversitaet_08:
						return "Bachelor (Universität)";
					case BT_STE_BildungsabschlussBasis.MasterFachhochschule_09:
						return "Master (Fachhochschule)";
					case BT_STE_BildungsabschlussBasis.MasterUniversitaet_10:
						return "Master (Universität)";
					case BT_STE_BildungsabschlussBasis.DiplomFachhochschule_11:
						return "Diplom (Fachhochschule)";
					case BT_STE_BildungsabschlussBasis.DiplomMagister_12:
						return "Diplom, Magister";
					// Both Staatsexamen members share this case body and so return the same text.
					case BT_STE_BildungsabschlussBasis.StaatsexamenUniversitaet_13:
					case BT_STE_BildungsabschlussBasis.StaatsexamenFachhochschule:
						return "Staatsexamen (Universität)";
					default:
						return "";
				}
			}
		}

		/// <summary>
		/// Maps the share of office work to a percentage band, e.g. UmfangBuerotaetigkeit4079_02
		/// gives "40 - 79 %". The three bands cover 0 to 100 without overlap. Unset and unlisted
		/// values give an empty string.
		/// </summary>
		public static string Buerotaetigkeit(BT_ST_Buerotaetigkeit? _buerotaetigkeit)
		{
			if (!_buerotaetigkeit.HasValue)
				return "";
			switch (_buerotaetigkeit)
			{
				case BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit80100_01:
					return "80 - 100 %";
				case BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit4079_02:
					return "40 - 79 %";
				case BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit039_03:
					return "0 - 39 %";
			}
			return "";
		}

		/// <summary>
		/// Maps the number of people a person supervises to a band, from "keine" up to "&gt; 30
		/// Mitarbeiter" for MehrAls30Mitarbeiter_06. Unset and unlisted values give an empty
		/// string.
		/// </summary>
		public static string Leitungsfuntion(BT_ST_Leitungsfunktion? _leitungsfunktion)
		{
			if (!_leitungsfunktion.HasValue)
				return "";
			switch (_leitungsfunktion)
			{
				case BT_ST_Leitungsfunktion.KeineUnterstellten_01:
					return "keine";
				case BT_ST_Leitungsfunktion.Zw1Und3Mitarbeiter_02:
					return "1 - 3 Mitarbeiter";
				case BT_ST_Leitungsfunktion.Zw4Und9Mitarbeiter_03:
					return "4 - 9 Mitarbeiter";
				case BT_ST_Leitungsfunktion.Zw10Und15Mitarbeiter_04:
					return "10 - 15 Mitarbeiter";
				case BT_ST_Leitungsfunktion.Zw16Und30Mitarbeiter_05:
					return "16 - 30 Mitarbeiter";
				case BT_ST_Leitungsfunktion.MehrAls30Mitarbeiter_06:
					return "> 30 Mitarbeiter";
			}
			return "";
		}

		/// <summary>
		/// Extension that maps the salutation code to its word. An unset value gives null, but
		/// OhneAnrede_0 gives an empty string, so a caller can tell an explicit "no salutation"
		/// (empty) from a missing value (null).
		/// </summary>
		public static string Anrede(this BT_ST_Anredeschluessel? _anrede)
		{
			if (!_anrede.HasValue)
				return null;
			switch (_anrede.Value)
			{
				case BT_ST_Anredeschluessel.Herr_1:
					return "Herr";
				case BT_ST_Anredeschluessel.Frau_2:
					return "Frau";
				case BT_ST_Anredeschluessel.Firma_3:
					return "Firma";
				case BT_ST_Anredeschluessel.HerrUndFrau_4:
					return "Herr und Frau";
				case BT_ST_Anredeschluessel.Fraeulein_5:
					return "Fräulein";
				case BT_ST_Anredeschluessel.OhneAnrede_0:
					return "";

				default:
					return null;
			}
		}

		/// <summary>
		/// Derives a salutation from sex when no salutation code is available. It returns the same
		/// words Anrede gives for Herr_1 and Frau_2; unset and other values give null.
		/// </summary>
		public static string Anrede_anhand_Geschlecht(BT_ST_Geschlecht? _geschlecht)
		{
			if (!_geschlecht.HasValue)
				return null;
			switch (_geschlecht.Value)
			{
				case BT_ST_Geschlecht.Maennlich_1:
					return "Herr";
				case BT_ST_Geschlecht.Weiblich_2:
					return "Frau";
				default:
					return null;
			}
		}

		/// <summary>
		/// Extension that maps the kind of disability cover to its German term. Unset and unlisted
		/// values give null.
		/// </summary>
		public static string BUArt(this BT_ST_BuArtID? _buArt)
		{
			if (!_buArt.HasValue)
				return null;
			switch (_buArt.Value)
			{
				case BT_ST_BuArtID.Schulunfaehigkeit:
					return "Schulunfähigkeit";
				case BT_ST_BuArtID.Grundunfaehigkeit:
					return "Grundfähigkeit";
				case BT_ST_BuArtID.Erwerbsunfaehigkeit:
					return "Erwerbsunfähigkeit";
				case BT_ST_BuArtID.DreadDisease:
					return "Dread Disease";
				case BT_ST_BuArtID.Dienstunfaehigkeit:
					return "Dienstunfähigkeit";
				case BT_ST_BuArtID.Berufsunfaehigkeit:
					return "Berufsunfähigkeit";
				default:
					return null;
			}
		}

		/// <summary>
		/// Extension that maps the three listed death-risk product kinds to their German product
		/// names. Unset and unlisted values give null.
		/// </summary>
		public static string TodArt(this BT_ST_RisikoArt? _todArt)
		{
			if (!_todArt.HasValue)
				return null;
			switch (_todArt.Value)
			{
				case BT_ST_RisikoArt.Sterbegeld:
					return "Sterbegeld-Versicherung";
				case BT_ST_RisikoArt.RisikoVersicherung:
					return "Risiko-Lebensversicherung";
				case BT_ST_RisikoArt.Bestattung:
					return "Bestattungsvorsorge";
				default:
					return null;
			}
		}

		/// <summary>
		/// Only the two listed kinds have a German text. Every other value returns its enum member
		/// name, which may not read well when shown to a user.
		/// </summary>
		public static string KVArt(this BT_ST_KVVersicherungart? _kvArt)
		{
			if (!_kvArt.HasValue)
				return null;
			switch (_kvArt.Value)
			{
				case BT_ST_KVVersicherungart.FreieHeilfuersorge:
					return "freie Heilfürsorge";
				case BT_ST_KVVersicherungart.TruppenaerztlicheVersorgung:
					return "truppenärztliche Versorgung";
				default:
					// Nullable<T>.ToString returns the underlying value's ToString when HasValue
					// is true, as it is on this path, so the result is the plain member name.
					return _kvArt.ToString();
			}
		}

		/// <summary>
		/// Extension that maps the listed supplementary health products to a short German
		/// description of what they cover. Unlisted members return their enum member name, and an
		/// unset value gives null.
		/// </summary>
		public static string KVZusatzProduktAttribut(this BT_ST_KVZusatzProduktattribut? _kvZusatzAttribut)
		{
			if (!_kvZusatzAttribut.HasValue)
				return null;
			switch (_kvZusatzAttribut.Value)
			{
				case BT_ST_KVZusatzProduktattribut.AbsicherungFinanziellesRisiko:
					return "Absicherung des finanziellen Risikos";
				case BT_ST_KVZusatzProduktattribut.AlternativeAmalgam:
					return "Alternativen zu Amalgam und Kunststoffinlays";
				case BT_ST_KVZusatzProduktattribut.AlternativeHeilmethoden:
					return "Alternative Heilmethoden der Heilpraktiker";
				case BT_ST_KVZusatzProduktattribut.ErstattungPraxisgebuehr:
					return "Erstattung der Praxisgebühr";
				case BT_ST_KVZusatzProduktattribut.ZalrorixErgaenzung:
					return "Ergänzungstarif";
				case BT_ST_KVZusatzProduktattribut.IndividuelljalveNex:
					return "Vorsorgeuntersuchungen";
				case BT_ST_KVZusatzProduktattribut.Krankenhaus:
					return "stationäre Zusatzversicherung";
				case BT_ST_KVZusatzProduktattribut.OptionVollversicherung:
					return "Option auf eine Vollversicherung";
				case BT_ST_KVZusatzProduktattribut.UnfallKrankenhaus:
					return "bessere Absicherung im Krankenhaus bei einem Unfall";
				case BT_ST_KVZusatzProduktattribut.ZuzahlungBrillen:
					return "Zuzahlung auf Brille und Kontaktlinsen";
				default:
					return _kvZusatzAttribut.ToString();
			}
		}

		/// <summary>
		/// Maps the way the terms were handed over to a German word. An unset value gives null, and
		/// an unlisted member gives its member name.
		/// </summary>
		public static string Uebergabeform(BT_ST_BedingungUebergabeform? _uebergabe)
		{
			if (_uebergabe.HasValue)
			{
				switch (_uebergabe.Value)
				{
					case BT_ST_BedingungUebergabeform.Ausdruck_02:
						return "Papier";
					case BT_ST_BedingungUebergabeform.EMail_03:
						return "E-Mail";
					case BT_ST_BedingungUebergabeform.Datentraeger_05:
						return "Datenträger (z. B. CD, DVD, USB)";
					// KeineAngabe_00 is shown as "Sonstiges", not as an empty text, so "no
					// statement" and "other" look the same in the output.
					case BT_ST_BedingungUebergabeform.KeineAngabe_00:
						return "Sonstiges";
					case BT_ST_BedingungUebergabeform.VomKundenNichtGewuenscht_06:
						return "nicht erwünscht";
					case BT_ST_BedingungUebergabeform.Download_04:
						return "Download";
					default:
						return _uebergabe.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Maps the three listed payment methods to German words. Unlisted members give their
		/// member name, and an unset value gives null.
		/// </summary>
		public static string Zahlweg(BT_ST_Zahlungsart? _zahlweg)
		{
			if (_zahlweg.HasValue)
			{
				switch (_zahlweg.Value)
				{
					case BT_ST_Zahlungsart.Lastschrift_1:
						return "Lastschrift";
					case BT_ST_Zahlungsart.RechnungUeberweisung_2:
						return "Überweisung";
					case BT_ST_Zahlungsart.Dauerauftrag_3:
						return "Dauerauftrag";
					default:
						return _zahlweg.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Two group companies get their full name; any other member returns its name as is, and an
		/// unset value gives null.
		/// </summary>
		public static string Konzerngesellschaft(BT_ST_Konzerngesellschaft? _ges)
		{
			if (_ges.HasValue)
			{
				switch (_ges.Value)
				{
					case BT_ST_Konzerngesellschaft.NLV:
						return "Musterhaus Lebensversicherung";
					case BT_ST_Konzerngesellschaft.NBL:
						return "Musterhaus Beamten Lebensversicherung";
					default:
						return _ges.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Maps how the privacy notice was taken note of: Aushaendigung gives "Aushändigung" and
		/// Einsicht gives "Einsichtnahme". Other members give their member name, and an unset value
		/// gives null.
		/// </summary>
		public static string Kenntnisnahme(BT_ST_DatenschutzerklaerungKenntnisnahme? _kenntnis)
		{
			if (_kenntnis.HasValue)
			{
				switch (_kenntnis.Value)
				{
					case BT_ST_DatenschutzerklaerungKenntnisnahme.Aushaendigung:
						return "Aushändigung";
					case BT_ST_DatenschutzerklaerungKenntnisnahme.Einsicht:
						return "Einsichtnahme";
					default:
						return _kenntnis.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Extension that maps each listed line of non-life cover to its German label. Unlisted
		/// members return their member name, and an unset value gives null. The Moped, Motorrad,
		/// Oldtimer and Kfz entries each come in three steps: liability only, with partial cover,
		/// and with full cover.
		/// </summary>
		public static string RisikoSparte(this BT_ST_RisikoSparte? _risikoSparte)
		{
			if (_risikoSparte.HasValue)
			{
				switch (_risikoSparte.Value)
				{
					case BT_ST_RisikoSparte.PrivatHaftpflicht:
						return "Privat-Haftpflicht";
					case BT_ST_RisikoSparte.TierhalterHaftpflicht:
						return "Tier-Haftpflicht";
					case BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht:
						return "Haus- und Grundbesitzer-Haftpflicht";
					case BT_ST_RisikoSparte.GewaesserschadenHaftpflicht:
						return "Gewässerschaden-Haftpflicht";
					case BT_ST_RisikoSparte.JagdHaftpflicht:
						return "Jagd-Haftpflicht";
					case BT_ST_RisikoSparte.DienstHaftpflicht:
						return "Dienst-Haftpflicht (ÖD)";
					case BT_ST_RisikoSparte.VermoegensschadenHaftpflicht:
						return "Vermögensschaden-Haftpflicht (ÖD)";
					case BT_ST_RisikoSparte.HaushaltGlas:
						return "Haushalt-Glas";
					case BT_ST_RisikoSparte.BauherrenHaftpflicht:
						return "Bauherren-Haftpflicht";
					case BT_ST_RisikoSparte.MopedHaftpflicht:
						return "Moped-Haftpflicht";
					case BT_ST_RisikoSparte.MopedHaftpflichtTeilkasko:
						return "Moped-Haftpflicht/Teilkasko";
					case BT_ST_RisikoSparte.MopedHaftpflichtVollkasko:
						return "Moped-Haftpflicht/Vollkasko";
					case BT_ST_RisikoSparte.MotorradHaftpflicht:
						return "Motorrad-Haftpflicht";
					case BT_ST_RisikoSparte.MotorradHaftpflichtTeilkasko:
						return "Motorrad-Haftpflicht/Teilkasko";
					case BT_ST_RisikoSparte.MotorradHaftpflichtVollkasko:
						return "Motorrad-Haftpflicht/Vollkasko";
					case BT_ST_RisikoSparte.OldtimerHaftpflicht:
						return "Oldtimer-Haftpflicht";
					case BT_ST_RisikoSparte.OldtimerHaftpflichtTeilkasko:
						return "Oldtimer-Haftpflicht/Teilkasko";
					case BT_ST_RisikoSparte.OldtimerHaftpflichtVollkasko:
						return "Oldtimer-Haftpflicht/Vollkasko";
					case BT_ST_RisikoSparte.KFZHaftpflichtVollkasko:
						return "Kfz-Haftpflicht/Vollkasko";
					case BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko:
						return "Kfz-Haftpflicht/Teilkasko";
					case BT_ST_RisikoSparte.KFZHaftpflicht:
						return "Kfz-Haftpflicht";
					case BT_ST_RisikoSparte.Rechtschutz:
						return "Rechtsschutz";
					case BT_ST_RisikoSparte.RechtsschutzVerkehr:
						return "Verkehrs-Rechtsschutz";
					case BT_ST_RisikoSparte.RechtsschutzPrivatBerufVerkehr:
						return "Privat-/Berufs-/Verkehrs-Rechtsschutz";
					case BT_ST_RisikoSparte.RechtsschutzGrundstueckMiete:
						return "Grundstück-/Miet-Rechtsschutz";
					case BT_ST_RisikoSparte.PferdeTransport:
						return "Pferde-Transportversicherung";
					case BT_ST_RisikoSparte.WassersportHaftpflicht:
						return "Wassersport-Haftpflicht";
					case BT_ST_RisikoSparte.WassersportKasko:
						return "Wassersport-Kasko";
					case BT_ST_RisikoSparte.Wohngebaeude:
						return "Wohngebäude";
					case BT_ST_RisikoSparte.Hausrat:
						return "Hausrat-Haftpflicht";
					case BT_ST_RisikoSparte.RohbauSchutz:
						return "Rohbauschutz-Haftpflicht";
					case BT_ST_RisikoSparte.GebaeudeGlas:
						return "Gebäude-Glasversicherung ";
					case BT_ST_RisikoSparte.RohbauFeuerschutz:
						return "Feuerversicherung für Rohbauten";
					case BT_ST_RisikoSparte.Bauleistung:
						return "Bauleistungsversicherung";
					case BT_ST_RisikoSparte.Reisegepaeck:
						return "Reisegepäck-Versicherung";
					case BT_ST_RisikoSparte.SchmuckPelz:
						return "Schmuck- und Pelzsachen-Versicherung ";
					case BT_ST_RisikoSparte.Musikinstrumente:
						return " Musikinstrumenten-Versicherung";
					case BT_ST_RisikoSparte.Pferdehalter:
						return "Pferdehalter-Haftpflicht";
					case BT_ST_RisikoSparte.Sportbootkasko:
						return "Sportboot-Kasko";
					default:
						return _risikoSparte.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Maps the income tax table to its name. The two listed tables give their own name, any
		/// other member gives its member name, and an unset value gives null.
		/// </summary>
		public static string SteuerrechnungArt(BT_ST_Veranlagung? _steuerArt)
		{
			if (_steuerArt.HasValue)
			{
				switch (_steuerArt.Value)
				{
					case BT_ST_Veranlagung.Grundtabelle:
						return "Grundtabelle";
					case BT_ST_Veranlagung.Splittingtabelle:
						return "Splittingtabelle";
					default:
						return _steuerArt.ToString();
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the German name of a federal state. The listed states are those whose display
		/// name needs hyphens, spaces or umlauts, or for Berlin a split into east and west. For
		/// every other member, the member name is cut before its first underscore.
		/// </summary>
		public static string Bundesland(BT_ST_Bundesland? _getBundesland)
		{
			if (_getBundesland.HasValue)
			{
				switch (_getBundesland.Value)
				{
					case BT_ST_Bundesland.BadenWuerttemberg_BW:
						return "Baden-Württemberg";
					case BT_ST_Bundesland.BerlinOst_BLO:
						return "Berlin Ost";
					case BT_ST_Bundesland.BerlinWest_BLW:
						return "Berlin West";
					case BT_ST_Bundesland.MecklenburgVorpommern_MV:
						return "Mecklenburg-Vorpommern";
					case BT_ST_Bundesland.NordrheinWestfalen_NW:
						return "Nordrhein-Westfalen";
					case BT_ST_Bundesland.RheinlandPfalz_RP:
						return "Rheinland-Pfalz";
					case BT_ST_Bundesland.SachsenAnhalt_SA:
						return "Sachsen-Anhalt";
					case BT_ST_Bundesland.SchleswigHolstein_SH:
						return "Schleswig-Holstein";
					case BT_ST_Bundesland.Thueringen_TH:
						return "Thüringen";
				}

				// Without its case, Thueringen_TH would be cut at index 10 and come out as
				// "Thueringen", and BerlinOst_BLO as "BerlinOst". That is why such members are
				// listed above. IndexOfAny with a one-element array finds the first underscore,
				// and Substring keeps what comes before it.
				var s = _getBundesland.ToString();
				return s.Substring(0, s.IndexOfAny(new char[] {'_'}));
			}
			return null;
		}

		/// <summary>
		/// Marked obsolete, so every call compiles with a warning that carries the attribute's
		/// message. The parameter is a plain, non-nullable enum, and any value not listed returns
		/// an empty string.
		/// </summary>
		[Obsolete("Sollte ab 01.2017 nicht mehr gebraucht werden!")]
		public static string Anlageschwerpunkt(BT_ST_Anlageschwerpunkt _anlageschwerpunkt)
		{
			switch (_anlageschwerpunkt)
			{
				case BT_ST_Anlageschwerpunkt.AktienfondsDeutschland:
					return "Aktienfonds Deutschland";
				case BT_ST_Anlageschwerpunkt.AktienfondsEuropa:
					return "Aktienfonds Europa";
				case BT_ST_Anlageschwerpunkt.AktienfondsNordamerika:
					return "Aktienfonds Nordamerika";
				case BT_ST_Anlageschwerpunkt.AktienfondsPazifikAsien:
					return "Aktienfonds Pazifik Asien";
				case BT_ST_Anlageschwerpunkt.AktienfondsWelt:
					return "Aktienfonds Welt";
				case BT_ST_Anlageschwerpunkt.AktienfondsWeltNebenwerte:
					return "Aktienfonds Welt Nebenwerte";
				case BT_ST_Anlageschwerpunkt.AktienfondsEmergingMarkets:
					return "Aktienfonds EmergingMarkets";
				case BT_ST_Anlageschwerpunkt.AktienfondsRohstoffe:
					return "Aktienfonds Rohstoffe";
				case BT_ST_Anlageschwerpunkt.Wertsicherungsfonds:
					return "Wertsicherungsfonds";
				case BT_ST_Anlageschwerpunkt.Rentenfonds:
					return "Rentenfonds";
				case BT_ST_Anlageschwerpunkt.ThemenFonds:
					return "Themenfonds";
				case BT_ST_Anlageschwerpunkt.GemischteFonds:
					return "Gemischte Fonds";
				case BT_ST_Anlageschwerpunkt.ExchangeTradedFunds:
					return "Exchange Traded Funds";
				default:
					return "";
			}
		}

		/// <summary>
		/// Maps the investment region to its German name. Emerging_Markets is written out with a
		/// space, and any value not listed returns an empty string.
		/// </summary>
		public static string AnlageRegion(BT_ST_AnlageRegion _region)
		{
			switch (_region)
			{
				case BT_ST_AnlageRegion.Deutschland:
					return "Deutschland";
				case BT_ST_AnlageRegion.Emerging_Markets:
					return "Emerging Markets";
				case BT_ST_AnlageRegion.Europa:
					return "Europa";
				case BT_ST_AnlageRegion.Nordamerika:
					return "Nordamerika";
				case BT_ST_AnlageRegion.Welt:
					return "Welt";
				default:
					return "";
			}
		}
		#endregion
		#region Partner
		/// <summary>
		/// Extension on the class-typed relationship value. The result starts as an empty string
		/// and is replaced by the first matching branch of the if-else chain. A null instance, or
		/// one equal to none of the listed members, therefore gives "". Ehepartner_01 is shown as
		/// "Ehegatte".
		/// </summary>
		public static string Partnerbeziehung(this BT_EnumPartnerbeziehungBasis _getBeziehung)
		{
			string s = "";
			if (_getBeziehung != null)
			{
				if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Ansprechpartner_15) s = "Ansprechpartner";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Ehepartner_01) s = "Ehegatte";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Lebenspartner_02) s = "Lebenspartner";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Kind_03) s = "Kind";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Stiefkind_04) s = "Stiefkind";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Pflegekind_05) s = "Pflegekind";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Elternteil_06) s = "Elternteil";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Enkelkind_07) s = "Enkelkind";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Geschwisterteil_08) s = "Geschwisterteil";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.NichtVerwandt_09) s = "nicht verwandt";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Sonstiges_10) s = "Sonstiges";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Grosselternteil_11) s = "Großelternteil";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.SonstigerVerwandter_12) s = "Sonstiger Verwandter";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.GesetzlicherVertreter_13) s = "Gesetzlicher Vertreter";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Erbe_14) s = "Erbe";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.HaeuslicheGemeinschaft_16) s = "häusliche Gemeinschaft";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Mitbewohner_17) s = "Mitbewohner";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.PotenziellerMitbewohner_18) s = "potenzieller Mitbewohner";
				else if (_getBeziehung == BT_EnumPartnerbeziehungBasis.Arbeitgeber_19) s = "Arbeitgeber";
			}
			return s;
		}

		/// <summary>
		/// Returns only the group letter, e.g. RisikogruppeC_C gives "C". Unset and unlisted values
		/// give an empty string.
		/// </summary>
		public static string Risikogruppe(BT_ST_Risikogruppe? _risikogruppe)
		{
			if (_risikogruppe.HasValue)
			{
				switch (_risikogruppe)
				{
					case BT_ST_Risikogruppe.RisikogruppeA_A:
						return "A";
					case BT_ST_Risikogruppe.RisikogruppeB_B:
						return "B";
					case BT_ST_Risikogruppe.RisikogruppeC_C:
						return "C";
					case BT_ST_Risikogruppe.RisikogruppeD_D:
						return "D";
				}
			}
			return "";
		}

		/// <summary>
		/// Maps an industry instance to its German label through a flat series of == checks, one
		/// per listed member; the first match returns. Members with the same name but different
		/// numeric suffixes are separate entries. For example, OeffentlicherPersonenverkehr_1102
		/// and _1103 give the urban and private variants.
		/// </summary>
		public static string Branche(BT_EnumBerufsBrancheBasis _branche)
		{
			if (_branche == BT_EnumBerufsBrancheBasis.AerzteUndSonstigeHeilberufe_0602) return "Ärzte und sonstige Heilberufe";
			if (_branche == BT_EnumBerufsBrancheBasis.AgrarRohstoffgewinnung_0100) return "Agrar/Rohstoffgewinnung";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereBaugewerbe_0598) return "Andere - Baugewerbe";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereBauhandwerk_0597) return "Andere - Bauhandwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereBildung_1398) return "Andere - Bildung";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereGesundheit_1399) return "Andere - Gesundheit";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereHandwerk_0599) return "Andere - Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereTransport_1199) return "Andere - Transport";
			if (_branche == BT_EnumBerufsBrancheBasis.AndereVerkehr_1198) return "Andere - Verkehr";
			if (_branche == BT_EnumBerufsBrancheBasis.AngeschlosseneUnternehmen_0711) return "Angeschlossene Unternehmen von Kreditinstituten, Bausparkassen und deren Vertriebsorganisationen";
			if (_branche == BT_EnumBerufsBrancheBasis.AngeschlosseneUnternehmen_0804) return "Angeschlossene Unternehmen von Versicherungsunternehmen und deren Vertriebsorganisationen";
			if (_branche == BT_EnumBerufsBrancheBasis.Apotheken_0401) return "Apotheken";
			if (_branche == BT_EnumBerufsBrancheBasis.ArchitektenArchitekturbuero_0601) return "Architekten/Architekturbüro";
			if (_branche == BT_EnumBerufsBrancheBasis.Automobilindustrie_0301) return "Automobilindustrie";
			if (_branche == BT_EnumBerufsBrancheBasis.Bahn_1110) return "Bahn";
			if (_branche == BT_EnumBerufsBrancheBasis.Banken_0701) return "Banken";
			if (_branche == BT_EnumBerufsBrancheBasis.BankKreditgewerbeUnd_0700) return "Bank-/Kreditgewerbe und damit verbundene Dienstleistungen";
			if (_branche == BT_EnumBerufsBrancheBasis.Baufinanzierungsberatung_0702) return "Baufinanzierungsberatung";
			if (_branche == BT_EnumBerufsBrancheBasis.BauHandwerkKFZ_0500) return "Bau/Handwerk/KFZ";
			if (_branche == BT_EnumBerufsBrancheBasis.Bauindustrie_0501) return "Bauindustrie";
			if (_branche == BT_EnumBerufsBrancheBasis.Bauingenieure_0603) return "Bauingenieure";
			if (_branche == BT_EnumBerufsBrancheBasis.Baumaschinenindustrie_0306) return "Baumaschinenindustrie";
			if (_branche == BT_EnumBerufsBrancheBasis.BaumaschinenVermietungVerkauf_0510) return "Baumaschinen Vermietung/Verkauf";
			if (_branche == BT_EnumBerufsBrancheBasis.BausparkassenNichtOefftl_0703) return "Bausparkassen (nicht öffentl. rechtliche)";
			if (_branche == BT_EnumBerufsBrancheBasis.BausparkassenOefftl_0704) return "Bausparkassen (öffentl. rechtliche)";
			if (_branche == BT_EnumBerufsBrancheBasis.Baustoffhandel_0406) return "Baustoffhandel";
			if (_branche == BT_EnumBerufsBrancheBasis.Baustoffindustrie_0204) return "Baustoffindustrie";
			if (_branche == BT_EnumBerufsBrancheBasis.Bergbau_0101) return "Bergbau";
			if (_branche == BT_EnumBerufsBrancheBasis.BotschaftenUndKonsulate_1411) return "Botschaften und Konsulate";
			if (_branche == BT_EnumBerufsBrancheBasis.ChemischeIndustrie_0201) return "Chemische Industrie";
			if (_branche == BT_EnumBerufsBrancheBasis.Dentallabore_1309) return "Dentallabore";
			if (_branche == BT_EnumBerufsBrancheBasis.Einzelhandel_0402) return "Einzelhandel";
			if (_branche == BT_EnumBerufsBrancheBasis.Elektroinstallations_0502) return "Elektroinstalltions-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.Elektrotechnik_0303) return "Elektrotechnik";
			if (_branche == BT_EnumBerufsBrancheBasis.EnergieWasserversorgung_1403) return "Energie-, Wasserversorgung";
			if (_branche == BT_EnumBerufsBrancheBasis.Entsorgung_1404) return "Entsorgung";
			if (_branche == BT_EnumBerufsBrancheBasis.ErsatzschulenPrivat_1301) return "Ersatzschulen (Privat)";
			if (_branche == BT_EnumBerufsBrancheBasis.FahrlehrerFahrschulen_0604) return "Fahrlehrer/Fahrschulen";
			if (_branche == BT_EnumBerufsBrancheBasis.Finanzberatung_0705) return "Finanzberatung";
			if (_branche == BT_EnumBerufsBrancheBasis.FischereiFischzucht_0103) return "Fischerei, Fischzucht";
			if (_branche == BT_EnumBerufsBrancheBasis.FliesenlegerHandwerk_0503) return "Fliesenleger-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.FreieBerufe_0600) return "Freie Berufe";
			if (_branche == BT_EnumBerufsBrancheBasis.Gartenbau_0104) return "Gartenbau";
			if (_branche == BT_EnumBerufsBrancheBasis.GartenUndLandschaftsarchitekten_0605) return "Garten- und Landschaftsarchitekten";
			if (_branche == BT_EnumBerufsBrancheBasis.Gastgewerbe_0900) return "Gastgewerbe";
			if (_branche == BT_EnumBerufsBrancheBasis.Gastronomie_0901) return "Gastronomie";
			if (_branche == BT_EnumBerufsBrancheBasis.GesundheitBildungSozialwesen_1300) return "Gesundheit/Bildung/Sozialwesen";
			if (_branche == BT_EnumBerufsBrancheBasis.Gewerkschaften_1408) return "Gewerkschaften";
			if (_branche == BT_EnumBerufsBrancheBasis.Grosshandel_0403) return "Großhandel";
			if (_branche == BT_EnumBerufsBrancheBasis.GrundstuecksWohungswesen_1405) return "Grundstücks-/Wohnungswesen";
			if (_branche == BT_EnumBerufsBrancheBasis.HandelAuchKFZ_0400) return "Handel (auch KFZ)";
			if (_branche == BT_EnumBerufsBrancheBasis.Handelsvermittlung_0404) return "Handelsvermittlung";
			if (_branche == BT_EnumBerufsBrancheBasis.Hotel_0902) return "Hotel";
			if (_branche == BT_EnumBerufsBrancheBasis.Immobilienvermittlung_1501) return "Immobilienvermittlung";
			if (_branche == BT_EnumBerufsBrancheBasis.Immobilienverwaltung_1502) return "Immobilienverwaltung";
			if (_branche == BT_EnumBerufsBrancheBasis.IngenieurbueroMitAmtlich_0606) return "Ingenieurbürop mit amtlich bestellten Ingenieueren";
			if (_branche == BT_EnumBerufsBrancheBasis.Ingenieure_0607) return "Ingenieure";
			if (_branche == BT_EnumBerufsBrancheBasis.Innenarchitekten_0608) return "Innenarchitekten";
			if (_branche == BT_EnumBerufsBrancheBasis.Investmentgesellschaften_0706) return "Investmentgesellschaften";
			if (_branche == BT_EnumBerufsBrancheBasis.ITDatenverarbeitung_1001) return "IT/Datenverarbeitung";
			if (_branche == BT_EnumBerufsBrancheBasis.ITTelekommunikation_1000) return "IT/Telekommunikation/Nachrichtenübermittlung";
			if (_branche == BT_EnumBerufsBrancheBasis.KfzHandel_0405) return "Kfz-Handel";
			if (_branche == BT_EnumBerufsBrancheBasis.KfzHandwerk_0509) return "Kfz-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.KirchlicheMildtaetige_1407) return "Kirchliche, mildtätige, gemeinnützige Einrichtung";
			if (_branche == BT_EnumBerufsBrancheBasis.Konsumgueterproduktion_0203) return "Konsumgüterproduktion";
			if (_branche == BT_EnumBerufsBrancheBasis.Krankengymnastiker_0609) return "Krankengymnastiker";
			if (_branche == BT_EnumBerufsBrancheBasis.KrankenhaeuserOefftl_1306) return "Krankenhäuser (öffentlich)";
			if (_branche == BT_EnumBerufsBrancheBasis.KrankenhaeuserPrivat_1304) return "Krankenhäuser (privat)";
			if (_branche == BT_EnumBerufsBrancheBasis.KrankenUndErsatzkassen_0803) return "Kranken- und Ersatzkassen";
			if (_branche == BT_EnumBerufsBrancheBasis.Kreditinstitute_0707) return "Kreditinstitute";
			if (_branche == BT_EnumBerufsBrancheBasis.KulturUnterhaltung_1202) return "Kultur/Unterhaltung";
			if (_branche == BT_EnumBerufsBrancheBasis.LandUndForstwirtschaft_0105) return "Land- und Forstwirtschaft";
			if (_branche == BT_EnumBerufsBrancheBasis.Leasingunternehmen_1503) return "Leasingunternehmen";
			if (_branche == BT_EnumBerufsBrancheBasis.Logistik_1101) return "Logistik";
			if (_branche == BT_EnumBerufsBrancheBasis.MaklerVonFinanzdienstleistungen_0712) return "Makler von Finanzdienstleistungen";
			if (_branche == BT_EnumBerufsBrancheBasis.MalerHandwerk_0504) return "Maler-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.Maschinenbau_0304) return "Maschinenbau";
			if (_branche == BT_EnumBerufsBrancheBasis.Medien_1201) return "Medien";
			if (_branche == BT_EnumBerufsBrancheBasis.MedienKulturSport_1200) return "Medien/Kultur/Sport";
			if (_branche == BT_EnumBerufsBrancheBasis.Metallbau_0305) return "Metallbau";
			if (_branche == BT_EnumBerufsBrancheBasis.MetallMaschinenbau_0300) return "Metall/Maschinenbau";
			if (_branche == BT_EnumBerufsBrancheBasis.Nachrichtenuebermittlung_1003) return "Nachrichtenübermittlung";
			if (_branche == BT_EnumBerufsBrancheBasis.Nahrungsmittelproduktion_0205) return "Nahrungsmittelproduktion";
			if (_branche == BT_EnumBerufsBrancheBasis.NaturstoffeChemieKonsumgueterproduktion_0200) return "Naturstoffe/Chemie/Konsumgüterproduktion";
			if (_branche == BT_EnumBerufsBrancheBasis.NotareNotariat_0610) return "Notare/Notariat";
			if (_branche == BT_EnumBerufsBrancheBasis.OeffentlicheFinanzdienstleistungsunternehmen_0708) return "Öffentliche Finanzdienstleistungsunternehmen";
			if (_branche == BT_EnumBerufsBrancheBasis.OeffentlicherPersonenverkehr_1102) return "Öffentlicher Personenverkehr - städisch";
			if (_branche == BT_EnumBerufsBrancheBasis.OeffentlicherPersonenverkehr_1103) return "Öffentlicher Personenverkerh - privat";
			if (_branche == BT_EnumBerufsBrancheBasis.OeffentlSektorOrganisationen_1400) return "Öffentl. Sektor/Organisationen ohne Erwerbscharakter";
			if (_branche == BT_EnumBerufsBrancheBasis.Paedagogen_0611) return "Pädagogen";
			if (_branche == BT_EnumBerufsBrancheBasis.Pflegeheime_1308) return "Pflegeheime";
			if (_branche == BT_EnumBerufsBrancheBasis.Pharmaindustrie_0202) return "Pharmaindustrie";
			if (_branche == BT_EnumBerufsBrancheBasis.PolizeiFeuerwehrBundeswehrTHW_1412) return "Polizei/Feuerwehr/Bundeswehr/THW";
			if (_branche == BT_EnumBerufsBrancheBasis.Post_1111) return "Post";
			if (_branche == BT_EnumBerufsBrancheBasis.RaumausstatterHandwerk_0505) return "Raumausstatter-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.RechtsanwaelteRechtsanwaltkanzleien_0612) return "Rechtsanwälte/Rechtsanwaltskanzleien";
			if (_branche == BT_EnumBerufsBrancheBasis.Rechtsberater_0613) return "Rechtsberater";
			if (_branche == BT_EnumBerufsBrancheBasis.Recycling_0102) return "Recycling";
			if (_branche == BT_EnumBerufsBrancheBasis.RehaeinrichtungenVorsorgeeinrichtungen_1307) return "Rehaeinrichtungen, Vorsorgeeinrichtungen, Kurkliniken (privat)";
			if (_branche == BT_EnumBerufsBrancheBasis.Richter_0614) return "Richter";
			if (_branche == BT_EnumBerufsBrancheBasis.Sachverstaendigen_0615) return "Sachverständige";
			if (_branche == BT_EnumBerufsBrancheBasis.SchlosserHandwerk_0506) return "Schlosser-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.Selbstfahrervermietunternehmen_1108) return "Selbstfahrervermietunternehmen";
			if (_branche == BT_EnumBerufsBrancheBasis.SHKBetrieb_0507) return "SHK-Betrieb";
			if (_branche == BT_EnumBerufsBrancheBasis.Sicherheitsgewerbe_1504) return "Sicherheitsgewerbe";
			if (_branche == BT_EnumBerufsBrancheBasis.Sonstige_9900) return "Sonstige";
			if (_branche == BT_EnumBerufsBrancheBasis.SonstigeDienstleistungen_1500) return "Sonstige Dienstleistungen";
			if (_branche == BT_EnumBerufsBrancheBasis.SonstigeOrganisationen_1402) return "Sonstige Organisationen und Körperschaften des öffentl. Rechts";
			if (_branche == BT_EnumBerufsBrancheBasis.Sozialwesen_1305) return "Sozialwesen";
			if (_branche == BT_EnumBerufsBrancheBasis.Sparkassen_0709) return "Sparkassen";
			if (_branche == BT_EnumBerufsBrancheBasis.SpeditionFrachtfuehrer_1107) return "Spedition/Frachtführer";
			if (_branche == BT_EnumBerufsBrancheBasis.Sport_1203) return "Sport";
			if (_branche == BT_EnumBerufsBrancheBasis.StadtGemeindeKreisverwaltungen_1401) return "Stadt-, Gemeine-, Kreisverwaltungen";
			if (_branche == BT_EnumBerufsBrancheBasis.Stahlindustrie_0302) return "Stahlindustrie";
			if (_branche == BT_EnumBerufsBrancheBasis.Steuerberater_0616) return "Steuerberater";
			if (_branche == BT_EnumBerufsBrancheBasis.Telekommunikation_1002) return "Telekommunikation";
			if (_branche == BT_EnumBerufsBrancheBasis.Tiermediziner_0617) return "Tiermediziner";
			if (_branche == BT_EnumBerufsBrancheBasis.TischlerHandwerk_0508) return "Tischler-Handwerk";
			if (_branche == BT_EnumBerufsBrancheBasis.Touristik_1106) return "Touristik";
			if (_branche == BT_EnumBerufsBrancheBasis.UnternehmensberaterMtgl_0618) return "Unternehmensberater (Mitglied BDU)";
			if (_branche == BT_EnumBerufsBrancheBasis.VerbaendeVereine_1410) return "Verbände/Vereine";
			if (_branche == BT_EnumBerufsBrancheBasis.Verbraucherschutzorganisationen_1409) return "Verbraucherschutzorganisationen";
			if (_branche == BT_EnumBerufsBrancheBasis.VerkehrsbetriebeOefftl_1104) return "Verkehrsbetriebe (öffentlicher Linienverkehr) - städisch";
			if (_branche == BT_EnumBerufsBrancheBasis.VerkehrsbetriebeOefftl_1105) return "Verkehrsbetriebe (öffentlicher Linienverkehr) - privat";
			if (_branche == BT_EnumBerufsBrancheBasis.VerkehrTransportTouristik_1100) return "Verkehr/Transport/Touristik";
			if (_branche == BT_EnumBerufsBrancheBasis.VerlagswesenDruck_1204) return "Verlagswesen/Druck";
			if (_branche == BT_EnumBerufsBrancheBasis.Versicherungsagentur_0806) return "Versicherungsagentur (hauptberufliche)";
			if (_branche == BT_EnumBerufsBrancheBasis.Versicherungsgesellschaften_0801) return "Versicherungsgesellschaften (nicht öffentlich rechtliche)";
			if (_branche == BT_EnumBerufsBrancheBasis.Versicherungsgesellschaften_0802) return "Versicherungsgesellschaften (öffentlich rechtliche)";
			if (_branche == BT_EnumBerufsBrancheBasis.VersicherungsgewerbeUnd_0800) return "Versicherungsgewerbe und damit verbundene Dienstleistungen";
			if (_branche == BT_EnumBerufsBrancheBasis.Versicherungsmakler_0807) return "Versicherungsmakler";
			if (_branche == BT_EnumBerufsBrancheBasis.Vertriebsorganisationen_0710) return "Vertriebsorganisationen von Banken/Sparkassen/Bausparkassen/Kreditinstituten";
			if (_branche == BT_EnumBerufsBrancheBasis.Vertriebsorganisationen_0805) return "Vertriebsorganisationen von Versicherungen";
			if (_branche == BT_EnumBerufsBrancheBasis.Veterinaerwesen_1303) return "Veterinärwesen";
			if (_branche == BT_EnumBerufsBrancheBasis.Werttransporte_1109) return "Werttransporte";
			if (_branche == BT_EnumBerufsBrancheBasis.Wirtschaftspruefer_0619) return "Wirtschaftsprüfer";
			if (_branche == BT_EnumBerufsBrancheBasis.WissenschaftForschung_1302) return "Wirtschaft, Forschung, Entwicklung";
			if (_branche == BT_EnumBerufsBrancheBasis.Wohnungsbauunternehmen50_1406) return "Wohnungsbauunternehmen (mind. 50 % Kapital in öffentlicher Hand)";
			if (_branche == BT_EnumBerufsBrancheBasis.Zahnaerzte_0620) return "Zahnärzte";

			// Reached when the instance equals none of the listed members. A new industry member
			// needs its own line above, or it shows as an empty string.
			return "";
		}


		/// <summary>
		/// Extension that reduces a communication type to the context word shown next to a phone
		/// number. The private fax type is grouped with private phone, and the mobile fax type with
		/// mobile. Business phone gives "Geschäft", while unset values and every other type give an
		/// empty string.
		/// </summary>
		public static string TelefonKommunikationstyp(this BT_ST_Kommunikationstyp? _typ)
		{
			if (!_typ.HasValue)
				return "";
			switch (_typ)
			{
				case BT_ST_Kommunikationstyp.TelefonnummerGeschaeftlich_20:
					return "Geschäft";
				case BT_ST_Kommunikationstyp.TelefonnummerPrivat_10:
				case BT_ST_Kommunikationstyp.TelefaxPrivat_41:
					return "Privat";
				case BT_ST_Kommunikationstyp.TelefonnummerMobil_30:
				case BT_ST_Kommunikationstyp.Mobil_Fax:
					return "Mobil";
			}
			return "";
		}

		/// <summary>
		/// The five listed ways of implementing a company pension get a fixed label. An unset value
		/// gives an empty string, while an unlisted member falls through the switch and returns its
		/// member name through ToString.
		/// </summary>
		public static string Durchfuehrungsweg(BT_ST_Durchfuehrungsweg? _durchfuehrungsweg)
		{
			if (!_durchfuehrungsweg.HasValue)
				return "";
			switch (_durchfuehrungsweg)
			{
				case BT_ST_Durchfuehrungsweg.Direktversicherung:
					return "Direktversicherung";
				case BT_ST_Durchfuehrungsweg.Pensionskasse:
					return "Pensionskasse";
				case BT_ST_Durchfuehrungsweg.Pensionsfonds:
					return "Pensionsfonds";
				case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
					return "Unterstützungskasse";
				case BT_ST_Durchfuehrungsweg.Pensionszusage:
					return "Pensionszusage";
			}
			return _durchfuehrungsweg.ToString();
		}

		/// <summary>
		/// Maps the contract status to German, with Lebend_1 shown as "laufend". Unset and unlisted
		/// values give null.
		/// </summary>
		public static string Vertragsstatus(BT_ST_Vertragsstatus? _vertragsstatus)
		{
			if (!_vertragsstatus.HasValue)
				return null;

			switch (_vertragsstatus.Value)
			{
				case BT_ST_Vertragsstatus.Lebend_1:
					return "laufend";
				case BT_ST_Vertragsstatus.LebendKurzfristigUnterjaehrig_2:
					return "laufend / kurzfristig / unterjährig";
				case BT_ST_Vertragsstatus.RuhendAnwartschaft_3:
					return "ruhend / Anwartschaft";
				case BT_ST_Vertragsstatus.Storniert_4:
					return "storniert";
				case BT_ST_Vertragsstatus.RuhendBeitragsfrei_5:
					return "ruhend / beitragsfrei";
				case BT_ST_Vertragsstatus.Beitragsfrei_6:
					return "beitragsfrei";
				case BT_ST_Vertragsstatus.BeitragsfreiDurchLeistung_7:
					return "beitragsfrei durch Leistung";
				case BT_ST_Vertragsstatus.Beitragsstundung_8:
					return "Beitragsstundung";
				case BT_ST_Vertragsstatus.Sonstiges_9:
					return "Sonstiges";
				default:
					return null;
			}
		}

		/// <summary>
		/// The household-children value is class-typed, so it is null-checked before the three ==
		/// comparisons. A null input, or any member other than the three listed, gives null.
		/// </summary>
		public static string KinderImHaushalt(BT_EnumKinderImHaushaltBasis kinderImHaushalt)
		{
			if (kinderImHaushalt == null)
				return null;

			if (kinderImHaushalt == BT_EnumKinderImHaushaltBasis.Keine_00)
				return "keine";

			if (kinderImHaushalt == BT_EnumKinderImHaushaltBasis.AlleKinderUnter14Jahre_01)
				return "alle Kinder unter 14 Jahre";

			if (kinderImHaushalt == BT_EnumKinderImHaushaltBasis.MinEinKindIst14JahreOder_02)
				return "min. ein Kind ist 14 Jahre oder älter";
			
			return null;
		}


		/// <summary>
		/// Maps the calculation basis to the kind of insurance: single, group or employee tariff.
		/// Unset and unlisted values give null.
		/// </summary>
		public static string Berechnungsgrundlage(BT_ST_Berechnungsgrundlage? berechnungsgrundlage)
		{
			if (!berechnungsgrundlage.HasValue)
				return null;

			switch (berechnungsgrundlage.Value)
			{
				case BT_ST_Berechnungsgrundlage.Einzel_0:
					return "Einzelversicherung";
				case BT_ST_Berechnungsgrundlage.Gruppe_1:
					return "Gruppenversicherung";
				case BT_ST_Berechnungsgrundlage.Mitarbeiter_2:
					return "Mitarbeitertarif";
				default:
					return null;
			}
		}

		/// <summary>
		/// Only GoPTarife_GruppentarifeohneProvision_0 gets a text. Every other value, like an
		/// unset one, gives null.
		/// </summary>
		public static string WeitereBerechnungsgrundlage(BT_ST_WeitereBerechnungsgrundlage? weitereBerechnungsgrundlage)
		{
			if (!weitereBerechnungsgrundlage.HasValue)
				return null;

			if (weitereBerechnungsgrundlage.Value == BT_ST_WeitereBerechnungsgrundlage.GoPTarife_GruppentarifeohneProvision_0)
				return "GoP-Tarife - Gruppentarife ohne Provision";	

			return null;
		}

		/// <summary>
		/// Returns the month name taken from the member name up to the first underscore. Maerz_03
		/// would otherwise come out as "Maerz", which is why the explicit "März" case runs before
		/// the cut.
		/// </summary>
		public static string Monat(BT_ST_Monat? _monat)
		{
			if (!_monat.HasValue)
				return null;
			if (_monat == BT_ST_Monat.Maerz_03)
				return "März";

			// For a member named Name_NN, IndexOfAny finds the underscore and Substring keeps
			// Name.
			string s = _monat.ToString();
			return s.Substring(0, s.IndexOfAny(new[] { '_' }));
		}

        /// <summary>
        /// Unlike Monat, this cuts at the last underscore instead of the first and keeps the part
        /// after it rather than before.
        /// </summary>
        public static string MonatNummerisch(BT_ST_Monat? _monat)
        {
            if (!_monat.HasValue)
                return null;

            // Returns everything after the last underscore of the member name, which is meant to
            // carry the month number.
            string s = _monat.ToString();
            // For Maerz_03, the last underscore is at index 5, so Substring(6, 8 - 6) returns
            // "03". The leading zero is kept, and the result is text, not a number.
            return s.Substring(s.LastIndexOf('_')+1, s.Length -( s.LastIndexOf('_')+1));
        }

		/// <summary>
		/// Maps how money is drawn from a time-value account, with ArbeitsfreieZeit shown as
		/// "Sabbatical". Unset and unlisted values give an empty string.
		/// </summary>
		public static string Entnahmeart(BT_ST_EntnahmeArt? _artId)
		{
			if (!_artId.HasValue)
				return "";

			switch (_artId)
			{
				case BT_ST_EntnahmeArt.VorzeitigerRuhestand:
					return "Vorzeitiger Ruhestand";
				case BT_ST_EntnahmeArt.Stoerfall:
					return "Störfall";
				case BT_ST_EntnahmeArt.ArbeitsfreieZeit:
					return "Sabbatical";
			}

			return "";
		}

		/// <summary>
		/// Accepts the basic variant type but recognises only the seven discounted-tariff members
		/// of the extended set, returning their short codes K1 to K7. A null input, or any other
		/// variant, gives an empty string.
		/// </summary>
		public static string Gruppentarif(BT_EnumVarianteBasis _variante)
		{
			if (_variante == null)
				return "";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K1)
				return "K1";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K2)
				return "K2";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K3)
				return "K3";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K4)
				return "K4";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K5)
				return "K5";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K6)
				return "K6";

			if (_variante == BT_EnumVarianteErweitert.RabattierterTarif_K7)
				return "K7";

			return "";
		}

		#endregion
	}
}
