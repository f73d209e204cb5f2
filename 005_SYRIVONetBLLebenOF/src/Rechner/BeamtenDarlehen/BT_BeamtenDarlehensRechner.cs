/*
 * Builds and evaluates a loan calculator whose loan is backed by a pension or an endowment life
 * insurance, on top of BT_LebenOF. GetTabErfassungsfeld assembles the input tree for each workflow
 * tab. GetWertPerson and GetWertVersicherungsschutz read the shown values from the customer and
 * the product. SetWert routes the edited tree back through setWertPerson and
 * setWertInVersicherungsschutz, and choosing a product line there calls BiproBestuecken, which
 * rebuilds the main insurance. AktionenVorRechnung then fixes rates and checks limits before the
 * base calculation, and ErzeugeBildschirmausgabe, ErzeugeDruckausgabe and
 * BeamtendarlehenDatenSenden present the result. The flags KontaktGewuenscht, KontaktUeberTelefon
 * and KontaktUeberEmail are state shared by field building, screen output and the mail data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.AntragLebenOF;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.BL.Basis.Properties;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Service;
using SYRIVO.Net.Global.Konfiguration;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF.Rechner.BeamtenDarlehen
{
    /// <summary>
    /// Klasse enthält die Methoden für das Beamtendarlehen
    /// </summary>
    public class BT_BeamtenDarlehensRechner : BT_LebenOF
    {
        #region Konstruktor

        /// <summary>
        /// Initialisierung
        /// </summary>
        /// <param name="_taa">TAA, die für den Vorgang verwendet wird.</param>
        public BT_BeamtenDarlehensRechner(BT_TAA _taa)
            : base(_taa)
        {
            // The module name is computed once and used for both the transaction data and the
            // logger, so TAA and log entries carry the same identifier.
            var tModul = SYRIVO.Net.Global.Version.Modul.LV_BeamtenDarlehen.ToString();

            // TAA can be null after the base constructor. In that case only the module name on TAA
            // is skipped; the logger is still set.
            if (TAA != null)
            {
                TAA.Modulname = tModul;
            }

            Log4BT.Applikation = tModul;
        }
        #endregion

        #region Erfassungsfelder

        /// <summary>
        /// Ermittelt die Liste der BT_ErfassungsfeldInfo des Tabs Rechner für die
        /// Oberfläche.
        /// </summary>
        /// <param name="_pruefen">Rückgabe mit Prüfungsmeldungen inkl. Art.</param>
        /// <returns>Liste der BT_ErfassungsfeldInfo</returns>
        public List<BT_ErfassungsfeldInfo> GetTabDarlehensRechnerErfassungsfeld(bool _pruefen)
        {
            // The product section is always the first entry. It also nests the customer section
            // and the button row, so one tree carries the loan data and the personal data.
            var tErfassungListe = new List<BT_ErfassungsfeldInfo> { GetErfassungsfelderProdukt() };

            // The contact request form is added only for a user who has the restricted calculator
            // right and for whom SetWertTabRechner has set KontaktGewuenscht. With no current
            // user, the list holds only the product section.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt)
                && KontaktGewuenscht)
            {
                tErfassungListe.Add(GetTabAngebotsanforderungErfassungsfeld(_pruefen));    
            }

            return tErfassungListe;
        }

        /// <summary>
        /// Liefert die Erfassungsinfos für die Angebotsanforderung
        /// </summary>
        /// <param name="_pruefen"></param>
        /// <returns></returns>
        public BT_ErfassungsfeldInfo GetTabAngebotsanforderungErfassungsfeld(bool _pruefen)
        {
            // The data fields below are bound to KundeAlsPerson, and their keys are the ones
            // handled in GetWertPerson and setWertPerson of this class; keys not listed there fall
            // back to the base implementation.
            var tInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("Angebotsanforderung", "Angebot");
            tInfo.AddKennzeichen(BT_Kennzeichen.KeineLinie);

            var tPerson = KundeAlsPerson;

            // The two contact buttons are children of this button-choice node, one level below
            // Angebotsanforderung. For that reason SetWertTabRechner looks for the key
            // Kontaktaufnahme explicitly in addition to handling the whole group.
            var tKontaktaufnahme = BT_ErfassungsfeldFabrik.InfoBool("Kontaktaufnahme", "Bevorzugte Art der Kontaktaufnahme");
            tKontaktaufnahme.Typ = BT_Typ.ButtonAuswahl;
            tKontaktaufnahme.AddTo(tInfo);

            var tButtonTelefon = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonTelefon", "Telefon");
            // The button value is written into KontaktUeberTelefon or KontaktUeberEmail by
            // setWertPerson. Those flags decide below whether the Telefon or the E-Mail field is
            // mandatory the next time this tree is built.
            tButtonTelefon.UpdateNoetig = true;
            tButtonTelefon.AddTo(tKontaktaufnahme, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tButtonEmail = BT_ErfassungsfeldFabrik.InfoBoolPflichtfeld("ButtonEmail", "E-Mail");
            tButtonEmail.UpdateNoetig = true;
            tButtonEmail.AddTo(tKontaktaufnahme, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tAnrede = BT_ErfassungsfeldFabrik.InfoStringPflicht("Anrede", "Anrede");
            // The salutation choices come from BT_AnredeInfo, and GetWertPerson maps the stored
            // person back to one of these entries through BT_AnredeInfo.Create.
            tAnrede.AuswahlListe = BT_AnredeInfo.Liste().ToList();
            tAnrede.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tVorname = BT_ErfassungsfeldFabrik.InfoStringPflicht("Vorname", "Vorname");
            tVorname.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tNname = BT_ErfassungsfeldFabrik.InfoStringPflicht("Nachname", "Nachname");
            tNname.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tStrasseHausnummer = BT_ErfassungsfeldFabrik.InfoString("StrasseHausnummer", "Straße Nr.");
            // Street and house number are not added to tInfo directly. They are children of this
            // section node, which groups them into one entry of the form.
            tStrasseHausnummer.Typ = BT_Typ.Section;
            tStrasseHausnummer.AddTo(tInfo);

            var tStrasse = BT_ErfassungsfeldFabrik.InfoStringPflicht("Strasse", "Straße");
            // The maximum length is read from the Strasse property of BT_Partneranschrift, so the
            // input cannot be longer than the address model permits. The same is done below for
            // the house number, postcode and town.
            tStrasse.Max = BT_Basis.GetMaxFeldlaenge("Strasse", typeof(BT_Partneranschrift));
            tStrasse.AddTo(tStrasseHausnummer, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tHausummer = BT_ErfassungsfeldFabrik.InfoStringPflicht("Hausnummer", "Nr.");
            tHausummer.Max = BT_Basis.GetMaxFeldlaenge("Hausnummer", typeof(BT_Partneranschrift));
            tHausummer.AddTo(tStrasseHausnummer, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tPlzOrt = BT_ErfassungsfeldFabrik.InfoString("PlzOrt", "PLZ Ort");
            tPlzOrt.Typ = BT_Typ.Section;
            tPlzOrt.AddTo(tInfo);

            var tPlz = BT_ErfassungsfeldFabrik.InfoStringPflicht("PLZ", "PLZ");
            tPlz.Max = BT_Basis.GetMaxFeldlaenge("Postleitzahl", typeof(BT_Partneranschrift));
            tPlz.AddTo(tPlzOrt, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tOrt = BT_ErfassungsfeldFabrik.InfoStringPflicht("Ort", "Ort");
            tOrt.Max = BT_Basis.GetMaxFeldlaenge("Ort", typeof(BT_Partneranschrift));
            tOrt.AddTo(tPlzOrt, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tTelefon = BT_ErfassungsfeldFabrik.InfoString("Telefon", "Telefon");
            tTelefon.Typ = BT_Typ.Telefonnummer;

            // The telephone field becomes mandatory only while telephone is the chosen contact
            // path. Otherwise it stays optional.
            if (KontaktUeberTelefon)
            {
                tTelefon.PflichtFeld = true;
            }
            
            tTelefon.AddTo(tInfo,  tPerson, getWertPersonObj, setWertPersonObj, false);

            var tFax = BT_ErfassungsfeldFabrik.InfoString("Telefax", "Fax");
            tFax.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tEmail = BT_ErfassungsfeldFabrik.InfoString("EMail", "E-Mail");

            // The e-mail field follows the same rule as the telephone field and becomes mandatory
            // only while e-mail is the chosen contact path.
            if (KontaktUeberEmail)
            {
                tEmail.PflichtFeld = true;
            }

            // An already stored e-mail address is validated while the form is built. A null or
            // empty address skips the check entirely, so an empty optional field produces no
            // message.
            var tEmailAlt = tPerson.EMail();

            if (!string.IsNullOrEmpty(tEmailAlt))
            {
                if (!BT_Basis.IstEmailAdresseGueltig(tEmailAlt))
                {
                    // The severity of the message follows the mandatory flag. If e-mail is the
                    // contact path, an invalid address is an error; otherwise it is only a
                    // warning.
                    var tArt = tEmail.PflichtFeld ? BT_ST_Meldungsart.Fehler : BT_ST_Meldungsart.Warnung;
                    tEmail.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(tArt, BT_ST_Meldung.EmailAdresseFalsch, SYRIVO.Net.BL.Basis.Properties.Resource.FehlerEmailadresseFalsch));
                }
            }

            tEmail.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tFamilienstand = BT_ErfassungsfeldFabrik.InfoString("Familienstand", "Familienstand");
            // The marital status offers a reduced list specific to this loan
            // (ListeVorgabeFamilienstandBeamtendarlehen) instead of the general one.
            tFamilienstand.AuswahlListe = BT_FamilienstandInfo.ListeVorgabeFamilienstandBeamtendarlehen().ToList();
            tFamilienstand.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            // The yes/no value is derived from Haushalt.AnzahlKinder. Setting it writes a count of
            // 1 or 0, so an exact number of children is not kept.
            var tKind = BT_ErfassungsfeldFabrik.InfoBool("Kinder", "Kind/er");
            tKind.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            // The children's ages are not stored on the person. GetWertPerson and setWertPerson
            // keep them as free text in TechnischeDaten under the key AlterKinder.
            var tAltqerKinder = BT_ErfassungsfeldFabrik.InfoString("AlterKinder", "Alter Kind/er");
            tAltqerKinder.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);
            
            // This key is not handled in the switch statements of this class, so reading and
            // writing it fall to the base implementation.
            var tBereitsKunde = BT_ErfassungsfeldFabrik.InfoBool("KundeEvrador", "bereits Kunde der EVRIDEX");
            tBereitsKunde.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tMitteilung = BT_ErfassungsfeldFabrik.InfoString("Mitteilung", "Mitteilung");
            tMitteilung.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tDatenschutz = BT_ErfassungsfeldFabrik.InfoOberpunkt("Datenschutz", "Einwilligung zum Datenschutz*");
            tDatenschutz.AddKennzeichen(BT_Kennzeichen.Information);
            tDatenschutz.AddTo(tInfo);

            var tDatenschutzErklaerung = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("DatenschutzErklaerung", string.Empty, false);
            tDatenschutzErklaerung.AnzeigeText = Resources.DatenschutzErklaerung;
            // The consent checkbox is not a PflichtFeld. Instead, an error message is attached as
            // long as the application's DatenschutzerklaerungKenntnisnahme is not JA, which
            // enforces the consent through the message.
            tDatenschutzErklaerung.PflichtFeld = false;

            if (Antrag.DatenschutzerklaerungKenntnisnahme != BT_ST_DatenschutzerklaerungKenntnisnahme.JA)
            {
                tDatenschutzErklaerung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehler_Allgemein, Resources.FehlerDatenschutzErklaerung));
            }

            tDatenschutzErklaerung.UpdateNoetig = true;
            // The checkbox sits under the Datenschutz node. setWertPerson handles it in the case
            // Datenschutz by scanning that node's children for the key DatenschutzErklaerung.
            tDatenschutzErklaerung.AddTo(tDatenschutz, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tButtonZeile = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeile", "ButtonZeile");
            tButtonZeile.Typ = BT_Typ.Empty;            

            // The send button starts with the value false. Its data pair key
            // BeamtendarlehenDatenSenden is the same id that GetMailAdresse, GetMailSubject and
            // GetMailText test for.
            var tSenden = BT_ErfassungsfeldFabrik.InfoBool("ButtonSenden", "Senden");
            tSenden.PflichtFeld = false;
            tSenden.Typ = BT_Typ.Button;
            tSenden.Wert = false;
            tSenden.DatenPaare = new List<BT_AuswahlEintrag<string>>
                                         {
                                             new BT_AuswahlEintrag<string>
                                                 {
                                                     Schluessel = "BeamtendarlehenDatenSenden",
                                                     Wert = "BeamtendarlehenDatenSenden"
                                                 }
                                         };

            tButtonZeile.Add(tSenden);
            tInfo.Add(tButtonZeile);

            return tInfo;
        }

        /// <summary>
        /// Optionaler Kundenbereich
        /// </summary>
        /// <returns></returns>
        private BT_ErfassungsfeldInfo GetErfassungsfeldKunde()
        {
            // Builds the personal section and cleans up the person at the same time. Data that
            // belongs to a field no longer shown for the chosen Berufsstand is set to null, so
            // stale values do not reach the calculation or the mail.
            var tInfo = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeKunde", "Persönliche Angaben");
            tInfo.AddKennzeichen(BT_Kennzeichen.Information);

            var tPerson = KundeAlsPerson;

            var tGebDat = BT_BasisEfiFactory.GeburtsdatumEFI;
            // The birth date must lie between 58 and 18 years before now. Because a later birth
            // date means a younger person, the maximum date carries the minimum-age text and the
            // minimum date carries the maximum-age text. For example, a date 17 years ago exceeds
            // Max and shows the minimum-age error.
            tGebDat.Min = DateTime.Now.AddYears(-58);
            tGebDat.Max = DateTime.Now.AddYears(-18);
            tGebDat.MaxFehlerText = Resources.FehlerMinAlterAntragssteller;
            tGebDat.MinFehlerText = Resources.FehlerMaxAlterAntragssteller;            

            tGebDat.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tBerufstand = BT_BasisEfiFactory.BerufsstandEFI;
            tBerufstand.PflichtFeld = true;
            // The Berufsstand decides which of the following fields (state, employment start,
            // soldier data) are built. UpdateNoetig is set so that a change can be reflected in
            // those fields.
            tBerufstand.UpdateNoetig = true;
            tBerufstand.AuswahlListe = BT_BerufsstandInfo.ListeBeamtenDarlehen().ToList();
            tBerufstand.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            var tBeruf = BT_BasisEfiFactory.BerufEFI;
            tBeruf.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            // The state field is added only for employees in the public sector. The stored
            // Berufsstand string is compared with the enum value converted to text.
            if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString())
            {
                var tBundesland = BT_BasisOF.BundeslandEfiHinzufuegen(tInfo, tPerson);
                tBundesland.PflichtFeld = true;
                tBundesland.UpdateNoetig = true;

                if (tPerson.Berufstaetigkeit != null)
                {
                    // A warning is shown for a public-sector employee in a state outside the seven
                    // listed ones who is under 40 on the first of the next month. For example,
                    // someone aged 35 in a state not on the list gets the warning, while someone
                    // aged 40, or anyone in a listed state, does not. AktionenVorRechnung tests
                    // the same seven states when it picks the rate, so both lists belong together.
                    if (tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.Bayern_BY
                        && tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.BerlinVorBezirksreform
                        && tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.Bremen_BR
                        && tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.Hamburg_HBG
                        && tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.MecklenburgVorpommern_MV
                        && tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.Niedersachsen_NDS
                        && tPerson.Berufstaetigkeit.Bundesland != BT_ST_Bundesland.SchleswigHolstein_SH

                        && tPerson.Geburtsdatum_DateTime.HasValue
                        && tPerson.Geburtsdatum_DateTime.Value.Lebensalter(GetNaechsterMonatserster(LebenElementarProduktHV)) < 40
                        )
                    {
                        tBundesland.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Fehler_Allgemein, Resources.FehlerBeamtendarlehenBundesland));
                    }
                }
            }
            else
            {
                if (tPerson.Berufstaetigkeit != null)
                {
                    // For every other Berufsstand, a previously entered state is cleared so that
                    // it does not affect AktionenVorRechnung or the output.
                    tPerson.Berufstaetigkeit.Bundesland = null;
                }
            }

            // The employment start date is asked only for the public sector, temporary soldiers
            // and academics. The date may not lie after today.
            if (tPerson.IstOeffentlicherDienst() || tPerson.IstZeitsoldat() || tPerson.IstAkademiker())
            {
                var tBeschaeftDa = BT_ErfassungsfeldFabrik.InfoDatumPflicht("BeschaeftigungSeit", "beschäftigt seit");
                tBeschaeftDa.UpdateNoetig = true;

                //Unterer Grenzwert Alter, um im Öffentlichen Dienst beschäftigt zu sein
                var tMinAlterBeschaeftigungOeD = 5;

                tBeschaeftDa.Max = DateTime.Today;
                tBeschaeftDa.MaxFehlerText = "Datum darf nicht in der Zukunft liegen.";

                if (tPerson.Berufstaetigkeit != null)
                {
                    // Lebensalter gives the full years from the employment start to the first of
                    // the next month. Fewer than 5 years attaches a warning, with 5 filled into
                    // the text. For example, a start 3 years back warns, while a start 6 years
                    // back does not; academics get their own text.
                    if (tPerson.Berufstaetigkeit.BerufSeit_DateTime.HasValue
                        && tPerson.Berufstaetigkeit.BerufSeit_DateTime.Value.Lebensalter(
                            GetNaechsterMonatserster(LebenElementarProduktHV)) < tMinAlterBeschaeftigungOeD)
                    {
                        if (tPerson.IstAkademiker())
                        {
                            tBeschaeftDa.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Fehler_Allgemein, string.Format(Resources.FehlerBeamtendarlehenMinBeschaeftigungAkademiker, tMinAlterBeschaeftigungOeD)));
                        }
                        else
                        {
                            tBeschaeftDa.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Fehler_Allgemein, string.Format(Resources.FehlerBeamtendarlehenMinBeschaeftigung, tMinAlterBeschaeftigungOeD)));
                        }
                    }
                }

                tBeschaeftDa.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);
            }
            else
            {
                if (tPerson.Berufstaetigkeit != null)
                {
                    // For all other groups, the employment start date is removed so that the
                    // minimum-service-time check in AktionenVorRechnung no longer sees it.
                    tPerson.Berufstaetigkeit.BerufSeit_DateTime = null;
                }
            }

            // Only temporary soldiers are asked for their remaining service years and their
            // original total service time. Both are stored in Berufstaetigkeit.Besoldungsdaten by
            // setWertPerson.
            if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Zeitsoldat_58.Wert.ToString())
            {
                var tRestVerpflichtung = BT_ErfassungsfeldFabrik.InfoInt("RestVerpflichtung", "Restverpflichtungszeit in Jahren");
                tRestVerpflichtung.PflichtFeld = true;
                tRestVerpflichtung.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

                var tUebergangszeit = BT_ErfassungsfeldFabrik.InfoString("UebergangsZeit", "ursprüngliche Gesamtverpflichtungszeit");
                tUebergangszeit.AuswahlListe = BT_UebergangszeitInfo.Liste(tPerson).ToList();
                // This warning is always attached for soldiers as information. The actual check,
                // remaining years plus other times of at least 12, is done as an error in
                // AktionenVorRechnung.
                tUebergangszeit.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.Fehler_Allgemein, "Ein Beamtendarlehen ist nur möglich bei einer Restverpflichtungszeit zzgl. Übergangsgebürnissen von min. 12 Jahren."));
                tUebergangszeit.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);
            }
            else
            {
                if (tPerson.Berufstaetigkeit != null)
                {
                    if (tPerson.Berufstaetigkeit.Besoldungsdaten != null)
                    {
                        // Leaving the soldier group drops the whole Besoldungsdaten block,
                        // including Dienstzeit and SonstigeZeiten. As a result, the 12-year check
                        // in AktionenVorRechnung is skipped.
                        tPerson.Berufstaetigkeit.Besoldungsdaten = null;
                    }
                }
            }

            // The net income entered here is checked in AktionenVorRechnung: a loan amount above
            // 15 times this monthly value raises an error.
            var tNetto = BT_LebenEfiFactory.EinkommenNettoMonatEFI;
            tNetto.AnzeigeText = "Nettofamilieneinkommen monatlich";
            tNetto.PflichtFeld = true;
            tNetto.AddKennzeichen(BT_Kennzeichen.Enabled);
            tNetto.AddTo(tInfo, tPerson, getWertPersonObj, setWertPersonObj, false);

            return tInfo;
        }

        /// <summary>
        /// Erzeugt die BT_ErfassungsfeldInfo einen Rechners für ein Beamtendarlehen.
        /// </summary>
        /// <returns>BT_ErfassungsfeldInfo für den Produktbereich.</returns>
        private BT_ErfassungsfeldInfo GetErfassungsfelderProdukt()
        {
            // Every product field is read and written through getWertVersicherungsschutzObj and
            // setWertInVersicherungsschutzObj. GetWertVersicherungsschutz and
            // setWertInVersicherungsschutz below handle the keys used here.
            var tLebenProdukt = LebenProdukt;

            var tInfoProdukt = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeProduktauswahl", "Darlehen");

            #region Darlehen

            // Darlehenssumme
            var tDarlSumme = BT_ErfassungsfeldFabrik.InfoIntPflicht("DarlehensSumme", "Gewünschter Darlehensbetrag");
            tDarlSumme.AnzeigeFormat = "#,##0";
            tDarlSumme.Einheit = "EUR";
            
            // Darlehen von 10.000 bis 60.000 Euro nehmen
            tDarlSumme.Min = 10000;
            // The loan amount is limited to 10,000 through 60,000 EUR. The fixed text in
            // ExpanderInfoEffektiverZins states the same range, so both need to change together.
            tDarlSumme.Max = 60000;
            tDarlSumme.AddTo(tInfoProdukt, tLebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);
                        
            // Laufzeit des Darlehens.
            var tLaufzeit = BT_ErfassungsfeldFabrik.InfoIntPflicht("Laufzeit", "Laufzeit Darlehen in Jahren");
            tLaufzeit.Kennzeichen = BT_Kennzeichen.Enabled;

            tLaufzeit.AuswahlListe = new List<BT_AuswahlEintrag<int?>>
                          {new BT_AuswahlEintrag<int?>(12, "12"), new BT_AuswahlEintrag<int?>(15, "15"), new BT_AuswahlEintrag<int?>(20, "20")};
            // The term allows only 12, 15 or 20 years, and the default is the first entry, 12.
            // AktionenVorRechnung sets rates only for exactly these three terms.
            tLaufzeit.StandardWert = tLaufzeit.AuswahlListe.FirstOrDefault().Schluessel;

            tLaufzeit.AddTo(tInfoProdukt, tLebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);

            // The interest rate can be entered only by users without the restricted right,
            // including the case of no current user. For restricted users, AktionenVorRechnung
            // sets Hochrechnungszins from a fixed table instead.
            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                var tZins = BT_ErfassungsfeldFabrik.InfoDecimal("Zinssatz", "Darlehenszins");
                tZins.Kennzeichen = BT_Kennzeichen.Enabled;            
                tZins.Einheit = "%";
                tZins.PflichtFeld = true;
                tZins.AddTo(tInfoProdukt, tLebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);
            }

            // Versicherungsbeginn.
            var tBeginn = BT_LebenEfiFactory.VersicherungsbeginnEfi;
            // The start date defaults to the value derived from the main insurance. For restricted
            // users the field is disabled, so this default stays in force.
            tBeginn.StandardWert = GetVorbelegungVersicherungsbeginn(tLebenProdukt.GetHauptVersicherung());

            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                tBeginn.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }

            tBeginn.AnzeigeText = "Beginn";
            tBeginn.AddTo(tInfoProdukt, tLebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);

            // Produktlinie (Beamten-Darlehen):
            var tDarlehensArt = BT_ErfassungsfeldFabrik.InfoStringPflicht("ProduktlinieBeamtenDarlehen", "Produktlinie");
            tDarlehensArt.UpdateNoetig = true;
            // The product line is disabled and preset to Beamte. When a value arrives in
            // setWertInVersicherungsschutz, it is passed to BiproBestuecken, which rebuilds the
            // main insurance.
            tDarlehensArt.AuswahlListe = BT_BeamtendarlehenProduktlinie.Liste(tLebenProdukt, PartnerListe).ToList();
            tDarlehensArt.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            tDarlehensArt.StandardWert = BT_BeamtendarlehenProduktlinie.Beamte.Schluessel;
            tDarlehensArt.AddTo(tInfoProdukt, tLebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);

            var tTarifstufe = BT_LebenEfiFactory.TarifstufeEfi;
            tTarifstufe.AuswahlListe.Add(BT_TarifstufeInfo.Einzeltarif.AuswahlEintrag());
            tTarifstufe.AuswahlListe.Add(BT_TarifstufeInfo.K2.AuswahlEintrag());

            // Restricted users are fixed to tariff level K2 with the field disabled. All other
            // users start with the single-person tariff and may switch between the two entries.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                tTarifstufe.StandardWert = BT_TarifstufeInfo.K2.Schluessel;
                tTarifstufe.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            else
            {
                tTarifstufe.StandardWert = BT_TarifstufeInfo.Einzeltarif.Schluessel;
            }

            tTarifstufe.AddTo(tInfoProdukt, tLebenProdukt, getWertVersicherungsschutzObj, setWertInVersicherungsschutzObj, false);
            #endregion
           
            #region Container Personendaten

            // The customer section is nested inside the product group. SetWertTabRechner therefore
            // reaches GruppeKunde only through its recursive call on the children of
            // GruppeProduktauswahl.
            tInfoProdukt.Add(GetErfassungsfeldKunde());
     
            #endregion

            #region ButtonZeile

            var tButtonZeile = BT_BasisOF.GetButtonZeile(AktuellerBenutzer, true, false);
            tInfoProdukt.Add(tButtonZeile);

            // Debug buttons are added only when the helper returns a node; a null result adds
            // nothing.
            var tDebugButtons = GetDebugButtonsFuerAngebotPlusReiter();

            if (tDebugButtons != null)
            {
                tInfoProdukt.Add(tDebugButtons);
            }

            #endregion

            return tInfoProdukt;
        }

        /// <summary>
        /// WorkFlow
        /// </summary>
        /// <returns></returns>
        public override List<WorkFlowSchrittDaten> GetWorkFlow()
        {
            // Defines five tabs in fixed order. Each EfiName is one of the keys that
            // GetTabErfassungsfeld and SetWert switch on; the tab shown as Prüfung uses the key
            // Gesundheit.
            var liste = new List<WorkFlowSchrittDaten>();

            // Die Tabs
            var td1 = new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Nichts, DisplayName = "Darlehen", IstVoreinstellungsSeite = false, EfiName = "Rechner" };
            liste.Add(td1);
            var td2 = new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Nichts, DisplayName = "Ausgabe", IstVoreinstellungsSeite = false, EfiName = "Ausgabe" };
            liste.Add(td2);
            var td3 = new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Nichts, DisplayName = "Prüfung", IstVoreinstellungsSeite = false, EfiName = "Gesundheit" };
            liste.Add(td3);
            var td4 = new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Nichts, DisplayName = "Antrag", IstVoreinstellungsSeite = false, EfiName = "Antrag" };
            liste.Add(td4);
            var td5 = new WorkFlowSchrittDaten { WorkFlowSchritt = BT_Enumerationen.BT_WorkFlowSchritt.Nichts, DisplayName = "Abschluss", IstVoreinstellungsSeite = false, EfiName = "Abschluss" };
            liste.Add(td5);

            return liste;
        }
        #endregion

        #region Erfassungsfelder für Kundenabgebote - Getter/Setter

        /// <summary>
        /// Liefert die BT_ErfassungsfeldInfo auf Grund des Tab-Schluessels.
        /// </summary>
        /// <param name="_tabSchluessel">der Schlüssel des Tabs.</param>
        /// <param name="_pruefen">Rückgabe mit Prüfungsmeldungen inkl. Art.</param>
        /// <returns>BT_ErfassungsfeldInfo</returns>
        public override BT_ErfassungsfeldInfo GetTabErfassungsfeld(string _tabSchluessel, bool _pruefen)
        {
            try
            {
                // Each known tab key gets a node whose children come from the matching builder.
                // The Antrag and Gesundheit tabs also carry flags that trigger checks when moving
                // on.
                switch (_tabSchluessel)
                {
                    case "Rechner":
                        return new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Darlehen",
                                KindInfos = GetTabDarlehensRechnerErfassungsfeld(_pruefen)
                            };

                    case "Ausgabe":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Ausgabe",
                            KindInfos = GetAusgabeErfassungsfelder(_pruefen)
                        };

                    case "Antrag":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Antrag",
                            Kennzeichen = BT_Kennzeichen.PruefenBeiWeiter,
                            KindInfos = GetAntragErfassungsfelder(_pruefen)
                        };

                    case "Gesundheit":
                        return new BT_ErfassungsfeldInfo
                            {
                                Schluessel = _tabSchluessel,
                                AnzeigeText = "Prüfung",
                                KindInfos = GetGesundheitErfassungsfelder(_pruefen),
                                Kennzeichen = BT_Kennzeichen.GesundheitsPruefungBeiWeiter
                            };
                    case "Abschluss":
                        return new BT_ErfassungsfeldInfo
                        {
                            Schluessel = _tabSchluessel,
                            AnzeigeText = "Abschluss",
                            KindInfos = GetAbschlussErfassungsfelder(_pruefen)
                        };                    
                }
            }
            catch (Exception ex)
            {
                // Any exception while building a tab is wrapped in a BT_Exception, with the
                // message produced by FehlerBiproDatenUnvollstaendigOderFehlerhaft and the
                // original kept as inner exception.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Intern, ex), ex);
            }

            // An unknown tab key does not fail. It returns an empty node.
            return new BT_ErfassungsfeldInfo();
        }

        /// <summary>
        /// Liefert den BestandteilTyp einer bestimmten Person.
        /// </summary>
        /// <param name="_erfassungInfo">BT_ErfassungsfeldInfo- der Id.</param>
        /// <param name="_person">Das Partnerobjekt aus dem der Wert ermittelt werden soll.</param>
        /// <returns> der Wert Typ String.</returns>
        protected override object GetWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            // A null field or person yields null instead of falling through to the base method.
            if (_erfassungInfo == null || _person == null)
            {
                return null;
            }

            switch (_erfassungInfo.Schluessel)
            {
                // The remaining service years are read from Besoldungsdaten.Dienstzeit. If any
                // link in that chain is null, the method ends after the switch and returns null.
                case "RestVerpflichtung":
                    if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Besoldungsdaten != null
                        && _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit != null)
                    {
                        return _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit.LaufzeitJahre;
                    }
                    break;
                // The total service time is shown as the choice entry that BT_UebergangszeitInfo
                // builds from SonstigeZeiten.
                case "UebergangsZeit":
                    if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.Besoldungsdaten != null)
                    {
                        return BT_UebergangszeitInfo.Create(_person.Berufstaetigkeit.Besoldungsdaten.SonstigeZeiten);
                    }
                    break;
                case "Anrede":
                    return BT_AnredeInfo.Create(_person);
                case "DatenschutzErklaerung":
                    // The consent checkbox reflects the application, not the person: it is true
                    // only when the status is JA.
                    return Antrag.DatenschutzerklaerungKenntnisnahme == BT_ST_DatenschutzerklaerungKenntnisnahme.JA;
                case "Mitteilung":
                    return Antrag.BesondereVereinbarungText;
                case "Kinder":
                    if (_person.Haushalt != null)
                    {
                        return _person.Haushalt.AnzahlKinder > 0;
                    }
                    break;

                case "AlterKinder":
                    // The children's ages come from TechnischeDaten, the same place setWertPerson
                    // writes them.
                    return TechnischeDaten.GetWertZuSchluessel("AlterKinder");

                case "ButtonTelefon":
                    if (KontaktUeberTelefon && !KontaktUeberEmail)
                    {
                        return true;
                    }

                    // The two contact flags map to a three-state value. Telephone alone gives
                    // true, e-mail alone gives false, and both set or both clear give null. For
                    // example, with KontaktUeberTelefon false and KontaktUeberEmail true, the
                    // first test fails and the condition picks false.
                    return KontaktUeberTelefon || !KontaktUeberEmail ? null : (bool?)false;

                case "ButtonEmail":
                    if (!KontaktUeberTelefon && KontaktUeberEmail)
                    {
                        return true;
                    }

                    // This is the mirror of ButtonTelefon with the roles swapped: e-mail alone
                    // gives true, telephone alone gives false, and all other combinations give
                    // null.
                    return !KontaktUeberTelefon || KontaktUeberEmail ? null : (bool?)false;


                default:
                    return base.GetWertPerson(_erfassungInfo, _person);
            }

            return null;
        }

        /// <summary>
        /// Liefert deN Wert des Erfassungsfeld auf Grund des Schluessel.
        /// </summary>
        /// <param name="_erfassungInfo">BT_ErfassungsfeldInfo- der Id.</param>
        /// <param name="_lebenProdukt">das BT_Produkt.</param>
        /// <returns>der gesuchte Wert</returns>
        public override object GetWertVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            var tSchluessel = _erfassungInfo.Schluessel;
            var tHauptVs = _lebenProdukt.GetHauptVersicherung();

            switch (tSchluessel)
            {
                case "ProduktlinieBeamtenDarlehen":
                    // The product line is not stored on the product. It is derived from the whole
                    // VerkaufsProdukt; if nothing matches, null is returned after the switch.
                    var tProduktlinie = BT_BeamtendarlehenProduktlinie.Create(VerkaufsProdukt);

                    if (tProduktlinie != null)
                    {
                        return tProduktlinie.Schluessel;
                    }

                    break;

                case "Zinssatz":
                    if (tHauptVs != null)
                    {
                        return tHauptVs.Hochrechnungszins;
                    }

                    break;

                case "DarlehensSumme":
                    if (tHauptVs != null)
                    {
                        // The loan amount is stored as a Ratenzahlung condition in currency on the
                        // main insurance. The Any check guards the FirstOrDefault below, whose
                        // decimal value is converted to int (30000.00 becomes 30000).
                        var tDarlCondition = tHauptVs.Kondition.Any(_kon =>
                            _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung
                            && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20);

                        if (tDarlCondition)
                        {
                            return Convert.ToInt32(
                                tHauptVs.Kondition.FirstOrDefault(_kon =>
                                _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung
                                && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20).Wert);
                        }
                    }

                    break;

                case "Laufzeit":
                    // The term shown is the one on the main insurance.
                    // setWertInVersicherungsschutz writes the same value to both the product and
                    // the main insurance.
                    var tProdukt = _lebenProdukt.GetHauptVersicherung();

                    if (tProdukt != null)
                    {
                        if (tProdukt.Dauer != null)
                        {
                            return tProdukt.Dauer.LaufzeitJahre;
                        }
                    }
                    break;

                case "TarifStufe":
                    // Restricted users see no stored tariff level while the product has no
                    // Variante; in that case null is returned. All other cases use the base value.
                    if (_lebenProdukt.Variante != null || AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
                    {
                        return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
                    }

                    return null;

                default:
                    return base.GetWertVersicherungsschutz(_erfassungInfo, _lebenProdukt);
            }

            return null;
        }
        #endregion

        #region MailAdresse, MailSubject, MailText

        /// <summary>
        /// Liefert die benötigten Mail-Adressen
        /// </summary>
        /// <param name="_typ">Typ</param>
        /// <param name="_id">Id</param>
        /// <returns>Mail-Adresse</returns>
        public override List<string> GetMailAdresse(BT_Typ? _typ, string _id)
        {
            // Only the send button with id BeamtendarlehenDatenSenden is handled here; every other
            // id goes to the base method. The recipient is read from the service configuration.
            if (_typ == BT_Typ.Button && _id == "BeamtendarlehenDatenSenden")
            {
                var tservice = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration") as ServiceConfig;

                if (tservice == null)
                {
                    // A missing or wrongly typed ServiceKonfiguration stops the send with an
                    // exception instead of returning an empty recipient list.
                    throw new Exception("Fehler: ServiceKonfiguration nicht gefunden.");
                }

                return new List<string> { tservice.DS_BeamtenDarlehen_Mail };
            }

            return base.GetMailAdresse(_typ, _id);
        }

        /// <summary>
        /// Liefert die benötigten Mail-Betreffs
        /// </summary>
        /// <param name="_typ">Typ</param>
        /// <param name="_id">Id</param>
        /// <returns>Mail-Adresse</returns>
        public override string GetMailSubject(BT_Typ? _typ, string _id)
        {
            if (_typ == BT_Typ.Button && _id == "BeamtendarlehenDatenSenden")
            {
                // The subject for the send button is a fixed text.
                return "Daten für Beamtendarlehen";
            }

            return base.GetMailSubject(_typ, _id);
        }

        /// <summary>
        /// Liefert den Text des Mail
        /// </summary>
        /// <param name="_typ">Typ</param>
        /// <param name="_id">Id</param>
        /// <returns>Mail-Test</returns>
        public override string GetMailText(BT_Typ? _typ, string _id)
        {
            if (_typ == BT_Typ.Button && _id == "BeamtendarlehenDatenSenden")
            {
                // The body for the send button is an empty string here, unlike other buttons,
                // which use the base text.
                return "";
            }

            return base.GetMailText(_typ, _id);
        }

        #endregion

        #region Setter, Prüfen, Berechnen, Drucken

        /// <summary>
        /// Setzt die neuen Werte der BT_ErfassungsfeldInfo im BiproBestand.
        /// WICHTIG: DIE Antragsprüfung wird hier angestoßen!
        /// </summary>
        /// <param name="_erfassungInfos">Die Werte der BT_ErfassungsfeldInfo</param>
        public override void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            try
            {
                // A null or empty list returns before BT_BasisOF is created, so nothing is written
                // at all.
                if (_erfassungInfos == null || _erfassungInfos.Count < 1)
                {
                    return;
                }

                var tOf = new BT_BasisOF(Daten);

                foreach (var tInfo in _erfassungInfos)
                {
                    // The parent links are set before a tab is processed, so the setters can
                    // navigate from a child to its parent node.
                    BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(tInfo);

                    switch (tInfo.Schluessel)
                    {
                        case "Rechner":
                            SetWertTabRechner(tInfo.KindInfos);
                            break;
                        case "Ausgabe":
                            // The Ausgabe tab carries its fields one level deeper, so only the
                            // first child's children are used. Application questions are then
                            // cleaned up after the output settings have changed.
                            SetWertTabAusgabe(tInfo.KindInfos.FirstOrDefault().KindInfos);
                            BereinigeAntragsFragen();
                            break;
                        case "Gesundheit":
                            // The Prüfung (Gesundheit) tab and the Antrag tab both go through
                            // SetWertAntrag.
                            SetWertAntrag(tInfo.KindInfos);
                            break;
                        case "Antrag":
                            SetWertAntrag(tInfo.KindInfos);
                            break;
                        case "Abschluss":
                            base.SetWert(tInfo.KindInfos);
                            break;
                    }
                }

                // After the tab-specific setters, the whole list is also passed to BT_BasisOF with
                // LebenProdukt. This runs after the switch, so it sees the values those setters
                // wrote.
                tOf.SetWert(_erfassungInfos, LebenProdukt);
            }
            catch (Exception ex)
            {
                // Errors from any setter are wrapped the same way as in GetTabErfassungsfeld.
                throw new BT_Exception(FehlerBiproDatenUnvollstaendigOderFehlerhaft(BT_LogBereich.Intern, ex), ex);
            }
        }

        /// <summary>
        /// Setzt die neuen Werte der BT_ErfassungsfeldInfo im BiproBestand des Reiter Rechner.
        /// </summary>
        /// <param name="_erfassungInfos">Die Werte der BT_ErfassungsfeldInfo</param>
        private void SetWertTabRechner(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (var tInfo in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(tInfo);

                // The customer and the contact request groups are written to KundeAlsPerson.
                // Kontaktaufnahme sits one level deeper, so it is written again explicitly to
                // reach the telephone and e-mail buttons.
                if (tInfo.Schluessel == "GruppeKunde" || tInfo.Schluessel == "Angebotsanforderung")
                {
                    SetWertFuerPerson(tInfo, KundeAlsPerson);

                    foreach (var tSubInfo in tInfo.KindInfos)
                    {
                        if (tSubInfo.Schluessel == "Kontaktaufnahme")
                        {
                            SetWertFuerPerson(tSubInfo, KundeAlsPerson);
                        }
                    }
                }
                else if (tInfo.Schluessel == "GruppeProduktauswahl")
                {
                    SetWertFuerProdukt(tInfo, LebenProdukt);
                    // After its own product fields are written, the product group is searched
                    // again recursively. Its children include GruppeKunde and the button row,
                    // which are handled by the other branches.
                    SetWertTabRechner(tInfo.KindInfos);
                }
                else if (tInfo.Schluessel == "GruppeButtonZeile")
                {
                    foreach (var tSubInfo in tInfo.KindInfos)
                    {
                        // A child keyed ButtonKontakt sets KontaktGewuenscht to true. Nothing in
                        // this method sets it back to false, so the contact form stays enabled
                        // once requested.
                        if (tSubInfo.Schluessel == "ButtonKontakt")
                        {
                            KontaktGewuenscht = true;
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Setzt die übergebenen Werte im BiproBestand.
        /// </summary>
        /// <param name="_erfassungInfo">Der Erfassungsinfo.</param>
        /// <param name="_produkt">Das BiPro-Objekt in das der Wert gesetzt werden soll.</param>
        private void SetWertFuerProdukt(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _produkt)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_produkt == null)
            {
                return;
            }

            // Fields flagged by IstSetterNichtAufrufen are skipped together with all their
            // children.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            if (_erfassungInfo.KindInfos != null)
            {
                foreach (var tSubInfo in _erfassungInfo.KindInfos)
                {
                    // Each direct child goes to setWertInVersicherungsschutz. The product is
                    // passed by ref, so a replacement made there only changes this method's local
                    // parameter.
                    setWertInVersicherungsschutz(tSubInfo, ref _produkt);
                }
            }    
        }

        /// <summary>
        /// Setzt den Wert des Erfassungsfelds für die Person.
        /// </summary>
        /// <param name="_erfassungInfo">Erfassungsfeld</param>
        /// <param name="_person">Die Person</param>
        protected override void setWertPerson(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            if (_erfassungInfo == null)
            {
                return;
            }

            if (_person == null)
            {
                return;
            }

            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "ButtonEmail":
                    // The two contact choices exclude each other. Selecting e-mail clears
                    // telephone, while deselecting only clears e-mail. This keeps at most one flag
                    // true, which BeamtendarlehenDatenSenden relies on when it adds a single
                    // contact-path entry.
                    if (_erfassungInfo.WertBool() == true)
                    {
                        KontaktUeberEmail = true;
                        KontaktUeberTelefon = false;
                    }
                    else
                    {
                        KontaktUeberEmail = false;                        
                    }

                    break;

                case "ButtonTelefon":
                    if (_erfassungInfo.WertBool() == true)
                    {
                        KontaktUeberTelefon = true;
                        KontaktUeberEmail = false;
                    }
                    else
                    {
                        KontaktUeberTelefon = false;                        
                    }

                    break;

                case "Berufsstand":
                    // A null Berufsstand text leaves the person unchanged. Any other text is
                    // written through BT_BerufsstandInfo.FuelleBipro.
                    var tBerufsstand = _erfassungInfo.WertText();

                    if (tBerufsstand != null)
                    {
                        BT_BerufsstandInfo.FuelleBipro(tBerufsstand, _person);
                    }

                    break;

                case "RestVerpflichtung":
                    // The remaining years are written only when Berufstaetigkeit exists.
                    // Besoldungsdaten is created if missing; otherwise only Dienstzeit is
                    // replaced, so an existing SonstigeZeiten is kept.
                    if (_person.Berufstaetigkeit != null)
                    {
                        if (_person.Berufstaetigkeit.Besoldungsdaten == null)
                        {
                            _person.Berufstaetigkeit.Besoldungsdaten = new BT_Besoldungsdaten()
                                {Dienstzeit = new BT_Dauer() {LaufzeitJahre = _erfassungInfo.WertZahl()}};
                        }
                        else
                        {
                            _person.Berufstaetigkeit.Besoldungsdaten.Dienstzeit = new BT_Dauer()
                                {LaufzeitJahre = _erfassungInfo.WertZahl()};
                        }
                    }

                    break;

                case "UebergangsZeit":
                    // The total service time choice is converted back into Besoldungsdaten by
                    // BT_UebergangszeitInfo, the counterpart of its Create call in GetWertPerson.
                    BT_UebergangszeitInfo.FuelleBipro(_person, _erfassungInfo.WertText());

                    break;

                case "GebDat":
                    // A null birth date leaves both the person and the TechnischeDaten entry for
                    // this partner unchanged.
                    var tGebDat = _erfassungInfo.WertDatum();

                    if (tGebDat != null)
                    {
                        _person.Geburtsdatum_DateTime = tGebDat;
                        TechnischeDaten.SetzeWertZuSchluessel(_person.PartnerID + "Geburtsdatum", "");
                    }

                    break;

                case "WeiterePersonMitversichern":

                    var tBiproProdukt = LebenProdukt;
                    var tHauptVs = tBiproProdukt.GetHauptVersicherung();
                    // Co-insuring another person sets tariff level 100 and adds the attribute for
                    // a multiple 100 percent cover to the main insurance.
                    // UeberschriftBeamtenRechner later tests that attribute to choose the
                    // two-lives heading.
                    var tWeiterePersonMitversichern = _erfassungInfo.WertBool();
                    SetWeiterePersonMitversichern(tBiproProdukt, tWeiterePersonMitversichern);

                    if (tWeiterePersonMitversichern == true)
                    {
                        if (tHauptVs != null)
                        {
                            tHauptVs.Tarifstufe = 100;
                            tHauptVs.Produktattribut.Add(BT_ST_Produktattribut.Mehrfacher100ErProzentigerVersicherungsschutz);
                        }
                    }

                    // Ansonsten die attribute entfernen
                    if (tWeiterePersonMitversichern == false)
                    {
                        // Removal resets the tariff level only when the attribute is actually
                        // present, so a tariff level set by another path is not cleared. A null
                        // value changes neither branch.
                        if (tHauptVs != null && tHauptVs.Produktattribut.Contains(BT_ST_Produktattribut.Mehrfacher100ErProzentigerVersicherungsschutz))
                        {
                            tHauptVs.Tarifstufe = null;
                            tHauptVs.Produktattribut.Remove(BT_ST_Produktattribut.Mehrfacher100ErProzentigerVersicherungsschutz);
                        }
                    }

                    break;

                case "Datenschutz":
                    // The consent value is read from the DatenschutzErklaerung child. Anything
                    // other than true sets the status to null instead of a negative value.
                    foreach (var tKindInfo in _erfassungInfo.KindInfos)
                    {
                        if (tKindInfo.Schluessel == "DatenschutzErklaerung")
                        {
                            if (tKindInfo.WertBool() == true)
                            {
                                Antrag.DatenschutzerklaerungKenntnisnahme = BT_ST_DatenschutzerklaerungKenntnisnahme.JA;
                            }
                            else
                            {
                                Antrag.DatenschutzerklaerungKenntnisnahme = null;
                            }
                        }
                    }                    

                    break;

                case "Mitteilung":
                    var tBesondVereinb = _erfassungInfo.WertText();

                    // An empty or null message is stored as an empty string, so the application
                    // never holds null here.
                    if (!string.IsNullOrEmpty(tBesondVereinb))
                    {
                        Antrag.BesondereVereinbarungText = tBesondVereinb;
                    }
                    else
                    {
                        Antrag.BesondereVereinbarungText = string.Empty;
                    }

                    break;

                // Kind
                case "Kinder":
                    // Yes sets the child count to 1 and creates Haushalt if needed. No sets it to
                    // 0 only when Haushalt already exists, so no household object is created for a
                    // no.
                    if (_erfassungInfo.WertBool() == true)
                    {
                        if (_person.Haushalt != null)
                        {
                            _person.Haushalt.AnzahlKinder = 1;
                        }
                        else
                        {
                            _person.Haushalt = new BT_Haushalt() {AnzahlKinder = 1};
                        }
                    }
                    else
                    {
                        if (_person.Haushalt != null)
                        {
                            _person.Haushalt.AnzahlKinder = 0;
                        }
                    }

                    break;

                // Alter des Kindes
                case "AlterKinder":
                    // An empty age text deletes the TechnischeDaten entry.
                    // BeamtendarlehenDatenSenden then leaves out the Alter der Kinder line.
                    if (!string.IsNullOrEmpty(_erfassungInfo.WertText()))
                    {
                        TechnischeDaten.SetzeWertZuSchluessel("AlterKinder", _erfassungInfo.WertText());
                    }
                    else
                    {
                        TechnischeDaten.LoescheEintrag("AlterKinder");
                    }

                    break;

                // Die anderen Partnerfelder werden in der Basisklasse behandelt
                default:
                    base.setWertPerson(_erfassungInfo, _person);
                    break;
            }
        }

        /// <summary>
        /// Setzt den Wert des Erfassungsfelds im Produkt.
        /// </summary>
        /// <param name="_erfassungInfo">Erfassungsfeld</param>
        /// <param name="_lebenProdukt"></param>
        public override void setWertInVersicherungsschutz(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
        {
            // Fields marked by IstSetterNichtAufrufen are ignored before any key is evaluated.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_erfassungInfo.Schluessel)
            {
                case "ProduktlinieBeamtenDarlehen":
                    {
                        // A non-empty product line value rebuilds the main insurance through
                        // BiproBestuecken, which also validates the value against the known tariff
                        // names.
                        var tBiproType = _erfassungInfo.WertText();

                        if (!String.IsNullOrEmpty(tBiproType))
                        {
                            BiproBestuecken(tBiproType);
                        }
                    }

                    break;
                case "Zinssatz":
                {
                    // The rate is written to the main insurance of LebenProdukt, not to the passed
                    // product.
                    var tHauptVs = LebenProdukt.GetHauptVersicherung();

                    if (tHauptVs != null)
                    {
                        tHauptVs.Hochrechnungszins = _erfassungInfo.WertDezimal();
                    }
                }    
                    break;
                case "DarlehensSumme":
                    // The amount is applied only when the product has a VorgabeBerechnung list and
                    // the value is positive. A zero or empty value leaves all existing conditions
                    // unchanged.
                    if (_lebenProdukt.VorgabeBerechnung != null)
                    {
                        if (_erfassungInfo.WertZahl() > 0)
                        {
                            var tHauptVs = LebenProdukt.GetHauptVersicherung();

                            // For a pension main insurance, the amount becomes a guaranteed
                            // maturity benefit. A Vorgabe with context Rente is created once with
                            // a new GUID reference, and Vorgaben for death cover are removed.
                            if (_lebenProdukt.GetHauptVersicherung() is BT_Rente)
                            {

                                // Produktbezogenen Vorgabeblock erstellen
                                if (!_lebenProdukt.VorgabeBerechnung.Any(_ber => _ber.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Rente && _ber.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung))
                                {
                                    _lebenProdukt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                    {
                                        ReferenzAufObjektID = Guid.NewGuid().ToString(),
                                        ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung,
                                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente
                                    });
                                }

                                _lebenProdukt.VorgabeBerechnung.RemoveAll(_ber => _ber.Kontext == BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung);

                                // Produktbezogenen Vorgabeblock bestcken
                                if (tHauptVs != null)
                                {
                                    var tLebenProdukt = _lebenProdukt;

                                    // The benefit entry is found through the ObjektID equal to
                                    // that Vorgabe's reference. It is added if missing; otherwise
                                    // its value is overwritten. The sum-insured entries are then
                                    // removed, so only the guaranteed maturity benefit remains.
                                    if (!tHauptVs.VersicherungssummeOderLeistung.Any(_vs => _vs.ObjektID == tLebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung).ReferenzAufObjektID))
                                    {
                                        var tVersicherungssummeOderLeistung =
                                            new BT_VersicherungssummeOderLeistung()
                                            {
                                                ObjektID = _lebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung).ReferenzAufObjektID,
                                                Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung,
                                                Wert = Convert.ToDecimal(_erfassungInfo.WertZahl())
                                            };

                                        tHauptVs.VersicherungssummeOderLeistung.Add(tVersicherungssummeOderLeistung);
                                    }
                                    else
                                    {
                                        tHauptVs.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung && _vs.ObjektID == tLebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung).ReferenzAufObjektID).Wert = Convert.ToDecimal(_erfassungInfo.WertZahl());
                                    }


                                    // Entferne die Gesamtleistung
                                    tHauptVs.VersicherungssummeOderLeistung.RemoveAll(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                                }

                            }

                            else if (_lebenProdukt.GetHauptVersicherung() is BT_KapitalbildendeVersicherung)
                            {
                                // For an endowment main insurance, the pension branch is mirrored:
                                // a death-cover Vorgabe for the sum insured is ensured, pension
                                // Vorgaben are removed, the sum-insured entry is added or updated
                                // through the reference, and guaranteed maturity benefits are
                                // removed.
                                if (_lebenProdukt.VorgabeBerechnung.Any(_ber => _ber.Kontext == BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung && _ber.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme) == false)
                                {
                                    _lebenProdukt.VorgabeBerechnung.Add(new BT_VorgabeBerechnung()
                                    {
                                        ReferenzAufObjektID = Guid.NewGuid().ToString(),
                                        ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
                                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.TodesfallAbsicherung
                                    });
                                }

                                _lebenProdukt.VorgabeBerechnung.RemoveAll(_ber => _ber.Kontext == BT_EnumVorgabeBerechnungKontextBasis.Rente);

                                if (tHauptVs != null)
                                {
                                    var tLebenProdukt = _lebenProdukt;

                                    if (!tHauptVs.VersicherungssummeOderLeistung.Any(_vs => _vs.ObjektID == tLebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme).ReferenzAufObjektID))
                                    {
                                        var tVersicherungssummeOderLeistung =
                                            new BT_VersicherungssummeOderLeistung()
                                            {
                                                ObjektID = _lebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme).ReferenzAufObjektID,
                                                Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                                                Wert =
                                                    Convert.ToDecimal(_erfassungInfo.WertZahl())
                                            };

                                        tHauptVs.VersicherungssummeOderLeistung.Add(tVersicherungssummeOderLeistung);
                                    }
                                    else
                                    {
                                        tHauptVs.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme
                                                                                                          && _vs.ObjektID == tLebenProdukt.VorgabeBerechnung.FirstOrDefault(_vb => _vb.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme).ReferenzAufObjektID).Wert = Convert.ToDecimal(_erfassungInfo.WertZahl());
                                    }

                                    // Entferne die Garantie-Ablaufleistung
                                    tHauptVs.VersicherungssummeOderLeistung.RemoveAll(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung);
                                }
                            }

                            // Independent of the product type, the amount is also kept as a
                            // Ratenzahlung condition in currency. GetWertVersicherungsschutz,
                            // BiproBestuecken and the limit check in AktionenVorRechnung read it
                            // back from there. The update branch picks the first Ratenzahlung
                            // condition without testing the unit.
                            if (tHauptVs != null)
                            {
                                // Ist die Condition noch nicht vorhanden, dann alles neu setzen.
                                if (!tHauptVs.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20))
                                {
                                    var tCondition =
                                        new BT_Kondition()
                                        {
                                            Wert = Convert.ToDecimal(_erfassungInfo.WertZahl()),
                                            ArtID = BT_EnumKonditionBasis.Ratenzahlung,
                                            Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20
                                        };

                                    tHauptVs.Kondition.Add(tCondition);
                                }
                                else
                                {
                                    // Ist die Condition vorhanden, dann nur den Wert aktualisieren.
                                    tHauptVs.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung).Wert = Convert.ToDecimal(_erfassungInfo.WertZahl());
                                }
                            }

                        }
                    }
                    break;

                case "Laufzeit":
                    {
                        var tProdukt = _lebenProdukt.GetHauptVersicherung();

                        if (tProdukt != null)
                        {
                            // The term is written only when a main insurance exists. It goes to
                            // both the product's Dauer and the main insurance's Dauer, each
                            // created if missing, so both stay equal. The display reads the main
                            // insurance value.
                            if (_lebenProdukt.Dauer == null)
                            {
                                _lebenProdukt.Dauer = new BT_Dauer
                                    {
                                        LaufzeitJahre = Convert.ToInt32(_erfassungInfo.WertZahl())
                                    };
                            }
                            else
                            {
                                _lebenProdukt.Dauer.LaufzeitJahre = Convert.ToInt32(_erfassungInfo.WertZahl());
                            }

                            if (tProdukt.Dauer == null)
                            {
                                tProdukt.Dauer = new BT_Dauer
                                {
                                    LaufzeitJahre = Convert.ToInt32(_erfassungInfo.WertZahl())
                                };
                            }
                            else
                            {
                                tProdukt.Dauer.LaufzeitJahre = Convert.ToInt32(_erfassungInfo.WertZahl());
                            }
                        }

                        break;
                    }
                default:
                    base.setWertInVersicherungsschutz(_erfassungInfo, ref _lebenProdukt);
                    break;
            }
        }

        /// <summary>
        /// Liefert den Text der Bildschirmausgabe
        /// </summary>
        /// <returns>string der Darstellung</returns>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            // Berechne den Zins
            BerechneZins();

            // The interest is calculated first. Without a product or a main insurance, an empty
            // list is returned and nothing else is shown.
            var tAusgabeListe = new List<BT_AusgabeObjekt>();

            var tLebenProdukt = LebenProdukt;
            BT_Elementarprodukt tLebensVs = null;

            if (tLebenProdukt != null)
            {
                tLebensVs = tLebenProdukt.GetHauptVersicherung();
            }

            if (tLebensVs == null)
            {
                return tAusgabeListe;
            }

            // The heading depends on the insurance type and on the Berufsstand (see
            // UeberschriftBeamtenRechner).
            var ueberschrift = this.UeberschriftBeamtenRechner(tLebenProdukt);
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander(ueberschrift, null));
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            //Tarif
            string tTarif = GetTarifBezeichnungFuerBildschirmausgabeMitStufe(tLebenProdukt);
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.Tarif, tTarif));

            //Beginn
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(Resources.Vertragsbeginn, string.Format("{0:dd.MM.yyyy}", tLebensVs.Beginn_DateTime),false,false,HorizontaleAusrichtung.Rechtsbuendig,HorizontaleAusrichtung.Linksbuendig));

            //Ende
            if (tLebensVs.Beginn_DateTime.HasValue && tLebensVs.Dauer.LaufzeitJahre.HasValue)
            {
                // The end date is the start plus the term in whole years. For example, a start on
                // 01.03. with 15 years ends on 01.03. fifteen years later. The end and the
                // duration are shown only when both values exist.
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(Resources.Vertragsende, string.Format("{0:dd.MM.yyyy}", tLebensVs.Beginn_DateTime.Value.AddYears(tLebensVs.Dauer.LaufzeitJahre.Value)), false, false, HorizontaleAusrichtung.Rechtsbuendig, HorizontaleAusrichtung.Linksbuendig));
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(Resources.Vertragsdauer, string.Format("{0} Jahre", tLebensVs.Dauer.LaufzeitJahre.Value), false, false, HorizontaleAusrichtung.Rechtsbuendig, HorizontaleAusrichtung.Linksbuendig));
            }

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Users without the restricted right also see the guaranteed lump sum and the
            // projected lump sum of an endowment insurance.
            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                //Kapitalabfindung garantiert bei RENTE und KAPITALBILDENDE
                if (tLebensVs is BT_KapitalbildendeVersicherung)
                {
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.KapitalabfindungGarantiertEuro, tLebensVs.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme)));
                    var tLaufzeit = tLebensVs.DauerInJahren();
                    
                    if (tLaufzeit != null)
                    {
                        var tKapIpO = GesamteKapitalabfindungMitBwr(tLebenProdukt, null, tLaufzeit.Value);
                        tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(Resources.KapitalabfindungKompBWR, tKapIpO, true));
                    }
                }
            }
            // For a pension insurance, the guaranteed and the projected lump sum are shown to
            // every user, provided the term is set.
            if (tLebensVs is BT_Rente)
            {
                if (tLebensVs.Dauer.LaufzeitJahre != null)
                {
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.KapitalabfindungGarantiertEuro, GarantierteKapitalabfindung(tLebenProdukt, tLebensVs.Dauer.LaufzeitJahre.Value), true));
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(Resources.KapitalabfindungIPO, GesamteKapitalabfindungMitBwr(tLebenProdukt, null, tLebensVs.Dauer.LaufzeitJahre.Value), true));
                }
            }

            if (AktuellerBenutzer == null || !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                // The profit participation row is shown only to users without the restricted
                // right.
                var keyUeberschuss = BT_UeberschussInfo.Create(tLebensVs); 
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(Resources.Ueberschussverwendung, keyUeberschuss.Text));
            }

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // tLeistungBeiTod
            string tLeistungBeiTod = GarantierteTodesfallleistungAusVsol(tLebensVs);
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.LeistungBeiTodGarantiert, tLeistungBeiTod));

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Brutto-Beitrag
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.BruttoBeitrag, BeitragBruttoGemaessZahlweise(tLebenProdukt)));

            // Gesamtkosten monatlich
            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.Zinsen, tLebensVs.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06).Betrag));

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The monthly total is the product's monthly gross contribution plus the contribution
            // of the main insurance shown as Zinsen. For example, 166.13 plus 133.75 gives 299.88.
            // If either part is null, the nullable sum is null.
            var tGesamtkosten = tLebenProdukt.Beitrag.SingleOrDefault(_beitrag => _beitrag.Zahlungsweise == BT_ST_Zahlungsweise.Monatlich_8
                                                                   && _beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).Betrag;

            var tFond = tLebensVs.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.BeiFondsgebundenenDerDer_06).Betrag;

            decimal? tGesamtkostenTemp = tGesamtkosten + tFond;

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett(Resources.GesamtkostenMonatlich, tGesamtkostenTemp));

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            
            // Restricted users get a contact footnote instead of the effective annual rate. The
            // other users see the rate from the Ratenzahlung condition in percent, which First
            // expects to exist at this point.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch(string.Empty, Resources.AnsprechpartnerPreisinformationen));
            }
            else
            {
                var tSummeEffektiverJahreszins = (decimal)tLebensVs.Kondition.Where(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung && _kon.Werteinheit == BT_ST_Werteinheit.Prozent_10).First().Wert;
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1FettEinheit(Resources.EffektiverJahreszins, tSummeEffektiverJahreszins, "%", 2));
            }

            tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
            {
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch("*)", Resources.FussnoteEffektiverJahreszinsPreisinformationen));
                tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
            // Users without the restricted right get the intermediary expander. Restricted users
            // get the fixed price-information expander and, if a contact was requested, the texts
            // for a non-binding offer.
            if (AktuellerBenutzer == null || AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt) == false)
            {
                ExpanderVermittlerInfo(TAA, tAusgabeListe);
            }
            else
            {

                ExpanderInfoEffektiverZins(tAusgabeListe);

                // Sende Button zeigen
                if (KontaktGewuenscht == true)
                {
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Resources.UnverbindlichesAngebot));
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Resources.BetreffsPersonenbezogenerDaten));
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Resources.AngabenFuerAngebotserstellungErforderlich));
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    tAusgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(Resources.AngabenFuerAngebotserstellungErforderlich2));
                }
            }

            return tAusgabeListe;
        }

        /// <summary>
        /// Generierung der Überschrift für Rechner
        /// </summary>
        /// <param name="_lebenProdukt">Bipro-Produkt</param>
        /// <returns>Überschrift als String</returns>
        private string UeberschriftBeamtenRechner(BT_Produkt _lebenProdukt)
        {
            // The heading is an empty string when the main insurance is neither a pension nor an
            // endowment insurance.
            var tTitle = string.Empty;
            var tPerson = KundeAlsPerson;
            var tHauptVs = _lebenProdukt.GetHauptVersicherung();

            if (tHauptVs is BT_Rente)
            {
                if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Akademiker_59.Wert.ToString())
                {
                    tTitle = "Rentenversicherung zum Akademikerdarlehen";
                }
                else
                {
                    tTitle = "Rentenversicherung zum Beamtendarlehen";
                }
            }
            else if (tHauptVs is BT_KapitalbildendeVersicherung)
            {
                // The attribute set when another person is co-insured selects the two-lives
                // wording. Academics get the academic-loan variant in each branch.
                if (tHauptVs.Produktattribut.Contains(BT_ST_Produktattribut.Mehrfacher100ErProzentigerVersicherungsschutz))
                {
                    if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Akademiker_59.Wert.ToString())
                    {
                        tTitle = "Kapitalversicherung auf 2 verbundene Leben zum Akademikerdarlehen";
                    }
                    else
                    {
                        tTitle = "Kapitalversicherung auf 2 verbundene Leben zum Beamtendarlehen";
                    }
                }
                else
                {
                    if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Akademiker_59.Wert.ToString())
                    {
                        tTitle = "Kapitalversicherung auf 1 Leben zum Akademikerdarlehen";
                    }
                    else
                    {
                        tTitle = "Kapitalversicherung auf 1 Leben zum Beamtendarlehen";
                    }
                }
            }

            return tTitle;
        }

        /// <summary>
        /// erweiterte Bildschirmausgabe
        /// </summary>
        public void ExpanderInfoEffektiverZins(List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            // Builds a collapsed expander with fixed literal texts and appends it to the given
            // list. The loan range and the terms stated here repeat the limits of
            // GetErfassungsfelderProdukt and must be kept in step with them by hand.
            var detailAusgabe = new BT_ExpanderObjekt
            {
                ExpanderZu = true,
                AnzeigeText = "Informationen"
            };

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Angaben gemäß § 6 a PAngV:"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Kreditkonditionen sind bonitätsabhängig."));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Mindestangaben:"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Nettodarlehensbeträge: 10.000 - 60.000 EUR"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Sollzins gebunden p.a.: 4,19 % - 8.68 %"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Effektivzins p.a.*"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Laufzeit: 12, 15 und 20 Jahre"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bearbeitungsgebühr: 0,00 %"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Repräsentatives Beispiel:"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Nettodarlehesbetrag: 30.000 EUR"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Laufzeit: 15 Jahre"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Eintrittsalter Kunde: 30 Jahre"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Sollzins p.a.: 5,35 %"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Effektivzins p.a.: 6,26 %"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Auszahlung: 100 %"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Bearbeitungsgebühr: 0,00 %"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Zinsbelastung p.M.: 133,75 EUR"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Beitrag Rentenversicherung: p.M.: 166,13 EUR"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Gewinnbeteiligung Rentenversicherung: 6.141 EUR**"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Ablaufleistung Rentenversicherung: 36.141 EUR"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Gesamtaufwand p.M.: 299,88 EUR"));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch(string.Empty, "Stand: 01.01.2014 - Berechnung der Gewinnbeteiligung erfolgte bei Annahme des Zinssatzes vom Jahr 2013"));

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch("*)", "In der Berechnung des effektiven Jahreszinses fließen die Kosten der Versicherung ein, die in Abhängigkeit von Alter und persönlichem Risikoprofil der versicherten Person (= Darlehensnehmer) variieren. Insofern stellt der effektive Jahreszins eine individuelle Größe dar, die erst unter Berücksichtigung der persönlichen Angaben des Antragstellers exakt ermittelt werden kann."));
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            detailAusgabe.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.FussnoteMitUmbruch("**)", "Die Gewinnbeteiligung ist eine voraussichtliche Berechnung und kann nicht garantiert werden."));
            _kurzAusgabe.Add(detailAusgabe);
        }
        #endregion

        #region AktionenVorRechnung
        /// <summary>
        /// Aktionen vor der Rechnung.
        /// </summary>
        public override void AktionenVorRechnung()
        {
            // The value 15 is used twice below: as the service-year limit for public-sector
            // employees, and as the factor for the net income in the loan-amount check.
            var tMinMonatsBrutto = 15;

            var tLeben = LebenProdukt.GetHauptVersicherung();

            if (tLeben != null)
            {
                // Existing contributions of the main insurance are removed, so the calculation
                // starts without results from an earlier run.
                if (tLeben.Beitrag.Any())
                {
                    tLeben.Beitrag.Clear();
                }

                var tPerson = KundeAlsPerson;

                if (tPerson != null)
                {
                    // Berufsstand.
                    if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DarlehensrechnerEingeschraenkt))
                    {
                        // The rate table applies only to restricted users. Public-sector employees
                        // with fewer than 15 service years, or without an employment start (which
                        // counts as 0), get 4.69, 4.89 or 5.09 for terms of 12, 15 or 20 years.
                        if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23.Wert.ToString())
                        {
                            int tDienstzeit = 0;

                            if (tPerson.Berufstaetigkeit != null && tPerson.Berufstaetigkeit.BerufSeit_DateTime.HasValue)
                            {
                                tDienstzeit = tPerson.Berufstaetigkeit.BerufSeit_DateTime.Value.Lebensalter(GetNaechsterMonatserster(tLeben));
                            }

                            if (tDienstzeit < tMinMonatsBrutto)
                            {
                                if (tLeben.Dauer != null)
                                {
                                    if (tLeben.Dauer.LaufzeitJahre == 12)
                                    {
                                        tLeben.Hochrechnungszins = 4.69m;
                                    }

                                    if (tLeben.Dauer.LaufzeitJahre == 15)
                                    {
                                        tLeben.Hochrechnungszins = 4.89m;
                                    }

                                    if (tLeben.Dauer.LaufzeitJahre == 20)
                                    {
                                        tLeben.Hochrechnungszins = 5.09m;
                                    }
                                }
                            }
                            else
                            {
                                // With 15 or more years, the same seven states as in the warning
                                // of GetErfassungsfeldKunde keep the higher rates. All other
                                // states get 4.19, 4.39 or 4.59. A null state counts as not
                                // listed.
                                var tBundesland = tPerson.GetBundesland();

                                // Öffentlicher Dienst und bereits 15 Jahre aktiv - Sonderzins
                                if (tBundesland == BT_ST_Bundesland.Bayern_BY ||
                                   tBundesland == BT_ST_Bundesland.BerlinVorBezirksreform ||
                                   tBundesland == BT_ST_Bundesland.Bremen_BR ||
                                   tBundesland == BT_ST_Bundesland.Hamburg_HBG ||
                                   tBundesland == BT_ST_Bundesland.MecklenburgVorpommern_MV ||
                                   tBundesland == BT_ST_Bundesland.Niedersachsen_NDS ||
                                   tBundesland == BT_ST_Bundesland.SchleswigHolstein_SH)
                                {
                                    if (tLeben.Dauer != null)
                                    {
                                        if (tLeben.Dauer.LaufzeitJahre == 12)
                                        {
                                            tLeben.Hochrechnungszins = 4.69m;
                                        }

                                        if (tLeben.Dauer.LaufzeitJahre == 15)
                                        {
                                            tLeben.Hochrechnungszins = 4.89m;
                                        }

                                        if (tLeben.Dauer.LaufzeitJahre == 20)
                                        {
                                            tLeben.Hochrechnungszins = 5.09m;
                                        }
                                    }
                                }
                                else
                                {
                                    if (tLeben.Dauer != null)
                                    {
                                        if (tLeben.Dauer.LaufzeitJahre == 12)
                                        {
                                            tLeben.Hochrechnungszins = 4.19m;
                                        }

                                        if (tLeben.Dauer.LaufzeitJahre == 15)
                                        {
                                            tLeben.Hochrechnungszins = 4.39m;
                                        }

                                        if (tLeben.Dauer.LaufzeitJahre == 20)
                                        {
                                            tLeben.Hochrechnungszins = 4.59m;
                                        }
                                    }
                                }
                            }
                        }
                        else if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufBasis.Beamter_03.Wert.ToString())
                        {
                            // Beamte get the lower rates. Any other Berufsstand falls into the
                            // last branch with the higher rates. A term other than 12, 15 or 20
                            // leaves Hochrechnungszins unchanged.
                            if (tLeben.Dauer != null)
                            {
                                if (tLeben.Dauer.LaufzeitJahre == 12)
                                {
                                    tLeben.Hochrechnungszins = 4.19m;
                                }

                                if (tLeben.Dauer.LaufzeitJahre == 15)
                                {
                                    tLeben.Hochrechnungszins = 4.39m;
                                }

                                if (tLeben.Dauer.LaufzeitJahre == 20)
                                {
                                    tLeben.Hochrechnungszins = 4.59m;
                                }
                            }
                        }
                        else
                        {
                            if (tLeben.Dauer != null)
                            {
                                if (tLeben.Dauer.LaufzeitJahre == 12)
                                {
                                    tLeben.Hochrechnungszins = 4.69m;
                                }

                                if (tLeben.Dauer.LaufzeitJahre == 15)
                                {
                                    tLeben.Hochrechnungszins = 4.89m;
                                }

                                if (tLeben.Dauer.LaufzeitJahre == 20)
                                {
                                    tLeben.Hochrechnungszins = 5.09m;
                                }
                            }
                        }
                    }

                    // Zeitsoldat.
                    if (tPerson.GetBerufsstand() == BT_EnumStellungImBerufErweitert.Zeitsoldat_58.Wert.ToString() && tPerson.Berufstaetigkeit != null && tPerson.Berufstaetigkeit.Besoldungsdaten != null)
                    {
                        // For soldiers, remaining service years and other times are added
                        // together, and more than 6 extra months count as one more year. For
                        // example, 10 years plus 1 year and 7 months gives 12, with no error; with
                        // 6 months it gives 11 and raises the error.
                        BT_Dauer tDienstzeit = tPerson.Berufstaetigkeit.Besoldungsdaten.Dienstzeit;
                        BT_Dauer tSonstigeZeiten = tPerson.Berufstaetigkeit.Besoldungsdaten.SonstigeZeiten;

                        if (tDienstzeit != null && tSonstigeZeiten != null)
                        {
                            int tSummeDienstjahre = Convert.ToInt32(tDienstzeit.LaufzeitJahre);
                            tSummeDienstjahre += Convert.ToInt32(tSonstigeZeiten.LaufzeitJahre);

                            if (tSonstigeZeiten.LaufzeitMonate > 6)
                            {
                                tSummeDienstjahre = tSummeDienstjahre + 1;
                            }

                            if (tSummeDienstjahre < 12)
                            {
                                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehler_Allgemein, Resources.FehlerDienstzeit));
                            }
                        }
                    }

                    // The end age is the age at the start plus the term. For example, 30 at the
                    // start with 15 years gives 45. It is not set when the age is 0 or when no
                    // term exists.
                    if (tPerson.Geburtsdatum_DateTime != null && tLeben.Beginn_DateTime != null)
                    {
                        var tAlterBeginn = tPerson.Geburtsdatum_DateTime.Value.Lebensalter(tLeben.Beginn_DateTime.Value);

                        if (tAlterBeginn > 0 && tLeben.Dauer != null)
                        {
                            tLeben.Endalter = tAlterBeginn + Convert.ToInt32(tLeben.Dauer.LaufzeitJahre);
                        }
                    }

                    // Nettofamilieneinkommen in Prüfung einbeziehen, damit das Ratenzeitraumintervall nicht überschritten wird
                    if (tPerson.Einkommen.Count > 0)
                    {
                        // Only the first income entry is used. For example, a loan of 30,000 with
                        // a net income of 1,800 exceeds 15 × 1,800 = 27,000 and adds the error.
                        // Without a positive income or a currency Ratenzahlung condition, the
                        // check is skipped.
                        decimal? tNettoeinkommen = tPerson.Einkommen.FirstOrDefault().Nettomonatseinkommen;

                        if (tNettoeinkommen > 0)
                        {
                            decimal? tRatenintervallwert = tLeben.Kondition.Any(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung
                               && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20) ? tLeben.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung
                               && _kon.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20).Wert : null;

                            if (tRatenintervallwert > 0 && tRatenintervallwert > tMinMonatsBrutto * tNettoeinkommen)
                            {
                                Meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehler_Allgemein, Resources.FehlerMinNettoeinkommen));
                            }
                        }
                    }
                }
            }

            // The base actions run last, after the rate and the end age are set and the messages
            // are collected.
            base.AktionenVorRechnung();
        }
        #endregion

        #region Biprobestücken

        /// <summary>
        /// Bestückt den Bipro-Block des Bipro-Services mit den notwendigen Informationen.
        /// </summary>
        /// <param name="_ausgewaehlterListeneintrag">Bei der Tarifauswahl den selektierten
        /// Listeneintrag übergeben</param>
        public void BiproBestuecken(string _ausgewaehlterListeneintrag)
        {
            // Values that are blank or not among the known tariff names are ignored, so the
            // existing product stays as it is.
            if (string.IsNullOrWhiteSpace(_ausgewaehlterListeneintrag))
            {
                return;
            }

            var tTarifbezeichnugen = BT_LebenBasis.Tarifbezeichnungen();

            if (!tTarifbezeichnugen.Contains(_ausgewaehlterListeneintrag))
            {
                return;
            }

            // Eingaben sichern
            var tAntrag = Antrag;
            // The current application, the first product and its first elementary product are kept
            // in local variables before anything is replaced. Their values (loan amount, sums,
            // term, rate) are read from these references after the elementary product list is
            // cleared.
            var tProdukt = VerkaufsProdukt.Produkt.OfType<BT_Produkt>().FirstOrDefault();
            var tElemProdukt = VerkaufsProdukt.Produkt.FirstOrDefault().Elementarprodukt.OfType<BT_Elementarprodukt>().FirstOrDefault();

            var tRechner = BT_LebenFactory.CreateBeamtenDarlehensRechner();
            // A freshly created calculator supplies a new application. Customer data is taken over
            // from the old application only when that one has a policyholder.
            Antrag = tRechner.Antrag;

            // Eingegebene Kundendaten übernehmen falls vorhanden
            var tVsPerson = tAntrag.GetVersicherungsnehmerAlsPerson();

            if (tVsPerson != null)
            {
                SetzeKundeAusGeschaeftsvorgang(tAntrag);
            }

            // Bezeichnung Tarif
            VerkaufsProdukt.Kurzbeschreibung = _ausgewaehlterListeneintrag;

            // BiPro-Attribute setzen.
            var tProduktattribute = BT_LebenBasis.GetProduktattribute(_ausgewaehlterListeneintrag);

            // Without product attributes for the chosen name, only the application and the short
            // description change; the main insurance is not rebuilt.
            if (tProduktattribute != null)
            {
                if (tProduktattribute.Gesellschaft != null)
                {                               
                    BT_GesellschaftInfo.FuelleBipro(tProduktattribute.Gesellschaft, LebenProdukt);
                }

                BT_Elementarprodukt tVs = null;

                // The attributes name the type of the new main insurance. A type other than
                // pension or endowment leaves tVs null and skips the rebuild.
                switch (tProduktattribute.Elementarprodukttyp)
                {
                    case "BT_Rente":
                        tVs = new BT_Rente
                        {
                            IstHauptversicherung = true
                        };
                        break;

                    case "BT_KapitalbildendeVersicherung":
                        tVs = new BT_KapitalbildendeVersicherung
                        {
                            IstHauptversicherung = true
                        };
                        break;
                }

                if (tVs != null)
                {
                    // The loan amount from the old Ratenzahlung condition is copied as a currency
                    // condition, whatever unit it had before.
                    var tCondition = tElemProdukt.Kondition.FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung);

                    if (tCondition != null)
                    {
                        tVs.Kondition.Add(new BT_Kondition { ArtID = BT_EnumKonditionBasis.Ratenzahlung, Wert = tCondition.Wert, Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 });          
                    }

                    tVs.WeiteresProduktAttribut.Add(BT_ST_WeiteresProduktAttribut.MitgliedVorEinemStichtagBeschaeftigt);

                    if (tVs is BT_Rente)
                    {
                        // Switching to a pension converts an existing sum insured into a
                        // guaranteed maturity benefit. This happens only when both the Vorgabe and
                        // the benefit for a sum insured exist; it then also sets tariff level 100,
                        // a guarantee period of 4 and an Abrufphase of 0.
                        var tVorgabeBerechnung = tProdukt.VorgabeBerechnung.FirstOrDefault(_ber => _ber.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme);
                        var tVsol = tElemProdukt.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

                        if (tVorgabeBerechnung != null && tVsol != null)
                        {
                            BT_Rente rva = (BT_Rente)tVs;
                            
                            tVs.Tarifstufe = 100;
                            rva.SetRentengarantiezeit(4);
                            rva.SetAbrufphase(0);
                            rva.Ablaufmanagement = false;

                            // The new Vorgabe reuses the old reference, so the benefit's ObjektID
                            // and the Vorgabe still point at each other. The benefit value is the
                            // loan amount if positive, otherwise the old sum.
                            TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_Produkt>().Last().VorgabeBerechnung.Add(
                                new BT_VorgabeBerechnung
                                {
                                    ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung,
                                    ReferenzAufObjektID = tVorgabeBerechnung.ReferenzAufObjektID,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.Rente
                                });

                            tVs.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                            {
                                ObjektID = tVsol.ObjektID,
                                Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung,
                                Wert = tCondition != null && tCondition.Wert > 0 ? tCondition.Wert : tVsol.Wert
                            });

                            // Entferne die Gesamtleistung
                            tElemProdukt.VersicherungssummeOderLeistung.RemoveAll(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                        }
                    }
                    else if (tVs is BT_KapitalbildendeVersicherung)
                    {
                        // Switching to an endowment converts a guaranteed maturity benefit back
                        // into a sum insured. If that pair is missing, an existing sum-insured
                        // pair is carried over with its old value.
                        var tVorgabeBerechnung = tProdukt.VorgabeBerechnung.FirstOrDefault(_ber => _ber.ArtID == BT_EnumVorgabeBerechnungBasis.GarantierteAblaufleistung);
                        var tVsol = tElemProdukt.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung);

                        if (tVorgabeBerechnung != null && tVsol != null)
                        {
                            TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_Produkt>().Last().VorgabeBerechnung.Add(
                                new BT_VorgabeBerechnung
                                {
                                    ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
                                    ReferenzAufObjektID = tVorgabeBerechnung.ReferenzAufObjektID,
                                    Kontext = BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung
                                });

                            tVs.VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                            {
                                ObjektID = tVsol.ObjektID,
                                Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                                ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                                Wert = tCondition != null && tCondition.Wert > 0 ? tCondition.Wert : tVsol.Wert
                            });
                        }
                        else
                        {
                            tVorgabeBerechnung = tProdukt.VorgabeBerechnung.FirstOrDefault(_ber => _ber.ArtID == BT_EnumVorgabeBerechnungBasis.Versicherungssumme);
                            tVsol = tElemProdukt.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);

                            if (tVorgabeBerechnung != null && tVsol != null)
                            {
                                TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_Produkt>().Last().VorgabeBerechnung.Add(
                                    new BT_VorgabeBerechnung
                                    {
                                        ArtID = BT_EnumVorgabeBerechnungBasis.Versicherungssumme,
                                        ReferenzAufObjektID = tVorgabeBerechnung.ReferenzAufObjektID,
                                        Kontext = BT_EnumVorgabeBerechnungKontextBasis.KapitalbildendeVersicherung
                                    });

                                ((BT_KapitalbildendeVersicherung)tVs).VersicherungssummeOderLeistung.Add(new BT_VersicherungssummeOderLeistung
                                {
                                    ObjektID = tVsol.ObjektID,
                                    Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6,
                                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme,
                                    Wert = tVsol.Wert
                                });
                            }
                        }
                    }

                    // The term is taken over as the same object, and the rate only when it is
                    // positive. A missing rate leaves Hochrechnungszins to AktionenVorRechnung or
                    // to the user input.
                    if (tElemProdukt.Dauer != null)
                    {
                        tVs.Dauer = tElemProdukt.Dauer;
                    }

                    if (tElemProdukt.Hochrechnungszins != null && tElemProdukt.Hochrechnungszins > 0)
                    {
                        tVs.Hochrechnungszins = tElemProdukt.Hochrechnungszins;
                    }

                    // Surplus handling is fixed for both types. After that, all elementary
                    // products of the last product in the last sales product are removed and
                    // replaced by the new main insurance.
                    tVs.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
                    tVs.UeberschussverwendungNachLeistung = BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15;
                    
                    // Altes Produkt entfernen.
                    this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_Produkt>().Last().Elementarprodukt.Clear();

                    // Neues befüllte Produkt hinzufügen.
                    this.TAA.Verkaufsprodukt.Last().Produkt.OfType<BT_Produkt>().Last().Elementarprodukt.Add(tVs);

                    // Co-insurance is restored when the old main insurance had a co-insured person
                    // and the attribute for a multiple 100 percent cover.
                    if (tElemProdukt.MitversichertePerson != null && tElemProdukt.Produktattribut.Contains(
                        BT_ST_Produktattribut.Mehrfacher100ErProzentigerVersicherungsschutz))
                    {
                        SetWeiterePersonMitversichern(TAA.Verkaufsprodukt.FirstOrDefault().Produkt.OfType<BT_Produkt>().FirstOrDefault(), true);
                    }

                    // The product group and the attribute lists from the tariff definition are
                    // added to the new main insurance.
                    var tProduktgruppe = tProduktattribute.Produktgruppe;

                    if (tProduktgruppe != null)
                    {
                        tVs.SetProduktgruppe(tProduktgruppe);
                    }

                    tVs.Produktattribut.AddRange(tProduktattribute.ListeProduktattribute);
                    tVs.WeiteresProduktAttribut.AddRange(tProduktattribute.ListeWeitereProduktattribute);

                    var tPerson = KundeAlsPerson;

                    // If no customer exists, a new person is created and added. The person becomes
                    // both the insured person and the policyholder.
                    if (tPerson == null)
                    {
                        tPerson = TAA.NeuePersonErstellenUndHinzufuegen();
                    }

                    tVs.SetVersichertePerson(tPerson);
                    TAA.SetVersicherungsNehmer(tPerson);

                    var tProdukt1 = TAA.GetErstesLebenProdukt();
                    // The payment method from the attributes is applied only when it converts to a
                    // non-null value. The tariff generation is then set on the last sales product.
                    var tZahlweise = BT_EnumToString.Zahlweise(tProduktattribute.Zahlweise);

                    if (tZahlweise != null)
                    {                        
                        BT_ZahlweiseInfo.FuelleBipro(tZahlweise.ToString(), ref tProdukt1, TAA.Verkaufsprodukt.Last());
                    }

                    // Tarifgeneration
                    TAA.Verkaufsprodukt.Last().SetTarifgeneration(AktuelleTarifgeneration);
                }
            }
        }
        #endregion

        #region Ausgabeobjekte als Dokument

        /// <summary>
        /// Die Erfassungsfeld-Informationen werden für die Erstellung des Druckauftrags aufbereitet.
        /// <param name="_zielPdf">Ziel-Dateiname, wird bei lokaler Konfiguration verwendet.</param>
        /// <param name="_tabSchluessel"></param>
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<BT_ErfassungsfeldInfo> ErzeugeDruckausgabe(string _zielPdf, string _tabSchluessel = null)
        {
            // Earlier document requests and files are cleared on every call, so each print starts
            // from an empty request list.
            Daten.Dokumentanforderung.Clear();
            Daten.Datei.Clear();

            if (_tabSchluessel == "Rechner")
            {
                // For the Rechner tab, the requests are rebuilt around the calculator offer page,
                // and the base method is called with no tab key. Other tabs pass their key through
                // unchanged.
                BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(LebenProdukt,
                                                                  TAA, BT_SeitenAuswahlInfo.AngebotDarlehensRechner.Schluessel, true);

                return base.ErzeugeDruckausgabe(_zielPdf, null);
            }

            return base.ErzeugeDruckausgabe(_zielPdf, _tabSchluessel);
        }
        #endregion

        #region DatenSenden

        /// <summary>
        /// Für die Mail "Beamtendarlehen Informationen senden"
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> BeamtendarlehenDatenSenden()
        {
            // Returns null if the product, the main insurance or the customer is missing.
            // Otherwise it returns label–value pairs, where empty values mark section headings.
            var tBiproProdukt = LebenProdukt;

            if (tBiproProdukt == null)
            {
                return null;
            }

            var tHauptVs = tBiproProdukt.GetHauptVersicherung();

            if (tHauptVs == null)
            {
                return null;
            }

            var tPerson = KundeAlsPerson;

            if (tPerson == null)
            {
                return null;
            }

            var tResult = new Dictionary<string, string>();

            // The first heading contains today's date in the format dd.MM.yyyy.
            tResult.Add(string.Format("Angebotsanfrage: Angebote speziell für den Öffentlichen Dienst erstellt auf EVRADOR.EXAMPLE am {0}", DateTime.Today.ToString("dd.MM.yyyy")), string.Empty);

            tResult.Add("Versicherungen", string.Empty);
            tResult.Add("Darlehen", string.Empty);
            tResult.Add("Beamtendarlehen", "ja");

            // The loan amount is taken from the first Ratenzahlung condition regardless of its
            // unit. It is only added when the main insurance has conditions.
            if (tHauptVs.Kondition.Count > 0)
            {
                tResult.Add("Darlehenssumme in EUR", tHauptVs.Kondition
                            .FirstOrDefault(_kon => _kon.ArtID == BT_EnumKonditionBasis.Ratenzahlung).Wert.ToString());
            }

            var tLaufzeit = tHauptVs.DauerInJahren();

            if (tLaufzeit != null)
            {
                tResult.Add("Laufzeit des Darlehens", string.Format("{0} Jahre", tLaufzeit.ToString()));
            }

            tResult.Add("Möchten Sie uns etwas mitteilen", Antrag.BesondereVereinbarungText);
            

            // Persönliche Daten.
            tResult.Add("Persönliche Daten", string.Empty);

            // Both contact entries use the same key. Because the setters keep at most one of the
            // two flags true, at most one of them is added; adding the same key twice would make
            // Dictionary.Add throw.
            if (KontaktUeberEmail)
            {
                tResult.Add("Bevorzugte Art der Kontaktaufnahme", "E-Mail");
            }

            if (KontaktUeberTelefon)
            {
                tResult.Add("Bevorzugte Art der Kontaktaufnahme", "Telefon");
            }

            // Any salutation other than Herr_1 is written as Frau. No line is written when the
            // salutation is null.
            if (tPerson.Anrede != null)
            {
                tResult.Add("Anrede",
                    tPerson.Anrede == BT_ST_Anredeschluessel.Herr_1 ? "Herr" :
                    "Frau");
            }

            tResult.Add("Vorname", tPerson.Vorname);
            tResult.Add("Nachname", tPerson.Name);

            // The first address supplies street, number, postcode and town.
            if (tPerson.Anschrift.Count > 0)
            {
                tResult.Add("Straße", tPerson.Anschrift.FirstOrDefault().Strasse);
                tResult.Add("Nr.", tPerson.Anschrift.FirstOrDefault().Hausnummer);
                tResult.Add("PLZ", tPerson.Anschrift.FirstOrDefault().Postleitzahl);
                tResult.Add("Ort", tPerson.Anschrift.FirstOrDefault().Ort);
            }

            // E-mail, telephone and fax are taken from the first communication entry of the
            // business type for each. Missing types are left out.
            if (tPerson.Kommunikationsverbindung.Count > 0)
            {
                if (tPerson.Kommunikationsverbindung.Any(_kom => _kom.ArtID == BT_ST_Kommunikationstyp.EMailGeschaeftlich_52))
                {
                    tResult.Add("E-Mail",
                        tPerson.Kommunikationsverbindung.FirstOrDefault(
                            _kom => _kom.ArtID == BT_ST_Kommunikationstyp.EMailGeschaeftlich_52).Kommunikationsadresse);
                }

                if (tPerson.Kommunikationsverbindung.Any(_kom => _kom.ArtID == BT_ST_Kommunikationstyp.TelefonGeschaeftlich))
                {
                    tResult.Add("Telefon",
                                tPerson.Kommunikationsverbindung.FirstOrDefault(
                                    _kom => _kom.ArtID == BT_ST_Kommunikationstyp.TelefonGeschaeftlich).Kommunikationsadresse);
                }

                if (tPerson.Kommunikationsverbindung.Any(_kom => _kom.ArtID == BT_ST_Kommunikationstyp.TelefaxGeschaeftlich_42))
                {
                    tResult.Add("Fax",
                                tPerson.Kommunikationsverbindung.FirstOrDefault(
                                    _kom => _kom.ArtID == BT_ST_Kommunikationstyp.TelefaxGeschaeftlich_42).Kommunikationsadresse);
                }
            }

            // The birth date uses Geburtsdatum_Datum, the value the label describes as TT.MM.JJJJ.
            tResult.Add("Geburtsdatum (TT.MM.JJJJ)", tPerson.Geburtsdatum_Datum);

            if (tPerson.Berufstaetigkeit != null)
            {
                tResult.Add("Ich bin tätig als", tPerson.Berufstaetigkeit.Beruf);
                tResult.Add("Dienstbezeichung, Dienststelle", BT_EnumToString.StellungImBeruf_NachBipro(tPerson.Berufstaetigkeit.StellungImBeruf));
            }

            if (tPerson.Familienstand != null)
            {
                tResult.Add("Familienstand", BT_EnumToString.Familienstand(tPerson.Familienstand, false));
            }

            if (tPerson.Haushalt != null)
            {
                tResult.Add("Haben Sie Kinder", tPerson.Haushalt.AnzahlKinder > 0 ? "ja" : "nein");
            }

            // The children's ages appear only when setWertPerson has stored a non-empty text.
            if (TechnischeDaten.HatEintragMitSchluessel("AlterKinder"))
            {
                tResult.Add("Alter der Kinder", TechnischeDaten.GetWertZuSchluessel("AlterKinder"));
            }
                        
            tResult.Add("Sind Sie bereits Kunde der EVRIDEX?", tPerson.BereitsKunde == true ? "ja" : "nein");

            tResult.Add("Einwilligung", string.Empty);
            // The consent is answered ja only when the application status is JA. Any other or null
            // status gives nein.
            tResult.Add("Einwilligungserklärung zum Datenschutz Ich bin damit einverstanden, dass meine personenbezogenen Daten im Sinne des Bundesdatenschutzgesetzes ausschließlich zur Bearbeitung und Beantwortung meiner Anfrage erhoben, verarbeitet und genutzt werden", Antrag.DatenschutzerklaerungKenntnisnahme == BT_ST_DatenschutzerklaerungKenntnisnahme.JA ? "ja" : "nein");

            return tResult;
        }
        #endregion
    }
}
