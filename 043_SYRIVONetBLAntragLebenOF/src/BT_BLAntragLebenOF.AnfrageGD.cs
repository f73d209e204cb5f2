/*
 * Builds the entry-field trees (BT_ErfassungsfeldInfo) for three sections of a life-insurance
 * application: a protocol section, a request to the head office with document upload, and a
 * standing allowance application for the customer of a base pension. Each list builder starts from
 * an empty list and either adds one top-level group with nested children and button rows, or
 * returns the list empty when the stored application check does not allow the section. Visibility
 * and editability that must follow user input are not fixed here but attached as
 * BT_BedingungGenerator rules through BT_DMSchnittstelleErweiterungen.AddBedingung. Those rules
 * address fields by dotted key paths, so they depend on the Schluessel values assigned in the same
 * method. Initial flags such as Unsichtbar or NurAnzeige are set from the current data so that the
 * first display matches the state the rules produce.
 */
namespace SYRIVO.Net.BL.AntragLebenOF
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using SYRIVO.Net.BL.AntragLeben;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.LebenBasis.Properties;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;

    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Das Erfassungsfeldobjektprotokoll.
        /// </summary>
        /// <returns>Das Erfassungsfeldobjektprotokoll.</returns>
        public List<BT_ErfassungsfeldInfo> GetErfassungsfelderProtokoll()
        {
            var erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();
            // Only the first BT_Antragspruefung in ZusaetzlicheAntragsdaten is consulted, and
            // further entries are ignored. Daten is cast with as and dereferenced at once, so it
            // must be a BT_Antrag here.
            var antragspruefungen = (Daten as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
            // The protocol section appears only once the first check has a result; with no check
            // or a null Pruefergebnis the returned list stays empty.
            if (antragspruefungen.Count() > 0
                && antragspruefungen.FirstOrDefault().Pruefergebnis != null)
            {
                var grundgruppeProtokoll = BT_ErfassungsfeldFabrik.InfoOberpunkt("Protokoll", "Protokoll erstellen");
                grundgruppeProtokoll.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
                grundgruppeProtokoll.Uid = "Protokoll";
                erfassungsfeldInfos.Add(grundgruppeProtokoll);
                var erfErkenntnisse = BT_ErfassungsfeldFabrik.InfoOberpunkt("TextProtokoll", "Es wird ein Protokoll von Eingabedaten und Prüfergebnis erstellt.");
                grundgruppeProtokoll.Add(erfErkenntnisse);

                // The button row is built by hand with Typ ButtonZeile and hung under the protocol
                // group, so the returned list holds only the single top-level group.
                var ueberschriftsgruppe = new BT_ErfassungsfeldInfo { Schluessel = "GruppeButtonZeileProtokoll", AnzeigeText = "ButtonZeile", Typ = BT_Typ.ButtonZeile };
                ueberschriftsgruppe.AddTo(grundgruppeProtokoll);
                var buttonPdfAnzeigen = new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonDrucken",
                    AnzeigeText = "PDF anzeigen",
                    Typ = BT_Typ.Button,
                    PflichtFeld = false,
                    Uid = "Drucken",
                    Wert = false
                };
                buttonPdfAnzeigen.AddKennzeichen(BT_Kennzeichen.PdfButton);
                ueberschriftsgruppe.Add(buttonPdfAnzeigen);
            }

            return erfassungsfeldInfos;
        }

        /// <summary>
        /// Die GetErfassungsfelderAnfrageGD-Funktion.
        /// </summary>
        /// <returns>Das Erfassungsinformationen für die Anfrage beim Rückversicherer</returns>
        private List<BT_ErfassungsfeldInfo> GetErfassungsfelderAnfrageGD()
        {
            BT_BedingungGenerator generator;
            var erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();
            var antragspruefungen = (Daten as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>();
            // Continues only when the first check exists, has a result, and its ArtID is Normal or
            // RisikopruefungerforderlichMitRuecksprache; a result with any other ArtID yields an
            // empty list and no head-office section.
            if (!antragspruefungen.Any()
                || (antragspruefungen.Count() > 0
                    && (antragspruefungen.FirstOrDefault().Pruefergebnis == null
                        || (antragspruefungen.FirstOrDefault().Pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.Normal
                            && antragspruefungen.FirstOrDefault().Pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.RisikopruefungerforderlichMitRuecksprache))))
            {
                return erfassungsfeldInfos;
            }

            var grundgruppeVorabanfrageGD = BT_ErfassungsfeldFabrik.InfoOberpunkt("AnfrageGD", "Anfrage Generaldirektion");
            grundgruppeVorabanfrageGD.AddKennzeichen(BT_Kennzeichen.Pflichtfeld);
            erfassungsfeldInfos.Add(grundgruppeVorabanfrageGD);
            var erfErkenntnisseGD = BT_ErfassungsfeldFabrik.InfoOberpunkt("TextAnfrageGD", Resources.HinweisVorabanfrageAnfrageGD);
            grundgruppeVorabanfrageGD.Add(erfErkenntnisseGD);

            // The blue consent hint starts hidden when consent to temporary file storage is stored
            // as true; a null or false value leaves it shown.
            var hinweisUnterlagsEinwilligung = new BT_ErfassungsfeldInfo { Schluessel = "HinweisUnterlagenseinwilligung", AnzeigeText = "Bitte willigen Sie in die vorübergehende Dateispeicherung ein.", Typ = BT_Typ.BlauerHinweis, Kennzeichen = BT_Kennzeichen.NachfrageErforderlich };
            if (Antrag.EinwilligungSpeicherungDateiupload == true)
            {
                hinweisUnterlagsEinwilligung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
            }

            grundgruppeVorabanfrageGD.Add(hinweisUnterlagsEinwilligung);

            // The consent checkbox reads and writes Antrag through GetWertAntragObj and
            // SetWertAntragObj and defaults to false; its key is the one the rule below watches.
            BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegung("UnterlagensEinwilligung", Resources.TextUnterlagenEinwilligung, false)
                .AddTo(grundgruppeVorabanfrageGD, Antrag, GetWertAntragObj, SetWertAntragObj);
            // While the checkbox equals true, the DelNurAnzeige rule acts on the upload and send
            // buttons and the hint gets Unsichtbar; when it is false, Unsichtbar is removed again.
            // The dotted paths must match the button row and button keys assigned further down.
            generator = BT_BedingungFabrik.DelNurAnzeige("UnterlagensEinwilligung", BT_Vergleich.Gleich, true, new[] { "GruppeButtonZeileSenden.ButtonPdfHinzufuegen", "GruppeButtonZeileSenden.ButtonSenden" });
            generator.AnweisungenTrue
                .Add(new BT_Anweisung("HinweisUnterlagenseinwilligung", BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Unsichtbar));
            generator.AnweisungenFalse
                .Add(new BT_Anweisung("HinweisUnterlagenseinwilligung", BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Unsichtbar));

            BT_DMSchnittstelleErweiterungen.AddBedingung(grundgruppeVorabanfrageGD, generator);

            if (antragspruefungen.FirstOrDefault().Pruefergebnis == null)
            {
                return erfassungsfeldInfos;
            }

            // The sender e-mail field is read from TAA through GetWertAntragObj; no setter is
            // passed for it here.
            var emailBestaetigung = new BT_ErfassungsfeldInfo<string> { Schluessel = "EMailVermittler", AnzeigeText = "E-Mail-Adresse Absender" };
            emailBestaetigung.AddTo(grundgruppeVorabanfrageGD, TAA as BT_Antrag, GetWertAntragObj);
            // Uploaded files are listed only while Antrag holds files and TechnischeDaten has no
            // "Senden" entry; the bold heading is added even if no file passes the filter inside
            // the loop.
            if (Antrag.Datei.Count > 0
                && !TechnischeDaten.HatEintragMitSchluessel("Senden"))
            {
                var ueberschriftsgruppeHinweisHochgeladeneDatei = BT_ErfassungsfeldFabrik.InfoUeberschriftFett("HinweisHochgeladenePdf", "Hochgeladene Unterlagen:");
                grundgruppeVorabanfrageGD.Add(ueberschriftsgruppeHinweisHochgeladeneDatei);
                // Counts only listed files, so the keys have no gaps: for a.pdf, notes.txt and
                // c.PDF, both PDFs with data and entries, the keys become HochgeladenePDF0 for
                // a.pdf and HochgeladenePDF1 for c.PDF.
                int cnterHochgeladenePDF = 0;

                foreach (var datei in Antrag.Datei)
                {
                    // A file is listed only if its name ends in ".pdf" (in any letter case),
                    // it holds data, and TechnischeDaten has an entry under its file name; other
                    // files are skipped without a message.
                    if (string.Equals(Path.GetExtension(datei.Dateiname), ".pdf", StringComparison.OrdinalIgnoreCase) && datei.Daten != null && TechnischeDaten.HatEintragMitSchluessel(datei.Dateiname))
                    {
                        var hinweisHochgeladeneDatei = new BT_ErfassungsfeldInfo
                        {
                            Schluessel = "HochgeladenePDF" + cnterHochgeladenePDF++,
                            AnzeigeText = datei.Dateiname
                        };
                        grundgruppeVorabanfrageGD.Add(hinweisHochgeladeneDatei);
                    }
                }
            }

            // GruppeButtonZeileSenden is the prefix in the consent rule's paths above; renaming it
            // or the button keys detaches that rule from these buttons.
            var ueberschriftsgruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeButtonZeileSenden", "ButtonZeile");
            ueberschriftsgruppe.Typ = BT_Typ.ButtonZeile;
            grundgruppeVorabanfrageGD.Add(ueberschriftsgruppe);
            var buttonDateiUpload = BT_ErfassungsfeldFabrik.InfoBool("ButtonPdfHinzufuegen", "Anlage hinzufügen");
            buttonDateiUpload.PflichtFeld = false;
            buttonDateiUpload.Typ = BT_Typ.ButtonDateiLaden;
            buttonDateiUpload.Wert = false;
            // The upload options travel as key/value pairs: UnterlagenHinzufuegen, MultiSelect, a
            // PDF filter in the "description|pattern" form of file dialogs, and ID set to the
            // button's own key, ButtonPdfHinzufuegen.
            buttonDateiUpload.DatenPaare = new List<BT_AuswahlEintrag<string>>
                {
                    new BT_AuswahlEintrag<string> { Schluessel = "UnterlagenHinzufuegen", Wert = "UnterlagenHinzufuegen" },
                    new BT_AuswahlEintrag<string> { Schluessel = "MultiSelect", Wert = "MultiSelect" },
                    new BT_AuswahlEintrag<string> { Schluessel = "Filter", Wert = "PDF-Dateien (*.pdf)|*.pdf" },
                    new BT_AuswahlEintrag<string> { Schluessel = "ID", Wert = buttonDateiUpload.Schluessel }
                };
            // Without stored consent (null or false) the upload button starts with NurAnzeige, the
            // same starting state the consent rule changes once the box is checked.
            if (Antrag.EinwilligungSpeicherungDateiupload != true)
            {
                buttonDateiUpload.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            ueberschriftsgruppe.Add(buttonDateiUpload);
            var btnSenden = BT_ErfassungsfeldFabrik.InfoBool("ButtonSenden", "senden");
            btnSenden.PflichtFeld = false;
            // Only the send button sets UpdateNoetig, and its ID entry VorabanfrageSenden differs
            // from its key ButtonSenden.
            btnSenden.UpdateNoetig = true;
            btnSenden.Typ = BT_Typ.Button;
            btnSenden.Wert = false;
            btnSenden.DatenPaare = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> { Schluessel = "ID", Wert = "VorabanfrageSenden" } };
            if (Antrag.EinwilligungSpeicherungDateiupload != true)
            {
                btnSenden.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }

            ueberschriftsgruppe.Add(btnSenden);

            // wir haben die Vorabanfrage gesendet
            // jetzt wollen wir eine Prüfung machen ob noch ein Pflichtfeld fehlt ... E-Mail-Adresse Absender ist nicht ausgefüllt
            // seien wir nicht kleinlich und es ist eine Hilfe für den User
            if (voranfrageSendeButtonGedrueckt
                && string.IsNullOrEmpty(emailBestaetigung.WertText()))
            {
                emailBestaetigung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, "Bitte geben Sie Ihre Absender-Email-Adresse an."));
            }

            return erfassungsfeldInfos;
        }

        /// <summary>
        /// Die IstRecherchefragenErforderlich-Funktion.
        /// </summary>
        /// <param name="_land">Das Länderkennzeichen..</param>
        /// <returns>Die IstRecherchefragenErforderlich-Information.</returns>
        private static bool IstRecherchefragenErforderlich(BT_ST_Laenderkennzeichen? _land)
        {
            // A null code yields true only if the list from
            // BT_LebenBasis.RecherchefragenErforderlich() itself contains null.
            return BT_LebenBasis.RecherchefragenErforderlich().Contains(_land);
        }

        /// <summary>
        /// Die Kundeninformation für die Zulagendauerantrage der Basisrente
        /// </summary>
        /// <param name="_zulagenRente">Das Zulagenrentenobjekt.</param>
        /// <param name="_istunmittelbar">Falls dies ein unmiittelbarer Berechtigter ist, der nichts auszufüllen hätte.</param>
        /// <returns>Der Erfassungsfeldinfo.</returns>
        public List<BT_ErfassungsfeldInfo> GetZulagedauerantragfuerKundeErfassungsfeldInfo(BT_ZulagenRente _zulagenRente, bool _istunmittelbar)
        {
            var erfassungsfeldInfos = new List<BT_ErfassungsfeldInfo>();
            // The policyholder must be a BT_Person; a missing one or any other type leads to the
            // ArgumentNullException below.
            var person = TAA.GetVersicherungsnehmer() as BT_Person;
            if (person == null)
            {
                throw new ArgumentNullException("Versicherungsnummer", "Dauerzulagenantrag benötigt einen Versicherungsnehmer");
            }

            // Children are looked up from ZulagenDaten for the policyholder's PartnerID; the
            // result is indexed below, so its order decides the GruppeKinderanlage numbering.
            var infoKindergruppe = GetZugeordneteKinder(_zulagenRente.ZulagenDaten, person.PartnerID, TAA);
            var grundgruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeDauerantragKunde", "Dauerantrag auf Altersvorsorgezulage");
            grundgruppe.AddKennzeichen(BT_Kennzeichen.Information);
            erfassungsfeldInfos.Add(grundgruppe);
            // The checkbox is mandatory and flagged PruefenBeiWeiter; it is bound to _zulagenRente
            // through GetWertZulagenrenteObj only, and its key is the one the hide rule at the end
            // watches.
            var dauerzulagenantrag = BT_ErfassungsfeldFabrik.InfoBool("Dauerantraggewuenscht", "Dauerzulagenantrag ausfüllen");
            dauerzulagenantrag.PflichtFeld = true;
            dauerzulagenantrag.AddKennzeichen(BT_Kennzeichen.PruefenBeiWeiter);
            dauerzulagenantrag.AddTo(grundgruppe, _zulagenRente, GetWertZulagenrenteObj);
            grundgruppe.KindInfos.Add(GetAntragstellerKundeErfassungsfeldInfo(person, _istunmittelbar));

            // Only for an immediately entitled person is the contribution-year group added, and it
            // starts hidden when GetBezuegealsBeamter() returns true.
            if (_istunmittelbar)
            {
                var hauptgruppeBeitragsjahr = GetAngabenfuerdasBeitragsjahrErfassungsfeldInfo("GruppeBeitragsjahr_Kunde", "Angaben über die Art und Höhe der maßgebenden Einnahmen", person);

                if (person.GetBezuegealsBeamter() == true)
                {
                    hauptgruppeBeitragsjahr.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                }

                grundgruppe.Add(hauptgruppeBeitragsjahr);
                // The rule watches AusschliesslichBezuegealsBeamter inside
                // GruppeDauerantragsteller_Kunde: when it equals false, DelUnsichtbar applies to
                // the contribution-year group and its children lose Deaktiviert; otherwise the
                // children get Deaktiviert.
                var ausBeamterGenerator = BT_BedingungFabrik.DelUnsichtbar("GruppeDauerantragsteller_Kunde.AusschliesslichBezuegealsBeamter", BT_Vergleich.Gleich, false, "GruppeBeitragsjahr_Kunde");
                // Instructions are created for each child present at this point, so fields added
                // to the group later are not covered by this rule.
                foreach (var info in hauptgruppeBeitragsjahr.KindInfos)
                {
                    ausBeamterGenerator.AnweisungenTrue.Add(new BT_Anweisung("GruppeBeitragsjahr_Kunde." + info.Schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Subtrahieren, BT_Kennzeichen.Deaktiviert));
                    ausBeamterGenerator.AnweisungenFalse.Add(new BT_Anweisung("GruppeBeitragsjahr_Kunde." + info.Schluessel, BT_Zugriff.Kennzeichen, BT_Methode.Addieren, BT_Kennzeichen.Deaktiviert));
                }

                BT_DMSchnittstelleErweiterungen.AddBedingung(grundgruppe, ausBeamterGenerator);
            }

            var partner = TAA.GetLebenspartnerEhepartner(person.PartnerID);
            // The partner group is added only if a spouse or life partner exists and
            // IstPartnerUnmittelbarFoerderberechtigt() returns exactly false, so a null result
            // also skips it. The last argument tells whether GetEhegatte finds a spouse for the
            // person.
            if (partner != null
                && _zulagenRente.IstPartnerUnmittelbarFoerderberechtigt() == false)
            {
                grundgruppe.Add(GetAntragstellerPartnerErfassungsfeldInfo(partner, false, null, TAA.GetEhegatte(person) != null));
            }

            for (var index = 0; index < infoKindergruppe.Count(); index++)
            {
                // Without both a name and a first name, the label falls back to position and birth
                // date, where index 0 gives "1. versichertes Kind"; otherwise the child's full
                // name is used. The keys use the zero-based index in both cases.
                if (string.IsNullOrEmpty(infoKindergruppe[index].Name)
                    || string.IsNullOrEmpty(infoKindergruppe[index].Vorname))
                {
                    grundgruppe.Add(
                        GetKindZulageErfassungsfeldInfo(
                        "GruppeKinderanlage" + index,
                        "Kinderzulage für " + (index + 1) + ". versichertes Kind Geb. " + infoKindergruppe[index].Geburtsdatum_Datum,
                        infoKindergruppe[index],
                        _zulagenRente));
                }
                else
                {
                    grundgruppe.Add(
                        GetKindZulageErfassungsfeldInfo(
                        "GruppeKinderanlage" + index,
                        "Kinderzulage für " + infoKindergruppe[index].Vorname + " " + infoKindergruppe[index].Name,
                        infoKindergruppe[index],
                        _zulagenRente));
                }
            }

            // Collects every child key of the group except the checkbox itself, so unticking can
            // never hide the control needed to tick it again; child-allowance groups, matched by
            // substring, also add their nine sub-field paths.
            var selektionsgruppe = new List<string>();
            foreach (var kind in grundgruppe.KindInfos)
            {
                if (kind.Schluessel != "Dauerantraggewuenscht")
                {
                    selektionsgruppe.Add(kind.Schluessel);
                    if (kind.Schluessel.Contains("GruppeKinderanlage"))
                    {
                        selektionsgruppe.Add(kind.Schluessel + ".Nachname");
                        selektionsgruppe.Add(kind.Schluessel + ".Vorname");
                        selektionsgruppe.Add(kind.Schluessel + ".Geburtsdatum");
                        selektionsgruppe.Add(kind.Schluessel + ".Geschlecht");
                        selektionsgruppe.Add(kind.Schluessel + ".zustaendigeFamilienkasse");
                        selektionsgruppe.Add(kind.Schluessel + ".Kindergeldnummer");
                        selektionsgruppe.Add(kind.Schluessel + ".KindergeldanspruchszeitVon");
                        selektionsgruppe.Add(kind.Schluessel + ".KindergeldanspruchszeitBis");
                        selektionsgruppe.Add(kind.Schluessel + ".Kindergeldberechtigter");
                    }

                    // Unless DauerantragGewuenscht is true, so when it is false or null, each
                    // collected field starts hidden, matching what the rule below does.
                    if (_zulagenRente.ZulagenDaten.DauerantragGewuenscht != true)
                    {
                        kind.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                }
            }

            // When Dauerantraggewuenscht equals false, the rule adds Unsichtbar and Deaktiviert to
            // every collected path, including the applicant, partner and contribution-year groups
            // where present.
            BT_DMSchnittstelleErweiterungen.AddBedingung(
                grundgruppe,
                BT_BedingungFabrik.AddKennzeichen(
                    "Dauerantraggewuenscht",
                    BT_Vergleich.Gleich,
                    false,
                    selektionsgruppe.ToArray(),
                    new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.Deaktiviert }));

            return erfassungsfeldInfos;
        }
    }
}
