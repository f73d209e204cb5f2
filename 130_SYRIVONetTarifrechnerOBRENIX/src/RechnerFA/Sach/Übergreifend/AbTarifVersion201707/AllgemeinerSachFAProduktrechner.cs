/*
 * Shared base for the household FA calculators, giving steps that a subclass chains into its own
 * calculation. InitialisiereProduktBerechnung prepares the premium-table keys with group and
 * subgroup 0. Each later step reads letztesZwischenergebnis, replaces it and logs it in rechenWeg,
 * so the order in which the subclass calls them sets the result.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.DM.Bipro.Datentypen;


namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Übergreifend.AbTarifVersion201707
{
	abstract class AllgemeinerSachFAProduktrechner : AllgemeinerFAProduktrechner
	{
		protected DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
		protected BiPROZugriffProduktHausrat hausratZugriff;
		protected Zwischenergebnis letztesZwischenergebnis;
		protected AllgemeineRechenfunktionen rechenfunktionen;


		public AllgemeinerSachFAProduktrechner(BiPROZugriffProdukt produktDaten)
			: base(produktDaten)
		{
			hausratZugriff = new BiPROZugriffProduktHausrat(produktDaten);
		}


		/// <summary>
		/// Adds all chosen discounts into one percentage and applies it once rather than one after
		/// another. Table values are per mille and divided by 10: for example, rates of -50 and -30
		/// become -5 and -3 percent, giving a single -8 percent step.
		/// </summary>
		protected void BerechneAdditiveNachlässe()
		{
			decimal gesamtNachlassInProzent = 0;
						
			if (SollBerechnetWerden(hausratZugriff.GetKombinachlass()))
			{
				decimal nachlassInProzent = rechenfunktionen.LesePromillesatzKombinachlassFA(datenFürBeitragstabellenZugriff) / 10m;
                // Each percentage is also written back to the product data, whether or not the
                // total is applied below.
                hausratZugriff.SetKombinachlassInProzent(nachlassInProzent);
				gesamtNachlassInProzent += nachlassInProzent;
			}
            if (SollBerechnetWerden(hausratZugriff.GetStarterbonus()))
            {
                decimal nachlassInProzent = rechenfunktionen.LesePromillesatzStarternachlassFA(datenFürBeitragstabellenZugriff) / 10m;
                hausratZugriff.SetStarternachlassInProzent(nachlassInProzent);
                gesamtNachlassInProzent += nachlassInProzent;
            }
            if (SollBerechnetWerden(hausratZugriff.GetTreuenachlass()))
            {
                decimal nachlassInProzent = rechenfunktionen.LesePromillesatzTreuenachlassFA(datenFürBeitragstabellenZugriff) / 10m;
                hausratZugriff.SetTreuenachlassInProzent(nachlassInProzent);
                gesamtNachlassInProzent += nachlassInProzent;
            }
            if (SollBerechnetWerden(hausratZugriff.GetProvisionsverzicht()))
            {
                decimal nachlassInProzent = rechenfunktionen.LesePromillesatzProvisionsverzichtFA(datenFürBeitragstabellenZugriff) / 10m;
                hausratZugriff.SetProvisionsverzichtInProzent(nachlassInProzent);
                gesamtNachlassInProzent += nachlassInProzent;
            }

			// Only a negative total changes the premium. A total of zero or more skips both the
			// step and the total in euros.
			if (gesamtNachlassInProzent < 0)
			{
				letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneAdditivenGesamtZuAbschlag(letztesZwischenergebnis.Ergebnis, gesamtNachlassInProzent, ERundungsart.KaufmännischAufZweiStellenRunden);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
				Produktdaten.SetGesamtnachlassInEuro(letztesZwischenergebnis.ÄnderungInEuro, gesamtNachlassInProzent);
			}
		}


		/// <summary>
		/// The duration must exist. Only a duration of exactly 3 earns this discount; any other
		/// duration leaves the result unchanged.
		/// </summary>
		protected void BerechneDauernachlass()
		{
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(hausratZugriff.GetDauer(), AllgemeineMeldungstexte.Dauer);
			
			if (hausratZugriff.GetDauer() == 3)
			{
				letztesZwischenergebnis = rechenfunktionen.BerechneDauernachlass(letztesZwischenergebnis.Ergebnis, datenFürBeitragstabellenZugriff, ERundungsart.KaufmännischAufZweiStellenRunden);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
			}		
		}


		/// <summary>
		/// Converts the running amount using the monthly payment mode, rounded to two places.
		/// </summary>
		protected void BerechneMonatsnettobeitrag()
		{
			letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneBeitragNachZahlweise(letztesZwischenergebnis.Ergebnis, BT_ST_Zahlungsweise.Monatlich_8, ERundungsart.KaufmännischAufZweiStellenRunden);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
		}


		protected void BerechneStückprovision()
		{
			letztesZwischenergebnis = rechenfunktionen.BerechneStückprovisionFA(letztesZwischenergebnis.Ergebnis, datenFürBeitragstabellenZugriff);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
		}


		/// <summary>
		/// Adds insurance tax using the product's Versicherungsteuer_1 rate, rounded to two places.
		/// </summary>
		protected void BerechneVersicherungssteuer()
		{			
			letztesZwischenergebnis = AllgemeineRechenfunktionen.BerechneVersicherungssteuer(letztesZwischenergebnis.Ergebnis, Produktdaten.GetSteuersatz(BT_ST_Steuerart.Versicherungsteuer_1).Value, ERundungsart.KaufmännischAufZweiStellenRunden);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
		}

	
		/// <summary>
		/// Adds the surcharge only when that option is chosen, and leaves it unrounded.
		/// </summary>
		protected void BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeit()
		{
			if (SollBerechnetWerden(hausratZugriff.GetBeitragsbefreiungBeiArbeitslosigkeit()))
			{
				letztesZwischenergebnis = rechenfunktionen.BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeitFA(letztesZwischenergebnis.Ergebnis, datenFürBeitragstabellenZugriff, ERundungsart.NichtRunden);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenergebnis);
			}
		}


		/// <summary>
		/// Must run before any other step, because it creates rechenWeg and the table keys that the
		/// steps read; the household tables use group and subgroup 0.
		/// </summary>
		protected void InitialisiereProduktBerechnung()
		{
			AllgemeinesFAPrüfungsmodul.PrüfeAllgemeineStandardEingangsgrößen(hausratZugriff);
			rechenWeg = new Rechenweg();
			rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();
			IBeitragssetFabrik beitragssetFabrik = new Rechner.Sach.BeitragsSetFabrik(hausratZugriff);
			datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);
			datenFürBeitragstabellenZugriff.Untergruppe = 0;
			datenFürBeitragstabellenZugriff.Gruppe = 0;
		}
	}
}
