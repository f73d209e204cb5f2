/*
 * Shared base for the legal-protection FA calculators. BerechneProdukt runs a fixed pipeline: it
 * prepares two sets of premium-table keys, lets the subclass add its building blocks through
 * BerechneRechtsSchutzFAProdukt, then applies surcharges or discounts and the premiums per payment
 * mode. Each protected Berechne step reads letztesZwischenErgebnis, stores its new result there
 * and logs it in rechenWeg, so the call order decides the sum.
 */
using System.Collections.ObjectModel;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.Allgemein;


namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
	abstract class AllgemeinerRechtsSchutzFARechner : AllgemeinerFAProduktrechner
	{
		/// <summary>
		/// Premium-table keys with Tarifvariante 0, used by every building block except the base
		/// premium.
		/// </summary>
		protected DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff;
		/// <summary>
		/// Copy of the keys above whose Tarifvariante comes from TarifvarianteFabrik; only the base
		/// premium reads it.
		/// </summary>
		protected DatenFürBeitragstabellenzugriff zugriffsDatenMitVersichertenkreis;
		protected BiPROZugriffProduktRechtsSchutz rechtsSchutzZugriff;
		protected Zwischenergebnis letztesZwischenErgebnis;
		protected RechtsSchutzRechenFunktionen rechenFunktionen;
		/// <summary>
		/// The allowed deductibles are 0, 150 and 250; they go to the Untergruppenfabrik when the
		/// subgroup is chosen.
		/// </summary>
		protected ReadOnlyCollection<int> zulässigeSelbstbehalte;


		public AllgemeinerRechtsSchutzFARechner(BiPROZugriffProdukt produktDaten)
			: base(produktDaten)
		{
			rechtsSchutzZugriff = new BiPROZugriffProduktRechtsSchutz(produktDaten);
			zulässigeSelbstbehalte = new ReadOnlyCollection<int>(new System.Collections.Generic.List<int>() { 0, 150, 250 });
		}


		#region IProduktrechner Members
		public override void BerechneProdukt()
		{
			// rechenFunktionen exists only inside this using block, so the protected Berechne
			// helpers can only work while BerechneProdukt runs.
			using (rechenFunktionen = new RechtsSchutzRechenFunktionen())
			{
				InitialisiereProduktBerechnung();
				BerechneRechtsSchutzFAProdukt();
				// The surcharge or discount step stays unrounded. The sum is rounded commercially
				// to two places only once, just before the payment-mode premiums.
				letztesZwischenErgebnis = BerechneSonderZuAbschlag(letztesZwischenErgebnis, ERundungsart.NichtRunden);
				BerechneBruttobeiträgeNachZahlweisen(StandardRechenmodul.RundeGemäßRundungsart(letztesZwischenErgebnis.Ergebnis, ERundungsart.KaufmännischAufZweiStellenRunden));
				SchliesseBerechnungAb();
			}
		}
		#endregion


		#region Protected Methods
		/// <summary>
		/// Adds the residence and property block to the running result only when that option is
		/// chosen; otherwise the result stays as it was.
		/// </summary>
		protected void BerechneWohnungsUndGrundstücksRechtsSchutzFA()
		{
			if (rechtsSchutzZugriff.GetIstWohnGrundstücksRechtsschutzFAVorhanden())
			{
				letztesZwischenErgebnis = rechenFunktionen.BerechneWohnungsUndGrundstücksRechtsSchutzFA(datenFürBeitragstabellenZugriff, letztesZwischenErgebnis.Ergebnis);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			}
		}
		protected void BerechneXXLRechtsSchutzFA()
		{
			IElementIdFabrik XXLBausteinElementIdFabrik = new XXLBausteinElementIdFabrik(rechtsSchutzZugriff);
			letztesZwischenErgebnis = rechenFunktionen.BerechneRechtsSchutzFA(datenFürBeitragstabellenZugriff, XXLBausteinElementIdFabrik, letztesZwischenErgebnis.Ergebnis);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
		}
		/// <summary>
		/// Starts from 0.0m instead of the running result, so any amount that earlier steps added
		/// up is dropped.
		/// </summary>
		protected void BerechneGrundbeitragRechtsSchutzFA()
		{
			IElementIdFabrik GrundbeitragElementIdFabrik = new GrundbeitragElementIDFabrik(rechtsSchutzZugriff);
			letztesZwischenErgebnis = rechenFunktionen.BerechneRechtsSchutzFA(zugriffsDatenMitVersichertenkreis, GrundbeitragElementIdFabrik, 0.0m);
			rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
		}
		protected void BerechneErweiterterStrafRechtsSchutzFA()
		{
			if (rechtsSchutzZugriff.GetIstStrafRechtsschutzFAVorhanden())
			{
				letztesZwischenErgebnis = rechenFunktionen.BerechneStrafRechtsSchutzFA(datenFürBeitragstabellenZugriff, letztesZwischenErgebnis.Ergebnis);
				rechenWeg.FügeRechenschrittHinzu(letztesZwischenErgebnis);
			}
		}
		protected abstract void BerechneRechtsSchutzFAProdukt();
		#endregion


		#region Private Methods
		/// <summary>
		/// Order matters here. The base keys must exist before subgroup, group and variant are set.
		/// The copy is taken after Tarifvariante is set to 0, so only the copy receives the variant
		/// from the factory.
		/// </summary>
		private void InitialisiereProduktBerechnung()
		{
			AllgemeinesFAPrüfungsmodul.PrüfeAllgemeineStandardEingangsgrößen(rechtsSchutzZugriff);
			rechenWeg = new Rechenweg();
			rechenWeg.Bezeichnung = Produktdaten.GetBezeichnung();
			IBeitragssetFabrik beitragssetFabrik = new Rechner.RechtsSchutz.Übergreifend.TarifVersion201601.BeitragsSetFabrik(rechtsSchutzZugriff);
			datenFürBeitragstabellenZugriff = StelleAllgemeineGrunddatenFürBeitragstabellenZugriffBereit(beitragssetFabrik);
			IUntergruppeFabrik untergruppenFabrik = new Untergruppenfabrik(rechtsSchutzZugriff, zulässigeSelbstbehalte);
			datenFürBeitragstabellenZugriff.Untergruppe = untergruppenFabrik.BestimmeUntergruppe();
			IGruppeFabrik gruppenFabrik = new GruppenFabrik(rechtsSchutzZugriff);
			datenFürBeitragstabellenZugriff.Gruppe = gruppenFabrik.BestimmeGruppe();
			datenFürBeitragstabellenZugriff.Tarifvariante = 0;

			zugriffsDatenMitVersichertenkreis = datenFürBeitragstabellenZugriff.ErstelleKopie();
			ITarifvarianteFabrik tariVarianteFabrik = new TarifvarianteFabrik(rechtsSchutzZugriff);
			zugriffsDatenMitVersichertenkreis.Tarifvariante = tariVarianteFabrik.BestimmeTarifvariante();
			// Resets the running result so the first building block starts from zero.
			letztesZwischenErgebnis.Ergebnis = 0;
		}
		#endregion
	}
}
