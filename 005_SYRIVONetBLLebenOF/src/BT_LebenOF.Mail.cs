/*
 * Handles sending the current application by mail, plus several UI helpers for life-insurance
 * calculators. The mail methods share one ID: for "VorabanfrageSenden" they build their own
 * recipient, subject, text and attachments, and for any other ID most of them hand over to the
 * base class. The attachments come from GetDateiStream, which fills the shared static list
 * BT_Druckausgabesteuerung.PDFDateienVorabanfragen and then empties it. It adds both uploaded PDFs
 * and a password-protected PDF built by VerschluesseltPdfDateiFuerVorabanfrage. DateiHochladen
 * saves an uploaded PDF, sends it through BT_Basis and records the outcome as flags in
 * TechnischeDaten. The explicit IBT_Oberflaechensteuerung members only forward to the class's own
 * methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Basis.Druck;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.IO;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Basis = SYRIVO.Net.BL.Basis.BT_Basis;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Ermittelt, ob das Erfassungsfeld oder eines seiner Kinder aktualisiert wurde.
        /// </summary>
        /// <param name="_efi">Das zu prüfende Erfassungsfeld</param>
        /// <returns>True, wenn eine Aktualisierung vorliegt</returns>
        public static bool HatAktualisierung(BT_ErfassungsfeldInfo _efi)
        {
            // These three group keys are excluded outright, so they report no update even when one
            // of their children has changed; the recursion also stops here.
            if (
                _efi.Schluessel == "GruppeProduktauswahl" ||
                _efi.Schluessel == "GruppeProduktauswahlBuKompass" ||
                _efi.Schluessel == "GruppeButtonZeile")
            {
                return false;
            }

            // A field that is itself updated decides the result at once, without looking at its
            // children.
            if (_efi.IstAktualisiert())
            {
                return true;
            }

            // Any stops at the first child subtree that reports true, and a field without children
            // yields false. Example: a group whose child A is unchanged and whose child B has a
            // changed grandchild returns true through B.
            return _efi.KindInfos.Select(kind => HatAktualisierung(kind)).Any(_hatAktualisierung => _hatAktualisierung);
        }

        /// <summary>
        /// Ermittelt, ob Inhaltsverzeichnis angezeigt und Checkbox zur Ausgabe gedruckt werden darf
        /// </summary>
        /// <param name="_tabSchluessel">Elementschlüssel des Reiters, in dem der Drucken-Button angezeigt wird</param>
        /// <returns>True, wenn Inhaltsverzeichnis gedruckt werden darf, False wenn nicht und Null bei individueller Ausgabe oder Serienangebot bAV.</returns>
        private bool? InhaltsverzeichnisDruckenErlaubt(string _tabSchluessel)
        {
            // These two tabs always give false, and they are checked before the bAV serial offer,
            // so they stay false even in that case.
            if (_tabSchluessel == "Bedarf" || _tabSchluessel == "Beratung")
            {
                return false;
            }

            // On every other tab, a bAV serial offer gives null before any output scope is read.
            if (IstSerienangebotBAV)
            {
                return null;
            }

            if (_tabSchluessel == "Angebot"
                || _tabSchluessel == "Ausgabe"
                || _tabSchluessel == "AngebotAngebotPlus"
                || _tabSchluessel == "Abschluss")
            {
                // The Abschluss tab reads its output scope through CreateAbschluss and the other
                // listed tabs through Create, both based on TAA.
                var auswahlAusgabe = _tabSchluessel == "Abschluss"
                    ? BT_UmfangDerAusgabeReiterAusgabe.CreateAbschluss(TAA)
                    : BT_UmfangDerAusgabeReiterAusgabe.Create(TAA);

                // When no scope can be found, these checks are skipped and the result is true.
                if(auswahlAusgabe != null)
                { 
                    if (auswahlAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AusgabeseitenSteuerUndSVAnalyse.Schluessel)
                    {
                        return false;
                    }

                    if (auswahlAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.AntragAusfertigungEVRADOR.Schluessel)
                    {
                        return false;
                    }

                    // Null marks the individual selection as a third state, distinct from a plain
                    // false.
                    if (auswahlAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
                    {
                        return null;
                    }

                    // Both Kurzausgabe checks return false, so the Absicherungsvorschlag condition
                    // changes nothing in the result; it only separates the case for readability.
                    if (auswahlAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel
                        && IstAbsicherungsvorschlagSeiteErlaubt(LebenProdukt))
                    {
                        // Kurzausgabe mit Absicherungsvorschlagsseite
                        return false;
                    }

                    if (auswahlAusgabe.Schluessel == BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel)
                    {
                        return false;
                    }
                }

                // Any other output scope on these tabs allows the table of contents.
                return true;
            }

            // For the remaining tabs, only the GdVBU and GdVSU modules are refused; every other
            // module gives true.
            if (TAA.Modulname == Modul.GdVBU.ToString() || 
                TAA.Modulname == Modul.GdVSU.ToString())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Statische Funktion die den entsprechenden Rechner liefert zu dem <paramref name="_rechnerName"/>
        /// </summary>
        /// <param name="_rechnerName">Name des Rechners</param>
        /// <returns>Rechner vom Typ BT_LebenOF zu den Namen aus der SL_CF bzw aktuell aus SL_LFS
        /// und den Modulnamen aus der XMLParser.dll</returns>
        public static BT_LebenOF GetRechner(string _rechnerName)
        {
            // Branches are tested in order and the first match wins. A name listed twice, such as
            // "Modul_Bestattung", therefore resolves to the earlier branch. Example: "SL_BU" or
            // Modul.BuBF gives the Berufsunfaehigkeit calculator.
            if (_rechnerName == "SL_Bestattung" ||
                _rechnerName == Modul.LV_Bestattungsvorsorge.ToString() ||
                _rechnerName == "Modul_Bestattung")
            {
                return BT_LebenFactory.CreateBestattungsvorsorge();
            }

            if (_rechnerName == "SL_Maja" ||
                _rechnerName == "SL_BieneMajaNeu" ||
                _rechnerName == Modul.LV_BieneMaja.ToString() ||
                _rechnerName == "LebenBieneMaja")
            {
                return BT_LebenFactory.CreateBieneMajaRechnerRente();
            }

            if (_rechnerName == "SL_BU" ||
                _rechnerName == Modul.BuBF.ToString() ||
                _rechnerName == "Modul BU")
            {
                return BT_LebenFactory.CreateBerufsunfaehigkeit();
            }

            if (_rechnerName == "SL_Kapitaltarife" ||
                _rechnerName == Modul.LV_Kapitalisierung.ToString() ||
                _rechnerName == "Modul_Kapitalisierung")
            {
                return BT_LebenFactory.CreateKapitalisierungstarif();
            }

            if (_rechnerName == "SL_KlvRechner" ||
                _rechnerName == Modul.LV_Kapitaltarife.ToString())
            {
                return BT_LebenFactory.CreateKapitaltarifeRechner();
            }

            if (_rechnerName == "SL_Zulage" ||
                _rechnerName == Modul.ZulagenrenteCF.ToString())
            {
                return BT_LebenFactory.CreateZulagenRente();
            }

            if (_rechnerName == "SL_BasisRente" ||
                _rechnerName == Modul.BasisRenteCF.ToString() ||
                _rechnerName == "BasisRente")
            {
                return BT_LebenFactory.CreateBasisRente();
            }

            if (_rechnerName == "SL_PflegeRente" ||
                _rechnerName == Modul.PflegeRenteCF.ToString())
            {
                return BT_LebenFactory.CreatePflegeRente();
            }

            if (_rechnerName == "SL_PrivateRente" ||
                _rechnerName == Modul.Pro.ToString() ||
                _rechnerName == "LebenPrivat")
            {
                return BT_LebenFactory.CreatePrivateRente();
            }

            // "Modul_Bestattung" is already caught by the first branch, so this branch is reached
            // only through "SL_Sterbegeld" or SterbegeldCF.
            if (_rechnerName == "SL_Sterbegeld" ||
                _rechnerName == Modul.SterbegeldCF.ToString() ||
                _rechnerName == "Modul_Bestattung")
            {
                return BT_LebenFactory.CreateSterbegeld();
            }

            if (_rechnerName == "SL_Risiko" ||
                _rechnerName == Modul.LV_Risikotarife.ToString() ||
                _rechnerName == "Modul_Risiko")
            {
                return BT_LebenFactory.CreateRisikotarifeRechner();
            }
            
            if (_rechnerName == "SL_SchwereErkrankung" ||
                _rechnerName == Modul.LV_DreadDisease.ToString() ||
                _rechnerName == "Modul_SchwereErkrankung")
            {
                return BT_LebenFactory.ErstelleDreadDiseaseRechner();
            }
            
            // An unknown name returns null, so callers must check the result before using it.
            return null;
        }

        /// <summary>
        /// <b>Bitte statische Funktion mit Voreinstellungsliste verwenden!</b> <br/>
        /// Ermittelt einen Wert aus der Voreinstellungsliste
        /// </summary>
        /// <typeparam name="T">Typ des Wertes, auf jedenfall erforderlich!</typeparam>
        /// <param name="_schluessel">Schlüssel des Wertes</param>
        /// <returns>Wert</returns>
        [Obsolete("Bitte die statische Funktion mit Übergabe der Voreinstellungsliste verwenden!")]
        protected T GetWertVoreinstellung<T>(string _schluessel)
        {
            // The key is matched with FirstOrDefault, and the "as" cast gives null when the stored
            // field has another type argument. A wrong T therefore returns default(T), just like a
            // missing key. Example: a field stored as BT_ErfassungsfeldInfo<int> and read with T =
            // string gives null.
            var result = VoreinstellungenEfiListe.FirstOrDefault(_x => _x.Schluessel == _schluessel) as BT_ErfassungsfeldInfo<T>;
            return result == null ? default(T) : result.Wert;
        }

        /// <summary>
        /// Setzt Element nur unsichtbar für normale Benutzer und Entwickler sehen den Schirm.
        /// Für Entwickler sind die Unter-Elemente keine Pflichtfelder und die Anzeigetexte
        /// werden mit einem Hinweis auf die Entwicklersicht versehen.
        /// </summary>
        /// <param name="_gruppeDetails">Das BT_ErfassungsfeldInfo, welches nur für Entwickler sichtbar sein soll.</param>
        /// <param name="_lebenProdukt">Lebensversicherung oder Absicherungsvorschlag.</param>
        /// <param name="_weitereInfosAnzeigen">Wird nicht ausgewertet.</param>
        public void GruppeNurBeiEntwicklersichtAnzeigen(BT_ErfassungsfeldInfo _gruppeDetails, BT_Produkt _lebenProdukt,
                                                        bool _weitereInfosAnzeigen = true)
        {
            // The developer view needs both the right and a machine name that does not contain the
            // given fragment. If either is missing, the group is hidden as it is for normal users.
            if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht)
                && !Environment.MachineName.Contains("067141"))
            {
                // The prefix goes only on the group and its direct children, not on deeper levels.
                // Calling this again prefixes the text a second time.
                _gruppeDetails.AnzeigeText = string.Format("{0} {1}", "Entwicklersicht =>", _gruppeDetails.AnzeigeText);

                foreach (var lKindInfo in _gruppeDetails.KindInfos)
                {
                    lKindInfo.AnzeigeText = string.Format("{0} {1}", "Entwicklersicht =>", lKindInfo.AnzeigeText);
                    // Children lose their mandatory flag so that a developer can leave them empty.
                    lKindInfo.PflichtFeld = false;
                }

                if (_lebenProdukt != null)
                { 
                    return;
                }
            }
            else
            {
                //für nicht entwickler alle zeugs entfernen
                foreach (var kindInfo in _gruppeDetails.KindInfos)
                {
                    // For normal users every child is hidden, made non-mandatory and has its
                    // minimum and maximum bounds cleared.
                    kindInfo.AddUnsichtbarUndKeinPflichtfeld();
                    kindInfo.SetMinWert(null);
                    kindInfo.SetMaxWert(null);
                }

                // The group itself is hidden after its children.
                _gruppeDetails.AddUnsichtbarUndKeinPflichtfeld();
            }
        }

        /// <summary>
        /// Passt einen Anzeigetext für den Lebenspartner an
        /// </summary>
        /// <param name="_anzeigetext"> Anzeigetext</param>
        /// <param name="_kunde">Der Kunde</param>
        /// <returns>angepasster Anzeigetext</returns>
        public string PasseAnzeigetextFuerDenLebenspartnerAn(string _anzeigetext, BT_Person _kunde)
        {
            // Null, empty and whitespace-only texts are returned unchanged.
            if (string.IsNullOrWhiteSpace(_anzeigetext))
                return _anzeigetext;

            if (_kunde != null && _kunde.IstInEingetragenerLebenspartnerschaft())
            { // Lebenspartner => Ehegatte gegen Lebenspartner ersetzen.
                // Replace is case-sensitive and changes every occurrence, even inside longer
                // words. Example: "Ehegatte des Kunden" becomes "Lebenspartner des Kunden", and
                // "Ehegatten" becomes "Lebenspartnern".
                _anzeigetext = _anzeigetext.Replace("Ehegatte", "Lebenspartner");
                return _anzeigetext;
            }

            return _anzeigetext;
        }

        /// <summary>
        ///     Wandelt eine BT_Meldungsliste aus Produkt-Tarifdaten.MeldungenKalkulation
        ///     in eine einzige BT_Meldung um. Die Textteile werden mit einem Zeilenumbruch
        ///     verbunden.
        /// </summary>
        /// <param name="_meldungsliste">Meldungsliste von MeldungenKalkulation</param>
        protected static void MehrereMeldungenZuEinerMeldungUmwandeln(List<IBT_Meldung> _meldungsliste)
        {
            // An empty list is left untouched and no message is added.
            if (_meldungsliste.Count > 0)
            {
                var tmpText = string.Empty;
                // The texts are joined with Environment.NewLine between entries and none after the
                // last one. Example: texts "A" and "B" give "A" + NewLine + "B".
                for (int i = 0; i < _meldungsliste.Count; i++)
                {
                    var lMeldung = _meldungsliste[i];
                    tmpText += lMeldung.Text;
                    if (i < _meldungsliste.Count - 1)
                        tmpText += Environment.NewLine;
                }

                // The caller's list is changed in place: afterwards it holds a single warning,
                // whatever types the original messages had.
                _meldungsliste.Clear();
                _meldungsliste.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Warnung,
                    BT_ST_Meldung.DrückImmerFreibutton,
                    tmpText));
            }
        }

        #region IBT_Leben_Druck

        /// <summary>
        ///     Liefert die Mailadresse für "Abschluss" -> "Senden" aus der Service- oder aus dem von Pseudo-Antrag.
        /// </summary>
        /// <param name="_typ"> Typ </param>
        /// <param name="_id"> Id </param>
        /// <returns> Mailadressen</returns>
        public override List<String> GetMailAdresse(BT_Typ? _typ, String _id)
        {
            // Only the pre-inquiry reads the service configuration; every other ID uses the base
            // addresses.
            if (_id == "VorabanfrageSenden")
            {
                var o = BT_Konfiguration.GetKonfiguration("ServiceKonfiguration");
                var buKompassAngebotsanfrageModul = o as ServiceConfig;

                if (buKompassAngebotsanfrageModul == null)
                {
                    // If the configuration is missing or of another type, the method throws
                    // instead of returning an empty list.
                    throw new Exception(
                        "Fehler: ServiceKonfiguration nicht gefunden.");
                }

                var str = new List<String>();

                // The pre-inquiry has exactly one recipient, taken from the configuration.
                str.Add(buKompassAngebotsanfrageModul.DS_Vorabanfrage_Mail);

                return str;
            }

            return base.GetMailAdresse(_typ, _id);
        }

        public override string GetMailFromAdresse(BT_Typ? _typ, string _id)
        {
            // The base sender stays in place unless the condition below finds a broker address.
            var fromMail = base.GetMailFromAdresse(_typ, _id);

            // Because && binds tighter than ||, this reads as (MessageSystem and pre-inquiry) or
            // (LV and SendAbschluss and the user lacks the FA_VVGaufAbschlussSeite right).
            if (_typ == BT_Typ.MessageSystem && _id == "VorabanfrageSenden" ||
                _typ == BT_Typ.LV && _id == "SendAbschluss" && !AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.FA_VVGaufAbschlussSeite))
            {
                // Only the first broker of the application is used. Without a broker, the base
                // sender stays.
                var vermittler = Antrag.Vermittler.FirstOrDefault();
                if (vermittler != null)
                {
                    var vermittlerPartner = GetPartner(vermittler.PartnerID);
                    // SendAbschluss uses the broker's VVG send address, and the pre-inquiry uses
                    // the broker's general address.
                    string fromMailVvg = _typ == BT_Typ.LV && _id == "SendAbschluss" ? vermittlerPartner.EMail_VVGSenden() : vermittlerPartner.EMail();
                    // An empty broker address keeps the base sender.
                    if (!String.IsNullOrEmpty(fromMailVvg))
                        fromMail = fromMailVvg;
                }
            }

            return fromMail; 
        }
        
        /// <summary>
        ///     Liefert den Betreff der Mail für die Vorabanfrage, sonst den der Basis.
        /// </summary>
        /// <param name="_typ"> Typ </param>
        /// <param name="_id"> Id </param>
        /// <returns> Betreff</returns>
        public override string GetMailSubject(BT_Typ? _typ, string _id)
        {
            // The pre-inquiry has a fixed subject; all other IDs use the base subject.
            if (_id == "VorabanfrageSenden")
            {
                return "Vorabanfrage aus CalneDex";
            }

            return base.GetMailSubject(_typ, _id);
        }

        /// <summary>
        ///     Liefert den Mail-Text für die Vorabanfrage, sonst den der Basis.
        /// </summary>
        /// <param name="_typ"> Typ </param>
        /// <param name="_id"> Id </param>
        /// <returns> Mailtext</returns>
        public override string GetMailText(BT_Typ? _typ, string _id)
        {
            if (_id == "VorabanfrageSenden")
            {
                // The text is built in order: tariff name, an optional TG6 note, "im Anhang.",
                // then product details.
                var text = "Bitte bearbeiten Sie die Vorabanfrage ";

                // Takes the main insurance of the first life product that has one. The search runs
                // twice, and the result is null if no product has a main insurance.
                var elemBausteinVersicherung = TAA.GetLebenProdukte().FirstOrDefault(_l => _l.GetHauptVersicherung() != null) != null
                    ? TAA.GetLebenProdukte().FirstOrDefault(_l => _l.GetHauptVersicherung() != null).GetHauptVersicherung()
                    : null;

                if (elemBausteinVersicherung != null)
                    text = text + "zu Tarif " + elemBausteinVersicherung.Bezeichnung + " ";


                // The TG6 note is added if any application check has a result with a detail for
                // product ID "TG6".
                if (Antrag.ZusaetzlicheAntragsdaten.Any(_za => _za is BT_Antragspruefung && ((BT_Antragspruefung)_za).Pruefergebnis != null && ((BT_Antragspruefung)_za).Pruefergebnis.DetailPruefergebnis.Any(dp => dp.ProduktID == "TG6")))
                    text += "und Krankentagegeldversicherung (TG6) ";

                text = text + "im Anhang.";

                BT_Produkt produktFuerDetails = null;

                // Details come from the first risk life product or, failing that, the first
                // capital life product. If neither exists, no details are added.
                produktFuerDetails = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstRisikoLebensversicherung());
                if (produktFuerDetails == null)
                {
                    produktFuerDetails = TAA.GetLebenProdukte().FirstOrDefault(_p => _p.IstKapitalLebensversicherung());
                }

                if (produktFuerDetails != null)
                {
                    // Details are separated by runs of spaces, not line breaks, so they stay on
                    // the line of the preceding sentence.
                    text += "         ";
                    text = text + "Endalter: " + produktFuerDetails.GetEndalterHV();
                    text += "         ";
                    text = text + "Beitragszahlungsdauer: " + produktFuerDetails.GetBeitragszahlungsdauerInJahren();
                    if (produktFuerDetails.IstRisikoLebensversicherung() && elemBausteinVersicherung != null)
                    {
                        text += "         ";
                        // The desired death benefit is added only for risk products, and only when
                        // a main insurance was found.
                        text += "Gewünschte Todesfallleistung: " + elemBausteinVersicherung.Produktattribut[3];
                    }

                    if (elemBausteinVersicherung != null)
                    {
                        text += "         ";
                        // Uses the value of the first entry of VersicherungssummeOderLeistung and
                        // appends " EUR".
                        text = text + "Gewünschte Versicherungssumme: " + elemBausteinVersicherung.
                            VersicherungssummeOderLeistung[0].Wert + " EUR";
                    }
                }

                return text;

            }

            return base.GetMailText(_typ, _id);
        }
        /// <summary>
        ///     Liefert Rückmeldung nach dem Klick auf "ok" in dem Modal das erscheint, wenn die Mail versand wurde.
        /// </summary>
        /// <param name="_id"> Id </param>
        /// <returns> Mail-Text</returns>
        public override string GetMailVersendetText(string _id)
        {
            // The pre-inquiry has a fixed confirmation text.
            if (_id == "VorabanfrageSenden")
            {
                return "Vielen Dank.\nIhre Daten wurden erfolgreich gesendet und werden nun vertraulich bearbeitet.";
            }

            // For other IDs the addresses are computed again with a null type, and only the first
            // address is named. With no addresses, a generic text is returned.
            var mailAdressen = GetMailAdresse(null, _id);
            if (mailAdressen != null && mailAdressen.Count > 0)
            {
                return "Ihre E-Mail an " + mailAdressen[0] + " wurde erfolgreich versandt.";
            }

            return "Ihre E-Mail wurde erfolgreich versandt.";
        }

        /// <summary>
        ///     Liefert die Mail-Anhänge bei "Abschluss" -> "Senden".
        /// </summary>
        /// <param name="_typ"> Typ </param>
        /// <param name="_id"> Id </param>
        /// <param name="_tabSchluessel"> Schlüssel des Reiters, von dem die Mail ausgeht.</param>
        /// <returns> Liste der Anhänge </returns>
        public override List<Attachment> GetMailAttachments(BT_Typ? _typ, String _id, string _tabSchluessel)
        {
            var mailAttachments = new List<Attachment>();

            // The pre-inquiry takes its attachments from GetDateiStream, which also empties the
            // shared PDF list.
            if (_id == "VorabanfrageSenden")
            {
                IEnumerable<Stream> stream;
                IEnumerable<string> dateiname;

                if (GetDateiStream(out stream, out dateiname))
                {
                    // Zip pairs streams and names by position, so both sequences must have the
                    // same length; otherwise the method throws.
                    if (stream.Count() != dateiname.Count())
                    {
                        throw new Exception(
                            "Fehler in GetMailAttachments: Zu jedem Stream sollte genau ein Dateiname zurückgeliefert werden!");
                    }

                    foreach (var _streamName in stream.Zip(dateiname, (_str, _nam) => new { Stream = _str, Name = _nam }))
                    {
                        // A blank name is replaced by "Datei" plus a new Guid, without a file
                        // extension.
                        mailAttachments.Add(new Attachment(_streamName.Stream,
                                                           !string.IsNullOrWhiteSpace(_streamName.Name) ? _streamName.Name : "Datei" + Guid.NewGuid()));
                    }

                    // If GetDateiStream finds nothing, execution falls through to the base
                    // attachments at the end.
                    return mailAttachments;
                }
            }
            else
            {
                // Every other ID renders a PDF into the download folder under ZielPdfDateiname and
                // attaches it by path. MessageSystem uses the VVG output with mode "SEND", and any
                // other type uses the normal print output.
                var zielPdfDatei = DownloadFolder() + ZielPdfDateiname;

                if (_typ == BT_Typ.MessageSystem)
                {
                    ErzeugeVvgDruckausgabe(zielPdfDatei, _tabSchluessel, "SEND");
                }
                else
                {
                    ErzeugeDruckausgabe(zielPdfDatei, _tabSchluessel);
                }

                mailAttachments.Add(new Attachment(zielPdfDatei));
                return mailAttachments;
            }

            // Only reached for a pre-inquiry that produced no streams.
            return base.GetMailAttachments(_typ, _id, _tabSchluessel);
        }

        /// <summary>
        ///     Vorabanfrage: Liefert die Streams mit den Mail-Anhänge und den vorhandenen Pdf-Dateien.
        /// </summary>
        /// <param name="_stream"> Der Stream</param>
        /// <param name="_name"> Der Name</param>
        /// <returns>bool ob Stream vorhanden ist</returns>
        public override bool GetDateiStream(out IEnumerable<Stream> _stream, out IEnumerable<string> _name)
        {
            var streams = new List<Stream>();
            var namen = new List<string>();

            // Uploaded files qualify only if the extension is exactly ".pdf" (case-sensitive, so
            // ".PDF" is skipped), the data is present and the DateiID has an entry in
            // TechnischeDaten.
            if (Antrag.Datei.Count > 0)
            {
                foreach (var datei in Antrag.Datei)
                {
                    var fileExtension = Path.GetExtension(datei.Dateiname);
                    if (fileExtension == ".pdf" && datei.Daten != null && TechnischeDaten.HatEintragMitSchluessel(datei.DateiID))
                    {
                        // Qualifying files go into the shared static list.
                        // VerschluesseltPdfDateiFuerVorabanfrage adds to the same list, and it is
                        // emptied further down.
                        BT_Druckausgabesteuerung.PDFDateienVorabanfragen.
                            Add(new Tuple<byte[], string>(datei.Daten, datei.Dateiname));
                    }
                }
            }


            var zielpdfpfad = DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR + "\\" + ZielPdfDateiname;
            // The calculator's own PDF is protected and queued after the uploaded files, so it is
            // the last attachment.
            VerschluesseltPdfDateiFuerVorabanfrage(zielpdfpfad, "Rechner");

            if (BT_Druckausgabesteuerung.PDFDateienVorabanfragen.Count > 0)
            {
                // Each entry becomes a MemoryStream over its bytes, and the matching
                // TechnischeDaten entry is removed by file name.
                foreach (Tuple<Byte[], String> pdfFileBytes in BT_Druckausgabesteuerung.PDFDateienVorabanfragen)
                {
                    streams.Add(new MemoryStream(pdfFileBytes.Item1));
                    namen.Add(pdfFileBytes.Item2);
                    TechnischeDaten.LoescheEintrag(pdfFileBytes.Item2);
                }

                // Clearing the shared list stops the next call from sending these files again.
                BT_Druckausgabesteuerung.PDFDateienVorabanfragen.Clear();
            }
            
            // The "Senden" entry is removed even when no stream was found.
            TechnischeDaten.LoescheEintrag("Senden");
            

            if (streams.Count > 0)
            {
                _stream = streams;
                _name = namen;
                return true;
            }
            
            // When nothing was found, both out values are null and the method returns false.
            _stream = null;
            _name = null;
            return false;
        }

        public void VerschluesseltPdfDateiFuerVorabanfrage(string _zielpdfpfad, string _tabSchluessel = null)
        {
            // Only the file name of the argument is used; the path is rebuilt under the temp
            // directory, so any directory in the argument is ignored.
            var dateiname = Path.GetFileName(_zielpdfpfad);
            var pdfpfad = DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR + "\\" + dateiname;

            // An existing file at that path is reused as it is; the PDF is rendered only when the
            // file is missing.
            if (!File.Exists(pdfpfad)) //wenn datei nicht vorhanden, dann muß sie erstellt werden
            {
                ErzeugeDruckausgabe(pdfpfad, _tabSchluessel);
            }

            // Checked again because rendering may still leave no file, in which case nothing is
            // queued.
            if (File.Exists(pdfpfad))
            {
                var fs = File.Open(pdfpfad, FileMode.Open);
                // The whole file is read into one buffer with a single Read call.
                var buffer = new byte[fs.Length];
                fs.Read(buffer, 0, Convert.ToInt32(fs.Length));
                fs.Close();

                // The password is set from the VORABANFRAGE_PDF_KENNUNG constant, and the
                // protected bytes are queued under the file name.
                var pdfFileBytes = PdfHelfer.SetzePasswort(
                    buffer,
                    BT_Druckausgabesteuerung.VORABANFRAGE_PDF_KENNUNG,
                    DirectoryUtil.TEMP_VERZEICHNIS_EVRADOR);

                BT_Druckausgabesteuerung.PDFDateienVorabanfragen.
                    Add(new Tuple<byte[], string>(pdfFileBytes, Path.GetFileName(pdfpfad)));
            }
        }
        /// <summary>
        /// Berufs-ID von der Vorabanfrage in die Berufsliste übertragen.
        /// </summary>
        public override void SetzeKundeAusGeschaeftsvorgang(BT_Geschaeftsvorgang _geschaeftsvorgang)
        {
            // The base class sets the customer first; then, for a TAA, the customer's KV
            // profession is carried over into the profession list.
            base.SetzeKundeAusGeschaeftsvorgang(_geschaeftsvorgang);
            var tmp_taa = _geschaeftsvorgang as BT_TAA;
            if (tmp_taa != null)
            {
                var pers = GetUebergebenePerson(tmp_taa);
                if (pers != null)
                {
                    // The profession is set only when the search returns exactly one hit that
                    // equals the input. Example: "Tischler" with the single hit "Tischler" is set,
                    // while hits "Tischler" and "Tischlermeister" leave it unchanged.
                    var kvBeruf = pers.GetKVBeruf();
                    if (!string.IsNullOrWhiteSpace(kvBeruf))
                    {
                        var wMap = BT_LebenBerufe.Berufesuche(kvBeruf, false);
                        if (wMap.Count == 1)
                        {
                            var bT_Berufsgruppe = wMap.FirstOrDefault();
                            if (bT_Berufsgruppe == kvBeruf)
                            {
                                pers.SetBeruf(bT_Berufsgruppe);
                            }
                        }
                    }
                }
            }
        }

        public override void DateiHochladen(string _base64, string _name, string _id)
        {
            // The XML path comes from the PDF path by replacing every ".pdf" with ".sss.xml".
            var zielPdfPfad = DownloadFolder() + new BT_Leben(Antrag).GeneriereZielPdfDateiname(Antrag.GetErstesLebenProdultVonTAA());
            var zielPdfDateinameXml = zielPdfPfad.Replace(@".pdf", @".sss.xml");
            // The uploaded Base64 data is decoded and saved as a PDF before the send.
            new BT_Druckausgabesteuerung(Daten).
                SpeichertHochgeladenePdfDatei(Convert.FromBase64String(_base64), _name, TAA, zielPdfPfad, false);

            var basis = new BT_Basis();
            try
            {
                // Both flags are cleared before sending so that values from an earlier upload do
                // not remain.
                TechnischeDaten.LoescheEintrag("FehlerScanAntrag");
                TechnischeDaten.LoescheEintrag("SchonAusgefuehrt");
                // The XML file is deleted only after a send without an exception.
                basis.AntragSenden(zielPdfDateinameXml, false);
                File.Delete(zielPdfDateinameXml);

            }
            catch (Exception ex)
            {
                // A send error becomes an error message and is not thrown further.
                Meldungen.Add(
                    new BT_MeldungsFactory().
                        GetBT_Meldung(BT_ST_Meldungsart.Fehler, 
                        BT_ST_Meldung.ScAnErrorTextExtended1, 
                        "Technischer Fehler beim Antragsversand: "+ex.Message));
            }

            // Any message in Meldungen, including ones present before this call, counts as
            // failure: the failure flag is set, and the success flag and follow-up mail are
            // skipped.
            if (Meldungen.Count() > 0)
            {
                TechnischeDaten.SetzeWertZuSchluessel("FehlerScanAntrag", "true");
                return;
            }

            TechnischeDaten.SetzeWertZuSchluessel("SchonAusgefuehrt", "true");

            // Only the online version sends the follow-up mail, and it decodes the Base64 upload a
            // second time for it.
            if (SYRIVO.Net.BL.Basis.BT_AllgemeineFunktionen.IstCalneDexOnlineVersion)
            {
                SendMailNachScanantrag(Convert.FromBase64String(_base64));
            }
        }
        #endregion

        /// <summary>
        /// These explicit interface members only forward to the class methods of the same name.
        /// </summary>
        void IBT_Oberflaechensteuerung.SetzeAnwendungsart(BT_ST_Herkunft _herkunft)
        {
            SetzeAnwendungsart(_herkunft);
        }

        void IBT_Oberflaechensteuerung.SetzeDirektlink(bool? _direktlink)
        {
            SetzeDirektlink(_direktlink);
        }

        void IBT_Oberflaechensteuerung.SetzeCloudErgaenzung(bool? _cloudergaenzung)
        {
            SetzeCloudErgaenzung(_cloudergaenzung);
        }

        string IBT_Oberflaechensteuerung.DownloadFolder()
        {
            return DownloadFolder();
        }

        void IBT_Oberflaechensteuerung.ClearDownloadFolder(DateTime maxD)
        {
            ClearDownloadFolder(maxD);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailReplyAdresse(BT_Typ? _typ, string _id)
        {
            return GetMailReplyAdresse(_typ, _id);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailCCAdresse(BT_Typ? _typ, string _id)
        {
            return GetMailCCAdresse(_typ, _id);
        }

        List<string> IBT_Oberflaechensteuerung.GetMailBCCAdresse(BT_Typ? _typ, string _id)
        {
            return GetMailBCCAdresse(_typ, _id);
        }
    }
}
