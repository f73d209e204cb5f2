/*
 * Builds print blocks (BT_DruckInfo) for two outputs: a telephone-sales data sheet for the
 * Zentator batch and a cover letter for the BKV self-selection. AntragTelefonverkauf appends
 * logos, a title block and a position row to the shared m_variantenListe, then the lists from five
 * section helpers. Each helper opens its list with a BT002T000 heading flagged
 * ErsterBausteinInGruppe and closes it with a row flagged LetzterBausteinInGruppe. Missing
 * persons, intermediaries or products are replaced by new empty instances so later property calls
 * never run on null. ErzeugeAnschreibenBKv does not touch m_variantenListe and returns its own
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.KrankenDruck
{
    /// <summary>
    /// Für die Druckanforderung benötigte Daten.
    /// </summary>
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Erzeuge Varianten für die mitzugebenden Daten an den Zentator-Stapel
        
        /// <summary>
        /// Telefonverkauf-Datenblatt zum Zentator-Stapel.
        /// </summary>
        private void AntragTelefonverkauf()
        {
            // Logos come first on the sheet. This sheet passes false, while the BKV letter below
            // passes true.
            m_variantenListe.Add(Logos(false));

            // Title block for the whole sheet. It uses variant 10, while each section heading uses
            // 20, and only this block names the Zentator template.
            var varWert = new BT_DruckVarWert("überschrift", "Zentator-Stapelverarbeitung Telefonverkauf");
            m_variantenListe.Add(new BT_DruckInfo("BT001T000", new List<BT_DruckVarWert> { varWert })
                                 { VariantenNrInReport = 10, ElmevexName = "BT_Kranken_Zentator.elmevex" });

            // Only the first insured person counts. OfType drops entries that are not BT_Person,
            // and an empty person stands in when none remain. With two insured persons, only the
            // first one's Ordnungsnummer is printed.
            var vnPerson = GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() ?? new BT_Person();
            m_variantenListe.Add(ErzeugeZeile("Pos.", vnPerson.Ordnungsnummer, BT_BausteinAbstand.VorkommaUndKommaUndNachkomma, false));

            // The order of these calls is the order of the sections on the sheet: policyholder,
            // insured person, payment, contract data, intermediary.
            m_variantenListe.AddRange(ErzeugePersonendatenVnTv());
            m_variantenListe.AddRange(ErzeugePersonendatenVpTv());
            m_variantenListe.AddRange(ErzeugeZahlwegZahlweiseTv());
            m_variantenListe.AddRange(ErzeugeVertragsdatenTv());
            m_variantenListe.AddRange(ErzeugeVermittlerdatenTv());
        }

        /// <summary>
        /// VnTv - Personendaten Versicherungsnehmer.
        /// </summary>
        /// <returns>Baustein-Liste.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugePersonendatenVnTv()
        {
            // Each section helper follows the same pattern: heading block, data rows, and a last
            // row that closes the group.
            var bausteinListe = new List<BT_DruckInfo>();
            
            var varWert = new BT_DruckVarWert("überschrift", "Versicherungsnehmer");
            // All sections reuse block BT002T000 and differ only in the heading text.
            // AnGruppeAnhaengen and the wide spacing mark the start of a new group.
            bausteinListe.Add(new BT_DruckInfo("BT002T000", new List<BT_DruckVarWert> { varWert })
                              { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.VorkommaUndKommaUndNachkomma });

            // The policyholder comes from VersicherungsNehmerAlsPerson, not from the insured
            // persons. When it is absent, the rows are built from an empty person.
            BT_Person vnPerson = VersicherungsNehmerAlsPerson ?? new BT_Person();

            bausteinListe.Add(ErzeugeZeile("Anrede", BT_EnumToString.Anrede(vnPerson.Anrede), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Titel", vnPerson.Titel, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Vorname", vnPerson.Vorname, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Nachname", vnPerson.Name, BT_BausteinAbstand.MitKeinemAbstand));
            // GetStrassenAdresse is called twice, and the address suffix is read only when a
            // street address exists, otherwise null is passed.
            bausteinListe.Add(ErzeugeZeile("Adresszusatz", vnPerson.GetStrassenAdresse() != null ? vnPerson.GetStrassenAdresse().Adresszusatz : null, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Straße, Hausnummer", vnPerson.StrasseMitHausnummer(), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Postleitzahl, Ort", vnPerson.PLZMitOrt(), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Geburtsdatum", vnPerson.Geburtsdatum_Datum, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Telefonnummer", vnPerson.Telefon(), BT_BausteinAbstand.MitKeinemAbstand));

            // The final row must carry LetzterBausteinInGruppe. A row added after it would fall
            // outside the policyholder group.
            var bausteinErgaenzend = ErzeugeZeile("E-Mail Adresse", vnPerson.EMail(), BT_BausteinAbstand.MitKeinemAbstand);
            bausteinErgaenzend.LetzterBausteinInGruppe = true;
            bausteinListe.Add(bausteinErgaenzend);

            return bausteinListe;
        }

        /// <summary>
        /// VpTv - Personendaten Versicherte Person.
        /// </summary>
        /// <returns>Baustein-Liste.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugePersonendatenVpTv()
        {
            var bausteinListe = new List<BT_DruckInfo>();

            var varWert = new BT_DruckVarWert("überschrift", "Versicherte Person");
            bausteinListe.Add(new BT_DruckInfo("BT002T000", new List<BT_DruckVarWert> { varWert })
                              { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.VorkommaUndKommaUndNachkomma });

            // Same first-insured-person choice as the position row, so position and personal data
            // belong to the same person. Unlike the policyholder section, there are no title,
            // phone or e-mail rows.
            BT_Person vpPerson = GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() ?? new BT_Person();

            bausteinListe.Add(ErzeugeZeile("Anrede", BT_EnumToString.Anrede(vpPerson.Anrede), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Vorname", vpPerson.Vorname, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Nachname", vpPerson.Name, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Adresszusatz", vpPerson.GetStrassenAdresse() != null ? vpPerson.GetStrassenAdresse().Adresszusatz : null, BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Straße, Hausnummer", vpPerson.StrasseMitHausnummer(), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Postleitzahl, Ort", vpPerson.PLZMitOrt(), BT_BausteinAbstand.MitKeinemAbstand));

            // Birth date is the last row here, so it closes the insured-person group.
            var bausteinErgaenzend = ErzeugeZeile("Geburtsdatum", vpPerson.Geburtsdatum_Datum, BT_BausteinAbstand.MitKeinemAbstand);
            bausteinErgaenzend.LetzterBausteinInGruppe = true;
            bausteinListe.Add(bausteinErgaenzend);

            return bausteinListe;
        }

        /// <summary>
        /// ZahlwegZahlweiseTv.
        /// </summary>
        /// <returns>Baustein-Liste.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugeZahlwegZahlweiseTv()
        {
            var bausteinListe = new List<BT_DruckInfo>();

            var varWert = new BT_DruckVarWert("überschrift", "Zahlweg/-weise");
            bausteinListe.Add(new BT_DruckInfo("BT002T000", new List<BT_DruckVarWert> { varWert })
                              { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.VorkommaUndKommaUndNachkomma });

            // First data row of the payment section, with MitVorkomma spacing. Without an Antrag,
            // null is passed to the Zahlweg text conversion.
            bausteinListe.Add(ErzeugeZeile("Zahlweg", BT_EnumToString.Zahlweg(Antrag != null ? Antrag.Zahlungsart : null), BT_BausteinAbstand.MitVorkomma));

            // Bank data comes from the contributor (Beitragszahler), not the policyholder, and
            // only an account of type Kontoverbindung is looked up. With no contributor,
            // bankverbindung stays null and the next rows receive null or whatever Util.IBAN makes
            // of null.
            var bankverbindung = Beitragszahler != null ? Beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.Kontoverbindung) : null;
            bausteinListe.Add(ErzeugeZeile("IBAN", Util.IBAN(bankverbindung), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Kreditinstitut", bankverbindung != null ? bankverbindung.Institut : null, BT_BausteinAbstand.MitKeinemAbstand));
            // The account holder is printed as the contributor's name, not as a name stored with
            // the account.
            bausteinListe.Add(ErzeugeZeile("Kontoinhaber", Beitragszahler != null ? Beitragszahler.NamensString(false) : null, BT_BausteinAbstand.MitKeinemAbstand));

            // Payment frequency is read from the sales product. It is null when there is no
            // product and closes the payment group.
            var bausteinErgaenzend = ErzeugeZeile("Zahlweise", BT_EnumToString.Zahlweise(Verkaufsprodukt != null ? Verkaufsprodukt.GetZahlweise() : null), BT_BausteinAbstand.MitKeinemAbstand);
            bausteinErgaenzend.LetzterBausteinInGruppe = true;
            bausteinListe.Add(bausteinErgaenzend);

            return bausteinListe;
        }

        /// <summary>
        /// VertragsdatenTv.
        /// </summary>
        /// <returns>Baustein-Liste.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugeVertragsdatenTv()
        {
            var bausteinListe = new List<BT_DruckInfo>();

            var varWert = new BT_DruckVarWert("überschrift", "Versicherungstechnische Daten");
            bausteinListe.Add(new BT_DruckInfo("BT002T000", new List<BT_DruckVarWert> { varWert })
                              { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.VorkommaUndKommaUndNachkomma });

            // Tariff data belongs to the first insured person's health product. An empty product
            // stands in when none is found, so the tariff row receives its Bezeichnung as it is.
            BT_Person vpPerson = GetVersichertePersonen().OfType<BT_Person>().FirstOrDefault() ?? new BT_Person();
            BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(vpPerson) ?? new BT_KrankenProdukt();

            // Start date stays null when there is no sales product or it has no begin date.
            // Otherwise it is formatted with the current culture's short date pattern.
            string versBeginn = null;
            if (Verkaufsprodukt != null)
            {
                if (Verkaufsprodukt.Beginn_DateTime.HasValue) versBeginn = Verkaufsprodukt.Beginn_DateTime.Value.ToShortDateString();
            }

            bausteinListe.Add(ErzeugeZeile("Versicherungsbeginn", versBeginn, BT_BausteinAbstand.MitVorkomma));
            bausteinListe.Add(ErzeugeZeile("Tarife", krankenProdukt.Bezeichnung, BT_BausteinAbstand.MitKeinemAbstand));

            // Three-state mapping from the nullable flag: true gives "ja", false gives "nein", no
            // value gives null.
            bausteinListe.Add(ErzeugeZeile("Mitglied in einer gesetzlichen Krankenversicherung", vpPerson.IstGesetzlichKrankenVersichert().HasValue ? vpPerson.IstGesetzlichKrankenVersichert().Value ? "ja" : "nein" : null, BT_BausteinAbstand.MitKeinemAbstand));

            var vermittler = AktuellerVermittlerAlsVermittler() ?? new BT_Vermittler();
            // The application number printed is the intermediary file reference AktenzeichenVM of
            // the Antrag, or null without an Antrag.
            var antragsnr = Antrag != null ? Antrag.AktenzeichenVM : null;

            var bausteinErgaenzend = ErzeugeZeile("Antragsnummer", antragsnr, BT_BausteinAbstand.MitKeinemAbstand);
            bausteinErgaenzend.LetzterBausteinInGruppe = true;
            bausteinListe.Add(bausteinErgaenzend);

            return bausteinListe;
        }

        /// <summary>
        /// VermittlerdatenTv.
        /// </summary>
        /// <returns>Baustein-Liste.</returns>
        private IEnumerable<BT_DruckInfo> ErzeugeVermittlerdatenTv()
        {
            var bausteinListe = new List<BT_DruckInfo>();

            var varWert = new BT_DruckVarWert("überschrift", "Vermittler");
            bausteinListe.Add(new BT_DruckInfo("BT002T000", new List<BT_DruckVarWert> { varWert })
                              { VariantenNrInReport = 20, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.VorkommaUndKommaUndNachkomma });

            // Intermediary data comes from the current intermediary. An empty one keeps the
            // GetErfasser and GetBetreuungsstelle calls below off null.
            BT_Vermittler erfasser = AktuellerVermittlerAlsVermittler() ?? new BT_Vermittler();

            bausteinListe.Add(ErzeugeZeile("Telefonverkauf wurde durchgeführt von", erfasser.GetErfasser(), BT_BausteinAbstand.MitKeinemAbstand));
            // The call time is taken from Antragsdatum_DateTime with the culture's short time
            // format. The date row uses the separate Antragsdatum() helper.
            var uhrzeitString = Antrag != null && Antrag.Antragsdatum_DateTime.HasValue ? Antrag.Antragsdatum_DateTime.Value.ToShortTimeString() : null;
            bausteinListe.Add(ErzeugeZeile("Datum des Anrufes", Antragsdatum(), BT_BausteinAbstand.MitKeinemAbstand));
            bausteinListe.Add(ErzeugeZeile("Uhrzeit des Anrufes", uhrzeitString, BT_BausteinAbstand.MitKeinemAbstand));
            // The closing office is printed as the intermediary's VermittlernummerVU.
            bausteinListe.Add(ErzeugeZeile("Abschlussstelle", erfasser.VermittlernummerVU, BT_BausteinAbstand.MitKeinemAbstand));
            
            var bausteinErgaenzend = ErzeugeZeile("Betreuungsstelle", erfasser.GetBetreuungsstelle(), BT_BausteinAbstand.MitKeinemAbstand);
            bausteinErgaenzend.LetzterBausteinInGruppe = true;
            bausteinListe.Add(bausteinErgaenzend);

            return bausteinListe;
        }

        /// <summary>
        /// Hilfsstruktur für die Angabe von Bausteinen innerhalb einer Position.
        /// </summary>
        private class AntwortenPos
        {
            /// <summary>
            /// Each inner list holds the blocks of one answer. The properties are filled in the
            /// constructor and have private setters, so they are never null.
            /// </summary>
            public List<List<BT_DruckInfo>> Antworten { get; private set; }
            public List<List<BT_DruckInfo>> Zusatzangaben { get; private set; }

            /// <summary>
            /// Initialisiert eine neue Instanz der AntwortenPos-Klasse.
            /// </summary>
            public AntwortenPos()
            {
                Antworten = new List<List<BT_DruckInfo>>();
                Zusatzangaben = new List<List<BT_DruckInfo>>();
            }

            /// <summary>
            /// Fügt die Bausteine weiteren an.
            /// </summary>
            /// <param name="pos">Bausteine der Position.</param>
            public void AddAntwortenPos(AntwortenPos pos)
            {
                // AddRange copies references to the inner lists, so both instances then share the
                // same inner List objects.
                Antworten.AddRange(pos.Antworten);
                Zusatzangaben.AddRange(pos.Zusatzangaben);
            }

            /// <summary>
            /// Antwort hinzufügen.
            /// </summary>
            /// <param name="antwort">Antwort-Baustein-Liste.</param>
            public void AddAntwort(List<BT_DruckInfo> antwort)
            {
                Antworten.Add(antwort);
            }

            /// <summary>
            /// Zusatzangabe hinzufügen.
            /// </summary>
            /// <param name="zusatz">Zusatzangaben-Baustein-Liste.</param>
            public void AddZusatzangabe(List<BT_DruckInfo> zusatz)
            {
                Zusatzangaben.Add(zusatz);
            }
        }
        #endregion Erzeuge Varianten für die mitzugebenden Daten an den Zentator-Stapel

        #region Brief zur Selbstauswahl BKV

        /// <summary>
        /// Erzeugt das Anschreiben für die Beteiligung an der Selbstauswahl BKV.
        /// </summary>
        /// <returns>Die Bausteine, die für das Anschreiben benötigt werden.</returns>
        public IEnumerable<BT_DruckInfo> ErzeugeAnschreibenBKv()
        {
            // The letter starts with Logos(true), unlike the telephone-sales sheet.
            var result = new List<BT_DruckInfo> { Logos(true) };

            var varWerte = new List<BT_DruckVarWert>();
            // Each template variable gets String.Empty instead of null when the policyholder
            // helper returns no value.
            varWerte.Add(new BT_DruckVarWert("Anrede", VersicherungsNehmer.BkvAnrede() ?? String.Empty));
            varWerte.Add(new BT_DruckVarWert("Name", VersicherungsNehmer.BkvName(true) ?? String.Empty));
            varWerte.Add(new BT_DruckVarWert("Strasse", VersicherungsNehmer.BkvStrasseHausnummer() ?? String.Empty));
            varWerte.Add(new BT_DruckVarWert("Ort", VersicherungsNehmer.BkvPlzMitOrt() ?? String.Empty));

            // The current intermediary as a partner supplies the sender variables prefixed with V.
            var vermittler = AktuellerVermittlerAlsPartner();

            varWerte.Add(new BT_DruckVarWert("VName", Util.Partnername(vermittler, false) ?? String.Empty));
            varWerte.Add(new BT_DruckVarWert("VStrasse", vermittler.BkvStrasseHausnummer() ?? String.Empty));
            varWerte.Add(new BT_DruckVarWert("VOrt", vermittler.BkvPlzMitOrt() ?? String.Empty));
            // The "Tel: " prefix is always written, so a missing phone number yields just "Tel: ".
            varWerte.Add(new BT_DruckVarWert("VTelefon", "Tel: " + (vermittler.BkvTelefon() ?? String.Empty)));
            varWerte.Add(new BT_DruckVarWert("VHomepage", vermittler.BkvHomepage() ?? String.Empty));

            // Tariff text for all BKV tariffs (HoleAlleTarifeBkv with null), converted with
            // ToString for the letter body.
            varWerte.Add(new BT_DruckVarWert("Tarife", ErzeugeTarifeTextBkv(HoleAlleTarifeBkv(null)).ToString()));
            // Letter body block, variant 1200, which names the letter template.
            result.Add(new BT_DruckInfoGruppen("BT120A000", varWerte) { VariantenNrInReport = 1200, ElmevexName = "BT_Kranken_Anschreiben.elmevex" });

            // A fresh list is needed for the second block, and the tariff text is computed a
            // second time for it.
            varWerte = new List<BT_DruckVarWert>();
            varWerte.Add(new BT_DruckVarWert("Tarife", ErzeugeTarifeTextBkv(HoleAlleTarifeBkv(null)).ToString()));
            // Tariff block with table header BT120A001 (variant 1201) and no spacing before it.
            result.Add(new BT_DruckInfo("BT121A000", varWerte)
                {
                    VariantenNrInReport = 1210,
                    Abstand = BT_BausteinAbstand.MitKeinemAbstand,
                    TabellenKopf = new BT_DruckInfo("BT120A001") { VariantenNrInReport = 1201 }
                });

            return result;
        }
        #endregion Brief zur Selbstauswahl BKV
    }
}
