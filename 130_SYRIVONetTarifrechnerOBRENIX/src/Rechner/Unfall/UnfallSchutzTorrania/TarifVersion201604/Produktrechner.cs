/*
 * Calculates premiums for a Torrania accident product. BerechneProdukt fixes the order of work.
 * InitialisiereBerechnung validates the product fields, picks the premium set and resets all
 * per-run state. Each cover is then priced inside a using block that owns the rechenfunktionen
 * object, the persons are summed, and the monthly result is spread across payment modes. For each
 * cover, BerechneTorraniaDeckung sets group and subgroup, builds the element ID factory, computes
 * one unrounded step, attaches it to the person and records a rounded net premium and a per-person
 * total.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Unfall;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.Übergreifend.AbTarifVersion201303;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Unfall.UnfallSchutzTorrania.TarifVersion201604
{
	internal class Produktrechner : AllgemeinerUnfallrechner
	{
		#region Konstruktoren

		public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
		{
		}

		#endregion

		#region Überschriebene abstrakte Methoden

		public override void BerechneProdukt()
		{
			// This call must come first, because it creates the dictionaries and the
			// letztesZwischenergebnis that the cover steps write into.
			InitialisiereBerechnung();
			// rechenfunktionen is disposed when this block ends, so every step that prices a cover
			// has to run inside it.
			using ( rechenfunktionen = new UnfallspezifischeRechenfunktionen() )
			{
				ErmittleDeckungsBeiträge();
				SummierePersonen();
                // This method reads letztesZwischenergebnis at the moment it is called, so its
                // place after SummierePersonen decides which result gets spread across payment
                // modes.
                BerechneBruttoBeiträgeNachZahlweisen();
                SchließeBerechnungAb();
			}
		}

		#endregion

        #region Überschriebene Methoden

        /// <summary>
        /// UntergruppenFabrik resolves here to the Torrania class in this namespace, not to the one
        /// from the imported Übergreifend namespace. Types of the enclosing namespace take
        /// precedence over using directives. The presence-check message is formatted with the
        /// cover's name.
        /// </summary>
        internal override DatenFürBeitragstabellenzugriff ErstelleZugriffsdatenFürVersichertePerson(BiPROZugriffDeckungUnfall deckungsZugriff)
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(deckungsZugriff.GetVersichertePerson(),
                                                             String.Format(AllgemeinesPrüfungsModul.Kultur, UnfallspezifischeMeldungstexte.VersichertePerson, deckungsZugriff.GetBezeichnung()));
            // Torrania persons use the fixed FreieWerteUnfall group and a subgroup taken only from
            // the danger class.
            return ErstelleZugriffsdatenAnhandVonFabriken(new FreieWerteFabrik((int) UnfallspezifischeElementIds.FreieWerteUnfall),
                                                          new UntergruppenFabrik(deckungsZugriff.GetVersichertePerson(), zugriffUnfallProdukt));
        }
        protected void BerechneBruttoBeiträgeNachZahlweisen()
        {
            // The amounts per payment mode are derived from the monthly amount without rounding.
            // Each amount is rounded only once, with the default rounding mode, when it is stored
            // on the product below.
            Dictionary<BT_ST_Zahlungsweise, decimal> beiträgePerZahlweise = AllgemeineRechenfunktionen.BerechneBeiträgeNachZahlweiseAufBasisMonatsbeitrag(letztesZwischenergebnis.Ergebnis, ERundungsart.NichtRunden);
            BT_ST_Zahlungsweise[] keys = new BT_ST_Zahlungsweise[beiträgePerZahlweise.Keys.Count]; //Array zum iterieren ohne modified expections
            beiträgePerZahlweise.Keys.CopyTo(keys, 0);
            foreach (BT_ST_Zahlungsweise zahlungsweise in keys)
            {
                Produktdaten.SetBruttoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(beiträgePerZahlweise[zahlungsweise], default(ERundungsart)), zahlungsweise);
            }
        }
        /// <summary>
        /// Intermediate steps stay unrounded, so rounding happens only where a value is written out
        /// as a premium.
        /// </summary>
        protected override ERundungsart GetRundungsartFürElementareRechenschritte()
        {
            return ERundungsart.NichtRunden;
        }
		protected void SchließeDeckungsberechnungAb(BiPROZugriffDeckungUnfall deckungsZugriff)
		{
			//Der Beitrag für die Deckung wird als Nettobeitrag gesetzt, weil die Rundung schon im jeweiligen Rechner stattfand und kein Zahlungsweisezuschlag hinzugerechnet wird.
            deckungsZugriff.SetNettoBeitrag(StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenergebnis.Ergebnis, default(ERundungsart)), BT_ST_Zahlungsweise.Jaehrlich_1);

			//Statistische Zwecke
			if ( !aktuelleSummeFürVersichertePersonen.ContainsKey(deckungsZugriff.GetIdDesVersichertenObjektes()) )
			{
				// Seeding the entry with zero lets the += below add to an entry that already
				// exists. Several covers for the same insured object add up; for example, 3.10 and
				// 4.20 give 7.30.
				aktuelleSummeFürVersichertePersonen.Add(deckungsZugriff.GetIdDesVersichertenObjektes(), 0.0M);
			}
			aktuelleSummeFürVersichertePersonen[deckungsZugriff.GetIdDesVersichertenObjektes()] += letztesZwischenergebnis.Ergebnis;
		}

		protected override void SetzeBerechenbareSchritteInRechenvektor()
		{
			//Reines Produkt ohne Rechenvektoren
		}
        #endregion

        #region Private Methoden

		private void BerechneTorraniaDeckung(BiPROZugriffDeckungUnfall deckungsZugriff)
		{
			SetzeGruppeUndUntergruppe(deckungsZugriff);
			// This is the ElementIdFabrik from this namespace. Its BestimmeElementId throws for
			// cover types other than Torrania Basis and Comfort.
			elementIdFabrik = new ElementIdFabrik(deckungsZugriff);
			// The result stays unrounded. SchließeDeckungsberechnungAb rounds it for the net
			// premium but adds the unrounded value to the person total.
			letztesZwischenergebnis = rechenfunktionen.BerechneTorraniaDeckung(elementIdFabrik, datenFürBeitragstabellenzugriff, ERundungsart.NichtRunden);
			FügeLetztenRechenschrittZuPersonHinzu(deckungsZugriff.GetIdDerVersichertenPerson());
			SchließeDeckungsberechnungAb(deckungsZugriff);
		}

		/// <summary>
		/// Only Torrania Basis and Comfort covers are allowed. Any other cover aborts the whole
		/// product with an error.
		/// </summary>
		private void ErmittleDeckungsBeiträge()
		{
			foreach ( BiPROZugriffDeckungUnfall deckungsZugriff in zugriffUnfallProdukt.GetAlleDeckungen() )
			{
				// Mandatory fields are checked before the type test, so a cover with missing data
				// fails even if its type would be rejected anyway.
				PrüfeDeckungsDatenAufPflichtfelder(deckungsZugriff);

				if ( deckungsZugriff.IstTorraniaBasis() )
				{
					BerechneTorraniaDeckung(deckungsZugriff);
					continue;
				}
				if ( deckungsZugriff.IstTorraniaComfort() )
				{
					BerechneTorraniaDeckung(deckungsZugriff);
					continue;
				}

				// A cover of any other type stops the loop and the whole BerechneProdukt run.
				// Covers handled before it may already carry a net premium.
				throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(UnfallspezifischeMeldungstexte.DeckungNichtVerfügbar, deckungsZugriff.GetDeckungsArt().Wert,
				                                                     zugriffUnfallProdukt.GetSparte(), zugriffUnfallProdukt.GetPaket().Wert);
			}
		}
        private void InitialisiereBerechnung()
        {
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetKonzerngesellschaft(),
                                                             AllgemeineMeldungstexte.Konzerngesellschaft);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetZahlweise(), AllgemeineMeldungstexte.Zahlweise);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetTarifjahr(), AllgemeineMeldungstexte.Tarifjahr);
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetTarifvariante(), AllgemeineMeldungstexte.Tarifvariante);
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(zugriffUnfallProdukt.GetTarifgeneration(), AllgemeineMeldungstexte.Tarifgeneration);

            // This is the BeitragssetFabrik from the imported Übergreifend namespace. For a
            // Torrania package it returns the Torrania set, unless one of that factory's earlier
            // rules applies first.
            IBeitragssetFabrik beitragssetFabrik = new BeitragssetFabrik(zugriffUnfallProdukt);
			beitragsSet = beitragssetFabrik.BestimmeBeitragsSet();

			übergreifenderRechenweg = new Rechenweg();			
			übergreifenderRechenweg.Bezeichnung = zugriffUnfallProdukt.GetBezeichnung();

			letztesZwischenergebnis = new Zwischenergebnis
				                          {
					                          Typ = EZwischenergebnistyp.Überschrift, 
                                              Text = UnfallspezifischeMeldungstexte.ZwischenergebnisÜberschriftProduktberechnung
				                          };
			übergreifenderRechenweg.FügeRechenschrittHinzu(letztesZwischenergebnis);

			// These collections are recreated on each call, so a repeated BerechneProdukt does not
			// carry totals or calculation paths over from a previous run.
			aktuelleSummeFürVersichertePersonen = new Dictionary<string, decimal>();
			rechenwegeFürVersichertePersonen = new Dictionary<string, Rechenweg>();
			zugriffsDatenDerVersichertenPersonen = new Dictionary<string, DatenFürBeitragstabellenzugriff>();

			aktuelleZwischenSumme = 0.0M;
        }
		#endregion
	}
}
