/*
 * Chooses and builds the legal-protection FA product calculator for a BiPRO product.
 * ErstelleTarifrechner checks the input and the tariff year, reads six product flags through a
 * BiPROZugriffProduktRechtsSchutz wrapper, and passes the year to the private method for the first
 * flag that is set. Each private method maps the year to a concrete Produktrechner and throws a
 * prepared error for any other year. The class keeps no state between calls.
 */
using System;

using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.DM.Zendelio.Tarifierung;


namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz
{
	class RechtsSchutzFAProduktrechnerFabrik: IProduktrechnerFabrik
	{
		/// <summary>
		/// Builds a new calculator on every call; the raw product data, not the wrapper, goes to
		/// the chosen calculator's constructor.
		/// </summary>
		public IProduktrechner ErstelleTarifrechner(BiPROZugriffProdukt produktdaten)
		{
			if (produktdaten == null)
			{
				throw new ArgumentNullException("produktdaten");
			}

			BiPROZugriffProduktRechtsSchutz rechtsSchutzProduktsDaten = new BiPROZugriffProduktRechtsSchutz(produktdaten);
			// The existence check on the tariff year guards the .Value read on the next line.
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
			int tarifJahr = produktdaten.GetTarifjahr().Value;

			// All six flags are read up front, but only the first true one in the chain below is
			// used.
			bool istPrivatAb50FAVorhanden = rechtsSchutzProduktsDaten.GetIstPrivatRechtsschutzAb50FAVorhanden();
			bool istPrivatBerufOhneVerkehrFAVorhanden = rechtsSchutzProduktsDaten.GetIstPrivatBerufsRechtsschutzFAVorhanden();
			bool istPrivatBerufMitVerkehrFAVorhanden = rechtsSchutzProduktsDaten.GetIstPrivatBerufsVerkehrsRechtsschutzFAVorhanden();
			bool istFamilieVerkehrsRechtsSchutzFAVorhanden = rechtsSchutzProduktsDaten.GetIstFamilieVerkehrsRechtsschutzFAVorhanden();
			bool istInternetRechtsSchutzFAVorhanden = rechtsSchutzProduktsDaten.GetIstInternetRechtsSchutzFAVorhanden();
			bool istVierPfotenRechtsSchutzFAVorhanden = rechtsSchutzProduktsDaten.GetIstVierPfotenRechtsSchutzFAVorhanden();

			// The chain sets a priority: if several flags are set, the earlier branch wins. For
			// example, with PrivatAb50 and Internet both true, the PrivatAb50 calculator is
			// returned and Internet is ignored.
			if (istPrivatAb50FAVorhanden)
			{
				return ErstelleProduktRechnerPrivatAb50RechtsSchutzFA(tarifJahr, produktdaten);
			}
			else if (istPrivatBerufOhneVerkehrFAVorhanden)
			{
				return ErstelleProduktRechnerPrivatBerufRechtsSchutzFA(tarifJahr, produktdaten);
			}
			else if (istPrivatBerufMitVerkehrFAVorhanden)
			{
				return ErstelleProduktRechnerPrivatBerufVerkehrRechtsSchutzFA(tarifJahr, produktdaten);
			}
			else if (istFamilieVerkehrsRechtsSchutzFAVorhanden)
			{
				return ErstelleProduktRechnerVerkehrsRechtsSchutzFürFamilieFA(tarifJahr, produktdaten);
			}
			else if (istInternetRechtsSchutzFAVorhanden)
			{
				return ErstelleProduktRechnerInternetRechtsSchutzFA(tarifJahr, produktdaten);
			}
			else if (istVierPfotenRechtsSchutzFAVorhanden)
			{
				return ErstelleProduktRechnerVierPfotenRechtsSchutzFA(tarifJahr, produktdaten);
			}
			else
			{
				// Reached only when none of the six flags is set.
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.KeinProduktFürLeistungsarBereichUndArt);
			}
		}

		/// <summary>
		/// Maps the tariff year to the four-paws calculator. The two supported years, 201601 and
		/// 201701, both build the TarifVersion201601 class, so any further year needs its own case
		/// here even if it reuses that class.
		/// </summary>
		private static IProduktrechner ErstelleProduktRechnerVierPfotenRechtsSchutzFA(int tarifJahr, BiPROZugriffProdukt produktDaten)
		{
			switch (tarifJahr)
			{
				case 201601:
					return new VierPfotenRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);
				case 201701:
					return new VierPfotenRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);

				default:
					// Any other year throws. The argument array carries the year, the default
					// value of BT_ST_WeitereSparte and a product text for the message.
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, new Object[] { tarifJahr, default(BT_ST_WeitereSparte), RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatRechtsschutzAb50 });
			}
		}
		

		/// <summary>
		/// Uses the same pattern for the internet product: 201601 and 201701 both give the
		/// TarifVersion201601 calculator.
		/// </summary>
		private static IProduktrechner ErstelleProduktRechnerInternetRechtsSchutzFA(int tarifJahr, BiPROZugriffProdukt produktDaten)
		{
			switch (tarifJahr)
			{
				case 201601:
					return new InternetRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);
				case 201701:
					return new InternetRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);

				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, new Object[] { tarifJahr, default(BT_ST_WeitereSparte), RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatRechtsschutzAb50 });
			}
		}


		/// <summary>
		/// Year mapping for PrivatAb50. Like its siblings, it is static and depends only on its
		/// arguments.
		/// </summary>
		private static IProduktrechner ErstelleProduktRechnerPrivatAb50RechtsSchutzFA(int tarifJahr, BiPROZugriffProdukt produktDaten)
		{
			switch (tarifJahr)
			{
				case 201601:
					return new PrivatRechtsSchutzAb50.TarifVersion201601.Produktrechner(produktDaten);
				case 201701:
					return new PrivatRechtsSchutzAb50.TarifVersion201601.Produktrechner(produktDaten);
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, new Object[] { tarifJahr, default(BT_ST_WeitereSparte), RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatRechtsschutzAb50 });
			}
		}
		

		/// <summary>
		/// Year mapping for the private and professional product without traffic cover; its error
		/// text names that product.
		/// </summary>
		private static IProduktrechner ErstelleProduktRechnerPrivatBerufRechtsSchutzFA(int tarifJahr, BiPROZugriffProdukt produktDaten)
		{
			switch (tarifJahr)
			{
				case 201601:
					return new PrivatBerufsRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);
				case 201701:
					return new PrivatBerufsRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);

				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, new Object[] { tarifJahr, default(BT_ST_WeitereSparte), RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatBerufsRS });
			}

		}


		/// <summary>
		/// Year mapping for the private and professional product with traffic cover, the third
		/// branch of the priority chain.
		/// </summary>
		private static IProduktrechner ErstelleProduktRechnerPrivatBerufVerkehrRechtsSchutzFA(int tarifJahr, BiPROZugriffProdukt produktDaten)
		{
			switch (tarifJahr)
			{
				case 201601:
					return new PrivatBerufsVerkehrsRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);
				case 201701:
					return new PrivatBerufsVerkehrsRechtsSchutz.TarifVersion201601.Produktrechner(produktDaten);

				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, new Object[] { tarifJahr, default(BT_ST_WeitereSparte), RechtsSchutzSpezifischeMeldungsTexte.ProduktPrivatBerufVerkehrRS });
			}
		}


		/// <summary>
		/// Year mapping for the family traffic product, the fourth branch of the priority chain.
		/// </summary>
		private static IProduktrechner ErstelleProduktRechnerVerkehrsRechtsSchutzFürFamilieFA(int tarifJahr, BiPROZugriffProdukt produktDaten)
		{
			switch (tarifJahr)
			{
				case 201601:
					return new VerkehrsRechtsSchutzFürDieFamilie.TarifVersion201601.Produktrechner(produktDaten);
				case 201701:
					return new VerkehrsRechtsSchutzFürDieFamilie.TarifVersion201601.Produktrechner(produktDaten);
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinTarifrechnerFürTarifversion, new Object[] { tarifJahr, default(BT_ST_WeitereSparte), RechtsSchutzSpezifischeMeldungsTexte.ProduktVerkehrsRSFürFamilie });
			}
		}
	}
}
