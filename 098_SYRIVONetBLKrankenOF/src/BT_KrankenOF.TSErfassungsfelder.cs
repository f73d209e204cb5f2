/*
 * Builds the entry fields for the daily sickness allowance of self-employed (TS) and freelance
 * (TF) tariffs in a health product's field group, and keeps the product's tariffs in line with
 * those fields. A yes/no field always comes first. Only when the entry-age check passes and the
 * product holds one of the TS2, TS3, TS4, TS6, TF3 or TF6 tariffs do the week-choice and
 * daily-rate fields follow: one pair for a smaller value and, when the choice list has more than
 * one entry, a second pair for a larger value. Defaults come from the preset product, limits come
 * from the occupation criteria, and, when a person is passed, income lowers the first rate's limit
 * and default. The method sets the FreiberuflerTarife member, which then decides whether TF or TS
 * tariffs are kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.BL.AntragKrankenOF;



using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.KrankenOF
{
	public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
	{
		/// <summary>
		/// When _person is null, income counts as zero, so the first daily rate defaults to the
		/// preset value and no income caps apply. Fields are added to gruppe in the order they are
		/// built.
		/// </summary>
		protected void AddTSErfassungsfelder(BT_ErfassungsfeldInfo gruppe, BT_KrankenProdukt produkt, BT_KrankenProdukt produktVoreinstellungen, BT_Berufkriterien _berufkriterien, BT_Person _person = null)
		{
			// Divisor and rounding step for turning income into a daily rate further down.
			int bhx = 360;
			int bhy = 5;

			// The predicate holds for every element OfType yields, so this takes the product's
			// first tariff, or null when it has none.
			BT_Tarif tsTarif = produkt.Elementarprodukt.OfType<BT_Tarif>().
				FirstOrDefault(tar => tar is BT_Tarif);
			// Only when StellungBerufAktualisiert is false and none of the six tariffs is present
			// is the smaller value written back. An empty value is written as "Kein".
			if (!StellungBerufAktualisiert)
			{
				if (!produkt.HatTarife(new List<string>
				{
					BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS2),
					BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS3),
					BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS4),
					BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS6),
					BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF3),
					BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF6)
				}))
				{
					string tagegeld = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(produkt);
					string tagegeldAnzeige = String.IsNullOrEmpty(tagegeld) ? "Kein" : tagegeld;
					BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.FuelleBipro(tagegeldAnzeige, produkt, BT_TagegeldSelbststInfo.Alle(), null, false);
				}
			}

			// The yes/no field's default is taken from the preset product.
			BT_ErfassungsfeldInfo<bool?> tagegeldAusWochentagegeld = BT_KrankenEfiFactory.KrankenTagegeldSelbststaendigeEfi(produkt, _berufkriterien, GetVoreinstellungenKrankenTagegeldSelbststaendigeJN(produktVoreinstellungen));

			// The label names both TS and TF whenever the first tariff is based on
			// Bemessungsentgelt or Verguetungsanspruch.
			if (tsTarif != null && (tsTarif.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Bemessungsentgelt || tsTarif.WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.Verguetungsanspruch))
			{
				tagegeldAusWochentagegeld.AnzeigeText = "Krankentagegeld für Selbstständige und Freiberufler (TS/TF)";
			}

			// When the entry-age check fails, both the TS and TF tariffs are removed. The field is
			// then added with a fixed false and no further fields follow.
			if (!PruefeEintrittsalter(tagegeldAusWochentagegeld, produkt, BT_Tarif.KV_TARIFE.TS, SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTarifNichtVersbarAlter, "TS"))
			{
				produkt.LoescheTS();
				produkt.LoescheTF();

				tagegeldAusWochentagegeld.AddTo(gruppe, produkt, GetWertProduktObj, false, SetWertProduktObj, false);
			}
			else
			{
				tagegeldAusWochentagegeld.AddTo(gruppe, produkt, GetWertProduktObj, tagegeldAusWochentagegeld.StandardWert, SetWertProduktObj, false);

				// The week and rate fields are built only when one of these six tariffs is
				// present.
				if (produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS2)) ||
				    produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS3)) ||
				    produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS4)) ||
				    produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS6)) ||
				    produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF3)) ||
				    produkt.HatTarif(BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF6)))
				{
					if (tsTarif != null && (tsTarif.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Bemessungsentgelt ||
					                        tsTarif.WeitereBerechnungsgrundlage == BT_ST_WeitereBerechnungsgrundlage.Verguetungsanspruch))
					{
						BT_ErfassungsfeldInfo<bool?> efiFreiberuflerTarife =
							GetFreiberuflerTarifeVerwendenEfi(produkt, _berufkriterien);
						// Order of the default: the factory's own value, then
						// VoreinstellungFreiberuflerTarife, then true.
						if (!efiFreiberuflerTarife.StandardWert.HasValue)
						{
							efiFreiberuflerTarife.StandardWert = VoreinstellungFreiberuflerTarife ?? true;
						}
						efiFreiberuflerTarife.AddTo(gruppe, produkt, GetWertProduktObj, efiFreiberuflerTarife.StandardWert, SetWertProduktObj, false);
					}
					else
					{
						// Without those calculation bases the freelance variant is switched off,
						// so every later branch takes the TS path.
						FreiberuflerTarife = false;
					}
					// Runs after FreiberuflerTarife is settled and before the choice list is read
					// from the product.
					LoescheNichtErlaubteTS(produkt, _berufkriterien);

					IBT_Meldung meldung = null;
					// Liste reports a message through the ref parameter, and that message is
					// attached to the field.
					BT_ErfassungsfeldInfo<string> tagegeldWochen = BT_KrankenEfiFactory.KrankenTageWochenTS1Efi;
					tagegeldWochen.AuswahlListe =
						BT_TagegeldSelbststInfo.Liste(produkt, PartnerListe, FreiberuflerTarife, _berufkriterien,
							ref meldung).ToList();

					if (meldung != null)
					{
						tagegeldWochen.AddMeldung(meldung);
					}

					// The default is the preset's smaller value. An empty string becomes null, so
					// no default is set.
					string kleinerer = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(produktVoreinstellungen);
					tagegeldWochen.StandardWert = !string.IsNullOrEmpty(kleinerer) ? kleinerer : null;

					// In freelance mode with Bemessungsentgelt, a TS default is turned into its TF
					// counterpart: TS_Leistungspaket becomes TF, and TFS_Leistungspaket becomes
					// TF_Leistungspaket.
					if (tagegeldWochen.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS_Leistungspaket) ||
					    tagegeldWochen.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFS_Leistungspaket))
					{
						if (tsTarif != null && (tsTarif.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Bemessungsentgelt && FreiberuflerTarife))
						{
							if (tagegeldWochen.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS_Leistungspaket))
							{
								tagegeldWochen.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF);
							}
							if (tagegeldWochen.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFS_Leistungspaket))
							{
								tagegeldWochen.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF_Leistungspaket);
							}
						}
					}

					// A default that is missing from the choice list is replaced by the list's
					// first entry.
					if (tagegeldWochen.StandardWert != null && tagegeldWochen.AuswahlListe.All(eintrag => eintrag.Schluessel != tagegeldWochen.StandardWert) && tagegeldWochen.AuswahlListe != null && tagegeldWochen.AuswahlListe.Count > 0)
					{
						tagegeldWochen.StandardWert = tagegeldWochen.AuswahlListe.FirstOrDefault().Schluessel;
					}

					// Only one family is kept: freelance mode with Bemessungsentgelt removes TS
					// and adds TF if it is missing; otherwise TF is removed and the TS package is
					// added if it is missing. The new tariff uses the preset's smaller rate, or
					// 10.
					if (tsTarif.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Bemessungsentgelt && FreiberuflerTarife)
					{
						produkt.LoescheTS();
						if (!produkt.HatTF())
						{
							SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.TF,
								BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produktVoreinstellungen) ?? 10, 1, true);
						}
					}
					else
					{
						produkt.LoescheTF();
						if (!produkt.HatTS())
						{
							SetzeOderLoescheTarifUndTagegeld(produkt, BT_Tarif.KV_TARIFE.TS_Leistungspaket,
								BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produktVoreinstellungen) ?? 10, 1, true);
						}
					}

					tagegeldWochen.AddTo(gruppe, produkt, GetWertProduktObj, tagegeldWochen.StandardWert, SetWertProduktObj, false);


					// These values are read from the product after the tariffs above were set, not
					// from the presets.
					string kleinererWert = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(produkt);
					BT_ErfassungsfeldInfo<int?> tagessatzTS1 = BT_KrankenEfiFactory.TagessatzTagegeldTS1Efi;
					// tarif is the tariff kind of the smaller value. It can be changed in the
					// second block and is used there when the larger rate is set.
					BT_Tarif.KV_TARIFE tarif = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenTarif(produkt).Tarife.FirstOrDefault();
					// The upper bound depends on the tariff, on whether the product is full
					// insurance, and on TF versus TS.
					tagessatzTS1.Max = _berufkriterien.TFTSxHoechst(kleinererWert, produkt.IstVollversicherung(), FreiberuflerTarife);
					tagessatzTS1.MaxFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMaxTagessatz, tagessatzTS1.Max);
					tagessatzTS1.UpdateNoetig = true;
					decimal? einkuenfte = _person != null
						? GetBemessungswertKrankentagegeldBerechnung(produkt)
						: decimal.Zero;
					int? tagegeldWoche = BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produkt);

					// Daily rate from income: annual income / 360, rounded to an int
					// (Convert.ToInt32 rounds half to even), then raised to the next multiple of 5.
					// An exact multiple stays. For example, 36000 / 360 = 100, which stays 100.
					// Likewise, 37000 / 360 = 102.78, which rounds to 103 and becomes 105.
					if (einkuenfte > 0)
					{
						einkuenfte /= bhx;
						einkuenfte = Convert.ToInt32(einkuenfte);
						decimal? rest = einkuenfte;
						while (rest >= bhy)
							rest -= bhy;
						if (rest > 0)
							rest = bhy - rest;
						einkuenfte += rest;
						// The default is the rounded rate capped at Max. If that rate is below
						// Max, Max is lowered to it. For example, 105 with Max 150 gives a default
						// of 105 and Max 105, while 105 with Max 80 gives 80 and leaves Max at 80.
						tagessatzTS1.StandardWert = Convert.ToInt32(einkuenfte) <= tagessatzTS1.Max ? Convert.ToInt32(einkuenfte) : tagessatzTS1.Max;
						if (einkuenfte < tagessatzTS1.Max)
						{
							tagessatzTS1.Max = Convert.ToInt32(einkuenfte);
							tagessatzTS1.MaxFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMaxTSAusEinkuenfte, Convert.ToInt32(einkuenfte));
						}
					}
					else
					{
						// Without income, the default is the preset's smaller rate, or 5.
						tagessatzTS1.StandardWert = BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produktVoreinstellungen) ?? 5;
					}

					if (_person != null)
					{
						// The return value is not used here. It is checked again in the second
						// block before a tariff is set.
						BedarfsgerechteAngaben(_person.PartnerID);
					}

					// With exactly one message, it is attached only when the smaller rate is not a
					// multiple of 5 (for example 12). With two messages, the first one is
					// attached.
					List<IBT_Meldung> rueckgabeListe = MeldungenTagegeldSatz(produkt, new List<string>
					{
						BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS2),
						BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS3),
						BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS4),
						BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS6),
						BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF3),
						BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF6),
					});
					if (rueckgabeListe != null && rueckgabeListe.Count > 0)
					{
						switch (rueckgabeListe.Count)
						{
							case 1:
								{
									if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(produkt) != null)
									{
										int? tagegeldNeu = BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produkt);
										if (tagegeldNeu.HasValue && tagegeldNeu % 5 != 0)
										{
											tagessatzTS1.AddMeldung(rueckgabeListe.FirstOrDefault());
										}
									}
									break;
								}
							case 2:
								{
									tagessatzTS1.AddMeldung(rueckgabeListe.First());
									break;
								}
						}
					}
					else
					{
						// With no messages, and when the smaller rate is within Max, the tariff
						// combination is checked again using criteria fetched for the insured
						// person. If that check fails, the first entry of Meldungen is attached.
						if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(produkt) != null)
						{
							int? tagegeldNeu = BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produkt);
							if (tagegeldNeu != null && tagegeldNeu <= tagessatzTS1.Max)
							{
								BT_Person person = produkt.GetVersichertePerson(PartnerListe);
								BT_Berufkriterien pruefe = GetBerufkriterien(Daten, person, false);
								if (!PruefeTarifkombiGueltig(produkt, pruefe))
								{

									if (Meldungen != null && Meldungen.Count > 0)
									{
										tagessatzTS1.AddMeldung(Meldungen.FirstOrDefault());
									}
								}
							}
						}
					}

					// For partial insurance, a daily rate above 50 adds a hint naming TF or TS.
					if (!produkt.IstVollversicherung())
					{
						int pruefautonomiemaximum = 50;
						if (tagegeldWoche != null && tagegeldWoche > pruefautonomiemaximum)
						{
							tagessatzTS1.AddHinweis(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzZuHochGehaltsnachweis,
								pruefautonomiemaximum, FreiberuflerTarife ? "TF" : "TS"));
						}
					}

					tagessatzTS1.AddTo(gruppe, produkt, GetWertProduktObj, SetWertProduktObj, false);

					// The second pair of fields for a larger value exists only when the first
					// choice list offers more than one entry.
					if (tagegeldWochen.AuswahlListe.Count > 1)
					{
						BT_ErfassungsfeldInfo<string> tagegeldWochen2 = BT_KrankenEfiFactory.KrankenTageWochenTS2Efi;
						// meldung still holds any message from the first Liste call when it is
						// passed in here.
						tagegeldWochen2.AuswahlListe =
							BT_TagegeldSelbststInfo.Liste(produkt, PartnerListe, FreiberuflerTarife, _berufkriterien,
								ref meldung).ToList();

						if (meldung != null)
						{
							tagegeldWochen2.AddMeldung(meldung);
						}

						// The default is the preset's larger value. The same TS-to-TF mapping
						// follows, and it also updates tarif so the matching tariff kind is set
						// later on.
						string groesser = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(produktVoreinstellungen);
						tagegeldWochen2.StandardWert = !string.IsNullOrEmpty(groesser) ? groesser : null;

						if (tagegeldWochen2.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS_Leistungspaket) ||
						    tagegeldWochen2.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFS_Leistungspaket))
						{
							if (tsTarif != null && (tsTarif.Berechnungsgrundlage == BT_ST_Berechnungsgrundlage.Bemessungsentgelt && FreiberuflerTarife))
							{
								if (tagegeldWochen2.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS_Leistungspaket))
								{
									tagegeldWochen2.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF);
									tarif = BT_Tarif.KV_TARIFE.TF;
								}
								if (tagegeldWochen2.StandardWert == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TFS_Leistungspaket))
								{
									tagegeldWochen2.StandardWert = BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF_Leistungspaket);
									tarif = BT_Tarif.KV_TARIFE.TF_Leistungspaket;
								}
							}
						}

						// A default missing from the list falls back to the first real entry, and
						// a null default becomes "Kein".
						if (tagegeldWochen2.StandardWert != null && tagegeldWochen2.AuswahlListe.All(eintrag => eintrag.Schluessel != tagegeldWochen2.StandardWert) && tagegeldWochen2.AuswahlListe != null && tagegeldWochen2.AuswahlListe.Count > 0)
						{
							tagegeldWochen2.StandardWert = tagegeldWochen2.AuswahlListe.FirstOrDefault().Schluessel;
						}
						else if (tagegeldWochen2.StandardWert == null)
						{
							tagegeldWochen2.StandardWert = "Kein";
						}
						// The "Kein" entry is inserted only after the fallback above, so that
						// fallback never selects it.
						tagegeldWochen2.AuswahlListe.Insert(0, new BT_AuswahlEintrag<string>("Kein", "<Kein>"));
						tagegeldWochen2.AddTo(gruppe, produkt, GetWertProduktObj,
							tagegeldWochen2.StandardWert, SetWertProduktObj, false);
						// When the product supplies no value, the field takes its standard value.
						if (tagegeldWochen2.Wert == null)
						{
							tagegeldWochen2.SetWert(tagegeldWochen2.GetStandardWert(), false);
						}

						string groesserer = BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(produkt);

						BT_ErfassungsfeldInfo<int?> tagessatzTS2 = BT_KrankenEfiFactory.TagessatzTagegeldTS2Efi;
						tagessatzTS2.Max =
							
							_berufkriterien.TFTSxHoechst(groesserer, produkt.IstVollversicherung(), FreiberuflerTarife);
						tagessatzTS2.MaxFehlerText = string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMaxTagessatz, tagessatzTS2.Max);
						// When the income-based rate is below this Max, the TS tariffs with a
						// waiting period of 6 or less are summed. If that sum already reaches the
						// income rate, the second choice is forced to "Kein" and both fields are
						// disabled. Max then becomes the income rate minus the smaller rate,
						// floored at 0. For example, 100 and 60 give 40, while 100 and 120 give 0.
						if (einkuenfte > 0)
						{
							if (einkuenfte < tagessatzTS2.Max)
							{
								int tagegeldNeu =
									Convert.ToInt32(BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produkt));
								List<BT_Tarif> tsTarife = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => (
									tar.IstTS() && !(tar.GetKarenzzeitAusTarifID() > 6))).ToList();
								if (tsTarife.Any())
								{
									decimal tagegeldBestehend = tsTarife.Sum(tar =>
									{
										int? result = tar.HoleTagegeld();
										return result ?? 0;
									});
									if (tagegeldBestehend >= einkuenfte)
									{
										tagegeldWochen2.SetWert("Kein", false);
										tagegeldWochen2.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
										tagessatzTS2.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
										tagessatzTS2.AddHinweis(String.Format(
											"Die Summe der Tagessätze der Tarife TS darf maximal {0} EUR betragen.", einkuenfte));
										tagessatzTS2.Max = Convert.ToInt32(einkuenfte) - tagegeldNeu > 0
											? Convert.ToInt32(einkuenfte) - tagegeldNeu
											: 0;
										tagessatzTS2.MaxFehlerText = String.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerMaxTSAusEinkuenfte, Convert.ToInt32(einkuenfte) - tagegeldNeu);
									}
								}
							}
						}

						// The larger rate is read before the message checks and may be read again
						// below.
						int? tagegeld2WochenNeu = BT_TagegeldSelbststInfo.HoleTagegeldGroesseren(produkt);

						tagessatzTS2.UpdateNoetig = true;
						List<IBT_Meldung> meldungenTagessatz = MeldungenTagegeldSatz(produkt, new List<string>
						{
							BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS2),
							BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS3),
							BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS4),
							BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TS6),
							BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF3),
							BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.TF6),
						});
						if (meldungenTagessatz != null && meldungenTagessatz.Count > 0)
						{
							// Unlike the first block, a single message is attached here only when
							// the smaller rate is a multiple of 5 (for example 20). With two
							// messages, the last one is attached.
							if (meldungenTagessatz.Count == 1)
							{
								if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetKleinerenWert(produkt) != null)
								{
									int? tageskleiner = BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produkt);
									if (tageskleiner != null && tageskleiner % 5 == 0)
									{
										tagessatzTS2.AddMeldung(meldungenTagessatz.FirstOrDefault());
									}
								}
							}
							else if (meldungenTagessatz.Count == 2)
							{
								tagessatzTS2.AddMeldung(meldungenTagessatz.Last());
							}
						}
						else
						{
							// With no messages, the larger rate is checked against Max, and then
							// the tariff combination is checked against the insured person's
							// criteria, as in the first block.
							if (BT_InfoTarifBasis<BT_TagegeldSelbststInfo>.GetGroesserenWert(produkt) != null)
							{
								tagegeld2WochenNeu = BT_TagegeldSelbststInfo.HoleTagegeldGroesseren(produkt);
								if (tagegeld2WochenNeu != null && tagegeld2WochenNeu <= tagessatzTS2.Max)
								{
									BT_Person person = produkt.GetVersichertePerson(PartnerListe);
									BT_Berufkriterien pruefe2 = GetBerufkriterien(Daten, person, false);
									if (!PruefeTarifkombiGueltig(produkt, pruefe2))
									{
										if (Meldungen != null && Meldungen.Count > 0)
										{
											tagessatzTS2.AddMeldung(Meldungen.FirstOrDefault());
										}
									}
								}
							}
						}
						// The default is the preset's larger rate, or 10, capped at Max.
						tagessatzTS2.StandardWert = BT_TagegeldSelbststInfo.HoleTagegeldGroesseren(produktVoreinstellungen) ?? 10;
						if (tagessatzTS2.StandardWert > tagessatzTS2.Max)
						{
							tagessatzTS2.StandardWert = tagessatzTS2.Max;
						}
						if (_person != null)
						{
							// The tariff tarif is set with the default rate only when a person is
							// given, BedarfsgerechteAngaben returns true and the rate is positive.
							if (BedarfsgerechteAngaben(_person.PartnerID))
							{
								if (tagessatzTS2.StandardWert > 0)
								{
									SetzeOderLoescheTarifUndTagegeld(produkt, tarif, tagessatzTS2.StandardWert, 1, true);
								}
							}
						}

						// The current total is the sum of the TS tariffs with a waiting period of
						// 7 or less. When there are none, the matching TF tariffs are summed
						// instead.
						List<BT_Tarif> tarife = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => (
							tar.IstTS() && !(tar.GetKarenzzeitAusTarifID() > 7)
						)).ToList();
						List<BT_Tarif> tarifetf = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => (
							tar.IstTF() && !(tar.GetKarenzzeitAusTarifID() > 7)
						)).ToList();
						int tagegeldDerzeit = (tarife.Any()
							? tarife.Sum(tar =>
							{
								int? tagesatz = tar.HoleTagegeld();
								return tagesatz ?? 0;
							})
							: tarifetf.Sum(tar =>
							{
								int? tagesatz = tar.HoleTagegeld();
								return tagesatz ?? 0;
							}));

						// The smaller rate is read again because the tariff may have been set just
						// above.
						tagegeldWoche = BT_TagegeldSelbststInfo.HoleTagegeldKleineren(produkt);
						if (!produkt.IstVollversicherung())
						{
							// For partial insurance, hints here apply only when the smaller rate
							// is not above 50 and a larger rate exists. A larger rate above 50
							// puts the hint on the second field. Otherwise, a total above 50 puts
							// it on whichever field holds the higher rate. For example, 30 and 25
							// with a total of 55 mark the first field.
							if (!(tagegeldWoche != null && tagegeldWoche > 50) && tagegeld2WochenNeu != null)
							{
								if (tagegeld2WochenNeu > 50)
								{
									tagessatzTS2.AddHinweis(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzZuHochGehaltsnachweis, 50, FreiberuflerTarife ? "TF" : "TS"));
								}
								else if (tagegeldDerzeit > 50)
								{
									if (tagegeldWoche != null && tagegeld2WochenNeu > tagegeldWoche)
									{
										tagessatzTS2.AddHinweis(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzZuHochGehaltsnachweis, 50, FreiberuflerTarife ? "TF" : "TS"));
									}
									else
									{
										tagessatzTS1.AddHinweis(string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisTagessatzZuHochGehaltsnachweis, 50, FreiberuflerTarife ? "TF" : "TS"));
									}
								}

							}
						}

						tagessatzTS2.AddTo(gruppe, produkt, GetWertProduktObj, SetWertProduktObj, false);
						// When the product supplies no value, the second rate takes its standard
						// value.
						if (tagessatzTS2.Wert == null)
						{
							tagessatzTS2.SetWert(tagessatzTS2.GetStandardWert(), false);
						}
					}
				}
			}
		}
	}
}
