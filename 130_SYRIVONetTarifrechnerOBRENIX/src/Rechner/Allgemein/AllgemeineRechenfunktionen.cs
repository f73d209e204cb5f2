/*
 * Calculates premium components for the tariff calculator and returns each one as a
 * Zwischenergebnis or as a dictionary keyed by payment mode. Static methods handle the arithmetic
 * that needs no table data: percentage surcharges and discounts with fixed message labels,
 * splitting an annual premium or scaling up a monthly one per payment mode, removing or computing
 * insurance tax, and pricing free inclusions. Instance methods write a fixed element id onto the
 * caller's DatenFürBeitragstabellenzugriff and pass it to a StandardRechenmodul that the instance
 * owns. Dispose() disposes that module and sets it to null, so instance methods must not be called
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein;
using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein
{
	/// <summary>
	/// Disposable because each instance owns standardRechenModul; the static members need no
	/// instance.
	/// </summary>
	internal class AllgemeineRechenfunktionen : IDisposable
	{		
		
		public void Dispose()
		{
			this.Dispose(true);			
			// Dispose(true) has already released the module, and the finalizer's Dispose(false)
			// does nothing, so finalization is suppressed.
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Unlike the other percentage wrappers, the rounding mode has no default and must be
		/// passed; the result differs from the helper's only in its Text label.
		/// </summary>
		internal static Zwischenergebnis BerechneAdditivenGesamtZuAbschlag(decimal zwischensumme, decimal prozentsatz, ERundungsart rundungsart)
		{
			var temp = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensumme, prozentsatz, rundungsart);
			temp.Text = AllgemeineMeldungstexte.AdditiverGesamtZuAbschlag;
			return temp;
		}

		internal static Zwischenergebnis BerechneAktionsnachlass(decimal zwischensumme, decimal aktionsnachlass, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			var temp = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensumme, aktionsnachlass, rundungsart);
			temp.Text = AllgemeineMeldungstexte.Aktionsnachlass;
			return temp;
		}
		
		/// <summary>
		/// Each of the four entries is derived directly from the annual premium, not from another
		/// mode's rounded value. Example: 1200 gives 1200, 600, 300 and 100. The result always has
		/// exactly these four keys.
		/// </summary>
		internal static Dictionary<BT_ST_Zahlungsweise, decimal> BerechneBeiträgeNachZahlweise(decimal jahresbeitrag, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			var rückgabeTemp = new Dictionary<BT_ST_Zahlungsweise, decimal>();
			rückgabeTemp[BT_ST_Zahlungsweise.Jaehrlich_1] = BerechneBeitragNachZahlweise(jahresbeitrag, BT_ST_Zahlungsweise.Jaehrlich_1, rundungsart).Ergebnis;
			rückgabeTemp[BT_ST_Zahlungsweise.Halbjaehrlich_2] = BerechneBeitragNachZahlweise(jahresbeitrag, BT_ST_Zahlungsweise.Halbjaehrlich_2, rundungsart).Ergebnis;
			rückgabeTemp[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = BerechneBeitragNachZahlweise(jahresbeitrag, BT_ST_Zahlungsweise.Vierteljaehrlich_4, rundungsart).Ergebnis;
			rückgabeTemp[BT_ST_Zahlungsweise.Monatlich_8] = BerechneBeitragNachZahlweise(jahresbeitrag, BT_ST_Zahlungsweise.Monatlich_8, rundungsart).Ergebnis;
			return rückgabeTemp;
		}
		
		/// <summary>
		/// By default this passes NichtRunden, which overrides the two-place default of
		/// BerechneBeitragNachZahlweiseAufMonatsbasis. Example: a monthly 25 gives 300 yearly, 150
		/// half-yearly, 75 quarterly and 25 monthly.
		/// </summary>
		internal static Dictionary<BT_ST_Zahlungsweise, decimal> BerechneBeiträgeNachZahlweiseAufBasisMonatsbeitrag(decimal monatsbeitrag, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			var rückgabeTemp = new Dictionary<BT_ST_Zahlungsweise, decimal>();
			rückgabeTemp[BT_ST_Zahlungsweise.Jaehrlich_1] = BerechneBeitragNachZahlweiseAufMonatsbasis(monatsbeitrag, BT_ST_Zahlungsweise.Jaehrlich_1, rundungsart).Ergebnis;
			rückgabeTemp[BT_ST_Zahlungsweise.Halbjaehrlich_2] = BerechneBeitragNachZahlweiseAufMonatsbasis(monatsbeitrag, BT_ST_Zahlungsweise.Halbjaehrlich_2, rundungsart).Ergebnis;
			rückgabeTemp[BT_ST_Zahlungsweise.Vierteljaehrlich_4] = BerechneBeitragNachZahlweiseAufMonatsbasis(monatsbeitrag, BT_ST_Zahlungsweise.Vierteljaehrlich_4, rundungsart).Ergebnis;
			rückgabeTemp[BT_ST_Zahlungsweise.Monatlich_8] = BerechneBeitragNachZahlweiseAufMonatsbasis(monatsbeitrag, BT_ST_Zahlungsweise.Monatlich_8, rundungsart).Ergebnis;
			return rückgabeTemp;
		}

		/// <summary>
		/// Chooses the pricing path from the rate and its unit. A rate of zero returns early as a
		/// contribution-free entry, and its unit is not checked. Promille_11 is priced against the
		/// sum insured, and WaehrungGemWaehrunsschluessel_20 is taken as a fixed amount.
		/// </summary>
		internal static Zwischenergebnis BerechneBeitragFreierEinschluss(BiPROZugriffFreierEinschluss einschlussZugriff, ERundungsart rundungsArt = ERundungsart.NichtRunden)
		{
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(einschlussZugriff.GetBeitragssatz(), AllgemeineMeldungstexte.FreierEinschlussBeitragssatz);
			if (einschlussZugriff.GetBeitragssatz() == decimal.Zero)
			{
				return BerechneBeitragFreierEinschlussBeitragsfrei(einschlussZugriff, rundungsArt);
			}
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(einschlussZugriff.GetBeitragssatzEinheit(), AllgemeineMeldungstexte.FreierEinschlussBeitragssatzEinheit);
			var beitragssatzEinheit = einschlussZugriff.GetBeitragssatzEinheit();
			// A null unit, or any unit other than the two handled, leaves the switch without
			// returning and reaches the throw below.
			if (beitragssatzEinheit != null)
				switch ( beitragssatzEinheit.Value)
				{
					case BT_ST_Berechnungseinheit.Promille_11:
						return BerechneBeitragFreierEinschlussMitPromillewert(einschlussZugriff, rundungsArt);
					case BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20:
						return BerechneBeitragFreierEinschlussMitFestbeitrag(einschlussZugriff, rundungsArt);
				}
			// ErstelleFehlermeldung only builds the exception, which is thrown here with the unit
			// value that could not be priced.
			throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeineBerechnungFürBeitragssatzart, einschlussZugriff.GetBeitragssatzEinheit());
		}

		/// <summary>
		/// Divides the annual premium by the number of instalments per year, stores that divisor in
		/// Eurowert (1, 2, 4 or 12) and rounds once at the end. Example: 100 paid monthly gives 100
		/// / 12 = 8.3333… before rounding.
		/// </summary>
		internal static Zwischenergebnis BerechneBeitragNachZahlweise(decimal beitragJährlich, BT_ST_Zahlungsweise zahlweise, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			var rückgabeTemp = new Zwischenergebnis();
			// Both bases keep the annual premium before division, so later steps see the amount
			// before it was split.
			rückgabeTemp.Typ = EZwischenergebnistyp.Division;
			rückgabeTemp.BasisAddition = beitragJährlich;
			rückgabeTemp.BasisZurProzentwertermittlung = beitragJährlich;
			switch (zahlweise)
			{
				case BT_ST_Zahlungsweise.Jaehrlich_1:
					rückgabeTemp.Eurowert = 1M;
					rückgabeTemp.Ergebnis = beitragJährlich;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseJährlich;
					break;
				case BT_ST_Zahlungsweise.Halbjaehrlich_2:
					rückgabeTemp.Eurowert = 2M;
					rückgabeTemp.Ergebnis = beitragJährlich / 2.0M;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseHalbjährlich;
					break;
				case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
					rückgabeTemp.Eurowert = 4M;
					rückgabeTemp.Ergebnis = beitragJährlich / 4.0M;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseVierteljährlich;
					break;
				case BT_ST_Zahlungsweise.Monatlich_8:
					// The divisor for Monatlich_8 is 12.
					rückgabeTemp.Eurowert = 12M;
					rückgabeTemp.Ergebnis = beitragJährlich / 12.0M;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseMonatlich;
					break;
				// Any other payment mode throws instead of returning an unsplit premium.
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.BeitragNachZahlweiseKonnteNichtErmitteltWerden, zahlweise);
			}
			// Rounding comes after the division, so the instalment is rounded, not the annual
			// input.
			rückgabeTemp.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(rückgabeTemp.Ergebnis, rundungsart);
			return rückgabeTemp;
		}
		
		/// <summary>
		/// Works the other way from BerechneBeitragNachZahlweise: it starts from a monthly amount,
		/// multiplies by the months per instalment (12, 6, 3 or 1, stored in Faktor) and rounds
		/// once at the end.
		/// </summary>
		internal static Zwischenergebnis BerechneBeitragNachZahlweiseAufMonatsbasis(decimal beitragmonatlich, BT_ST_Zahlungsweise zahlweise, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			var rückgabeTemp = new Zwischenergebnis();
			rückgabeTemp.Typ = EZwischenergebnistyp.Faktormultiplikation;
			rückgabeTemp.BasisAddition = beitragmonatlich;
			rückgabeTemp.BasisZurProzentwertermittlung = beitragmonatlich;
			switch (zahlweise)
			{
				case BT_ST_Zahlungsweise.Jaehrlich_1:
					rückgabeTemp.Faktor = 12M;
					rückgabeTemp.Ergebnis = beitragmonatlich * 12M;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseJährlich;
					break;
				case BT_ST_Zahlungsweise.Halbjaehrlich_2:
					rückgabeTemp.Faktor = 6M;
					rückgabeTemp.Ergebnis = beitragmonatlich * 6M;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseHalbjährlich;
					break;
				case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
					rückgabeTemp.Faktor = 3M;
					rückgabeTemp.Ergebnis = beitragmonatlich * 3M;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseVierteljährlich;
					break;
				case BT_ST_Zahlungsweise.Monatlich_8:
					rückgabeTemp.Faktor = 1M;
					rückgabeTemp.Ergebnis = beitragmonatlich;
					rückgabeTemp.Text = AllgemeineMeldungstexte.ZahlweiseMonatlich;
					break;
				default:
					throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.BeitragNachZahlweiseKonnteNichtErmitteltWerden, zahlweise);
			}
			rückgabeTemp.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(rückgabeTemp.Ergebnis, rundungsart);
			return rückgabeTemp;
		}

		/// <summary>
		/// Removes a percentage tax from a gross amount by dividing by (100 + rate) / 100. Example:
		/// 119 at rate 19 gives 119 / 1.19 = 100. A rate of -100 makes the divisor zero, and the
		/// decimal division throws DivideByZeroException.
		/// </summary>
		internal static decimal BerechneNettobeitragAusBruttobeitrag(decimal bruttobeitrag, decimal steuersatz, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			return StandardRechenmodul.RundeGemäßRundungsart(bruttobeitrag / ((100M + steuersatz) / 100M), rundungsart);
		}
		
		/// <summary>
		/// Converts each entry independently with the same rate and rounding; the result has the
		/// same keys as the input.
		/// </summary>
		internal static Dictionary<BT_ST_Zahlungsweise, decimal> BerechneNettobeiträgeAusBruttobeiträgen(Dictionary<BT_ST_Zahlungsweise, decimal> bruttobeiträge, decimal steuersatz, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			var rückgabeTemp = new Dictionary<BT_ST_Zahlungsweise, decimal>(bruttobeiträge.Count);
			foreach (var item in bruttobeiträge.Keys)
			{
				rückgabeTemp.Add(item, BerechneNettobeitragAusBruttobeitrag(bruttobeiträge[item], steuersatz, rundungsart));
			}
			return rückgabeTemp;
		}

		/// <summary>
		/// Percentage discount on the running subtotal, unrounded by default; only the Text label
		/// sets it apart from BerechneAktionsnachlass and BerechneSonderZuAbschlag.
		/// </summary>
		internal static Zwischenergebnis BerechneRahmenvertragsnachlass(decimal zwischensumme, decimal rahmenvertragsnachlass, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			var temp = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensumme, rahmenvertragsnachlass, rundungsart);
			temp.Text = AllgemeineMeldungstexte.RahmenvertragsNachlass;
			return temp;
		}

		internal static Zwischenergebnis BerechneSonderZuAbschlag(decimal zwischensumme, decimal prozentsatz, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			var temp = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensumme, prozentsatz, rundungsart);
			temp.Text = AllgemeineMeldungstexte.SonderZuAbschlag;
			return temp;
		}

		/// <summary>
		/// The percentage is computed with NichtRunden and rounded only afterwards, so the chosen
		/// rounding is applied once, to the tax amount.
		/// </summary>
		internal static Zwischenergebnis BerechneVersicherungssteuer(decimal zwischensumme, decimal steuersatz, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			var rückgabeTemp = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(zwischensumme, steuersatz, ERundungsart.NichtRunden);
			rückgabeTemp.Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(rückgabeTemp.Ergebnis, rundungsart);
			// The rate is formatted into the message template with
			// AllgemeinesPrüfungsModul.Kultur, so its number format follows that culture and not
			// the thread's.
			rückgabeTemp.Text = String.Format(AllgemeinesPrüfungsModul.Kultur, AllgemeineMeldungstexte.Versicherungssteuer, steuersatz);
			return rückgabeTemp;
		}
		
		/// <summary>
		/// Returns only the tax amount for each payment mode, not net plus tax; each entry is
		/// rounded separately.
		/// </summary>
		internal static Dictionary<BT_ST_Zahlungsweise, decimal> BerechneVersicherungssteuern(Dictionary<BT_ST_Zahlungsweise, decimal> nettobeiträge, decimal steuersatz, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			var rückgabeTemp = new Dictionary<BT_ST_Zahlungsweise, decimal>();
			foreach (var item in nettobeiträge.Keys)
			{
				rückgabeTemp.Add(item, BerechneVersicherungssteuer(nettobeiträge[item], steuersatz, rundungsart).Ergebnis);
			}
			return rückgabeTemp;
		}
		
		/// <summary>
		/// Produces a zero-valued display step whose text is the given label inserted into the
		/// contribution-free message template.
		/// </summary>
		internal static Zwischenergebnis ErstelleRechenergebnisBeitragsfrei(string bezeichnung)
		{
			var temp = new Zwischenergebnis()
			{
				Typ = EZwischenergebnistyp.AusweisungWert,
				Ergebnis = 0.0M,
				Text = String.Format(AllgemeinesPrüfungsModul.Kultur, AllgemeineMeldungstexte.BezeichnungserweiterungBeitragsfrei, bezeichnung)
			};
			return temp;
		}

		/// <summary>
		/// Overwrites ElementId on the caller's object, which keeps that id after the call. Every
		/// table-based method here sets its own id first, so one object can be passed to each of
		/// them in turn.
		/// </summary>
		internal Zwischenergebnis BerechneDauernachlass(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			datenFürBeitragsTabellenZugriff.ElementId = 7021000;
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, rundungsart);			
		}

		/// <summary>
		/// Uses the same element id as LesePromillesatzKombinachlassFA, so both address the same
		/// table entry when the other lookup data are equal.
		/// </summary>
		internal Zwischenergebnis BerechneKombinachlass(decimal zwischenergebnis, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			datenFürBeitragstabellenZugriff.ElementId = 5080002;
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischenergebnis, datenFürBeitragstabellenZugriff, rundungsart);
		}
		
		/// <summary>
		/// Uses the euro-based table calculation with summeZurAddition as its base instead of a
		/// percentage, and always passes NichtRunden.
		/// </summary>
		internal Zwischenergebnis BerechneStückprovisionFA(decimal summeZurAddition, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff)
		{
			datenFürBeitragsTabellenZugriff.ElementId = 5500000;
			return this.standardRechenModul.BerechneBeitragAufEurobasis(datenFürBeitragsTabellenZugriff, summeZurAddition, ERundungsart.NichtRunden);
		}
		
		/// <summary>
		/// Uses the same element id as LesePromillesatzTreuenachlassFA.
		/// </summary>
		internal Zwischenergebnis BerechneTreuenachlass(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			datenFürBeitragstabellenZugriff.ElementId = 5080001;
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
		}

		internal Zwischenergebnis BerechneZahlwegzuschlag(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenZugriff, ERundungsart rundungsart = ERundungsart.NichtRunden)
		{
			datenFürBeitragstabellenZugriff.ElementId = 7005001;
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenZugriff, rundungsart);
		}
	
		/// <summary>
		/// The element id comes from the factory, so which table entry is used depends on that
		/// factory and not on a constant.
		/// </summary>
		internal Zwischenergebnis BerechneZahlweiseZuAbschlag(decimal zwischensumme, IElementIdFabrik elementIdFabrik, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsart = ERundungsart.KaufmännischAufZweiStellenRunden)
		{
			datenFürBeitragsTabellenZugriff.ElementId = elementIdFabrik.BestimmeElementId();
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, rundungsart);
		}

		internal Zwischenergebnis BerechneZuAbschlagTarifniveau(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff, ERundungsart rundungsart)
		{
			// Gruppe and Untergruppe are set to 0 for this lookup and stay 0 on the caller's
			// object afterwards, which matters if the object is then reused for a lookup that
			// needs them.
			datenFürBeitragstabellenzugriff.Gruppe = 0;
			datenFürBeitragstabellenzugriff.Untergruppe = 0;
			datenFürBeitragstabellenzugriff.ElementId = 1000000;
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragstabellenzugriff, rundungsart);
		}

		internal Zwischenergebnis BerechneZuschlagBeitragsbefreiungBeiArbeitslosigkeitFA(decimal zwischensumme, DatenFürBeitragstabellenzugriff datenFürBeitragsTabellenZugriff, ERundungsart rundungsart)
		{
			datenFürBeitragsTabellenZugriff.ElementId = 7023000;
			return this.standardRechenModul.BerechneZuAbschlagLautBeitragstabelle(zwischensumme, datenFürBeitragsTabellenZugriff, rundungsart);
		}
	
		/// <summary>
		/// Reads a per-mille rate without computing an amount; the four Lese methods differ only in
		/// the element id they set.
		/// </summary>
		internal decimal LesePromillesatzKombinachlassFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff)
		{
			datenFürBeitragstabellenzugriff.ElementId = 5080002;
			return this.standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenzugriff);
		}
		
		internal decimal LesePromillesatzProvisionsverzichtFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff)
		{
			datenFürBeitragstabellenzugriff.ElementId = 5080004;
			return this.standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenzugriff);
		}
		
		internal decimal LesePromillesatzStarternachlassFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff)
		{
			datenFürBeitragstabellenzugriff.ElementId = 5080003;
			return this.standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenzugriff);
		}
		
		internal decimal LesePromillesatzTreuenachlassFA(DatenFürBeitragstabellenzugriff datenFürBeitragstabellenzugriff)
		{
			datenFürBeitragstabellenzugriff.ElementId = 5080001;
			return this.standardRechenModul.LesePromillesatzAusDatenbank(datenFürBeitragstabellenzugriff);
		}
		
		
		
		/// <summary>
		/// Created with each instance and set to null by Dispose(true); an instance method called
		/// after Dispose dereferences null and throws NullReferenceException.
		/// </summary>
		protected StandardRechenmodul standardRechenModul = new StandardRechenmodul();

		/// <summary>
		/// Runs only if Dispose() was not called; Dispose(false) takes no action.
		/// </summary>
		~AllgemeineRechenfunktionen()
		{
			this.Dispose(false);
		}
		
		/// <summary>
		/// A zero rate goes through the fixed-amount path, so the result is the rounded zero rate
		/// labelled with the inclusion's name.
		/// </summary>
		private static Zwischenergebnis BerechneBeitragFreierEinschlussBeitragsfrei(BiPROZugriffFreierEinschluss einschlussZugriff, ERundungsart rundungsArt)
		{
			return BerechneBeitragFreierEinschlussMitFestbeitrag(einschlussZugriff, rundungsArt);
		}

		/// <summary>
		/// Uses the rate itself as the amount, rounded per rundungsArt and labelled with the
		/// inclusion's name.
		/// </summary>
		private static Zwischenergebnis BerechneBeitragFreierEinschlussMitFestbeitrag(BiPROZugriffFreierEinschluss einschlussZugriff, ERundungsart rundungsArt)
		{
			var rückgabeTemp = new Zwischenergebnis()
			{
				Typ = EZwischenergebnistyp.AusweisungWert,
				Text = einschlussZugriff.GetBezeichnung(),
				Ergebnis = StandardRechenmodul.RundeGemäßRundungsart(einschlussZugriff.GetBeitragssatz().Value, rundungsArt)
			};
			return rückgabeTemp;
		}

		/// <summary>
		/// Requires a sum insured, then divides the per-mille rate by 10 to turn it into a
		/// percentage before the percentage helper applies it to the sum; a rate of 3 is passed as
		/// 0.3.
		/// </summary>
		private static Zwischenergebnis BerechneBeitragFreierEinschlussMitPromillewert(BiPROZugriffFreierEinschluss einschlussZugriff, ERundungsart rundungsArt)
		{
			AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(einschlussZugriff.GetVersicherungssumme(), AllgemeineMeldungstexte.FreierEinschlussVersicherungssumme);
			var rückgabeTemp = StandardRechenmodul.BerechneZuAbschlagAufProzentbasis(einschlussZugriff.GetVersicherungssumme().Value, 0M, einschlussZugriff.GetBeitragssatz().Value / 10M, rundungsArt);
			rückgabeTemp.Text = einschlussZugriff.GetBezeichnung();
			return rückgabeTemp;
		}
		
		/// <summary>
		/// Releases the owned module only on the Dispose() path; the finalizer path leaves the
		/// fields untouched.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				this.standardRechenModul.Dispose();
				this.standardRechenModul = null;
			}
		}

	}
}
