/*
 * Builds the customer version of the application by appending print blocks to m_variantenListe in
 * a fixed order. The order is logos, title, header, personal data, benefits and premiums, direct
 * debit mandate, application questions (left out for travel insurance) and the phone/e-mail
 * consent. A single header block holding the customer's name and address is built first. It is
 * passed to each section builder, which attaches it or copies of its variable list as TabellenKopf
 * to the blocks where a table header is repeated. The sections read the shared Verkaufsprodukt,
 * KrankenProdukte, VN and Beitragszahler state.
 */
namespace SYRIVO.Net.BL.KrankenDruck
{
    #region Using
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.Global;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using SYRIVO.Net.BL.SteuerRechner;
    #endregion

    public partial class BT_KrankenDruck
    {
        #region BT2

        /// <summary>
        /// Erzeugt die Kundenversion des Antrags.
        /// </summary>
        private void AntragKundenversion()
        {
            // Order matters: blocks are printed in the order they are added to m_variantenListe.
            m_variantenListe.Add(Logos(false));
            m_variantenListe.Add(new BT_DruckInfo("BT001T000") { VariantenNrInReport = 10, ElmevexName = "BT_Kranken_AntragK.elmevex" });
            // The header is built once and shared by all sections, so every repeated header shows
            // the same customer line.
            BT_DruckInfo kopf = ErzeugeKopfKundenversion();
            m_variantenListe.AddRange(ErzeugePersönlicheDatenKundenversion(kopf));
            m_variantenListe.AddRange(ErzeugeLeistungenUndBeitragKundenversion(kopf));
            m_variantenListe.Add(ErzeugeEinzugsermächtigungKundenversion(kopf));
            if (IstAuslandreiseversicherungKundenversion() == false)
            {
                m_variantenListe.AddRange(ErzeugeAntragsfragenKundenversion(kopf));
            }
            m_variantenListe.Add(ErzeugeEinwilligungTelefonEmailKundenversion(kopf));
        }

        #region Erzeuge BT98 Kopf
        /// <summary>
        /// Erzeugt den Kopfblock  der Kundenversion
        /// </summary>
        private BT_DruckInfo ErzeugeKopfKundenversion()
        {
            // All parts go into one variable, so the header is a single line of text: salutation,
            // name, street, postcode and town, separated by ", ".
            var stringBuilder = new StringBuilder();
            BT_Person person = this.KundeAlsPerson;

            if (person != null)
            {
                stringBuilder.Append(BT_EnumToString.Anrede(person.Anrede) ?? String.Empty);
                // "Herr" gets an "n" to form the accusative "Herrn ". Every other salutation is
                // followed only by a space.
                stringBuilder.Append(person.Anrede == BT_ST_Anredeschluessel.Herr_1 ? "n " : " ");
                stringBuilder.Append(person.NamensString(false) ?? String.Empty);
                stringBuilder.Append(", ");
                stringBuilder.Append(person.StrasseMitHausnummer() ?? String.Empty);
                stringBuilder.Append(", ");
                stringBuilder.Append(person.PLZMitOrt() ?? String.Empty);
            }

            // If the customer is not a BT_Person, the line is empty but the block is still
            // returned.
            return (new BT_DruckInfo("BT001T001", new List<BT_DruckVarWert>() { new BT_DruckVarWert("NameStrasseOrt", stringBuilder.ToString()) }) { VariantenNrInReport = 11, ElmevexName = "BT_Kranken_AntragK.elmevex" });
        }
        #endregion

        #region Erzeuge BT103 Persönliche Daten
        /// <summary>
        /// Erzeugt den Block BT103 Persönliche Angaben. Pro versicherter Person wird ein Block erzeugt.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugePersönlicheDatenKundenversion(BT_DruckInfo kopf)
        {
            // Tracks whether the policyholder turned up among the insured persons. If not, their
            // data is added separately below.
            bool antragstellerAufgenommen = false;
            var druckInfoListe = new List<BT_DruckInfo>();
            if (Verkaufsprodukt != null)
            {
                // Only products with at least one insured person and at least one tariff count,
                // and only the first insured person of each product is used. A person insured
                // under several products gets blocks once per product.
                foreach (BT_KrankenProdukt kp in KrankenProdukte.Where(kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() && kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
                {
                    BT_VersichertePerson versPerson = kp.VersichertePerson.OfType<BT_VersichertePerson>().First();
                    BT_Person person = HolePartner(versPerson.PartnerID) as BT_Person;
                    if (person != null)
                    {
                        // The policyholder's blocks are moved to the front and flagged with true.
                        // Everyone else keeps product order.
                        if (versPerson.PartnerID == VN_ID)
                        {
                            antragstellerAufgenommen = true;
                            druckInfoListe.InsertRange(0, ErzeugePersonendatenKundenversion(person, true));
                        }
                        else
                        {
                            druckInfoListe.AddRange(ErzeugePersonendatenKundenversion(person, false));
                        }
                    }
                }
            }
            if (antragstellerAufgenommen == false)
            {
                // Fallback: the policyholder is put first even if not insured, this time with the
                // flag false. If VN is not a BT_Person, nothing is added.
                BT_Person ag = VN as BT_Person;
                if (ag != null)
                {
                    druckInfoListe.InsertRange(0, ErzeugePersonendatenKundenversion(ag, false));
                }
            }
            // On an empty list, no section title and no headers are produced.
            if (druckInfoListe.Count > 0)
            {
                // The former first block is attached to the title block inserted next, so the
                // title and the first person's data form one group.
                druckInfoListe.First().ErsterBausteinInGruppe = false;
                druckInfoListe.First().AnGruppeAnhaengen = true;
                druckInfoListe.Insert(0, new BT_DruckInfo("BT006T000") { VariantenNrInReport = 60, ErsterBausteinInGruppe = true, AnGruppeAnhaengen = true, ElmevexName = "BT_Kranken_Antrag.elmevex" });
                BT_DruckInfo kopfDaten = null;
                // Headers go only on blocks that end a group or stand alone. The first such block
                // gets the main header. Later ones get a BT001T004 block that uses the same
                // variable list under a different variant.
                druckInfoListe.ForEach(p =>
                {
                    if (p.LetzterBausteinInGruppe == true || p.AnGruppeAnhaengen == false)
                    {
                        if (kopfDaten == null)
                        {
                            p.TabellenKopf = kopf;
                            kopfDaten = new BT_DruckInfo("BT001T004", kopf.VariablenListe) { VariantenNrInReport = 14, ElmevexName = "BT_Kranken_AntragK.elmevex" };
                        }
                        else
                        {
                            p.TabellenKopf = kopfDaten;
                        }
                    }
                });
            }
            return druckInfoListe;
        }
        #endregion

        #region Erzeuge BT107 Leistungsart und Beitrag

        /// <summary>
        /// Erzeugt den Block BT107 Leistungsart und Beitrag.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeLeistungenUndBeitragKundenversion(BT_DruckInfo kopf)
        {
            // Tariff abbreviations already handled; HashSet.Add returns false for a repeat, so
            // each abbreviation's notes are produced only once.
            var listeTarifEinmal = new HashSet<string>();
            var tarifzusatzListeBT006T022 = new List<BT_DruckInfo>();
            var druckInfoListe = new List<BT_DruckInfo>();

            // Header for the tariff rows and notes. It reuses the customer header's variables
            // under variant BT001T003.
            BT_DruckInfo kopfAngaben = new BT_DruckInfo("BT001T003", kopf.VariablenListe) { VariantenNrInReport = 13, ElmevexName = "BT_Kranken_AntragK.elmevex" };

            // Without a sales product, the method returns an empty list, because the notes list is
            // only filled inside this branch.
            if (Verkaufsprodukt != null)
            {
                var varWertListe = new List<BT_DruckVarWert>();
                string tempDatum = string.Empty;
                if (Verkaufsprodukt.Beginn_DateTime.HasValue)
                {
                    // "{0:d}" uses the current culture's short date pattern. The start date stays
                    // empty when Beginn_DateTime has no value.
                    tempDatum = String.Format("{0:d}", Verkaufsprodukt.Beginn_DateTime.Value);
                }
                varWertListe.Add(new BT_DruckVarWert("beginn", tempDatum));
                druckInfoListe.Add(new BT_DruckInfo("BT004T000", varWertListe) { VariantenNrInReport = 40, ElmevexName = "BT_Kranken_AntragK.elmevex", TabellenKopf = kopf });

                List<string> listeTarifKhb = HoleAlleTarifIDs();

                foreach (BT_KrankenProdukt kp in KrankenProdukte.Where(kp => kp.VersichertePerson.OfType<BT_VersichertePerson>().Any() && kp.Elementarprodukt.OfType<BT_Tarif>().Any()))
                {
                    // Family insurance products get no tariff rows and no tariff notes here.
                    if (kp.Versichertengruppe != BT_ST_KVEinzelFamilie.Familienversicherung)
                    {
                        // Tariffs with a blank TarifID are skipped.
                        foreach (BT_Tarif et in kp.Elementarprodukt.OfType<BT_Tarif>().Where(t => String.IsNullOrWhiteSpace(t.TarifID) == false))
                        {
                            string text = BT_EnumToString.Zahlweise(et.GewuenschteZahlungsweise);
                            if (String.IsNullOrWhiteSpace(text) == false)
                            {
                                // "er" is appended only to a non-blank payment mode text. A blank
                                // or null text is printed as an empty string.
                                text += "er";
                            }
                            varWertListe = new List<BT_DruckVarWert>();
                            varWertListe.Add(new BT_DruckVarWert("beschreibung", KVTarifInfos.BeratungText(et)));
                            varWertListe.Add(new BT_DruckVarWert("zahlweise", text ?? string.Empty));
                            // "#,##0.00" follows the current culture; under German culture 1234.5
                            // prints as "1.234,50".
                            varWertListe.Add(new BT_DruckVarWert("beitrag", et.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00")));
                            druckInfoListe.Add(new BT_DruckInfo("BT005T000", varWertListe) { VariantenNrInReport = 50, ElmevexName = "BT_Kranken_AntragK.elmevex", TabellenKopf = kopfAngaben, Abstand = BT_BausteinAbstand.FuenfZeilen });

                            #region Tarifkombinbausteine
                            // Ab hier wird für jeden Tarif ein eigener Block erzeugt.
                            string tarifkuerzel = ErzeugeTarifstring(et);
                            if (listeTarifEinmal.Add(tarifkuerzel) == true)
                            {
                                // These abbreviations, including the combined ones with "/", get
                                // group notes built from all tariff IDs. Any other abbreviation
                                // gets notes for this single tariff.
                                if (tarifkuerzel == "TA" ||
                                    tarifkuerzel == "TF" ||
                                    tarifkuerzel == "TS" ||
                                    tarifkuerzel == "PT" ||
                                    tarifkuerzel == "BK/BAK" ||
                                    tarifkuerzel == "BS/BAS" ||
                                    tarifkuerzel == "BE/BAE")
                                {
                                    tarifzusatzListeBT006T022.AddRange(ErzeugeTarifhinweisGruppen(tarifkuerzel, listeTarifKhb));
                                }
                                else
                                {
                                    tarifzusatzListeBT006T022.AddRange(ErzeugeTarifhinweis(tarifkuerzel, et, null, true));
                                }
                            }
                            #endregion
                        }
                    }
                }
                // The list holds the start-date block plus one row per tariff, so a count above 2
                // means at least two tariffs. Only then is a total row added, using the product's
                // overall payment mode and gross premium. With a single tariff there is no total
                // row.
                if (druckInfoListe.Count > 2)
                {
                    string text = BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise());
                    if (String.IsNullOrWhiteSpace(text) == false)
                    {
                        text += "er";
                    }
                    varWertListe = new List<BT_DruckVarWert>();
                    varWertListe.Add(new BT_DruckVarWert("zahlweise", text ?? string.Empty));
                    varWertListe.Add(new BT_DruckVarWert("beitrag", Verkaufsprodukt.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00")));
                    druckInfoListe.Add(new BT_DruckInfo("BT006T000", varWertListe) { VariantenNrInReport = 60, ElmevexName = "BT_Kranken_AntragK.elmevex", TabellenKopf = kopfAngaben, Abstand = BT_BausteinAbstand.FuenfZeilen });
                }
            }

            if (tarifzusatzListeBT006T022.Count > 0)
            {
                // Only the first note gets two blank lines of spacing, which separates the notes
                // from the premium table.
                tarifzusatzListeBT006T022.First().Abstand = BT_BausteinAbstand.ZweiZeilen;
                tarifzusatzListeBT006T022.ForEach(p =>
                {
                    // Every note block is switched to the offer layout file, whatever its builder
                    // set.
                    p.ElmevexName = "BT_Kranken_Angebot.elmevex";
                    if (p.LetzterBausteinInGruppe == true || p.AnGruppeAnhaengen == false)
                    {
                        // Like the personal data, headers go only on blocks that end a group or
                        // stand alone.
                        p.TabellenKopf = kopfAngaben;
                    }
                });
                // Notes are always printed after all tariff rows and the total.
                druckInfoListe.AddRange(tarifzusatzListeBT006T022);
            }
            return druckInfoListe;
        }
        #endregion

        #region Erzeuge BT109 Einzugsermächtigung
        /// <summary>
        /// Erzeugt den Block BT109 Einzugsermächtigung
        /// </summary>
        private BT_DruckInfo ErzeugeEinzugsermächtigungKundenversion(BT_DruckInfo kopf)
        {
            var varWertListe = new List<BT_DruckVarWert>();
            BT_Bankverbindung bv = null;
            BT_Partner beitragszahler = Beitragszahler;
            // Nullable int used as the 0/1 value of the checkboxes. Null becomes 0 when added.
            int? beitragszahlerIstVN = null;
            if (beitragszahler != null)
            {
                bv = beitragszahler.GetBankverbindung(BT_ST_TypDerBankverbindung.EinzugAB);
                // Only when both IDs are present is the account-holder-is-policyholder box ticked
                // or cleared. Otherwise it stays 0.
                if (VN_ID != null && beitragszahler.PartnerID != null)
                {
                    beitragszahlerIstVN = VN_ID == beitragszahler.PartnerID ? 1 : 0;
                }
            }

            varWertListe.Add(new BT_DruckVarWert("Kontoinhaber_VN", beitragszahlerIstVN ?? 0) { Checkbox = true });
            // The same variable is reused for each salutation box. Resetting it to null makes all
            // salutation boxes 0 when the payer or the salutation is missing.
            beitragszahlerIstVN = null;
            if (beitragszahler != null && beitragszahler.Anrede != null)
            {
                beitragszahlerIstVN = beitragszahler.Anrede == BT_ST_Anredeschluessel.Herr_1 ? 1 : 0;
            }
            varWertListe.Add(new BT_DruckVarWert("Herr", beitragszahlerIstVN ?? 0) { Checkbox = true });
            if (beitragszahler != null && beitragszahler.Anrede != null)
            {
                // Both "Frau" and "Fräulein" tick the Frau box.
                beitragszahlerIstVN = (beitragszahler.Anrede == BT_ST_Anredeschluessel.Frau_2 || beitragszahler.Anrede == BT_ST_Anredeschluessel.Fraeulein_5) ? 1 : 0;
            }
            varWertListe.Add(new BT_DruckVarWert("Frau", beitragszahlerIstVN ?? 0) { Checkbox = true });
            if (beitragszahler != null && beitragszahler.Anrede != null)
            {
                beitragszahlerIstVN = beitragszahler.Anrede == BT_ST_Anredeschluessel.Firma_3 ? 1 : 0;
            }
            varWertListe.Add(new BT_DruckVarWert("Firma", beitragszahlerIstVN ?? 0) { Checkbox = true });

            // First name and title exist only on persons. For a non-person payer they print empty,
            // while the name and address are still filled.
            BT_Person beitragszahlerPerson = beitragszahler as BT_Person;
            varWertListe.Add(new BT_DruckVarWert("Vorname", beitragszahlerPerson == null ? String.Empty : beitragszahlerPerson.Vorname ?? String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Titel", beitragszahlerPerson == null ? String.Empty : beitragszahlerPerson.Titel ?? String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Name", beitragszahler == null ? String.Empty : beitragszahler.Name ?? String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Strasse", beitragszahler == null ? String.Empty : beitragszahler.StrasseMitHausnummer() ?? String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Ort", beitragszahler == null ? String.Empty : beitragszahler.LKZ_PLZMitOrt() ?? String.Empty));
            // Only the first four characters of a non-blank IBAN go into this field.
            varWertListe.Add(new BT_DruckVarWert("IBAN", bv != null && String.IsNullOrWhiteSpace(bv.IBAN) == false ? bv.IBAN.Substring(0, 4) : String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Kontonummer", bv != null && String.IsNullOrWhiteSpace(bv.Kontonummer) == false ? bv.Kontonummer : String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Bankleitzahl", bv == null ? String.Empty : bv.Bankleitzahl ?? String.Empty));
            varWertListe.Add(new BT_DruckVarWert("BIC", bv == null ? String.Empty : bv.BIC ?? String.Empty));
            varWertListe.Add(new BT_DruckVarWert("Geldinstitut", bv == null ? String.Empty : bv.Institut ?? String.Empty));
            return new BT_DruckInfo("BT029T000", varWertListe) { VariantenNrInReport = 290, TabellenKopf = kopf, ElmevexName = "BT_Kranken_AntragK.elmevex" };
        }
        #endregion

        #endregion
    }
}
