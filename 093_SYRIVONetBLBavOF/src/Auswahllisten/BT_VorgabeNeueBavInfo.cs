/*
 * Defines four fixed selection entries for how a desired Bav contribution is specified. Each entry
 * pairs an analysis preset kind (VorgabeArt) with a three-tier flag and a key. Liste builds the
 * choices offered for a person. Create maps a desired contract back to its entry using the preset
 * kind and whether the contract has a tier. FuelleBipro goes the other way: from a chosen key it
 * rewrites the partner's desired Bav contracts, either setting up tiers 1 to 3 for the variant
 * model or reducing them to one untiered contract and deleting the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
	/// <summary>
	/// Bezeichnung für Art der Vorgabe bei gewünschte Bav
	/// 
	/// </summary>
	public class BT_VorgabeNeueBavInfo : BT_InfoMitSchluessel
	{
		/// <summary>
		/// Bruttobeitrag
		/// </summary>
		public static readonly BT_VorgabeNeueBavInfo BruttoBeitrag = new BT_VorgabeNeueBavInfo(BT_ST_VorgabeAnalyse.BruttoBeitrag, false, "Bruttobeitrag", BT_ST_VorgabeAnalyse.BruttoBeitrag.ToString());

		/// <summary>
		/// Nettobeitrag
		/// </summary>
		public static readonly BT_VorgabeNeueBavInfo NettoBeitrag = new BT_VorgabeNeueBavInfo(BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV, false, "Nettobeitrag", BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV.ToString());

		/// <summary>
		/// Gehaltsanteil
		/// </summary>
		public static readonly BT_VorgabeNeueBavInfo GehaltPlus = new BT_VorgabeNeueBavInfo(BT_ST_VorgabeAnalyse.BetragGehaltPlus, false, "Gehaltserhöhung", BT_ST_VorgabeAnalyse.BetragGehaltPlus.ToString());

		/// <summary>
		/// Variantenmodell
		/// </summary>
		public static readonly BT_VorgabeNeueBavInfo VariantenModell = new BT_VorgabeNeueBavInfo(BT_ST_VorgabeAnalyse.BruttoBeitrag, true, "Varianten-Modell", "Varianten");

		/// <summary>
		/// Wert der definierten Variablen
		/// </summary>
		public BT_ST_VorgabeAnalyse VorgabeArt { get; set; }

		/// <summary>
		/// Ist Dreistufenmodell
		/// </summary>
		public bool IstDreiStufenModell { get; set; }

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="text"></param>
		/// <param name="schluessel"></param>
		private BT_VorgabeNeueBavInfo(BT_ST_VorgabeAnalyse vorgabeArt, bool istDreiStufenModell, string text, string schluessel) : base(text, schluessel)
		{
            // The constructor is private, so the four static fields are the only instances.
            // VariantenModell shares BruttoBeitrag's VorgabeArt and differs only in this flag, so
            // every lookup must compare both values.
            VorgabeArt = vorgabeArt;
            IstDreiStufenModell = istDreiStufenModell;
        }

        /// <summary>
        /// Auflistung aller möglichen Einträge
        /// </summary>
        /// <returns></returns>
		public static IEnumerable<BT_VorgabeNeueBavInfo> Alle()
		{
			// Create and FuelleBipro search in this order with FirstOrDefault.
			yield return BruttoBeitrag;
			yield return NettoBeitrag;
			yield return GehaltPlus;
			yield return VariantenModell;
		}

		/// <summary>
		/// Liste der möglichen <see cref="BT_VorgabeNeueBavInfo"/>
		/// </summary>
		/// <returns></returns>
		public static List<BT_AuswahlEintrag<string>> Liste(DM.Bipro.Partner.BT_Person person, BT_GewuenschterBavVertrag gewuenschterBavVertrag)
		{
			// Brutto and Netto are always offered first. GehaltPlus is added only under the
			// conditions below, and VariantenModell is always added last.
			List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>()
			{
				BruttoBeitrag.AuswahlEintrag(),
				NettoBeitrag.AuswahlEintrag(),

			};

			// A missing contract counts as a zero employer contribution, which keeps GehaltPlus
			// available. For example, with no contract and no VWL info the list has four entries;
			// with a contribution of 50 it has three, because Gehaltserhöhung is left out.
			decimal bruttoBeitragAg = gewuenschterBavVertrag?.GetBruttoBeitragAg() ?? 0m;

			int? steuerjahr = person?.Einkommenssteuer?.SteuerJahr;

			var vwl = BL.BAV.BT_VwlZahlungInfo.Create(person, steuerjahr);

			// GehaltProzent nur wenn Brutto==0 und VWL nicht neu geltend gemacht ist
			if (vwl == null || !vwl.VwlNeuGewaehrt)
			{
				if (bruttoBeitragAg == 0)
				{
					liste.Add(BT_VorgabeNeueBavInfo.GehaltPlus.AuswahlEintrag());
				}
			}

			// VariantenModell ist immer möglich
			liste.Add(BT_VorgabeNeueBavInfo.VariantenModell.AuswahlEintrag());

			return liste;
		}

		/// <summary>
		/// Erstellung der BiPro-Infoklasse 
		/// </summary>
		/// <returns></returns>
		public static BT_VorgabeNeueBavInfo Create(BT_GewuenschterBavVertrag gewuenschterBavVertrag)
		{
			if (gewuenschterBavVertrag == null)
			{
				return null;
			}

            // Any tier value counts as the variant model. A contract with Stufe 2 and VorgabeArt
            // BruttoBeitrag gives VariantenModell. The same tier with BetragGehaltPlus matches no
            // entry and gives null.
            bool hatStufe = gewuenschterBavVertrag.Stufe.HasValue;

            return Alle().FirstOrDefault(x => x.VorgabeArt == gewuenschterBavVertrag.VorgabeArt &&
				x.IstDreiStufenModell == hatStufe);
		}

		/// <summary>
		/// Füllen der BiPro-Infoklasse <see cref="BT_GewuenschterBavVertrag"/> aus dem AuswahlName
		/// </summary>
		public static void FuelleBipro(string schlussel, BT_AnalysePartnerDaten analysePartnerDaten, BT_AnalyseDaten analyseDaten)
		{
            // An unknown or null key leaves info null. The non-variant branch then clears
            // VorgabeArt on the kept contract.
            var info = Alle().FirstOrDefault(x => x.Schluessel == schlussel);

            // A recognised key requires partner data. An unknown key without partner data simply
            // returns.
            if (info != null && analysePartnerDaten == null)
            {
				throw new ArgumentNullException("analysePartnerDaten", "interner Fehler in BT_VorgabeNeueBavInfo.FuelleBipro: BiPRO-Daten notwendig");
            }

            if (analysePartnerDaten == null)
            {
                return;
            }

            // This is a copy of the list, so the later loop can remove items from
            // GewuenschterVertrag while it iterates. Contracts added further down are not part of
            // this copy.
            List<BT_GewuenschterBavVertrag> listeGewuenschteVertraege = analysePartnerDaten.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().ToList();

            if (info != null && info.IstDreiStufenModell)
            {
                // Stufenmodell
                // Alt                                      
                BT_GewuenschterBavVertrag stufeAltOderNichtsMitStufe = listeGewuenschteVertraege.FirstOrDefault(v => v.Stufe == 1);

				if (stufeAltOderNichtsMitStufe == null)
				{
					stufeAltOderNichtsMitStufe = listeGewuenschteVertraege.FirstOrDefault(v => !v.Stufe.HasValue);    // null als Stufe? --> als ersteStufe verstehen

					if (stufeAltOderNichtsMitStufe == null)
					{
						// neu
						stufeAltOderNichtsMitStufe = new BT_GewuenschterBavVertrag()
						{
							VorgabeArt = info.VorgabeArt,
							Stufe = 1
						};
						analysePartnerDaten.GewuenschterVertrag.Add(stufeAltOderNichtsMitStufe);
					}
					else
					{
						stufeAltOderNichtsMitStufe.VorgabeArt = info.VorgabeArt;
						stufeAltOderNichtsMitStufe.Stufe = 1;
					}
				}
				else
				{
					stufeAltOderNichtsMitStufe.VorgabeArt = info.VorgabeArt;
				}

				// The Durchfuehrungsweg and start date of tier 1's first life product are used to
				// seed tiers 2 and 3. Both stay null when tier 1 has no product.
				var produktAlt = stufeAltOderNichtsMitStufe.AbfrageLebenProdukt().FirstOrDefault();
				BT_ST_Durchfuehrungsweg? dfwTyp = null;
				DateTime? produktBeginn = null;

				if (produktAlt != null)
				{
					dfwTyp = produktAlt.GetDurchfuehrungsweg();
					produktBeginn = produktAlt.Beginn_DateTime;
				}


				// Neu 
				BT_GewuenschterBavVertrag stufeNeu = listeGewuenschteVertraege.FirstOrDefault(v => v.Stufe == 2);
				if (stufeNeu == null)
				{
					BT_GewuenschterBavVertrag stufe2 = new BT_GewuenschterBavVertrag()
					{
						VorgabeArt = info.VorgabeArt,
						Stufe = 2
					};
					stufeNeu = stufe2;
					analysePartnerDaten.GewuenschterVertrag.Add(stufeNeu);
				}
				else
				{
					stufeNeu.VorgabeArt = info.VorgabeArt;
				}

				// Plus 
				BT_GewuenschterBavVertrag stufePlus = listeGewuenschteVertraege.FirstOrDefault(v => v.Stufe == 3);
				if (stufePlus == null)
				{
					BT_GewuenschterBavVertrag stufe3 = new BT_GewuenschterBavVertrag()
					{
						VorgabeArt = info.VorgabeArt,
						Stufe = 3
					};
					stufePlus = stufe3;
					analysePartnerDaten.GewuenschterVertrag.Add(stufePlus);
				}
				else
				{
					stufePlus.VorgabeArt = info.VorgabeArt;
				}

				// Produkt Beginn und DFW in neue Verträge einfüllen
				(stufeNeu.AbfrageLebenProdukt().FirstOrDefault() ?? stufeNeu.NeuesLebenProdukt(produktBeginn)).SetDurchfuehrungsweg(dfwTyp);
				(stufePlus.AbfrageLebenProdukt().FirstOrDefault() ?? stufePlus.NeuesLebenProdukt(produktBeginn)).SetDurchfuehrungsweg(dfwTyp);
			}
			else
			{
				// Outside the variant model only one contract is kept: the first with
				// StufeIstGewuenscht true, or else the first in the list. If the list is empty,
				// nothing is created.
				BT_GewuenschterBavVertrag stufeAnzeigen = listeGewuenschteVertraege.FirstOrDefault(v => v.StufeIstGewuenscht == true);
				if (stufeAnzeigen == null)
				{
					stufeAnzeigen = listeGewuenschteVertraege.FirstOrDefault();   // ersten in Liste behandeln als Antwort auf BruttoBeitrag
				}

				foreach (BT_GewuenschterBavVertrag v in listeGewuenschteVertraege)
				{
					if (v == stufeAnzeigen)
					{

						if (info == null)
						{
							v.VorgabeArt = null;
						}
						else
						{
							v.VorgabeArt = info.VorgabeArt;
						}
						// Clearing both tier fields makes Create treat this contract as a
						// non-variant entry.
						v.Stufe = null;
						v.StufeIstGewuenscht = null;
					}
					else
					{
						// direkte Produkt-Löschung
						analysePartnerDaten.GewuenschterVertrag.Remove(v);
						// Each removed contract's first life product, if it has a non-blank ID,
						// also loses its net history. analyseDaten is used only here, so it must
						// be non-null whenever more than one contract exists.
						var stufeLoeschenProdukt = v.AbfrageLebenProdukt().FirstOrDefault();

                        if (stufeLoeschenProdukt != null && !string.IsNullOrWhiteSpace(stufeLoeschenProdukt.ID))
                        {
							analyseDaten.LoescheNettoVerlauf(stufeLoeschenProdukt.ID);
						}

					}
				}
			}
		}
    }
}
