/*
 * Runs an external life-insurance calculation program and merges its result back into the current
 * business data. The method first saves and clears some request state (extra TAAs, document
 * requests, per-partner risk checks) and, for premium-deposit products, recomputes the preset
 * premium. It then writes the data to a temporary input XML, starts the executable with the input
 * and output paths, and waits up to PROCESSTIMEOUT. After a normal exit it reads the output file,
 * puts the saved state back and recalculates the premium-deposit values. It returns the collected
 * messages, or a time-out error if the process had to be killed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.MatheFunktionen;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis.Properties;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumVorgabeBerechnungErweitert;

// ReSharper disable once CheckNamespace
namespace SYRIVO.Net.BL.Leben
{
	/// Aufruf der externen Rechenregeln
	public partial class BT_Leben : BT_LebenBasis, IBT_BiproLebenWebservice
	{
		/// <summary>
		/// Aufruf der externen Rechenregeln
		/// </summary>
		/// <returns>
		/// </returns>
		public IEnumerable<IBT_Meldung> AufrufRechnung(bool _partnerVertrag)
		{
			// Configured program folder; it locates the executable, serves as working directory
			// and decides the registry path below.
			string btPlusPfad = GetBtplusPfadAusConfig();
			BT_List<IBT_Meldung> meldungenRuntnergeladen = new BT_List<IBT_Meldung>();

			// The temp folder is created on demand, so writing the input XML later cannot fail on
			// a missing directory.
			if (!Directory.Exists(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR))
			{
				Directory.CreateDirectory(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
			}

			// One GUID names both files, so input and output of a single run belong together and
			// concurrent runs never share a file.
			Guid guid = Guid.NewGuid();
			string path_in = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("LvWandlerIn_{0}.xml", guid));
			string path_out = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("LvWandlerOut_{0}.xml", guid));

			// Partnervertrag
			if(_partnerVertrag)
			{
				// Partner contracts get a distinct file name prefix but reuse the same GUID, so
				// the pairing stays intact.
				path_in = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("LvWandlerIn_PartnerVertrag_{0}.xml", guid));
				path_out = Path.Combine(DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR, string.Format("LvWandlerOut_PartnerVertrag_{0}.xml", guid));
			}

			string exePfad = Path.Combine(btPlusPfad, BTLVS210EXE);

			// This check runs before any state is cleared or changed, so a missing executable
			// leaves the data untouched; the error is logged and thrown.
			if(!File.Exists(exePfad))
			{
				IBT_Meldung fehler = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Technisch_Allgemeiner_Fehler, string.Format(Resources.FehlerLebenExeUngueltigerPfad, BTLVS210EXE, exePfad));
				Log4BT.Fehler(BT_LogBereich.BT_Leben, new BT_Exception(fehler));
				throw new BT_Exception(fehler);
			}

			BT_Antrag antrag = new BT_Antrag();

			// With only an offer present, a new BT_Antrag receives selected offer fields. With an
			// existing Antrag, that object is used directly, so the Clear below acts on its own
			// list. With neither, an empty new BT_Antrag is used.
			if(Antrag == null && Angebot != null)
			{
				antrag.ZusaetzlicheGeschaeftsvorgangDaten = Angebot.ZusaetzlicheGeschaeftsvorgangDaten;
				antrag.Verkaufsprodukt = Angebot.Verkaufsprodukt;
				antrag.Partner = Angebot.Partner;
				antrag.Dokumentanforderung = Angebot.Dokumentanforderung;
				antrag.Datei = Angebot.Datei;
				antrag.Versicherungsnehmer = Angebot.Versicherungsnehmer;
				antrag.Vermittler = Angebot.Vermittler;
			}
			else if(Antrag != null)
			{
				antrag = Antrag;
			}

			// Snapshot of the document requests; they are written back to Daten after the process
			// has exited.
			BT_List<BT_Dokumentanforderung> alteDokumentanforderung = new BT_List<BT_Dokumentanforderung>();
			foreach(BT_Dokumentanforderung dokument in Daten.Dokumentanforderung)
			{
				alteDokumentanforderung.Add(dokument);
			}
			antrag.Dokumentanforderung.Clear();

			// Extra TAAs are copied and then removed before serialization, and re-added only after
			// the process has exited.
			BT_List<BT_TAA> alteTAAs = new BT_List<BT_TAA>();
			foreach(BT_TAA weitereTAA in TAA.WeitereTAAs)
			{
				alteTAAs.Add(weitereTAA);
			}
			TAA.WeitereTAAs.Clear();

			// Set when the premium list was rebuilt for a deposit product; after the run it
			// triggers marking the main preset as a deposit preset.
			bool beitragListeChanged = false;
			if (LebenProdukt.HatBeitragsdepot())
			{
				BT_Produkt produkt = LebenProdukt;

				// Only when the preset kind is the premium deposit are the main-insurance presets
				// removed and replaced. If the main insurance or any rider has a premium
				// deduction, the preset becomes the amount to pay, otherwise the gross premium.
				if (BT_VorgabeArtInfo.IstVorgabeArtBeitragsdepot(produkt))
				{
					produkt.LoescheVorgabeberechnungenHV();

					BT_Elementarprodukt hv = produkt.GetHauptVersicherung();
					List<BT_Elementarprodukt> zvs = produkt.GetZusatzVersicherungen();

					if (hv.HatBeitragsabzug() || zvs.Any(_zvs => (_zvs.HatBeitragsabzug())))
					{
						BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.ZuZahlenderBeitrag, produkt);
					}
					else
					{
						BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, produkt);
					}

					// Payment duration and payment frequency come from the main elementary product
					// and are copied onto the product.
					BT_Elementarprodukt versDepot = this.LebenElementarProduktHV;

					int beitragsZahlungsdauerJahre = versDepot.GetBeitragsZahlungsDauerJahre();
					int beitragsZahlungsdauerMonate = versDepot.GetBeitragsZahlungsDauerMonate();
					BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(produkt, beitragsZahlungsdauerJahre, beitragsZahlungsdauerMonate);

					if (produkt.Beitragsdepot.Entnahmedauer == null)
					{
						produkt.Beitragsdepot.Entnahmedauer = new BT_Dauer();
					}

					// The withdrawal duration always equals the product's payment duration in
					// years; the depot calculator then derives the premium that becomes the preset
					// value.
					produkt.Beitragsdepot.Entnahmedauer.LaufzeitJahre = produkt.GetBeitragszahlungsdauerInJahren();
					BT_Vorgabewert.SetVorgabeWert(BT_Beitragsdepotrechner.BerechneBeitrag(produkt), produkt);

					BT_ST_Zahlungsweise? vdZahlweise = versDepot.GetZahlweise();
					produkt.SetZahlweise(vdZahlweise);

					// The first premium that is not a top-up takes begin, end and collection from
					// the main element's first premium. A clone of it is kept as the deposit
					// withdrawal amount.
					BT_Beitrag einmalbeitrag = produkt.Beitrag.FirstOrDefault(_btrg => (BT_EnumBeitragErweitert)_btrg.ArtID != BT_EnumBeitragErweitert.Zuzahlung);
					BT_Beitrag beitragVD = versDepot.Beitrag.FirstOrDefault();
					if (einmalbeitrag != null && beitragVD != null)
					{
						einmalbeitrag.Beginn_DateTime = beitragVD.Beginn_DateTime;
						einmalbeitrag.Ablauf_DateTime = beitragVD.Ablauf_DateTime;
						einmalbeitrag.Erhebung = beitragVD.Erhebung;
						if (produkt.Beitragsdepot != null)
						{
							produkt.Beitragsdepot.Entnahmebetrag = einmalbeitrag.Clone() as BT_Beitrag;
						}
					}
					beitragListeChanged = true;
				};
			}

			// The history of both products is emptied before the data is written.
			LebenProdukt.Verlauf.Clear();

			BT_Produkt produktMitZweiterHV = LebenProduktMitZweiterHV;

			if (produktMitZweiterHV != null)
			{
				produktMitZweiterHV.Verlauf.Clear();
			}

			// Risk checks are saved per partner ID before the run. Afterwards every partner's
			// current risk checks are removed and these saved lists are re-attached by ID.
			List<Tuple<string, List<BT_Risikopruefung>>> risikoPruefungsListe = new List<Tuple<string, List<BT_Risikopruefung>>>();

			foreach (var partner in PartnerListe)
			{
				if (partner.GetRisikopruefung() != null)
				{
					risikoPruefungsListe.Add(new Tuple<string, List<BT_Risikopruefung>>(partner.PartnerID, partner.GetRisikopruefung()));
				}
			}

			// Any serialization failure becomes a BT_Exception that carries the serialization
			// message and the original exception text.
			try
			{
				XmlSchreiben(path_in);
			}
			catch(Exception ex)
			{
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Technisch_Allgemeiner_Fehler, string.Format("{0} {1}", Resource.FehlerSerialisierung, ex.Message)));
			}

			// Marks a time-out kill. It skips output evaluation, reading the result and all
			// deposit post-processing, and leads to the time-out error at the end.
			bool ursacheProcessKill = false;


			using(Process p = new Process())
			{
				// The start options set here must enable output redirection, because
				// BeginOutputReadLine and BeginErrorReadLine throw without it.
				ProzessAufrufParameter(p);

				p.StartInfo.FileName = exePfad;

				// The third argument is passed only when BT-plus IDs exist. Every argument is
				// quoted so that paths with spaces stay one argument each.
				if (this.BTplusIDsVorhanden)
				{
					string btPlusProperties = PropertiesFuerBtPlusAufruf();

					p.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\"", path_in, path_out, btPlusProperties);
				}
				else
				{
					p.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\"", path_in, path_out);
				}

				p.StartInfo.WorkingDirectory = btPlusPfad;

				Log4BT.Debug(BT_LogBereich.BT_Leben, string.Format("Pfad zur BTPlus/Arbeitsverzeichnis: {0}", btPlusPfad));

				// If the last folder of the configured path is "bin" in any case, the registry is set to its
				// parent folder; otherwise it is set to the path itself.
				if(Path.GetFileName(btPlusPfad.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)).ToLower() == "bin")
				{
					// Example: for a configured path ending in the folder bin, the registry
					// receives its parent folder.
					DirectoryInfo pathBtPlus = Directory.GetParent(btPlusPfad);

					if(pathBtPlus != null)
					{
						SetRegistryFuerBTplus(pathBtPlus.FullName);
					}
				}
				else
				{
					SetRegistryFuerBTplus(btPlusPfad);
				}

				Log4BT.Info(BT_LogBereich.BT_Leben, "Aufruf der Rechnung vor dem Prozess-Start");

				p.Start();

				StringBuilder sbOutput = new StringBuilder();
				StringBuilder sbError = new StringBuilder();

				// Output and error are read asynchronously, so the child cannot block on a full
				// pipe. Each line is appended with a line break.
				p.OutputDataReceived += (sender, args) => { sbOutput.AppendLine(args.Data); };
				p.ErrorDataReceived += (sender, args) => { sbError.AppendLine(args.Data); };

				p.BeginErrorReadLine();
				p.BeginOutputReadLine();

				// After a timed wait succeeds, the parameterless WaitForExit also waits until the
				// asynchronous output has been fully delivered to the two builders. On time-out
				// the process is killed and awaited before its exit code or files are touched.
				if (p.WaitForExit(PROCESSTIMEOUT))
				{
					p.WaitForExit();
				}
				else
				{
					p.Kill();
					p.WaitForExit();
					ursacheProcessKill = true;
				}

				// Output and exit code are evaluated only for a process that ended on its own.
				if (!ursacheProcessKill)
				{
					string rtnError = sbError.ToString();
					string rtnOut = sbOutput.ToString();

					if (rtnOut.Length > 0)
					{
						Log4BT.Info(BT_LogBereich.BT_Leben, string.Format("Aufruf von btLVSexe :{0} {1} {2}\r\n{3}", btPlusPfad, path_in, path_out, rtnOut));
					}
					bool success = false;
					// The run counts as successful when the last non-empty line is "READY".
					// The handlers end each line with the platform's line break, so the output
					// splits into its lines. A non-zero exit code is
					// treated as an error only when that check fails.
					string[] rtnArr = rtnOut.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
					if (rtnArr.Length > 0 && rtnArr[rtnArr.Length - 1] == "READY")
					{
						success = true;
					}
					// Example: exit code 3 with READY as the last line counts as success, and exit
					// code 0 without READY raises no error here either.
					if (p.ExitCode != 0 && !success)
					{
						Log4BT.FatalerFehler(BT_LogBereich.BT_Leben, new Exception(string.Format("{0}\n{1}", btPlusPfad, rtnError)));
						string errorText = rtnOut;

						// The error text is taken from the third-to-last line, after the first
						// "Fehler: " marker. With fewer than three lines or without the marker,
						// the whole standard output is used.
						if (rtnArr.Length >= 3)
						{
							string[] msgSplit = rtnArr[rtnArr.Length - 3].Split(new string[] { "Fehler: " }, StringSplitOptions.RemoveEmptyEntries);
							if (msgSplit.Length > 1)
							{
								errorText = msgSplit[1];
							}

						}

						// The generic text is the fallback. The exit codes checked below replace
						// any text extracted above with their own fixed message.
						if (String.IsNullOrWhiteSpace(errorText))
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}", exePfad, p.ExitCode);
						}

						if (p.ExitCode == -1)
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}. Keine XML-Datei übergeben.", exePfad, p.ExitCode);

						}

						if (p.ExitCode == -10)
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}. Bitte ELMEVEX-Pfad prüfen.", exePfad, p.ExitCode);
						}

						if (p.ExitCode == -1073741515)
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}. Fehlen DLLs, DEBUG-DLLs oder alte Fonds/Depots zur Berechnung verwendet? Überprüfung btlvs210.exe mit Dependency Walker.", exePfad, p.ExitCode);

						}

						if (p.ExitCode == -1073741511)
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}. Haben sich Methoden geändert und sind nicht alle C++-DLLs erzeugt?", exePfad, p.ExitCode);
						}

						if (p.ExitCode == -1073741819)
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}. Sind Klassen erweitert worden und sind nicht alle C++-DLLs erzeugt?", exePfad, p.ExitCode);
						}

						if (p.ExitCode == -1073740940)
						{
							errorText = string.Format("Das Rechenmodul ({0}) hat einen Fehler verursacht. Exitcode: {1}. Fehlerhafte Übergabe bei Zeigern?", exePfad, p.ExitCode);
						}

						// The method leaves here by exception, so the restore steps, the deposit
						// processing and the deletion of the temp files below do not run.
						IBT_Meldung fehler = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Technisch_Allgemeiner_Fehler, "Fehler: " + errorText);
						this.Meldungen.Add(fehler);
						throw new BT_Exception(fehler);
					}



				}

				if (p.HasExited)
				{
					if (!ursacheProcessKill)
					{
						// Wenn aus der btLVS.exe nicht die richtige Version kommt, dann können die Produkte nicht zum Rechner
						// zurückkommen, weshalb sie zwischengespeichert werden müssen. Danach wird die Rechenschleife wieder
						// hochgefahren, damit die Rechenregeln der Prämienrechnung korrekt durchlaufen werden.
						BT_getOrder tempDatenGetOrder = DatenGetOrder;
						BT_getOffer tempDatenGetOffer = DatenGetOffer;

						// Reading the output can replace the order and offer request objects, so
						// the two saved references are put back right after it.
						RueckgabeAusExeEinlesen(path_out);

						DatenGetOrder = tempDatenGetOrder;
						DatenGetOffer = tempDatenGetOffer;

						// The && terms bind first: the capture check runs for web-service
						// consumers only, and only when no error message exists yet. If the check
						// adds errors, the TAA result is deleted.
						if (DatenGetOrder != null && WebService_JN(DatenGetOrder.Request.ConsumerID) || DatenGetOffer != null && WebService_JN(DatenGetOffer.Request.ConsumerID))
						{
							if (!HatFehlerInMeldungen())
							{
								PruefeErfassung();
								if (HatFehlerInMeldungen())
									BT_Basis.LoescheTAAErgebnis(TAA);
							}
						}
					}

					// For company pension products, a survivor benefit entered in euros is written
					// into the main annuity's preset. The field is then cleared so later
					// calculations don't reuse it.
					BT_Produkt hvLebenKalkulationsProdukt = this.LebenProdukt;

					if (hvLebenKalkulationsProdukt.IstBav())
					{
						BT_Rente bavRente = null;
						bavRente = hvLebenKalkulationsProdukt.GetHauptVersicherung() as BT_Rente;

						if (bavRente != null)
						{
							// Falls Benutzer einen Wert in Euro eingegeben hat, dann wird der in die Vorgabe eingetragen.
							if (this.hinterbliebenenEuro != null)
							{
								bavRente.Hinterbliebenenversorgung.VorgabeArt = BT_ST_VorgabeArt.Euro;
								bavRente.Hinterbliebenenversorgung.VorgabeWert = this.hinterbliebenenEuro;

								// Der Euro-Wert wird gelöscht für die nächste Rechnung
								this.hinterbliebenenEuro = null;
							}
						}
					}

					// Restores the extra TAAs and the document request list saved before
					// serialization.
					foreach (BT_TAA alteTAA in alteTAAs)
					{
						TAA.WeitereTAAs.Add(alteTAA);
					}
					Daten.Dokumentanforderung = alteDokumentanforderung;
				}
			}

			// Every risk check currently attached is removed from each partner. Then only the
			// saved lists are re-attached; IDs that GetPartner no longer finds are skipped.
			foreach (BT_Partner iteratePartner in PartnerListe)
			{
				foreach (BT_Risikopruefung risikoPruefung in iteratePartner.GetRisikopruefung())
				{
					iteratePartner.ZusaetzlichePartnerdaten.Remove(risikoPruefung);
				}
			}

			// Eingelesene Risikoprüfungen wieder an den Partner hängen.
			foreach (var risikoPruefungsTuple in risikoPruefungsListe)
			{
				BT_Partner partner = GetPartner(risikoPruefungsTuple.Item1);
				if (partner != null)
				{
					partner.ZusaetzlichePartnerdaten.AddRange(risikoPruefungsTuple.Item2);
				}
			}
			// Deposit post-processing runs only after a normal exit.
			if (false == ursacheProcessKill)
			{
				var lvprod = LebenProdukt;
				if (beitragListeChanged)
				{
					// The first main-insurance preset is switched to the deposit kind and gets a
					// fresh reference ID.
					var vorgabeart = lvprod.VorgabeBerechnung.FirstOrDefault(_vorgabe => _vorgabe.IstHvVorgabe(lvprod));
					if (vorgabeart != null)
					{
						vorgabeart.ArtID = BT_EnumVorgabeBerechnungErweitert.Beitragsdepot;
						vorgabeart.ReferenzAufObjektID = Guid.NewGuid().ToString();
					}
					// If messages exist and the net/gross premium differs from the withdrawal
					// amount, that premium becomes the withdrawal amount and the deposit value is
					// recomputed. All messages are then replaced by a single hint.
					if (Meldungen.Count > 0)
					{
						var nettobrutto = LebenProdukt.GetNettoBruttoBeitrag();
						if (nettobrutto != null&& LebenProdukt.Beitragsdepot.Entnahmebetrag != null)
						{
							if (nettobrutto.Betrag != null && LebenProdukt.Beitragsdepot.Entnahmebetrag.Betrag != null )
							{
								if (nettobrutto.Betrag != LebenProdukt.Beitragsdepot.Entnahmebetrag.Betrag)
								{//Einzahlbetrag ist rausgerechnet
									LebenProdukt.Beitragsdepot.Entnahmebetrag = nettobrutto;
									LebenProdukt.Beitragsdepot.Wert = BT_Beitragsdepotrechner.BerechneDepoteinzahlung(LebenProdukt, AktuellerBenutzer);
									Meldungen.Clear();
									var msg = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Service_Info_Hinweis, "Die Depoteinzahlung musste aufgrund von tariflichen\nMindestbeiträgen bzw. Mindestsummen angepasst werden.");
									Meldungen.Add(msg);
								}
							}
						}
					}
				}
				// The depot value is reset first and then recomputed only for the preset kinds
				// below, before the value trend is calculated.
				BT_Beitragsdepotrechner.KillDepotWert(lvprod);
				if (lvprod.HatBeitragsdepot())
				{
					// For a deposit preset by payment-in or by withdrawal duration, the withdrawal
					// amount is always the net/gross premium.
					if (LebenProdukt.Beitragsdepot.Vorgabe == BT_ST_VorgabeBeitragsdepot.Einzahlung ||
						LebenProdukt.Beitragsdepot.Vorgabe == BT_ST_VorgabeBeitragsdepot.Entnahmedauer)
					{
						LebenProdukt.Beitragsdepot.Entnahmebetrag = LebenProdukt.GetNettoBruttoBeitrag();
						if (LebenProdukt.Beitragsdepot.Vorgabe == BT_ST_VorgabeBeitragsdepot.Einzahlung)
						{
							if (LebenProdukt.Beitragsdepot.Entnahmedauer == null)
							{
								LebenProdukt.Beitragsdepot.Entnahmedauer = new BT_Dauer();
							}
							// The computed duration is clamped. Example: with 10 payment years, 12
							// becomes 10 and null becomes 10; 1 becomes 2. With 1 payment year
							// both checks apply, so only the second hint is kept.
							var laufzeit = BT_Beitragsdepotrechner.BerechneLaufzeit(LebenProdukt);
							bool recalc = false;
							//gültig für HV und ZV
							BT_MeldungsFactory fac = BT_Singleton<BT_MeldungsFactory>.Instance;
							IBT_Meldung meldung = null;
							int? jahre = LebenProdukt.GetBeitragszahlungsdauerInJahren();
							//wenn Berechnung ergeben hat, dass Laufzeit > Beitragszahldauer, dann Einzahlung(WErt) 
							//muss erhöht werden, da man nach der Zeit Einzahlungen vornehmen müsste, was gar nicht geht!
							if (laufzeit == null || laufzeit > jahre)
							{
								laufzeit = jahre;//Einzahlung auf Beitragszahlunsdauer reduzieren!
								recalc = true;
								meldung = fac.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Service_Info_Hinweis, "Depoteinzahlung übersteigt Ihre Vorgabe. Um Ihre gewünschte Einzahlung zu ermöglichen, wählen Sie bitte als Vorgabe \"Beitragsdepot\".");
							}
							if (laufzeit < 2)
							{
								laufzeit = 2;//Mindestlaufzeit von 2 Jahren
								recalc = true;
								meldung = fac.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.Service_Info_Hinweis, "Depoteinzahlung muss erhöht werden, da Mindesteinzahlung von 2 Jahresbeiträgen nicht erreicht ist.");
							}

							LebenProdukt.Beitragsdepot.Entnahmedauer.LaufzeitJahre = laufzeit;
							if (recalc)
							{
								// The payment-in is recomputed, and a hint added, only when the
								// duration was clamped; otherwise the existing value stays.
								LebenProdukt.Beitragsdepot.Wert = BT_Beitragsdepotrechner.BerechneDepoteinzahlung(LebenProdukt, AktuellerBenutzer);
								Meldungen.Add(meldung);
							}
						}
						else if (LebenProdukt.Beitragsdepot.Vorgabe == BT_ST_VorgabeBeitragsdepot.Entnahmedauer)
						{
							// For a withdrawal-duration preset, the payment-in is always
							// recomputed from the given duration.
							LebenProdukt.Beitragsdepot.Wert = BT_Beitragsdepotrechner.BerechneDepoteinzahlung(LebenProdukt, AktuellerBenutzer);
						}

					}

				}
				//Depotwert-Entwicklung ausrechnen
				BT_Beitragsdepotrechner.DepotWertEntwicklung(lvprod);

				//Hinweis Maximale Depoteinzahlung
				if (lvprod.HatBeitragsdepot())
				{
					BT_Beitragsdepot dp = lvprod.Beitragsdepot;
					if (dp != null)
					{
						if (dp.Wert != null)
						{
							// A hint is added when the depot value exceeds the maximum payment-in
							// configured for the current user.
							if (dp.Wert > BT_Beitragsdepotrechner.MAXDEPOTEINZAHLUNG(AktuellerBenutzer))
							{
								var factory = BT_Singleton<BT_MeldungsFactory>.Instance;
								MeldungHinzufuegen(factory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,BT_ST_Meldung.Hinweis, Resources.HinweisBeitragsdepotMaxEinzahlung));//dieses Zahl ist einstellbar und kann auch geändert werden.
							}
						}
					}
				}
				//Meldungen aus Vorgabe neu holen:
				meldungenRuntnergeladen = Meldungen;
				//Aktionen in der Berechnung nach der Berechnung:
				AktionenNachRechnung(meldungenRuntnergeladen);

			}

			// Both temp files are removed on every path that reaches this point, including a
			// time-out.
			if(File.Exists(path_in))
			{
				File.Delete(path_in);
			}

			if(File.Exists(path_out))
			{
				File.Delete(path_out);
			}

			// After a time-out the list is still the empty one created at the start, so the
			// time-out error is its first and only entry.
			if (ursacheProcessKill)
			{
				IBT_Meldung fehler = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Fehler: Die Berechnung kam zu keinem Ergebnis (Time-out).");
				meldungenRuntnergeladen.Insert(0, fehler);
				try
				{

					// The current data is stored in a memory stream and logged as a fatal error.
					// Any failure in this logging is swallowed, so the time-out result is still
					// returned.
					IBT_Meldung infoMSG = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "btLVS210.exe nach Time-out gekillt.");
					using (MemoryStream stream = new MemoryStream())
					{
						this.Daten.Speichern(stream);
						Log4BT.FatalerFehler(BT_LogBereich.BT_Leben, infoMSG, stream);
					}
				}
				catch {

				}
			}

			// After a normal run this is the instance's own Meldungen list itself; after a
			// time-out it is the separate list created at the start.
			return meldungenRuntnergeladen;
		}


	}
}
