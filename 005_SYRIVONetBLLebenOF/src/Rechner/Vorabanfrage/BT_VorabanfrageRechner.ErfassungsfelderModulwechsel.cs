/*
 * Builds the input fields for moving from a preliminary inquiry to an offer for a chosen product:
 * a heading group holding a hint text, a product combo box and a button row with one button. The
 * fields are built only when the first application check in the additional application data has a
 * result that is not a total rejection and the product list derived from it is not empty;
 * otherwise an empty list comes back. The selection lives in Produktauswahl, and the
 * ModulWechselButtonGedrueckt flag decides whether this pass also prepares the switch. The
 * returned list holds only the heading, and every other field hangs beneath it.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

#endregion using

namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
	public partial class BT_VorabanfrageRechner : BT_LebenOF
	{
		/// <summary>
		/// Gibt die Erfassungsfelder fuer den Wechsel von der Vorabanfrage in das Angebot des gewaehlten Produkts aus.
		/// </summary>
		private List<BT_ErfassungsfeldInfo> GetErfassungsfelderModulwechsel()
		{
			var felder = new List<BT_ErfassungsfeldInfo>();

			var antragsdaten = Daten as BT_Antrag;
			var antragspruefungen = antragsdaten.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
			// Only the first check is read; if there is none, or it has no result yet, no switch
			// fields are offered.
			if (antragspruefungen.Count() == 0 || antragspruefungen.FirstOrDefault().Pruefergebnis == null)
				return felder;

			var pruefergebnis = antragspruefungen.FirstOrDefault().Pruefergebnis;
			var listeProdukte = ListeFuerAngebotserstellung(pruefergebnis);

			if (pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.BT_100ProzentAblehnung || listeProdukte.Count == 0)
				return felder;


			// *** Oberpunkt, damit ein Standard-Dialog ansonsten angezeigt wird ***
			var ofWechselnOberpunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("WechselAngebot", "Angebot erstellen");
			ofWechselnOberpunkt.Uid = "Wechsel";
			ofWechselnOberpunkt.AddKennzeichen(BT_Kennzeichen.Ueberschrift);
			felder.Add(ofWechselnOberpunkt);

			var headline = BT_ErfassungsfeldFabrik.InfoOberpunkt("TextWechselAngebot", Resources.HinweisVorabanfrageWechselZumAngebot);
			ofWechselnOberpunkt.Add(headline);

			var ofWechseln = new List<BT_AuswahlEintrag<string>>();

			for (int i = 0; i < listeProdukte.Count; i++)
			{
				// The key is the list index as text and the shown text is the enum name, except
				// for EnteRisiko; for example, a list of EnteRisiko and then X gives the entries
				// ("0", "Risikoversicherung") and ("1", "X").
				ofWechseln.Add(new BT_AuswahlEintrag<string>(i.ToString(), (listeProdukte[i] == BT_LebenBasis.BT_EnumProdukteVorabanfrage.EnteRisiko) ?
				                                                     	"Risikoversicherung" : listeProdukte[i].ToString()));
			}

			var produktauswahl = BT_ErfassungsfeldFabrik.InfoComboBox("Produktauswahl", "Angebot erstellen für: ", ofWechseln);
			produktauswahl.Uid = "Produktauswahl";

			// With a single product, that product is preselected by its enum name, so pressing the
			// button works without a manual choice.
			if (ofWechseln.Count == 1)
				Produktauswahl = listeProdukte[0].ToString();

			// The current selection is the field's starting value, and the two delegates handle
			// reading and writing it.
			produktauswahl.AddTo(ofWechselnOberpunkt, Produktauswahl,
			                     new BT_ErfassungsfeldInfo.GetWertDelegateMitBiproObjekt(GetWertProduktauswahlObj),
			                     new BT_ErfassungsfeldInfo.SetWertDelegateMitBiproObjekt(SetWertProduktauswahlObj));

			var ofWechselnButtonZeile = new BT_ErfassungsfeldInfo();
			ofWechselnButtonZeile.Schluessel = "GruppeButtonZeileWechsel";
			ofWechselnButtonZeile.AnzeigeText = "ButtonZeile";
			ofWechselnButtonZeile.Typ = BT_Typ.GruppePhysisch;
		
			// The row is attached now, but the button is added to it only at the end, after its
			// data pairs are settled.
			ofWechselnButtonZeile.AddTo(ofWechselnOberpunkt);

			// nur im Falle der Vorabanfrage mit Hinweis auf das Angebot vor und dem Produktwechsel
			var ofButtonZumPrograumm = new BT_ErfassungsfeldInfo<bool?>();
			ofButtonZumPrograumm.Schluessel = "ButtonModulWechsel";
			ofButtonZumPrograumm.AnzeigeText = "zum Programm";
			ofButtonZumPrograumm.Uid = "ZumPrograumm"; // Wegen der BT_Viewmodelservice.Parts\AntraegeEingabeView.xaml, PartEditorAntragGruppierungLeben
			// The button starts unpressed, is optional and asks for no update of its own.
			ofButtonZumPrograumm.Wert = false;
			ofButtonZumPrograumm.PflichtFeld = false;
			ofButtonZumPrograumm.UpdateNoetig = false;
			
			// Der Button soll eine einfache Schaltfläche sein.
			ofButtonZumPrograumm.DatenPaare.Clear();
			
			// The switch is prepared only when the button was pressed and a product is chosen.
			if (ModulWechselButtonGedrueckt && !String.IsNullOrEmpty(Produktauswahl))
			{
				string produktBipro;
				BT_LebenBasis.BT_EnumProdukteVorabanfrage produktauswahlBI;
				// Produktauswahl holds the product's name, as the setter and the preselection above
				// store it. If parsing fails, the enum default is kept. If the lookup then
				// misses, produktBipro stays null.
				Enum.TryParse(Produktauswahl, out produktauswahlBI);
				produktzuordnung.TryGetValue(produktauswahlBI, out produktBipro);
				// A null result leaves the inquiry, the check and the button unchanged.
				var ergebniss = BiproBestuecken(produktBipro, true);
				if (ergebniss != null)
				{
					// After a successful fill, the inquiry is detached and the check is marked
					// fragenAmPOS and not ScanAntrag; the button's data pairs then carry the
					// result.
					TAA.Vorabanfrage = null;
					if (antragspruefungen.FirstOrDefault() != null)
					{
						antragspruefungen.FirstOrDefault().fragenAmPOS = true;
						antragspruefungen.FirstOrDefault().ScanAntrag = false;
					}
					BT_BasisOF.DatenpaareFuerDateiLadenBestuecken(ofButtonZumPrograumm, ergebniss);
				}
			}
			else if (ModulWechselButtonGedrueckt && String.IsNullOrEmpty(Produktauswahl))
			{
				// Pressing without a choice only adds a hint to the combo box, and nothing is
				// switched.
				produktauswahl.AddMeldung(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null,
				                                                                    "Bitte geben Sie das Modul an, in das Sie wechseln wollen"));
			}
			
			ofWechselnButtonZeile.Add(ofButtonZumPrograumm);
			return felder;
		}
	}
}
