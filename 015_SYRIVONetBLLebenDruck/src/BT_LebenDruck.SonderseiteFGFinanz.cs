/*
 * Builds one special print block from the current contract's data and prints nothing itself.
 * SonderseiteFGFinanz reads inherited members: VersicherungsNehmer, insuredPerson, the employer
 * returned by TAA, the product objects _hvProd and _elProdHv, and the application slips of the
 * first entry in Daten.Vermittler. It turns each value into a text form variable or a checkbox,
 * collects them in dVarWerte, attaches that list to a BT_DruckInfoGruppen, and appends the group
 * to the shared m_variantenListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.LebenBasis;
using System.Data;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck:LebenBasis.BT_LebenBasis
    {

        /// <summary>
        /// Builds the one-page block "TB001", variant 10, from template FG_Finanz.elmevex and appends
        /// it to m_variantenListe. Each form variable gets exactly one entry. A value that is
        /// missing or blank becomes an empty entry with FormularfeldBleiben set, so the printed
        /// page keeps a fillable field of the given FeldBreite.
        /// </summary>
        public void SonderseiteFGFinanz()
        {
            // dInfo describes the block itself. Its variable list is attached only at the very
            // end, after every entry has been added to dVarWerte.
            BT_DruckInfoGruppen dInfo;

            // The block settings are fixed: every call uses the same key, variant number, template
            // name and new-page flag, whatever the contract data.
            dInfo = new BT_DruckInfoGruppen("TB001");
            dInfo.VariantenNrInReport = 10;
            dInfo.ZusatzInfo = BT_BausteinZusatzInfo.Sonstiges;
            dInfo.ElmevexName = "FG_Finanz.elmevex";
            dInfo.BausteinAufNeuerSeite = true;
            List<BT_DruckVarWert> dVarWerte = new List<BT_DruckVarWert>();

            //********************            Variablen              ************************
            BT_Person personVN = null;
            // vnName starts empty, so a missing VersicherungsNehmer, or one whose name parts are
            // all blank, ends in the blank-field branch below.
            String vnName = "";

            if (VersicherungsNehmer != null)
            {
                // The as cast yields null when VersicherungsNehmer is a partner type other than
                // BT_Person. That partner then gets its name from GetNameLang, and every
                // person-only VN field further down (birth date, status, children, nation, phone,
                // job) falls back to a blank field.
                personVN = VersicherungsNehmer as BT_Person;
            }

            if (personVN != null)
            {
                vnName = personVN.Name;
                // The comma is added only after a non-blank Name. Name "N" with Vorname "V" gives
                // "N, V", while a blank Name gives just "V" with no leading separator.
                if (!String.IsNullOrWhiteSpace(vnName)) { vnName += ", "; }
                vnName += personVN.Vorname;
            }
            else if (VersicherungsNehmer != null)
            {
                // Non-person partners supply their own long name here instead of the Name/Vorname
                // join.
                vnName = VersicherungsNehmer.GetNameLang();
            }
            
            if (!String.IsNullOrWhiteSpace(vnName))
            {
                dVarWerte.Add(new BT_DruckVarWert("VNName", vnName));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNName", "") { FormularfeldBleiben = true, FeldBreite = 980 });
            }

            // The address lines test only VersicherungsNehmer, not personVN, so they are filled
            // for any partner type. StrasseMitHausnummer is called once for the blank test and
            // again for the value.
            if (VersicherungsNehmer != null && !String.IsNullOrWhiteSpace(VersicherungsNehmer.StrasseMitHausnummer()))
            {
                dVarWerte.Add(new BT_DruckVarWert("VNStr", VersicherungsNehmer.StrasseMitHausnummer()));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNStr", "") { FormularfeldBleiben = true, FeldBreite = 980 });
            }

            // The VN place line uses LKZ_PLZMitOrt, whereas the employer text below uses
            // PLZMitOrt.
            if (VersicherungsNehmer != null && !String.IsNullOrWhiteSpace(VersicherungsNehmer.LKZ_PLZMitOrt()))
            {
                dVarWerte.Add(new BT_DruckVarWert("VNOrt", VersicherungsNehmer.LKZ_PLZMitOrt()));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNOrt", "") { FormularfeldBleiben = true, FeldBreite = 1980 });
            }

            // kinder serves both the VN and the VP child counts. It is reset to null before each
            // lookup, so the VP count can never reuse the VN result.
            IEnumerable<BT_Person> kinder;
            if (personVN != null && personVN.Geburtsdatum_DateTime != null)
            {
                // The date is written as two-digit day, two-digit month and four-digit year; the
                // dots in the custom format string are literal, so they do not follow the culture.
                dVarWerte.Add(new BT_DruckVarWert("VNGebdat", personVN.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNGebdat", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (personVN != null && personVN.Familienstand != null)
            {
                // The test is on the stored Familienstand value, not on its text, so whatever
                // BT_EnumToString.Familienstand returns is printed, even an empty string.
                dVarWerte.Add(new BT_DruckVarWert("VNFamstand", BT_EnumToString.Familienstand(personVN.Familienstand)));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNFamstand", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            kinder = null;
            if (personVN != null)
            {
                kinder = Daten.GetKinderZuPerson(personVN.PartnerID);
            }

            // Count() enumerates the sequence from GetKinderZuPerson, twice in this branch. Two
            // children print "2", but zero children give the blank field rather than "0".
            if (kinder != null && kinder.Count() > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("VNKinder", kinder.Count().ToString()));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNKinder", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (personVN != null && personVN.Staatsangehoerigkeit != null)
            {
                dVarWerte.Add(new BT_DruckVarWert("VNNation", BT_EnumToString.Staatsangehoerigkeit(personVN.Staatsangehoerigkeit)));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNNation", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // The private landline wins. The private mobile number is used only when the landline
            // is blank, and the field stays blank when both are.
            if (personVN != null && !String.IsNullOrWhiteSpace(personVN.Telefon_privat()))
            {
                dVarWerte.Add(new BT_DruckVarWert("VNTelPriv", personVN.Telefon_privat()));
            }
            else if (personVN != null && !String.IsNullOrWhiteSpace(personVN.Telefon_mobil_privat()))
            {
                dVarWerte.Add(new BT_DruckVarWert("VNTelPriv", personVN.Telefon_mobil_privat()));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNTelPriv", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // Berufstaetigkeit is checked for null before Beruf is read, so a person without
            // employment data gets the blank field instead of an exception.
            if (personVN != null && personVN.Berufstaetigkeit != null && !String.IsNullOrWhiteSpace(personVN.Berufstaetigkeit.Beruf))
            {
                dVarWerte.Add(new BT_DruckVarWert("VNBeruf", personVN.Berufstaetigkeit.Beruf));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VNBeruf", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // The employer belongs to insuredPerson, not to VersicherungsNehmer. Only the first
            // partner returned by TAA.GetArbeitgeber is used, and a null insuredPerson skips the
            // lookup and leaves arbeitgeber null.
            BT_Partner arbeitgeber = insuredPerson != null ? TAA.GetArbeitgeber(insuredPerson.PartnerID).FirstOrDefault() : null;

            // The employer text is built part by part. Each part is added only when non-blank and
            // is preceded by ", " only when some text already exists, so missing parts leave no
            // empty comma slots.
            String arbeitgeberText = "";
            // ReSharper disable once MergeConditionalExpression
            if (arbeitgeber != null)
            {
                arbeitgeberText = arbeitgeber.GetNameLang();
                if (String.IsNullOrWhiteSpace(arbeitgeber.StrasseMitHausnummer()) == false)
                {
                    if (String.IsNullOrWhiteSpace(arbeitgeberText) == false) arbeitgeberText += ", ";
                    arbeitgeberText += arbeitgeber.StrasseMitHausnummer();
                }

                if (String.IsNullOrWhiteSpace(arbeitgeber.PLZMitOrt()) == false)
                {
                    if (String.IsNullOrWhiteSpace(arbeitgeberText) == false) arbeitgeberText += ", ";
                    arbeitgeberText += arbeitgeber.PLZMitOrt();
                }

                // Trace: name "A", street "S 1", blank place and phone "T" give "A, S 1,  Telefon:
                // T", since the label itself starts with a space. With only a phone, the text is "
                // Telefon: T" with no comma.
                if (String.IsNullOrWhiteSpace(arbeitgeber.Telefon1()) == false)
                {
                    if (String.IsNullOrWhiteSpace(arbeitgeberText) == false) arbeitgeberText += ", ";
                    arbeitgeberText += " Telefon: ";
                    arbeitgeberText += arbeitgeber.Telefon1();
                }
            }

            // This one check covers both no employer at all and an employer whose every part is
            // blank; both print the wide empty field of width 2560.
            if (String.IsNullOrWhiteSpace(arbeitgeberText) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("Arbeitgeber", arbeitgeberText));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("Arbeitgeber", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 2560
                });
            }

            // VP and VPName are built the same way from insuredPerson's Name and Vorname, so the
            // two form variables carry the same text or are both blank.
            String vpText = "";
            if (insuredPerson != null)
            {
                vpText = insuredPerson.Name;
                if (String.IsNullOrWhiteSpace(vpText) == false) vpText += ", ";
                vpText += insuredPerson.Vorname;
            }

            if (String.IsNullOrWhiteSpace(vpText) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("VP", vpText));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VP", "") { FormularfeldBleiben = true, FeldBreite = 2560 });
            }

            String vpName = "";
            if (insuredPerson != null)
            {
                vpName = insuredPerson.Name;
                if (String.IsNullOrWhiteSpace(vpName) == false) vpName += ", ";
                vpName += insuredPerson.Vorname;
            }

            if (String.IsNullOrWhiteSpace(vpName) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("VPName", vpName));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPName", "") { FormularfeldBleiben = true, FeldBreite = 2560 });
            }

            // For the nullable birth date, HasValue is the same check as the != null test used for
            // VNGebdat.
            if (insuredPerson != null && insuredPerson.Geburtsdatum_DateTime.HasValue)
            {
                dVarWerte.Add(new BT_DruckVarWert("VPGebdat", insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // The VP status, children, nation, phone and job fields follow the same rules as their
            // VN counterparts but read insuredPerson directly.
            if (insuredPerson != null && insuredPerson.Familienstand != null)
            {
                dVarWerte.Add(new BT_DruckVarWert("VPFamstand", BT_EnumToString.Familienstand(insuredPerson.Familienstand)));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPFamstand", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            kinder = null;
            if (insuredPerson != null)
            {
                kinder = Daten.GetKinderZuPerson(insuredPerson.PartnerID);
            }

            if (kinder != null && kinder.Count() > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("VPKinder", kinder.Count().ToString()));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPKinder", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (insuredPerson != null && insuredPerson.Staatsangehoerigkeit != null)
            {
                dVarWerte.Add(new BT_DruckVarWert("VPNation", BT_EnumToString.Staatsangehoerigkeit(insuredPerson.Staatsangehoerigkeit)));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPNation", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (insuredPerson != null && !String.IsNullOrWhiteSpace(insuredPerson.Telefon_privat()))
            {
                dVarWerte.Add(new BT_DruckVarWert("VPTelPriv", insuredPerson.Telefon_privat()));
            }
            else if (insuredPerson != null && !String.IsNullOrWhiteSpace(insuredPerson.Telefon_mobil_privat()))
            {
                dVarWerte.Add(new BT_DruckVarWert("VPTelPriv", insuredPerson.Telefon_mobil_privat()));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPTelPriv", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (insuredPerson != null && insuredPerson.Berufstaetigkeit != null && !String.IsNullOrWhiteSpace(insuredPerson.Berufstaetigkeit.Beruf))
            {
                dVarWerte.Add(new BT_DruckVarWert("VPBeruf", insuredPerson.Berufstaetigkeit.Beruf));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VPBeruf", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // The Gesellschaft code depends first on the Durchfuehrungsweg. For Fondsgebunden,
            // Inflationsgesicherte_Leistung or a missing way it depends on the Konzerngesellschaft
            // instead.
            BT_ST_Durchfuehrungsweg? durchfuehrungsweg = _hvProd.GetDurchfuehrungsweg();
            String gesellschaft = "";
            if (durchfuehrungsweg != null)
            {
                // The switch on the nullable value matches the enum members directly. Any
                // Durchfuehrungsweg not listed reaches default and leaves gesellschaft empty.
                switch (durchfuehrungsweg)
                {
                   case BT_ST_Durchfuehrungsweg.Fondsgebunden :
                   case BT_ST_Durchfuehrungsweg.Inflationsgesicherte_Leistung:
                        // GetKonzernGesellschaft is called again for the second comparison. Only
                        // NV_LEBEN and NV_BANK_LEBEN map to a code; any other group company leaves
                        // the text empty.
                        if (_hvProd.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NV_LEBEN)
                        {
                            gesellschaft = "NLV";
                        }
                        else if (_hvProd.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NV_BANK_LEBEN)
                        {
                            gesellschaft = "NBL";
                        }

                        break;
                    // These three ways map to fixed codes without consulting the
                    // Konzerngesellschaft.
                    case BT_ST_Durchfuehrungsweg.Planmaessige_Rente:
                        gesellschaft = "NPK";
                        break;
                    case BT_ST_Durchfuehrungsweg.Versorgung_fuer_Zeitrente:
                        gesellschaft = "TALDAZA";
                        break;
                    case BT_ST_Durchfuehrungsweg.Risikoversicherung:
                        gesellschaft = "RALDATOR";
                        break;
                    default:
                        break;
                }

            }
            else
            {
                // Without a Durchfuehrungsweg, the same two-company mapping as in the first switch
                // case applies.
                if (_hvProd.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NV_LEBEN)
                {
                    gesellschaft = "NLV";
                }
                else if (_hvProd.GetKonzernGesellschaft() == BT_ST_Konzerngesellschaft.NV_BANK_LEBEN)
                {
                    gesellschaft = "NBL";
                }
            }

            // An empty code, from an unlisted way or an unlisted company, becomes a blank fillable
            // field.
            if (String.IsNullOrWhiteSpace(gesellschaft))
            {
                dVarWerte.Add(new BT_DruckVarWert("Gesellschaft", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("Gesellschaft", gesellschaft));
            }

            // Antragsart is never filled from data; it is always a blank fillable field.
            dVarWerte.Add(new BT_DruckVarWert("Antragsart", "") { FormularfeldBleiben = true, FeldBreite = 410 });

            // The tariff name from HVTarifBez is preferred and the product's Bezeichnung is the
            // fallback, so the blank field appears only when both are blank. HVTarifBez is
            // evaluated twice.
            if (String.IsNullOrWhiteSpace(HVTarifBez(_hvProd)) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_hvProd)));
            }
            else if (String.IsNullOrWhiteSpace(_hvProd.Bezeichnung) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("Tarif", _hvProd.Bezeichnung));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("Tarif", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // VSNR is likewise always blank, with width 1270.
            dVarWerte.Add(new BT_DruckVarWert("VSNR", "") { FormularfeldBleiben = true, FeldBreite = 1270 });

            decimal bsumme = 0;
            if (bsumme > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("BSumme", Math.Round(bsumme, 2).ToString("N0", m_nfi) + " EUR"));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("BSumme", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // Btrg has no blank fallback. The result of BeitragBruttoGemaessZahlweise is always
            // printed with " EUR" appended, even when that result is empty.
            dVarWerte.Add(new BT_DruckVarWert("Btrg", BeitragBruttoGemaessZahlweise(_hvProd) + " EUR"));

            // The payment mode comes from _elProdHv, while premium and tariff come from _hvProd.
            // Its text is looked up twice, and a blank text gives the blank field.
            if (String.IsNullOrWhiteSpace(BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("ZW", BT_EnumToString.Zahlweise(_elProdHv.GetZahlweise())));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("ZW", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // Netto and Aufschlag are always blank fillable fields; Aufschlag gets the wider width
            // 840.
            dVarWerte.Add(new BT_DruckVarWert("Netto", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            dVarWerte.Add(new BT_DruckVarWert("Aufschlag", "") { FormularfeldBleiben = true, FeldBreite = 840 });

            // The two checkboxes are set as a pair with values 1 and 0, so exactly one is ticked:
            // KDynamikJa when HatDynamik is true, KDynamikNein otherwise.
            if (_elProdHv.HatDynamik())
            {
                dVarWerte.Add(new BT_DruckVarWert("KDynamikJa", 1) { Checkbox = true });
                dVarWerte.Add(new BT_DruckVarWert("KDynamikNein", 0) { Checkbox = true });
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("KDynamikJa", 0) { Checkbox = true });
                dVarWerte.Add(new BT_DruckVarWert("KDynamikNein", 1) { Checkbox = true });
            }

            dVarWerte.Add(new BT_DruckVarWert("AntragsDat", "") { FormularfeldBleiben = true, FeldBreite = 410 });

            // The start date uses the same dotted day.month.year format as the birth dates.
            if (_elProdHv.Beginn_DateTime.HasValue)
            {
                dVarWerte.Add(new BT_DruckVarWert("VBeginn", _elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("VBeginn", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // Laufzeit has no blank fallback. DauerInJahren is printed as is with " Jahre"
            // appended, so 25 gives "25 Jahre".
            dVarWerte.Add(new BT_DruckVarWert("Laufzeit", _elProdHv.DauerInJahren() + " Jahre"));

            // Each of the four slips stays null unless the guarded lookup below finds an entry of
            // its ArtID.
            BT_Antragsbegleitschein makler = null;
            BT_Antragsbegleitschein makler1 = null;
            BT_Antragsbegleitschein makler2 = null;
            BT_Antragsbegleitschein vermittler = null;

            // Every step of the path (Vermittler, its first entry, Niederlassungsdaten,
            // Antragsbegleitschein) is null-checked before the list is searched. Only the first
            // intermediary is considered.
            if (Daten.Vermittler != null && Daten.Vermittler.FirstOrDefault() != null && Daten.Vermittler.FirstOrDefault().Niederlassungsdaten != null && Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein!=null)
            {
                // For each ArtID the first matching slip is taken, so a second slip of the same
                // kind is ignored. An absent kind leaves its variable null and all its fields
                // blank.
                makler = Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Where(p => p.ArtID == BT_ST_BegleitscheinArt.Makler).FirstOrDefault();
                makler1 = Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Where(p => p.ArtID == BT_ST_BegleitscheinArt.Makler_Abweichend).FirstOrDefault();
                makler2 = Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Where(p => p.ArtID == BT_ST_BegleitscheinArt.Makler_Beratung).FirstOrDefault();
                vermittler = Daten.Vermittler.FirstOrDefault().Niederlassungsdaten.Antragsbegleitschein.Where(p => p.ArtID == BT_ST_BegleitscheinArt.Vermittler).FirstOrDefault();
            }


            // The Makler slip fills the D fields: name, rate and GPNummer. Each field is tested on
            // its own, so a slip with a name but no rate prints the name next to a blank rate
            // field.
            if (makler != null && String.IsNullOrWhiteSpace(makler.Name) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("NameD", makler.Name));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("NameD", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            // A null rate counts as 0, and zero or negative rates give the blank field. Positive
            // rates use N0 under the current culture, meaning no decimals plus group separators,
            // so 12.4 prints "12".
            if (makler != null && (makler.Provisionssatz ?? 0) > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzD", (makler.Provisionssatz ?? 0).ToString("N0")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzD", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            if (makler != null && String.IsNullOrWhiteSpace(makler.GPNummer) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("GPD", makler.GPNummer));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("GPD", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            // The Makler_Abweichend slip fills the O fields with the same three rules.
            if (makler1 != null && String.IsNullOrWhiteSpace(makler1.Name) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("NameO", makler1.Name));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("NameO", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (makler1 != null && (makler1.Provisionssatz ?? 0) > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzO", (makler1.Provisionssatz ?? 0).ToString("N0")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzO", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            if (makler1 != null && String.IsNullOrWhiteSpace(makler1.GPNummer) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("GPO", makler1.GPNummer));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("GPO", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            // The O1 row is always blank, as no slip kind is mapped to it.
            dVarWerte.Add(new BT_DruckVarWert("NameO1", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            dVarWerte.Add(new BT_DruckVarWert("ProvSatzO1", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            dVarWerte.Add(new BT_DruckVarWert("GPO1", "") { FormularfeldBleiben = true, FeldBreite = 210 });

            // The Makler_Beratung slip fills the F fields in the same way.
            if (makler2 != null && String.IsNullOrWhiteSpace(makler2.Name) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("NameF", makler2.Name));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("NameF", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (makler2 != null && (makler2.Provisionssatz ?? 0) > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzF", (makler2.Provisionssatz ?? 0).ToString("N0")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzF", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            if (makler2 != null && String.IsNullOrWhiteSpace(makler2.GPNummer) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("GPF", makler2.GPNummer));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("GPF", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            // Rows F1 to F3 are always blank fillable fields.
            dVarWerte.Add(new BT_DruckVarWert("NameF1", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            dVarWerte.Add(new BT_DruckVarWert("ProvSatzF1", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            dVarWerte.Add(new BT_DruckVarWert("GPF1", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            dVarWerte.Add(new BT_DruckVarWert("NameF2", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            dVarWerte.Add(new BT_DruckVarWert("ProvSatzF2", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            dVarWerte.Add(new BT_DruckVarWert("GPF2", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            dVarWerte.Add(new BT_DruckVarWert("NameF3", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            dVarWerte.Add(new BT_DruckVarWert("ProvSatzF3", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            dVarWerte.Add(new BT_DruckVarWert("GPF3", "") { FormularfeldBleiben = true, FeldBreite = 210 });

            // The Vermittler slip fills the V fields with the same rules as the Makler slips.
            if (vermittler != null && String.IsNullOrWhiteSpace(vermittler.Name) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("NameV", vermittler.Name));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("NameV", "") { FormularfeldBleiben = true, FeldBreite = 410 });
            }

            if (vermittler != null && (vermittler.Provisionssatz ?? 0) > 0)
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzV", (vermittler.Provisionssatz ?? 0).ToString("N0")));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("ProvSatzV", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            if (vermittler != null && String.IsNullOrWhiteSpace(vermittler.GPNummer) == false)
            {
                dVarWerte.Add(new BT_DruckVarWert("GPV", vermittler.GPNummer));
            }
            else
            {
                dVarWerte.Add(new BT_DruckVarWert("GPV", "") { FormularfeldBleiben = true, FeldBreite = 210 });
            }

            // BU, EDVNr and AbrechDat are always blank fields of width 590.
            dVarWerte.Add(new BT_DruckVarWert("BU", "") { FormularfeldBleiben = true, FeldBreite = 590 });
            dVarWerte.Add(new BT_DruckVarWert("EDVNr", "") { FormularfeldBleiben = true, FeldBreite = 590 });
            dVarWerte.Add(new BT_DruckVarWert("AbrechDat", "") { FormularfeldBleiben = true, FeldBreite = 590 });

            // Attaching the list and appending dInfo come last, so the block enters
            // m_variantenListe only when fully populated. Each call appends one more block.
            dInfo.VariablenListe = dVarWerte;
            m_variantenListe.Add(dInfo);
        }

    }

}
