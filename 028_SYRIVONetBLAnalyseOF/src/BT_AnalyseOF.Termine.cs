/*
 * Builds calendar notifications about contracts and follow-up appointments, plus a few input-field
 * helpers for the analysis screen. Static helpers write the e-mail to the intermediary, the
 * appointment subject, a description made from customer and contract data, a reminder time and the
 * date and duration strings. Subject, description and reminder all go through GetVersicherungsart
 * and GetAblaufdatum or the same expiry rule, so their wording and dates agree. Description lines
 * are joined with a literal backslash-n pair, not a real line break. The instance methods build
 * the insured-person choice list, resolve display names, parse numeric key suffixes and write the
 * analysis XML to a temporary file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Mail;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using System.IO;
using System.Xml.Linq;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.AnalyseOF
{
	public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
	{
		#region Bipro

		/// <summary>
		/// Makes the contract-expiry e-mail to the intermediary's address. The body promises an
		/// entry six months before contract end, which matches the AddMonths(-6) in
		/// GetTerminErinnerung. Encoding.Default is the platform's default encoding, so umlauts in
		/// the body depend on the runtime.
		/// </summary>
		private static MailMessage ErstelleEmail(BT_Partner vermittler, BT_Person kunde)
		{
			MailMessage message = new MailMessage()
			{
				BodyEncoding = Encoding.Default,
				From = new MailAddress(@"calnedex@versicherer.example"),
				To = { new MailAddress(vermittler.EMail()) },
				Subject = "Information Vertragsablauf / " + kunde.Vorname + " " + kunde.Name,
				Body = "Guten Tag," + Environment.NewLine + Environment.NewLine
			};

			message.Body += "anbei erhalten Sie einen Kalendereintrag zu einem Vertragsablauf, dieser wird 6 Monate vor Vertragsende in Ihren Kalender eingetragen. ";
			message.Body += @"Bitte öffnen und speichern Sie diesen Termin." + Environment.NewLine + Environment.NewLine;
			message.Body += @"Diese E-Mail ist eine Information aus dem Versicherungs-Check im Auftrag der NÜRNBERGER Versicherung.";

			return message;
		}

		/// <summary>
		/// Same layout as ErstelleEmail, with subject and text for a follow-up appointment instead
		/// of a contract expiry.
		/// </summary>
		private static MailMessage ErstelleEmailFolgetermin(BT_Partner vermittler, BT_Person kunde)
		{
			MailMessage message = new MailMessage()
			{
				BodyEncoding = Encoding.Default,
				From = new MailAddress(@"calnedex@versicherer.example"),
				To = { new MailAddress(vermittler.EMail()) },
				Subject = "Information Folgetermin / " + kunde.Vorname + " " + kunde.Name,
				Body = "Guten Tag," + Environment.NewLine + Environment.NewLine
			};

			message.Body += @"anbei erhalten Sie einen Kalendereintrag zu einem Folgetermin. Bitte öffnen und speichern Sie diesen Termin. ";
			message.Body += Environment.NewLine + Environment.NewLine;
			message.Body += @"Diese E-Mail ist eine Information aus dem Versicherungs-Check im Auftrag der NÜRNBERGER Versicherung.";

			return message;
		}

		/// <summary>
		/// Builds "Ablauf &lt;type&gt; am &lt;date&gt;" and appends the customer name. The " / "
		/// separator is added only when a date exists and at least one name part is set. With an
		/// empty date, the name follows " am " directly.
		/// </summary>
		private static string GetTerminBetreff(BT_BestehenderVertrag vertrag, BT_Person kunde)
		{
			string zeit = "Ablauf ";
			string einleitung = GetVersicherungsart(vertrag);
			string datumVertrag = GetAblaufdatum(vertrag);

			zeit = zeit + einleitung + " am " + datumVertrag;
			if (!string.IsNullOrEmpty(datumVertrag) && (!string.IsNullOrEmpty(kunde.Vorname) || (!string.IsNullOrEmpty(kunde.Name)))) zeit += " / ";
			zeit = zeit + kunde.Vorname + " " + kunde.Name;

			return zeit;
		}

		/// <summary>
		/// Only the first address is used. Every line ends in a verbatim @"\n", which is a
		/// backslash followed by n, not a newline character.
		/// </summary>
		private static string GetBeschreibungKunde(BT_Person kunde)
		{
			BT_Partneranschrift anschrift = kunde.Anschrift.FirstOrDefault();

			BT_Kommunikationsverbindung mobilnumer = kunde.GetTelefonverbindung((int)BT_ST_Kommunikationsart.Mobil);
			BT_Kommunikationsverbindung telefonnummer = kunde.GetTelefonverbindung((int)BT_ST_Kommunikationsart.Telefon);

			string beschreibung = @"Kunde: \n";
			beschreibung += kunde.Vorname + " " + kunde.Name + @"\n";
			if (anschrift != null)
			{
				beschreibung += anschrift.Strasse + " " + anschrift.Hausnummer + @"\n";
				beschreibung += anschrift.Postleitzahl + " " + anschrift.Ort + @"\n";
			}
			// A missing mobile or landline connection leaves its line empty.
			beschreibung += (mobilnumer != null ? mobilnumer.Kommunikationsadresse : string.Empty) + @"\n";
			beschreibung += (telefonnummer != null ? telefonnummer.Kommunikationsadresse : string.Empty) + @"\n";
			beschreibung += kunde.EMail() + @"\n";

			return beschreibung;
		}

		/// <summary>
		/// Customer block, one escaped line break, then the appointment topic.
		/// </summary>
		private static string GetTerminBeschreibung(BT_Folgetermin termin, BT_Person kunde)
		{
			string kundenBeschreibung = GetBeschreibungKunde(kunde);

			string beschreibung = @"Thema: " + termin.Thema;

			return kundenBeschreibung + @"\n" + beschreibung;
		}

		/// <summary>
		/// Customer block followed by a contract block. The insured person vp is printed only for
		/// the types IstVersichertePersonAnzeigen accepts.
		/// </summary>
		private static string GetTerminBeschreibung(BT_BestehenderVertrag vertrag, BT_Person kunde, BT_Person vp)
		{
			string kundenBeschreibung = GetBeschreibungKunde(kunde);

			string beschreibung = @"Vertrag:\n";
			beschreibung += "Art: \t\t\t\t\t\t" + GetVersicherungsart(vertrag) + @"\n";
			if (IstVersichertePersonAnzeigen(vertrag))
			{
				beschreibung += "Versicherte Person: \t\t" + vp.Vorname + " " + vp.Name + @"\n";
			}
			if (vertrag is BT_KfzVertrag)
			{
				var KfzVertrag = vertrag as BT_KfzVertrag;
				beschreibung += "Kennzeichen: \t\t\t\t" + KfzVertrag.Kennzeichen + @"\n";

				var kaskoArt = BT_KaskoArtInfo.GetKaskoArtInfo(KfzVertrag);
				if (kaskoArt != null)
				{
					beschreibung += "Deckung: \t\t\t\t\t" + kaskoArt.Text + @"\n";
				}
			}
			// GetGesellschaft supplies its own trailing escaped line break, so the next entry
			// starts on a new line.
			beschreibung += "NÜRNBERGER/DRANETRA: \t" + GetGesellschaft(vertrag);
			// Compares a nullable result with false, so the company line is added only for a
			// definite "no". Null and true both skip it.
			if (vertrag.IstBeiEvradorDranetra() == false)
				beschreibung += "Gesellschaft: \t\t\t" + vertrag.Gesellschaft() + @"\n";

			if (vertrag.Vertragsnummer != null)
				beschreibung += "VSNR: \t\t\t\t\t\t" + vertrag.Vertragsnummer.Versicherungsscheinnummer + @"\n";

			beschreibung += "Ablauf: \t\t\t\t\t" + GetAblaufdatum(vertrag) + @"\n";


			return kundenBeschreibung + @"\n" + beschreibung;
		}

		/// <summary>
		/// Reminder time is six months before expiry, using the first benefit date for life
		/// contracts, as in GetAblaufdatum. A result in the past is raised to now. For example,
		/// expiry four months ahead gives a reminder two months ago, so DateTime.Now is returned.
		/// No known date also gives now.
		/// </summary>
		private static DateTime GetTerminErinnerung(BT_BestehenderVertrag vertrag)
		{
			DateTime? zeit = vertrag.Ablauf_DateTime;
			if (vertrag is BT_LebenVertrag && vertrag.Leistung.Any())
				zeit = vertrag.Leistung.FirstOrDefault().Termin_DateTime;

			if (zeit.HasValue)
			{
				DateTime erinnerung = zeit.Value.AddMonths(-6);
				if (erinnerung.CompareTo(DateTime.Now) < 0)
					erinnerung = DateTime.Now;
				return erinnerung;
			}
			return DateTime.Now;
		}

		/// <summary>
		/// Gives the date as yyyyMMdd and adds "T" plus HHmmss only when a time of day is set.
		/// Without a date it returns an empty string.
		/// </summary>
		private static string GetTerminErinnerungszeit(BT_Folgetermin folgetermin)
		{
			if (folgetermin.Datum_DateTime.HasValue)
			{
				string terminzeit = folgetermin.Datum_DateTime.Value.ToString(@"yyyyMMdd");
				if (folgetermin.Uhrzeit_DateTime.HasValue)
				{
					terminzeit += @"T";
					terminzeit += folgetermin.Uhrzeit_DateTime.Value.ToString(@"HHmmss");
				}
				return terminzeit;
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// ISO 8601 durations: one hour for an appointment with a time, one whole day for a
		/// date-only one.
		/// </summary>
		private static string GetTerminDauer(BT_Folgetermin folgetermin)
		{
			return folgetermin.Uhrzeit_DateTime.HasValue ? "PT1H" : "P1D";
		}


		/// <summary>
		/// For life contracts with at least one benefit, the first benefit's date replaces the
		/// contract's expiry. Returns dd.MM.yyyy, or an empty string when no date exists.
		/// </summary>
		private static string GetAblaufdatum(BT_BestehenderVertrag vertrag)
		{
			DateTime? zeit = vertrag.Ablauf_DateTime;
			if (vertrag is BT_LebenVertrag && vertrag.Leistung.Any())
				zeit = vertrag.Leistung.FirstOrDefault().Termin_DateTime;

			if (zeit.HasValue)
			{
				return zeit.Value.ToString("dd.MM.yyyy");
			}
			return string.Empty;
		}

		/// <summary>
		/// Maps the nullable flag to three checkbox texts. Null leaves both boxes unticked.
		/// </summary>
		private static string GetGesellschaft(BT_BestehenderVertrag vertrag)
		{
			bool? istEvrador = vertrag.IstBeiEvradorDranetra();
			string ergebnisGesellschaft = "";

			if (istEvrador == true)
			{
				ergebnisGesellschaft = @"[X] Ja [ ] Nein";
			}
			else if (istEvrador == false)
			{
				ergebnisGesellschaft = @"[ ] Ja [X] Nein";
			}
			else
			{
				ergebnisGesellschaft = @"[ ] Ja [ ] Nein";
			}


			return ergebnisGesellschaft + @"\n";
		}

		/// <summary>
		/// The checks run in order and the first match wins. A private health contract with a
		/// daily-allowance tariff is labelled as such even if it also has a care tariff. Types that
		/// match none stay "Versicherung".
		/// </summary>
		private static string GetVersicherungsart(BT_BestehenderVertrag vertrag)
		{
			string ausgabe = "Versicherung";
			if (vertrag is BT_UnfallVertrag)
				ausgabe = (@"Unfallversicherung");
			else if (vertrag is BT_KompositVertrag)
				ausgabe = GetTextArtDerVersicherung(vertrag as BT_KompositVertrag);
			else if (vertrag is BT_KapitalVertrag)
				ausgabe = GetTextArtDerVersicherung(vertrag as BT_KapitalVertrag);
			else if (vertrag is BT_PkvVertrag && ((vertrag as BT_PkvVertrag).Tarifart.Any(x => x.ArtID == BT_ST_KVZusatzProduktattribut.Tagegeld)))
				ausgabe = (@"Krankentagegeld");
			else if (vertrag is BT_PkvVertrag && ((vertrag as BT_PkvVertrag).Tarifart.Any(x => x.ArtID == BT_ST_KVZusatzProduktattribut.Pflege)))
				ausgabe = (@"Pflegeversicherung");
			else if (vertrag is BT_PkvVertrag)
				ausgabe = (@"Private Kranken-Zusatzversicherung");
			else if (vertrag is BT_BuVertrag)
				ausgabe = GetTextArtDerVersicherung(vertrag as BT_BuVertrag);
			else if (vertrag is BT_RisikoVertrag)
				ausgabe = GetTextArtDerVersicherung(vertrag as BT_RisikoVertrag);
			else if (vertrag is BT_LebenVertrag)
				ausgabe = GetTextArtDerVersicherung(vertrag as BT_LebenVertrag);

			return ausgabe;
		}

		/// <summary>
		/// Private health contracts qualify only when some tariff has one of the listed attributes.
		/// Every other type not named above returns false.
		/// </summary>
		private static bool IstVersichertePersonAnzeigen(BT_BestehenderVertrag vertrag)
		{
			if (vertrag is BT_UnfallVertrag)
			{
				return true;
			}
			else if (vertrag is BT_BuVertrag)
			{
				return true;
			}
			else if (vertrag is BT_RisikoVertrag)
			{
				return true;
			}
			else if (vertrag is BT_LebenVertrag)
			{
				return true;
			}
			else if (vertrag is BT_KapitalVertrag)
			{
				return true;
			}
			else if (vertrag is BT_PkvVertrag && (vertrag as BT_PkvVertrag).Tarifart.Any(y =>
				y.ArtID == BT_ST_KVZusatzProduktattribut.Krankenhaus ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.Ambulant ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.vorsorge ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.Tagegeld ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.Krankentagegeld ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.Zahn ||
				y.ArtID == BT_ST_KVZusatzProduktattribut.Pflege
				))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
		#region EFI
		/// <summary>
		/// Returns null when GetBiproButton gives no button, so callers must handle a missing row.
		/// </summary>
		public BT_ErfassungsfeldInfo GetBiproButtonZeile()
		{
			var biproButton = GetBiproButton();

			if (biproButton != null)
			{
				var clonedEfi = BT_AnalyseEfiFactory.ButtonZeile;
				clonedEfi.Add(biproButton);
				return clonedEfi;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The button appears with the developer-view right, or when the customer's first and last
		/// name equal one fixed name pair.
		/// </summary>
		private BT_ErfassungsfeldInfo<bool?> GetBiproButton()
		{
			BT_Person kundeAlsPerson = KundeAlsPerson;

			if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht) ||
				((kundeAlsPerson != null) && (kundeAlsPerson.Name == "Mustermann") && (kundeAlsPerson.Vorname == "Erika")))
			{
				return BT_AnalyseEfiFactory.BiproButton();
			}
			return null;
		}

		/// <summary>
		/// Fallback order: the person's own name parts, then the given name, then the role Kunde or
		/// Partner, then the position among the customer's children. Children found there are
		/// numbered from 1, so the second child gets "Kind 2". Without a match the error text
		/// stays.
		/// </summary>
		public string GetAnzeigenameDerPerson(BT_Person person, string name = null)
		{
			if (person == null)
				return name;

			string anzeigename = @"Fehler: Kein gültiger Name";

			if (!string.IsNullOrEmpty(person.Vorname) || !string.IsNullOrEmpty(person.Name) || !string.IsNullOrEmpty(person.Namenszusatz1))
				anzeigename = (person.Vorname + " " + person.Name + " " + person.Namenszusatz1).Trim();
			else if (!string.IsNullOrEmpty(name))
				anzeigename = name;
			else if (person == Kunde)
				anzeigename = "Kunde";
			else if (person == EhegatteBzwLebenspartner)
				anzeigename = "Partner";
			else
			{
				var kinder = Daten.GetKinder(KundeAlsPerson.PartnerID);
				var idx = 1;
				foreach (var kind in kinder)
				{
					if (person == kind)
					{
						anzeigename = "Kind " + idx;
						break;
					}
					else
						++idx;
				}
			}
			return anzeigename;
		}

		/// <summary>
		/// Strips as many leading characters as schluessel has and parses the rest. For example,
		/// key "Kind2" with prefix "Kind" gives 2. The prefix itself is not checked. A non-numeric
		/// rest throws InvalidCastException, and a key shorter than the prefix makes Remove throw.
		/// </summary>
		protected static int GetSchluesselIndex(BT_ErfassungsfeldInfo efi, string schluessel)
		{
			string idxStr = efi.Schluessel.Remove(0, schluessel.Count());
			int idx;
			if(!int.TryParse(idxStr, out idx))
			{
				throw new InvalidCastException("interner Fehler in GetSchluesselIdx(..): ungültiger Index <" + idxStr + ">");
			}
			return idx;
		}

		/// <summary>
		/// Overload that always allows civil servants.
		/// </summary>
		public BT_ErfassungsfeldInfo<string> CreateEfiVersichertePerson(BT_Person kunde, bool nurKinder, bool mitKindern = true)
		{
			return CreateEfiVersichertePerson(kunde, true, nurKinder, mitKindern);
		}

		/// <summary>
		/// Entry keys are "Kunde", "Partner" and "Kind0", "Kind1"…, numbered from 0, and
		/// GetSchluesselIndex can read back the number. With a null customer the result has no key,
		/// text or list, but UpdateNoetig is still set.
		/// </summary>
		public BT_ErfassungsfeldInfo<string> CreateEfiVersichertePerson(BT_Person kunde, bool istBeamteErlaubt, bool nurKinder, bool mitKindern)
		{
			var ergebnis = new BT_ErfassungsfeldInfo<string>();
			var ausLi = new List<BT_AuswahlEintrag<string>>();
			ergebnis.UpdateNoetig = true;    // Damit am Ende immer geupdated wird     

			// Ist der Kunde ausgewählt ?
			if (kunde == null)
				return ergebnis;

			// Gibt es Kunde/Partner
			if (nurKinder == false)
			{
				if (istBeamteErlaubt || (!kunde.IstBeamter()))
				{
					string anzeigenamePerson_0 = GetAnzeigenameDerPerson(kunde, "Kunde");
					ausLi.Add(new BT_AuswahlEintrag<string>("Kunde", anzeigenamePerson_0));
				}

				BT_Person lebensPartener = Daten.GetLebenspartnerEhepartner(kunde.PartnerID, false);

				if (lebensPartener != null)
				{
					if (istBeamteErlaubt || (!lebensPartener.IstBeamter()))
					{
						string anzeigenamePerson_1 = GetAnzeigenameDerPerson(lebensPartener, "Partner");
						ausLi.Add(new BT_AuswahlEintrag<string>("Partner", anzeigenamePerson_1));
					}
				}
			}

			// ggf auch Kinder auflisten 
			if (mitKindern)
			{
				// The default child label is zero-based ("Kind 0"). It is only used when the child
				// has no name parts.
				var kinder = Daten.GetKinder(kunde.PartnerID);
				int idx = 0;
				foreach (var eintrag in kinder)
				{
					string anzeigenameKind = GetAnzeigenameDerPerson(eintrag as BT_Person, "Kind " + idx);
					ausLi.Add(new BT_AuswahlEintrag<string>("Kind" + idx, anzeigenameKind));
					++idx;
				}
			}
			else if (nurKinder)
				throw new ArgumentException("interner Fehler: AnalyseEfiFactory.VersichertePerson(..) nicht mit nurKinder=true und mitKindern=false erlaubt"); // Eine Instanz ohne Eintrag macht keinen Sinn

			ergebnis.Schluessel = "VersichertePerson";
			ergebnis.AnzeigeText = "Versicherte Person";
			ergebnis.AuswahlListe = ausLi;

			return ergebnis;
		}
		#endregion
		#region BiPRO

		/// <summary>
		/// Writes the analysis XML under a unique name in tempPfad and returns only the file name,
		/// not the full path. Any write failure is rethrown as BT_Exception carrying the original
		/// message.
		/// </summary>
		public string HoleBiPROMitErgebnissen(string tempPfad)
		{
			string dateiname = string.Format("BiPRO_Mit_Ergebnissen_{0}.xml", Guid.NewGuid());
			var filename = Path.Combine(tempPfad, dateiname);

			try
			{
				XmlSchreiben(filename);
			}
			catch (Exception z)
			{
				throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Instanziierungsfehler,
					string.Format("{0} {1}", Basis.Properties.Resource.FehlerSerialisierung, z.Message)));
			}

			return dateiname;
		}
		/// <summary>
		/// Same as HoleBiPROMitErgebnissen except for the file-name prefix. Both call XmlSchreiben
		/// in the same way.
		/// </summary>
		public string HoleBiPROFuerDruck(string tempPfad)
		{
			string dateiname = string.Format("BiPRO_FuerDruck_{0}.xml", Guid.NewGuid());
			var filename = Path.Combine(tempPfad, dateiname);

			try
			{
				XmlSchreiben(filename);
			}
			catch (Exception z)
			{
				throw new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Instanziierungsfehler,
					string.Format("{0} {1}", Basis.Properties.Resource.FehlerSerialisierung, z.Message)));
			}

			return dateiname;
		}
		#endregion
	}
}
