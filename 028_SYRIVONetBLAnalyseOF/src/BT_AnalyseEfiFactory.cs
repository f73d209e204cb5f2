/*
 * Builds the input-field descriptors used by the analysis screens: `BT_ErfassungsfeldInfo` and its
 * typed variants. They cover person data, income, tax and social insurance, existing contracts of
 * many kinds, covered risks, retirement goals, button rows and fixed notice texts. Every property
 * getter and every factory method constructs a new instance on each call, so a caller may change
 * the result or add children to it without affecting any other caller. Most members only set a
 * key, a display text and options such as a selection list, bounds, a default value or flags. Some
 * read the person, contract or case data passed in to choose the list, default, bound or text.
 * Button rows are built by taking `ButtonZeile` and appending button descriptors in call order.
 * The two `Wiedervorlage` overloads also write a reminder status back into the contract or
 * follow-up appointment they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using BT_DMErweiterungen = SYRIVO.Net.BL.SteuerRechner.BT_DMErweiterungen;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    /// Factory-Metohden fü Datensätz (EFI)
    /// </summary>
    public static class BT_AnalyseEfiFactory
    {
        /// <summary>
        /// Die Buttonzeile (für AddChild)
        /// </summary>
        public static BT_ErfassungsfeldInfo ButtonZeile
        {
            // Group row of type `ButtonZeile` with no children; the `Add…` methods below append
            // buttons to it. A new object is created on every access, so each caller gets its own
            // row, and buttons added to one row never appear in another.
            get { return new BT_ErfassungsfeldInfo { Schluessel = "GruppeButtonZeile", AnzeigeText = "ButtonZeile", Typ = BT_Typ.ButtonZeile }; }
        }

        /// <summary>
        /// Returns a new button row that holds only the PDF button. Because `ButtonZeile` builds a
        /// fresh group each time, adding the button here changes only this result.
        /// </summary>
        internal static BT_ErfassungsfeldInfo GetButtonZeilePdfAnzeigen()
        {
            var gruppeButtonzeile = ButtonZeile;
            AddButtonPdfAnzeigen(gruppeButtonzeile);
            return gruppeButtonzeile;
        }

        /// <summary>
        /// Returns a new button row with the `Weitere Eingaben` button, followed by the Bipro
        /// button when `istEntwicklersicht` is true.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetButtonZeileWeitereEingabe(bool istEntwicklersicht)
        {
            var gruppeButtonZeile = ButtonZeile;
            AddButtonWeitereEingabe(gruppeButtonZeile, istEntwicklersicht);
            return gruppeButtonZeile;
        }

        /// <summary>
        /// Appends to an existing row in a fixed order: first the `Weitere Eingaben` button, then
        /// the Bipro button, but only in developer view. Whenever the Bipro button is present, it
        /// therefore sits directly after the other one.
        /// </summary>
        public static void AddButtonWeitereEingabe(BT_ErfassungsfeldInfo gruppeButtonZeile, bool istEntwicklersicht)
        {
            AddButtonWeitereEingaben(gruppeButtonZeile);
            if (istEntwicklersicht) 
                gruppeButtonZeile.Add(BiproButton());
        }

        /// <summary>
        /// Adds a calculate button whose display text is chosen by the caller. Key
        /// `ButtonBerechnen`, Uid `berechnenBtn` and Kennzeichen `BerechnenButton` are fixed, so
        /// every call appends a button with the same key and Uid.
        /// </summary>
        public static void AddButtonBerechnen(BT_ErfassungsfeldInfo gruppeButtonZeile, string anzeigeText)
        {
            // `Wert` starts at false: like every button in this class, the button is modelled as a
            // `bool?` field, with Typ `Button` marking how it is shown.
            var buttonBerechnen = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ButtonBerechnen",
                AnzeigeText = anzeigeText,
                Uid = "berechnenBtn",
                Wert = false,
                Kennzeichen = BT_Kennzeichen.BerechnenButton,
                Typ = BT_Typ.Button
            };
            gruppeButtonZeile.Add(buttonBerechnen);
        }

        /// <summary>
        /// Adds the PDF button under key `ButtonDrucken` with Uid `pdfAnzeigenBtn`. Unlike the
        /// calculate button, it sets no Kennzeichen, so it carries only the defaults of a new
        /// descriptor.
        /// </summary>
        public static void AddButtonPdfAnzeigen(BT_ErfassungsfeldInfo gruppeZeile)
        {
            var buttonPdfAnzeigen = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ButtonDrucken",
                AnzeigeText = "PDF anzeigen",
                Typ = BT_Typ.Button,
                Uid = "pdfAnzeigenBtn",
                Wert = false,
            };
            gruppeZeile.Add(buttonPdfAnzeigen);
        }

        /// <summary>
        /// Private helper behind `AddButtonWeitereEingabe`. Like the module switch buttons below it
        /// sets no Typ, and it has `UpdateNoetig` true, which none of the other buttons in this
        /// class set.
        /// </summary>
        private static void AddButtonWeitereEingaben(BT_ErfassungsfeldInfo gruppeButtonZeile)
        {
            var buttonWeitereEingaben = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ButtonWeitereEingaben",
                AnzeigeText = "Weitere Eingaben",
                Wert = false,
                UpdateNoetig = true
            };
            gruppeButtonZeile.Add(buttonWeitereEingaben);
        }

        /// <summary>
        /// Appends the button for sending appointments by calling `AddTo` on the new descriptor
        /// with the row as argument, the reverse direction of `gruppeButtonZeile.Add` used above.
        /// It carries Kennzeichen `BerechnenButton`, the same flag as the calculate button.
        /// </summary>
        public static void AddButtonTerminVersenden(BT_ErfassungsfeldInfo gruppeButtonZeile)
        {
            new BT_ErfassungsfeldInfo<bool?> {Schluessel = "ButtonEmailVersand", AnzeigeText = "Termin(e) versenden", Wert = false,Kennzeichen = BT_Kennzeichen.BerechnenButton,Typ = BT_Typ.Button}.AddTo(gruppeButtonZeile);
        }

        /// <summary>
        /// Appends a module switch button whose single data pair has key `NaviButton` and an empty
        /// value. The button is explicitly not required, has `UpdateNoetig` false and, like the
        /// `Weitere Eingaben` button, sets no Typ.
        /// </summary>
        public static void AddButtonModulwechselBuKompass(BT_ErfassungsfeldInfo guppeButtonZeile)
        {
            new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonModulBUKompassWechsel",
                    AnzeigeText = "Zum Kompass Arbeitskraft (Kunde)",
                    Wert = false,
                    PflichtFeld = false,
                    UpdateNoetig = false,
                    DatenPaare =
                        new List<BT_AuswahlEintrag<string>>
                            {
                                new BT_AuswahlEintrag<string>
                                    {
                                        Schluessel = "NaviButton",
                                        Wert = ""
                                    },                                
                            }
                }.AddTo(guppeButtonZeile);
        }
        /// <summary>
        /// Same shape as the switch button above, differing only in key and display text. Both
        /// carry the identical `NaviButton` data pair, so the pair alone does not tell the two
        /// buttons apart; their keys do.
        /// </summary>
        public static void AddButtonModulwechselRentenKompass(BT_ErfassungsfeldInfo gruppeButtonZeile)
        {
            new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "ButtonModulRentenkompassWechsel",
                    AnzeigeText = "Zum Kompass Altersvorsorge (Kunde)",
                    Wert = false,
                    PflichtFeld = false,
                    UpdateNoetig = false,
                    DatenPaare =
                        new List<BT_AuswahlEintrag<string>>
                            {
                                new BT_AuswahlEintrag<string>
                                    {
                                        Schluessel = "NaviButton",
                                        Wert = ""
                                    },                             
                            }
                }.AddTo(gruppeButtonZeile);
        }

        /// <summary>
        /// Returns the Bipro button without adding it to any row, so the caller decides where it
        /// goes; `AddButtonWeitereEingabe` is one such caller. It sets Typ `Bipro` and `Wert`
        /// false.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BiproButton()
        {
            var buttonBipro = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "ButtonBiPROMitErgebnissen",
                AnzeigeText = "Bipro",
                Typ = BT_Typ.Bipro,
                Wert = false
            };
            // The data pair `BiproMitErgebnissen` with an empty value is added after construction,
            // so it is present on every returned instance.
            buttonBipro.AddDatenPaar("BiproMitErgebnissen", "");
            return buttonBipro;
        }

        /// <summary>
        /// Builds the calendar-entry checkbox for an existing contract. It can change
        /// `vertrag.TerminErinnerung` as a side effect, so it should be given the contract object
        /// whose status is meant to change, not a copy. `UpdateNoetig` is true here, unlike the
        /// follow-up appointment overload.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Wiedervorlage(BT_BestehenderVertrag vertrag)
        {
            var erfassungsfeldInfo = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "Wiedervorlage",
                AnzeigeText = "Kalendereintrag",
                UpdateNoetig = true
            };
            // The expiry date of the contract is the starting value; for any contract that is not
            // a life contract it is the only source of the date.
            var datum = vertrag.Ablauf_DateTime;
            // For life contracts the reminder date comes from the first benefit's date, not from
            // the contract expiry. An empty benefit list gives no date.
            if (vertrag is BT_LebenVertrag)
                datum = vertrag.Leistung.Select(x => x.Termin_DateTime).FirstOrDefault();
            // With no date at all, the field gets three things. It gets the `Information` flag and
            // an error-type message built with `Alle_Pflichtfeld_0` and a German text asking for
            // an expiry date. The contract's reminder status is also set to `Anpassung_noetig`.
            if (!datum.HasValue)
            {
                erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.Information);
                BT_DMSchnittstelleErweiterungen.AddMeldung(erfassungsfeldInfo,
                                                           BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                               BT_ST_Meldungsart.Fehler,
                                                               BT_ST_Meldung.Alle_Pflichtfeld_0,
                                                               "Für Kalendereinträge wird ein Ablaufdatum benötigt."));
                // The status is written before the `Versendet` check below, so the check sees the
                // new value whenever no date was found.
                vertrag.TerminErinnerung = BT_ST_TerminErinnerung.Anpassung_noetig;
            }
            // Only a hint, not an error: an appointment already sent still gets its field, with an
            // extra note attached through `AddHinweis`.
            if (vertrag.TerminErinnerung == BT_ST_TerminErinnerung.Versendet)
                BT_DMSchnittstelleErweiterungen.AddHinweis(erfassungsfeldInfo, "Der Termin wurde bereits versendet.");
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Same rules as the contract overload, but the date comes straight from
        /// `termin.Datum_DateTime`, and the field has no `UpdateNoetig`. A missing date sets
        /// `termin.TerminErinnerung` to `Anpassung_noetig` on the passed object.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> Wiedervorlage(BT_Folgetermin termin)
        {
            var erfassungsfeldInfo = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "Wiedervorlage",
                AnzeigeText = "Kalendereintrag"
            };
            if (!termin.Datum_DateTime.HasValue)
            {
                erfassungsfeldInfo.AddKennzeichen(BT_Kennzeichen.Information);
                BT_DMSchnittstelleErweiterungen.AddMeldung(erfassungsfeldInfo,
                                                           BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                                               BT_ST_Meldungsart.Fehler,
                                                               BT_ST_Meldung.Alle_Pflichtfeld_0,
                                                               "Für Kalendereinträge wird ein Datum benötigt."));
                // Changes the passed appointment; the `Versendet` check that follows reads this
                // new status, not the one the appointment arrived with.
                termin.TerminErinnerung = BT_ST_TerminErinnerung.Anpassung_noetig;
            }
            if (termin.TerminErinnerung == BT_ST_TerminErinnerung.Versendet)
                BT_DMSchnittstelleErweiterungen.AddHinweis(erfassungsfeldInfo, "Der Termin wurde bereits versendet.");
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Person: Vorname
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Vorname
        {
            // `Max` comes from `BT_Basis.GetMaxFeldlaenge` for the property `Vorname` of
            // `BT_Person` on every access, so the limit follows that lookup rather than a constant
            // in this class.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "Vorname", AnzeigeText = "Vorname", Max = BT_Basis.GetMaxFeldlaenge("Vorname", typeof(BT_Person))}; }
        }

        /// <summary>
        /// Person: Nachname
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Nachname
        {
            // The key is `Nachname`, but the length limit is looked up under the `BT_Person`
            // property name `Name`, so key and lookup name differ here.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "Nachname", AnzeigeText = "Name", Max = BT_Basis.GetMaxFeldlaenge("Name", typeof (BT_Person)) }; }
        }

        /// <summary>
        /// Person: Geschlecht
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Geschlecht(bool istPflichtfeld = true)
        {
            // Required by default; callers pass false where gender may stay empty. The field is a
            // dropdown over the shared `Geschlechter` list with Uid `geschlecht`.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Geschlecht",
                AnzeigeText = "Geschlecht",
                Uid = "geschlecht",
                PflichtFeld = istPflichtfeld,
                AuswahlListe = BT_Auswahllisten.Geschlechter,
                Typ = BT_Typ.Dropdown
            };
        }

        /// <summary>
        /// Person: Geburtsdatum
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> GebDat(BT_PersonArt? personArt)
        {
            // Birth date has a fixed lower bound; the upper bound and the flags depend on today's
            // date and on `personArt`.
            var gebDat = new BT_ErfassungsfeldInfo<DateTime?>
                                       {
                                           Schluessel = "PersGebDat",
                                           AnzeigeText = "Geburtsdatum",
                                           Min = new DateTime(1900, 01, 01)
                                       };
            var heute = DateTime.Today;
            // The upper bound is the first day of the month after the current month, fourteen
            // years back. Today in month M of year Y gives the first of month M+1 in year Y-14; in
            // December, `AddMonths(1)` rolls over to the first of January in year Y-13. Building
            // the date on day 1 avoids invalid days such as a 29 February that does not exist
            // fourteen years earlier.
            gebDat.Max = new DateTime(heute.Year - 14, heute.Month, 1).AddMonths(1);
            // `Kunde` makes the date required; `Partner` and `Kind` mark it with `UpdateNoetig`.
            // Any other value, including null, keeps the fourteen-year bound and adds no flag.
            switch (personArt)
            {
                case BT_PersonArt.Kunde:
                    gebDat.PflichtFeld = true;
                    break;
                case BT_PersonArt.Partner:
                    gebDat.UpdateNoetig = true;
                    break;
                case BT_PersonArt.Kind:
                    // A child may be born up to today, so for `Kind` the fourteen-year bound is
                    // replaced by today's date.
                    gebDat.Max = DateTime.Today;
                    gebDat.UpdateNoetig = true;
                    break;
            }
            return gebDat;
        }

        /// <summary>
        /// Adresse: Straße
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZeileStrasseHausnummer
        {
            // A required row of Typ `Zusatzinfo` whose `Wert` is preset to the same string as its
            // key. It sets no length limit, unlike the separate `Strasse` and `Hausnummer` fields
            // that follow.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "StrasseHausnummer", AnzeigeText = "Straße Hausnummer", Typ = BT_Typ.Zusatzinfo, PflichtFeld = true,Wert="StrasseHausnummer"}; }
        }
        /// <summary>
        /// Adresse: Straße
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Strasse
        {
            // Street is required and limited by the `BT_Partneranschrift` property `Strasse`.
            // `Hausnummer` below uses the same lookup on its own property but is not marked
            // required.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "Strasse", AnzeigeText = "Straße", PflichtFeld = true, Max = BT_Basis.GetMaxFeldlaenge("Strasse", typeof(BT_Partneranschrift)) }; }
        }
        /// <summary>
        /// Adresse: Hausnummer
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Hausnummer
        {
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "Hausnummer", AnzeigeText = "Hausnummer", Max = BT_Basis.GetMaxFeldlaenge("Hausnummer", typeof(BT_Partneranschrift)) }; }
        }
        /// <summary>
        /// Adresse: Bundesland
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Bundesland
        {
            // Selection from the shared `Bundeslaender` list; not required and without a default
            // value.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "Bundesland", AnzeigeText = "Bundesland", AuswahlListe = BT_Auswahllisten.Bundeslaender }; }
        }

        /// <summary>
        /// Person: Familienstand
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Familienstand
        {
            // Uses the `FamilienstaendeErweitert` list rather than a shorter marital-status list;
            // the key is `PersFamStand`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "PersFamStand", AnzeigeText = "Familienstand", AuswahlListe = BT_Auswahllisten.FamilienstaendeErweitert }; }
        }

        /// <summary>
        /// Person: Beruf
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Beruf(BT_Person person, bool istPflichtfeld = false, bool istAnzeigetexBeruf = false)
        {
            // ComboBox with no `AuswahlListe` set here, so any entries must come from elsewhere.
            // The field is required only when `istPflichtfeld` is true.
            var beruf = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "PersBeruf", 
                AnzeigeText = "Ausgeübte Tätigkeit",
                PflichtFeld = istPflichtfeld,
                Typ = BT_Typ.ComboBox,
            };

            // The display text changes from `Ausgeübte Tätigkeit` to `Beruf` when the flag is set;
            // the key stays `PersBeruf` in both cases.
            if (istAnzeigetexBeruf)
                beruf.AnzeigeText = "Beruf";

            return beruf;
        }

        /// <summary>
        /// Person: Stellung
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> StellungImBeruf(BT_PersonArt? personArt, bool istAnalyse)
        {
            // Starts with the insurance-check list `StellungenAnalyseVersicherungscheck` and the
            // text `Stellung im Beruf`; both are kept when `istAnalyse` is false.
            var stellungBeruf = new BT_ErfassungsfeldInfo<string> { Schluessel = "PersStellung", AnzeigeText = "Stellung im Beruf", AuswahlListe = BT_BerufsstandInfo.StellungenAnalyseVersicherungscheck };
            // In analysis mode the text becomes `Person ist` and `UpdateNoetig` is set. Only a
            // `Kunde` also switches to the customer list, so a partner, a child or a null
            // `personArt` in analysis mode keeps the insurance-check list under the new text.
            if (istAnalyse)
            {
                stellungBeruf.AnzeigeText = "Person ist";
                stellungBeruf.UpdateNoetig = true;
                if (personArt == BT_PersonArt.Kunde)
                {
                    stellungBeruf.AuswahlListe = BT_BerufsstandInfo.StellungenAnalyseKunde;
                }
            }
            return stellungBeruf;
        }

        /// <summary>
        /// Person : Arbeitgeber
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Arbeitgeber
        {
            // Free-text field with no length limit and no required flag. The key `PernArbeitgeber`
            // must be used exactly as written.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "PernArbeitgeber", AnzeigeText = "Arbeitgeber" }; }
        }

        /// <summary>
        /// Person: E-Mail-Adresse
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Email
        {
            // Free-text e-mail field; no length limit or format rule is set here.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "EMail", AnzeigeText = "E-Mail-Adresse" }; }
        }

        /// <summary>
        /// Person: Wohnsituation
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Wohnsituation
        {
            get
            {
                // The list comes from `BT_MieteEigentumInfo.Liste()` and is fetched again on each
                // access; the field has `UpdateNoetig` true.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "WohnenMieteEigentum",
                    AnzeigeText = "Wohnsituation",
                    AuswahlListe = BT_MieteEigentumInfo.Liste(),
                    UpdateNoetig = true
                };
            }
        }

        /// <summary>
        /// Person: Besitzt Immobilie
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BesitzImmobilieJaNein
        {
            // The key `BesitzImmobilieJN` pairs with the display text `Vermietete Immobilie`. It
            // is a yes/no field with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "BesitzImmobilieJN", AnzeigeText = "Vermietete Immobilie", UpdateNoetig = true}; }
        }

        /// <summary>
        /// Person: Wohntyp
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Gebaeudetyp
        {
            // Building type is required, with its choices from
            // `BT_ImmoblienTypInfo.ListeWohnsituation()`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "WohnenTyp", AnzeigeText = "Gebäudetyp", AuswahlListe = BT_ImmoblienTypInfo.ListeWohnsituation(), PflichtFeld = true}; }
        }

        /// <summary>
        /// Person: Hobby
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> HobbyPartner
        {
            // Hobby text for the partner, limited by the length of the `Bezeichnung` property of
            // `BT_Hobby`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "HobbyDesPartners", AnzeigeText = "Hobbys", Max = BT_Basis.GetMaxFeldlaenge("Bezeichnung", typeof(BT_Hobby)) }; }
        }

        /// <summary>
        /// Kind: Zuordnung Steuer
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZuordnungSteuer
        {
            get
            {
                // Assigns a child's child benefit or tax allowance to a parent. Required, with the
                // analysis tax list from `BT_KundePartnerInfo`.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "PersKindSteuer",
                    AnzeigeText = "Kindergeld/Kinderfreibetrag",
                    AuswahlListe = BT_KundePartnerInfo.AuswahlEintragListeAnalyseSteuer,
                    PflichtFeld = true
                };
            }
        }

        /// <summary>
        /// Kind: Zuordnung Riester
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZuordnungRiester
        {
            get
            {
                // Same source class as the tax assignment above but with the Riester list, and
                // this field is not required.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "PersKindRiester",
                    AnzeigeText = "Zuordnung Riester",
                    AuswahlListe = BT_KundePartnerInfo.AuswahlEintragListeAnalyseRiester
                };   
            }        
        }

        /// <summary>
        /// Weiterer Partner?
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> WeitereEingabePartner
        {
            // Yes/no question with `UpdateNoetig`; `WeitereEingabeKind` below follows the same
            // pattern, each with its own fixed key.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "WeitereEingabePartner", AnzeigeText = "Partner vorhanden?", UpdateNoetig = true }; }
        }

        /// <summary>
        /// Weiteres Kind vorhanden?
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> WeitereEingabeKind
        {
            // Same pattern as the partner question above, with its own fixed key
            // `WeitereEingabeKind`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "WeitereEingabeKind", AnzeigeText = "Kind vorhanden?", UpdateNoetig = true }; }
        }

        /// <summary>
        /// Person: Monatliches Bruttoeinkommen
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> MtlBrutto(BT_Person person, BT_PersonArt? personArt)
        {
            // Monthly gross income in EUR with `UpdateNoetig`. `personArt` is not read in this
            // method.
            var brutto = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "GehaltBruttoMtl",
                AnzeigeText = "Monatliches Bruttoeinkommen",
                Einheit = "EUR",
                UpdateNoetig = true
            };
            // Required for everyone except persons for whom `person.IstBeamter()` returns true;
            // for them the field stays optional.
            if (!person.IstBeamter() )
                brutto.PflichtFeld = true;

            return brutto;
        }

        /// <summary>
        /// Person: Jahresbrutto
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> AnnoBrutto
        {
            // Yearly gross income, in the same unit and with the same update flag as the monthly
            // value, but never marked required.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "GehaltBruttoAnno", AnzeigeText = "Aktuelles Jahresbruttoeinkommen", Einheit = "EUR", UpdateNoetig = true }; }
        }
        
        /// <summary>
        /// Person: Nettoeinkommen
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> NettoVorgabeart(BT_Person person, BT_PersonArt? personArt)
        {
            // The default is the enum member name of `Durchschnitt` produced by `ToString()`. It
            // uses the same form as the `Schluessel` comparison below, which matches list entries
            // against enum member names.
            var nettovorgabe = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VorgabeArt",
                AnzeigeText = "Vorgabeart Nettoeinkommen",
                AuswahlListe = BT_NaeherungErfassungInfo.Liste(),
                UpdateNoetig = true,
                PflichtFeld = true,
                StandardWert = BT_ST_NaeherungErfassung.Durchschnitt.ToString()
            };
            // Self-employed or non-working persons may only enter the net amount themselves. The
            // list is reduced to entries whose `Schluessel` equals the `Kundeneingabe` name, that
            // entry becomes the default, and the field gets the `Deaktiviert` flag. If the list
            // has no such entry, it ends up empty while the default still names `Kundeneingabe`.
            if (person.IstSelbststaendig() || person.IstNichtErwerbstaetig())
            {
                // `RemoveAll` changes, in place, the list object that
                // `BT_NaeherungErfassungInfo.Liste()` returned.
                nettovorgabe.AuswahlListe.RemoveAll(x => x.Schluessel != BT_ST_NaeherungErfassung.Kundeneingabe.ToString());
                nettovorgabe.StandardWert = BT_ST_NaeherungErfassung.Kundeneingabe.ToString();
                nettovorgabe.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
            }
            return nettovorgabe;
        }

        /// <summary>
        /// Person: Netto
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> MtlNetto(BT_Person person)
        {
            // The key and unit stay the same for every person; only the display text changes.
            var nettoMtl = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "GehaltNettoMtl",
                AnzeigeText = "Monatliches Nettoeinkommen",
                Einheit = "EUR"
            };
            // For self-employed persons the label speaks of available monthly income instead of
            // net income; all other persons keep `Monatliches Nettoeinkommen`.
            if (person.IstSelbststaendig())
                nettoMtl.AnzeigeText = "Verfügbares Einkommen monatlich";
            return nettoMtl;
        }

        /// <summary>
        /// Person: VWL AG
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> GehaltVwlAG
        {
            // Employer share of capital-forming payments, in EUR, with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "GehaltVwlAG", AnzeigeText = "VWL (Arbeitgeberanteil)", Einheit = "EUR", UpdateNoetig = true }; }
        }

        /// <summary>
        /// Person: Sonstige Einnahmen
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> EinnahmenSonstige
        {
            // Other monthly income in EUR; neither required nor flagged for update.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "EinnahmenSonstige", AnzeigeText = "Sonstige Einnahmen monatlich", Einheit = "EUR" }; }
        }

        /// <summary>
        /// Ausgabe : Betrag
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> AusgabeBetrag
        {
            // Only the key `Betrag` is set: no display text, unit, bounds or list. Whatever shows
            // the field must supply its label.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "Betrag" }; }
        }

        /// <summary>
        /// Ausgabe: Zahlweise
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AusgabeZahlweise
        {
            // Expense payment frequency from `ZahlungsweisenNichtEinmalig`, with key `Zahlweise`
            // and no display text.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "Zahlweise", AuswahlListe = BT_Auswahllisten.ZahlungsweisenNichtEinmalig }; }
        }

        /// <summary>
        /// Ausgabe : Karfe Art
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AusgabeArt
        {
            // Expense type, chosen from `BT_KreditArtInfo.Liste()`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "AusgabeArt",  AnzeigeText = "Art", AuswahlListe = BT_KreditArtInfo.Liste() }; }
        }

        /// <summary>
        /// Ausgabe : Ratenhöhe
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> AusgabeRatenhoehe
        {
            // Loan instalment in EUR. The keys `Dahrlehen` and `DahrlehenZahlweise` are spelled
            // differently from `DarlehenAblauf` below, so each must be looked up exactly as
            // written.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "Dahrlehen", AnzeigeText = "Rate", Einheit = "EUR" }; }
        }

        /// <summary>
        /// Ausgabe : Kart Zahlweise
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> AusgabeKreditZahlweise
        {
            // Payment frequency of the loan, from the same list as the expense frequency but under
            // key `DahrlehenZahlweise` with a display text.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "DahrlehenZahlweise", AnzeigeText = "Zahlweise", AuswahlListe = BT_Auswahllisten.ZahlungsweisenNichtEinmalig }; }
        }

        /// <summary>
        /// Ausgabe : Kreditende
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> AusgabeAblauf
        {
            // Loan end date, with no bounds, unlike the contract date fields.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "DarlehenAblauf", AnzeigeText = "Ablauf (Kreditende)" }; }
        }

        /// <summary>
        /// Person: Gehalt Anzahl
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> GehaltAnzahl
        {
            get
            {
                // Number of salaries per year: default 12, allowed range 1 to 24. For example, 13
                // for a thirteenth monthly salary lies inside the range, while 0 or 25 lie outside
                // it.
                var standardWert = 12;
                var wertMin = 1;
                var wertMax = 24;
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "GehaltAnzahl",
                    AnzeigeText = "Anzahl der Gehälter",
                    StandardWert = standardWert,
                    PflichtFeld = true,
                    UpdateNoetig = true,
                    Min = wertMin,
                    Max = wertMax
                };
            }
        }

        /// <summary>
        /// Person: Lohnsteuerklasse
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GehaltSteuerklasse(List<BT_AuswahlEintrag<string>> auswahlliste)
        {
            // The caller supplies the tax-class list, and it is assigned as given. The field is
            // required with `UpdateNoetig` and has no default, so it starts empty.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "LstKl",
                AnzeigeText = "Lohnsteuerklasse",
                PflichtFeld = true,
                UpdateNoetig = true,
                AuswahlListe = auswahlliste
            };
        }

        /// <summary>
        /// Person: Kirchensteuerpflichtig
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GehaltKiSt
        {
            // Church-tax liability as a required yes/no field with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "GehaltKiSt", AnzeigeText = "Kirchensteuerpflichtig", PflichtFeld = true, UpdateNoetig = true }; }
        }

        /// <summary>
        /// Person: Pflegeversicherung Zusatz
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> BeitragsuschlagFuerPflegeversicherung(BT_Geschaeftsvorgang daten, BT_Person person)
        {
            // The default is true when the `BT_SteuerRechner` built from `daten` reports no
            // children and no age under 23 for this partner. The calculator is created just for
            // this call.
            var pvZusatz = new BT_ErfassungsfeldInfo<bool?>
            {
                Schluessel = "GehaltPflegeZusatz",
                AnzeigeText = "Pflegeversicherung - Beitragszuschlag für Kinderlose",
                UpdateNoetig = true,
                StandardWert = !new BT_SteuerRechner(daten).MitKindernOderUnter23(person.PartnerID)
            };
            // Separately from the default, the field gets the `Aktualisiert` flag when `daten`
            // lists any children for the person or the person is younger than 23 on the tax date.
            var kinder = daten.GetKinderZuPerson(person.PartnerID);
            // The tax date is today when the person has no income-tax data; otherwise it comes
            // from `SteuerTermin()` on that data.
            var steuertermin = person.Einkommenssteuer == null ? DateTime.Today : person.Einkommenssteuer.SteuerTermin();
            var alter = person.Lebensalter(steuertermin);
            // Example: a person aged 22 on the tax date with no children gets the flag, and so
            // does a person aged 40 with one child. An unknown age, returned as null, can only
            // lead to the flag through children.
            if (kinder.Any() || (alter.HasValue && alter < 23))
                pvZusatz.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            return pvZusatz;
        }

        /// <summary>
        /// Bestehender Vertrag: Überpunkt
        /// </summary>
        public static BT_ErfassungsfeldInfo OberpunktBestehenderVertrag(int? idx)
        {
            // The index is appended as text: `idx` 3 gives `GrpBestehenderVertrag3`, and null
            // gives the bare key. Groups built for several contracts thus get distinct keys only
            // when an index is passed.
            string schluessel = "GrpBestehenderVertrag";
            if (idx != null)
                schluessel += idx.Value;
            var efi = BT_ErfassungsfeldFabrik.InfoOberpunkt(schluessel, "bestehender Vertrag");
            // `Kennzeichen` is assigned here, not added through `AddKennzeichen`, so any value
            // that `InfoOberpunkt` put into this property is replaced by `Rechtsbuendig`.
            efi.Kennzeichen = BT_Kennzeichen.Rechtsbuendig;
            return efi;
        }

        /// <summary>
        /// Bestehender Vertrag: LV bei bestehender Gesellschaft
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> EvradorVertragJaNein(BT_Analyseparameter parameterliste)
        {
            // The question text starts with a default and is replaced by type checks in this
            // order. A composite contract that `IstRechtsschutz` reports as legal protection comes
            // first, then a motor contract, then any other composite contract, then a private
            // health contract. A composite contract that is not legal protection ends with the
            // same text as the default. Other types, or a null contract, keep the default.
            string fragentext = "MUSTERVERSICHERUNG";
            var vertrag = parameterliste.Vertrag as BT_KompositVertrag;
            var pkv = parameterliste.Vertrag as BT_PkvVertrag;
            var kfz = parameterliste.Vertrag as BT_KfzVertrag;
            if (vertrag != null && vertrag.IstRechtsschutz())
                fragentext = "MRB - Muster Rechtsbeistand";
            else if (kfz != null)
                fragentext = "MUSTERVERSICHERUNG / MUSTERAUTO";
            else if (vertrag != null)
                fragentext = "MUSTERVERSICHERUNG";
            else if (pkv != null)
                fragentext = "Vertrag bei MUSTERVERSICHERUNG?";
            // `InfoBool` builds the yes/no field; the key `VtrgNbgJN` is the same whichever text
            // was chosen.
            return BT_ErfassungsfeldFabrik.InfoBool("VtrgNbgJN", fragentext);
        }

        /// <summary>
        /// Bestehender Vertrag: Gesellschaft
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Gesellschaft
        {
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgGesellschaft", AnzeigeText = "Gesellschaft" }; }
        }
        
        /// <summary>
        /// Bestehender Vertrag: VSNR
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Vsnr
        {
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgVsnr", AnzeigeText = "VSNR" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Beginn mit Standardtext
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VertragBeginn()
        {
            // Delegates with the text `Beginn`, so both overloads share the key and the lower
            // bound.
            return VertragBeginn("Beginn");
        }

        /// <summary>
        /// Bestehender Vertrag: Beginn
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VertragBeginn(string anzeigeText)
        {
            // The key is `VtrgBeginn` whatever display text is passed; the lower bound is the same
            // fixed early date used for birth dates.
            return new BT_ErfassungsfeldInfo<DateTime?>
            { 
                Schluessel = "VtrgBeginn",
                AnzeigeText = anzeigeText,
                Min = new DateTime(1900, 01, 01)
            };
        }

        /// <summary>
        /// Bestehender Vertrag: Ablauf
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VertragEnde
        {
            // Expiry uses a later fixed lower bound than the start date above, and `UpdateNoetig`
            // true.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "VtrgEnde", AnzeigeText = "Ablauf", Min = new DateTime(2000, 01, 01), UpdateNoetig=true}; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> SbWert
        {
            // Default 0 with format `#,##0`, which groups thousands and drops decimals. For
            // example, 2500 is shown as 2,500 or 2.500 depending on culture.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgSelbstbeteiligungWert", AnzeigeText = "Selbstbeteiligung", Einheit = "EUR", StandardWert = 0, AnzeigeFormat = "#,##0" }; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> Beitrag
        {
            // Premium amount in EUR; unlike the deductible above, it has no default and no format.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgBeitrag", AnzeigeText = "Beitrag", Einheit = "EUR" }; }
        }

        public static BT_ErfassungsfeldInfo<string> Zahlweise
        {
            // Uses the full `Zahlungsweisen` list, not `ZahlungsweisenNichtEinmalig` as the
            // expense frequency fields do.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgZw", AnzeigeText = "Zahlweise", AuswahlListe = BT_Auswahllisten.Zahlungsweisen }; }
        }

        /// <summary>
        /// Notiz
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Notiz
        {
            // Contract note under key `VtrgNotiz`; the adviser note `NotizVermittler` further down
            // uses the key `Notiz`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgNotiz", AnzeigeText = "Notiz" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Vertrag vorhanden?
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VertragVorhanden
        {
            // Yes/no question whether a contract exists, with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VertragVorhanden", AnzeigeText = "Vertrag vorhanden?", UpdateNoetig = true }; }
        }

        /// <summary>
        /// Zyklischer Konstruktor: Weitere Eingabe?
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> WeitereEingabe(string anzeigetext)
        {
            // Default text `Weiteren Vertrag?`. A null or empty `anzeigetext` keeps it; any other
            // string replaces it. The key is `WeitereEingabe` in every case.
            var efi = new BT_ErfassungsfeldInfo<bool?> { Schluessel = "WeitereEingabe", AnzeigeText = "Weiteren Vertrag?", UpdateNoetig = true };
            if (!string.IsNullOrEmpty(anzeigetext)) 
                efi.AnzeigeText = anzeigetext;
            return efi;
        }

        /// <summary>
        /// Bestehender Vertrag: KFZ
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> KfzVersicherungsart(BT_KfzVertrag kfzVertrag)
        {
            // Motor contract type, with choices from `ListeKfz(kfzVertrag)`. The key `VtrgSparte`
            // is shared with `HaftpflichtVersicherungsart` and `WohngebaeudeHausrat`, each of
            // which has its own list.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VtrgSparte",
                AnzeigeText = "Art",
                AuswahlListe = BT_RisikoSparteInfo.ListeKfz(kfzVertrag),
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Bestehender Vertrag: KFZ-Kennzeichen
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Kennzeichen
        {
            // Plain text for the vehicle registration number, with no bounds.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgKfzKennzeichen", AnzeigeText = "Kennzeichen" }; }
        }
        /// <summary>
        /// Bestehender Vertrag: Kasko
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Kasko
        {
            // Motor cover type, chosen from `BT_KaskoArtInfo.Liste()`, with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgKasko", AnzeigeText = "Deckung", AuswahlListe = BT_KaskoArtInfo.Liste(), UpdateNoetig = true }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Herstellerschlüsselnummer
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Herstellerschluesselnr
        {
            // `Min` and `Max` are both the string `4` on this string field; `Typschluesselnr`
            // below uses the string `3` for both.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgHsn", AnzeigeText = "Herstellerschlüsselnummer (HSN)", Min = "4", Max = "4" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Typschlüsselnummer
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Typschluesselnr
        {
            // Same pattern as the HSN field, with both bounds set to the string `3`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgTsn", AnzeigeText = "Typschlüsselnummer (TSN)", Min = "3", Max = "3" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: SFK Kfz Haftpflicht
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SchadenfreiheitsklasseKh
        {
            // No-claims class for motor liability, chosen from `BT_SfkHaftpflichtInfo.Liste()`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgSfKfzHaftpflicht", AnzeigeText = "Schadenfreiheitsrabatt Haftpflicht", AuswahlListe = BT_SfkHaftpflichtInfo.Liste() }; }
        }

        /// <summary>
        /// Bestehender Vertrag: SFK Kfz Vollkasko
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> SchadenfreiheitsklasseVk
        {
            // No-claims class for comprehensive cover; it uses the kasko list rather than the
            // liability list above.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgSfVollkasko", AnzeigeText = "Schadenfreiheitsrabatt Vollkasko", AuswahlListe = BT_SfkKaskoInfo.Liste() }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Kilometer p. a.
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> KmProJahr
        {
            // Integer field with format `#,##0`. For example, 15000 km shows with a grouping
            // separator and no decimals.
            get { return new BT_ErfassungsfeldInfo<int?> { Schluessel = "VtrgKmProJahr", AnzeigeFormat = "#,##0", AnzeigeText = "Jährliche Fahrleistung", Einheit = "km"}; }
        }

        /// <summary>
        /// Bestehender Vertrag: Erstzulassung
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> Erstzulassung
        {
            // First registration date, with no bounds set.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "VtrgErstzulassung", AnzeigeText = "Erstzulassung"}; }
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherungsnehmer seit
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VersicherungsnehmerSeit
        {
            // The key `VtrgErstzulassungVN` shares a prefix with `VtrgErstzulassung` but is a
            // separate field, labelled as the date since which the holder has been insured.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "VtrgErstzulassungVN" , AnzeigeText = "Versicherungsnehmer seit" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Selbstbeteiligung Vollkasko
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> SbVollkasko
        {
            // Default 0 and thousands format, like `SbWert`; the partial-cover deductible below
            // has the same settings under its own key.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgSelbstbeteiligungKfzVk", AnzeigeText = "Selbstbeteiligung Vollkasko", Einheit = "EUR", StandardWert = 0, AnzeigeFormat = "#,##0" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Selbstbeteiligung Teilkasko
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> SbTeilkasko
        {
            // Same settings as the comprehensive-cover deductible above, under key
            // `VtrgSelbstbeteiligungKfzTk`.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgSelbstbeteiligungKfzTk", AnzeigeText = "Selbstbeteiligung Teilkasko", Einheit = "EUR", StandardWert = 0, AnzeigeFormat = "#,##0" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: GAP Deckung 
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> GapDeckung
        {
            // Yes/no field for GAP cover, with no flags.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VertragGapDeckung", AnzeigeText = "GAP-Deckung"}; }
        }

        /// <summary>
        /// Bestehender Vertrag: Todes-Wert
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> UnfallTod
        {
            // `Min` 0, so negative amounts fall below the range. The accident pension, the basic
            // sum and the maximum sum use the same lower bound.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgTodWert", AnzeigeText = "Todesfallleistung", Einheit = "EUR", Min = 0, AnzeigeFormat = "#,##0" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Unfallrente
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> UnfallRente
        {
            // Monthly accident pension in EUR, with lower bound 0 and the thousands format.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgRente", AnzeigeText = "Unfallrente", Einheit = "EUR", Min = 0, AnzeigeFormat = "#,##0" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Assistance
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> Assistance
        {
            // Assistance services, chosen from `BT_UnfallAssistanceInfo.Liste()`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgAssistance", AnzeigeText = "Assistance-Leistungen", AuswahlListe = BT_UnfallAssistanceInfo.Liste() }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Invaliditäts-Grundsumme
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> VertragGrundsumme
        {
            // Basic disability sum in EUR, lower bound 0, with the thousands format.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgGrundsumme", AnzeigeText = "Invaliditäts-Grundsumme", AnzeigeFormat = "#,##0", Einheit="EUR", Min = 0 }; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> VertragHoechsstumme
        {
            // Maximum disability sum, with the same settings as the basic sum under its own key.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgHoechsstumme", AnzeigeText = "Invaliditäts-Höchstsumme", AnzeigeFormat = "#,##0", Einheit = "EUR", Min = 0 }; }
        }
        public static BT_ErfassungsfeldInfo<decimal?> VertragUnfalltagegeld
        {
            // Accident daily allowance in EUR, with no bounds or format.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgUnfalltagegeld", AnzeigeText = "Unfall-Tagegeld", Einheit = "EUR" }; }
        }
        public static BT_ErfassungsfeldInfo<int?> VertragUnfallAbTag
        {
            // Day from which the allowance is paid, as an integer with no bounds.
            get { return new BT_ErfassungsfeldInfo<int?> { Schluessel = "VtrgUnfallAbTag", AnzeigeText = "Ab Tag" }; }
        }
        public static BT_ErfassungsfeldInfo<decimal?> VertragKrankenhaustagegeld
        {
            // Hospital daily allowance after an accident, in EUR.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgKrankenhaustagegeld", AnzeigeText = "Unfall Krankenhaustagegeld", Einheit = "EUR" }; }
        }
        public static BT_ErfassungsfeldInfo<decimal?> VertragKosmetischeOperationen
        {
            // Cover for cosmetic surgery in EUR, with the thousands format.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgKosmetischeOp", AnzeigeText = "Kosmetische Operationen", Einheit = "EUR", AnzeigeFormat = "#,##0" }; }
        }
        public static BT_ErfassungsfeldInfo<bool?> VertragSummeUnbegrenzt
        {
            // Yes/no field for unlimited cover; `VertragSumme` below carries the amount for
            // limited cover.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgSummeUnbegrenzt", AnzeigeText = "Unbegrenzte Deckungssumme" }; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> VertragSumme
        {
            // Cover sum in EUR, with the thousands format.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgSumme", AnzeigeText = "Deckungssumme", Einheit = "EUR", AnzeigeFormat = "#,##0" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Übergangsleistung
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> UnfallUebergangsleistung
        {
            get
            {
                // The key starts with `Vertrag` rather than the `Vtrg` prefix most contract fields
                // use, so it must be matched exactly.
                return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "VertragUebergangsleistung",
                    AnzeigeText = "Übergangsleistung",
                    Einheit = "EUR"
                };
            }
        }

        /// <summary>
        /// Bestehender Vertrag: Art Tarifname (für BAV)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragTarifArt()
        {
            // The list is read once, so list and default come from the same object. `First()`
            // throws an `InvalidOperationException` when the list is empty.
            var tarifarten = BT_TarifartVersorgungInfo.ListePrivatBav();
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VtrgTarifArt",
                AnzeigeText = "Art",
                AuswahlListe = tarifarten,
                StandardWert = tarifarten.First().Schluessel,
                PflichtFeld = true,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Bestehender Vertrag: Name Tarif (für DAZ)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragBezeichnung
        {
            // The key is `VtrgBezeichnung`, but the display text is `Tarifart`; the field is
            // required.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgBezeichnung", AnzeigeText = "Tarifart", PflichtFeld = true }; }
        }

        /// <summary>
        /// Bestehender Vertrag: BU->BUZ oder EU->EUZ 
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragBuArt()
        {
            // Same pattern as the tariff type: one list object provides both the choices and the
            // first `Schluessel` as default, and `First()` throws on an empty list.
            var buarten = BT_BuArtInfo.Liste();
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VertragBuArt",
                AnzeigeText = "Art",
                AuswahlListe = buarten,
                StandardWert = buarten.First().Schluessel,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Bestehender Vertrag: Auszahlungsweise BZ 
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragBuAuszahlungsweise(BT_BestehenderVertrag bestehenderVertrag)
        {
            // The cast assumes a BU contract. Any other contract type yields null here, and
            // .Leistung then throws. The Pflegjalvenex flag decides which payout options are
            // offered.
            var buarten = BT_AuszahlungInfo.Liste((bestehenderVertrag as BT_BuVertrag).Leistung.Any(x => x.BuArtID == BT_ST_BuArtID.Pflegjalvenex));
            // The default is the first entry's `Wert`, not its `Schluessel` as in the other list
            // fields of this class.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VtrgBuAuszahlungsweise",
                AnzeigeText = "Vorgabeart",
                AuswahlListe = buarten,
                StandardWert = buarten.First().Wert,
                UpdateNoetig = true
            };
        }

        /// <summary>
        /// Bestehender Vertrag : Betrag
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> VertragBuWert(BT_BestehenderVertrag vertrag)
        {
            // Any benefit paid once (`Einmalig_6`) switches the text to `Leistung`. With none,
            // including an empty benefit list, the text is `Mtl. Rente`.
            var einmaligeLeistung = vertrag.Leistung.Any(x => x.Auszahlungsweise == BT_ST_Zahlungsweise.Einmalig_6);
            var anzeigeText = einmaligeLeistung ? "Leistung" : "Mtl. Rente";
            // Range 0 to 999999.99 EUR. The upper bound is built from a double literal through the
            // `decimal` constructor.
            return new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "VtrgBUWert",
                AnzeigeText = anzeigeText,
                Min = 0,
                Max = new decimal(999999.99),
                Einheit = "EUR"
            };

        }


        /// <summary>
        /// Bestehender Vertrag: Leistung bis
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VertragBuEnde
        {
            // Benefit end date, with the same later lower bound as the contract expiry.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "VtrgBUEnde", AnzeigeText = "Leistung bis", Min = new DateTime(2000, 01, 01) }; }
        }

        /// <summary>
        /// Bestehender Vertrag: DreadDisease Zusatzbaustein (SchellHilfe) 
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> DreadDiseaseZusatzbaustein
        {
            // Yes/no field for the dread-disease add-on, with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "DreadDiseaseBaustein", AnzeigeText = "Dread Disease Zusatzbaustein (SchnellHilfe)", UpdateNoetig = true }; }
        }

        /// <summary>
        /// Bestehender Vertrag: DreadDisease Zusatzbaustein Leistung 
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> DreadDiseassZusatzbausteinLeistung
        {
            // Benefit amount of the add-on in EUR.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "DreadDiseaseLeistung", AnzeigeText= "Leistung", Einheit= "EUR" }; }
        }

        /// <summary>
        /// Bestehender Vertrag : Risikoabsicherung: Vorgabeart
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragAlterArt
        {
            // List from `BT_AuszahlungInfo.Liste()` called without an argument, with no default.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VertragAlterArt", AnzeigeText = "Vorgabeart", AuswahlListe = BT_AuszahlungInfo.Liste() }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Risikoabsicherung: Betrag
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> VertragAlterWert
        {
            // Benefit amount in EUR, with no bounds.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VertragAlterWert", AnzeigeText = "Leistung", Einheit = "EUR" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Risikoabsicherung: Ablauf
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> VertragAlterEnde(bool istVersicherungsCheck)
        {
            // The text is `Leistung ab/am` by default and `Ablauf` in insurance-check mode. Key,
            // lower bound and update flag stay the same in both modes.
            var efi = new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "VtrgAlterEnde", AnzeigeText = "Leistung ab/am", UpdateNoetig = true, Min = new DateTime(2000, 01, 01) };
            if (istVersicherungsCheck)
                efi.AnzeigeText = "Ablauf";
            return efi;
        }

        /// <summary>
        /// Risikoabsicherung: Sparte Beruf
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RisikoSparteBeruf
        {
            // The questions for Beruf, Verkehr and Privat carry `BerechnungsFrageIstAbsicherung`.
            // `GrundstueckMiete` and `Strafrecht` below are `Versicherungscheck` fields without
            // that flag.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "RisikoSparteBeruf", AnzeigeText = "Beruf", Typ = BT_Typ.Versicherungscheck, Kennzeichen =BT_Kennzeichen.BerechnungsFrageIstAbsicherung}; }
        }

        /// <summary>
        /// Risikoabsicherung: Sparte Verkehr
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RisikoSparteVerkehr
        {
            // Same type and flag as the `Beruf` question, under key `RisikoSparteVerkehr`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "RisikoSparteVerkehr", AnzeigeText = "Verkehr", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }

        /// <summary>
        /// Risikoabsicherung: Sparte Privat
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RisikoSpartePrivat
        {
            // Same type and flag as the `Beruf` question, under key `RisikoSpartePrivat`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "RisikoSpartePrivat", AnzeigeText =  "Privat", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }

        /// <summary>
        /// Risikoabsicherung: Sparte Grundstuck_Miete (Eigentum, Eigentümer/Mieter)
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RisikoSparteGrundstueckMiete
        {
            // `Versicherungscheck` field without `BerechnungsFrageIstAbsicherung`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "RisikoSparteGrundstueckMiete", AnzeigeText = "Eigentümer/Mieter", Typ = BT_Typ.Versicherungscheck }; }
        }

        /// <summary>
        /// Risikoabsicherung: Sparte Strafrecht
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> RisikoSparteStrafrecht
        {
            // Also a `Versicherungscheck` field without `BerechnungsFrageIstAbsicherung`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "RisikoSparteStrafrecht", AnzeigeText = "Strafrechtsschutz", Typ = BT_Typ.Versicherungscheck }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Art (Haftpflicht)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> HaftpflichtVersicherungsart
        {
            // Liability type under the shared key `VtrgSparte`, with choices from
            // `ListeHaftpflicht()`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgSparte", AnzeigeText = "Art", AuswahlListe = BT_RisikoSparteInfo.ListeHaftpflicht(), UpdateNoetig = true }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Art (Gebäude, Hausrat)
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> WohngebaeudeHausrat(BT_GruppeRisikoSparte? gruppe)
        {
            // `gruppe` may be null; it is passed unchanged to `ListeHabUndGut`, which decides the
            // choices. The key is again `VtrgSparte`.
            return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgSparte", AnzeigeText = "Art",UpdateNoetig = true, AuswahlListe = BT_RisikoSparteInfo.ListeHabUndGut(gruppe) };
        }

        /// <summary>
        /// Bestehender Vertrag: Gebäudewert Vorgabeart
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> WohnenGebaeudeWertTyp
        {
            // How the building value is given, chosen from `BT_GebaeudeWertInfo.Liste()`, with
            // `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "WohnenGebaeudeWertTyp", AnzeigeText = "Gebäudewert Vorgabeart", AuswahlListe = BT_GebaeudeWertInfo.Liste(), UpdateNoetig = true }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Gebäudewert
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> WohnenGebaeudeWert(BT_Analyseparameter parameterliste)
        {
            // The property linked to the contract is fetched through the analysis. It must not be
            // null, because its `Werteinheit` is read without a check.
            var immobilie = parameterliste.Analyse.GetImmobilie(parameterliste.Vertrag);
            var gebaeudeWert = new BT_ErfassungsfeldInfo<decimal?>
                                {
                                    Schluessel = "WohnenGebaeudeWert",
                                    AnzeigeText = "Gebäudewert",
                                    AnzeigeFormat = "#,##0"
                                };
            // EUR for the currency unit, `Mark` for `Mark1914_21`. Any other unit leaves `Einheit`
            // unset, so the value is shown without a unit.
            switch (immobilie.Werteinheit)
            {
                case BT_ST_Berechnungseinheit.WaehrungGemWaehrunsschluessel_20:
                    gebaeudeWert.Einheit = "EUR";
                    break;
                case BT_ST_Berechnungseinheit.Mark1914_21:
                    gebaeudeWert.Einheit = "Mark";
                    break;
            }
            return gebaeudeWert;
        }

        /// <summary>
        /// Bestehender Vertrag: Wohnfläche in Quadratmeter
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> Wohnflaeche
        {
            // Living area in square metres, at most 9999, with grouping separators.
            get { return new BT_ErfassungsfeldInfo<int?> { Schluessel = "WohnenFlaeche", AnzeigeText = "Wohnfläche", AnzeigeFormat = "#,##0", Einheit="qm", Max = 9999 }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Baujahr
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> WohnenBaujahr
        {
            // `###0` prints no grouping separator, so a four-digit value is shown as four plain
            // digits.
            get { return new BT_ErfassungsfeldInfo<int?> { Schluessel = "WohnenBaujahr", AnzeigeText = "Baujahr", AnzeigeFormat = "###0" }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Feuer
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenFeuer
        {
            // Fire, tap water, storm, backflow, electronics and overvoltage carry
            // `BerechnungsFrageIstAbsicherung`; the building `Elementar` field and `Fahrrad` do
            // not.
            get  {  return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenFeuer", AnzeigeText = "Feuer", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung };}
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Leitungswasser
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenLeitungswasser
        {
            // Same type and flag as the fire question, under key
            // `VersicherteGefahrenLeitungswasser`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenLeitungswasser", AnzeigeText = "Leitungswasser", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
       }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Sturm
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenSturm
        {
            // Same type and flag as the fire question, under key `VersicherteGefahrenSturm`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenSturm", AnzeigeText = "Sturm" , Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Elementar
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenElementar
        {
            // Building variant without the flag. `VersicherteGefahrenElementarHausrat` below shows
            // the same text `Elementar`, but under a different key and with the flag.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenElementar", AnzeigeText = "Elementar", Typ = BT_Typ.Versicherungscheck }; }
        }


        /// <summary>
        /// Household-contents variant of the natural-hazards question, with
        /// `BerechnungsFrageIstAbsicherung`.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenElementarHausrat
        {
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenElementarHausrat", AnzeigeText = "Elementar", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Rückstau
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenRueckstau
        {
            // Same type and flag as the fire question, under key `VersicherteGefahrenRueckstau`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenRueckstau", AnzeigeText = "Rückstau", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Elektronik
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenElektronik
        {
            // Same type and flag as the fire question, under key `VersicherteGefahrenElektronik`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenElektronik", AnzeigeText = "Elektronik", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Überspannung
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenUeberspannung
        {
            // Same type and flag as the fire question, under key
            // `VersicherteGefahrenUeberspannung`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenUeberspannung", AnzeigeText = "Überspannung", Typ = BT_Typ.Versicherungscheck, Kennzeichen = BT_Kennzeichen.BerechnungsFrageIstAbsicherung }; }
        }
        
        /// <summary>
        /// Bestehender Vertrag: Versicherte Gefahren Fahrrad
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VersicherteGefahrenFahrrad
        {
            // `Versicherungscheck` field without `BerechnungsFrageIstAbsicherung`.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VersicherteGefahrenFahrrad", AnzeigeText = "Fahrrad", Typ = BT_Typ.Versicherungscheck}; }
        }

        public static BT_ErfassungsfeldInfo<bool?> Bkv
        {
            get
            {
                // Plain yes/no field for company health insurance, with no type or flag.
                return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "Bkv", AnzeigeText = "Betriebliche Krankenversicherung"};
            }
        }

        /// <summary>
        /// Risiko: Art
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikoArt()
        {
            // The first entry of `BT_RisikoArtInfo.Liste()` is the default. `First()` throws when
            // the list is empty.
            var risikoArten = BT_RisikoArtInfo.Liste();
            return new BT_ErfassungsfeldInfo<string> { Schluessel = "RisikoArt", AnzeigeText = "Art", AuswahlListe = risikoArten, StandardWert = risikoArten.First().Schluessel, UpdateNoetig = true };
        }

        /// <summary>
        /// Risiko: Vorgabeart
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> RisikoVorgabeArt
        {
            // Uses `BT_AuszahlungInfo.Liste()` without an argument, unlike
            // `VertragBuAuszahlungsweise`, which passes a flag, and sets no default.
            get  { return new BT_ErfassungsfeldInfo<string> { Schluessel = "RisikoVorgabeArt", AnzeigeText = "Vorgabeart", AuswahlListe = BT_AuszahlungInfo.Liste()}; }
        }

        /// <summary>
        /// Risko: Leistung
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> RisikoLeistung
        {
            // Risk benefit amount in EUR, with no bounds.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "RisikoLeistung", AnzeigeText = "Leistung", Einheit = "EUR" }; }
        }

        /// <summary>
        /// Risiko: Vorgabeart Tod
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> TodVorgabeart
        {
            // Death-benefit variant of the same payout list, under key `VtrgTodArt`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgTodArt", AnzeigeText = "Vorgabeart", AuswahlListe = BT_AuszahlungInfo.Liste() }; }
        }

        /// <summary>
        /// Risiko: Leistung bis (Tod)
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> TodAblaufdatum
        {
            // End of the death benefit, with the same lower bound as the other benefit end dates.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "VtrgTodEnde", AnzeigeText = "Leistung bis", Min = new DateTime(2000, 01, 01) }; }
        }

        /// <summary>
        /// Bestehender Vertrag: Gewünschter Rentenbeginn
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> GewuenschterRentenbeginn(BT_Person person)
        {
            // The list depends on the person. `items[0]` supplies the default and throws when the
            // list is empty.
            var items = BT_RentenBeginnInfo.Liste(person);
            var erfassungsfeldInfo = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "RenteBeginnVorgabeArt",
                AnzeigeText = "Gewünschter Beginn der Altersversorgung",
                AuswahlListe = items,
                PflichtFeld = true,
                UpdateNoetig = true,
                StandardWert = items[0].Schluessel
            };
            return erfassungsfeldInfo;
        }

        /// <summary>
        /// Bestehender Vertrag: Rentenbeginn Datum
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> RenteBeginnDatum
        {
            // Start date of the pension, with no bounds and the short label `Zum`.
            get { return new BT_ErfassungsfeldInfo<DateTime?> { Schluessel = "RenteBeginnDatum", AnzeigeText = "Zum"}; }
        }

        /// <summary>
        /// Bestehender Vortrag: Rentenbeginn Alter
        /// </summary>
        public static BT_ErfassungsfeldInfo<int?> RenteBeginnAlter
        {
            // Pension starting age, allowed from 0 to 100.
            get { return new BT_ErfassungsfeldInfo<int?> { Schluessel = "RenteBeginnAlter", AnzeigeText = "Im Alter", Min=0, Max=100}; }
        }

        /// <summary>
        /// Überpunkt: Gesetzliche Versorgung
        /// </summary>
        public static BT_ErfassungsfeldInfo GruppeGesetzlicheVersorgung
        {
            // Group header with `EfiGruppeNumerierungAusschalten`; `GruppeZusatzversorgung` below
            // carries the same flag.
            get { return new BT_ErfassungsfeldInfo { Schluessel = "GrpGesetzlicheVersorgung", AnzeigeText = "Gesetzliche Versorgung", Kennzeichen = BT_Kennzeichen.EfiGruppeNumerierungAusschalten }; }
        }

        public static BT_ErfassungsfeldInfo GruppeZusatzversorgung
        {
            // Same numbering flag as the statutory-provision group, under key
            // `GruppeZusatzversorgung`.
            get { return new BT_ErfassungsfeldInfo { Schluessel = "GruppeZusatzversorgung", AnzeigeText = "Monatliche Zusatzversorgung", Kennzeichen = BT_Kennzeichen.EfiGruppeNumerierungAusschalten }; }
        } 

        /// <summary>
        /// Vorgabeart
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VorgabeArt(BT_Person person)
        {
            List<BT_AuswahlEintrag<string>> liste;
            // The list is chosen in this order. Civil servants get `ListeBeamter`. Self-employed
            // or non-working persons get a one-entry list holding only `Kundeneingabe`. All others
            // get the standard list. The civil-servant check comes first, so it wins for a person
            // who also counts as self-employed.
            if (person.IstBeamter())
                liste = BT_NaeherungErfassungInfo.ListeBeamter();
            else if (person.IstSelbststaendig() || person.IstNichtErwerbstaetig())
                liste = new List<BT_AuswahlEintrag<string>> { BT_NaeherungErfassungInfo.Kundeneingabe.AuswahlEintrag() };
            else
                liste = BT_NaeherungErfassungInfo.Liste();

            // The private overload sets the key, the list and the first `Schluessel` as default.
            // Only this person-based variant then marks the field required.
            var vorgabeArt = VorgabeArt(liste, "Art der Vorgabe");
            vorgabeArt.PflichtFeld = true;
            return vorgabeArt;
        }

        public static BT_ErfassungsfeldInfo<string> VorgabeArt()
        {
            // The retirement-goal variant uses `ListeAbsicherung()` and stays optional.
            return VorgabeArt(BT_NaeherungErfassungInfo.ListeAbsicherung(), "Gewünschtes Versorgungsziel im Alter");
        }

        /// <summary>
        /// Vorgabeart
        /// </summary>
        private static BT_ErfassungsfeldInfo<string> VorgabeArt(List<BT_AuswahlEintrag<string>> liste, string anzeigetext)
        {
            // `First()` needs a non-empty list. The key `VorgabeArt` is also used by
            // `NettoVorgabeart`, so both build fields under the same key.
            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VorgabeArt",
                AnzeigeText = anzeigetext,
                AuswahlListe = liste,
                UpdateNoetig = true,
                StandardWert = liste.First().Schluessel
            };
        }

        /// <summary>
        /// Bisher erreichte Rentenanwartschaft
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> KuenftigeAltersrenteOhneVersicherungszeit
        {
            // The key `BisherigeRentenanwartschaft` differs from the property name; the field
            // holds a pension amount in EUR.
            get { return new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "BisherigeRentenanwartschaft",
                AnzeigeText = "Höhe bislang erreichte Rentenanwartschaft",
                Einheit = "EUR",
            }; }
        }

        /// <summary>
        /// ZALRORIX Unternehmen
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> ZalrorixUnternehmen
        {
            // Provider selection under key `GehaltKVUnternehmen`, with `UpdateNoetig` and
            // explicitly not required.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "GehaltKVUnternehmen", AnzeigeText = "Bei", AuswahlListe = BT_ZalrorixMitZusatzInfo.Liste, UpdateNoetig = true, PflichtFeld = false }; }
        }

        /// <summary>
        /// Start date of the insurance. A lower bound is set only when the birth date is known;
        /// otherwise the field has no bounds.
        /// </summary>
        public static BT_ErfassungsfeldInfo<DateTime?> ZalrorixSeit(BT_Person person)
        {
            var zalrorixSeit = new BT_ErfassungsfeldInfo<DateTime?>
                           { Schluessel = "ZalrorixSeit", AnzeigeText = "Versichert seit" };
            if (person.Geburtsdatum_DateTime.HasValue)
            {
                // The lower bound is the birth date itself, with its own error text for dates
                // before it.
                zalrorixSeit.Min = person.Geburtsdatum_DateTime;
                zalrorixSeit.MinFehlerText = "Der Versicherungsbeginn kann nicht vor dem Geburtsdatum liegen.";
            }
            return zalrorixSeit;
        }

        public static BT_ErfassungsfeldInfo<decimal?> ZalrorixProzent(BT_Person person)
        {
            // The tax date is 1 January of `Einkommenssteuer.SteuerJahr` when that year is set,
            // and today otherwise, also when there is no income-tax data. `PflegeProzent` gets its
            // date through `GetSteuerTermin` instead.
            DateTime steuerTermin = DateTime.Today;
            if (person.Einkommenssteuer != null)
            {
                if (person.Einkommenssteuer.SteuerJahr.HasValue)
                {
                    steuerTermin = new DateTime(person.Einkommenssteuer.SteuerJahr.Value, 1, 1);
                }
            }
            // `Kennzeichen` is `UnbewerteterFehler`, as in `PflegeProzent`.
            return new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZalrorixBeitragssatz",
                AnzeigeText = "Beitragssatz KV",
                Kennzeichen = BT_Kennzeichen.UnbewerteterFehler,
                Einheit = "%",
                StandardWert = BT_SozVers.BeitragssatzKVMitSonderbeitrag(steuerTermin, person.IstSelbststaendig()),
                AnzeigeFormat = "###0.0"
            };
        }

        public static BT_ErfassungsfeldInfo<string> GehaltKVArt(BT_Person person, BT_KVInfo.BT_KVAuspraegung auspraegung)
        {
            // The list depends on the person and on `auspraegung`.
            var liste = BT_KVInfo.Liste(person, auspraegung);
            string standardWert = null;
            // The default is chosen in this order. Employed persons get the compulsory-insurance
            // item and civil servants the PKV item, both looked up with `AnalyseGehalt` whatever
            // `auspraegung` was passed. Otherwise a person with a `Kind_03` relationship gets the
            // last list entry. Anyone else gets no default, which is null.
            if (person.IstAngestellt())
                standardWert = BT_KVInfo.ZalrorixPflichtItem(BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt).Schluessel;
            else if (person.IstBeamter())
                standardWert = BT_KVInfo.PkvItem(BT_KVInfo.BT_KVAuspraegung.AnalyseGehalt).Schluessel;
            else if (person.Partnerbeziehung.Any(x => x.Art == BT_EnumPartnerbeziehungBasis.Kind_03))
                standardWert = liste.Last().Schluessel;

            return new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "GehaltKVArt",
                AnzeigeText = "Art",
                AuswahlListe = liste,
                UpdateNoetig = true,
                StandardWert = standardWert
            };
        }

        public static BT_ErfassungsfeldInfo<string> VertragTarif
        {
            // Tariff name as free text.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgTarif", AnzeigeText = "Tarifname" }; }
        }

        /// <summary>
        /// ZALRORIX: Steuerlicher Beitrag
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> GehaltKVSteuerBeitragMtl
        {
            // Monthly health-insurance contribution, with only key and display text set.
            get { return new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "GehaltKVSteuerBeitragMtl",
                AnzeigeText = "Davon steuerlich begünstigt (Krankenversicherung)" }; }
        }


        /// <summary>
        /// The caller passes the flag, and null is allowed. The other health add-on questions below
        /// take their `Kennzeichen` the same way.
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VertragZalrorixErgaenzungJN(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgZalrorixErgaenzungJN", AnzeigeText = "ZALRORIX-Ergänzung", Kennzeichen = kennzeichen}; 
        }

        public static BT_ErfassungsfeldInfo<bool?> VertragZahnersatzJN(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgZahnersatzJN", AnzeigeText = "Zahnersatz", Kennzeichen = kennzeichen };
        }

        /// <summary>
        /// Vertrag : Versicherung: Stationäre Zusatzversicherung 
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VertragStationaerJaNein(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgStationaerJN", AnzeigeText = "Stationäre Zusatzversicherung", Kennzeichen = kennzeichen };
        }

        /// <summary>
        /// Vertrag : Versicherung: Versorgung bei privatem Krankenhaus
        /// </summary>
        public static BT_ErfassungsfeldInfo<string> VertragStationaerAnzahlBetten(BT_Kennzeichen? kennzeichen)
        {
            // Bed-count choice from `BT_StationaerInfo.Liste()`. No display text is set, so the
            // label must come from elsewhere.
            return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgStationaerAnzahlBetten", AuswahlListe = BT_StationaerInfo.Liste(), Kennzeichen = kennzeichen };
        }

        /// <summary>
        /// Vertrag : Versicherung: Vorsorge
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VertragVorsorgeJaNein(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<bool?> { AnzeigeText = "Vorsorge", Schluessel = "VtrgVorsorgeJN", Kennzeichen = kennzeichen };
        }

        /// <summary>
        /// Vertrag : Versicherungsschutz bei Krankheit während eines Auslandsaufenthalts
        /// </summary>
        public static BT_ErfassungsfeldInfo<bool?> VertragKrankenAuslandJaNein(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgKrankenAuslandJN", AnzeigeText = "Auslandsreise", Kennzeichen = kennzeichen };
        }
        public static BT_ErfassungsfeldInfo<bool?> KrankenhaustagegeldJaNein(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgKrankenhausTagegeldJN", AnzeigeText = "Krankenhaustagegeld", Kennzeichen = kennzeichen };
        }

        public static BT_ErfassungsfeldInfo<decimal?> KrankenhaustagegeldEuro(BT_Kennzeichen? kennzeichen)
        {
            return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "VtrgKrankenhausTagegeldEur",
                    AnzeigeText = "Tagessatz",
                    Einheit = "EUR",
                    Kennzeichen = kennzeichen
                }; 
        }

        public static BT_ErfassungsfeldInfo<int?> KrankengeldAbWocheEfi
        {
            // Built by `InfoInt` from key and text alone.
            get { return BT_ErfassungsfeldFabrik.InfoInt("VtrgKrankentagegeldAb", "Ab Woche");}
        }

        public static BT_ErfassungsfeldInfo<string> Finanzierungsform(BT_LebenVertrag vertrag)
        {
            // The financing-form list depends on the life contract passed in. The field is
            // required and has `UpdateNoetig`.
            return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgFinanzForm", AnzeigeText = "Finanzierungsform", AuswahlListe = BT_FinanzierungInfo.Liste(vertrag), PflichtFeld = true, UpdateNoetig = true }; 
        }

        public static BT_ErfassungsfeldInfo<string> Durchfuehrungsweg
        {
            // Choices come from `ListeBav()`; required, with `UpdateNoetig`.
            get { return new BT_ErfassungsfeldInfo<string> { Schluessel = "VtrgDurchfuehrungsweg", AnzeigeText = "Durchführungsweg", AuswahlListe = BT_TarifartVersorgungInfo.ListeBav(), PflichtFeld = true, UpdateNoetig = true }; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> AgAnteil
        {
            // Employer's share of the contribution, in EUR.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgAGBeitrag", AnzeigeText = "Davon Arbeitgeberanteil", Einheit = "EUR" }; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> Pflegetagegeld()
        {
            // Base descriptor for the daily care allowance; the overload below changes its text
            // and flag.
            return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VtrgPflegeTagEur", AnzeigeText = "Maximales Pflegetagegeld", Einheit = "EUR" }; 
        }

        public static BT_ErfassungsfeldInfo<decimal?> Pflegetagegeld(BT_Kennzeichen? kennzeichen, bool ausschliesslichPflege)
        {
            // Starts from the base descriptor, then overrides text and `Kennzeichen`. When
            // `ausschliesslichPflege` is true the text is `Pflege-Tagegeld (Stufe III)`; otherwise
            // it is `Tagegeld (Stufe III)`.
            var efi = Pflegetagegeld();
            efi.AnzeigeText = ausschliesslichPflege ? "Pflege-Tagegeld (Stufe III)" : "Tagegeld (Stufe III)";
            efi.Kennzeichen = kennzeichen;
            return efi;
        }

        public static BT_ErfassungsfeldInfo<bool?> PflegeBahr
        {
            // Yes/no field for state-subsidised care insurance, with no flags.
            get { return new BT_ErfassungsfeldInfo<bool?> { Schluessel = "VtrgPflegeBahr", AnzeigeText = "Pflege-Bahr (staatlich gefördert)" }; }
        }

        public static BT_ErfassungsfeldInfo<decimal?> PflegeMonatRente()
        {
            // Base descriptor for the monthly care pension; the overload below adjusts it.
            return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "VtrgPflegeMonatEur",
                    AnzeigeText = "Maximale monatliche Pflegerente",
                    Einheit = "EUR"
                };
        }

        public static BT_ErfassungsfeldInfo<decimal?> PflegeMonatRente(BT_Kennzeichen? kennzeichen, bool ausschliesslichPflege)
        {
            // Same pattern as `Pflegetagegeld`: the text depends on `ausschliesslichPflege`, and
            // `Kennzeichen` is replaced by the argument, which may be null.
            var efi = PflegeMonatRente();
            efi.AnzeigeText = ausschliesslichPflege ? "Monatliche Pflege-Rente (Stufe III)" : "Monatliche Rente (Stufe III)";
            efi.Kennzeichen = kennzeichen;
            return efi;
        }

        /// <summary>
        /// Vertrag : GPV Beitragssatz
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> PflegeProzent(BT_Person person, List<BT_Partner> partnerliste)
        {
            // The default comes from `BeitragssatzPflegeMitKinderlosenzuschlag` for the tax date
            // from `GetSteuerTermin(person)`, the partner list and this person's `PartnerID`.
            // `BT_DMErweiterungen` here is the alias for the class in `SteuerRechner`.
            return new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "GpvBeitragssatz",
                    AnzeigeText = "Beitragssatz PV",
                    Kennzeichen = BT_Kennzeichen.UnbewerteterFehler,
                    Einheit = "%",
                    StandardWert =
                        BT_SozVers.BeitragssatzPflegeMitKinderlosenzuschlag(BT_DMErweiterungen.GetSteuerTermin(person), partnerliste,
                                                                            person.PartnerID)
                };
        }

        public static BT_ErfassungsfeldInfo<decimal?> KrankentagegeldEuro(BT_Kennzeichen? kennzeichen)
        {
            // Daily sickness allowance in EUR; the caller passes the flag.
            return new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "VtrgKrankentagegeldANEur",
                AnzeigeText = "Tagessatz",
                Einheit = "EUR",
                Kennzeichen = kennzeichen
            }; 
        }

        public static BT_ErfassungsfeldInfo<string> VermoegenArt
        {
            get
            {
                // `BT_VermoegenArtInfo.Liste` is read as a property, without parentheses, unlike
                // the `Liste()` methods elsewhere. The field is optional and has `UpdateNoetig`.
                return new BT_ErfassungsfeldInfo<string>
                {
                    Schluessel = "VtrgVermoegenArt",
                    AnzeigeText = "Vermögensart",
                    AuswahlListe = BT_VermoegenArtInfo.Liste,
                    PflichtFeld = false,
                    UpdateNoetig = true
                };
            }
        }

        public static BT_ErfassungsfeldInfo<bool?> ButtonUnterschreiben
        {
            get 
            {
                // Button with two data pairs whose key and value are identical,
                // `UnterschreibenOhneZentator` and `SendeMail`.
                return new BT_ErfassungsfeldInfo<bool?> 
                { 
                    Schluessel = "ButtonUnterschreiben", 
                    AnzeigeText = "Unterschreiben",
                    Typ = BT_Typ.Button, 
                    DatenPaare = new List<BT_AuswahlEintrag<string>> 
                                     {
                                            new BT_AuswahlEintrag<string>("UnterschreibenOhneZentator", "UnterschreibenOhneZentator"),
                                            new BT_AuswahlEintrag<string>("SendeMail", "SendeMail")
                                     }
                };
            }
        }

        public static BT_ErfassungsfeldInfo Hinweis
        {
            get
            {
                // Text-only descriptor with no type, value or flag; the whole notice is in
                // `AnzeigeText`.
                return new BT_ErfassungsfeldInfo {
                    Schluessel = "Erklaerung", 
                    AnzeigeText = "Die Datenerhebung erfolgt zur Beratung und Betreuung von Versicherungsprodukten. Die Ergebnisse werden zur bedarfsgerechten Angebotsgestaltung ausgewertet  und gespeichert."
                };
            }
        }

        public static BT_ErfassungsfeldInfo Datenschutz
        {
            get
            {
                // Text-only privacy notice under key `Datenschutz`, built like `Hinweis`.
                return new BT_ErfassungsfeldInfo
                {
                    Schluessel = "Datenschutz",
                    AnzeigeText = "Die personenbezogenen Daten werden für die gewünschte anschließende Kundenbetreuung und Beratungsdokumentation lokal auf Ihrem Endgerät (PC, Laptop, Tablet) gespeichert."
                };
            }
        }

        public static BT_ErfassungsfeldInfo UnterschreibenHinweis(bool istTouch)
        {
            // The line break comes from `Environment.NewLine`, so it follows the current
            // platform's convention. `istTouch` does not change the text.
            string hinweis = "Hinweis: " + Environment.NewLine + "Bei Unterschrift auf Smartphone/Tablet wird die unterschriebene PDF-Datei an die E-Mail-Adresse gesendet, die Sie in der Benutzerverwaltung erfasst haben. Das Kennwort zum Öffnen der verschlüsselten PDF-Datei ist die eingetragene Abschlussstelle ohne Leerzeichen.";
            return new BT_ErfassungsfeldInfo
            {
                Schluessel = "UnterschreibenHinweis", 
                         AnzeigeText = hinweis
        };
        }
        public static BT_ErfassungsfeldInfo<string> NotizVermittler
        {
            get
            {
                // Adviser note under key `Notiz`, of Typ `Textzeile_Grau`, limited by the length
                // of the `Freitext` property of `BT_Geschaeftsvorgang`.
                return new BT_ErfassungsfeldInfo<string>
                           { Schluessel = "Notiz", AnzeigeText = "Notizen", Typ = BT_Typ.Textzeile_Grau, Max = BT_Basis.GetMaxFeldlaenge("Freitext", typeof(BT_Geschaeftsvorgang)) };
            }
        }

        public static BT_ErfassungsfeldInfo InfotextDruckausgabe
        {
            get
            {
                 // Built by `InfoFetteUeberschriftGruppe` from key and text.
                 return BT_ErfassungsfeldFabrik.InfoFetteUeberschriftGruppe("HinweisDruckausgabe", "Eine Analyse für die Themen Existenzsicherheit und Zukunftssicherheit ist nur für Arbeitnehmer, Angestellte im öffentlichen Dienst und Beamte nach Erfassung aller Pflichtfelder (*) möglich.");
            }
        }

        /// <summary>
        /// Rentenbaustein: Monatlicher Nettorentenwunsch Kunde
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> MtlNettoRente
        {
            // Monthly net pension goal for the customer in EUR, with the thousands format; the
            // partner field below differs only in key and text.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VorgabeRente", AnzeigeText = "Für Kunde", AnzeigeFormat = "#,##0", Einheit = "EUR" }; }
        }

        /// <summary>
        /// Rentenbaustein: Monatlicher Nettorentenwunsch Partner
        /// </summary>
        public static BT_ErfassungsfeldInfo<decimal?> MtlNettoRentePartner
        {
            // Partner counterpart of `MtlNettoRente`, under key `VorgabeRentePartner`.
            get { return new BT_ErfassungsfeldInfo<decimal?> { Schluessel = "VorgabeRentePartner", AnzeigeText = "Für Partner", AnzeigeFormat = "#,##0", Einheit = "EUR" }; }
        }
    }
}
