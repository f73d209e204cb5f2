/*
 * Part of the life-insurance business logic: it turns selected products into existing-provision
 * building blocks for the BTplus exchange, and covers loading and saving offers, preparing the
 * BTplus call and gathering the people for an application. The conversion looks each product up in
 * the TAA and values its main cover as a guaranteed disability pension or as the projected old-age
 * pension or lump sum. For state-subsidised pensions it can split that value by the share of
 * contributions above the subsidised maximum. Registry entries, hidden-process settings and the
 * `-P` argument prepare the external BTplus program, and its XML result is read back with errors
 * raised as `BT_Exception`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Version;

using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

// -------------------------------------------------------------------------------------
// BT- Leben ? Businesslogik
// -------------------------------------------------------------------------------------

namespace SYRIVO.Net.BL.Leben {
	public partial class BT_Leben: BT_LebenBasis, IBT_BiproLebenWebservice {

		#region BTplus: Wandlung in Versorgungsbausteine

		/// <summary>
		/// Returns one block per product with a positive value, plus one extra block when a
		/// subsidised pension is split. A null ID list gives an empty list, while unknown IDs and
		/// products without a main cover are skipped.
		/// </summary>
		public List<BT_VorhandenerVersorgungsbaustein> WandelBiproLebenProdukteInVersorgungsbausteine(IEnumerable<string> _produktIDs, BT_ST_Versorgungsart _versArt, BT_ST_Zahlungsweise _zw) {
			if (_versArt != BT_ST_Versorgungsart.Alter &&
						_versArt != BT_ST_Versorgungsart.Berufsunfaehigkeit) {
				throw new ArgumentException("interner Fehler in Leben.WandelBiproLebenProdukteInVersorgungsbausteine: nur Alter oder BU erlaubt", "_versArt");
			}
			if (_zw != BT_ST_Zahlungsweise.Monatlich_8 &&
						_zw != BT_ST_Zahlungsweise.Einmalig_6) {
				throw new ArgumentException("interner Fehler in Leben.WandelBiproLebenProdukteInVersorgungsbausteine: nur monatlich oder einmalig erlaubt", "_zw");
			}
			var ret = new List<BT_VorhandenerVersorgungsbaustein>();
			if (_produktIDs == null) {
				return ret;
			}
			foreach (var bu in _produktIDs) {
				var prod = TAA.GetProdukt(bu) as BT_Produkt;
				// A product not found in the main TAA is looked up only in the first of the
				// further TAAs.
				if (prod == null && TAA.WeitereTAAs.Any()) {
					prod = TAA.WeitereTAAs.First().GetProdukt(bu) as BT_Produkt;
				}
				if (prod == null) {
					continue;
				}
				decimal vers_wert_decimal;
				var leistung = prod.GetHauptVersicherung();
				if (leistung == null) {
					continue;
				}
				if (_versArt == BT_ST_Versorgungsart.Berufsunfaehigkeit) {
					// For disability the pay-out mode is forced to monthly, so a one-off mode
					// passed in still yields monthly blocks.
					_zw = BT_ST_Zahlungsweise.Monatlich_8;
					// garantierte BU-Rente
					var rlv = GarantierteBURenteMtl(prod) ?? 0;
					// auch Bonusrente addieren
					foreach (var zusatz in prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()) {
						rlv += Bonusrente(zusatz);
					}
					vers_wert_decimal = rlv;
				} else {
					if (_zw == BT_ST_Zahlungsweise.Monatlich_8) {
						var sz = GetSzenario();
						// A result that fails to parse as decimal counts as 0, so the product gets
						// no block unless the additional payments below add a positive amount.
						if (decimal.TryParse(GesamteRenteMtlMitBwr(prod, leistung.DauerInJahren() ?? 0, sz), out vers_wert_decimal) == false) {
							vers_wert_decimal = 0;
						}
						// AV 4588 an BTPlus zusätzlich die Zuzahlungen übergeben (die auch vererbt werden)
						var betragZahlung = GesamteRenteMtlMitBwrAusZuzahlungenDecimal(prod, sz);
						if ((betragZahlung ?? 0) > 0 && betragZahlung != null) {
							vers_wert_decimal += (decimal)betragZahlung;
						}
					} else {
						var sz = GetSzenario();
						// The lump sum is computed with the same scenario and term as the monthly
						// branch, and a value that fails to parse counts as 0.
						if (decimal.TryParse(GesamteKapitalabfindungMitBwr(prod, sz, leistung.DauerInJahren() ?? 0), out vers_wert_decimal) == false) {
							vers_wert_decimal = 0;
						}
						// AV 4588 an BTPlus zusätzlich die Zuzahlungen übergeben (die auch vererbt werden)
						decimal betragZahlung;
						var hilf = KapitalabfindungGesamtInklBwrAusZuzahlungen(prod, sz);
						if (!decimal.TryParse(hilf, out betragZahlung)) {
							betragZahlung = 0;
						}
						if (betragZahlung > 0) {
							vers_wert_decimal += betragZahlung;
						}
					}
				}
				// Values of zero or below produce no block at all.
				if (vers_wert_decimal > 0) {
					BT_ST_RechtlicheGestaltung recht = BT_ST_RechtlicheGestaltung.Unbekannt;
					// The basic-pension attribute is checked first, so a product with both
					// attributes is treated as a basic pension, and the company-pension route is
					// used only when neither attribute is set.
					if (leistung.Produktattribut.Contains(BT_ST_Produktattribut.Basisrente_21)) {
						// #4629
						recht = BT_ST_RechtlicheGestaltung.BasisRente;
					} else if (leistung.Produktattribut.Contains(BT_ST_Produktattribut.Riesterrente_20)) {
						// AV 4940
						recht = BT_ST_RechtlicheGestaltung.ZulagenRente;
						BT_ZulagenRente ze = leistung as BT_ZulagenRente;
						// The split needs both a start and an end date, because the years from
						// start to end (both included) are walked below.
						if (ze != null && prod.Beginn_DateTime != null && prod.Ablauf_DateTime != null) {
							BT_ST_Foerderungsberechtigung? foerdBerechtigt = null;
							// The partner's contributions and allowance are counted only when the
							// partner is not directly entitled and is not explicitly excluded.
							if (ze.ZulagenDaten != null && ze.ZulagenDaten.PartnerIstUnmittelbarFoerderberechtigt == false &&
								ze.ZulagenDaten.ZulagePartnerBeruecksichtigen != false) {
								// AV 6077 mittelbar förderberechtigten Ehepartner berücksichtigen
								foerdBerechtigt = BT_ST_Foerderungsberechtigung.Antragsteller_und_Partner;
							}
							var listeAnteil = new List<decimal>();
							// #3471 Anteil der Beiträge oberhalb des steuerlich geförderten Höchstbeitrags je Jahr herausrechnen
							BT_AnalyseDaten ad = AnalyseDaten;
							BT_NettoVerlauf zendelio = null;
							if (ad != null) {
								// The net course is requested for the whole ID list passed in, not
								// only for the current product.
								zendelio = ad.GetNettoVerlauf(_produktIDs);
							}
							if (zendelio != null) {
								for (int jahr = prod.Beginn_DateTime.Value.Year; jahr <= prod.Ablauf_DateTime.Value.Year; jahr++) {
									var netEins = zendelio.GetVerlaufseintrag(BT_ST_Zahlungsweise.Jaehrlich_1, jahr);
									// Years with no yearly entry in the net course add nothing to
									// the list.
									if (netEins != null) {
										// förderfähigen Höchstbeitrag ermitteln
										decimal gruenzHoehe = BT_ZulagenGroessen.GesBeitragFuerMaxSteuer(jahr, BT_ST_Zahlungsweise.Jaehrlich_1, foerdBerechtigt);
										// tatsächliche Beiträge inkl. Zulagen summieren
										decimal gruenzGesamtHoehe = netEins.VersorgungsBeitraegeMitKundenZulagen().Sum(
											(_versBtrg) => _versBtrg.BeitragAnno());
										// The customer allowance is added on top of the
										// contributions only when the offsetting model is not
										// switched on.
										if (ze.ZulagenDaten != null && ze.ZulagenDaten.Verrechnungsmodell != true) {
											gruenzGesamtHoehe += netEins.GesZulageKunde(BT_ST_Zahlungsweise.Jaehrlich_1);
										}
										if (foerdBerechtigt == BT_ST_Foerderungsberechtigung.Antragsteller_und_Partner) {
											gruenzGesamtHoehe += netEins.VersorgungsBeitraegeMitPartnerZulagen().Sum((_versBtrg) => _versBtrg.BeitragAnno());
											if (ze.ZulagenDaten != null && ze.ZulagenDaten.Verrechnungsmodell != true) {
												gruenzGesamtHoehe += netEins.GesZulagePartner(BT_ST_Zahlungsweise.Jaehrlich_1);
											}
										}
										// Worked example: a limit of 2100 against a total of 3000
										// gives a share of 0.7, and a total at or under the limit
										// gives 1.
										if (gruenzGesamtHoehe > gruenzHoehe) {
											listeAnteil.Add(gruenzHoehe / gruenzGesamtHoehe);
										} else {
											listeAnteil.Add(1);
										}
									}
								}
								decimal anteil = 1;
								if (listeAnteil.Any()) {
									// The yearly shares are averaged without weighting, and with
									// no usable year the share stays 1, so no split happens.
									anteil = listeAnteil.Sum() / listeAnteil.Count;
								}
								if (anteil < 1) {
									// Example: value 500 with share 0.85 gives a separate monthly
									// block of 75.00 with unknown legal form, and the pension
									// block keeps 425.00.
									ret.Add(new BT_VorhandenerVersorgungsbaustein() { ArtID = _versArt, Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8, Wert = Math.Round(vers_wert_decimal * (1 - anteil), 2), RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.Unbekannt, });
									vers_wert_decimal = Math.Round(vers_wert_decimal * anteil, 2);
								}
							}
						}
					} else if (prod.BAV != null) {
						// Any implementation route not listed leaves the legal form as unknown.
						switch (prod.BAV.Durchfuehrungsweg) {
							case BT_ST_Durchfuehrungsweg.Direktversicherung:
								recht = BT_ST_RechtlicheGestaltung.Direktversicherung3_63;
								break;
							case BT_ST_Durchfuehrungsweg.Unterstuetzungskasse:
								recht = BT_ST_RechtlicheGestaltung.Unterstuetzungskasse;
								break;
							case BT_ST_Durchfuehrungsweg.Pensionsfonds:
								recht = BT_ST_RechtlicheGestaltung.Pensionsfonds;
								break;
							case BT_ST_Durchfuehrungsweg.Pensionskasse:
								recht = BT_ST_RechtlicheGestaltung.Pensionskasse;
								break;
							case BT_ST_Durchfuehrungsweg.Pensionszusage:
								recht = BT_ST_RechtlicheGestaltung.Pensionszusage;
								break;
							default:
								break;
						}
					}
					ret.Add(new BT_VorhandenerVersorgungsbaustein() { ArtID = _versArt, Auszahlungsweise = _zw, Wert = vers_wert_decimal, RechtlicheGestaltung = recht, });
				}
			}
			return ret;
		}

		#endregion

		#region Umschalten auf "Angebot+"

		/// <summary>
		/// Switches the TAA to the evaluation-for-closing mode and, if preset data exists, marks
		/// the entry as Angebot+.
		/// </summary>
		private void UmschaltenAufAngebotPlus() {
			TAA.Berechnungsmodus = BT_ST_Berechnungsmodus.AuswertungAbschlussentscheidung;
			var voreinstellungen = TAA.GetVoreinstellungsdaten();
			if (voreinstellungen != null) {
				voreinstellungen.EinstiegAngebotPlus = true;
			}
		}

		#endregion

		#region Angebot öffnen / speichern

		/// <summary>Dient, die Daten aus einem Datenstrom (Stream) zu laden</summary>
		/// <param name="_fs">Stream des zu ladenden Angebotes</param>
		public override bool AngebotOeffnen(Stream _fs) {
			// The special handling runs after the base load and does not change the returned
			// success flag.
			bool ret = base.AngebotOeffnen(_fs);
			SonderbehandlungenBeimEinladen();
			return ret;
		}

		/// <summary>Dient, die Daten in einen Datenstrom (Stream) zu speichern</summary>
		/// <param name="_fs">Stream zum Speicherort der Angebotes</param>
		public override bool AngebotSpeichern(Stream _fs) {
			// The PDF is removed from the data before writing, so a saved offer never contains it.
			BT_Basis.LoeschePdf(Daten);
			return XmlSchreiben(_fs);
		}
		#endregion

		#region BTplus Aufrufanpassungen

		/// <summary>
		/// Returns the configured path, or null after a fatal log entry when the configured value
		/// is empty.
		/// </summary>
		protected string GetBtplusPfadAusConfig() {
			string ret = BTPlusPfadAusConfig;
			if (ret.Length > 0) {
				Log4BT.Debug(BT_LogBereich.BTLOG_BL, string.Format("BTPlus-Pfad aus der WebConfig ausgelesen: {0}", ret));
				return ret;
			}
			Log4BT.FatalerFehler(BT_LogBereich.BTLOG_BL, string.Format("BTPlus-Pfad nicht aus WebConfig auslesbar bzw. nicht vorhanden!"));
			return null;
		}

		/// <summary>
		/// Writes the current user's settings for BTplus under Software\Evrador, creating any
		/// missing keys.
		/// </summary>
		public void SetRegistryFuerBTplus(string _pfad) {
			// The last four characters are cut off, which removes a trailing "bin" together with
			// the separator before it. Because the check runs twice, a path ending in two such
			// segments loses both.
			if (_pfad.EndsWith("Bin", StringComparison.CurrentCultureIgnoreCase)) {
				_pfad = _pfad.Substring(0, _pfad.Length - 4);
			}
			if (_pfad.EndsWith("bin", StringComparison.CurrentCultureIgnoreCase)) {
				_pfad = _pfad.Substring(0, _pfad.Length - 4);
			}
			RegistryKey rKey = Registry.CurrentUser.OpenSubKey("Software", true);
			if (rKey != null) {
				RegistryKey rKeyPritanix = rKey.CreateSubKey("Evrador");
				if (rKeyPritanix != null) {
					RegistryKey rKeyEA = rKeyPritanix.CreateSubKey("ElektronischerAntrag");
					if (rKeyEA != null) {
						rKeyEA.SetValue("Beratungsbogen", 1, RegistryValueKind.DWord);
						rKeyEA.SetValue("BeratungsbogenLadenJN", 1, RegistryValueKind.DWord);
					}

					string[] arr = _pfad.Split('\\');
					// The key name is the first path segment containing "calnedex", or else the last
					// segment.
					string lastExtension = arr.FirstOrDefault(x => x.ToLower().Contains("calnedex"));
					if (string.IsNullOrEmpty(lastExtension)) {
						// A path ending in a separator has an empty last segment, which turns into
						// the key name "Vers" below.
						lastExtension = arr.LastOrDefault();
					}
					// Schlüsselname muss "Vers" enthalten
					if (!lastExtension.ToLower().Contains("vers")) {
						// Example: a stripped path whose segment is "Calnedex7" gives the key
						// "VersCalnedex7".
						lastExtension = "Vers" + lastExtension;
					}

					RegistryKey rKeyBT_1 = rKeyPritanix.CreateSubKey(lastExtension);
					if (rKeyBT_1 != null) {
						rKeyBT_1.SetValue("Data_Matrix", new byte[] { 0 }, RegistryValueKind.Binary);
						rKeyBT_1.SetValue("DruckOhneFuss", 1, RegistryValueKind.DWord);
						rKeyBT_1.SetValue("DataPath", _pfad);
						rKeyBT_1.SetValue("ProgPath", _pfad);
						Log4BT.Info(BT_LogBereich.BTLOG_BL, "SetBtPlusReg: DataPath bzw. ProgPath " + _pfad);

						// The DLL path is always the "bin" folder under the stripped path, which
						// both DataPath and ProgPath point to.
						string dllPfad = Path.Combine(_pfad, "bin");
						rKeyBT_1.SetValue("DLLPath", dllPfad);
						Log4BT.Info(BT_LogBereich.BTLOG_BL, "SetBtPlusReg: DLLPath " + dllPfad);

						rKeyBT_1.SetValue("UserPath", DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);
						Log4BT.Info(BT_LogBereich.BTLOG_BL, "SetBtPlusReg: UserPath " + DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);

						rKeyBT_1.SetValue("DrkRnd", "170, 50, 100, 130");
						rKeyBT_1.SetValue("DrkStd", "Microsoft Office Document Image Writer,ModiPrint,Microsoft Document Imaging Writer Port:");
						rKeyBT_1.SetValue("ImagePath", Path.Combine(_pfad, "ELMEVEX\\IMAGES"));
						rKeyBT_1.SetValue("ElmevexPath", Path.Combine(_pfad, "ELMEVEX"));
						// Only the online application type sets the terminal-server flag to 1.
						// Every other type writes 0, so a value left from an earlier run is
						// overwritten.
						if (BT_Version.GetBTAnwendungsTyp() == AnwendungsTyp.Online) {
							rKeyBT_1.SetValue("Terminalserver", 1, RegistryValueKind.DWord);
							Log4BT.Info(BT_LogBereich.BTLOG_BL, "SetBtPlusReg: Terminalserver auf 1 -> kontaktiert den MELTENEX Dienst ");
						} else {
							rKeyBT_1.SetValue("Terminalserver", 0, RegistryValueKind.DWord);
						}
						rKeyBT_1.SetValue("PRITANIXLogo", 1, RegistryValueKind.DWord);
					}

					// Keys are closed innermost first, and each only if it was opened.
					if (rKeyEA != null) {
						rKeyEA.Close();
					}
					if (rKeyBT_1 != null) {
						rKeyBT_1.Close();
					}
				}

				if (rKeyPritanix != null) {
					rKeyPritanix.Close();
				}
			}
			if (rKey != null) {
				rKey.Close();
			}
		}

		/// <summary>
		/// Shell execution must be off for the standard output and error redirection to be allowed,
		/// and the window is suppressed so the call runs unseen.
		/// </summary>
		private static void ProzessAufrufParameter(Process _prozess) {
			_prozess.StartInfo.UseShellExecute = false;
			_prozess.StartInfo.CreateNoWindow = true;
			_prozess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
			_prozess.StartInfo.RedirectStandardOutput = true;
			_prozess.StartInfo.RedirectStandardError = true;
		}

		/// <summary>
		/// Reads the XML that the external program wrote back into the current data. Any failure is
		/// logged as fatal and rethrown as a `BT_Exception` with the load message code.
		/// </summary>
		private void RueckgabeAusExeEinlesen(string _pfadZurOutputXml) {
			try {
				XmlLesen(_pfadZurOutputXml);
			} catch (Exception ex) {
				// fehlendes Verzeichnis als Konfigurationsfehler melden, sonst als Deserialisierungsfehler
				var fact = BT_Singleton<BT_MeldungsFactory>.Instance;
				// Only the missing-directory case adds the stack trace to the message.
				var bam = (ex is DirectoryNotFoundException) ?
					fact.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Lade_i81, LebenBasis.Properties.Resources.FehlerKonfiguration + " " + ex.Message + " " + ex.StackTrace) :
					fact.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Lade_i81, Basis.Properties.Resource.FehlerDeserialisierung + " " + ex.Message);
				Log4BT.FatalerFehler(BT_LogBereich.BTLOG_BL, new BT_Exception(bam));
				throw new BT_Exception(bam);
			}
		}
		/// <summary>
		/// Builds the `-P` argument from the user's BTplus IDs, or returns an empty string when
		/// none are present. Example: IDs 12 and 34 give `"-P ""12,34"`.
		/// </summary>
		private string PropertiesFuerBtPlusAufruf() {
			string ret = "";
			if (BTplusIDsVorhanden) {
				if (AktuellerBenutzer.BTplusIds.Count == 1) {
					ret = AktuellerBenutzer.BTplusIds.FirstOrDefault().ToString();
				} else {
					foreach (int id in AktuellerBenutzer.BTplusIds) {
						ret += id + ",";
					}
					ret = ret.TrimEnd(',');
				}
				// In the verbatim string each doubled quote becomes one quote, which gives the
				// form `"-P ""ids"`.
				return string.Format(@"""{0} """"{1}""", "-P", ret);
			}
			return ret;
		}

		public void AktionenVorCalneDexDateiErzeugung() {
			// The previous TAA result is cleared first so that a new file is built without stale
			// results.
			BT_Basis.LoescheTAAErgebnis(TAA);
			if (AufrufAusBestandsaktion && LebenProdukt.IstZulagenRente()) {
				// ##2187 wenn Zulagenrente aus Sammelaktion geladen wird, auch Nettoverlauf vorher leeren
				AnalyseDaten.NettoVerlauf.Clear();
			}
		}

		#endregion

		#region Adressenverwaltung -> Methode überschrieben, um weitere versicherte Personen zu ergänzen

		/// <summary>aus den vorhandenen Partnern die Person heraussuchen die von vorneherein den Antrag unterschrieben hätte; manche
		/// Produkte beziehen aber noch weitere/andere Partner ein, diese werden hiermit auch zurückgegeben als Personen</summary>
		public override List<BT_Person> GetPersonenFuerAntrag() {
			// Starts from the base list, then appends the insured person of every elementary
			// product in every product of the sales product.
			var uebergebenePersonen = base.GetPersonenFuerAntrag();
			// für alle Nötigen noch weitere Personen z.B. bei aufgeschaltete Zulagenrente Ehepartner, (6077)
			uebergebenePersonen.AddRange(VerkaufsProdukt.Produkt.
				SelectMany((_p) => _p.Elementarprodukt.OfType<BT_Elementarprodukt>().Where((_ep) => _ep.VersichertePerson != null)).
				Select((_ep) => HolePartner(_ep.VersichertePerson.PartnerID) as BT_Person));
			// Duplicates are removed using the type's equality, keeping the first occurrence in
			// list order.
			return uebergebenePersonen.Distinct().ToList();
		}
		#endregion
	}
}
