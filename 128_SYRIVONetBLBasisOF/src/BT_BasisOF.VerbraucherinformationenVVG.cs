/*
 * Builds the field tree for the step where consumer information (VVG) is handed out, and a static
 * helper that builds a single-button row. The expander method first creates every field and button
 * and binds them to the application, the customer or the current intermediary. It then sets which
 * of them start hidden, using the handout form currently stored on the application. Finally it
 * attaches conditions keyed on the handout-form field and on the standard-text flag, so the layout
 * follows later changes to those values. The Brille check decides several field lists, default
 * values and required flags along the way.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BasisOF
{
    public partial class BT_BasisOF
    {
			#region Expander

			#region Expander - Verbraucherinformationen VVG aushändigen
			public BT_ErfassungsfeldInfo GetExpanderVerbraucherinformationenVVGAushaendigen(BT_Partner _kunde, BT_Antrag _antrag, bool _pruefen)
			{
				// A missing application yields no expander at all, so callers must accept null in
				// place of a field group.
				if (_antrag == null) { return null; }

				BT_ErfassungsfeldInfo expander = BT_ErfassungsfeldFabrik.InfoOberpunkt("ExpanderVerbraucherinformationenVVGaushaendigen", "Verbraucherinformationen (VVG) aushändigen");
				// For Brille insurance the group keeps its fields but loses its caption and gets a
				// hidden, non-editable flag.
				if (_antrag.IstBrilleVersicherung())
				{
					expander.AnzeigeText = string.Empty;
					expander.AddKennzeichen(BT_Kennzeichen.AusgeblendetVerstecktNichtBearbeitbar);
				}

				#region FormDerAushaendigung
				BT_ErfassungsfeldInfo<string> efiFormDerAushaendigung = BT_BasisEfiFactory.FormDerAushaendigungEfi;

        // The Brille list is assigned after the rights-based list, so for Brille insurance it
        // replaces the paper-and-email list even when the user has that right.
        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_VVGNurPerPapierUndEMail))
        {
          efiFormDerAushaendigung.AuswahlListe = BT_FormDerAushaendigung.ListeNurPapierUndEMail().ToList();
        } 
				if (_antrag.IstBrilleVersicherung())
				{
					efiFormDerAushaendigung.AuswahlListe = BT_FormDerAushaendigung.ListeBrille().ToList();
				}
				efiFormDerAushaendigung.PflichtFeld = false;
				efiFormDerAushaendigung.UpdateNoetig = false;
				string nachbearbeitungFormDerAushaendigung = null;
				// The null post-processing argument is passed explicitly to pick the AddTo
				// overload that takes one.
				efiFormDerAushaendigung.AddTo(expander, _antrag, GetWertAntragObj, nachbearbeitungFormDerAushaendigung, SetWertAntragObj);
				#endregion

				// The button row is filled as the method goes but added to the expander only at
				// the very end, so the buttons appear below every other field.
				BT_ErfassungsfeldInfo buttonzeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
				buttonzeile.Typ = BT_Typ.Leer;

				#region PasswortEmailVersandVollstaendigeUnterlagenVVG
				BT_ErfassungsfeldInfo<string> efiPasswortEmailVersandVollstaendigeUnterlagenVVG;
				string passwortEmailVersandVollstaendigeUnterlagenVVG = "PasswortEmailVersandVollstaendigeUnterlagenVVG";
        efiPasswortEmailVersandVollstaendigeUnterlagenVVG = BT_ErfassungsfeldFabrik.InfoString(passwortEmailVersandVollstaendigeUnterlagenVVG, "Kennwort zur Verschlüsselung");
				// The password is required unless the application is Brille insurance, and always
				// when _pruefen is true. For example, Brille with _pruefen false gives not
				// required, and Brille with _pruefen true gives required.
				efiPasswortEmailVersandVollstaendigeUnterlagenVVG.PflichtFeld = !Antrag.IstBrilleVersicherung() || _pruefen;
				// The maximum length is set as the string "30", not as a number.
				efiPasswortEmailVersandVollstaendigeUnterlagenVVG.Max = "30";
				efiPasswortEmailVersandVollstaendigeUnterlagenVVG.AddTo(expander, _antrag, GetWertAntragObj, SetWertAntragObj);
				#endregion

				#region Versand vollständiges Dokument via Email Standardtext
				BT_ErfassungsfeldInfo<bool?> efiVersandMitStandardtext;
				efiVersandMitStandardtext = BT_ErfassungsfeldFabrik.InfoBool("VersandMitStandardtext");
				efiVersandMitStandardtext.AnzeigeText = "Automatisierter Versand mit Standardtext";
				efiVersandMitStandardtext.UpdateNoetig = false;
				efiVersandMitStandardtext.PflichtFeld = false;
				// Defaults to true; for Brille insurance the flag is made invisible and the
				// default becomes false, which the Email condition further down writes back as the
				// value.
				efiVersandMitStandardtext.StandardWert = true;
				if (Daten.IstBrilleVersicherung())
				{
					efiVersandMitStandardtext.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
					efiVersandMitStandardtext.StandardWert = false;
				}
				efiVersandMitStandardtext.AddTo(expander, _antrag, GetWertAntragObj, SetWertAntragObj);
				#endregion

				#region Hinweistexte zur Email
				// A plain info line with no value binding, so it is added directly instead of
				// through AddTo.
				BT_ErfassungsfeldInfo hinweistextEmail = new BT_ErfassungsfeldInfo("Hinweistext");
				hinweistextEmail.AnzeigeText = "Versenden Sie bitte die E-Mail aus Ihrem PDF-Reader über das dort integrierte Menü.";
				hinweistextEmail.PflichtFeld = false;
				expander.Add(hinweistextEmail);
				#endregion

				#region EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG
				BT_ErfassungsfeldInfo<string> efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG;
				string emailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG = "EmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG";
				efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG = BT_ErfassungsfeldFabrik.InfoString(emailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG, "E-Mail-Adresse Empfänger");
				efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.PflichtFeld = !Antrag.IstBrilleVersicherung() || _pruefen; ;
				// Unlike the other fields, the recipient address is read from and written to the
				// customer partner, not the application.
				efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.AddTo(expander, _kunde, GetWertPersonObj, SetWertPersonObj);
				#endregion

				#region EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG
				BT_ErfassungsfeldInfo<string> efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG;
				string emailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG = "EmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG";
				efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG = BT_ErfassungsfeldFabrik.InfoString(emailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG, "E-Mail-Adresse Absender");
				efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.PflichtFeld = false;
				// The sender address is bound to the current intermediary as a legal person, so
				// the value edited here belongs to that object.
				efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.AddTo(expander, AktuellerVermittlerAlsJurPerson, GetWertPersonObj, SetWertPersonObj);
				#endregion

				// Buttons
				#region ButtonDruckenVVGVerschluesselt
				AddButtonZurButtonzeileVVGAushaendigen(buttonzeile, "ButtonDruckenVVGVerschluesselt", BT_Typ.ButtonDruckenPdf, "PDF anzeigen", false);
				#endregion

				#region ButtonEmailVVGVerschluesseltSenden
				AddButtonZurButtonzeileVVGAushaendigen(buttonzeile, "ButtonEmailVVGVerschluesseltSenden", BT_Typ.ButtonSenden, "Senden", false);
				#endregion

				#region ButtonVVGSonstigesAusfuehren
				// Unlike the other buttons, this one also carries a data pair, given here as
				// "VVGAusfuehren" twice.
				AddButtonZurButtonzeileVVGAushaendigenMitDatenpaar(buttonzeile, "ButtonVVGSonstigesAusfuehren", BT_Typ.ButtonSenden, "Ausführen", "VVGAusfuehren", "VVGAusfuehren");
				#endregion

				#region ButtonDrucken
				// A second PDF button with the same caption; it is shown for paper handout and for
				// Brille insurance, while the encrypted one above belongs to email handout.
				AddButtonZurButtonzeileVVGAushaendigen(buttonzeile, "ButtonDrucken", BT_Typ.ButtonDruckenPdf, "PDF anzeigen", false);
				#endregion

				#region Meldung
				BT_ErfassungsfeldInfo meldung = new BT_ErfassungsfeldInfo("Meldung");
                meldung.AnzeigeText = "Bitte legen Sie eine leere CD ein.";
				meldung.PflichtFeld = false;
				expander.Add(meldung);
				#endregion

				#region ButtonBrennen
				AddButtonZurButtonzeileVVGAushaendigen(buttonzeile, "ButtonBrennen", BT_Typ.Button_CD_BURN, "Brennen", false);
				#endregion

				// Festlegen, wie die Seite aufgebaut ist, z.B Formular der Aushändigung = Email
				BT_FormDerAushaendigung formDerAushaendigung = BT_FormDerAushaendigung.Create(_antrag);

				// schlüssel holen
				BT_ErfassungsfeldInfo buttonEmailVVGVerschluesseltSenden = buttonzeile.SucheEindeutigenNachkommen(new string[] { "ButtonEmailVVGVerschluesseltSenden" });
				// Lookups by key can return null, so every later use of these buttons is guarded
				// by a null check.
				BT_ErfassungsfeldInfo buttonDruckenVVGVerschluesselt = buttonzeile.SucheEindeutigenNachkommen(new string[] { "ButtonDruckenVVGVerschluesselt" });
				BT_ErfassungsfeldInfo buttonBrennen = buttonzeile.SucheEindeutigenNachkommen(new string[] { "ButtonBrennen" });
				BT_ErfassungsfeldInfo buttonDrucken = buttonzeile.SucheEindeutigenNachkommen(new string[] { "ButtonDrucken" });
				BT_ErfassungsfeldInfo buttonVVGSonstigesAusfuehren = buttonzeile.SucheEindeutigenNachkommen(new string[] { "ButtonVVGSonstigesAusfuehren" });

				// Sets the starting visibility from the stored handout form; a missing form is
				// treated like any form other than email.
				if (formDerAushaendigung == null || formDerAushaendigung.Schluessel != BT_FormDerAushaendigung.Email.Schluessel)
				{
					// FormDerAushaendigung ist nicht Email
					efiPasswortEmailVersandVollstaendigeUnterlagenVVG.AddUnsichtbarUndKeinSetter();
					// Besides hiding the field, the stored password value is cleared whenever the
					// current form is not email.
					efiPasswortEmailVersandVollstaendigeUnterlagenVVG.Wert = null;
					efiVersandMitStandardtext.AddUnsichtbarUndKeinSetter();
          hinweistextEmail.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
					efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.AddUnsichtbarUndKeinSetter();
					efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.AddUnsichtbarUndKeinSetter();

					if (buttonEmailVVGVerschluesseltSenden != null) { buttonEmailVVGVerschluesseltSenden.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
					if (buttonDruckenVVGVerschluesselt != null) { buttonDruckenVVGVerschluesselt.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
					// The run button for the other form is hidden here unless the other form is
					// set, including when no form is set.
					if (formDerAushaendigung == null || formDerAushaendigung.Schluessel != BT_FormDerAushaendigung.Sonstige.Schluessel)
					{
						if (buttonVVGSonstigesAusfuehren != null) { buttonVVGSonstigesAusfuehren.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
					}
				}
				else
				{
					// A StandardtextVerwenden of null counts like false. Outside Brille, email
					// without standard text hides both addresses, the send button and the run
					// button, and keeps the encrypted PDF button and the hint.
					if (_antrag.StandardtextVerwenden != true && !TAA.IstBrilleVersicherung())
					{
						efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.AddUnsichtbarUndKeinSetter();
						efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.AddUnsichtbarUndKeinSetter();
						if (buttonEmailVVGVerschluesseltSenden != null) { buttonEmailVVGVerschluesseltSenden.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
						if (buttonVVGSonstigesAusfuehren != null) { buttonVVGSonstigesAusfuehren.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
					}
					else
					{
						// Reached for standard text or Brille: the send button and both addresses
						// stay visible, and the hint, the encrypted PDF button and the run button
						// are hidden.
						if (_antrag.StandardtextVerwenden == true || TAA.IstBrilleVersicherung())
						{
              hinweistextEmail.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
              if (buttonDruckenVVGVerschluesselt != null) { buttonDruckenVVGVerschluesselt.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
							if (buttonVVGSonstigesAusfuehren != null) { buttonVVGSonstigesAusfuehren.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
						}
					}
				}

				#region Pflichtfelder herausnehmen bzw. wieder aktivieren
				List<string> pflichfelderNichtAktiv;
				// These keys lose their hidden and display-only flags when email is chosen. The
				// Brille list leaves out the standard-text flag so that field stays invisible for
				// Brille.
				if (TAA.IstBrilleVersicherung()) 
				{
					pflichfelderNichtAktiv = new List<string>()
					{
						efiPasswortEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
						efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
						efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
					};
				}
				else
				{
					pflichfelderNichtAktiv = new List<string>()
					{
						efiPasswortEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
						efiVersandMitStandardtext.Schluessel,
						efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
						efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
					};
				}

				if (buttonEmailVVGVerschluesseltSenden != null) 
				{ 
					// Buttons sit inside the button row, so they are addressed by the path row
					// key, a dot, then button key.
					pflichfelderNichtAktiv.Add(buttonzeile.Schluessel + "." + buttonEmailVVGVerschluesseltSenden.Schluessel); 
				}

				// Two separate conditions are needed because each removes one flag; both fire only
				// when the handout form equals email.
				expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Email.Schluessel, pflichfelderNichtAktiv, BT_Kennzeichen.Unsichtbar));
				expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Email.Schluessel, pflichfelderNichtAktiv, BT_Kennzeichen.NurAnzeige));

				foreach (string bedingungsErfassungsfeld in pflichfelderNichtAktiv)
				{
					if (bedingungsErfassungsfeld == efiPasswortEmailVersandVollstaendigeUnterlagenVVG.Schluessel)
					{
            // For the password, any form other than email sets its value through an effect built
            // from null and an empty string. A second condition removes its required flag when the
            // form is email.
            expander.AddBedingung(BT_BedingungFabrik.Wert(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Ungleich, BT_FormDerAushaendigung.Email.Schluessel, bedingungsErfassungsfeld, BT_BedingungFabrik.Eff().Add(null, "")));
            expander.AddBedingung(BT_BedingungFabrik.DelPflichtfeld(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Email.Schluessel, bedingungsErfassungsfeld));
					}
					if (efiVersandMitStandardtext != null)
					{
						if (bedingungsErfassungsfeld == efiVersandMitStandardtext.Schluessel)
						{
							// When email is chosen the standard-text flag is set back to its
							// default. Outside Brille that is true, so the
							// email-with-standard-text layout comes first. Leaving email sets the
							// flag to null through the hand-built condition below.
							expander.AddBedingung(BT_BedingungFabrik.Wert(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Email.Schluessel, bedingungsErfassungsfeld, BT_BedingungFabrik.Eff().Add(null, efiVersandMitStandardtext.StandardWert)));

							BT_EfiBedingung user = new BT_EfiBedingung(efiFormDerAushaendigung.Schluessel, BT_Zugriff.Wert, BT_Vergleich.Ungleich, BT_FormDerAushaendigung.Email.Schluessel);
							BT_Anweisung aktion = new BT_Anweisung(bedingungsErfassungsfeld, BT_Zugriff.Wert, BT_Methode.Zuweisen, null);
							BT_BedingungGenerator bedingung = new BT_BedingungGenerator(user, aktion, null);
							expander.AddBedingung(bedingung);
						}
					}
				}

				#region VersandMitStandardtext = false; Hinweis zur Email weg; E-Mail-Adresse Empfänger und Absender weg
				if (efiVersandMitStandardtext != null)
				{
					List<string> keinStandardtext = new List<string>()
					{
            hinweistextEmail.Schluessel,
					};
					// Only the hint line is listed here: a false standard-text flag removes its
					// hidden flag.
					expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiVersandMitStandardtext.Schluessel, BT_Vergleich.Gleich, false, keinStandardtext, BT_Kennzeichen.Unsichtbar));
				}
				#endregion

				#region VersandMitStandardtext = true; E-Mail-Adresse Empfänger und Absender weg
				if (efiVersandMitStandardtext != null)
				{
					List<string> alleMitStandardtext = new List<string>()
					{
						efiEmailAdresseEmpfaengerEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
						efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.Schluessel,
					};
					// Despite the region title, a true standard-text flag removes the hidden and
					// display-only flags from both addresses, so they become visible and editable.
					expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiVersandMitStandardtext.Schluessel, BT_Vergleich.Gleich, true, alleMitStandardtext, BT_Kennzeichen.Unsichtbar));
					expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiVersandMitStandardtext.Schluessel, BT_Vergleich.Gleich, true, alleMitStandardtext, BT_Kennzeichen.NurAnzeige));
					foreach (string mitStandardtext in alleMitStandardtext)
					{
						// The sender address is skipped here, so only the recipient address gets
						// the rule that removes its required flag when the form is email.
						if (mitStandardtext != efiEmailAdresseVermittlerEmailVersandVollstaendigeUnterlagenVVG.Schluessel)
						{
							expander.AddBedingung(BT_BedingungFabrik.DelPflichtfeld(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Email.Schluessel, mitStandardtext));
						}
					}
				}
				#endregion

				#region Direkt-Email weg
				if (buttonEmailVVGVerschluesseltSenden != null)
				{
					if (efiVersandMitStandardtext != null)
					{
						var keineDirektEmail = new List<string>()
						{
							buttonzeile.Schluessel + "." + buttonEmailVVGVerschluesseltSenden.Schluessel,
						};
						// The direct send button is unhidden only when the standard-text flag is
						// true.
						expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiVersandMitStandardtext.Schluessel, BT_Vergleich.Gleich, true, keineDirektEmail, BT_Kennzeichen.Unsichtbar));
					}
				}
				#endregion

				#region Drucken weg
				if (buttonDruckenVVGVerschluesselt != null)
				{
					if (efiVersandMitStandardtext != null)
					{
						var keinDrucken = new List<string>()
						{
							buttonzeile.Schluessel + "." + buttonDruckenVVGVerschluesselt.Schluessel,
						};
						// The encrypted PDF button is the opposite case: it is unhidden only when
						// the standard-text flag is false.
						expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiVersandMitStandardtext.Schluessel, BT_Vergleich.Gleich, false, keinDrucken, BT_Kennzeichen.Unsichtbar));
					}
				}
				#endregion
				#endregion Pflichtfelder herausnehmen bzw. wieder aktivieren

				#region Button VVGAushaendigungPapier
				// Only non-Brille applications are affected, because of the inner check. For them
				// the paper PDF button starts hidden unless the stored form is paper. For example,
				// form email gives hidden, and form paper gives visible.
				if (formDerAushaendigung == null || formDerAushaendigung.Schluessel != BT_FormDerAushaendigung.Papier.Schluessel 
					|| Antrag.IstBrilleVersicherung() || formDerAushaendigung.Schluessel == BT_FormDerAushaendigung.Email.Schluessel)
        {
          if ((buttonDrucken != null) && (!TAA.IstBrilleVersicherung()))
          {
            buttonDrucken.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
          }
				}

				// buttonDrucken
				if (buttonDrucken != null)
				{
					// Outside Brille the paper PDF button is unhidden when the form becomes paper.
					// For Brille it is unhidden for every form except the other form.
					var verfuegbareWertungenButton = new List<string>() { buttonzeile.Schluessel + "." + buttonDrucken.Schluessel };
					if (!TAA.IstBrilleVersicherung())
					{
						expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Papier.Schluessel, verfuegbareWertungenButton, BT_Kennzeichen.Unsichtbar));
					}
					else 
					{
						expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Ungleich, BT_FormDerAushaendigung.Sonstige.Schluessel, verfuegbareWertungenButton, BT_Kennzeichen.Unsichtbar));
					}
				}

				#endregion Button VVGAushaendigungPapier

				#region VVGAushaendigungDatentraeger
				// The CD message and burn button start hidden unless the stored form is data
				// carrier. The two conditions below unhide them when that form is chosen.
				if (formDerAushaendigung == null || formDerAushaendigung.Schluessel != BT_FormDerAushaendigung.Datentraeger.Schluessel)
				{
					// FormDerAushaendigung ist nicht Datentraeger
					meldung.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();
					if (buttonBrennen != null) { buttonBrennen.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld(); }
				}

				// Meldung
				var verfuegbareWertungenMeldung = new List<string>()
				{
					meldung.Schluessel,
				};
				expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Datentraeger.Schluessel, verfuegbareWertungenMeldung, BT_Kennzeichen.Unsichtbar));

				// buttonBrennen
				if (buttonBrennen != null)
				{
					var verfuegbareWertungenButtonBrennen = new List<string>() { buttonzeile.Schluessel + "." + buttonBrennen.Schluessel };
					expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Datentraeger.Schluessel, verfuegbareWertungenButtonBrennen, BT_Kennzeichen.Unsichtbar));
				}
				#endregion VVGAushaendigungDatentraeger

				#region FormDerAushaendigung = Sonstige
				BT_ErfassungsfeldInfo<string> efiSonstigeFormDerAushaendigung = BT_ErfassungsfeldFabrik.InfoStringPflicht("SonstigeFormDerAushaendigung", "Sonstige Form");
				efiSonstigeFormDerAushaendigung.AddTo(expander, _antrag, GetWertAntragObj, SetWertAntragObj);
				// The free-text field for another form is required and starts hidden unless that
				// form is stored. Its condition names the source by the literal key
				// "FormDerAushaendigung" and the target by "SonstigeFormDerAushaendigung", so
				// renaming either field also means changing these strings.
				if (formDerAushaendigung == null || formDerAushaendigung.Schluessel != BT_FormDerAushaendigung.Sonstige.Schluessel)
				{
					// FormDerAushaendigung ist nicht Sonstige
					efiSonstigeFormDerAushaendigung.AddUnsichtbarUndKeinSetter();
				}

				// efiSonstigeFormDerAushaendigung
				expander.AddBedingung(BT_BedingungFabrik.AddUnsichtbarSetterNichtAufrufenDelPflichtfeldAktualisiert("FormDerAushaendigung", BT_Vergleich.Ungleich, BT_FormDerAushaendigung.Sonstige.Schluessel, new[] { "SonstigeFormDerAushaendigung" }));

				// buttonVVGSonstigesAusfuehren
				if (buttonVVGSonstigesAusfuehren != null)
				{
					var verfuegbareWertungenButtonAusfuehren = new List<string>() { buttonzeile.Schluessel + "." + buttonVVGSonstigesAusfuehren.Schluessel };
					// The run button becomes visible when the form equals the other form, matching
					// its starting visibility set above.
					expander.AddBedingung(BT_BedingungFabrik.DelKennzeichen(efiFormDerAushaendigung.Schluessel, BT_Vergleich.Gleich, BT_FormDerAushaendigung.Sonstige.Schluessel, verfuegbareWertungenButtonAusfuehren, BT_Kennzeichen.Unsichtbar));
				}

				#endregion

				expander.Add(buttonzeile);

				return expander;
			}

			/// <summary>
			/// Builds a stand-alone row holding one bool button named "ButtonAusfuehren" with the
			/// given type and caption. It starts with value false and carries
			/// KeinePruefungIgnorieren. Being static, it uses no application or user state.
			/// </summary>
			public static BT_ErfassungsfeldInfo GetButtonOhnePruefungZeile(BT_Typ _buttonTyp, string _anzeigetext)
			{
				BT_ErfassungsfeldInfo buttonzeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
				buttonzeile.Typ = BT_Typ.Leer;

				BT_ErfassungsfeldInfo<bool?> buttonAusfuehren = BT_ErfassungsfeldFabrik.InfoBool("ButtonAusfuehren", _anzeigetext);
				buttonAusfuehren.Typ = _buttonTyp;
				buttonAusfuehren.Wert = false;
				buttonAusfuehren.AddKennzeichen(BT_Kennzeichen.KeinePruefungIgnorieren);
				buttonzeile.Add(buttonAusfuehren);

				return buttonzeile;
			}
			#endregion ExpanderVVGAushaendigen
			#endregion Expander
		}
}
