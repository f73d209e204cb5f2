/*
 * Builds the print variables for a payment-and-account block of the application printout and
 * appends one or two BT_DruckInfoGruppen to m_variantenListe. It returns early unless TAA is a
 * BT_Antrag whose Zahlungsart is null or Lastschrift_1 and the product is not VWL. A group variant
 * is chosen by product type. For non-Kapitalisierung tariffs, a first group is queued with the
 * product checkboxes, and a second group "_100B2.a2" then takes the account-holder, bank,
 * payment-type, date and signature entries. The same variablenliste object is handed to both
 * groups, so entries added after the first group is queued go into that same list instance.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Reads TAA, VersicherungsNehmer, PartnerListe and _antragCloud from the class. It writes
        /// only to m_variantenListe, and _fuss, when given, becomes the footer of every group
        /// created here.
        /// </summary>
        private void AusgebenBausteinBT000_100_B2(BT_Produkt _prod, BT_DruckInfo _fuss = null)
        {
            BT_Bankverbindung _kontoInhaberBankverbindung = null;
            BT_Partner _kontoinhaber = null;
            var taa = TAA as SYRIVO.Net.DM.Bipro.Tarifierung.BT_Antrag;
            // True only when TAA is a BT_Antrag with Zahlungsart Lastschrift_1. A null Zahlungsart
            // is handled separately in the guard below.
            var EinzelzahlungDurchKunde = (taa != null && taa.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1) && (taa != null && taa.Zahlungsart != null);
            _prod.IstVWL();
            // The block is printed when the antrag exists and its Zahlungsart is either unset or
            // Lastschrift_1, and the product is not VWL. If TAA is not a BT_Antrag, taa is null
            // and both alternatives are false, so the method always returns here. From this point
            // on, taa is non-null.
            if (!((taa != null && taa.Zahlungsart == null) | EinzelzahlungDurchKunde) || _prod.IstVWL()) { return; }

            BT_DruckInfoGruppen grp;
            // The variant is chosen in priority order: Kapitalisierung tariff (7560), then bAV
            // split into Pensionskasse (341), Pensionsfonds (342) or other bAV (343), and
            // otherwise the plain variant (340).
            if (_prod.IstKapitalisierungsTarif())
            {
                grp = new BT_DruckInfoGruppen("10_B1.2") { VariantenNrInReport = 7560, ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgebenOhneNavigation, Abstand = BT_BausteinAbstand.KeinAbstand };
            }
            else if (_prod.IstBav())
            {
                if (_prod.IstPensionskasse())
                {
                    grp = new BT_DruckInfoGruppen("0_100B2.3") { VariantenNrInReport = 341, ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgebenOhneNavigation, Abstand = BT_BausteinAbstand.KeinAbstand };
                }
                else if (_prod.IstPensionsfonds())
                {
                    grp = new BT_DruckInfoGruppen("0_100B2.4") { VariantenNrInReport = 342, ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgebenOhneNavigation, Abstand = BT_BausteinAbstand.KeinAbstand };
                }
                else
                {
                    grp = new BT_DruckInfoGruppen("0_100B2.5") { VariantenNrInReport = 343, ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgebenOhneNavigation, Abstand = BT_BausteinAbstand.KeinAbstand };
                }
            }
            else
            {
                grp = new BT_DruckInfoGruppen("0_100B2.2") { VariantenNrInReport = 340, ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgebenOhneNavigation, Abstand = BT_BausteinAbstand.KeinAbstand };
            }

            if (_fuss != null) { grp.FussBaustein = _fuss; }

            // Only non-Kapitalisierung variants open a chained group. Kapitalisierung output stays
            // a single standalone group.
            if (!_prod.IstKapitalisierungsTarif())
            {
                grp.AnGruppeAnhaengen = true;
                grp.ErsterBausteinInGruppe = true;
            }
            var variablenliste = new List<BT_DruckVarWert>();
            // For Kapitalisierung tariffs the party label BT010_100_Z4 comes from the main
            // insurance's TarifEndung. A one-place value of 4 gives "Arbeitgeber". Otherwise a
            // four-place value of 2750 gives "Vertragspartner", while 2800 or more leaves the
            // label empty.
            if (_prod.IstKapitalisierungsTarif())
            {
                if (TarifEndung(_prod.GetHauptVersicherung(), 1) == 4)
                {
                    variablenliste.Add(new BT_DruckVarWert("BT010_100_Z4", "Arbeitgeber"));
                }
                else if (TarifEndung(_prod.GetHauptVersicherung(), 4) < 2800)
                {
                    variablenliste.Add(new BT_DruckVarWert("BT010_100_Z4", "Vertragspartner"));
                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("BT010_100_Z4", ""));
                }
            }


            _prod.IstNlv();
            // Each of the four checkboxes is 1 when the matching product exists or applies and 0
            // otherwise. Keeping the form field follows _antragCloud.
            variablenliste.Add(!_prod.IstNlv() ? new BT_DruckVarWert("KKonzern_NLV", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud } : new BT_DruckVarWert("KKonzern_NLV", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud } );
            variablenliste.Add(!_prod.IstNbl() ? new BT_DruckVarWert("KKonzern_NBL", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud } : new BT_DruckVarWert("KKonzern_NBL", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud } );
            variablenliste.Add(TAA.GetUnfallZusatzProdukt() == null ? new BT_DruckVarWert("KKonzern_NAV", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud } : new BT_DruckVarWert("KKonzern_NAV", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud } );
            variablenliste.Add(TAA.GetKrankenProdukt() == null ? new BT_DruckVarWert("KKonzern_NKV", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud } : new BT_DruckVarWert("KKonzern_NKV", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });

            // The first group is queued with the variables collected so far. grp is then replaced
            // by the closing group of the chain, so every later AddGruppeelemente call and the
            // final queueing apply to "_100B2.a2".
            if (!_prod.IstKapitalisierungsTarif())
            {
                grp.VariablenListe = variablenliste;
                m_variantenListe.Add(grp);
                grp = new BT_DruckInfoGruppen("_100B2.a2") { VariantenNrInReport = 345, ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgebenOhneNavigation, Abstand = BT_BausteinAbstand.KeinAbstand };
                if (_fuss != null) { grp.FussBaustein = _fuss; }
                grp.AnGruppeAnhaengen = true;
                grp.LetzterBausteinInGruppe = true;
            }

            // 999 is the sentinel for "no account holder found". In that case
            // KKontoinhaberGleichVN is not emitted at all.
            var bez = 999;
            if (taa != null)
            {
                var zahlendePerson = taa.Beitragszahler;
                if (zahlendePerson != null)
                {
                    // If the payer is the policyholder, the policyholder's Lastschrift bank
                    // details are used and the checkbox value is 1.
                    if (VersicherungsNehmer != null && zahlendePerson.PartnerID == VersicherungsNehmer.PartnerID)
                    {
                        _kontoInhaberBankverbindung = VersicherungsNehmer.GetBankverbindung(BT_ST_TypDerBankverbindung.Lastschrift);
                        bez = 1;
                        _kontoinhaber = VersicherungsNehmer;
                    }
                    else
                    {
                        // Otherwise the payer is looked up by PartnerID in PartnerListe and the
                        // value is 0. If several partners share that ID, the last match overwrites
                        // the earlier ones. If none match, _kontoinhaber stays null and the
                        // empty-holder branch below is taken.
                        foreach (var partner in PartnerListe.Where(o => o.PartnerID == zahlendePerson.PartnerID))
                        {
                            _kontoInhaberBankverbindung = partner.GetBankverbindung(BT_ST_TypDerBankverbindung.Lastschrift);
                            bez = 0;
                            _kontoinhaber = partner;
                        }
                    }
                }
            }
            if (bez != 999) { variablenliste.Add(new BT_DruckVarWert("KKontoinhaberGleichVN", bez) { Checkbox = true, FormularfeldBleiben = _antragCloud }); }

            var strasse = "";
            var hausnummer = "";
            var land = "";
            var plz = "";
            var ort = "";
            // Throughout the text fields the same rule applies. A blank value is printed empty
            // with FormularfeldBleiben = true, so the form field stays fillable. A filled value
            // keeps the field only when _antragCloud is set.
            if (_kontoinhaber != null)
            {
                // A BT_Person prints name, title and first name separately. Any other partner type
                // gets an empty title, and its Name is printed only when NamensString(false) is
                // non-blank.
                if (_kontoinhaber is BT_Person)
                {
                    if (string.IsNullOrWhiteSpace((_kontoinhaber as BT_Person).Name)) { variablenliste.Add(new BT_DruckVarWert("KtoName", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
                    else { variablenliste.Add(new BT_DruckVarWert("KtoName", (_kontoinhaber as BT_Person).Name) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
                    if (string.IsNullOrWhiteSpace((_kontoinhaber as BT_Person).Titel)) { variablenliste.Add(new BT_DruckVarWert("KtoTitel", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
                    else { variablenliste.Add(new BT_DruckVarWert("KtoTitel", (_kontoinhaber as BT_Person).Titel) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
                    if (string.IsNullOrWhiteSpace((_kontoinhaber as BT_Person).Vorname)) { variablenliste.Add(new BT_DruckVarWert("KtoVorname", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
                    else { variablenliste.Add(new BT_DruckVarWert("KtoVorname", (_kontoinhaber as BT_Person).Vorname) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }

                }
                else
                {
                    variablenliste.Add(new BT_DruckVarWert("KtoTitel", "") { FeldBreite = 530, FormularfeldBleiben = true });
                    if (string.IsNullOrWhiteSpace(_kontoinhaber.NamensString(false))) { variablenliste.Add(new BT_DruckVarWert("KtoName", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
                    else { variablenliste.Add(new BT_DruckVarWert("KtoName", (_kontoinhaber).Name) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
                    variablenliste.Add(new BT_DruckVarWert("KtoVorname", "") { FeldBreite = 530 });
                }
                // Only the first address is read, and only after the Count check guards the index.
                // Each part is copied only when non-empty, so missing parts stay "" and are caught
                // by the blank checks further down. Land is converted through BT_EnumToString.Land
                // before it is tested.
                if (_kontoinhaber.Anschrift.Count > 0 && _kontoinhaber.Anschrift[0] != null)
                {
                    if (!string.IsNullOrEmpty(_kontoinhaber.Anschrift[0].Strasse))
                    {
                        strasse = _kontoinhaber.Anschrift[0].Strasse;
                    }
                    if (!string.IsNullOrEmpty(_kontoinhaber.Anschrift[0].Hausnummer))
                    {
                        hausnummer = _kontoinhaber.Anschrift[0].Hausnummer;
                    }
                    if (!string.IsNullOrEmpty(BT_EnumToString.Land(_kontoinhaber.Anschrift[0].Land)))
                    {
                        land = BT_EnumToString.Land(_kontoinhaber.Anschrift[0].Land);
                    }
                    if (!string.IsNullOrEmpty(_kontoinhaber.Anschrift[0].Postleitzahl))
                    {
                        plz = _kontoinhaber.Anschrift[0].Postleitzahl;
                    }
                    if (!string.IsNullOrEmpty(_kontoinhaber.Anschrift[0].Ort))
                    {
                        ort = _kontoinhaber.Anschrift[0].Ort;
                    }
                }
                // The salutation maps to exactly one of the three checkboxes. Frau_2 and
                // Fraeulein_5 both tick Frau, and any other value clears all three and keeps the
                // fields. If Anrede has no value, none of the three checkboxes is emitted for an
                // existing holder.
                if (_kontoinhaber.Anrede.HasValue)
                {
                    switch (_kontoinhaber.Anrede.Value)
                    {
                        case BT_ST_Anredeschluessel.Herr_1:
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFirma", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberHerr", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFrau", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        case BT_ST_Anredeschluessel.Firma_3:
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFirma", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberHerr", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFrau", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        case BT_ST_Anredeschluessel.Frau_2:
                        case BT_ST_Anredeschluessel.Fraeulein_5:
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFirma", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberHerr", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFrau", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                            break;
                        default:
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFirma", 0) { Checkbox = true, FormularfeldBleiben = true });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberHerr", 0) { Checkbox = true, FormularfeldBleiben = true });
                            variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
                            break;
                    }
                }
                
            }
            else
            {
                // With no account holder, the name fields are added with null values and all
                // salutation checkboxes are cleared, each keeping its form field.
                variablenliste.Add(new BT_DruckVarWert("KtoName", null) { FeldBreite = 530, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("KtoTitel", null) { FeldBreite = 530, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("KtoVorname", null) { FeldBreite = 530, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFirma", 0) { Checkbox = true, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("KKontoinhaberHerr", 0) { Checkbox = true, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("KKontoinhaberFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
            }
            if (string.IsNullOrWhiteSpace(strasse)) { variablenliste.Add(new BT_DruckVarWert("KtoStrasse", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
            else { variablenliste.Add(new BT_DruckVarWert("KtoStrasse", strasse) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
            if (string.IsNullOrWhiteSpace(hausnummer)) { variablenliste.Add(new BT_DruckVarWert("KtoHausnummer", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
            else { variablenliste.Add(new BT_DruckVarWert("KtoHausnummer", hausnummer) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
            if (string.IsNullOrWhiteSpace(strasse)) { variablenliste.Add(new BT_DruckVarWert("KtoStrasse", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
            else { variablenliste.Add(new BT_DruckVarWert("KtoStrasse", strasse) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
            if (string.IsNullOrWhiteSpace(land)) { variablenliste.Add(new BT_DruckVarWert("KtoLand", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
            else { variablenliste.Add(new BT_DruckVarWert("KtoLand", land) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
            if (string.IsNullOrWhiteSpace(plz)) { variablenliste.Add(new BT_DruckVarWert("KtoPlz", "") { FeldBreite = 530, FormularfeldBleiben = true }); }
            else { variablenliste.Add(new BT_DruckVarWert("KtoPlz", plz) { FeldBreite = 530, FormularfeldBleiben = _antragCloud }); }
            // KtoOrt is given width 1380, like the bank fields, while the other address fields use
            // 530.
            if (string.IsNullOrWhiteSpace(ort)) { variablenliste.Add(new BT_DruckVarWert("KtoOrt", "") { FeldBreite = 1380, FormularfeldBleiben = true }); }
            else { variablenliste.Add(new BT_DruckVarWert("KtoOrt", ort) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud }); }


            // The label BT000_100_Z60 names the contract party "Vertragspartner" for Pensionsfonds
            // products and "Versicherungsnehmer" for all others.
            if (_prod.IstPensionsfonds())
            {
                variablenliste.Add(new BT_DruckVarWert("BT000_100_Z60", "Vertragspartner"));
            }
            else
            {
                variablenliste.Add(new BT_DruckVarWert("BT000_100_Z60", "Versicherungsnehmer"));
            }

            if (_kontoInhaberBankverbindung != null)
            {
                SYRIVO.Net.DM.Zendelio.Partner.BT_BankverbindungErweiterung erweitert = null;
                // The `as` cast leaves erweitert null when the extension is of another type. The
                // InternationaleIBAN fallback below is then skipped.
                if (_kontoInhaberBankverbindung.Erweiterung != null) { erweitert = _kontoInhaberBankverbindung.Erweiterung as SYRIVO.Net.DM.Zendelio.Partner.BT_BankverbindungErweiterung; }
                var iban = _kontoInhaberBankverbindung.IBAN;
                // The local iban has its first two characters removed when the IBAN is longer than
                // two characters. For example "DE12…" gives "12…". This shortened value only
                // drives the blank checks, and the printed IBAN is the full stored value passed to
                // TextZuBlocktext with 4u and a space.
                if (_kontoInhaberBankverbindung.IBAN != null && _kontoInhaberBankverbindung.IBAN.Length > 2) { iban = iban.Remove(0, 2); }

                // Order of preference: the stored IBAN when the shortened value is non-blank, then
                // the extension's InternationaleIBAN, and otherwise an empty field that stays
                // fillable.
                if (!string.IsNullOrWhiteSpace(iban)) { variablenliste.Add(new BT_DruckVarWert("IBAN", BT_AllgemeineFunktionen.TextZuBlocktext(_kontoInhaberBankverbindung.IBAN, 4u, ' ')) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud }); }
                else if (erweitert != null && !string.IsNullOrWhiteSpace(erweitert.InternationaleIBAN)) { variablenliste.Add(new BT_DruckVarWert("IBAN", BT_AllgemeineFunktionen.TextZuBlocktext(erweitert.InternationaleIBAN, 4u, ' ')) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud }); }
                else { variablenliste.Add(new BT_DruckVarWert("IBAN", "") { FeldBreite = 1380, FormularfeldBleiben = true }); }
                if (string.IsNullOrWhiteSpace(_kontoInhaberBankverbindung.BIC)) { variablenliste.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true }); }
                else { variablenliste.Add(new BT_DruckVarWert("BIC", _kontoInhaberBankverbindung.BIC) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud }); }
                // Institut is emptied with the field kept only when both Institut and the
                // shortened IBAN are blank. A null Institut with an IBAN present prints empty but
                // follows _antragCloud. A whitespace-only Institut is printed as it is.
                if (string.IsNullOrWhiteSpace(_kontoInhaberBankverbindung.Institut) && string.IsNullOrWhiteSpace(iban)) { variablenliste.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = true }); }
                else if (_kontoInhaberBankverbindung.Institut != null) { variablenliste.Add(new BT_DruckVarWert("Institut", _kontoInhaberBankverbindung.Institut) { FeldBreite = 1380, FormularfeldBleiben = _antragCloud }); }
                else { variablenliste.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = _antragCloud }); }

            }
            else
            {
                variablenliste.Add(new BT_DruckVarWert("IBAN", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("BIC", "") { FeldBreite = 1380, FormularfeldBleiben = true });
                variablenliste.Add(new BT_DruckVarWert("Institut", "") { FeldBreite = 1380, FormularfeldBleiben = true });
            }

            // bzs is tri-state. It is null when there is no Kranken product, false when that
            // product is paid Einmalig_6, and true for any other Zahlweise. bzsu below follows the
            // same rule for the Unfall-Zusatz product.
            bool? bzs = null;
            if (TAA.GetKrankenProdukt() != null)
            {
                if (TAA.GetKrankenProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    bzs = false;
                }
                else
                {
                    bzs = true;
                }
            }

            bool? bzsu = null;
            if (TAA.GetUnfallZusatzProdukt() != null)
            {
                if (TAA.GetUnfallZusatzProdukt().GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    bzsu = false;
                }
                else
                {
                    bzsu = true;
                }
            }

            // bzsn is true when the main product has a recurring payment. A single payment or a
            // Beitragsdepot makes it false.
            bool bzsn = true;
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 || _prod.HatBeitragsdepot())
            {
                bzsn = false;
            }
            // KZahlungEinmalig is ticked when any product is paid once or the main product has
            // Zuzahlungen. For example, a monthly main product with Zuzahlungen and no other
            // products ticks it, and also ticks KZahlungLastschrift below, since both checks are
            // independent.
            if (!bzsn || bzs == false || bzsu == false || _prod.HatZuzahlungen())
            {
                variablenliste.Add(new BT_DruckVarWert("KZahlungEinmalig", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            }
            else
            {
                variablenliste.Add(new BT_DruckVarWert("KZahlungEinmalig", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            }

            // KZahlungLastschrift is ticked when any present product pays recurrently. For
            // example, a main product paid Einmalig_6 with no Kranken or Unfall product leaves it
            // at 0, because both nullable flags stay null and compare false.
            if (bzsn || bzs == true || bzsu == true)
            {
                variablenliste.Add(new BT_DruckVarWert("KZahlungLastschrift", 1) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            }
            else
            {
                variablenliste.Add(new BT_DruckVarWert("KZahlungLastschrift", 0) { Checkbox = true, FormularfeldBleiben = _antragCloud });
            }

            // The TabArtZahlung table is added to the current group with a row-deletion
            // instruction. The row index is 1 when Zuzahlungen exist or _antragCloud is set, and 2
            // otherwise.
            var tabArtZa = new BT_DruckInfoErweitert("TabArtZahlung") { ZusatzInfo = BT_BausteinZusatzInfo.InReportAusgeben };
            if (_prod.HatZuzahlungen() || _antragCloud) { tabArtZa.AddDeleteZeile(1, 1); }
            else { tabArtZa.AddDeleteZeile(2, 1); }
            grp.AddGruppeelemente(tabArtZa);
            // With an Antragsdatum the date is printed plainly. Without one, an empty CA_DatumSepa
            // field of width 260 is emitted and kept only when _antragCloud is not set, which is
            // the inverse of the rule used for the other fields.
            if (taa != null && taa.Antragsdatum_Datum != null)
            { variablenliste.Add(new BT_DruckVarWert("Datum", taa.Antragsdatum_Datum)); }
            else { variablenliste.Add(new BT_DruckVarWert("Datum", "") { FormularfeldBleiben = !_antragCloud, FeldBreite = 260, FeldName = "CA_DatumSepa" }); }
            // The holder's signature slot is added with no value, only the quick info
            // "Kontoinhaber".
            variablenliste.Add(new BT_DruckVarWert("CA_Sepa_UnterschriftKontoinhaber") { FeldQuickInfo = "Kontoinhaber" });


            

            // This assigns the shared list and queues whichever group grp currently holds: the
            // Kapitalisierung group, or the closing "_100B2.a2" group for all other products.
            grp.VariablenListe = variablenliste;
            m_variantenListe.Add(grp);

        }
    }
}
