/*
 * Reduces the customer's preselected tariffs to those that also appear in the given list of
 * fitting identifiers. Each preselected ArtID has "xx" replaced by "29". It also gets the suffix
 * "E" when a single premium is paid and the contract does not start immediately. Only the
 * resulting identifiers found in the fitting list are kept, in the order of the preselection.
 * Example: "NRxx01" becomes "NR2901", then "NR2901E" with a deferred single premium, and survives
 * only if the list contains "NR2901E".
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenTOP.Vorgabe;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Tarife.Tarifauswahl
{
	internal class AusgewaehltPassendeTarifeFactory
	{
		private readonly Vorgaben _vorgabe;
		private readonly List<BT_TarifArt> _vorgegebeneTarife;
		private readonly List<string> _allePassendenTarife;

		private AusgewaehltPassendeTarifeFactory(Vorgaben vorgabe, List<string> allePassendenTarife)
		{
			_vorgabe = vorgabe;
			_vorgegebeneTarife = vorgabe.Daten.Tarifauswahl.TarifauswahlListe;
			_allePassendenTarife = allePassendenTarife;
		}

		private Vorgaben Vorgabe
		{
			get { return _vorgabe; }
		}

		private List<BT_TarifArt> VorgegebeneTarife
		{
			get { return _vorgegebeneTarife; }
		}

		private List<string> AllePassendenTarife
		{
			get { return _allePassendenTarife; }
		}

		public static List<string> ErzeugeListe(Vorgaben vorgabe, List<string> allePassendenTarife)
		{
			var factory = new AusgewaehltPassendeTarifeFactory(vorgabe, allePassendenTarife);
			return factory.ErstelleListe();
		}

		private List<string> ErstelleListe()
		{
			var passendeTarife = VorgegebeneTarife.Select(btTarifArt => btTarifArt.ArtID).ToList();

			for (int i = 0; i < passendeTarife.Count; i++)
			{
				// Replace swaps every "xx" occurrence and is case-sensitive, so "XX" stays
				// unchanged.
				passendeTarife[i] = passendeTarife[i].Replace("xx", "29");
			}

			var einmalbeitrag = "";
			// Immediate start takes precedence over single premium, matching the fitting list,
			// where immediate-start tariffs never carry the "E" suffix.
			if (!Vorgabe.Daten.TermineUndDauern.Sofortbeginnend && Vorgabe.Daten.Zahlweisen.Einmalbeitrag)
			{
				einmalbeitrag = "E";
			}

			// Identifiers missing from the fitting list are dropped rather than reported.
			// Duplicate preselections stay duplicated.
			passendeTarife = passendeTarife.Where(tarif => AllePassendenTarife.Contains(tarif + einmalbeitrag))
			                               .Select(tarif => tarif + einmalbeitrag)
			                               .ToList();

			return passendeTarife;
		}
	}
}
