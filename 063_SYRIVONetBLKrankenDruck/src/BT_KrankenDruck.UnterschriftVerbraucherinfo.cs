/*
 * Builds the print blocks for several sections of a health insurance application and appends them,
 * in call order, to m_variantenListe. The sections are the signature for receiving consumer
 * information, how that information was handed over, the intermediary's contact address, the
 * direct debit mandate with account holder, the intermediary numbers, and fixed intermediary
 * lines. Each block is a BT_DruckInfo made from a block code and a list of BT_DruckVarWert
 * name/value pairs. All methods share the fields werteListe, varWert and druckInf, and each block
 * starts from a newly created werteListe. Where IstBrillenversicherung() is true, the T001 block
 * codes with their own report variant numbers are used instead of T000.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Klasse zur Generierung des Krankenantragsdokumentendruck
    /// </summary>
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        /// Adds the blocks BT026, BT027 and BT028 in that order, but only when IstKundenversion()
        /// is false. Place and date are read once and reused in BT026 and BT027.
        /// </summary>
        private void SchreibeUnterschriftVerbraucherinfo()
        {
            string antragsort = Antragsort();
            string antragsdatum = Antragsdatum();
            if (!IstKundenversion())
            {
                //BT026T000 Unterschrift zur Erhalt einer Verbraucherinformation
                werteListe = new List<BT_DruckVarWert>();
                varWert = new BT_DruckVarWert("Ort", antragsort);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Datum", antragsdatum);
                werteListe.Add(varWert);
                // The signature field gets no value. Only the field name and the quick-info text
                // shown for it are set.
                varWert = new BT_DruckVarWert("Unterschrift_Verbraucherinfo") { FeldName = "BT026T000Unterschrift_Verbraucherinfo", FeldQuickInfo = "Antragsteller/Zeichnungsberechtigter (Vor- und Familienname)" };
                werteListe.Add(varWert);
                if (IstBrillenversicherung())
                {
                    // The glasses variant uses BT026T001 with report variant 261. All other cases
                    // use BT026T000 with variant 260.
                    druckInf = new BT_DruckInfo("BT026T001", werteListe) { VariantenNrInReport = 261, Abstand = BT_BausteinAbstand.normal };
                }
                else
                {
                    druckInf = new BT_DruckInfo("BT026T000", werteListe) { VariantenNrInReport = 260, Abstand = BT_BausteinAbstand.normal };
                }
                m_variantenListe.Add(druckInf);

                // BT027T000 Verbraucherinformation/Vertragsunterlagen/Reklamationsmöglichkeit/Mitteilungsadresse
                // -----------------------------------------------------------------------
                werteListe = new List<BT_DruckVarWert>();
                // Verbraucherinformation / Vertragsunterlagen
                int? check_Verbraucherinfo = null;
                // The four handover checkboxes start at 0, so once one form is recognised the
                // others print as unchecked. check_Verbraucherinfo stays null until a form is
                // found and serves as the "nothing recognised" marker.
                int? check_Papier = 0;
                int? check_Datenträger = 0;
                int? check_Mail = 0;
                int? check_Sonstige = 0;
                string text_sonstigeUebergabeform = string.Empty;

                if (Antrag != null)
                {
                    if (Antrag.BedingungUebergabeform.HasValue)
                    {
                        // Each test first checks that check_Verbraucherinfo has no value yet, so
                        // the first match wins. Free text in SonstigeUebergabeform only counts if
                        // no enum value matched. For example, EMail_03 plus free text checks only
                        // Mail. The free text is also only looked at when BedingungUebergabeform
                        // has a value.
                        if (!check_Verbraucherinfo.HasValue && Antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.OriginalDruckstueck_01)
                        {
                            check_Verbraucherinfo = 1;
                            check_Papier = 1;
                        }
                        if (!check_Verbraucherinfo.HasValue && (Antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.CDROM || Antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.Diskette))
                        {
                            check_Verbraucherinfo = 1;
                            check_Datenträger = 1;
                        }
                        if (!check_Verbraucherinfo.HasValue && Antrag.BedingungUebergabeform == BT_ST_BedingungUebergabeform.EMail_03)
                        {
                            check_Verbraucherinfo = 1;
                            check_Mail = 1;
                        }

                        if (!check_Verbraucherinfo.HasValue && !string.IsNullOrWhiteSpace(Antrag.SonstigeUebergabeform))
                        {
                            check_Verbraucherinfo = 1;
                            check_Sonstige = 1;
                            text_sonstigeUebergabeform = Antrag.SonstigeUebergabeform;
                        }
                    }
                }

                // Fallback im Fehlerfall
                if (check_Verbraucherinfo == null)
                {
                    // If nothing was recognised, every checkbox and the free text become null
                    // instead of 0. The form then shows an unknown state rather than a set of
                    // explicit "no" marks.
                    check_Papier = check_Datenträger = check_Mail = check_Sonstige = null;
                    text_sonstigeUebergabeform = null;
                }

                werteListe.Add(new BT_DruckVarWert("verbraucherinfo", check_Verbraucherinfo) { Checkbox = true });
                werteListe.Add(new BT_DruckVarWert("Papier", check_Papier) { Checkbox = true });
                werteListe.Add(new BT_DruckVarWert("Datentraeger", check_Datenträger) { Checkbox = true });
                werteListe.Add(new BT_DruckVarWert("Mail", check_Mail) { Checkbox = true });
                werteListe.Add(new BT_DruckVarWert("Sonstige", check_Sonstige) { Checkbox = true });

                werteListe.Add(new BT_DruckVarWert("SonstigeText", text_sonstigeUebergabeform));
                // Free text that is empty or only whitespace is printed as null.
                werteListe.Add(new BT_DruckVarWert("SonstigerVermerk", Antrag != null && !string.IsNullOrWhiteSpace(Antrag.Freitext) ? Antrag.Freitext : null));

                // InfosJa and InfosNein are a tri-state pair. Both are null when there is no
                // Antrag or the flag is unset. true gives Ja=1 and Nein=0, and false gives Ja=0
                // and Nein=1.
                werteListe.Add(new BT_DruckVarWert("InfosJa", Antrag == null || !Antrag.ZusaetzlicheInformationenAusgehaendigt.HasValue ? (int?)null : Antrag.ZusaetzlicheInformationenAusgehaendigt.Value == true ? 1 : 0) { Checkbox = true });
                werteListe.Add(new BT_DruckVarWert("InfosNein", Antrag == null || !Antrag.ZusaetzlicheInformationenAusgehaendigt.HasValue ? (int?)null : Antrag.ZusaetzlicheInformationenAusgehaendigt.Value == false ? 1 : 0) { Checkbox = true });


                // Mitteilungsadresse
                werteListe.Add(new BT_DruckVarWert("Ort", antragsort));
                // Ort and Datum reuse the values read at the start, under the same names as in
                // BT026, but in this block's own list.
                werteListe.Add(new BT_DruckVarWert("Datum", antragsdatum));
                varWert = new BT_DruckVarWert("Unterschrift_Vermittler") { FeldName = "BT027T000Unterschrift_Vermittler", FeldQuickInfo = "Vermittler" };
                werteListe.Add(varWert);
                // Vertragsunterlagen
                if (IstBrillenversicherung())
                {
                    druckInf = new BT_DruckInfo("BT027T001", werteListe) { VariantenNrInReport = 271, Abstand = BT_BausteinAbstand.normal };
                }
                else
                {
                    druckInf = new BT_DruckInfo("BT027T000", werteListe) { VariantenNrInReport = 270, Abstand = BT_BausteinAbstand.normal };
                }
                m_variantenListe.Add(druckInf);


                // Reklamationsmöglichkeit (teilweise) / Mitteilungsadresse
                // ----------------------------------------------------
                werteListe = new List<BT_DruckVarWert>();
                // Mitteilungsadresse
                BT_Partner vermittler = AktuellerVermittlerAlsPartner() ?? new BT_JuristischePerson();
                // vermittler falls back to an empty BT_JuristischePerson, so the address calls
                // further down always have an object to work on.
                if (IstBrillenversicherung())
                {
                    // In the glasses variant the name is a fixed text, not the partner's name. The
                    // branch name is taken from Namenszusatz3 instead.
                    varWert = new BT_DruckVarWert("nameVermittler", "Musterhaus Sehhilfen Vermittlung GmbH") { FeldBreite = 825, FeldName = "BT028T000nameVermittler" };
                    werteListe.Add(varWert);
                    string namenszusatz3 = vermittler.Namenszusatz3 ?? string.Empty;
                    // The branch text is cut to start at the first "c/o". For example, "Abc c/o
                    // Xyz" becomes "c/o Xyz". Without "c/o" the whole text is used, and null is
                    // handled as an empty string.
                    int coPosition = namenszusatz3.IndexOf("c/o");
                    varWert = new BT_DruckVarWert("nameFiliale", Feldinhalt(coPosition >= 0 ? namenszusatz3.Substring(coPosition) : namenszusatz3)) { FeldBreite = 825, FeldName = "BT028T001nameFiliale" };
                    werteListe.Add(varWert);
                    // druckInf is created here from werteListe, and the address fields below are
                    // then added to that same list. The block is only appended to m_variantenListe
                    // at the end of the method.
                    druckInf = new BT_DruckInfo("BT028T001", werteListe) { VariantenNrInReport = 281, Abstand = BT_BausteinAbstand.normal };
                }
                else
                {
                    varWert = new BT_DruckVarWert("nameVermittler", Feldinhalt(Util.Partnername(vermittler, true))) { FeldBreite = 825, FeldName = "BT028T000nameVermittler" };
                    werteListe.Add(varWert);
                    varWert = new BT_DruckVarWert("ansprechpartnerVermittler", Feldinhalt(Util.AnsprechpartnerName(vermittler, PartnerListe))) { FeldBreite = 825, FeldName = "BT028T001ansprechpartnerVermittler" };
                    werteListe.Add(varWert);
                    // Unlike the other blocks in this method, the non-glasses BT028T000 block has
                    // the spacing keiner.
                    druckInf = new BT_DruckInfo("BT028T000", werteListe) { VariantenNrInReport = 280, Abstand = BT_BausteinAbstand.keiner };
                }
                // Street and postal code/place use the wide field width 825. The contact fields
                // that follow use 420.
                varWert = new BT_DruckVarWert("strasseVermittler", Feldinhalt(vermittler.StrasseMitHausnummer())) { FeldBreite = 825, FeldName = "BT028T000strasseVermittler" };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("plzOrtVermittler", Feldinhalt(vermittler.PLZMitOrt())) { FeldBreite = 825, FeldName = "BT028T000plzOrtVermittler" };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("eMailVermittler", Feldinhalt(vermittler.EMail())) { FeldBreite = 420, FeldName = "BT028T000eMailVermittler" };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("telefon1Vermittler", Feldinhalt(vermittler.Telefon1())) { FeldBreite = 420, FeldName = "BT028T000telefon1Vermittler" };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("telefon2Vermittler", Feldinhalt(vermittler.Telefon2())) { FeldBreite = 420, FeldName = "BT028T000telefon2Vermittler" };
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("faxVermittler", Feldinhalt(vermittler.Fax())) { FeldBreite = 420, FeldName = "BT028T000faxVermittler" };
                werteListe.Add(varWert);
                // Falls back to an empty BT_Vermittler, so reading IHKRegistrierungsnummer needs
                // no null check.
                BT_Vermittler vm = AktuellerVermittlerAlsVermittler() ?? new BT_Vermittler();
                varWert = new BT_DruckVarWert("registerVermittler", Feldinhalt(vm.IHKRegistrierungsnummer)) { FeldBreite = 420, FeldName = "BT028T000registerVermittler" };
                werteListe.Add(varWert);
                m_variantenListe.Add(druckInf);
            }
        }

        // Druck Einzugsermächtigung
        // -------------------------
        private void SchreibeEinzugsermächtigung()
        {
            // Adds BT024 with the payment method checkboxes and the payment frequency. When the
            // transfer value in ja is null or 0, it then adds the BT029 account holder block, and
            // both blocks are marked as one group.
            werteListe = new List<BT_DruckVarWert>();
            int? ja = null;

            // When direct debit is mandatory, Lastschrift is always checked. Otherwise the value
            // comes from Zahlungsart: 1 for Lastschrift_1, 0 for any other value, and null if
            // there is no Antrag or no Zahlungsart.
            if (HatLastschriftPflicht())
            {
                ja = 1;
            }
            else
            {
                if (Antrag != null && Antrag.Zahlungsart.HasValue)
                {
                    ja = Antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1 ? 1 : 0;
                }
            }
            varWert = new BT_DruckVarWert("Lastschrift_JN", ja) { Checkbox = true };
            werteListe.Add(varWert);

            // ja is reused for the transfer checkbox: 0 when direct debit is mandatory, otherwise
            // 1 only for RechnungUeberweisung_2. If Zahlungsart is missing, ja keeps the null from
            // the first step.
            if (HatLastschriftPflicht())
            {
                ja = 0;
            }
            else
            {
                if (Antrag != null && Antrag.Zahlungsart.HasValue)
                {
                    ja = Antrag.Zahlungsart == BT_ST_Zahlungsart.RechnungUeberweisung_2 ? 1 : 0;
                }
            }
            varWert = new BT_DruckVarWert("Ueberweisung_JN", ja) { Checkbox = true };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise()) ?? string.Empty);
            werteListe.Add(varWert);
            // Mandatory direct debit selects BT024T001 with variant 241, and everything else
            // selects BT024T000 with variant 240.
            druckInf = HatLastschriftPflicht() ? new BT_DruckInfo("BT024T001", werteListe) { VariantenNrInReport = 241 } : new BT_DruckInfo("BT024T000", werteListe) { VariantenNrInReport = 240 };
            druckInf.Abstand = BT_BausteinAbstand.normal;
            m_variantenListe.Add(druckInf);
            // -----------------------------------
            if (!ja.HasValue || ja == 0)
            {
                // The test above uses the transfer value. Mandatory debit (0), direct debit (0)
                // and unknown (null) all print the account holder block, and only a chosen
                // transfer (1) skips it. BT024 opens the group that BT029 closes.
                druckInf.ErsterBausteinInGruppe = true;
                druckInf.AnGruppeAnhaengen = true;
                int? check_VnId;
                BT_Bankverbindung bankverbindung = null;
                // The account holder data is taken from the premium payer Beitragszahler, and the
                // bank details from its Kontoverbindung entry.
                BT_Partner partner = Beitragszahler;
                check_VnId = null;
                if (partner != null)
                {
                    bankverbindung = partner.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung);
                    if (base.VN_ID != null && partner.PartnerID != null)
                    {
                        // Kontoinhaber_VN is 1 when the payer's PartnerID equals VN_ID and 0 when
                        // they differ. It stays null if there is no payer or either ID is missing.
                        check_VnId = base.VN_ID == partner.PartnerID ? 1 : 0;
                    }
                }
                werteListe = new List<BT_DruckVarWert>();
                varWert = new BT_DruckVarWert("Kontoinhaber_VN", check_VnId) { Checkbox = true };
                werteListe.Add(varWert);
                // check_VnId is reused as a temporary value for the salutation checkboxes. If
                // Anrede has no value, it stays null for Herr, Frau and Firma alike.
                check_VnId = null;
                if (partner != null && partner.Anrede.HasValue)
                {
                    check_VnId = partner.Anrede == BT_ST_Anredeschluessel.Herr_1 ? 1 : 0;
                }
                varWert = new BT_DruckVarWert("Herr", check_VnId) { Checkbox = true };
                werteListe.Add(varWert);
                if (partner != null && partner.Anrede.HasValue)
                {
                    // Frau is also checked for the salutation Ehepaar.
                    check_VnId = (partner.Anrede == BT_ST_Anredeschluessel.Frau_2 || partner.Anrede == BT_ST_Anredeschluessel.Ehepaar) ? 1 : 0;
                }
                varWert = new BT_DruckVarWert("Frau", check_VnId) { Checkbox = true };
                werteListe.Add(varWert);

                if (partner != null && partner.Anrede.HasValue)
                {
                    check_VnId = partner.Anrede == BT_ST_Anredeschluessel.FirmaFirma ? 1 : 0;
                }
                varWert = new BT_DruckVarWert("Firma", check_VnId) { Checkbox = true };
                werteListe.Add(varWert);
                // Only a BT_Person has first name and title. For other partners these print as an
                // empty string when the salutation is known, and as null when it is unknown. For
                // example, a company with Anrede FirmaFirma leaves check_VnId at 1, so Vorname is
                // printed as "".
                bool hasVorname = partner is BT_Person;
                varWert = new BT_DruckVarWert("Vorname", hasVorname ? Feldinhalt(((BT_Person)partner).Vorname) : check_VnId == null ? null : string.Empty);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Titel", hasVorname ? Feldinhalt(((BT_Person)partner).Titel) : check_VnId == null ? null : string.Empty);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Name", partner != null ? Feldinhalt(partner.Name) : null);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Strasse", partner != null ? Feldinhalt(partner.StrasseMitHausnummer()) : null);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Ort", partner != null ? Feldinhalt(partner.LKZ_PLZMitOrt()) : null);
                werteListe.Add(varWert);
                // bankverbindung may be null here, both when there is no payer and when the payer
                // has no Kontoverbindung entry.
                varWert = new BT_DruckVarWert("IBAN", Util.IBAN(bankverbindung));
                werteListe.Add(varWert);
                // BIC and bank name that are missing or only whitespace print as null.
                varWert = new BT_DruckVarWert("BIC", bankverbindung != null && !string.IsNullOrWhiteSpace(bankverbindung.BIC) ? bankverbindung.BIC : null);
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Geldinstitut", bankverbindung != null && !string.IsNullOrWhiteSpace(bankverbindung.Institut) ? bankverbindung.Institut : null);
                werteListe.Add(varWert);

                // This block has a date but no place. The date is read again from Antragsdatum().
                varWert = new BT_DruckVarWert("Datum", Antragsdatum());
                werteListe.Add(varWert);
                varWert = new BT_DruckVarWert("Unterschrift_Kontoinhaber") { FeldName = "BT029T000Unterschrift_Kontoinhaber", FeldQuickInfo = "Kontoinhaber" };
                werteListe.Add(varWert);
                // LetzterBausteinInGruppe closes the group that was opened on the BT024 block
                // above.
                druckInf = new BT_DruckInfo("BT029T000", werteListe) { VariantenNrInReport = 290, Abstand = BT_BausteinAbstand.normal, LetzterBausteinInGruppe = true, AnGruppeAnhaengen = true };

                m_variantenListe.Add(druckInf);
            }
        }


        // Druck Versicherung Daten
        // ------------------------
        private void SchreibeVersicherungDaten()
        {
            // Prints the intermediary numbers of the current intermediary plus the application
            // reference. Values stay null when there is no intermediary or no branch data, and
            // whitespace-only values are turned into null as well.
            string abschluss = null;
            string betreuung = null;
            string auswerter = null;
            string mitarbeiter = null;

            werteListe = new List<BT_DruckVarWert>();
            BT_Vermittler vm = AktuellerVermittlerAlsVermittler();
            if (vm != null)
            {
                mitarbeiter = vm.VermittlernummerVM;
                abschluss = vm.VermittlernummerVU;
                if (vm.Niederlassungsdaten != null)
                {
                    betreuung = vm.Niederlassungsdaten.Betreuung;
                    auswerter = vm.Niederlassungsdaten.Auswerter;
                }
            }
            varWert = new BT_DruckVarWert("abschluss", !string.IsNullOrWhiteSpace(abschluss) ? abschluss : null) { FeldBreite = 340 };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("betreuung", !string.IsNullOrWhiteSpace(betreuung) ? betreuung : null) { FeldBreite = 340 };
            werteListe.Add(varWert);
            // auswerter has a narrower field width, 240 instead of the 340 used by the other
            // fields.
            varWert = new BT_DruckVarWert("auswerter", !string.IsNullOrWhiteSpace(auswerter) ? auswerter : null) { FeldBreite = 240 };
            werteListe.Add(varWert);
            varWert = new BT_DruckVarWert("mitarbeiter", !string.IsNullOrWhiteSpace(mitarbeiter) ? mitarbeiter : null) { FeldBreite = 340 };
            werteListe.Add(varWert);
            // The application reference AktenzeichenVM is passed on as it is, without the
            // whitespace check used for the fields above.
            varWert = new BT_DruckVarWert("antragsnummer", Antrag != null ? Antrag.AktenzeichenVM : null) { FeldBreite = 340 };
            werteListe.Add(varWert);
            if (IstBrillenversicherung())
            {
                // Both variants use the spacing druckseite, and they differ only in block code and
                // report variant, 21 against 20.
                druckInf = new BT_DruckInfo("BT002T001", werteListe) { VariantenNrInReport = 21, Abstand = BT_BausteinAbstand.druckseite };
            }
            else
            {
                druckInf = new BT_DruckInfo("BT002T000", werteListe) { VariantenNrInReport = 20, Abstand = BT_BausteinAbstand.druckseite };
            }
            m_variantenListe.Add(druckInf);
        }


        // Druck Betreuung Daten
        // --------------------
        private void SchreibeBetreuungDatenDorberia()
        {
            // Prints fixed intermediary lines that do not depend on any partner or application
            // data. One BT003T000 heading line is followed by three BT003T001 lines, each with
            // minimal spacing and the same report variant 31.
            werteListe = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("vermittler", "Musterhaus Sehhilfen Vermittlung GmbH")
            };
            m_variantenListe.Add(new BT_DruckInfo("BT003T000", werteListe) { VariantenNrInReport = 30 });

            werteListe = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("vermittler", string.Format("{0}, {1}", "Musterweg 1", "12345 Musterstadt"))
            };
            m_variantenListe.Add(new BT_DruckInfo("BT003T001", werteListe) { VariantenNrInReport = 31, Abstand = BT_BausteinAbstand.minimal });

            werteListe = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("vermittler", string.Format("Tel: {0}{1}", "01234 / 567890", ", Fax: 01234 / 5678900"))
            };
            m_variantenListe.Add(new BT_DruckInfo("BT003T001", werteListe) { VariantenNrInReport = 31, Abstand = BT_BausteinAbstand.minimal });

            werteListe = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("vermittler", string.Format("E-Mail: {0}", "info@sehhilfen-muster.example"))
            };
            m_variantenListe.Add(druckInf = new BT_DruckInfo("BT003T001", werteListe) { VariantenNrInReport = 31, Abstand = BT_BausteinAbstand.minimal });
        }
    }
}
