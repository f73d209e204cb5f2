/*
 * Builds two print blocks for a life insurance application and appends them to the shared
 * m_variantenListe of BT_LebenDruck. Each method gets the application by casting TAA to BT_Antrag.
 * It reads the product's premium from BT_BLAllgemein_Druckfunktion.LaufenderBeitrag and its
 * payment mode, and adds a block only when its premium and product-type conditions hold; otherwise
 * nothing is added. A block is a BT_DruckInfo with a fixed name, a report variant number, the
 * optional footer passed in, and named BT_DruckVarWert entries. Filled values take
 * FormularfeldBleiben from the _antragCloud field, while most empty fallback values set it to
 * true, usually with a fixed FeldBreite.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using System;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Basis.Druck;
    using SYRIVO.Net.BL.BasisDruck;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.BL.VersorgungBasis;
    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Bipro;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Partner;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.DM.Schnittstelle;
    using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// 
        /// 0_B13
        /// 
        /// Erklärung zum Vermögenserwerb von natürlichen Personen
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B13(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // The cast yields null when TAA is not a BT_Antrag; every later use of antrag in this
            // method checks for null, so the block can still be built without application data.
            BT_Antrag antrag = this.TAA as BT_Antrag;

            // This premium is the only amount the conditions compare; the payment mode from
            // GetZahlweise chooses which limit applies.
            decimal currentBeitrag = BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_prod);
            // True when the premium stays within the limit: at most 12000 for any payment mode
            // other than Einmalig_6, or at most 100000 for Einmalig_6. For example 12000 with a
            // non-single mode gives true, 12000.01 gives false, and 80000 with Einmalig_6 gives
            // true.
            bool pccAusgeben = currentBeitrag <= 12000 && _prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6
                            || currentBeitrag <= 100000 && _prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6;

            // Because && binds tighter than ||, this reads as two alternatives. First: the product
            // is a Direktversicherung, Pensionszusage, Rueckdeckungsversicherung ohne Uk or
            // Wertkonto, and PersonMitPEP is true. Second: the product is not bAV, and either
            // PersonMitPEP is true or the application does not combine PersonMitPEP explicitly
            // false with pccAusgeben. So a non-bAV product with PersonMitPEP false and a premium
            // of 10000 (not single) gets no block. With 15000, with PersonMitPEP null, or with no
            // application, it does. A bAV product outside those four kinds never gets it.
            if ((_prod.IstDirektversicherung()
                || _prod.IstPensionszusage()
                || _prod.IstRueckdeckungsversicherungOhneUk()
                || _prod.IstWertkonto()) && antrag != null && antrag.PersonMitPEP == true
                || !_prod.IstBav()
                && ((antrag != null && antrag.PersonMitPEP == true) 
                || !(antrag != null && antrag.PersonMitPEP != null && antrag.PersonMitPEP == false && pccAusgeben)))
            {
                // Block 0_B13.2 goes into the report as variant 1110 with small spacing.
                var baust = new BT_DruckInfo("0_B13.2")
                {
                    VariantenNrInReport = 1110,
                    Abstand = BT_BausteinAbstand.Klein
                };
                // The footer is attached only when one is passed; with a null _fuss, FussBaustein
                // keeps whatever value the constructor gives it.
                if (_fuss != null)
                {
                    baust.FussBaustein = _fuss;
                }

                if (antrag != null)
                {
                    // Without a chosen source of funds, no checkbox variables are added, only the
                    // empty free-text field.
                    if (antrag.HerkunftVermoegenswerte != null)
                    {
                        // The switch sets the counter of the selected source to 1, so at most one
                        // checkbox is ticked; an enum value not listed in the switch leaves all
                        // seven at 0.
                        int anzahlEinkommen = 0;
                        int anzahlErsparnisse = 0;
                        int anzahlLVRV = 0;
                        int anzahlErbschaft = 0;
                        int anzahlImmobilienverkauf = 0;
                        int anzahlSonstiges = 0;
                        int anzahlBetriebsvermoegen = 0;

                        switch (antrag.HerkunftVermoegenswerte)
                        {
                            case BT_ST_HerkunftVermoegenswerte.LaufendesEinkommen:
                                anzahlEinkommen = 1;
                                break;
                            case BT_ST_HerkunftVermoegenswerte.Ersparnisse:
                                anzahlErsparnisse = 1;
                                break;
                            case BT_ST_HerkunftVermoegenswerte.LVRV:
                                anzahlLVRV = 1;
                                break;
                            case BT_ST_HerkunftVermoegenswerte.Erbschaft:
                                anzahlErbschaft = 1;
                                break;
                            case BT_ST_HerkunftVermoegenswerte.Immobilienverkauf:
                                anzahlImmobilienverkauf = 1;
                                break;
                            case BT_ST_HerkunftVermoegenswerte.sonstige:
                                anzahlSonstiges = 1;
                                break;
                            case BT_ST_HerkunftVermoegenswerte.Betriebsvermoegen:
                                anzahlBetriebsvermoegen = 1;
                                break;
                        }

                        // All seven checkboxes are added whether ticked or not, each with value 0
                        // or 1.
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_LaufendesEinkommen", anzahlEinkommen) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_Ersparnisse", anzahlErsparnisse) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_LVRV", anzahlLVRV) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_Erbschaft", anzahlErbschaft) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_Immobilienverkauf", anzahlImmobilienverkauf) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_Betriebsvermoegen", anzahlBetriebsvermoegen) { Checkbox = true, FormularfeldBleiben = _antragCloud });
                        baust.VariablenListe.Add(new BT_DruckVarWert("KPEP_Sonstiges", anzahlSonstiges) { Checkbox = true, FormularfeldBleiben = _antragCloud });

                        // The free-text field depends on both the stored text and the selection.
                        // Blank text with sonstige selected gives an empty field kept as a form
                        // field with width 1140. Blank text with any other selection gives a plain
                        // empty value without those settings. Non-blank text is printed as given,
                        // whatever source is selected.
                        if (string.IsNullOrWhiteSpace(antrag.SonstigeHerkunftVermoegenswerte))
                        {
                            if (anzahlSonstiges == 1)
                            {
                                baust.VariablenListe.Add(new BT_DruckVarWert("PEP_SonstigeEinkuenfte", "") { FormularfeldBleiben = true, FeldBreite = 1140 });
                            }
                            else
                            {
                                baust.VariablenListe.Add(new BT_DruckVarWert("PEP_SonstigeEinkuenfte", ""));
                            }
                        }
                        else
                        {
                            // Non-blank text takes the _antragCloud setting and gets no fixed
                            // width.
                            baust.VariablenListe.Add(new BT_DruckVarWert("PEP_SonstigeEinkuenfte", antrag.SonstigeHerkunftVermoegenswerte) { FormularfeldBleiben = _antragCloud });
                        }
                    }
                    else
                    {
                        // A null source of funds still produces the block, with only the empty
                        // wide free-text field to fill in.
                        baust.VariablenListe.Add(new BT_DruckVarWert("PEP_SonstigeEinkuenfte", "") { FormularfeldBleiben = true, FeldBreite = 1140 });
                    }
                }
                else
                {
                    // Without an application the block is still added, carrying only the empty
                    // free-text field.
                    baust.VariablenListe.Add(new BT_DruckVarWert("PEP_SonstigeEinkuenfte", "") { FormularfeldBleiben = true, FeldBreite = 1140 });
                }

                // The block is appended only inside the condition above; otherwise this method
                // adds nothing to m_variantenListe.
                this.m_variantenListe.Add(baust);
            }
        }

        /// <summary>
        /// ==============================================================================================
        /// 
        /// 0_B14
        /// 
        /// Befragung tatsächlicher wirtschaftlich Berechtigter bei juristischen Personen
        /// 
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_fuss"></param>
        public void AusgebenBausteinBT000_100_B14(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // Null when TAA is not a BT_Antrag. The purpose, reason and further-insurance fields
            // then fall back to empty form fields, while the employer lookup in the bAV branch
            // uses TAA directly.
            BT_Antrag antrag = this.TAA as BT_Antrag;

            // Both branches compare this premium against the same limits; only the block content
            // differs.
            decimal currentBeitrag = BT_BLAllgemein_Druckfunktion.LaufenderBeitrag(_prod);

            // The bAV branch builds 0_B14.3 (variant 1130) with employer company data. The other
            // branch builds 0_B14.2 (variant 1120) with the policyholder's household budget and
            // employer.
            if (_prod.IstBav())
            {
                // The limits are strictly above 6000 for non-single payment modes and above 50000
                // for Einmalig_6. For example, 6000 exactly prints nothing and 6000.01 prints the
                // block.
                if (
                    (currentBeitrag > 6000 && _prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
                  || (currentBeitrag > 50000 && _prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6))
                {
                    var baust3 = new BT_DruckInfo("0_B14.3")
                    {
                        VariantenNrInReport = 1130,
                        Abstand = BT_BausteinAbstand.Klein
                    };
                    if (_fuss != null)
                    {
                        baust3.FussBaustein = _fuss;
                    }

                    // The purpose of the contract prints the application's text when non-blank,
                    // else an empty form field of width 1660; each field below follows the same
                    // pattern with its own width.
                    if (antrag != null && string.IsNullOrWhiteSpace(antrag.ZweckDerVersicherung) == false)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("ZweckVertragsabschluss", antrag.ZweckDerVersicherung) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("ZweckVertragsabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    if (antrag != null && string.IsNullOrWhiteSpace(antrag.AbschlussGrund) == false)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("WarumVertrag", antrag.AbschlussGrund) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("WarumVertrag", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    BT_VorNebenVersicherung ververs = null;
                    // Only the first entry of VorNebenVersicherung is read; further entries are
                    // not printed.
                    if (antrag != null && antrag.VorNebenVersicherung.Count() > 0)
                    {
                        // Bei dieser Funktion wird in der Regel nur eine weitere Versicherung ausgegeben.
                        ververs = antrag.VorNebenVersicherung[0];
                    }

                    if (ververs != null && string.IsNullOrWhiteSpace(ververs.BeschreibungZweck) == false)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("WeitereVersicherungen", ververs.BeschreibungZweck) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("WeitereVersicherungen", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    // The employer is looked up by the customer's PartnerID, and only the first
                    // result is used. Its Erweiterung feeds turnover, staff count and company
                    // description; the as cast leaves the extension null when it is of another
                    // type.
                    BT_Partner arbeitgeber = this.TAA.GetArbeitgeber(this.Kunde.PartnerID).FirstOrDefault();
                    BT_JuristischePersonErweiterung juristischePersonErweiterung = null;
                    if (arbeitgeber != null && arbeitgeber.Erweiterung != null)
                    {
                        juristischePersonErweiterung = arbeitgeber.Erweiterung as BT_JuristischePersonErweiterung;
                    }

                    BT_Jahresumsatz jahresUmsatzAktuell = null;
                    BT_Jahresumsatz jahresUmsatzLetzte = null;
                    BT_Jahresumsatz jahresUmsatzVorLetzte = null;
                    // The three turnover years are taken relative to the current system year, as
                    // Y, Y-1 and Y-2; if several entries share a year, FirstOrDefault picks the
                    // first.
                    DateTime _datum = DateTime.Now;

                    if (juristischePersonErweiterung != null && juristischePersonErweiterung.Jahresumsatz.Count() > 0)
                    {
                        // jetziger Jahresumsatz
                        jahresUmsatzAktuell = juristischePersonErweiterung.Jahresumsatz.Where(p => p.Jahr == _datum.Year).FirstOrDefault();
                        // Jahresumsatz letztes Jahr
                        jahresUmsatzLetzte = juristischePersonErweiterung.Jahresumsatz.Where(p => p.Jahr == _datum.Year - 1).FirstOrDefault();
                        // Jahresumsatz vorletzte Jahr
                        jahresUmsatzVorLetzte = juristischePersonErweiterung.Jahresumsatz.Where(p => p.Jahr == _datum.Year - 2).FirstOrDefault();
                    }

                    // A year without an entry prints an empty form field. An entry whose Umsatz is
                    // null prints 0, formatted by N2 with two decimals and the current culture's
                    // separators.
                    if (jahresUmsatzAktuell != null)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("UmsatzLaufend", (jahresUmsatzAktuell.Umsatz ?? 0).ToString("N2")) { FormularfeldBleiben = _antragCloud, FeldBreite = 460 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("UmsatzLaufend", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                    }

                    if (jahresUmsatzLetzte != null)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("UmsatzLetztes", (jahresUmsatzLetzte.Umsatz ?? 0).ToString("N2")) { FormularfeldBleiben = _antragCloud, FeldBreite = 460 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("UmsatzLetztes", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                    }

                    if (jahresUmsatzVorLetzte != null)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("UmsatzVorletztes", (jahresUmsatzVorLetzte.Umsatz ?? 0).ToString("N2")) { FormularfeldBleiben = _antragCloud, FeldBreite = 460 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("UmsatzVorletztes", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                    }

                    // The founding date comes from the employer object itself, not its extension.
                    // It is printed only when the employer is a BT_JuristischePerson with a date
                    // set, formatted dd.MM.yyyy.
                    if (arbeitgeber is BT_JuristischePerson && (arbeitgeber as BT_JuristischePerson).Gruendungsdatum_DateTime != null)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("GruendungFirma", (arbeitgeber as BT_JuristischePerson).Gruendungsdatum_DateTime.Value.ToString("dd.MM.yyyy")) { FormularfeldBleiben = _antragCloud, FeldBreite = 460 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("GruendungFirma", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                    }

                    // With a nullable count, the comparison is false for null, so both null and 0
                    // employees print an empty field.
                    if (juristischePersonErweiterung != null && juristischePersonErweiterung.AnzahlMitarbeiter > 0)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("AnzMitarbeiter", (juristischePersonErweiterung.AnzahlMitarbeiter ?? 0).ToString("N0")) { FormularfeldBleiben = _antragCloud, FeldBreite = 460 });
                    }
                    else
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("AnzMitarbeiter", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                    }

                    // In this branch the company details hold only the employer extension's
                    // description; the non-bAV branch also appends the policyholder's occupation.
                    string unternehmensangaben = "";
                    if (juristischePersonErweiterung != null && string.IsNullOrWhiteSpace(juristischePersonErweiterung.UnternehmensBeschreibung) == false)
                    {
                        unternehmensangaben += juristischePersonErweiterung.UnternehmensBeschreibung;
                    }

                    if (string.IsNullOrWhiteSpace(unternehmensangaben) == false)
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("Unternehmensangaben", unternehmensangaben) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else 
                    {
                        baust3.VariablenListe.Add(new BT_DruckVarWert("Unternehmensangaben", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    // Appended only when the premium limit is exceeded; a bAV product at or below
                    // it adds no block.
                    this.m_variantenListe.Add(baust3);
                }
            }
            else
            {
                // Same limits as the bAV branch above.
                if (
                   (currentBeitrag > 6000 && _prod.GetZahlweise() != BT_ST_Zahlungsweise.Einmalig_6)
                  || (currentBeitrag > 50000 && _prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6))
                {
                    var baust2 = new BT_DruckInfo("0_B14.2")
                    {
                        VariantenNrInReport = 1120,
                        Abstand = BT_BausteinAbstand.Klein
                    };
                    if (_fuss != null)
                    {
                        baust2.FussBaustein = _fuss;
                    }

                    if (antrag != null && string.IsNullOrWhiteSpace(antrag.ZweckDerVersicherung) == false)
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("ZweckVertragsabschluss", antrag.ZweckDerVersicherung) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("ZweckVertragsabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    if (antrag != null && string.IsNullOrWhiteSpace(antrag.AbschlussGrund) == false)
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("WarumVertrag", antrag.AbschlussGrund) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("WarumVertrag", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    BT_VorNebenVersicherung ververs = null;
                    if (antrag != null && antrag.VorNebenVersicherung.Count() > 0)
                    {
                        // Bei dieser Funktion wird in der Regel nur eine weitere Versicherung ausgegeben.
                        ververs = antrag.VorNebenVersicherung[0];
                    }

                    if (ververs != null && string.IsNullOrWhiteSpace(ververs.BeschreibungZweck) == false)
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("WeitereVersicherungen", ververs.BeschreibungZweck) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("WeitereVersicherungen", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    // The household budget comes from the Erweiterung of the policyholder's first
                    // Einkommen entry. A null VersicherungsNehmerAlsPerson, no income entries, or
                    // an extension of another type all lead to an empty field.
                    BT_EinkommenErweiterung einkommenErweiterung = null;
                    if (this.VersicherungsNehmerAlsPerson != null && this.VersicherungsNehmerAlsPerson.Einkommen.Count() > 0)
                    {
                        einkommenErweiterung = this.VersicherungsNehmerAlsPerson.Einkommen.FirstOrDefault().Erweiterung as BT_EinkommenErweiterung;
                    }

                    // The budget is printed with N2, so two decimals and culture-dependent group
                    // separators.
                    if (einkommenErweiterung != null && einkommenErweiterung.HaushaltsBudget != null)
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("HoeheBuget", (einkommenErweiterung.HaushaltsBudget ?? 0).ToString("N2")) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("HoeheBuget", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    // Verwende hier den erstmal den Arbeitgeber um die derzeitge Arbeitsstelle besser zu treffen.
                    BT_Partner partnerErster = this.PartnerListe.Where(p => p.HatPartnerbeziehung(new BT_Partnerbeziehung()
                    {
                        Art = BT_EnumPartnerbeziehungBasis.Arbeitgeber_19,
                        PartnerID = this.VersicherungsNehmer.PartnerID
                    })).FirstOrDefault();

                    // partnerErster is the first partner in PartnerListe that, per
                    // HatPartnerbeziehung, has an Arbeitgeber_19 relationship to the
                    // policyholder's PartnerID. No match gives an empty employer field and, below,
                    // no company description from an employer.
                    if (partnerErster != null)
                    {
                        string value = partnerErster.NamensString(true);

                        // The since-date is read from the partner's first Partnerbeziehung entry
                        // and appended after a comma, giving name, comma, date in dd.MM.yyyy;
                        // without that date only the name is printed.
                        if (partnerErster.Partnerbeziehung.FirstOrDefault() != null && partnerErster.Partnerbeziehung.FirstOrDefault().BeziehungBestehtSeit_DateTime != null)
                        {
                            value = value + ", " + partnerErster.Partnerbeziehung.FirstOrDefault().BeziehungBestehtSeit_DateTime.Value.ToString("dd.MM.yyyy");
                        }

                        baust2.VariablenListe.Add(new BT_DruckVarWert("Arbeitgeber", value) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("Arbeitgeber", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    // As in the bAV branch, the company description comes from the employer's
                    // extension only when it is a BT_JuristischePersonErweiterung.
                    BT_JuristischePersonErweiterung juristischePersonErweiterung = null;
                    if (partnerErster != null && partnerErster.Erweiterung != null)
                    {
                        juristischePersonErweiterung = partnerErster.Erweiterung as BT_JuristischePersonErweiterung;
                    }

                    string unternehmensangaben = "";
                    if (juristischePersonErweiterung != null && string.IsNullOrWhiteSpace(juristischePersonErweiterung.UnternehmensBeschreibung) == false)
                    {
                        unternehmensangaben += juristischePersonErweiterung.UnternehmensBeschreibung;
                    }

                    // The policyholder's occupation description is appended. The ", " separator is
                    // added only when a company description is already present, so description
                    // "Handel" and occupation "Verkauf" give "Handel, Verkauf", and the occupation
                    // alone gives just "Verkauf".
                    if (this.VersicherungsNehmerAlsPerson != null && this.VersicherungsNehmerAlsPerson.Berufstaetigkeit != null)
                    {
                        string tatigkeit = this.VersicherungsNehmerAlsPerson.Berufstaetigkeit.BeschreibungTaetigkeit;
                        if (string.IsNullOrWhiteSpace(tatigkeit) == false)
                        {
                            if (string.IsNullOrWhiteSpace(unternehmensangaben) == false)
                            {
                                unternehmensangaben += ", ";
                            }

                            unternehmensangaben += tatigkeit;
                        }
                    }

                    // If neither the company description nor the occupation yields text, the field
                    // stays an empty form field of width 1660.
                    if (string.IsNullOrWhiteSpace(unternehmensangaben) == false)
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("Unternehmensangaben", unternehmensangaben) { FormularfeldBleiben = _antragCloud, FeldBreite = 1660 });
                    }
                    else
                    {
                        baust2.VariablenListe.Add(new BT_DruckVarWert("Unternehmensangaben", "") { FormularfeldBleiben = true, FeldBreite = 1660 });
                    }

                    // As in the bAV branch, no block is added at or below the premium limit.
                    this.m_variantenListe.Add(baust2);
                }
            }
        }
    }
}
