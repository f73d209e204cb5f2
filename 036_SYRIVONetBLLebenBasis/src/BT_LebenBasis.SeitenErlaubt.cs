/*
 * Decides, one predicate per output page or page group, whether a life insurance product's
 * printout may include that page. Each method takes the main or second-offer product, a main
 * elementary product or an application, and answers true or false from the product's
 * classification methods. They also read shared state of BT_LebenBasis: IstWertkonto,
 * IstSerienangebotBAV, IstSteuerlicheBetrachtungGewuenscht, the current user's rights, Daten,
 * PartnerListe and the insured person and policyholder. Most return false for a missing product or
 * main insurance, but the application page defaults to true. Several predicates reuse others: the
 * second-offer checks delegate to the first-offer ones, and the intermediary pages reuse the
 * coverage proposal rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        #region Baubloecke - Landmarks

        #endregion

        #region Ermittle fuer welche Seiten abgebildet werden sollen

        /// <summary>
        /// Returns true only for an Nbl product whose first work-capacity supplement for the
        /// insured person, or failing that the co-insured person, has TrixiJN set to true and
        /// passes IstBuzC.
        /// </summary>
        public bool X178Zusteuern(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (hv != null && _lebenProdukt.IstNbl())
            {
                BT_Person versichertePerson = hv.GetVersichertePerson(PartnerListe);
                if (versichertePerson != null)
                {
                    // A pupil or student insured person ends the whole check with false, even if
                    // the co-insured person would qualify.
                    if (versichertePerson.IstBerufSchuelerStudentSchuelerBu())
                    {
                        return false;
                    }

                    List<BT_ArbeitskraftAbsicherung> zusatzProdukt = _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(versichertePerson);
                    // Only the first supplement counts, and once it exists its result is final, so
                    // the co-insured person is never looked at: an insured person whose first
                    // supplement has TrixiJN true but fails IstBuzC gives false outright.
                    if (zusatzProdukt.Count > 0)
                    {
                        BT_ArbeitskraftAbsicherung tmp = zusatzProdukt.FirstOrDefault();
                        // Count above zero does not rule out a null first element; in that case
                        // control falls through to the co-insured person.
                        if (tmp != null)
                        {
                            return tmp.TrixiJN == true && tmp.IstBuzC();
                        }
                    }
                }

                // Reached only when the insured person is missing or yielded no first supplement.
                BT_Person mitVersichertePerson = hv.GetMitVersichertePerson(PartnerListe);
                if (mitVersichertePerson != null)
                {
                    if (mitVersichertePerson.IstBerufSchuelerStudentSchuelerBu())
                    {
                        return false;
                    }

                    List<BT_ArbeitskraftAbsicherung> zusatzProdukt =
                        _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung(mitVersichertePerson);
                    if (zusatzProdukt.Count > 0)
                    {
                        BT_ArbeitskraftAbsicherung tmp = zusatzProdukt.FirstOrDefault();
                        if (tmp != null)
                        {
                            return tmp.TrixiJN == true && tmp.IstBuzC();
                        }
                    }
                }
            }

            // Covers non-Nbl products, a missing main insurance and persons without any
            // work-capacity supplement.
            return false;
        }

        /// <summary>
        /// Any present second product is enough unless the shared IstWertkonto flag is set.
        /// </summary>
        public bool IstZweitesAngebotErlaubt(BT_Produkt _zweitesLebenProdukt)
        {
            if (_zweitesLebenProdukt != null&&!this.IstWertkonto)
            {
                return true;
            }

            return false;
        }

        public bool IstVersorgungsanalyseSeiteErlaubt()
        {
            // Only an explicit true on either compass flag allows the analysis page.
            if (IstRentenkompass == true || IstBUkompass == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs a chain of gates that each return false: missing product, missing main insurance,
        /// IstBieneMaja, Bav, missing user, non-Nbl, no insured person, insured person not a
        /// soldier. Only then does a Soldatenklausel flag decide. The user is only null-checked and
        /// not otherwise read.
        /// </summary>
        public bool IstSonderblattFuerDUKlauselFuerSoldatenNBLErlaubt(BT_Produkt _lebenProdukt, IBT_Benutzer _benutzer)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
           
            if (hv == null)
            {
                return false;
            }

            if (hv.IstBieneMaja())
            {
                return false;
            }

            if (_lebenProdukt.IstBav())
            {
                return false;
            }

            if (_benutzer == null)
            {
                return false;
            }

            if (_lebenProdukt.IstNbl() == false)
            {
                return false;
            }

            BT_Person versPerson = hv.GetVersichertePerson(PartnerListe);
            if (versPerson == null)
            {
                return false;
            }

            if (versPerson.IstSoldat() == false)
            {
                return false;
            }

            //try check on hauptversicherung directly
            BT_ArbeitskraftAbsicherung tmp = hv as BT_ArbeitskraftAbsicherung;
            if (tmp != null && tmp.Soldatenklausel == true)
            {
                return true;
            }

            //try check on zusatzprodukte
            List<BT_Elementarprodukt> zusatzProdukte = _lebenProdukt.GetZusatzVersicherungen();
            // Supplements that are not work-capacity insurances become null through the as-cast
            // and are skipped; the loop stops at the first one with Soldatenklausel set to true.
            foreach (BT_Elementarprodukt elementarprodukt in zusatzProdukte)
            {
                tmp = elementarprodukt as BT_ArbeitskraftAbsicherung;
                if (tmp != null && tmp.Soldatenklausel == true)
                {
                    return true;
                }
            }

            //no proof found that Client is military soldat, despite check "Berufgruppenschlüssel" is military special berufsgruppenschlüssel.
            return false;
        }
        /// <summary>
        /// Bav products are decided entirely inside the first branch, which returns in every case,
        /// so the main insurance type checks below apply only to non-Bav products.
        /// </summary>
        public bool IstAbsicherungsvorschlagSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
            {
                return false;
            }

            if (_lebenProdukt.IstBav())
            {
                // Must come before the next rule: an NFR direct insurance without contribution
                // guarantee would otherwise pass the direct insurance check and get the page.
                if (_lebenProdukt.IstDirektversicherung() && hv.IstNFR() && !hv.HatBeitragserhaltungsgarantie())
                {
                    return false;
                }

                if (_lebenProdukt.IstDirektversicherung() && !_lebenProdukt.IstLiquidationsversicherung() && !_lebenProdukt.IstVervielfaeltigung())
                {
                    return true;
                }

                // A pension promise qualifies only outside a Bav series offer.
                if (_lebenProdukt.IstPensionszusage() && (IstSerienangebotBAV == false))
                {
                    return true;
                }

                // A support fund qualifies only when it is neither a capital life nor a term life
                // insurance; any other Bav form ends in false below.
                if (_lebenProdukt.IstUnterstuetzungskasse() && !_lebenProdukt.IstKapitalLebensversicherung() && !_lebenProdukt.IstRisikoLebensversicherung())
                {
                    return true;
                }

                return false;
            }

            // For non-Bav products the page appears when the main insurance is any of the listed
            // kinds, including every work-capacity insurance; other kinds get false.
            if (hv.IstBieneMaja())
            {
                return true;
            }
            if (hv.IstPflegeRente())
            {
                return true;
            }
            if (hv.IstBasisRente())
            {
                return true;
            }
            if (hv as BT_ArbeitskraftAbsicherung != null && !hv.IstBieneMaja())
            {
                return true;
            }
            if (hv.IstNES())
            {
                return true;
            }
            if (hv.IstPrivateRente())
            {
                return true;
            }

            return false;
        }
        public bool IstAngebotsblattWiederanlageSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            // The tariff access is checked before anything else, so without L_NRXX41_Erlaubt the
            // page is denied even for a valid product.
            if (IstTarifVorhanden(BT_Tarifezugriff.L_NRXX41_Erlaubt) == false)
            {
                return false;
            }

            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
            {
                return false;
            }

            // An NRP main insurance qualifies on its own; the long condition below applies only to
            // other products.
            if (hv.IstNRP())
            {
                return true;
            }

            // An NR private pension qualifies only with both premium refund and guaranteed pension
            // period and with none of death benefit, concept tariff, distributed costs, care
            // option, Nbl, immediate start or survivor pension; any single one of these denies the
            // page.
            if (hv.IstNR() &&
                hv.IstPrivateRente() &&
                hv.HatBeitragsRueckgewaehr() &&
                hv.HatRentengarantiezeit() &&
                !hv.HatTodesfallleistung() &&
                !hv.IstKonzeptTarif() &&
                !hv.HatVerteilteKosten() &&
                !hv.HatPflegeoption() &&
                !_lebenProdukt.IstNbl() &&
                !hv.IstSofortbeginnend() &&
                !hv.HatHinterbliebenenrente())
            {
                return true;
            }

            return false;
        }

        public bool IstGN193_002Erlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            // Needs a work-capacity product that is not IstBieneMaja and the user right
            // L_DruckstueckBUZextra; all three must hold.
            if (_lebenProdukt.IstBerufsunfaehigkeit() &&
                !_lebenProdukt.IstBieneMaja() &&
                AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_DruckstueckBUZextra))
            {
                return true;
            }

            return false;
        }

        public bool IstPallasSonderseitenErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            // The user right is checked first; without it the product is not examined at all.
            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.Weltalor_eigene_Seiten_drucken))
            {
                if (_lebenProdukt.IstBUSelbstaendig() || _lebenProdukt.HatBoderR())
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Unlike most checks here, a missing product allows the page, and only Bav products can
        /// deny it.
        /// </summary>
        public bool IstAntragsSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return true;
            }

            if (_lebenProdukt.IstBav())
            {
                if (_lebenProdukt.IstUnterstuetzungskasse())
                {
                    return false;
                }
                
                // Under a pension promise outsourcing, a pension fund needs the Taldaza outsourcing
                // and a support fund needs the Raldator outsourcing. The support fund case is already
                // rejected above, so the second check here cannot decide anything.
                if (_lebenProdukt.IstAuslagerungPensionszusage())
                {
                    // In the pension-promise outsourcing case, a pension fund without the Taldaza
                    // outsourcing denies the application page.
                    if (_lebenProdukt.IstPensionsfonds() && !_lebenProdukt.HatAuslagerungTaldaza())
                    {
                        return false;
                    }

                    if (_lebenProdukt.IstUnterstuetzungskasse() && !_lebenProdukt.HatAuslagerungRaldator())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Denies the page only for a missing product, a value account, a missing main insurance or
        /// the single combination checked below; every other product gets it.
        /// </summary>
        public bool IstVerlaufswerteSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null || IstWertkonto)
            {
                return false;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }

            // Only a conventional risk insurance carrying attribute Value50, with premium
            // deduction and without dynamic, loses the page; dropping any one of these conditions
            // brings it back.
            if (hv.IstRisikoversicherung() && hv.IstKonventionell() && hv.Produktattribut.Contains(BT_ST_Produktattribut.Value50)
                && hv.HatBeitragsabzug() && !hv.HatDynamik())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Requires a subsidised-pension main insurance; an explicit customer choice on the
        /// permanent application decides, and missing data or an unset choice defaults to true.
        /// </summary>
        public bool IstDauerzulagenantragErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_ZulagenRente zulagenRente = _lebenProdukt.GetZulagenRenteHV();

            if (zulagenRente == null)
            {
                return false;
            }

            if (zulagenRente.ZulagenDaten != null)
            {
                if (zulagenRente.ZulagenDaten.DauerantragGewuenscht != null)
                {
                    return zulagenRente.ZulagenDaten.DauerantragGewuenscht.Value;
                }
            }

            return true;
        }

        public bool IstHinweiseZurKrankenUndOderUnfallversicherungErlaubt(BT_Produkt _lebenProdukt, BT_KrankenProdukt _krankenProdukt, BT_SUHVersicherung _unfallZusatzProdukt)
        {

            // At least one of health or accident product must be present, and the life product
            // check follows, so a qualifying health product still gives false without a life
            // product.
            if (_krankenProdukt == null && _unfallZusatzProdukt == null)
            {
                return false;
            }

            if (_lebenProdukt == null)
            {
                return false;
            }

            if (_krankenProdukt != null)
            {
                // Any one of TG6, PEG or SG1 in the health product is enough, without looking at
                // the life main insurance.
                bool tg6 = _krankenProdukt.HatTG6();
                bool peg = _krankenProdukt.HatPEG();
                bool sg1 = _krankenProdukt.HatSG1();

                if (tg6 || peg || sg1)
                {
                    return true;
                }
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
            {
                return false;
            }

            // An accident supplement counts only with an IstBieneMaja main insurance: for example
            // a health product without the three tariffs plus an accident supplement on a
            // different main insurance gives false.
            if (_unfallZusatzProdukt != null && hv.IstBieneMaja())
            {
                return true;
            }

            return false;
        }

        public bool IstZweiteVerlaufswerteSeiteErlaubt(BT_Produkt _zweitesLebenProdukt)
        {
            if ( _zweitesLebenProdukt == null || IstWertkonto)
            {
                return false;
            }
            // The result equals IstVerlaufswerteSeiteErlaubt applied to the second product.
            return IstVerlaufswerteSeiteErlaubt(_zweitesLebenProdukt);
        }

        /// <summary>
        /// Allows the page for any product that has a main insurance, as long as IstWertkonto is
        /// not set.
        /// </summary>
        public bool IstErlaeuterungenHinweiseSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null || IstWertkonto)
            {
                return false;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Denies the page for a missing product or main insurance, for Bav and for users holding
        /// the blocking right; that right is checked before the output scope, so the individual
        /// setting cannot override it.
        /// </summary>
        public bool IstEinwilligungserklaerungTelefonSeiteErlaubt(BT_Produkt _lebenProdukt, BT_Antrag _antrag)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }

            if (_lebenProdukt.IstBav())
            {
                return false;
            }

            if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.EinwilligungserklaerungTelefonEmailWerbungGesperrt))
            {
                return false;
            }

            //Seite soll erscheinen wenn manuell eingestellt in Einstellungen dann soll es unabhängig vom Einverständnis von Kunde abgebildet werden
            if (BT_UmfangDerAusgabeReiterAusgabe.GetUmfangDerAusgabeReiterAusgabe(Daten)
                ==BT_UmfangDerAusgabeReiterAusgabe.Individuell.Schluessel)
            {
                return true;
            }

            // Check auf NULL wodurch die Seite ber Voreinstellungen "Vorkreuzungen in "Gewünschte Informationen" immer abgebildet wird.
            // Siehe SR STANDARD/16_024956_DI/60 - Nachkreuzung - Reiter Einwilligungserklärung Telefon, E-Mail und Werbung
            if (_antrag != null)
            {
                // Seite wird nicht abgebildet, wenn das "Kundeninteresse" "keine Informationen" in festgelegt wurde.
                if (_antrag.EinwilligungInformationsanfrage == false)
                {
                    return false;
                }
            }
                // Also reached when the application's consent flag is true or unset; only an
                // explicit false removes the page.
                return true;
        }

        public bool IstZweiteErlaeuterungenHinweiseSeiteErlaubt(BT_Produkt _zweitesLebenProdukt)
        {
            if (_zweitesLebenProdukt == null || IstWertkonto)
            {
                return false;
            }

            // Applies the main explanations rule unchanged to the second product.
            return IstErlaeuterungenHinweiseSeiteErlaubt(_zweitesLebenProdukt);
        }

        public bool IstZweiterAntragErlaubt(BT_Produkt _zweitesLebenProdukt)
        {
            // The second application appears only for a second product that is a care pension.
            if (_zweitesLebenProdukt != null && _zweitesLebenProdukt.IstPflegeRente() == true)
            {
                return true;
            }

            return false;
        }

        public bool IstVermittlerinformationenseitenErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            // Bav is excluded here, so of the coverage proposal rule only its non-Bav branch can
            // make this page appear.
            if (_lebenProdukt.IstBav())
            {
                return false;
            }

            if (IstAbsicherungsvorschlagSeiteErlaubt(_lebenProdukt))
            {
                return true;
            }

            return false;
        }

        public bool IstHinweisseitenZumAntragErlaubt(BT_Produkt _lebenProdukt, BT_Antrag _antrag)
        {
            //Zeitpunkt der Umsetzung: 16.06.2016
            //Ursprung der Änderung: LTB 4679367

            if (_antrag == null)
            {
                return false;
            }

            if (_lebenProdukt == null)
            {
                return false;
            }

            // Both application and product must exist, and a PC application never gets these
            // pages.
            if (_antrag.IstPcAntrag())
            {
                return false;
            }

            return true;
        }

        public bool IstZweiteHinweisseiteErlaubt(BT_Produkt _lebenProdukt, BT_Produkt _zweitesLebenProdukt,BT_Antrag _antrag)
        {
            //Zeitpunkt der Umsetzung: 16.06.2016
            //Ursprung der Änderung: LTB 4679367

            if (_zweitesLebenProdukt == null)
            {
                return false;
            }

            // A basis pension as first product suppresses the second notes page whatever the
            // second product is.
            if (_lebenProdukt != null && _lebenProdukt.IstBasisRente())
            {
                return false;
            }

            // Inverts the first-notes rule for the second product with the same application: a
            // missing or PC application gives true here, any other application gives false.
            if (IstHinweisseitenZumAntragErlaubt(_zweitesLebenProdukt, _antrag))
            {
                return false;
            }

            return true;
        }

        public bool IstBA818Erlaubt(BT_Produkt _produkt)
        {
            // Needs a direct insurance that is not a Vervielfaeltigung, and the policyholder is
            // taken from shared state rather than from the product.
            if (_produkt.IstDirektversicherung() && !_produkt.IstVervielfaeltigung())
            {
                BT_Partner partner = VersicherungsNehmer;
                if (partner != null)
                {
                    // At least one address of the policyholder must have country DE; an empty
                    // address list gives false.
                    if (partner.Anschrift.Any(x => x.Land == BT_ST_Laenderkennzeichen.DE))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool IstBA874Erlaubt(BT_Produkt _produkt)
        {
            // Only Bav products can qualify, and then everything except the four excluded forms
            // gets the page.
            if (_produkt.IstBav())
            {
                if (_produkt.IstDirektversicherungNach40B())
                {
                    return false;
                }
                
                if (_produkt.IstPensionszusage())
                {
                    return false;
                }
                
                if (_produkt.IstAuslagerungPensionszusage())
                {
                    return false;
                }

                // Here the value account status comes from the product's own IstWertkonto method,
                // not from the shared flag the other checks use.
                if (_produkt.IstWertkonto())
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public bool IstSeiteBilanzielleAuswirkungenErlaubt(BT_Produkt _produkt)
        {
            //Zeitpunkt der Umsetzung: 03.07.2015

            if (_produkt != null)
            {
                // Only a pension promise outside a Bav series offer is considered; an outsourcing
                // as further promise form allows the page at once.
                if (_produkt.IstPensionszusage() && (IstSerienangebotBAV == false))
                {
                    if (_produkt.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Auslagerung)
                    {
                        return true;
                    }

                    // With Bolz, the page is allowed unless the main insurance is a work-capacity
                    // or risk insurance; without Bolz it falls through to false.
                    if (_produkt.HatBolz())
                    {
                        BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

                        if (hv.IstBerufsunfaehigkeit() || hv.IstRisikoversicherung())
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Two independent routes lead to true: a fully qualified deferred-compensation or
        /// mixed-financed contract, or a Bav series offer with tax view, which needs no product
        /// details at all.
        /// </summary>
        public bool SindBavAnalyseseitenErlaubt(BT_Produkt _produkt, bool _anzeigenDruckWertkonto = false)
        {
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            BT_Person versichertePerson = VersichertePerson;

            if (_produkt.IstEntgeltumwandlungBav() || _produkt.IstMischfinanzierteBav())
            {
                // Needs the tax view, a non-empty net course in the analysis data and a contract
                // that is neither a pension promise nor its outsourcing.
                if (IstSteuerlicheBetrachtungGewuenscht && AnalyseDaten.NettoVerlauf.Any()
                    && !_produkt.IstPensionszusage() && !_produkt.IstAuslagerungPensionszusage())
                {
                    // Value accounts pass only when the caller sets _anzeigenDruckWertkonto; with
                    // the default false a value account fails this route.
                    if (IstWertkonto == false || _anzeigenDruckWertkonto)
                    {
                        // Only monthly payment qualifies; then the insured person must have some
                        // positive gross monthly income and tax data with a wage tax class set.
                        if (hv != null && hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            if (versichertePerson != null)
                            {
                                if (versichertePerson.Einkommen.Any(eink => eink.Bruttomonatseinkommen > 0) && 
                                    versichertePerson.Einkommenssteuer != null)
                                {
                                    if (versichertePerson.Einkommenssteuer.Lohnsteuerklasse != null)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

           if (IstSerienangebotBAV && IstSteuerlicheBetrachtungGewuenscht)
           {
               return true;
           }

            return false;
        }

        public bool IstBavAnalyseseiteVariantenErlaubt(BT_Produkt _produkt)
        {
            // Both operands of the first test are evaluated, and the variant flag read here is
            // also the final result below.
            bool gewGewuenschterBavVertragVariante = BT_DMErweiterungen.HatGewuenschterBavVertragVariante(AnalysePartnerDatenKunde);

            //soll Analyse Variantenseite immer anzeigen, wenn Erlaeuterungen der Beratung gewünscht wird
            if (Analyse != null & gewGewuenschterBavVertragVariante)
            {
                return true;
            }

            //ansonsten bestehende Logik nutzen um Erlaeuterungen der Beratung zu bestimmen
            if (_produkt == null)
            {
                return false;
            }

            if (SindBavAnalyseseitenErlaubt(_produkt) == false)
            {
                return false;
            }

            // Reaching this point with the flag true means the analysis is missing, so this route
            // matters only for that case and also requires the Bav analysis pages.
            return gewGewuenschterBavVertragVariante;
        }
        /// <summary>
        /// Together with the NPK and capitalisation variants below, at most one of the three
        /// general information pages is allowed: this one for products that are neither NPK nor
        /// capitalisation tariff.
        /// </summary>
        public bool IstAllgemeineUndZusaetzlicheInformationenSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt != null)
            {
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

                if (hv == null)
                {
                    return false;
                }

                if (_lebenProdukt.IstNPK())
                {
                    return false;
                }

                if (hv.IstKapitalisierungstarif())
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public bool IstAllgemeineUndZusaetzlicheInformationenNPKSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt != null)
            {
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

                if (hv == null)
                {
                    return false;
                }

                //Zeitpunkt der Umsetzung: 01.09.2014 wurde geändert, seitdem soll die Seite immer abgebildet werden, wenn der Tarif im Schluessel steht
                if (_lebenProdukt.IstBav() == false)
                {
                    // Only a Bav NPK product gets this variant, so a non-Bav NPK product gets none
                    // of the three general information pages.
                    return false;
                }

                if (_lebenProdukt.IstNPK())
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        public bool IstAllgemeineUndZusaetzlicheInformationenSeiteKapitalisierungstarifErlaubt(BT_Produkt _lebenProdukt)
        {
            BT_Produkt lebenProdukt = _lebenProdukt;
            if (lebenProdukt != null)
            {
                // NPK products are excluded first, so a capitalisation tariff NPK product never
                // gets this variant.
                if (lebenProdukt.IstNPK())
                {
                    return false;
                }

                BT_Elementarprodukt hv = lebenProdukt.GetHauptVersicherung();

                if (hv == null)
                {
                    return false;
                }

                if (hv.IstKapitalisierungstarif())
                {
                    return true;
                }

                return false;
            }

            return false;
        }
        /// <summary>
        /// Virtual, so a derived class may replace the rule; here a basis pension needs the tax
        /// view, a subsidised pension always qualifies, and everything else is denied.
        /// </summary>
        public virtual bool AufwandsUndLeistungsrechnungSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv != null)
            {
                if (hv.IstBasisRente())
                {
                    if (IstSteuerlicheBetrachtungGewuenscht)
                    {
                        return true;
                    }

                    return false;
                }
                if (hv.IstZulagenRente())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only N or NCR main insurances are considered; the two tariff level 100 exclusions run
        /// before the attribute rule, since a concept tariff with Value1 at level 100 would
        /// otherwise pass it.
        /// </summary>
        public bool IstGarantierteTodesfallleistungenSeiteErlaubt(BT_Elementarprodukt _hv)
        {
            if (_hv != null)
            {
                if (_hv.IstN() || _hv.IstNCR())
                {
                    if (_hv.IstKonzeptTarif() && _hv.Produktattribut.Contains(BT_ST_Produktattribut.Value1) && _hv.Tarifstufe == 100)
                    {
                        return false;
                    }

                    if (_hv.IstKonventionell() && _hv.Tarifstufe == 100)
                    {
                        return false;
                    }

                    // Either attribute is enough once the exclusions are passed: for example a
                    // concept tariff with Value1 at tariff level 90 gives true here.
                    if (_hv.Produktattribut.Contains(BT_ST_Produktattribut.Value1) || _hv.Produktattribut.Contains(BT_ST_Produktattribut.Value2))
                    {
                        return true;
                    }

                    // Without those attributes, a lifelong conventional tariff or a fixed expiry
                    // date still allows the page.
                    if ((_hv.IstLebenslangerTarif() && _hv.IstKonventionell()) || _hv.HatFestenAblauftermin())
                    {
                        return true;
                    }

                }
            }
            
            return false;
        }
        public bool IstBeratungsbogenBavArbeitnehmerErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }


            // Takes the first consultation record that is not the employer subtype, so an employer
            // consultation never counts as the employee's.
            BT_Beratung beratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>()
                            .ToList().Where(x => x != null && !(x is BT_BeratungArbeitgeber)).FirstOrDefault();

            bool erlaubt = false;

            // Allowed for Bav that is neither employer-financed nor a pension-promise outsourcing,
            // and a recorded consultation waiver turns it off afterwards.
            if (_lebenProdukt.IstBav() && !_lebenProdukt.IstArbeitgeberfinanzierteBav() &&
                !_lebenProdukt.IstAuslagerungPensionszusage())
            {
                erlaubt = true;
            }

            if (beratung != null)
            {
                if (beratung.Beratungsverzicht == true)
                {
                    erlaubt = false;
                }
            }

            return erlaubt;
        }
        public bool IstBeratungsbogenBavArbeitgeberErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            if (_lebenProdukt.IstBav())
            {
                if (_lebenProdukt.IstAuslagerungPensionszusage() == false)
                {
                    // The first employer consultation record decides whether the form is still
                    // needed.
                    BT_BeratungArbeitgeber beratung =
                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BeratungArbeitgeber>()
                        .FirstOrDefault();

                    if (_lebenProdukt.IstMitarbeiterTarif() == false)
                    {
                        // An existing or waived employer consultation removes the form; with no
                        // record at all the form is shown.
                        if (beratung != null && (beratung.Vorhanden == true || beratung.Beratungsverzicht == true))
                        {
                            return false;
                        }

                        return true;
                    }

                    // Employee tariffs never get the employer form.
                    return false;
                }
            }

            return false;
        }

        public bool IstModellrechnungSeiteErlaubt(BT_Elementarprodukt _hv)
        {
            if (_hv != null)
            {
                // Basis and subsidised pensions are excluded first; the following lists add
                // further excluded kinds, and every main insurance not named gets the model
                // calculation page.
                if (_hv.IstBasisRente() || _hv.IstZulagenRente())
                {
                    return false;
                }
                
                
                // fuer weitere Tarife bearbeitet die NV sendet "nicht erlaubt" da keine Modellrechnung erwünscht ist -  bei der sofort beginnenden Rente

                // diese Abfrage fehlte bisher noch, war aber schon immer - vom Prinzip her - so gefordert.
                if (_hv.IstRisikoOderTodesfallversicherung() || _hv.IstIbu() || _hv.IstSbu() || _hv.IstSgu() || _hv.IstNES() || _hv.IstNP())
                {
                    return false;
                }

                if ((_hv.IstN() && _hv.IstLebenslangerKapitallebensTarif()) ||
                    _hv.IstBestattungsversorgung() || _hv.IstFLV() || _hv.IstNFR() || _hv.IstNFRP() ||
                    _hv.IstNFCR() || _hv.IstSofortbeginnendeRente())
                {
                    return false;
                }
                return true;
            }

            return false;
        }

        public bool IstEffektivkostenSeiteErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt != null)
            {
                BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

                if (hv == null)
                {
                    return false;
                }

                // Basis and subsidised pensions never get the effective costs page, whatever yield
                // data they carry.
                if (hv.IstBasisRente() || hv.IstZulagenRente())
                {
                    return false;
                }

                //bug 37980: RIY wird gefüllt  bei Produkten welche (noch nicht) getarift sind & RIY dennoch gefüllt ist => auf Ausgabe darf nun RIY nicht bei allen Produkten übergeben werden
                if (_lebenProdukt.ReductionInYield.Count() > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public bool IstInfoZurPflegeoptionSeiteErlaubt(BT_Elementarprodukt _hv)
        {
            // A missing main insurance gives false; otherwise the care option alone decides.
            if (_hv == null)
            {
                return false;
            }

            //Zeitpunkt der Umsetzung: 03.07.2014

            return _hv.HatPflegeoption();
        }

        #endregion
    }
}
