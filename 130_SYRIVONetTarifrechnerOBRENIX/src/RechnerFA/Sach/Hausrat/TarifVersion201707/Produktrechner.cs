/*
 * Computes the household contents premium for this tariff version as a chain of steps. Each step
 * takes the running result from letztesZwischenergebnis, replaces it, and in most cases also
 * records it in rechenWeg. BerechneProdukt sets the order: input checks and table setup, base
 * contributions with their factors, optional extras, then surcharge, discounts, tax and gross
 * premiums per payment mode. The extras also write a monthly gross contribution back into the
 * product data through hausratZugriff.
 */
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz.SQLServer;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Sach.Hausrat;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Übergreifend.AbTarifVersion201707;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Sach.Hausrat.TarifVersion201707
{
	class Produktrechner : AllgemeinerSachFAProduktrechner
	{
		/// <summary>
		/// Typed view of the inherited rechenfunktionen. The as cast yields null for any other
		/// type. It is assigned only inside BerechneProdukt.
		/// </summary>
		private HausratRechenFunktionen rechenfunktionenHausrat
		{
			get
			{
				return rechenfunktionen as HausratRechenFunktionen;
			}
		}

		public Produktrechner(BiPROZugriffProdukt produktDaten) : base(produktDaten)
		{
			// Every step and every factory reads coverages, the sum insured, zones and the
			// deductible through this household contents view.
			hausratZugriff = new BiPROZugriffProduktHausrat( produktDaten );
		}

		public override void BerechneProdukt()
		{
            // Every step below must run inside this using block, because rechenfunktionenHausrat
            // reads the instance created here.
            using (rechenfunktionen = new HausratRechenFunktionen())
            {
                // Must run first, because it validates the inputs and creates rechenWeg and the
                // table access data that every later step uses.
                InitialisiereProduktBerechnung();
                BerechneGrundbeitrag();
                BerechneZusatzleistungen();
                BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeit();
                BerechneDauernachlass();
                // The annual net premium is recorded after the duration discount and before the
                // monthly, commission and tax steps.
                SetzeBenannteZwischensumme(letztesZwischenergebnis.Ergebnis, AllgemeineMeldungstexte.Jahresnettobeitrag);
                BerechneMonatsnettobeitrag();
                BerechneStückprovision();
                BerechneVersicherungssteuer();
                // The premium before discounts is captured from the result after tax, just before
                // the additive discounts change it.
                SetzeBeiträgeVorNachlass(letztesZwischenergebnis.Ergebnis);
                BerechneAdditiveNachlässe();
                BerechneBruttobeiträgeNachZahlweisen(letztesZwischenergebnis.Ergebnis);
                SchliesseBerechnungAb();
            }
		}

		/// <summary>
		/// The order of these steps fixes what each factor acts on. The tariff zone factor receives
		/// the result after fire, burglary, tap water and storm. The deductible factor then
		/// receives the result after overvoltage. The natural hazard part comes after both factors.
		/// </summary>
		private void BerechneGrundbeitrag()
		{
			if ( hausratZugriff.IstFeuerVersichert() )
			{
				BerechneStandardGrundbeitrag( new GrundbeitragFeuerElementIdFabrik() );
			}
			if ( hausratZugriff.IstEinbruchDiebstahlVersichert() )
			{
				BerechneStandardGrundbeitrag( new GrundbeitragEinbruchDiebstahlElementIdFabrik() );
			}
			if ( hausratZugriff.IstLeitungswasserVersichert() )
			{
				BerechneStandardGrundbeitrag( new GrundbeitragLeitungswasserElementIdFabrik() );
			}
			if ( hausratZugriff.IstSturmVersichert() )
			{
				BerechneStandardGrundbeitrag( new GrundbeitragSturmElementIdFabrik() );
			}

			// Runs even when none of the four perils above is insured. The factory validates the
			// tariff zone here, so a missing or invalid zone is caught at this point.
			BerechneFaktor( new FaktorTarifzoneElementIdFabrik( hausratZugriff ) , letztesZwischenergebnis.Ergebnis );

			if ( hausratZugriff.IstÜberspannungVersichert() )
			{
				BerechneStandardGrundbeitrag( new GrundbeitragÜberspannungElementIdFabrik() );
			}

			// The deductible must be present even if no peril is insured, because this factory is
			// always constructed.
			BerechneFaktor( new SelbstbehaltElementIdFabrik( hausratZugriff ) , letztesZwischenergebnis.Ergebnis );

			if ( hausratZugriff.IstElementarVersichert() )
			{
				BerechneStandardGrundbeitrag( new GrundbeitragElementarElementIdFabrik( hausratZugriff ) );
			}
		}

        /// <summary>
        /// Replaces the running result with the factor step's result, which is not rounded, and
        /// records that step in rechenWeg. All callers pass the current running result as the
        /// multiplier.
        /// </summary>
        private void BerechneFaktor(IElementIdFabrik elementIdFabrik, decimal multiplikator)
        {
            letztesZwischenergebnis = rechenfunktionenHausrat.BerechneFaktorFA( multiplikator , datenFürBeitragstabellenZugriff , elementIdFabrik , ERundungsart.NichtRunden );
            rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
        }

        /// <summary>
        /// Gives the running result, the sum insured and the peril's element id to the base
        /// contribution function and rounds commercially to two places. The sum's existence is
        /// checked earlier in InitialisiereProduktBerechnung.
        /// </summary>
        private void BerechneStandardGrundbeitrag(IElementIdFabrik elementIdFabrik)
        {
            letztesZwischenergebnis = rechenfunktionenHausrat.BerechneGrundbeitragHausratFA( letztesZwischenergebnis.Ergebnis , hausratZugriff.GetVersicherungssumme().Value , datenFürBeitragstabellenZugriff , elementIdFabrik , ERundungsart.KaufmännischAufZweiStellenRunden );
            rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
        }

        /// <summary>
        /// Every extra is optional. They run in this order, and each later one reads the running
        /// result left by the earlier ones.
        /// </summary>
        private void BerechneZusatzleistungen()
        {
            BerechneFahrraddiebstahlPlus();
            BerechneElektronikPlus();
            BerechneKomfortPlus();
            BerechneDiebstahlPlus();
            BerechneElementarschadenPlus();
        }

        /// <summary>
        /// Applies the electronics extra to the running result without rounding. The monthly gross
        /// value of this step's euro change is stored as the extra's contribution.
        /// </summary>
        private void BerechneElektronikPlus()
        {
            if (hausratZugriff.IstElektronikSchutzVorhanden())
            {
                letztesZwischenergebnis = rechenfunktionenHausrat
                    .BerechneFAElektronikPlus( datenFürBeitragstabellenZugriff , letztesZwischenergebnis.Ergebnis , ERundungsart.NichtRunden );
                rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
                hausratZugriff.SetDeckungsBeitragFAElektronikSchutz( BerechneMonatsbruttodeckungsbeitrag( letztesZwischenergebnis.ÄnderungInEuro ) );
            }
        }

        /// <summary>
        /// Unlike the other extras, this step does not build on the running result. It computes a
        /// separate bicycle amount, scales it by the deductible and compensation limit factors, and
        /// only then adds the earlier total back.
        /// </summary>
        private void BerechneFahrraddiebstahlPlus()
        {
            if (hausratZugriff.IstFahrraddiebstahlVersichert())
            {
                // Saved because the next call replaces letztesZwischenergebnis with the standalone
                // bicycle amount.
                decimal zuVor = letztesZwischenergebnis.Ergebnis;
                // This unscaled amount is not added to rechenWeg; only the two factor steps that
                // follow are recorded.
                letztesZwischenergebnis = rechenfunktionenHausrat
                    .BerechneFAFahrraddiebstahlPlus( datenFürBeitragstabellenZugriff , ERundungsart.NichtRunden );
                BerechneFaktor( new SelbstbehaltElementIdFabrik( hausratZugriff ) , letztesZwischenergebnis.Ergebnis );
                BerechneFaktor( new EntschädigungsgrenzeElementIdFabrik( hausratZugriff ) , letztesZwischenergebnis.Ergebnis );
                // ÄnderungInEuro comes from the last factor step here, so the stored contribution
                // is based on the change reported by the compensation limit step.
                hausratZugriff.SetDeckungsBeitragFAFahrradSchutz( BerechneMonatsbruttodeckungsbeitrag( letztesZwischenergebnis.ÄnderungInEuro ) , null , 
                    SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Berechnungseinheit.Prozent_10 );

                // Restores the running total. For example, 200.00 before plus 12.50 for the scaled
                // bicycle amount gives 212.50, which the named subtotal then records.
                letztesZwischenergebnis.Ergebnis += zuVor;
                SetzeBenannteZwischensumme( letztesZwischenergebnis.Ergebnis , "Zwischensumme inklusive FahrraddiebstahlPlus" );
            }
        }

        /// <summary>
        /// Same pattern as the electronics extra: unrounded step, recorded, then its monthly gross
        /// change stored for this extra.
        /// </summary>
        private void BerechneElementarschadenPlus()
        {
            if (hausratZugriff.IstElementarschadenPlusVorhanden())
            {
                letztesZwischenergebnis = rechenfunktionenHausrat
                    .BerechneFAElementarschadenPlus( datenFürBeitragstabellenZugriff , letztesZwischenergebnis.Ergebnis , ERundungsart.NichtRunden );
                rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
                hausratZugriff.SetDeckungsBeitragFAElementarschadenPlus( BerechneMonatsbruttodeckungsbeitrag( letztesZwischenergebnis.ÄnderungInEuro ) );
            }
        }

        /// <summary>
        /// Follows the same pattern on the running result left by the comfort extra.
        /// </summary>
        private void BerechneDiebstahlPlus()
        {
            if (hausratZugriff.IstDiebstahlPlusVorhanden())
            {
                letztesZwischenergebnis = rechenfunktionenHausrat
                    .BerechneFADiebstahlPlus( datenFürBeitragstabellenZugriff , letztesZwischenergebnis.Ergebnis , ERundungsart.NichtRunden );
                rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
                hausratZugriff.SetDeckungsBeitragFADiebstahlPlus( BerechneMonatsbruttodeckungsbeitrag( letztesZwischenergebnis.ÄnderungInEuro ) );
            }
        }

        /// <summary>
        /// Applied after the bicycle and electronics extras, so it builds on their running result.
        /// </summary>
        private void BerechneKomfortPlus()
        {
            if (hausratZugriff.IstKomfortPlusVorhanden())
            {
                letztesZwischenergebnis = rechenfunktionenHausrat
                    .BerechneFAKomfortPlus( datenFürBeitragstabellenZugriff , letztesZwischenergebnis.Ergebnis , ERundungsart.NichtRunden );
                rechenWeg.FügeRechenschrittHinzu( letztesZwischenergebnis );
                hausratZugriff.SetDeckungsBeitragFAKomfortPlus( BerechneMonatsbruttodeckungsbeitrag( letztesZwischenergebnis.ÄnderungInEuro ) );
            }
        }

        /// <summary>
        /// Validation runs before any table access is prepared, so missing general data or a
        /// missing sum insured stop the calculation before any lookup.
        /// </summary>
        private void InitialisiereProduktBerechnung()
        {
            HausratFAPrüfungsModul.PrüfeAllgemeineUndHausratSpezifischeStandardEingangsgrößen( hausratZugriff );
            rechenWeg = new Rechenweg();
            rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();
            IBeitragssetFabrik beitragsSetFabrik = new BeitragsSetFabrik( hausratZugriff );
            datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit( beitragsSetFabrik );

            // These are set after the base class prepared the table access data, so both are 0 for
            // this product's lookups whatever that call filled in.
            datenFürBeitragstabellenZugriff.Untergruppe = 0;
            datenFürBeitragstabellenZugriff.Gruppe = 0;
        }
	}
}
