/*
 * Builds the "encrypt output" block of an application form and fills person-related text fields
 * from a partner. GetGruppeAusgabeVerschluesseln appends fields to the group it is given. It
 * always adds an encryption checkbox. When the application's AngebotVerschluesseln flag is true,
 * it adds a password field and an auto-send checkbox. When StandardtextVerwenden is also true, it
 * adds recipient, sender and CC e-mail fields, each bound to a chosen partner. A button row is
 * appended last. GetWertOderStandardPerson copies one partner value into a string field selected
 * by the field's key, and for salutation and country can write default values back into the
 * partner.
 */
using System.Linq;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.BasisOF
{
	/// <summary>
	/// This class is a Oberflächen-Helper-Container to help write the Oberflächensteuerung
	/// </summary>
	public partial class BT_BasisOF : BT_Basis, IBT_Oberflaechensteuerung
	{
		#region Leben

		#region Ausgabe

		/// <summary>
		/// Returns null only when _antrag is null; otherwise returns the same _gruppe instance with
		/// the new fields and the button row appended.
		/// </summary>
		public BT_ErfassungsfeldInfo GetGruppeAusgabeVerschluesseln(BT_Partner _kunde, BT_Antrag _antrag, bool _pruefen, BT_ErfassungsfeldInfo _gruppe, bool _aufrufSerienangebot = false, bool _istabschluss = false)
		{
			// Vorbedingungen prüfen
			if (_antrag == null)
				return null;

			// InfoPunkt
			BT_ErfassungsfeldInfo infoPunkt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
			// The button row is built here but is added to _gruppe only at the very end, so it
			// follows every field added in between.
			infoPunkt.Typ = BT_Typ.ButtonZeile;

			InfoZeileFuerVVGBrennenHinzufuegen(_gruppe, _istabschluss);

			// Ausgabe verschlüsseln
			var verschluesseln = BT_ErfassungsfeldFabrik.InfoBool("AngebotVerschluesseln");
			verschluesseln.AnzeigeText = "Ausgabe verschlüsseln";
			verschluesseln.Uid = "ausgabeVerschluesseln";
			verschluesseln.UpdateNoetig = true;
			verschluesseln.PflichtFeld = false;
			verschluesseln.StandardWert = false;
			// The checkbox is bound to _antrag through GetWertAntragObj and SetWertAntragObj; the
			// next blocks read _antrag.AngebotVerschluesseln.
			verschluesseln.AddTo(_gruppe, _antrag, GetWertAntragObj, SetWertAntragObj, false);

			// Comparing with true means a null or false flag skips both this block and the next
			// one, so the password field precedes the auto-send checkbox.
			if (_antrag.AngebotVerschluesseln == true)
			{
				var kennwortZurVerschluesselung = BT_ErfassungsfeldFabrik.InfoString("PasswortEmailVersandVollstaendigeUnterlagenVVG", "Kennwort zur Verschlüsselung");
				kennwortZurVerschluesselung.PflichtFeld = true;
				kennwortZurVerschluesselung.Uid = "kennwortZurVerschluesselung";
				// The bounds are set as strings, here 6 and 30.
				kennwortZurVerschluesselung.Min = "6";
				kennwortZurVerschluesselung.Max =  "30";
				kennwortZurVerschluesselung.Typ = BT_Typ.TextBoxPasswort;
				kennwortZurVerschluesselung.AddTo(_gruppe, _antrag, GetWertAntragObj, SetWertAntragObj, false);
			}

			if (_antrag.AngebotVerschluesseln == true)
			{
				var emailAutoVersenden = BT_ErfassungsfeldFabrik.InfoBool("VersandMitStandardtext");
				emailAutoVersenden.AnzeigeText = "E-Mail automatisch senden";
				emailAutoVersenden.Uid = "verschluesselnEmailAutoSenden";
				emailAutoVersenden.UpdateNoetig = true;
				emailAutoVersenden.PflichtFeld = false;
				emailAutoVersenden.StandardWert = false;
				emailAutoVersenden.AddTo(_gruppe, _antrag, GetWertAntragObj, SetWertAntragObj, false);

				// The e-mail fields appear only when this flag is true; the same flag later
				// decides whether the send button is hidden.
				if (_antrag.StandardtextVerwenden == true)
				{
					// The recipient starts as _kunde. It is replaced by the employer for BAV and
					// then by the contact person for BKV; if both apply, the BKV contact person
					// wins because it is assigned last.
					BT_Partner emailAdresseEmpfaenger = _kunde;
					var emailAdresseEmpfaengerA = BT_ErfassungsfeldFabrik.InfoString(_istabschluss ? "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG" : "EmailAdresseEmpfaengerKundeAngebotVerschluesselnSenden", "E-Mail-Adresse Empfänger");
					// Example: for glasses insurance with _pruefen false the field is optional; in
					// every other combination it is required.
					emailAdresseEmpfaengerA.PflichtFeld = !Antrag.IstBrilleVersicherung() || _pruefen;
					emailAdresseEmpfaengerA.Uid = "verschluesselnEmailEmpfaenger";

					if (Antrag.HatBav())
					{
						emailAdresseEmpfaengerA.AnzeigeText = "E-Mail-Adresse Empfänger (Arbeitgeber)";
						emailAdresseEmpfaengerA.Uid = "verschluesselnEmailEmpfaengerAg";

						// Takes the first elementary product marked as the main insurance; the
						// insured person is loaded only when its PartnerID is not blank.
						BT_Elementarprodukt hauptversicherung = Antrag.GetLebenElementarProdukte().FirstOrDefault(elProd => elProd.IstHauptversicherung == true);
						BT_Partner versicherteperson = null;
						if (hauptversicherung != null && hauptversicherung.VersichertePerson != null &&
							!string.IsNullOrWhiteSpace(hauptversicherung.VersichertePerson.PartnerID))
							versicherteperson = Daten.GetPartner(hauptversicherung.VersichertePerson.PartnerID);

						// If no insured person is found, the recipient stays _kunde; if one is
						// found but no employer is returned, FirstOrDefault makes the recipient
						// null.
						if (versicherteperson != null)
							emailAdresseEmpfaenger = Daten.GetArbeitgeber(versicherteperson.PartnerID).FirstOrDefault();
					}

					if (TAA.IstBKv())
					{
						BT_Person ansprechpartner = TAA.GetAnsprechpartner(VersicherungsNehmer.PartnerID).FirstOrDefault();
						// When no contact person exists, an empty BT_Person is created and
						// registered for the policyholder. The `as` cast passes null when the
						// policyholder is not a BT_JuristischePerson.
						if (ansprechpartner == null)
						{
							//interne Abbildung
							ansprechpartner = new BT_Person { };
							TAA.SetAnsprechpartner(VersicherungsNehmer as BT_JuristischePerson, ansprechpartner);
						}
						emailAdresseEmpfaenger = ansprechpartner;
					}

					emailAdresseEmpfaengerA.AddTo(_gruppe, emailAdresseEmpfaenger, GetWertPersonObj, SetWertPersonObj, false);

					// Example: on the conclusion page without the FA_VVGaufAbschlussSeite right,
					// the VVG key and the label "Absender" are used; in all other cases the
					// AngebotVerschluesseln key is used. Holding the right always turns the label
					// into "Vermittler".
					var vermittlerMail = BT_ErfassungsfeldFabrik.InfoString(_istabschluss && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite) ? "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG" : "EmailAdresseAbsenderVermittlerAngebotVerschluesselnSenden", _istabschluss ? "E-Mail-Adresse Absender" : "E-Mail-Adresse Vermittler");
					if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite)) vermittlerMail.AnzeigeText = "E-Mail-Adresse Vermittler";
					vermittlerMail.Uid = "verschluesselnEmailVermittler";
					// The field is required on the conclusion page; elsewhere it is optional and,
					// for BAV, display-only.
					if (_istabschluss) 	vermittlerMail.PflichtFeld = true;
					else
					{
						vermittlerMail.PflichtFeld = false;
						if (Antrag.HatBav())
							vermittlerMail.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
					}
					if (TAA.IstBKv())
						vermittlerMail.UpdateNoetig = true;
					// The sender and the CC field are both bound to the current broker as a legal
					// person, not to the recipient chosen above.
					vermittlerMail.AddTo(_gruppe, AktuellerVermittlerAlsJurPerson, GetWertPersonObj, SetWertPersonObj, false);

					// CC is offered outside the conclusion page, or on it only when the user holds
					// the FA_VVGaufAbschlussSeite right.
					if (!_istabschluss || AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite))
					{
						var vermittlerCC = BT_ErfassungsfeldFabrik.InfoString("EmailAdresseCcAngebotVerschluesselnSenden", "E-Mail-Adresse CC");
						vermittlerCC.PflichtFeld = false;
						vermittlerCC.Uid = "verschluesselnEmailCC";
						vermittlerCC.AddTo(_gruppe, AktuellerVermittlerAlsJurPerson, GetWertPersonObj, SetWertPersonObj, false);
					}
				}
			}

			AddButtonZurButtonzeileVVGAushaendigen(infoPunkt, "ButtonEmailVVGVerschluesseltSenden", BT_Typ.ButtonSenden, "Senden", _istabschluss);
			// The button is looked up by its key to assign a Uid; the null check covers a row
			// without that child.
			var senden = infoPunkt.KindInfos.Find(efi => efi.Schluessel == "ButtonEmailVVGVerschluesseltSenden");
			if (senden != null) { senden.Uid = "verschluesselnSendenBtn"; }

			AddButtonZurButtonzeileVVGAushaendigen(infoPunkt, "ButtonDruckenVVGVerschluesselt", BT_Typ.ButtonDruckenPdf, "PDF anzeigen", _istabschluss);
			var druckenVVGVerschluesselt = infoPunkt.KindInfos.Find(efi => efi.Schluessel == "ButtonDruckenVVGVerschluesselt");
			if (druckenVVGVerschluesselt != null) { druckenVVGVerschluesselt.Uid = "pdfAnzeigenBtn"; }
			
			// The send button is hidden unless StandardtextVerwenden is true, so sending is
			// offered only together with the recipient fields.
			var eindNachkommeEmailVerschl = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(infoPunkt, "ButtonEmailVVGVerschluesseltSenden");
			if (_antrag.StandardtextVerwenden != true)
				eindNachkommeEmailVerschl.AddKennzeichen(BT_Kennzeichen.Unsichtbar);

			//Gruppe hinzufügen
			_gruppe.Add(infoPunkt);

			return _gruppe;
		}


		#endregion Ausgabe		
		#endregion Leben

		/// <summary>
		/// Handles only string fields: for any other field type strInfo is null and every case does
		/// nothing. Keys not listed below are ignored. A null partner returns before any work, and
		/// the address used is the first entry of Anschrift.
		/// </summary>
		public void GetWertOderStandardPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Partner _partner)
		{
			var strInfo = _erfassungInfo as BT_ErfassungsfeldInfo<string>;
			if (_partner == null) return;
			var partnerAnschrift  = _partner.Anschrift.FirstOrDefault();

			switch (_erfassungInfo.Schluessel)
			{
				case "Anrede":
					if (strInfo != null)
					{
						if (_partner.Anrede.HasValue)
							strInfo.Wert = _partner.Anrede.Value.ToString();
						else
						{
							// A missing salutation gets the field's default, and that default is
							// also written into the partner.
							strInfo.Wert = strInfo.StandardWert;
							_partner.SetAnrede(strInfo.StandardWert);
						}
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Anrede", typeof(BT_Person));
					}
					break;
				case "Titel":
					if (strInfo != null)
					{
						var person = _partner as BT_Person;
						// This case and most of the others leave Wert unchanged when the source is
						// empty, so a value already in the field is kept.
						if (person != null && !string.IsNullOrWhiteSpace(person.Titel)) strInfo.Wert = person.Titel;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Titel", typeof(BT_Person)); 
					}
					break;
				case "Vorname":
					if (strInfo != null)
					{
						var person = _partner as BT_Person;
						if (person != null && !string.IsNullOrWhiteSpace(person.Vorname)) strInfo.Wert = person.Vorname;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person));
					}
					break;
				case "Nachname":
					if (strInfo != null)
					{
						if (!string.IsNullOrWhiteSpace(_partner.Name)) strInfo.Wert = _partner.Name;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person));
					}
					break;
				case "NameFirma":
					if (strInfo != null)
					{
						// The check uses Name but the value written is GetNameLang(); the limit is
						// fixed at 255 instead of being looked up.
						if (!string.IsNullOrWhiteSpace(_partner.Name)) strInfo.Wert = _partner.GetNameLang();
						strInfo.Max = "255";
					}
					break;
				case "Strasse":
					if (strInfo != null)
					{
						if (partnerAnschrift != null && !string.IsNullOrWhiteSpace(partnerAnschrift.Strasse)) strInfo.Wert = partnerAnschrift.Strasse;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Strasse", typeof(BT_Partneranschrift));
					}
					break;
				case "Hausnummer":
					if (strInfo != null)
					{
						if (partnerAnschrift != null && !string.IsNullOrWhiteSpace(partnerAnschrift.Hausnummer)) strInfo.Wert = partnerAnschrift.Hausnummer;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Hausnummer", typeof(BT_Partneranschrift));
					}
					break;
				case "Laenderkuerzel":
					if (strInfo != null)
					{
						// Default country is Deutschland_D. With no address at all, a new direct
						// address for Germany is added to the partner. With an address whose Land
						// is null, only the field gets the default and the partner is left
						// unchanged.
						strInfo.StandardWert = BT_ST_Laenderkennzeichen.Deutschland_D.ToString();
						if (partnerAnschrift != null && partnerAnschrift.Land != null)
							strInfo.Wert = partnerAnschrift.Land.ToString();
						else
						{
							strInfo.Wert = strInfo.StandardWert;
							if (partnerAnschrift == null)
								_partner.Anschrift.Add(new BT_Partneranschrift {Adresstyp = BT_ST_Adresstyp.Direktadresse, Land = BT_ST_Laenderkennzeichen.Deutschland_D});
						}
					}
					break;
				case "PLZ":
					if (strInfo != null)
					{
						// The default is null, so a missing or blank postal code clears the field.
						// No Max is set here.
						strInfo.StandardWert = null;
						if (partnerAnschrift != null && !string.IsNullOrWhiteSpace(partnerAnschrift.Postleitzahl))
							strInfo.Wert = partnerAnschrift.Postleitzahl;
						else strInfo.Wert = strInfo.StandardWert;
					}
					break;
				case "Ort":
					if (strInfo != null)
					{
						// Only null is checked, so an empty or blank place name is still copied,
						// unlike Strasse and Hausnummer.
						if (partnerAnschrift != null && partnerAnschrift.Ort != null) strInfo.Wert = partnerAnschrift.Ort;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Ort", typeof(BT_Partneranschrift));
					}
					break;
				case "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG":
				case "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG":
					if (strInfo != null)
					{
						// Both VVG keys read EMail_VVGSenden(), unlike the plain "EMail" key; all
						// mail and phone keys share the Kommunikationsadresse length limit.
						strInfo.Wert = _partner.EMail_VVGSenden();
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
					}
					break;
				case "EMail":
					if (strInfo != null)
					{
						strInfo.Wert = _partner.EMail();
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
					}
					break;
				case "Mobil":
					if (strInfo != null)
					{
						strInfo.Wert = _partner.Mobil();
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
					}
					break;
				case "Telefon":
					if (strInfo != null)
					{
						strInfo.Wert = _partner.Telefon();
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
					}
					break;
				case "Telefax":
					if (strInfo != null)
					{
						strInfo.Wert = _partner.Fax();
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Kommunikationsadresse", typeof(BT_Kommunikationsverbindung));
					}
					break;
				case "Familienstand":
					if (strInfo != null)
					{
						var person = _partner as BT_Person;
						// Familienstand and Staatsangehoerigkeit set no Max, and they fill the
						// field only for BT_Person partners.
						if (person != null && person.Familienstand != null) strInfo.Wert = person.Familienstand.ToString();
					}
					break;
				case "Staatsangehoerigkeit":
					if (strInfo != null)
					{
						var person = _partner as BT_Person;
						if (person != null && person.Staatsangehoerigkeit != null) strInfo.Wert = person.Staatsangehoerigkeit.ToString();
					}
					break;
				case "ArbeitgeberAbteilung":
					if (strInfo != null)
					{
						var jurPerson = _partner as BT_JuristischePerson;
						// Abteilung is copied even when it is null or empty, so a legal person
						// overwrites any existing value.
						if (jurPerson != null) strInfo.Wert = jurPerson.Abteilung;
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Abteilung", typeof(BT_JuristischePerson));
					}
					break;
				case "ArbeitgeberAnsprechpartner":
					if (strInfo != null)
					{
						// The contact person's name is looked up through Daten by PartnerID rather
						// than read from the partner object.
						strInfo.Wert = Daten.GetAnsprechpartnerName(_partner.PartnerID);
						strInfo.Max = BT_Basis.GetMaxFeldlaenge("Name", typeof(BT_Person));
					}
					break;
			}
		}
	}
}
