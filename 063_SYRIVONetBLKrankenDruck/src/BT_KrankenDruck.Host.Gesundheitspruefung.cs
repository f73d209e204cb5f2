/*
 * Assembles the ordered print blocks (BT_DruckInfo) for the health-check section of a health
 * insurance document, plus small formatting and rule helpers. ÜbersichtHostGesundheitspruefung
 * first builds a set of person variables shared by every header. In the full mode it then adds a
 * heading and the question-and-answer blocks of the first populated question complex. In both
 * modes it adds the check results taken from the application's check record. Each result text is
 * passed as Base64 to ErzeugePrüfergebnisse, which turns every decoded line into a block and ends
 * the list with a closing block; the header and continuation-header blocks built beforehand are
 * attached to these as TabellenKopf.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;  
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Druck;
using System.Text;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.KrankenDruck
{
	public partial  class BT_KrankenDruck : BT_KrankenBasis 
	{
		/// <summary>
		/// Übersicht der Liste der Host BDU-Gesundheitsfraben
		/// Falls nurPrüfergebnisse == true, wird nur das Prüfergebnis ausgegeben, 
		/// ansonsten die Gesundheitsfragen und Prüfergebnisse ausgegeben
		/// </summary>
		private IEnumerable<BT_DruckInfo> ÜbersichtHostGesundheitspruefung(bool nurPrüfergebnisse = true)
		{
            // Only changes the heading text in the full mode; it is true when the application's
            // module name matches the quick-check module.
            var istSchnellpruefung = Antrag != null && Antrag.Modulname == Modul.CheckantragSchnellpruefung.ToString();

			var druckListe = new List<BT_DruckInfo>();

            // The full mode prints for the first insured person, the results-only mode for the
            // customer; either may be null, and every person field below then falls back to an
            // empty string.
            BT_Person person = !nurPrüfergebnisse ? base.GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() : base.getKunde();

		    var liste = new List<BT_DruckVarWert>();
		    // The full mode carries heading and policy number, the results-only mode the
		    // application date instead; the person variables that follow are common to both.
		    if (!nurPrüfergebnisse)
		    {
                liste.Add(new BT_DruckVarWert("ueberschrift", istSchnellpruefung ? "Ergebnis aus der Schnellprüfung" : "Gesundheitsprüfung zu VSNR"));
                liste.Add(new BT_DruckVarWert("vsnr", (Antrag == null || Antrag.Vertragsnummer == null) ? string.Empty : Antrag.Vertragsnummer.Versicherungsscheinnummer ?? string.Empty));
		    }
		    else
		    {
                liste.Add(new BT_DruckVarWert("antragsdatum", Antrag == null ? string.Empty : Antrag.Antragsdatum_Datum ?? string.Empty));
		    }
            
            liste.Add(new BT_DruckVarWert("name", person == null ? string.Empty : person.Name ?? string.Empty));
            liste.Add(new BT_DruckVarWert("vorname", person == null ? string.Empty : person.Vorname ?? string.Empty));
            liste.Add(new BT_DruckVarWert("geburtsdatum", person == null ? string.Empty : person.Geburtsdatum_Datum ?? string.Empty));
            liste.Add(new BT_DruckVarWert("geschlecht", person == null ? string.Empty : BT_EnumToString.Geschlecht(person.Geschlecht) ?? string.Empty));

            BT_DruckInfo a, fort;
            // erzeuge die Überschrift
            if (!nurPrüfergebnisse)
            {
                // Both header blocks copy liste, so their extra was variable does not end up in
                // the shared list; only a starts a new page, and fort is the continuation header
                // handed to later blocks.
                a = new BT_DruckInfo("BT041U000", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", "Gesundheitsangaben") }) { VariantenNrInReport = 410, BausteinAufNeuerSeite = true, ElmevexName = "BT_Kranken_Allgemein.elmevex" };
                fort = new BT_DruckInfo("BT041U000", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", "Fortsetzung der Gesundheitsangaben") }) { VariantenNrInReport = 410, ElmevexName = "BT_Kranken_Allgemein.elmevex" };
            

            druckListe.Add(a);
            // Erzeuge Liste aller Fragen und Antworten
            var gesdruckListe = new List<BT_DruckInfo>();
            // Only the person's first risk check is printed, and within it only the first question
            // complex that has at least one element; any other complexes are ignored.
            var riskpruefung = person != null ? person.ZusaetzlichePartnerdaten.OfType<BT_Risikopruefung>().FirstOrDefault() : null;
            if (riskpruefung != null && riskpruefung.Fragenkomplex.OfType<BT_Fragenkomplex>().Any(f => f.Element.OfType<BT_Element>().Any()))
            {
                var Gesundheitsfragen = riskpruefung.Fragenkomplex.OfType<BT_Fragenkomplex>().First(f => f.Element.OfType<BT_Element>().Any());

                var ergtext = new Dictionary<string, string>();
                var antwPos = new AntwortenPos();
                // Null elements and elements flagged by a technical info with ID keinDruck and
                // value true are left out.
                var list = Gesundheitsfragen.Element.Where(e => e != null && !e.TechnischeInfo.Any(t => t != null && t.ID == "keinDruck" && t.Wert == "true"));
                foreach (var s in list)
                {
                        // The answers of every element are collected into antwPos, which keeps
                        // them as groups in Antworten and Zusatzangaben; ergtext is shared across
                        // all calls.
                        antwPos.AddAntwortenPos(ErzeugeGesundheitsfragenPOSAntworten(s, ergtext, false, null));
                }
                if (antwPos.Antworten.Count > 0)
                {
                    var isFirst = true;
                    // The first answer group follows the heading directly; each later group gets
                    // fort as the header on its last block.
                    foreach (var li in antwPos.Antworten)
                    {
                        //nicht für/bei der 1. Tabelle wiederholen 
                        if (!isFirst)
                            li.Last().TabellenKopf = fort;

                        // A single-block group gets no group flags; in a group of two or more, the
                        // first and last blocks are marked and every block is joined to the group.
                        if (li.Count > 1)
                        {
                            //Gruppierung nur anwenden, wenn mehr als ein Baustein vorhanden ist
                            li.First().ErsterBausteinInGruppe = true;
                            li.Last().LetzterBausteinInGruppe = true;
                            li.ForEach(info => info.AnGruppeAnhaengen = true);
                        }

                        gesdruckListe.AddRange(li);
                        isFirst = false;
                    }
                }

                if (antwPos.Zusatzangaben.Count > 0)
                {
                    List<BT_DruckInfo> vor = null;
                    // Each group after the first decides the separator appended to the previous
                    // group: BT609T001 (6091) if it contains a block with variant 6061, otherwise
                    // BT609T000 (6090). For groups A, B (with 6061) and C: A gets 6091, B gets
                    // 6090, and C gets 6090 from the next step.
                    foreach (var grp in antwPos.Zusatzangaben)
                    {
                        if (vor != null)
                            vor.Add(!grp.Any(g => g.VariantenNrInReport == 6061) ? new BT_DruckInfo("BT609T000") { VariantenNrInReport = 6090, Abstand = BT_BausteinAbstand.leerz5 } : new BT_DruckInfo("BT609T001") { VariantenNrInReport = 6091, Abstand = BT_BausteinAbstand.leerz5 });
                        vor = grp;
                    }
                    // The last group always ends with the plain separator, so every
                    // additional-info group closes with exactly one separator block.
                    antwPos.Zusatzangaben.Last().Add(new BT_DruckInfo("BT609T000") { VariantenNrInReport = 6090, Abstand = BT_BausteinAbstand.leerz5 });
                    foreach (var li in antwPos.Zusatzangaben)
                    {
                            // Unlike the answer groups, every additional-info group, the first
                            // included, gets fort as header on its last block, which is now the
                            // separator.
                            li.Last().TabellenKopf = fort;
                        //Gruppierung nur anwenden, wenn mehr als ein Baustein vorhanden ist
                        if (li.Count > 1)
                        {
                            li.First().ErsterBausteinInGruppe = true;
                            li.Last().LetzterBausteinInGruppe = true;
                            li.ForEach(info => info.AnGruppeAnhaengen = true);
                        }
                        gesdruckListe.AddRange(li);
                    }
                }

                // All health-question blocks use the application template, replacing any template
                // set earlier, while the headings keep the general one.
                gesdruckListe.ForEach(info => info.ElmevexName = "BT_Kranken_Antrag.elmevex");
                druckListe.AddRange(gesdruckListe);
            }
			}


			// Erzeuge Liste der Prüfergebnisse aus Karna/Smallx
            var antragspr = Antrag != null ? Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.ST_10007_001_3) : null;
            // The check record of type ST_10007_001_3 is preferred; without one, the first check
            // record of any type is used.
            if (antragspr == null)// für CalneDexAuskunftMDF gibt es keine Art
                antragspr = Antrag != null ? Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() : null;

            // With two or more results the second one (index 1) counts as the on-site result; with
            // exactly one it is that one; with none it is null and an empty text is printed.
            var prüfErg = antragspr != null ? antragspr.Pruefergebnis.Take(2).LastOrDefault() : null;
            var strPruefErgebnis = (prüfErg != null)?(prüfErg.Ergebnistext ?? string.Empty):string.Empty;

			if (!nurPrüfergebnisse)
			{
                // In the full mode a is not added to the list here; it reaches the output only as
                // the header of the first result line inside ErzeugePrüfergebnisse.
                a = new BT_DruckInfo("BT041U001", liste) { VariantenNrInReport = 411 };
                fort = new BT_DruckInfo("BT041U000", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", "Fortsetzung der Prüfergebnisse") }) { VariantenNrInReport = 410 };
            }
            else
            {
                // In the results-only mode the heading names the database version of the on-site
                // result, or an older-version note when it has none; without any result it says
                // that none were produced.
                string txt = "Es wurden keine Prüfergebnisse vor Ort erzeugt";
                if (prüfErg != null)
                {
                    txt = "Prüfergebnisse\n (vor Ort erstellt mit Datenbankversion ";

                    txt += string.IsNullOrEmpty(prüfErg.Datenbankversion) ? "vor CalneDex 2015.01)" : prüfErg.Datenbankversion + ")";
                }
                a = new BT_DruckInfo("BT041U002", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", txt) }) { VariantenNrInReport = 412, BausteinAufNeuerSeite = true };
                fort = new BT_DruckInfo("BT041U002", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", "Fortsetzung der Prüfergebnisse (vor Ort erstellt)") }) { VariantenNrInReport = 412 };
                druckListe.Add(a);
            }
                // Set after both branches, so the header blocks of either mode use the general
                // template.
                a.ElmevexName = "BT_Kranken_Allgemein.elmevex";
                fort.ElmevexName = "BT_Kranken_Allgemein.elmevex";
			druckListe.AddRange(ErzeugePrüfergebnisse(strPruefErgebnis, a, fort, nurPrüfergebnisse));
			
            //Es wird nach der Überschneidung von AnamneseIK & GDDaten noch eine Aktualisierung durch die GD vorgenommen
            //falls dort Änderungen eingetreten sind, wird dann zwischen Prüfergebnissen (vor Ort) und 
            //Prüfergebnissen (an der GD) unterschieden
	        var prüfErg_fort = antragspr != null && antragspr.Pruefergebnis.Count > 1 ? antragspr.Pruefergebnis.FirstOrDefault() : null;
            // The first result (index 0) counts as the result updated at the GD, but only when at
            // least two exist, so a single result is never printed twice.
            var strPruefErgebnis_Fort = (prüfErg_fort != null) ? (prüfErg_fort.Ergebnistext ?? string.Empty) : string.Empty;

            if (nurPrüfergebnisse)
            {
                // This second section appears only in the results-only mode and only when the GD
                // result has text; it gets its own new-page heading and continuation header.
                if (!string.IsNullOrEmpty(strPruefErgebnis_Fort))
                {
                    string txt = "abweichende Prüfergebnisse\n (an der GD erstellt mit Datenbankversion ";

                    // The older-version note is used only when the on-site result has a version
                    // and the GD result has none; otherwise the GD version is appended as it
                    // stands.
                    if (prüfErg != null && prüfErg.Datenbankversion != null && string.IsNullOrEmpty(prüfErg_fort.Datenbankversion))
                        txt += "vor CalneDex 2015.01)";
                    else
                        txt = txt + prüfErg_fort.Datenbankversion + ")";
                    a = new BT_DruckInfo("BT041U002", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", txt) }) { VariantenNrInReport = 412, BausteinAufNeuerSeite = true };
                    fort = new BT_DruckInfo("BT041U002", new List<BT_DruckVarWert>(liste) { new BT_DruckVarWert("was", "Fortsetzung der Prüfergebnisse (an der GD erstellt)") }) { VariantenNrInReport = 412 };
                    a.ElmevexName = "BT_Kranken_Allgemein.elmevex";
                    fort.ElmevexName = "BT_Kranken_Allgemein.elmevex";
                    druckListe.Add(a);
                    druckListe.AddRange(ErzeugePrüfergebnisse(strPruefErgebnis_Fort, a, fort, nurPrüfergebnisse));
                }
            }
			return druckListe;
		
}
		/// <summary>
		/// Erzeuge eine BT_DruckInfo-Liste für Prüfergebnisse
		/// ergebnistext muss der Base64-String sein
		/// nurPrüfergebnisse = true: jedes Prüfergebnis wird mit der Prozedur BT042U000 gedruckt (jede Zeile auf die Seite bis abschließender Strich)
		/// ansonsten jede Zeile wird nacheinander auf die Seite gedruckt
		/// </summary>
		private IEnumerable<BT_DruckInfo> ErzeugePrüfergebnisse(string ergebnistext, BT_DruckInfo kopf, BT_DruckInfo kopfFortsetzung, bool nurPrüfergebnisse)
		{
			var druckListe = new List<BT_DruckInfo>();
			try
			{
				// A null text becomes empty, and text that is not valid Base64 is also replaced by
				// an empty string, so a bad value prints as an empty result instead of throwing.
				var b = Convert.FromBase64String(ergebnistext ?? string.Empty);
				ergebnistext = Encoding.UTF8.GetString(b);
			}
			catch (System.Exception)
			{
				ergebnistext = string.Empty;
			}
			var prüfergebnisse = new List<string>(ergebnistext.Split(new[] { "\n" }, StringSplitOptions.None));
            // An empty first line is inserted, so the first block, which carries the header in the
            // full mode, holds no result text. Example: decoded A\nB\n splits into A, B and an
            // empty entry; after the insert the list is empty, A, B, empty, and the trailing empty
            // entry is then removed.
            prüfergebnisse.Insert(0, string.Empty);
            // An empty text ends as one empty line: the inserted entry and the split's single
            // empty entry make two, and the last is removed.
            if (prüfergebnisse.Count > 1 && prüfergebnisse.LastIndexOf(string.Empty) == prüfergebnisse.Count - 1)
                prüfergebnisse.RemoveAt(prüfergebnisse.LastIndexOf(string.Empty));
			var isFirst = true;
			foreach (var s in prüfergebnisse)
			{
				var liste = new List<BT_DruckVarWert>()
				            	{
				            		new BT_DruckVarWert("ergebnistext", s??string.Empty)
				            	};
				// Every line after the first uses the continuation header. The first line has no
				// header in the results-only mode, where the caller has already added the heading;
				// in the full mode it carries the header block.
				if (!isFirst)
					druckInf = new BT_DruckInfo("BT042U000", liste) { VariantenNrInReport = 420, Abstand = BT_BausteinAbstand.leerz5, TabellenKopf = kopfFortsetzung};
				else
					druckInf = nurPrüfergebnisse ? new BT_DruckInfo("BT042U000", liste) { VariantenNrInReport = 420, Abstand = BT_BausteinAbstand.leerz5 } : new BT_DruckInfo("BT042U001", liste) { VariantenNrInReport = 421, TabellenKopf = kopf };
				druckInf.ElmevexName = "BT_Kranken_Allgemein.elmevex";
				druckListe.Add(druckInf);
				isFirst = false;
			}
			// Every result list, even one for an empty text, ends with this closing block.
			druckListe.Add(new BT_DruckInfo("BT043U000") { VariantenNrInReport = 430, Abstand = BT_BausteinAbstand.leerz5, ElmevexName = "BT_Kranken_Allgemein.elmevex" });
			return druckListe;
		}

	    private static string ToStringN2(decimal wert, bool defaultNullJN = true)
	    {
            // The first format always shows two decimals, e.g. 1234.567 gives 1,234.57 in the
            // current culture's separators and 0 gives 0.00; the second drops trailing decimal
            // zeros and gives an empty string for 0.
            return defaultNullJN ? wert.ToString("#,##0.00") : wert.ToString("#,##.##");
	    }

	    private static string ToStringN0(decimal wert, bool defaultNullJN)
	    {
            // Rounds to whole numbers; with defaultNullJN set, 0 prints as 0, otherwise as an
            // empty string.
            return defaultNullJN ? wert.ToString("#,#0") : wert.ToString("#,##");
	    }

        private static string ErzeugeAnwartschaftText(BT_Tarif tarif)
        {
            // An empty string is returned when there is no tariff or no waiting-period ID, or when
            // the ID is 0; GrosseAnwartschaft_2 gives the "gr." note and every other value gives the "kl."
            // note.
            return (tarif == null || !tarif.AnwartschaftID.HasValue || tarif.AnwartschaftID == 0) ? string.Empty : (tarif.AnwartschaftID == BT_ST_Anwartschaft.GrosseAnwartschaft_2 ? "gr. AwV " : "kl. AwV ");
        }

        /// <summary>
        /// Wird während der Antragsbearbeitung oder bei HinweistexteAntrag geprüft, ob für das Dokument FB2 eine Lastschrift vorhanden sein muss 
        /// </summary>
        private  bool HatLastschriftPflicht()
        {
            // A direct debit is always required when VN has a Gruppenvertragspartner or when
            // _istAuslandsreise or _hatTarifNpv is set; otherwise the result of
            // IstBrillenversicherung decides.
            if ((VN == null || VN.Gruppenvertragspartner == null) && !_istAuslandsreise && !_hatTarifNpv)
                return IstBrillenversicherung();
            return true;
        }
	}
}
