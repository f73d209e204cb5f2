/*
 * Copies the values a user entered into the tree of capture fields back into the application model
 * of the pre-enquiry calculator. SetWertTabRechner walks the list by key. Container keys recurse
 * into their children. The customer group updates the person and then recomputes dates and terms
 * of every life product. Other groups set flags, store uploaded PDFs, set the broker's e-mail, or
 * forward to SetWertAntrag, SetWertFuerProdukt or SetWertProduktauswahl. SetWertFuerProdukt hands
 * each child field to setWertInVersicherungsschutz, which turns product checkboxes into adding or
 * removing Bipro products and passes all other keys to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Properties;
using SYRIVO.Helper.Common;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenOF.Rechner.Vorabanfrage
{
	/// <summary>
	/// Allgemeine Verarbeitung der AntragsEingabe
	/// </summary>
	public partial class BT_VorabanfrageRechner : BT_LebenOF
	{
		#region private Methoden

		/// <summary>
		///  Hilfsmethoden zum Abbilden des Datenraums zum Oberflächenraum
		/// </summary>
		private void SetWertTabRechner(List<BT_ErfassungsfeldInfo> _erfassungInfos)
		{
			// A null or empty list ends the recursion without touching any model value.
			if ((_erfassungInfos == null) || (_erfassungInfos.Count < 1))
			{
				return;
			}

			foreach (var erfassungInfo in _erfassungInfos)
			{
				// The insured person is preferred, and the customer as person is the fallback; it
				// is read anew for each field, so later fields see the model as earlier fields
				// left it.
				BT_Person person = this.VersichertePerson ?? this.KundeAlsPerson;
				erfassungInfo.SetElternKindBeziehung();

				// Pure container keys carry no value of their own; their children go through this
				// same method, so nesting of any depth is handled.
				if (erfassungInfo.Schluessel == "KundeProdukt")
				{
					SetWertTabRechner(erfassungInfo.KindInfos);
				}
				else if (erfassungInfo.Schluessel == "ExpanderModulUeberschrift")
				{
					SetWertTabRechner(erfassungInfo.KindInfos);
				}
				else
				{
					if (erfassungInfo.Schluessel == "GruppeKunde")
					{
						// The occupation before the update is kept, to be compared with the
						// occupation after SetWertFuerPerson has written the new values.
						string berufquelle = "";
						if (person.Berufstaetigkeit != null)
						{
							berufquelle = person.Berufstaetigkeit.Beruf;
						}

						SetWertFuerPerson(erfassungInfo, person);

						// When the group holds a birth date field and the customer is a minor, a
						// separate adult with default data is created and set as policyholder:
						// born 30 years before today, male, salutation Herr, employed as a clerk.
						// The result of the first application check is then cleared.
						if (erfassungInfo.KindInfos.Any(k => (k.Schluessel == "GebDat")) && KundeAlsPerson.IstMinderjaehrig())
						{
							if (KundeAlsPerson.IstMinderjaehrig())
							{
								BT_Person ziel = TAA.NeuePersonErstellenUndHinzufuegen();
								ziel.Geburtsdatum_DateTime = DateTime.Today.AddYears(-30);
								ziel.Geschlecht = BT_ST_Geschlecht.Maennlich_1;
								ziel.Anrede = BT_ST_Anredeschluessel.Herr_1;
								ziel.Berufstaetigkeit = new BT_Berufstaetigkeit { Beruf = "Kaufmann/Kauffrau (Angestellte/r)", Berufsschluessel = "780403", StellungImBeruf = BT_EnumStellungImBerufBasis.Angestellter_01 };
								StandardWertFuerPersonBestuecken(ziel);
								Antrag.SetVersicherungsNehmer(ziel);
							}
							if (Antrag.GetErsteAntragspruefung() != null)
							{
								Antrag.GetErsteAntragspruefung().Pruefergebnis = null;
							}
						}

						string berufZiel = "";
						if (person.Berufstaetigkeit != null)
						{
							berufZiel = person.Berufstaetigkeit.Beruf;
						}
						// The risk check result is deleted only when both occupations are known
						// and differ; setting a first occupation or clearing one keeps the result.
						if (
							(!string.IsNullOrEmpty(berufquelle)) &&
							(!string.IsNullOrEmpty(berufZiel)) &&
							(berufquelle != berufZiel)
							)
						{
							BT_LebenBasis.LoescheErgebnisRisikopruefung(this.TAA as BT_Antrag);
						}

						// After the person changed, each life product is recomputed in this order:
						// start date from its main insurance, end age 65, term from that end age,
						// then payment term. A product without a main insurance keeps its start
						// date but still runs the later steps.
						foreach (BT_Produkt _produkt in TAA.GetLebenProdukte())
						{
							BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();
							if (hauptVersicherung != null)
							{
								DateTime neuerversicherungsbeginn = GetVorbelegungVersicherungsbeginn(hauptVersicherung);
								SetVersicherungsbeginn(neuerversicherungsbeginn, _produkt);
							}

							AktualisiereEndalterDerHV(65, _produkt);

							AktualisiereDauerAnhandEndalterZVS(_produkt);

							if (_produkt.Dauer != null)
							{
								// The payment term is taken from the term in years, e.g. a 25-year
								// term gives 25 years of payment; without a term it is left as it
								// was.
								BT_BeitragszahlungsdauerHV.SetBeitragszahlungsDauer(_produkt, _produkt.Dauer.LaufzeitJahre);
							}
						}
					}
					else if (erfassungInfo.Schluessel == "GruppeProduktauswahl")
					{
						// Product selection values are written into LebenProdukt through
						// SetWertFuerProdukt and setWertInVersicherungsschutz.
						SetWertFuerProdukt(erfassungInfo, LebenProdukt);
					}
					else if (erfassungInfo.Schluessel.Contains("Fragenkomplex"))
					{
						// Contains matches any key with this part, so several question groups are
						// handled by this one branch.
						SetWertAntrag(erfassungInfo.KindInfos);
					}
					else if (erfassungInfo.Schluessel == "GruppeZusaetzlichFormular")
					{
						foreach (BT_ErfassungsfeldInfo erfassungInfoElement in erfassungInfo.KindInfos)
						{
							if (erfassungInfoElement.Schluessel == "AnlagenErfassenJN")
							{
								// A field without a boolean value leaves the earlier setting
								// unchanged.
								bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(erfassungInfoElement);
								if (wert != null)
								{
									Antrag.ZusatzFormulareAusfuellenJN = wert;
								}
							}
							else if (erfassungInfoElement.Schluessel.Contains("Fragenkomplex"))
							{
								SetWertAntrag(erfassungInfo.KindInfos);
							}
						}
					}
					// Setze die Auswahl der Vorabanfrage / GD-Anfrage oder Mischform
					else if (erfassungInfo.Schluessel == "ArtAnfrage")
					{
						SetWertAuswahlVoranfrage(erfassungInfo);
					}
					// Vorabanfrage Menü GD-Anfrage
					else if (erfassungInfo.Schluessel.Contains("WeiteresVorgehen"))
					{
						// The follow-up menu is dispatched on each child key: product change,
						// extra forms, GD request and the button row.
						foreach (BT_ErfassungsfeldInfo _erfassungInfo in erfassungInfo.KindInfos)
						{
							// Produktwechsel
							if (_erfassungInfo.Schluessel.Contains("Wechsel"))
							{
								foreach (BT_ErfassungsfeldInfo warnInfo in _erfassungInfo.KindInfos)
								{
									// Each child of a product change group is handled as a product
									// selection field.
									SetWertProduktauswahl(warnInfo);
								}
							}
							else if (_erfassungInfo.Schluessel == "GruppeZusaetzlichFormular")
							{
								foreach (BT_ErfassungsfeldInfo _erfassungselement in _erfassungInfo.KindInfos)
								{
									if (_erfassungselement.Schluessel == "AnlagenErfassenJN")
									{
										bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungselement);
										if (wert != null)
										{
											Antrag.ZusatzFormulareAusfuellenJN = wert;
										}
									}
								}
							}
							else if (_erfassungInfo.Schluessel == "AnfrageGD")
							{
								foreach (BT_ErfassungsfeldInfo _erfassungselement in _erfassungInfo.KindInfos)
								{
									if (_erfassungselement.Schluessel == "GruppeButtonZeileSenden1234567890")
									{
										// The upload button delivers two parallel pair lists,
										// where the i-th file name belongs to the i-th base64 PDF
										// content. Each file is decoded and passed to encrypted
										// storage, and the files are then read from
										// PDFDateienVorabanfragen.
										BT_ErfassungsfeldInfo _button = _erfassungselement.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "ButtonPdfHinzufuegen");
										// The upload runs only when the button changed in this
										// round and reports true.
										if (_button.IstAktualisiert() && _button.WertBool() == true)
										{
											List<BT_AuswahlEintrag<string>> schluessels = _button.DatenPaare.Where(_dp => _dp.Schluessel == "tec_Dateiname").ToList();
											List<BT_AuswahlEintrag<string>> pdfs = _button.DatenPaare.Where(_dp => _dp.Schluessel == "pdf_data").ToList();

											if (pdfs.Count > 0)
											{
												for (int i = 0; i < pdfs.Count; i++)
												{
													string pdfdata = pdfs[i].Wert;
													string namen = schluessels[i].Wert;

													// Convert.FromBase64String throws a FormatException
													// on content that is not valid base64.
													BT_Druckausgabesteuerung.VerschluesseltHochgeladenePdfDatei(Convert.FromBase64String(pdfdata), namen);
												}

												// Uploaded files are numbered by the suffix of their
												// DateiID. The number after the highest existing ID is
												// the start number, for example "HochgelandeUnterlagen3"
												// gives 4. Without an upload, or if the suffix cannot be
												// parsed, the start number is 0 or 1.
												int? letzterZaehler = LetzterUploadZaehler();

												// Beginn der Nummer
												int anfangsnummer = letzterZaehler.HasValue ? letzterZaehler.Value + 1 : 0;

												// Each file in the shared list becomes a BT_Datei of
												// type Sonstige with a running number. For example,
												// start number 4 and two files give the IDs
												// HochgelandeUnterlagen4 and HochgelandeUnterlagen5.
												foreach (Tuple<byte[], string> pdfdatei in BT_Druckausgabesteuerung.PDFDateienVorabanfragen)
												{
													BT_Datei tmp = new BT_Datei();
													// This GUID is overwritten by the numbered ID a few
													// lines below, so only the numbered ID stays on the
													// file.
													tmp.DateiID = Guid.NewGuid().ToString();
													tmp.Dateiname = pdfdatei.Item2;
													tmp.Daten = pdfdatei.Item1; ;
													tmp.DokumentartID.Add(BT_ST_DokumentartID.Sonstige);
													tmp.DateiID = "HochgelandeUnterlagen" + anfangsnummer++;

													// A file with the same name only produces a warning;
													// it is still added, so Antrag.Datei can then hold
													// two files with that name.
													if (Antrag.Datei.Any(d => d.Dateiname == pdfdatei.Item2))
													{
														Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung._76_, "Datei \"" + pdfdatei.Item2 + "\" ist bereits hochgeladen!"));
													}

													Antrag.Datei.Add(tmp);

													// The file ID is also stored as a key in the
													// technical data. This lets the upload table and the
													// delete branch below find the file again.
													TechnischeDaten.SetzeWertZuSchluessel(tmp.DateiID, tmp.DateiID);
												}
												// The shared list is emptied so that the same files
												// are not added again on the next call.
												BT_Druckausgabesteuerung.PDFDateienVorabanfragen.Clear();
											}
										}
										// The send button is checked independently of the upload
										// button, so both can act in the same round.
										BT_ErfassungsfeldInfo _button1 = _erfassungselement.KindInfos.FirstOrDefault(_efi => _efi.Schluessel == "ButtonSenden");
										if (_button1.IstAktualisiert() && _button1.WertBool() == true)
										{
											TechnischeDaten.SetzeWertZuSchluessel("Senden", "true");
										}
									}
									else
									{
										if (_erfassungselement.Schluessel.Contains("TabelleHochgeladenePdf"))
										{
											// Each changed row of the upload table removes the
											// file whose ID equals the row key and the matching
											// technical data entry. This matches because uploads
											// store their ID as the key.
											foreach (BT_ErfassungsfeldInfo zeile in _erfassungselement.KindInfos)
											{
												if (zeile.IstAktualisiert() && zeile.HatKennzeichen(BT_Kennzeichen.Aktualisiert))
												{
													TAA.Datei.RemoveAll(d => d.DateiID == zeile.Schluessel);

													TechnischeDaten.LoescheEintrag(zeile.Schluessel);

												}
											}
										}
										else if (_erfassungselement.Schluessel == "EMailVermittler")
										{
											// A null text leaves the broker's e-mail unchanged; an
											// empty string is still written.
											string s = _erfassungselement.WertText();
											if (s != null)
											{
												AktuellerVermittlerAlsJurPerson.SetEMail(s);
											}
										}
										else if (_erfassungselement.Schluessel == "ErgaenzungGD")
										{
											foreach (BT_ErfassungsfeldInfo erfassungInfoRoot in _erfassungselement.KindInfos)
											{
												BT_Produkt _produkt = null;

												// The target product depends on the GD product
												// selection. A selection containing Risiko uses the
												// first risk life product; otherwise one containing
												// Kapital uses the first capital life product. With
												// neither selection, or no matching product, the
												// field is skipped.
												if (ProduktauswahlGDAnfrage.Contains("Risiko"))
												{
													_produkt = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstRisikoLebensversicherung());
												}
												else if (ProduktauswahlGDAnfrage.Contains("Kapital"))
												{
													_produkt = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstKapitalLebensversicherung());
												}

												if (_produkt != null)
												{
													// The flag that a sum was entered is set on the
													// first technical data object of the application
													// before the field value is written into the
													// product.
													BT_TechnischeDaten _technischeDatendieSchonEnthaltenSind = TAA.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_TechnischeDaten>().FirstOrDefault() ?? new BT_TechnischeDaten();

													if (_technischeDatendieSchonEnthaltenSind != null)
													{
														_technischeDatendieSchonEnthaltenSind.SetzeWertZuSchluessel("SummeEingegeben","true");
													}

													setWertInVersicherungsschutz(erfassungInfoRoot, ref _produkt);
												}
											}
										}
										// Einwilligung vorhanden?
										else if (_erfassungselement.Schluessel == "UnterlagensEinwilligung")
										{
											bool? wert = BT_DMSchnittstelleErweiterungen.WertBool(_erfassungselement);
											if (wert != null)
											{
												Antrag.EinwilligungSpeicherungDateiupload = wert;
											}
										}
										else
										{
											// Any other key in the GD request group is treated as
											// a product selection field.
											SetWertProduktauswahl(_erfassungselement);
										}
									}
								}
							}
							else if (_erfassungInfo.Schluessel == "GruppeButtonZeile")
							{
								foreach (BT_ErfassungsfeldInfo _erfassungselement in _erfassungInfo.KindInfos)
								{
									if (_erfassungselement.Schluessel == "ButtonAngebot")
									{
										// Only the presence of the offer button key sets
										// AusgabeAngebot; its value is not read, and this method
										// never sets the flag back to false.
										AusgabeAngebot = true;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the child fields of the product group into the given product. Null input, a null
		/// product or a field marked to skip its setter returns at once.
		/// </summary>
		private void SetWertFuerProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _produkt)
		{
			if (_erfassungInfo == null) { return; }
			if (_produkt == null) { return; }
			if (_erfassungInfo.IstSetterNichtAufrufen()) { return; }


			if (_erfassungInfo.KindInfos != null)
			{
				foreach (BT_ErfassungsfeldInfo erfassungInfoRoot in _erfassungInfo.KindInfos)
				{
					setWertInVersicherungsschutz(erfassungInfoRoot, ref _produkt);
				}
			}
		}

		/// <summary>
		/// Product checkboxes add or remove Bipro products by key. When a box is checked,
		/// ProduktHinzugefuegt is set for a product not yet in the application, and the Bipro name
		/// is looked up in produktuordnung and added. When a box is unchecked, most products are
		/// removed only while the sales product holds more than one product, so the last one stays.
		/// </summary>
		public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
		{
			if (_erfassungInfo.IstSetterNichtAufrufen()) { return; }
			string schluessel = _erfassungInfo.Schluessel;
			// The product list is read once before any change, so istProduktVorhanden sees the
			// state before this field was applied.
			List<BT_Produkt> liste = TAA.GetLebenProdukte();

			switch (schluessel)
			{
				case "Berufsunfaehigkeitsversicherung":	// Art der Anfrage: BU Angebot und Formular: Bu Antrag
					{
						if (_erfassungInfo.WertBool() == true)
						{
							// Falls noch nicht Produkt hinzugefügt wurde dann ist das ein Neuhinzugefügtes Produkt wichtig für die WertListenFelderSetzen
							if (!istProduktVorhanden(liste, BT_LebenBasis.BT_EnumProdukteVorabanfrage.Berufsunfähigkeitsversicherung))
							{
								ProduktHinzugefuegt = true;
							}

							string produkt;
							// TryGetValue leaves produkt null when produktzuordnung has no entry
							// for the key.
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Berufsunfähigkeitsversicherung, out produkt);
							BiproBestuecken(produkt, false);

							// Lösche KVB Antrag
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung.ToString());
						}
						else
						{
							// Unchecking BU removes the sick-pay product regardless of the product
							// count; the BU product itself is kept when it is the only one.
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Krankentagegeldversicherung.ToString());
							if (base.VerkaufsProdukt.Produkt.Count > 1)
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Berufsunfähigkeitsversicherung.ToString());
							}
						}
					}
					break;
				case "Krankentagegeldversicherung":	// Art der Anfrage: KTG Angebot und Formular : bu Antrag
					{
						if (_erfassungInfo.WertBool() == true)
						{
							string produkt;
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Krankentagegeldversicherung, out produkt);
							// A checked sick-pay box adds the product only when the first life
							// product is an SBU; otherwise the product is removed even though the
							// box is checked.
							if (TAA.GetErstesLebenProdukt().IstSbu())
							{
								BiproBestuecken(produkt, false);
							}
							else
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Krankentagegeldversicherung.ToString());
							}
						}
						else
						{
							if (base.VerkaufsProdukt.Produkt.Count > 1)
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Krankentagegeldversicherung.ToString());
							}
						}
					}
					break;
				case "Ernstfallschutz":
					{
						if (_erfassungInfo.WertBool() == true)
						{
							// The remaining adult products follow the same pattern as BU: a
							// checked box adds the product and removes the child product, and an
							// unchecked box removes the product unless it is the last one.
							if (!istProduktVorhanden(liste, BT_LebenBasis.BT_EnumProdukteVorabanfrage.DreadDisease))
							{
								ProduktHinzugefuegt = true;
							}

							string produkt;
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.DreadDisease, out produkt);
							BiproBestuecken(produkt, false);

							// Lösche KVB Antrag
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung.ToString());
						}
						else
						{
							if (base.VerkaufsProdukt.Produkt.Count > 1)
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.DreadDisease.ToString());
							}
						}
					}
					break;
				case "Risikoversicherung":
					{
						if (_erfassungInfo.WertBool() == true)
						{
							if (!istProduktVorhanden(liste, BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikoversicherung))
							{
								ProduktHinzugefuegt = true;
							}

							string produkt;
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikoversicherung, out produkt);
							BiproBestuecken(produkt, false);

							// Lösche KVB Antrag
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung.ToString());
						}
						else
						{
							if (base.VerkaufsProdukt.Produkt.Count > 1)
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikoversicherung.ToString());
							}
						}
					}
					break;
				case "Kapitalversicherung":
					{
						if (_erfassungInfo.WertBool() == true)
						{
							if (!istProduktVorhanden(liste, BT_LebenBasis.BT_EnumProdukteVorabanfrage.Kapitalversicherung))
							{
								ProduktHinzugefuegt = true;
							}

							string produkt;
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Kapitalversicherung, out produkt);
							BiproBestuecken(produkt, false);

							// Lösche KVB Antrag
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung.ToString());
						}
						else
						{
							if (base.VerkaufsProdukt.Produkt.Count > 1)
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Kapitalversicherung.ToString());
							}
						}
					}
					break;
				case "Handwerkerschutz":
					{
						if (_erfassungInfo.WertBool() == true)
						{
							if (!istProduktVorhanden(liste, BT_LebenBasis.BT_EnumProdukteVorabanfrage.Grundfähigkeitsversicherung))
							{
								ProduktHinzugefuegt = true;
							}

							string produkt;
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Grundfähigkeitsversicherung, out produkt);
							BiproBestuecken(produkt, false);

							// Lösche KVB Antrag
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung.ToString());
						}
						else
						{
							if (base.VerkaufsProdukt.Produkt.Count > 1)
							{
								BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Grundfähigkeitsversicherung.ToString());
							}
						}
					}
					break;
				case "KinderVersorgeversicherung":	// Art der Anfrage: Kinderversorge Angebot und Formular : KVB Antrag und andere lösche
					{
						// Checking the child product removes every adult product listed here,
						// while each adult product removes the child product, so this switch does
						// not leave them side by side.
						if (_erfassungInfo.WertBool() == true)
						{
							if (!istProduktVorhanden(liste, BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung))
							{
								ProduktHinzugefuegt = true;
							}

							string produkt;
							produktzuordnung.TryGetValue(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung, out produkt);
							BiproBestuecken(produkt, false);

							// Lösche alle anderen Anträge
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Risikoversicherung.ToString());
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Grundfähigkeitsversicherung.ToString());
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Krankentagegeldversicherung.ToString());
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Kapitalversicherung.ToString());
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.Berufsunfähigkeitsversicherung.ToString());
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.DreadDisease.ToString());
						}
						else
						{
							// Unlike the other products, the child product is removed even when it
							// is the only one.
							BiproLoeschen(BT_LebenBasis.BT_EnumProdukteVorabanfrage.KindervorsorgeVersicherung.ToString());
						}
					}
					break;

				default:
					// Keys not listed here go to the base class; the product is passed by ref, so
					// a product the base method assigns reaches the caller.
					base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
					break;
			}
		}
		#endregion private Methoden
	}
}
