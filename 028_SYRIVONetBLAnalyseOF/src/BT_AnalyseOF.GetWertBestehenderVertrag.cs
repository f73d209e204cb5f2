/*
 * Resolves the display value of one capture field of an existing contract and sends calendar
 * reminders for contracts and follow-up appointments by email. GetWertBestehenderVertrag switches
 * on the field key, reads general values straight from the contract, and hands whole groups of
 * keys to per-line helpers (Leben, Kapital, Unfall, Kfz, Rechtsschutz, Gebäude, Kranken/Pflege).
 * The sending methods select items whose TerminErinnerung is Email and build a one-event iCalendar
 * text for each. Each text is attached to a single shared MailMessage and sent at once, and then
 * the item is switched to Versendet. That flag is also what the Wiedervorlage field reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Text;
using SYRIVO.Net.BL.Basis;
using System.IO;
using SYRIVO.Net.BL.CytaVio;
using System.Net.Mail;
using System.Net.Mime;
using SYRIVO.Net.BL.Basis.SendMail;

namespace SYRIVO.Net.BL.AnalyseOF
{
	/// <summary>
	/// Implementiert Analyse-Business-Ebene (für das Win-Forms-UI)
	/// </summary>
	public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
	{

		/// <summary>
		/// Returns null for a null field info, for any unknown key, and for every key except
		/// "VertragVorhanden" when the parameters carry no contract. Results are strings, dates,
		/// decimals, bools or whatever the delegated helpers return, so callers must handle the
		/// object by key.
		/// </summary>
		private object GetWertBestehenderVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
		{
			// Marks a contract sum meaning "unlimited": only a Vertragssumme of exactly -1 makes
			// VtrgSummeUnbegrenzt return true.
			int NICHT_IMPL = -1;
			if (efi == null)
			{
				return null;
			}

			BT_BestehenderVertrag produkt = parameterliste.Vertrag;
			BT_Person person = parameterliste.Person;

			// This check must come before the general null check, so that a missing contract
			// answers "VertragVorhanden" with false instead of null.
			if (produkt == null && efi.Schluessel == "VertragVorhanden")
			{
				return false;
			}


			// From here on produkt is non-null, so the cases below may dereference it directly.
			if (produkt == null)
			{
				return null;
			}

			string key = efi.Schluessel;
			switch (key)
			{
				case "VersichertePerson":
					return base.GetVersichertePersonVersicherungscheck(person);
				case "VtrgNbgJN":
					return produkt?.IstBeiEvradorDranetra();

				#region Vermittlereigene Zeilen unabhängig vom Produkttyp
				case "VtrgGesellschaft":
					// For text fields the property name and owning type are passed to SetMaxLaenge
					// before the value is read. A field info that is not a string field skips this
					// step and still gets the value.
					BT_ErfassungsfeldInfo<string> efiVermittlerName = efi as BT_ErfassungsfeldInfo<string>;
					if (efiVermittlerName != null)
					{
						efiVermittlerName.SetMaxLaenge("Name", typeof(BT_Versicherungsunternehmen));
					}

					return produkt?.Versicherungsunternehmen?.Name;

				case "VtrgBezeichnung":
					BT_ErfassungsfeldInfo<string> efiBezeichnung = efi as BT_ErfassungsfeldInfo<string>;
					if (efiBezeichnung != null)
					{
						efiBezeichnung.SetMaxLaenge("Bezeichnung", typeof(BT_Produktbaustein));
					}

					return produkt?.Bezeichnung;

				case "VtrgVsnr":
					BT_ErfassungsfeldInfo<string> efiVsnr = efi as BT_ErfassungsfeldInfo<string>;
					if (efiVsnr != null)
					{
						efiVsnr.SetMaxLaenge("Versicherungsscheinnummer", typeof(BT_Vertragsnummer));
					}

					return produkt?.Vertragsnummer?.Versicherungsscheinnummer;

				case "VtrgBeginn":
					return produkt?.Beginn_DateTime;

				case "VtrgEnde":
					return produkt?.Ablauf_DateTime;


				case "VtrgZw":
					if (produkt == null)
					{
						return null;
					}
					// The payment mode is nullable; a contract without one yields null instead of
					// an enum name.
					BT_ST_Zahlungsweise? vertrZw = produkt.GetZahlweise();
					if (vertrZw == null)
					{
						return null;
					}
					return ((BT_ST_Zahlungsweise)vertrZw).ToString();

				case "VtrgBeitrag":
					if (produkt == null)
					{
						return null;
					}
					// GetBruttoNettoBeitrag may return no premium, in which case the field is
					// null.
					BT_Beitrag b = produkt.GetBruttoNettoBeitrag();
					return b?.Betrag;


				case "VtrgNotiz":
					BT_ErfassungsfeldInfo<string> ef_Notiz = efi as BT_ErfassungsfeldInfo<string>;
					if (ef_Notiz != null)
					{
						ef_Notiz.SetMaxLaenge("Notiz", typeof(BT_BestehenderVertrag));
					}
					return produkt?.Notiz;

				case "Wiedervorlage":
					// Only the Email state counts as a pending reminder. Versendet and every other
					// state give false, so the box clears once SendeTerminePerEmail has mailed the
					// reminder.
					if (produkt?.TerminErinnerung == BT_ST_TerminErinnerung.Email)
					{
						return true;
					}
					return false;

				#endregion

				#region SpartenVertrag
				case "VtrgSparte":
					// Contracts that are not composite contracts pass null to Create; the
					// null-conditional covers a null result.
					BT_RisikoSparteInfo risikoSparteInfo = BT_RisikoSparteInfo.Create(produkt as BT_KompositVertrag);
					return risikoSparteInfo?.RisikoSparte.ToString();

				#endregion SpartenVertrag

				#region Unfallversicherung

				case "VertragBuArt":
					BT_BuArtInfo buArtInfo = BT_BuArtInfo.Create(produkt);
					return buArtInfo?.Schluessel;
				case "VtrgBuAuszahlungsweise":
					BT_AuszahlungInfo auszahlungInfo = BT_AuszahlungInfo.Create(produkt, BT_ST_Versorgungsart.Berufsunfaehigkeit);
					return auszahlungInfo?.Auszahlungsweise.ToString();
				case "VtrgBUWert":
					BT_AuszahlungInfo auszahlungInfoBUWert = BT_AuszahlungInfo.Create(produkt, BT_ST_Versorgungsart.Berufsunfaehigkeit);
					// When no payout info exists, a null payment mode is passed on to
					// GetLeistungWert.
					BT_ST_Zahlungsweise? zahlweise = auszahlungInfoBUWert?.Auszahlungsweise;
					return produkt.GetLeistungWert(BT_ST_Versorgungsart.Berufsunfaehigkeit, zahlweise);

				case "VtrgBUEnde":
					return produkt.GetLeistungTermin(BT_ST_Versorgungsart.Berufsunfaehigkeit);
				case "DreadDiseaseBaustein":
					// True when at least one benefit of the contract is of kind DreadDisease.
					return produkt.Leistung.Any(x => x.ArtID == BT_ST_Versorgungsart.DreadDisease);
				case "DreadDiseaseLeistung":
					// Only the first DreadDisease benefit is used; any further ones are ignored.
					var baustein = produkt.Leistung.FirstOrDefault(x => x.ArtID == BT_ST_Versorgungsart.DreadDisease);
					if (baustein != null)
					{
						return baustein.Wert;
					}
					return null;
				#endregion

				#region Leben
				case "VertragAlterArt":
					BT_AuszahlungInfo auszahlungInfoAlt = BT_AuszahlungInfo.Create(produkt, BT_ST_Versorgungsart.Alter);
					return auszahlungInfoAlt?.Auszahlungsweise.ToString();
				case "VertragAlterWert":
					BT_AuszahlungInfo auszahlungInfoAltWert = BT_AuszahlungInfo.Create(produkt, BT_ST_Versorgungsart.Alter);
					BT_ST_Zahlungsweise? zahlweiseAlter = auszahlungInfoAltWert?.Auszahlungsweise;
					return produkt.GetLeistungWert(BT_ST_Versorgungsart.Alter, zahlweiseAlter);

				case "VtrgAlterEnde":
					return produkt.GetLeistungTermin(BT_ST_Versorgungsart.Alter);

				case "VtrgTodArt":
					// The death fields of this region read the UnfallTod benefit kind.
					BT_AuszahlungInfo auszahlungInfoTod = BT_AuszahlungInfo.Create(produkt, BT_ST_Versorgungsart.UnfallTod);
					return auszahlungInfoTod?.Auszahlungsweise.ToString();
				case "VtrgTodWert":
					{
						// Accident contracts take the death sum from GetUnfallTod. All other
						// contracts go through the payout info and GetLeistungWert like the other
						// benefit kinds.
						BT_UnfallVertrag unfallprodukt = produkt as BT_UnfallVertrag;
						if (unfallprodukt != null)
						{
							return unfallprodukt.GetUnfallTod();
						}

						BT_AuszahlungInfo auszahlungInfoTodWert = BT_AuszahlungInfo.Create(produkt, BT_ST_Versorgungsart.UnfallTod);
						BT_ST_Zahlungsweise? zahlweise_2 = auszahlungInfoTodWert?.Auszahlungsweise;
						return produkt.GetLeistungWert(BT_ST_Versorgungsart.UnfallTod, zahlweise_2);
					}

				case "VtrgTodEnde":
					return produkt.GetLeistungTermin(BT_ST_Versorgungsart.UnfallTod);

				// These keys are answered entirely by the Leben helper, which receives the same
				// field info and parameters.
				case "VtrgTarifArt":
				case "VtrgDurchfuehrungsweg":
				case "VtrgFinanzForm":
				case "VtrgAGBeitrag":
				case "RisikoVorgabeArt":
				case "RisikoLeistung":
				case "RisikoArt":
					return GetWertLebenVertrag(efi, parameterliste);
				#endregion

				#region Kapitalanlage
				case "VtrgVermoegenArt":
				case "SonstigeTxt":
					return GetWertKapitalVertrag(efi, parameterliste);
				#endregion

				#region Unfall
				case "VtrgGrundsumme":
				case "VtrgHoechsstumme":
				case "VtrgRente":
				case "VtrgAssistance":
				case "VtrgUnfalltagegeld":
				case "VtrgUnfallAbTag":
				case "VtrgKrankenhaustagegeld":
				case "VtrgKosmetischeOp":
				case "VertragUebergangsleistung":
					return GetWertUnfallVertrag(efi, parameterliste);



				#endregion


				#region Kfz
				case "VtrgSelbstbeteiligungKfzTk":
				case "VtrgSelbstbeteiligungKfzVk":
				case "VtrgKfzKennzeichen":
				case "VtrgHsn":
				case "VtrgTsn":
				case "VtrgSfKfzHaftpflicht":
				case "VtrgSfVollkasko":
				case "VtrgKmProJahr":
				case "VtrgErstzulassung":
				case "VtrgErstzulassungVN":
				case "VertragGapDeckung":
				case "VtrgKasko":
					return GetWertKfzVertrag(efi, parameterliste);

				#endregion

				#region Rechtsschutz
				case "RisikoSparteVerkehr":
				case "RisikoSparteBeruf":
				case "RisikoSpartePrivat":
				case "RisikoSparteGrundstueckMiete":
				case "RisikoSparteStrafrecht":
					return GetWertRechtsschutzVertrag(efi, parameterliste);
					#endregion
				#region Gebäude
				case "VersicherteGefahrenFeuer":
				case "VersicherteGefahrenLeitungswasser":
				case "VersicherteGefahrenSturm":
				case "VersicherteGefahrenElementar":
				case "VersicherteGefahrenElementarHausrat":
				case "VersicherteGefahrenUeberspannung":
				case "VersicherteGefahrenFahrrad":
					return GetWertGebaeudeHausratVertrag(efi, parameterliste);

				#endregion

				#region Krankenzusatz und Pflege
				case "VtrgZalrorixErgaenzungJN":
				case "VtrgZahnersatzJN":
				case "VtrgStationaerJN":
				case "VtrgStationaerAnzahlBetten":
				case "VtrgVorsorgeJN":
				case "VtrgKrankenhausTagegeldJN":
				case "VtrgKrankenhausTagegeldEur":
				case "VtrgPflegeTagEur":
				case "VtrgPflegeMonatEur":
				case "VtrgPflegeBahr":
				case "VtrgKrankentagegeldAnJN":
				case "VtrgKrankentagegeldANEur":
				case "VtrgKrankentagegeldAb":
				case "VtrgKrankenAuslandJN":
				case "VtrgTarif":
				case "Bkv":
					return GetWertKrankenzusatzPflegeVertrag(efi, parameterliste);

				#endregion

				#region BL/DM und EHL/def Versorgungsanalyse
				case "VtrgSummeUnbegrenzt":
					decimal? VtrSumme01 = produkt.Vertragssumme;
					// HasValue rules out a null sum. Example: Vertragssumme -1 gives true, while
					// 50000 or null give false.
					if (VtrSumme01 == NICHT_IMPL && VtrSumme01.HasValue)
					{
						return true;
					}
					return false;
				case "VtrgSumme":
					return produkt?.Vertragssumme;

				case "VtrgSelbstbeteiligungJN":
					{
						// Kfz contracts use the TK deductible and fall back to VK when TK is null
						// or 0. Composite contracts use their single deductible, and other types
						// leave the value null. Example: TK 0 and VK 300 give true, TK 0 and VK
						// null give null, and a composite deductible of 0 gives false.
						decimal? tkValue = null;
						BT_KfzVertrag kfzProdukt = produkt as BT_KfzVertrag;
						if (kfzProdukt != null)
						{
							tkValue = kfzProdukt.SelbstbeteiligungTK;
							if ((tkValue.HasValue ? tkValue.GetValueOrDefault() : 0) == 0)
							{
								tkValue = kfzProdukt.SelbstbeteiligungVK;
							}
						}
						else
						{
							BT_KompositVertrag kompositVertrag = produkt as BT_KompositVertrag;
							if (kompositVertrag != null)
							{
								tkValue = kompositVertrag.Selbstbeteiligung;
							}
						}
						if (tkValue == null)
						{
							return null;
						}
						return tkValue.Value > 0;
					}
				case "VtrgSelbstbeteiligungWert":
					BT_KfzVertrag kfzProdukt1 = produkt as BT_KfzVertrag;
					if (kfzProdukt1 != null)
					{
						// For Kfz only the TK deductible is shown; VK is not consulted here,
						// unlike in VtrgSelbstbeteiligungJN. A value of exactly 0.01 is returned
						// as null, just like a missing one, so 150 shows 150 and 0.01 shows
						// nothing.
						if (kfzProdukt1.SelbstbeteiligungTK == null || kfzProdukt1.SelbstbeteiligungTK == (decimal)0.01)
						{
							return null;
						}
						return kfzProdukt1.SelbstbeteiligungTK;
					}
					BT_KompositVertrag kompositVertrag1 = produkt as BT_KompositVertrag;
					if (kompositVertrag1 != null)
					{
						if (kompositVertrag1.Selbstbeteiligung == null || kompositVertrag1.Selbstbeteiligung == (decimal)0.01)
						{
							return null;
						}
						return kompositVertrag1.Selbstbeteiligung;
					}
					// PKV deductibles are returned unchanged, without the 0.01 check applied to
					// the other types.
					BT_PkvVertrag PkvProdukt = produkt as BT_PkvVertrag;
					if (PkvProdukt != null)
					{
						return PkvProdukt.Selbstbeteiligung;
					}

					return null;

				#endregion

				#region EHL/def Versorgungsanalyse zur Analyse von bestehenden Versicherungen
				// Reached only when a contract exists, yet the answer is still false; with no
				// contract the early check above also gives false.
				case "VertragVorhanden":
				case "WeitereEingabe":
					return false;
				#endregion
				default:
					return null;
			}
		}
		/// <summary>
		/// Stops when a mediator exists without an email address or when there is no customer; a
		/// null mediator does not stop it and is handed to ErstelleEmail. One message object is
		/// reused, and one email is sent per selected contract.
		/// </summary>
		private void SendeTerminePerEmail()
		{
			BT_Partner vermittler = BlBasisOf.AktuellerVermittlerAlsJurPerson;
			if ((vermittler != null && string.IsNullOrEmpty(vermittler.EMail())) || this.KundeAlsPerson is null) return;

			MailMessage msg = ErstelleEmail(vermittler, KundeAlsPerson);
			// The sequence is filtered lazily as the loop runs, so each contract's flag is checked
			// just before it is processed.
			var vertraege = GetVertraegeFuerTermine();
			foreach (var vertrag in vertraege)
			{
				BT_Person kunde = KundeAlsPerson;
				// The insured person is looked up per contract and goes into the event
				// description.
				var versichertePerson = GetVersichertePersonVersicherungscheck(vertrag);

				var calender = GetKalender(vertrag, kunde, versichertePerson);

				ErstelleAnhangVersendeEmail(msg, calender);
				// The flag is set only after the send returns. If a send throws, this contract and
				// all later ones keep Email and are picked up again by the next call.
				vertrag.TerminErinnerung = BT_ST_TerminErinnerung.Versendet;
			}
		}

		private void SendeFolgeterminPerEmail()
		{
			BT_Partner vermittler = BlBasisOf.AktuellerVermittlerAlsJurPerson;
			if ((vermittler != null && string.IsNullOrEmpty(vermittler.EMail())) || this.KundeAlsPerson is null) return;

			BT_Person kunde = KundeAlsPerson;

			MailMessage msg = ErstelleEmailFolgetermin(vermittler, kunde);
			// FindAll copies the matches into a new list, so setting the flag inside the loop does
			// not disturb the iteration.
			foreach (BT_Folgetermin folgetermin in AnalyseDaten.Folgetermin.FindAll(x => x.TerminErinnerung == BT_ST_TerminErinnerung.Email))
			{
				var calender = GetKalender(folgetermin, kunde);

				ErstelleAnhangVersendeEmail(msg, calender);
				folgetermin.TerminErinnerung = BT_ST_TerminErinnerung.Versendet;
			}
		}

		/// <summary>
		/// The iCalendar text is written into a memory stream that backs the attachment. Sending
		/// has to happen inside both using blocks, because the attachment reads the stream and the
		/// stream is disposed when they end.
		/// </summary>
		private static void ErstelleAnhangVersendeEmail(MailMessage msg, string ical)
		{
			BT_SendMail sendMail = new BT_SendMail();
			using (MemoryStream ms = new MemoryStream())
			{
				using (StreamWriter writer = new StreamWriter(ms))
				{
					writer.Write(ical);
					writer.Flush();
					// After writing, the position is at the end; without rewinding, the attachment
					// would read an empty file.
					ms.Seek(0, SeekOrigin.Begin);

					ContentType ct = new ContentType();
					ct.MediaType = "text/plain";
					ct.Name = "Termin.ics";

					// The message is shared across loop iterations, so clearing first keeps each
					// email to exactly one attachment, the current event.
					msg.Attachments.Clear();
					Attachment a = new Attachment(ms, ct);
					msg.Attachments.Add(a);

					sendMail.SendMail(msg);
				}
			}
		}

		/// <summary>
		/// Contract reminders are whole-day events starting on the date from GetTerminErinnerung.
		/// </summary>
		private static string GetKalender(BT_BestehenderVertrag vertrag, BT_Person kunde, BT_Person vp)
		{
			string terminBetreff = GetTerminBetreff(vertrag, kunde);
			string terminBeschreibung = GetTerminBeschreibung(vertrag, kunde, vp);
			DateTime erinnerung = GetTerminErinnerung(vertrag);

			return ErstelleIcal(terminBetreff, terminBeschreibung, erinnerung).ToString();
		}

		/// <summary>
		/// Follow-up reminders use a fixed subject built from the customer's first and last name.
		/// Their start and duration arrive as ready-made strings from helper methods.
		/// </summary>
		private static string GetKalender(BT_Folgetermin folgetermin, BT_Person kunde)
		{
			string terminBetreff = "Folgetermin " + kunde.Vorname + " " + kunde.Name;
			string terminBeschreibung = GetTerminBeschreibung(folgetermin, kunde);
			string erinnerung = GetTerminErinnerungszeit(folgetermin);
			string dauer = GetTerminDauer(folgetermin);

			return ErstelleIcal(terminBetreff, terminBeschreibung, erinnerung, dauer).ToString();
		}
		/// <summary>
		/// Builds a calendar with one event and a display alarm. A fresh GUID per call gives every
		/// reminder its own UID, so calendars treat repeated sends as separate events.
		/// </summary>
		static StringBuilder ErstelleIcal(string terminBetreff, string terminBeschreibung, DateTime erinnerung)
		{
			string uid = Guid.NewGuid().ToString();
			StringBuilder ical = new StringBuilder();
			ical.AppendLine("BEGIN:VCALENDAR");
			ical.AppendLine("VERSION:2.0");
			ical.AppendLine("PRODID:-//Evridex");
			ical.AppendLine("BEGIN:VEVENT");

			ical.AppendLine("UID:" + uid);
			// The stamp is the current UTC time with literal T and Z, in the basic date-time form
			// iCalendar expects.
			ical.AppendLine("DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'"));
			// Only the date is written, so the time of day is dropped: 09:00 and 14:30 on the same
			// day give the same DTSTART.
			ical.AppendLine("DTSTART:" + erinnerung.ToString("yyyyMMdd"));
			ical.AppendLine("DURATION:P1D");
			ical.AppendLine("DESCRIPTION:" + terminBeschreibung);
			ical.AppendLine("SUMMARY:" + terminBetreff);
			ical.AppendLine("PRIORITY:5");
			ical.AppendLine("TRANSP:TRANSPARENT");
			ical.AppendLine("BEGIN:VALARM");
			// A positive trigger related to the start fires the alarm five minutes after the event
			// begins.
			ical.AppendLine("TRIGGER;RELATED=START:PT5M");
			ical.AppendLine("ACTION:DISPLAY");
			ical.AppendLine("DESCRIPTION:Reminder");
			ical.AppendLine("END:VALARM");

			ical.AppendLine("END:VEVENT");
			ical.AppendLine("END:VCALENDAR");
			return ical;
		}
		/// <summary>
		/// Identical to the overload above, except that start and duration are inserted verbatim.
		/// Callers must therefore pass text already in iCalendar form.
		/// </summary>
		static StringBuilder ErstelleIcal(string terminBetreff, string terminBeschreibung, string erinnerung, string dauer)
		{
			string uid = Guid.NewGuid().ToString();
			StringBuilder ical = new StringBuilder();
			ical.AppendLine("BEGIN:VCALENDAR");
			ical.AppendLine("VERSION:2.0");
			ical.AppendLine("PRODID:-//Evridex");
			ical.AppendLine("BEGIN:VEVENT");

			ical.AppendLine("UID:" + uid);
			ical.AppendLine("DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'"));
			ical.AppendLine("DTSTART:" + erinnerung);
			ical.AppendLine("DURATION:" + dauer);
			ical.AppendLine("DESCRIPTION:" + terminBeschreibung);
			ical.AppendLine("SUMMARY:" + terminBetreff);
			ical.AppendLine("PRIORITY:5");
			ical.AppendLine("TRANSP:TRANSPARENT");
			ical.AppendLine("BEGIN:VALARM");
			ical.AppendLine("TRIGGER;RELATED=START:PT5M");
			ical.AppendLine("ACTION:DISPLAY");
			ical.AppendLine("DESCRIPTION:Reminder");
			ical.AppendLine("END:VALARM");

			ical.AppendLine("END:VEVENT");
			ical.AppendLine("END:VCALENDAR");
			return ical;
		}

		/// <summary>
		/// Gathers contracts from several sources and keeps those awaiting an email reminder.
		/// </summary>
		private IEnumerable<BT_BestehenderVertrag> GetVertraegeFuerTermine()
		{
			BT_AnalysePartnerDaten apd = base.AnalysePartnerDatenKunde;
			List<BT_BestehenderVertrag> vertraege = new List<BT_BestehenderVertrag>();
			vertraege.AddRange(apd.GetKfzVertraege());
			vertraege.AddRange(base.GetUnfallvertraege());
			vertraege.AddRange(apd.GetRechtsschutzVertraege());
			// Composite contracts of the Rechtsschutz group are added on top of the dedicated
			// Rechtsschutz contracts.
			vertraege.AddRange(GetKompositVertraege(apd, BT_GruppeRisikoSparte.Rechtsschutz));
			vertraege.AddRange(base.GetKrankentagegeldVersicherung());
			vertraege.AddRange(base.GetBuVertraegeNvc());
			vertraege.AddRange(base.GetAllePflegeVertraege());
			vertraege.AddRange(base.GetAlleRisikovertraege());
			vertraege.AddRange(apd.GetKompositVertraegeWohnungHaus());
			vertraege.AddRange(base.GetVertraege());
			vertraege.AddRange(base.GetPrivateZusatzversicherungen());
			vertraege.AddRange(base.GetAlleKapitalVertraege());
			// The filter is deferred. If two sources return the same contract object, its second
			// entry is skipped once the first send has set it to Versendet.
			var vertraegeFuerEmail = vertraege.Where(x => x.TerminErinnerung == BT_ST_TerminErinnerung.Email);
			return vertraegeFuerEmail;
		}
	}
}
