/*
 * Validates and prepares the contribution data of a value account (Wertkonto).
 * BeitragszahldauernSetzen takes the product start and the first usable planned withdrawal, lets
 * an entered Beitragszahldauer override the result, and writes collection period and duration onto
 * the savings components' contributions. It uses istEinmalbeitrag to give single premiums their
 * own defaults. erzeugeEinmalbeitrag builds a new single or top-up contribution based on the first
 * running component, and zuzahlungswerteAktualisieren turns overtime hours and holiday days into
 * amounts using the hourly rate. PruefungenTabWertkonto checks the entered duration and the
 * insured person's age, attaching warnings to form fields and setting RechnenVermeiden when a
 * duration is rejected.
 */
#region using

using System;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_DMErweiterungen = SYRIVO.Net.BL.LebenBasis.BT_DMErweiterungen;
#endregion

namespace SYRIVO.Net.BL.BavOF.Rechner
{
	public partial class BT_WertkontoRechner : BT_BavOF
	{
		#region Konstruktoren

		#endregion

		#region Methoden

		#region private

		/// <summary>
		/// Berechnung der Zahldauer basierend auf der GeplanteEntnahme
		/// und der Beitragszahldauer.
		/// Dauer und Erhebungszeitraum des Ansparbausteins auf 
		/// Wert des GeplanteEntnahme-Wertes anpassen.
		/// </summary>
		private void BeitragszahldauernSetzen()
		{
			BT_Produkt bavProdukt = BavProdukt();
			// FirstOrDefault keeps only the first entry of each withdrawal kind, so further
			// entries of the same kind never influence the end date.
			BT_GeplanteEntnahme gPlEntnahmeHEZMitBeitragsBefreiung =
				Wertkonto.
					GeplanteEntnahme.
					FirstOrDefault(
						x =>
						x.ArtID ==
						BT_ST_EntnahmeArt.HoehenanpassungBeiZuzahlungUndBeitragBefreiungTod);
			BT_GeplanteEntnahme gPlEntnahmeVonAnfang =
				Wertkonto.
					GeplanteEntnahme.
					FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VonAnfang);
			BT_GeplanteEntnahme gPlEntnahmeLauf =
				Wertkonto.
					GeplanteEntnahme.
					FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.Lauf);
			BT_Zeitraum vertragslaufzeit =
				new BT_Zeitraum
				{
					Von_DateTime = bavProdukt.Beginn_DateTime
				};

			// The kinds are checked in a fixed order: the adjustment-with-waiver entry wins over
			// Lauf, which wins over VonAnfang. An entry without a Zeitraum is skipped so the next
			// kind is tried. If none qualifies, Bis stays unset.
			if(gPlEntnahmeHEZMitBeitragsBefreiung != null &&
			   gPlEntnahmeHEZMitBeitragsBefreiung.Zeitraum != null)
			{
				vertragslaufzeit.Bis_DateTime =
					gPlEntnahmeHEZMitBeitragsBefreiung.Zeitraum.Von_DateTime;
			}
			else if(gPlEntnahmeLauf != null &&
			        gPlEntnahmeLauf.Zeitraum != null)
			{
				vertragslaufzeit.Bis_DateTime =
					gPlEntnahmeLauf.Zeitraum.Von_DateTime;
			}
			else if(gPlEntnahmeVonAnfang != null &&
			        gPlEntnahmeVonAnfang.Zeitraum != null)
			{
				vertragslaufzeit.Bis_DateTime =
					gPlEntnahmeVonAnfang.Zeitraum.Von_DateTime;
			}

			// Wenn Zahldauer gesetzt ist, Bis-Datum anpassen
			BT_Dauer beitragszahldauer =
				BT_DMErweiterungen.
					Differenz(
						vertragslaufzeit.Von_DateTime,
						vertragslaufzeit.Bis_DateTime);

			// An entered Beitragszahldauer replaces the derived duration and moves the end date to
			// the start plus its years and months, e.g. five years and three months after the
			// product start. If both parts are null, only the duration object is replaced and the
			// end date from the withdrawal stays. Reading Von_DateTime.Value requires the product
			// start to be set.
			if(Beitragszahldauer != null)
			{
				beitragszahldauer = Beitragszahldauer;

				if(beitragszahldauer.LaufzeitJahre != null)
				{
					if(beitragszahldauer.LaufzeitMonate != null)
					{
						vertragslaufzeit.Bis_DateTime =
							vertragslaufzeit.Von_DateTime.Value.
								AddYears(beitragszahldauer.LaufzeitJahre.Value).
								AddMonths(beitragszahldauer.LaufzeitMonate.Value);
					}
					else
					{
						vertragslaufzeit.Bis_DateTime =
							vertragslaufzeit.Von_DateTime.Value.
								AddYears(beitragszahldauer.LaufzeitJahre.Value);
					}
				}
				else if(beitragszahldauer.LaufzeitMonate != null)
				{
					vertragslaufzeit.Bis_DateTime =
						vertragslaufzeit.Von_DateTime.Value.
							AddMonths(beitragszahldauer.LaufzeitMonate.Value);
				}
			}

			// The order of the branches matters: a top-up whose frequency is Einmalig_6 gets
			// top-up handling, not the single-premium defaults. Components without a contribution
			// are left untouched.
			foreach(BT_Ansparbaustein baustein in Wertkonto.Ansparbaustein)
			{
				// Versicherungszeitraum für Zuzahlungsart setzen
				if(baustein.Beitrag != null &&
				   baustein.Beitrag.ArtID ==
				   BT_EnumBeitragErweitert.Zuzahlung)
				{
					// Top-ups run until product expiry and are collected over a one-month window
					// from their own start, which must be set because .Value is read.
					baustein.Beitrag.Ablauf_DateTime =
						bavProdukt.Ablauf_DateTime;
					baustein.Beitrag.Dauer =
						BT_DMErweiterungen.
							Differenz(
								baustein.Beitrag.Beginn_DateTime,
								baustein.Beitrag.Ablauf_DateTime);

					// Erhebung für Zuzahlungsart auf monatlich setzen
					baustein.Beitrag.Erhebung =
						new BT_Zeitraum
						{
							Von_DateTime = baustein.Beitrag.Beginn_DateTime,
							Bis_DateTime = baustein.Beitrag.Beginn_DateTime.Value.AddMonths(1),
						};
				}

				// Erhebung setzen
				else if(istEinmalbeitrag(baustein.Beitrag))
				{
					baustein.Beitrag.Erhebung = ErhebungszeitraumEinmalbeitrag;
					baustein.Beitrag.Dauer = DauerEinmalbeitrag;
				}
				else if(baustein.Beitrag != null)
				{
					// Every other contribution gets the period and the duration computed above.
					baustein.Beitrag.Erhebung = vertragslaufzeit;
					baustein.Beitrag.Dauer = beitragszahldauer;
				}
			}
		}

		/// <summary>
		/// Prüft, ob ein Beitrag ein Einmalbeitrag ist.
		/// </summary>
		/// <param name="beitragObj">zu überprüfender Beitrag</param>
		/// <returns>true, wenn Einmalbeitrag</returns>
		private static bool istEinmalbeitrag(BT_Beitrag beitragObj)
		{
			// The last alternative alone accepts any Einmalig_6 contribution. The result is
			// therefore true exactly when the contribution is non-null and has that frequency,
			// whatever its duration.
			return
				beitragObj != null &&
				((beitragObj.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6 &&
				  beitragObj.Dauer != null &&
				  (beitragObj.Dauer.LaufzeitJahre == null ||
				   beitragObj.Dauer.LaufzeitJahre == 0) &&
				  beitragObj.Dauer.LaufzeitMonate == 1) ||
				 beitragObj.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);
		}

		#region EINMALBEITRAG

		/// <summary>
		/// Starts from the first component whose contribution is not a single premium. This
		/// includes components without any contribution, because istEinmalbeitrag returns false for
		/// null.
		/// </summary>
		private BT_Beitrag erzeugeEinmalbeitrag()
		{
			BT_Produkt bavProdukt = BavProdukt();
			BT_Beitrag beitrag = new BT_Beitrag();
			BT_Ansparbaustein ansparbausteinFortlaufend =
				Wertkonto.
					Ansparbaustein.
					FirstOrDefault(x => !istEinmalbeitrag(x.Beitrag));

			// With no running component that has a contribution, a standalone single premium of
			// kind Beitragsart is created. The shared duration and collection defaults are added
			// only when NurEinmalbeitragMoeglich is false.
			if(ansparbausteinFortlaufend == null ||
			   ansparbausteinFortlaufend.Beitrag == null)
			{
				if(NurEinmalbeitragMoeglich)
				{
					beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
				}
				else
				{
					beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
					beitrag.Dauer = DauerEinmalbeitrag;
					beitrag.Erhebung = ErhebungszeitraumEinmalbeitrag;
				}

				beitrag.ArtID = Beitragsart;
			}
			else if(ansparbausteinFortlaufend.Beitrag.Zahlungsweise ==
			        BT_ST_Zahlungsweise.Sonstiges_5 ||
			        ansparbausteinFortlaufend.Beitrag.Zahlungsweise ==
			        BT_ST_Zahlungsweise.Einmalig_6)
			{
				// If the running component pays Sonstiges_5 or Einmalig_6, the new payment becomes
				// a top-up starting at the product start. For any other frequency the returned
				// contribution has no field set.
				beitrag.Zahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
				beitrag.ArtID = BT_EnumBeitragErweitert.Zuzahlung;
				beitrag.Beginn_DateTime = bavProdukt.Beginn_DateTime;
			}

			return beitrag;
		}

		#endregion

		#region ZUZAHLUNG

		/// <summary>
		/// Prüft, ob der Ansparbaustein ein ordnungsgemäßer Ansparbaustein für
		/// Zuzahlungsbetrag ist.
		/// </summary>
		/// <param name="baustein">Ansparbaustein</param>
		/// <returns>true, wenn der Ansparbaustein passt</returns>
		private static bool istZuzahlungBetrag(BT_Ansparbaustein baustein)
		{
			// True only for a BT_Einzahlung whose contribution is of kind Zuzahlung. The overtime
			// and holiday checks below follow the same pattern for their own types and guarantee a
			// non-null Beitrag to zuzahlungswerteAktualisieren.
			bool hatZuzahlung = (baustein != null)
			                    && (baustein is BT_Einzahlung)
			                    && (baustein.Beitrag != null)
			                    && (baustein.Beitrag.ArtID ==
			                        BT_EnumBeitragErweitert.Zuzahlung);
			return hatZuzahlung;
		}

		/// <summary>
		/// Prüft, ob der Ansparbaustein ein ordnungsgemäßer Ansparbaustein für
		/// Zuzahlung Ueberstunden ist.
		/// </summary>
		/// <param name="baustein">Ansparbaustein</param>
		/// <returns>true, wenn der Ansparbaustein passt</returns>
		private static bool istZuzahlungUeberstunden(BT_Ansparbaustein baustein)
		{
			bool hatZuzahlung = (baustein != null)
			                    && (baustein is BT_Ueberstunden)
			                    && (baustein.Beitrag != null)
			                    && (baustein.Beitrag.ArtID ==
			                        BT_EnumBeitragErweitert.Zuzahlung);
			return hatZuzahlung;
		}

		/// <summary>
		/// Prüft, ob der Ansparbaustein ein ordnungsgemäßer Ansparbaustein für
		/// Zuzahlung Urlaub ist.
		/// </summary>
		/// <param name="baustein">Ansparbaustein</param>
		/// <returns>true, wenn der Ansparbaustein passt</returns>
		private static bool istZuzahlungUrlaub(BT_Ansparbaustein baustein)
		{
			bool hatZuzahlung = (baustein != null)
			                    && (baustein is BT_Urlaub)
			                    && (baustein.Beitrag != null)
			                    && (baustein.Beitrag.ArtID ==
			                        BT_EnumBeitragErweitert.Zuzahlung);
			return hatZuzahlung;
		}

		/// <summary>
		/// Aktualisiert die Berechnung der Zuzahlungswerte anhand von
		/// Stundensatz und Einkommen.
		/// </summary>
		private void zuzahlungswerteAktualisieren()
		{
			// Only the first top-up of each type is recalculated; further ones keep their amounts.
			BT_Ueberstunden ueberstundenZuzahlung =
				Wertkonto.
					Ansparbaustein.
					OfType<BT_Ueberstunden>().
					FirstOrDefault(x => istZuzahlungUeberstunden(x));

			BT_Urlaub urlaubZuzahlung =
				Wertkonto.
					Ansparbaustein.
					OfType<BT_Urlaub>().
					FirstOrDefault(x => istZuzahlungUrlaub(x));

			decimal? stundensatz = Stundensatz;
			BT_Einkommen einkommen = Einkommen;

			// Without an hourly rate nothing is recalculated, and existing amounts remain as they
			// are.
			if(stundensatz == null)
				return;

			if(ueberstundenZuzahlung != null)
			{
				if(ueberstundenZuzahlung.Anzahl != null)
				{
					// Overtime amount is hours times rate, e.g. 10 × 25 = 250. An Anzahl of null
					// leaves the amount unchanged.
					ueberstundenZuzahlung.Beitrag.Betrag =
						ueberstundenZuzahlung.Anzahl.Value * stundensatz.Value;
				}
			}

			if(urlaubZuzahlung != null)
			{
				if(urlaubZuzahlung.Anzahl != null &&
				   einkommen != null)
				{
					if(einkommen.Wochenstunden != null)
					{
						// Days are turned into hours on a five-day week. For example, 3 days, 40
						// weekly hours and a rate of 25 give 3 × 40 = 120, then /5 = 24, then × 25
						// = 600. Missing weekly hours or income leave the amount unchanged.
						urlaubZuzahlung.Beitrag.Betrag =
							urlaubZuzahlung.Anzahl.Value *
							einkommen.Wochenstunden.Value / 5m *
							stundensatz.Value;
					}
				}
			}
		}

		#endregion

		#region TabWertkonto

		/// <summary>
		/// Both duration fields must be found with type int?; otherwise the duration checks are
		/// skipped and only the age is checked. A failed check adds a warning to the parent info,
		/// flags both fields for update and sets RechnenVermeiden. A passed check removes the
		/// messages again.
		/// </summary>
		private void PruefungenTabWertkonto(BT_ErfassungsfeldInfo tabWertkonto)
		{
			// VARIABLEN
			BT_MeldungsFactory meldungsFactory = BT_MeldungsFactory.Instance;

			// EFIS HOLEN
			BT_ErfassungsfeldInfo<int?> zahldauerJahre =
				HoleEfiAusBaum(tabWertkonto, "abgekBZDJahre")
				as BT_ErfassungsfeldInfo<int?>;

			BT_ErfassungsfeldInfo<int?> zahldauerMonate =
				HoleEfiAusBaum(tabWertkonto, "abgekBZDMonate")
				as BT_ErfassungsfeldInfo<int?>;

			bool fehlerhafteWerte = false;
			#region Werte von Beitragsdauer pruefen

			if(zahldauerJahre != null && zahldauerMonate != null)
			{
				BT_Produkt bavProdukt = BavProdukt();

				#region Plausi Dauer — Gewuenschte Zahlungsweise

				// The minimum depends on the desired frequency. Single payment needs at least one
				// whole year, annual 12 months, half-yearly 6 months and all others 1 month. For
				// example, annual with 0 years and 11 months warns, while 1 year and 0 months
				// passes. Lifted comparisons with null are false, so empty fields pass.
				switch(bavProdukt.GewuenschteZahlungsweise
					)
				{
					case BT_ST_Zahlungsweise.Einmalig_6:
						if(zahldauerJahre.Wert < 1)
						{
							// Fehlermeldungen anhaengen
							zahldauerJahre.ElternInfo.AddMeldung(
								meldungsFactory.GetBT_Meldung(
									BT_ST_Meldungsart.Warnung,
									null,
									"Die Beitragszahldauer darf nicht kleiner als ein Jahr sein"));
							// Update auf den Felddokumenten muss ausgeloest werden
							zahldauerJahre.UpdateNoetig = true;
							zahldauerMonate.UpdateNoetig = true;
							RechnenVermeiden = true;
							// fehlerhafteWerte keeps the later term check from adding a second
							// message and stops the final clean-up from removing this warning.
							fehlerhafteWerte = true;
						}
						else
						{
							// Fehlermeldungen wieder entfernen
							FehlertexteEntfernen(zahldauerJahre.ElternInfo);
							zahldauerJahre.UpdateNoetig = false;
							zahldauerMonate.UpdateNoetig = false;
						}
						break;
					case BT_ST_Zahlungsweise.Jaehrlich_1:
						if(zahldauerJahre.Wert == 0 && zahldauerMonate.Wert < 12)
						{
							// Fehlermeldungen anhaengen
							zahldauerJahre.ElternInfo.AddMeldung(
								meldungsFactory.GetBT_Meldung(
									BT_ST_Meldungsart.Warnung,
									null,
									"Die Beitragszahldauer darf nicht kleiner als ein Jahr sein"));
							// Update auf den Felddokumenten muss ausgeloest werden
							zahldauerJahre.UpdateNoetig = true;
							zahldauerMonate.UpdateNoetig = true;
							RechnenVermeiden = true;
							fehlerhafteWerte = true;
						}
						else
						{
							// Fehlermeldungen wieder entfernen
							FehlertexteEntfernen(zahldauerJahre.ElternInfo);
							zahldauerJahre.UpdateNoetig = false;
							zahldauerMonate.UpdateNoetig = false;
						}
						break;
					case BT_ST_Zahlungsweise.Halbjaehrlich_2:
						if(zahldauerJahre.Wert == 0 && zahldauerMonate.Wert < 6)
						{
							// Fehlermeldungen anhaengen
							zahldauerJahre.ElternInfo.AddMeldung(
								meldungsFactory.GetBT_Meldung(
									BT_ST_Meldungsart.Warnung,
									null,
									"Die Beitragszahldauer darf nicht kleiner als sechs Monate sein"));
							// Update auf den Felddokumenten muss ausgeloest werden
							zahldauerJahre.UpdateNoetig = true;
							zahldauerMonate.UpdateNoetig = true;
							RechnenVermeiden = true;
							fehlerhafteWerte = true;
						}
						else
						{
							// Fehlermeldungen wieder entfernen
							FehlertexteEntfernen(zahldauerJahre.ElternInfo);
							zahldauerJahre.UpdateNoetig = false;
							zahldauerMonate.UpdateNoetig = false;
						}
						break;
					default:
						if(zahldauerJahre.Wert == 0 && zahldauerMonate.Wert == 0)
						{
							// Fehlermeldungen anhaengen
							zahldauerJahre.ElternInfo.AddMeldung(
								meldungsFactory.GetBT_Meldung(
									BT_ST_Meldungsart.Warnung,
									null,
									"Die Beitragszahldauer darf nicht kleiner als ein Monat sein"));
							// Update auf den Felddokumenten muss ausgeloest werden
							zahldauerJahre.UpdateNoetig = true;
							zahldauerMonate.UpdateNoetig = true;
							RechnenVermeiden = true;
							fehlerhafteWerte = true;
						}
						else
						{
							// Fehlermeldungen wieder entfernen
							FehlertexteEntfernen(zahldauerJahre.ElternInfo);
							zahldauerJahre.UpdateNoetig = false;
							zahldauerMonate.UpdateNoetig = false;
						}
						break;
				}

				#endregion

				// dauer comes from the Beitragszahldauer property, not from the two field values.
				// If the product has no Dauer, its term is taken as the span from the product
				// start to the start of a planned withdrawal.
				BT_Dauer dauer = Beitragszahldauer;
				BT_Dauer produktLaufzeit = bavProdukt.Dauer;

				if (produktLaufzeit == null)
				{
					// Here Lauf and the adjustment-with-waiver entry share priority, and the first
					// of either in the list wins. VonAnfang is used only when neither exists.
					BT_GeplanteEntnahme gPlEntnahme =
						Wertkonto.
							GeplanteEntnahme.
							FirstOrDefault(
								x =>
								x.ArtID ==
								BT_ST_EntnahmeArt.HoehenanpassungBeiZuzahlungUndBeitragBefreiungTod ||
								x.ArtID == BT_ST_EntnahmeArt.Lauf);

					if (gPlEntnahme == null)
						gPlEntnahme =
							Wertkonto.
								GeplanteEntnahme.
								FirstOrDefault(x => x.ArtID == BT_ST_EntnahmeArt.VonAnfang);

					if (gPlEntnahme != null && gPlEntnahme.Zeitraum != null)
					{
						if (gPlEntnahme.Zeitraum.Von_DateTime != null)
						{
							produktLaufzeit =
								BT_DMErweiterungen.Differenz(
									bavProdukt.Beginn_DateTime,
									gPlEntnahme.Zeitraum.Von_DateTime.Value);
						}
					}
				}

				bool zahldauerZuGross = false;

				#region Relationsdaten pruefen

				// Years are compared first; months count only when the years are equal and both
				// month values are set. For example, 10y 6m against 10y 3m warns, 11y against 10y
				// warns, and 10y against 10y 3m passes. A null month appears as empty text in the
				// message.
				if (!fehlerhafteWerte &&
					dauer != null && produktLaufzeit != null)
				{
					// Wenn Beitragszahldauer groesser als Restvertragslaufzeit...
					if ((dauer.LaufzeitJahre != null) &&
						produktLaufzeit.LaufzeitJahre != null &&
						((dauer.LaufzeitJahre.Value > produktLaufzeit.LaufzeitJahre.Value) ||
						 ((dauer.LaufzeitJahre.Value == produktLaufzeit.LaufzeitJahre.Value) &&
						  (dauer.LaufzeitMonate != null) &&
						  (produktLaufzeit.LaufzeitMonate != null) &&
						  (dauer.LaufzeitMonate.Value > produktLaufzeit.LaufzeitMonate.Value))))
					{
						// ...Fehlermeldung aufbauen
						zahldauerJahre.ElternInfo.AddMeldung(
							meldungsFactory.GetBT_Meldung(
								BT_ST_Meldungsart.Warnung,
								null,
								"Die Beitragszahldauer darf nicht größer als " + produktLaufzeit.LaufzeitJahre +
								" Jahre und " + produktLaufzeit.LaufzeitMonate + " Monate sein"));

						// Update auf den Felddokumenten muss ausgeloest werden
						zahldauerJahre.UpdateNoetig = true;
						zahldauerMonate.UpdateNoetig = true;
						RechnenVermeiden = true;
						zahldauerZuGross = true;
					}
				}
				#endregion

				// This clears the messages and the update flags again when neither the frequency
				// check nor the term check has failed.
				if (!zahldauerZuGross && !fehlerhafteWerte)
				{
					// Fehlermeldungen wieder entfernen
					FehlertexteEntfernen(zahldauerJahre.ElternInfo);
					zahldauerJahre.UpdateNoetig = false;
					zahldauerMonate.UpdateNoetig = false;
				}
			}

			#endregion

			#region Alter pruefen

			// Alter des VP holen, dafuer muss erst das Geburtsdatum gueltig sein
			BT_ErfassungsfeldInfo<DateTime?> gebdatVp =
				HoleEfiAusBaum(tabWertkonto, "GebDatVp")
				as BT_ErfassungsfeldInfo<DateTime?>;

			// The age check needs the birth date field to hold a value and the insured person to
			// have a birth date. Age is measured from that birth date to the current clock time.
			if (gebdatVp != null)
			{
				if (gebdatVp.Wert != null)
				{
					BT_Person vp = VersichertePerson;

					if (vp != null)
					{
						if (vp.Geburtsdatum_DateTime != null)
						{
							BT_Dauer altersdauer =
								BT_DMErweiterungen.Differenz(
									(DateTime)vp.Geburtsdatum_DateTime,
									DateTime.Now);

							if (altersdauer != null)
							{
								if (altersdauer.LaufzeitJahre != null)
								{
									// Ages of 67 or more get a warning on the birth date field.
									// Unlike the duration checks, this does not set
									// RechnenVermeiden.
									if ((altersdauer.LaufzeitJahre >= 67))
									{
										gebdatVp.AddMeldung(
											meldungsFactory.GetBT_Meldung(
												BT_ST_Meldungsart.Warnung,
												null,
												"Für Personen über 67 Jahren kann kein Wertkonto mehr" +
		                       					" angeboten werden."));
									}
									else
									{
										FehlertexteEntfernen(gebdatVp);

										// Wenn kein Fehler im Alter des VP, dann schraenke Alter zum
										// Abschluss des Wertkontoproduktes auch ein.
										BT_ErfassungsfeldInfo<int?> bisAlter =
											HoleEfiAusBaum(tabWertkonto, "wertkontoBisAlter")
											as BT_ErfassungsfeldInfo<int?>;

										// The end age for the product must lie at least one year
										// above the current age, e.g. age 45 gives a minimum of
										// 46.
										if (bisAlter != null)
											bisAlter.Min = (int)(altersdauer.LaufzeitJahre + 1);
									}
								}
							}
						}
					}
				}
			}

			#endregion
		}

		#endregion

		#endregion

		#region public

		#endregion

		#endregion
	}
}
