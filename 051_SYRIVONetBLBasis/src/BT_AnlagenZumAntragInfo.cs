/*
 * Builds descriptors for the extra forms that go with an insurance application. Each descriptor
 * pairs a form number from the BT_AnlagenZumAntrag enum with display texts and, for rule-based
 * forms, a Noetig flag worked out from the application (BT_TAA) and a life product. Rule checks
 * walk the application's life elementary products and compare guaranteed pensions or death
 * benefits with fixed limits, or test age, payment mode, fund binding and group contract numbers.
 * Static properties build a new, unflagged instance on every read. Iterator methods put these
 * descriptors together lazily, and AlleBenoetigtenAnlagenZumAntrag keeps only those whose Noetig
 * is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.Basis
{
    /// <summary>
    /// Informationen die benötigt werden um die Anlage zum Antrag zu unterschreiben und auszudrucken
    /// </summary>
    public class BT_AnlagenZumAntragInfo
    {
        #region Properties
        /// <summary>
        /// Informationen zur Unterschreibbarkeit der Erklärung im Elektronischen Antrag
        /// </summary>
        public bool Unterschreibbar { get; set; }
        /// <summary>
        /// Ob die Erklärung benötigt wird
        /// </summary>
        public bool Noetig { get; set; }
        /// <summary>
        /// z.B. „LV000-801“
        /// </summary>
        public string DruckstueckNummer { get; set; }
        /// <summary>
        /// z.B „Zusatzerklärung Leben bei Versicherungssummen über 500.000,-"
        /// </summary>
        public string AnzeigeText { get; set; }
        /// <summary>
        /// Zusammengesetzter anzeigetext für Bildschirmausgabe 
        /// </summary>
        public string BildschirmausgabeAnzeigetext { get { return this.DruckanzeigeText + " erforderlich!"; } }
        /// <summary>
        /// Zusammengesetzter anzeigetext für Druckausgabe 
        /// </summary>
        public string DruckanzeigeText { get { return this.DruckstueckNummer + " - " + this.AnzeigeText; } }

        /// <summary>
        /// Warning text for a required form. LV100_820 and LV110_878, LV110_826 and LV110_841 build
        /// it as AnzeigeText plus " erforderlich!". LV100_825 sets its own text. Properties that do
        /// not assign it leave it null.
        /// </summary>
        public string HinweisText { get; set; }
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Used by every object initializer in this class. Both flags start false and all text
        /// properties start null until the initializer sets them.
        /// </summary>
        public BT_AnlagenZumAntragInfo()
        { 
        }

        /// <summary>
        /// Sets only the form number and display text. Noetig and Unterschreibbar stay false, so a
        /// descriptor built this way is dropped by the Noetig filters unless a caller sets the flag
        /// later.
        /// </summary>
        public BT_AnlagenZumAntragInfo(string _druckStueck, string _anzeigeText)
        {
            this.DruckstueckNummer = _druckStueck;
            this.AnzeigeText = _anzeigeText;
        }
        #endregion

        #region Anlagen zum Antrag

        /// <summary>
        /// The product only picks the label: the short label applies when the product is non-null
        /// and IstBav holds. A null product gets the long label that names the 30,000 EUR limit.
        /// Whether the form is needed depends on the application alone.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV100_820(BT_TAA _taa, BT_Produkt _lebenprodukt)
        {
            var lv100_820 = new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV100_820.ToString(),
                AnzeigeText = _lebenprodukt != null && _lebenprodukt.IstBav() ? "Zusatzerklärung IBU/SBU/IBA/BUZ/BAZ"
                                 : "Zusatzerklärung IBU/SBU/IBA/BUZ/BAZ/SGU/UBUZ über 30.000 EUR jährliche Rente"
            };
            // This has to run after the initializer, because it reads the AnzeigeText chosen
            // there. Setting it inside the initializer would read AnzeigeText before it has been
            // set.
            lv100_820.HinweisText = lv100_820.AnzeigeText + " erforderlich!";

            // _lebenprodukt is not passed on here. The same product can therefore get the bAV
            // label while the need is still judged on every life elementary product of the
            // application.
            lv100_820.Noetig = BT_AnlagenZumAntragInfo.IstLV100_820Noetig(_taa);
            return lv100_820;
        }

        /// <summary>
        /// Stops at the first matching element. An element counts if one of the seven kind checks
        /// (IBU, SBU, BUZ, BAZ, EUZ, UBUZ, NP) holds and its annual guaranteed pension is strictly
        /// above 30,000. With 30,000 the result is false; with 30,001 it is true. An application
        /// with no life elementary products gives false. _taa is dereferenced directly, so it must
        /// not be null.
        /// </summary>
        public static bool IstLV100_820Noetig(BT_TAA _taa)
        {
            int ibuSblGrenze = 30000;
            foreach (BT_Elementarprodukt element in _taa.GetLebenElementarProdukte())
            {
                if (  element.IstIbu()
                   || element.IstSbu()
                   || element.IstBuz()
                   || element.IstBaz()
                   || element.IstEuz()
                   || element.IstUBuz()
                   || element.IstNP()
                   )
                {
                    // Asks for the guaranteed pension in the yearly payment mode, so the limit is
                    // compared with an annual amount. A null result means the element has no such
                    // value; the following null test skips it instead of dereferencing it.
                    var ibuSbl = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
                    if (ibuSbl != null && ibuSbl.Wert > ibuSblGrenze) { return true; }
                }
            }
            return false;
        }

        public static bool IstLV100_823Noetig(BT_TAA _taa)
        {
            // The limit is on the guaranteed death benefit of elements for which IstNES holds. The
            // comparison is strict, so exactly 500,000 does not require the form.
            int nesGrenze = 500000;
            foreach (BT_Elementarprodukt element in _taa.GetLebenElementarProdukte())
            {
                if (element.IstNES())
                {                  
                    // No payment mode is given here, unlike the pension lookups.
                    // IstAerztlichesZeugnisUndHivTestNoetig reads NES elements by
                    // Versicherungssumme instead, so the two checks can reach different results
                    // for the same element.
                    var nes = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung);
                    if (nes != null && nes.Wert > nesGrenze) { return true; }
                }
            }
            return false; 
        }

        /// <summary>
        /// The flag depends only on the application's life elementary products. The form number
        /// comes from the enum, so the printed number follows any change to the enum member name.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV100_821(BT_TAA _taa, BT_Produkt _lebenprodukt)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV100_821.ToString(),
                AnzeigeText = "Zusatzerklärung Leben bei Versicherungssummen über 500.000 EUR",
                Noetig = BT_AnlagenZumAntragInfo.IstLV100_821Noetig(_taa)
            };
        }

        /// <summary>
        /// Covers every element with a death benefit except NES elements, which LV100_823 handles
        /// with its own check. Example: a guaranteed death benefit of 600,000 on a non-NES element
        /// makes this true; the same amount on an NES element is ignored here.
        /// </summary>
        public static bool IstLV100_821Noetig(BT_TAA _taa)
        {
            int velGrenze = 500000;
            foreach (BT_Elementarprodukt element in _taa.GetLebenElementarProdukte())
            {
                // The NES exclusion keeps one NES element from requiring both LV100_821 and
                // LV100_823 through this check.
                if (element.HatTodesfallleistung() && !(element.IstNES()))
                {
                    var velquote = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung);
                    if (velquote != null && velquote.Wert > velGrenze) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Paired with IstLV100_823Noetig, which tests NES elements only; LV100_821 covers all
        /// other elements with a death benefit.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV100_823(BT_TAA _taa, BT_Produkt _lebenprodukt)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV100_823.ToString(),
                AnzeigeText = "Zusatzerklärung EVRIDEX ErnstfallSchutz (NES) bei Versicherungssummen über 500.000 EUR",
                Noetig = BT_AnlagenZumAntragInfo.IstLV100_823Noetig(_taa)
            };
        }

        /// <summary>
        /// The product goes to the rule so that Pensionskasse contracts can be excluded. A minor
        /// policyholder is the only case that sets the flag.
        /// </summary>
        public static BT_AnlagenZumAntragInfo GS189(BT_TAA _taa, BT_Produkt _produkt)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.GS189.ToString(),
                AnzeigeText = "Erklärung des Vermittlers (minderjährige Versicherungsnehmer)",
                Noetig = BT_AnlagenZumAntragInfo.IstGS189Noetig(_taa, _produkt)
            };
        }

        /// <summary>
        /// Returns false for a null application. It also returns false for a product whose BAV
        /// execution path is Pensionskasse, for a policyholder that GetVersicherungsnehmerAlsPerson
        /// does not return as a person, and for a missing birth date. Otherwise the result is true
        /// only when the computed age is below 18: 17 gives true, 18 gives false.
        /// </summary>
        public static bool IstGS189Noetig(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            if (_taa == null) { return false; }
            // Runs before the person lookup, so a Pensionskasse product never needs the form
            // whatever the age. A null product or a null BAV skips this exclusion and goes on to
            // the age test.
            if (_lebenProdukt != null && _lebenProdukt.BAV != null && _lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse) { return false; }
            BT_Person vnAlsPerson = _taa.GetVersicherungsnehmerAlsPerson();
            if (vnAlsPerson != null)
            {
                // Without a birth date no age can be computed. Returning false here keeps .Value
                // on the next line from being read on an empty nullable.
                if (vnAlsPerson.Geburtsdatum_DateTime == null) { return false; }
                if (BT_AllgemeineFunktionen.Lebensalter(vnAlsPerson.Geburtsdatum_DateTime.Value) < 18) { return true; }
            }
            return false;
        }

        /// <summary>
        /// The warning text names both the medical report and the HIV test, because the shared rule
        /// below decides both.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV100_825(BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV100_825.ToString(),
                AnzeigeText = "Ärztliches Zeugnis",
                HinweisText = "Ärztliches Zeugnis und HIV-Test erforderlich!",
                Noetig = BT_AnlagenZumAntragInfo.IstAerztlichesZeugnisUndHivTestNoetig(_taa)
            };
        }

        /// <summary>
        /// L854 and L857 use the same medical rule and split it by whether the application's first
        /// life product is NES: L854 when it is not, L857 when it is. For one application at most
        /// one of the two is flagged. GetErstesLebenProdukt is dereferenced directly here, without
        /// the null test used in IstL002Noetig.
        /// </summary>
        public static BT_AnlagenZumAntragInfo L854(BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.L854.ToString(),
                AnzeigeText = "Merkblatt über ergänzende medizinische Untersuchungen",
                HinweisText = "",
                Noetig = !_taa.GetErstesLebenProdukt().IstNES() && BT_AnlagenZumAntragInfo.IstAerztlichesZeugnisUndHivTestNoetig(_taa)
            };
        }

        public static BT_AnlagenZumAntragInfo L857(BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.L857.ToString(),
                AnzeigeText = "Merkblatt über ergänzende medizinische Untersuchungen für den Tarif EVRIDEX ErnstfallSchutz (NES)",
                HinweisText = "",
                Noetig = _taa.GetErstesLebenProdukt().IstNES() && BT_AnlagenZumAntragInfo.IstAerztlichesZeugnisUndHivTestNoetig(_taa)
            };
        }

        /// <summary>
        /// Each element goes only to the first branch whose condition it meets, in this order:
        /// disability-type kinds, NES, fund-linked capital insurance with FPV or GFV, any other
        /// element with a death benefit. The method returns true on the first amount above its
        /// limit and false after the last element. An element in an earlier branch that has no
        /// value is skipped and never falls through to a later branch.
        /// </summary>
        public static bool IstAerztlichesZeugnisUndHivTestNoetig(BT_TAA _taa)
        {
            // Limits: 30,000 annual guaranteed pension for the disability kinds. 500,000 for NES
            // when the entry age is 45 or less. 300,000 for NES at entry ages 46 to 50, and also
            // for FPV/GFV and other death benefits. 200,000 for NES above entry age 50.
            int _ibuSblGrenze = 30000;
            int _nesGrenze = 500000;
            int _velGrenze = 300000;
            int _velGrenzenEintritt = 200000;
            foreach (BT_Elementarprodukt element in _taa.GetLebenElementarProdukte())
            {
                if (element.IstIbu() || element.IstSbu() || element.IstBuz() || element.IstBaz() || element.IstEuz() || element.IstUBuz() || element.IstNP())
                {
                    var _ibuSbl = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
                    // continue moves on to the next element. The NES and death benefit branches
                    // below are not tried for this element.
                    if (_ibuSbl == null) { continue; }
                    if (_ibuSbl.Wert > _ibuSblGrenze) { return true; }
                }
                else if (element.IstNES())
                {
                    // NES uses the sum insured, not the guaranteed death benefit. The entry age of
                    // the insured person is looked up through the application's partner list.
                    var nes = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme);
                    var nesAlter = element.GetEintrittsalterVP(_taa.Partnerliste());
                    if (nes == null) { continue; }
                    // Worked cases: entry age 40 with 450,000 gives no requirement; entry age 48
                    // with 350,000 goes above 300,000 and gives true; entry age 52 with 250,000
                    // goes above 200,000 and gives true. The lower limits apply only to higher
                    // entry ages.
                    if (nesAlter <= 45)
                    {
                        if (nes.Wert > _nesGrenze) { return true; }
                    }
                    else if (nesAlter <= 50)
                    {
                        if (nes.Wert > _velGrenze) { return true; }
                    }
                    else
                    {
                        if (nes.Wert > _velGrenzenEintritt) { return true; }
                    }
                }
                else if (element is BT_KapitalbildendeVersicherung &&
                         (element.Produktattribut.Contains(BT_ST_Produktattribut.FPV) || element.Produktattribut.Contains(BT_ST_Produktattribut.GFV)))
                {
                    // Tries the guaranteed death benefit for single payment first. Only if that is
                    // null does ?? fall back to the total death benefit for single payment. The
                    // value found is compared with the 300,000 limit.
                    var _fpv_gfv = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung, BT_ST_Zahlungsweise.Einmalig_6) ??
                                   element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung, BT_ST_Zahlungsweise.Einmalig_6);
                    if (_fpv_gfv == null) { continue; }
                    if (_fpv_gfv.Wert > _velGrenze) { return true; }
                }
                else if (element.HatTodesfallleistung())
                {
                    // Takes any other element with a death benefit, using the guaranteed death
                    // benefit with no payment mode. A null value is simply not above the limit, so
                    // the loop goes on.
                    var _vel = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung);
                    if (_vel != null && _vel.Wert > _velGrenze) { return true; }                    
                }
            }
            return false;
        }
        #endregion

        #region LV-Anlagen
        /// <summary>
        /// Each read builds a new instance, so changes to a returned descriptor, such as setting
        /// Noetig, do not carry over to later reads. This holds for every parameterless property in
        /// this class. Noetig stays false.
        /// </summary>
        public static BT_AnlagenZumAntragInfo L098
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.L098.ToString(),
                    AnzeigeText = "Versicherungsnehmerwechsel"
                };
            }
        }

        /// <summary>
        /// Fixed form with no rule: Noetig is false, so the Noetig filters never pass it on unless
        /// a caller sets the flag on the returned instance.
        /// </summary>
        public static BT_AnlagenZumAntragInfo L098_003
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.L098_003.ToString(),
                    AnzeigeText = "Verlorengegangener Versicherungsschein"
                };
            }
        }

        /// <summary>
        /// This form is marked Unterschreibbar. The need rule looks at the asset management of the
        /// product's main insurance.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV000_800(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV000_800.ToString(),
                AnzeigeText = "Auftrag zur aktiven Verwaltung von Vermögensverwalteten Portfolios",
                Unterschreibbar = true,
                Noetig = BT_AnlagenZumAntragInfo.IstLV000_800Noetig(_lebenProdukt, _taa)
            };
        }

        /// <summary>
        /// True only when the application and the product are both present and the main insurance
        /// returned by GetHauptVersicherung has asset management. The application is only tested
        /// for null; none of its data is read.
        /// </summary>
        public static bool IstLV000_800Noetig(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            if (_taa != null && _lebenProdukt != null && _lebenProdukt.GetHauptVersicherung().HatVermoegensverwaltung())
            { return true;}
            return false;
        }
        #endregion

        #region FLV
        /// <summary>
        /// Ands the 801 rule with the negation of the 811 rule, so the two are never flagged
        /// together. When a single-premium contract meets the stricter 811 conditions, only
        /// LV000_811 is required.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV000_801(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV000_801.ToString(),
                AnzeigeText = "Erklärung zur FLV/FRV Laufzeit unter 5 Jahre oder Einmalbeitrag",
                Unterschreibbar = true,
                Noetig = BT_AnlagenZumAntragInfo.IstLV000_801Noetig(_lebenProdukt, _taa)
                && !BT_AnlagenZumAntragInfo.IstLV000_811Noetig(_lebenProdukt, _taa)
            };
        }

        /// <summary>
        /// Both checks run before the OR, so neither is skipped. The regular-payment check reads
        /// the application's first life product; the single-premium check reads the product passed
        /// in.
        /// </summary>
        public static bool IstLV000_801Noetig(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            bool _laufend = BT_AnlagenZumAntragInfo.IstLV000_801LaufendNoetig(_lebenProdukt, _taa);
            bool _einmalbeitrag = BT_AnlagenZumAntragInfo.IstLV000_801EinmalbeitragNoetig(_lebenProdukt, _taa);
            return _laufend || _einmalbeitrag;
        }
        #endregion

        #region FRV
        /// <summary>
        /// Marked Unterschreibbar. Its rule narrows the single-premium case of LV000_801, and
        /// LV000_801 clears its own flag whenever this one is set.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV000_811(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.LV000_811.ToString(),
                AnzeigeText = "Aufklärung des Versicherungsnehmers zum Antrag auf Abschluss einer Fondsgebundenen Rentenversicherung mit Einmalbeitrag nach Tarif NFR2970SE mit Maximalgarantie",
                Unterschreibbar = true,
                Noetig = BT_AnlagenZumAntragInfo.IstLV000_811Noetig(_lebenProdukt, _taa)
            };
        }

        /// <summary>
        /// Builds on the single-premium case of LV000_801. The main insurance must also be a
        /// pension tariff, meet one of two product-type checks, pass IstInvestGarant, and have its
        /// guaranteed maturity benefit preset to Maximal. A null product gives false, because the
        /// called method already returns false for null.
        /// </summary>
        public static bool IstLV000_811Noetig(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            if (IstLV000_801EinmalbeitragNoetig(_lebenProdukt, _taa) && _lebenProdukt != null)
            {
                // GetHauptVersicherung is dereferenced without a null test. The four conditions
                // are joined with &&, so they stop at the first one that fails.
                var _hv = _lebenProdukt.GetHauptVersicherung();
                if (_hv.IstRententarif() &&
                   (_hv.IstPrivateRente() || _hv.IstBieneMaja()) && 
                   _hv.IstInvestGarant() &&
                    _hv.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung.Maximal)
                    { return true; }            
            }
            return false;
        }
        #endregion

        /// <summary>
        /// The product parameter is not read. The local _lebenprodukt, which differs only in case,
        /// holds the application's first life product, and all tests run on its main insurance. A
        /// null application or no life product gives false.
        /// </summary>
        public static bool IstLV000_801LaufendNoetig(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            if (_taa != null)
            {
                BT_Produkt _lebenprodukt = _taa.GetErstesLebenProdukt();
                if (_lebenprodukt != null)
                {
                    BT_Elementarprodukt _hv = _lebenprodukt.GetHauptVersicherung();
                    // A missing premium duration counts as 0 years, which is below 5. A
                    // regular-payment, fund-linked pension or capital tariff with no duration is
                    // therefore flagged, as is one with a 4-year duration.
                    int _laufzeit = _lebenprodukt.GetBeitragszahlungsdauerInJahren() ?? 0;
                    bool _rente = _hv.IstRententarif();
                    bool _kapital = _hv.IstKapitallebensTarif();
                    // Single-premium contracts are left out here and handled by
                    // IstLV000_801EinmalbeitragNoetig. Together the two checks cover each payment
                    // mode exactly once.
                    if (_hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
                    {
                        if (_laufzeit < 5 && _hv.IstFondsgebunden() && (_rente || _kapital)) { return true; }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Bestimmung der Notwendigkeit der LV000_801 Anlage
        /// </summary>
        public static bool IstLV000_801EinmalbeitragNoetig(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            // Needs both arguments. The main insurance must be fund-linked and either a pension
            // tariff or a life insurance, and its requested payment mode must be Einmalig_6.
            // Premium duration plays no part.
            if (_taa != null && _lebenProdukt != null)
            {
                BT_Elementarprodukt _hv = _lebenProdukt.GetHauptVersicherung();
                if (_hv.IstFondsgebunden() && (_hv.IstRententarif() || _hv.IstLebensversicherung()))
                {
                    if (_hv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// Not one of the items yielded by Alle or AnlagenZumAntragImmer. A caller has to request
        /// this descriptor directly.
        /// </summary>
        public static BT_AnlagenZumAntragInfo NL010(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.NL010.ToString(),
                AnzeigeText = "Einverständniserklärung zur ZulagenRente",
                Noetig = BT_AnlagenZumAntragInfo.IstNL010Noetig(_lebenProdukt, _taa)
            };
        }

        /// <summary>
        /// Every condition must hold in turn. The application and product must be present. The
        /// product must have a ZulagenRente main insurance that reports IstZulagenRente and has
        /// ZulagenDaten. A permanent application must be requested. The policyholder must be a
        /// person whose first income entry with a civil-servant flag has that flag set to true. Any
        /// missing link gives false.
        /// </summary>
        public static bool IstNL010Noetig(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            if (_taa != null)
            {
                if (_lebenProdukt == null) { return false; }
                BT_ZulagenRente _hv = _lebenProdukt.GetZulagenRenteHV();
                if (_hv == null) { return false; }
                if (_hv.IstZulagenRente() && _hv.ZulagenDaten != null)
                {
                    // Comparing with true means only an explicit request counts; false or unset
                    // leads to false.
                    if (_hv.ZulagenDaten.DauerantragGewuenscht == true)
                    {
                        BT_Person vpPerson = _taa.GetVersicherungsnehmerAlsPerson();
                        if (vpPerson != null)
                        {
                            // Only the first income entry whose BezuegeAlsBeamter is set is looked
                            // at; later entries are ignored even if their value differs. Einkommen
                            // itself is dereferenced without a null test.
                            var _einkommen = vpPerson.Einkommen.FirstOrDefault(e => e.BezuegeAlsBeamter != null);
                            if (_einkommen != null && _einkommen.BezuegeAlsBeamter == true) { return true; }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the warning text from AnzeigeText after the initializer, like LV100_820, but has
        /// no rule: Noetig stays false.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV110_878
        {
            get
            {
                var _testanlage = new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_878.ToString(),
                    AnzeigeText = "Zusatzerklärung Tätigkeitsbeschreibung"
                };
                _testanlage.HinweisText = _testanlage.AnzeigeText + " erforderlich!";
                return _testanlage;
            }
        }

        /// <summary>
        /// Same shape as LV110_878: a fixed descriptor whose warning text is derived from its
        /// display text, built anew on each read.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV110_826
        {
            get
            {
                var _testanlage = new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_826.ToString(),
                    AnzeigeText = "Zusatzerklärung Bundeswehr"
                };
                _testanlage.HinweisText = _testanlage.AnzeigeText + " erforderlich!";
                return _testanlage;
            }
        }
        
        /// <summary>
        /// Fixed form with no rule. L300_002 is the variant with a rule for the company case.
        /// </summary>
        public static BT_AnlagenZumAntragInfo L300
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.L300.ToString(),
                    AnzeigeText = "Identifizierung nach dem Geldwäschegesetz"
                };
            }
        }

        /// <summary>
        /// Fixed form, yielded by AnlagenZumAntragImmer with Noetig false.
        /// </summary>
        public static BT_AnlagenZumAntragInfo VB077
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.VB077.ToString(),
                    AnzeigeText = "Recherchebericht zum LV-Antrag"
                };
            }
        }

        /// <summary>
        /// Same shape as LV110_878 and LV110_826, with the warning text derived after the
        /// initializer.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV110_841
        {
            get
            {
                var _testanlage = new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_841.ToString(),
                    AnzeigeText = "Zusatzerklärung Hausfrau/Hausmann"
                };
                _testanlage.HinweisText = _testanlage.AnzeigeText + " erforderlich!";
                return _testanlage;
            }
        }

        /// <summary>
        /// The flag comes from the beneficial owner check in IstL300_002Noetig; the product is not
        /// involved.
        /// </summary>
        public static BT_AnlagenZumAntragInfo L300_002(BT_TAA _taa)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.L300_002.ToString(),
                AnzeigeText = "Identifizierung nach dem Geldwäschegesetz Firmengeschäft",
                Noetig = IstL300_002Noetig(_taa)
            };
        }

        /// <summary>
        /// Only the application reaches the rule, which reads the application's first life product.
        /// Whatever product is passed here does not affect the flag.
        /// </summary>
        public static BT_AnlagenZumAntragInfo L002(BT_Produkt _lebenProdukt, BT_TAA _taa)
        {
            // Noetig is taken from IstL002Noetig.
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.L002.ToString(),
                AnzeigeText = "Freistellungsauftrag",
                Noetig = BT_AnlagenZumAntragInfo.IstL002Noetig(_taa)
            };
        }

        #region neue Anlagen LV  ab B2B 3.0
        /// <summary>
        /// AnlagenZumAntragImmer builds this descriptor only after its rule has already returned
        /// true, so the rule runs twice for one enumeration.
        /// </summary>
        public static BT_AnlagenZumAntragInfo XX300_001(BT_Produkt _lebenProdukt, BT_TAA _taa, string _consumerId)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.XX300_001.ToString(),
                AnzeigeText = "Erklärung zum M-Check direct",
                Noetig = BT_AnlagenZumAntragInfo.XX300_001Noetig(_lebenProdukt, _taa, _consumerId)
            };
        }

        /// <summary>
        /// Requires the consumer id to equal "FVB" exactly, a case-sensitive match, so null or any
        /// other value gives false. Then it scans the product's supplementary insurances whose
        /// Bezeichnung is one of four fixed codes and returns true for the first with an annual
        /// guaranteed pension above 30,000. The product is dereferenced once the id matches.
        /// </summary>
        public static bool XX300_001Noetig(BT_Produkt _lebenProdukt, BT_TAA _taa, string _consumerId)
        {
            int velGrenze = 30000;
            if (_consumerId == "FVB")
            {
                foreach (BT_Elementarprodukt element in _lebenProdukt.GetZusatzVersicherungen())
                {
                    if (element.Bezeichnung == "R" || element.Bezeichnung == "Ra" || element.Bezeichnung == "Rd" || element.Bezeichnung == "RR")
                    {
                        var BUVel = element.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Jaehrlich_1);
                        if (BUVel != null && BUVel.Wert > velGrenze) { return true; }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// True only when the application has a beneficial owner who is a legal person and is not
        /// the policyholder, compared by PartnerID. The policyholder is dereferenced without a null
        /// test once such a partner exists.
        /// </summary>
        public static bool IstL300_002Noetig(BT_TAA _taa)
        {
            if (_taa != null)
            {
                BT_Partner bt_Partner = _taa.GetWirtschaftlichBerechtigten();
                if (bt_Partner != null)
                {
                    //Fall Juristische Person als WIrtschaftlich berechtigter
                    if (bt_Partner is BT_JuristischePerson && bt_Partner.PartnerID != _taa.Versicherungsnehmer.PartnerID)
                    {
                        // A legal person that is itself the policyholder does not trigger the
                        // form; only a different company as beneficial owner does.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the premium deposit flag of the application's first life product. A null
        /// application or no life product gives false.
        /// </summary>
        public static bool IstL002Noetig(BT_TAA _taa)
        {
            if (_taa != null)
            {
                BT_Produkt _lebenprodukt = _taa.GetErstesLebenProdukt();
                if (_lebenprodukt != null)
                {
                    return _lebenprodukt.HatBeitragsdepot();
                }
            }
            return false;
        }
        #endregion

        #region bAV-Anlagen
        /// <summary>
        /// The rule tests group contract data on the application's partners and leaves support fund
        /// products out.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA276(BT_TAA _taa, BT_Produkt _produkt)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.BA276.ToString(),
                AnzeigeText = "Aufnahmeantrag BAF",
                Noetig = BT_AnlagenZumAntragInfo.IstBA276Noetig(_taa, _produkt)
            };
        }

        /// <summary>
        /// Finds the first partner that has group contract data, removes all dots from its group
        /// contract number and compares the result with one fixed number. Only that first partner
        /// is considered, even if others carry group contract data. Support fund products are
        /// excluded before the search. The product is used without a null test.
        /// </summary>
        public static bool IstBA276Noetig(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            if (_taa != null && !_lebenProdukt.IstUnterstuetzungskasse())
            {
                //Anlage wird nur bei bestimmten Gruppenvertragnummern benoetigt
                var bt_Partner = _taa.Partner.FirstOrDefault(_p => _p.Gruppenvertragspartner != null);
                if (bt_Partner != null)
                {
                    // Removing dots first lets a number stored with separators match, for example
                    // "1.234" becomes "1234". The null test keeps Replace from running on a
                    // missing number.
                    if (bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer != null &&
                        bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "") == "4349276")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same shape as BA276 and BA273, but tied to a different group contract number in
        /// IstBA272Noetig.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA272(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.BA272.ToString(),
                AnzeigeText = "Aufnahmeantrag UFB-UMU",
                Noetig = BT_AnlagenZumAntragInfo.IstBA272Noetig(_taa, _lebenProdukt)
            };
        }

        /// <summary>
        /// Same algorithm as IstBA276Noetig with another fixed number. Each of the three BA rules
        /// looks at the same first partner with group contract data.
        /// </summary>
        public static bool IstBA272Noetig(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            if (_taa != null && !_lebenProdukt.IstUnterstuetzungskasse())
            {
                //Anlage wird nur bei bestimmten Gruppenvertragnummern benoetigt
                var bt_Partner = _taa.Partner.FirstOrDefault(_p => _p.Gruppenvertragspartner != null);
                if (bt_Partner != null)
                {
                    if (bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer != null &&
                        bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "") == "4939808")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same shape as BA276 and BA272. Its rule accepts any of three group contract numbers.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA273(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            return new BT_AnlagenZumAntragInfo
            {
                DruckstueckNummer = BT_AnlagenZumAntrag.BA273.ToString(),
                AnzeigeText = "Aufnahmeantrag VDU",
                Noetig = BT_AnlagenZumAntragInfo.IstBA273Noetig(_taa, _lebenProdukt)
            };
        }

        /// <summary>
        /// Like IstBA276Noetig, but the number without dots may match any of three values. Replace
        /// runs again for each comparison, and || stops at the first match.
        /// </summary>
        public static bool IstBA273Noetig(BT_TAA _taa, BT_Produkt _produkt)
        {
            if (_taa != null && !_produkt.IstUnterstuetzungskasse())
            {
                //Anlage wird nur bei bestimmten Gruppenvertragnummern benoetigt
                var bt_Partner = _taa.Partner.FirstOrDefault(_p => _p.Gruppenvertragspartner != null);
                if (bt_Partner != null)
                {
                    if (bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer != null &&
                        (bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "") == "6939800" ||
                         bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "") == "6349268" ||
                         bt_Partner.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "") == "6939808"))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The bAV forms from here to BA958 have no rule and keep Noetig false. AnlagenZumAntragBav
        /// yields them by execution path, and Alle lists them all.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA358
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA358.ToString(),
                    AnzeigeText = "Änderungsmitteilung zum Pensionsfonds",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA359
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA359.ToString(),
                    AnzeigeText = "Erklärung zum Beginn der Elternzeit zum Pensionsfonds",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA360
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA360.ToString(),
                    AnzeigeText = "Änderungsmitteilung",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA362
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA362.ToString(),
                    AnzeigeText = "Erklärung zum Beginn der Elternzeit",
                };
            }
        }

        /// <summary>
        /// Yielded only by Alle; AnlagenZumAntragBav never includes this form.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA450
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA450.ToString(),
                    AnzeigeText = "VN-Wechsel bei Direktversicherung",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA542
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA542.ToString(),
                    AnzeigeText = "Verpfändungsvereinbarung PZ arbeitgeberfinanziert",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA544
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA544.ToString(),
                    AnzeigeText = "Verpfändungsvereinbarung PZ Entgeltumwandlung",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA549
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA549.ToString(),
                    AnzeigeText = "Gesellschafterbeschluss über die Verpfändung einer Rückdeckungsversicherung",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA647
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA647.ToString(),
                    AnzeigeText = "Gesellschafterbeschluss bei Neuzusagen (Muster)",
                };
            }
        }


        /// <summary>
        /// The escaped quotes put literal quotation marks into the display text, which
        /// DruckanzeigeText and BildschirmausgabeAnzeigetext then carry over.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA656
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA656.ToString(),
                    AnzeigeText = "Anmeldung der Versorgungsberechtigten RALDATOR \"AG-Wechsel\"",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA659
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA659.ToString(),
                    AnzeigeText = "Änderungsformular - EVRIDEX überbetriebliche Versorgungskasse e.V.",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA746
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA746.ToString(),
                    AnzeigeText = "Vertragspartnerwechsel Pensionsfondsvertrag",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA809
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA809.ToString(),
                    AnzeigeText = "Enthaftungserklärung bAV Entgeltumwandlung",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo BA832
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA832.ToString(),
                    AnzeigeText = "Gesellschafterbeschluss Neueinrichtung bAV (Muster)",
                };
            }
        }

        /// <summary>
        /// Last fixed bAV form, listed by Alle right after BA832.
        /// </summary>
        public static BT_AnlagenZumAntragInfo BA958
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.BA958.ToString(),
                    AnzeigeText = "Versicherungsnehmerwechsel Pensionskasse",
                };
            }
        }
        #endregion

        #region KV-Anlagen

        /// <summary>
        /// Health forms carry no rule, so Noetig is false on every instance. Alle for a health
        /// product yields 27 such descriptors, which means AlleBenoetigtenAnlagenZumAntrag for a
        /// health product ends up with an empty sequence, not null.
        /// </summary>
        public static BT_AnlagenZumAntragInfo KV160
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV160.ToString(),
                    AnzeigeText = "Ärztlicher Untersuchungsbericht"
                };
            }
        }

        /// <summary>
        /// Listed first by both health enumerations, ahead of KV160, though it is declared after
        /// it.
        /// </summary>
        public static BT_AnlagenZumAntragInfo KV157
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV157.ToString(),
                    AnzeigeText = "Zahnärztlicher Untersuchungsbericht"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV372
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV372.ToString(),
                    AnzeigeText = "Selbstauskunft Allergien"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV383
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV383.ToString(),
                    AnzeigeText = "Selbstauskunft Atmungsorgane"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV371
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV371.ToString(),
                    AnzeigeText = "Selbstauskunft Augen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV379
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV379.ToString(),
                    AnzeigeText = "Selbstauskunft Bluthochdruck"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV368
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV368.ToString(),
                    AnzeigeText = "Selbstauskunft Diabetes"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV373
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV373.ToString(),
                    AnzeigeText = "Selbstauskunft Frauen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV380
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV380.ToString(),
                    AnzeigeText = "Selbstauskunft Gelenkleiden"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV382
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV382.ToString(),
                    AnzeigeText = "Selbstauskunft Genaue Diagnose"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV374
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV374.ToString(),
                    AnzeigeText = "Selbstauskunft Harnwegs- und Nierenerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV381
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV381.ToString(),
                    AnzeigeText = "Selbstauskunft Haut"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV375
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV375.ToString(),
                    AnzeigeText = "Selbstauskunft Herz und Kreislauf"
                };
            }
        }

        /// <summary>
        /// Fixed health form with no warning text. HinweisText stays null, while the derived
        /// display texts are still built from number and display text.
        /// </summary>
        public static BT_AnlagenZumAntragInfo KV156
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV156.ToString(),
                    AnzeigeText = "Selbstauskunft Krankheiten"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV361
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV361.ToString(),
                    AnzeigeText = "Selbstauskunft Leber und Galle"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV362
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV362.ToString(),
                    AnzeigeText = "Selbstauskunft Magen und Darm"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV378
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV378.ToString(),
                    AnzeigeText = "Selbstauskunft Medikamente"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV363
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV363.ToString(),
                    AnzeigeText = "Selbstauskunft Nervenerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV364
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV364.ToString(),
                    AnzeigeText = "Selbstauskunft Ohren"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV365
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV365.ToString(),
                    AnzeigeText = "Selbstauskunft Rheuma"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV366
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV366.ToString(),
                    AnzeigeText = "Selbstauskunft Rippenfell"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV376
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV376.ToString(),
                    AnzeigeText = "Selbstauskunft Schilddrüse"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV367
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV367.ToString(),
                    AnzeigeText = "Selbstauskunft Unfälle"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV360
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV360.ToString(),
                    AnzeigeText = "Selbstauskunft Venen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV377
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV377.ToString(),
                    AnzeigeText = "Selbstauskunft Wirbelsäule"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo KV369
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV369.ToString(),
                    AnzeigeText = "Selbstauskunft Zusatzbogen (allgemein)"
                };
            }
        }

        /// <summary>
        /// Last item in both health enumerations. Their 27-item order is the same in Alle and
        /// AlleZusaetzlichenErklaerungenKV.
        /// </summary>
        public static BT_AnlagenZumAntragInfo KV370
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.KV370.ToString(),
                    AnzeigeText = "Selbstauskunft Zusatzbogen (Behandlungen)"
                };
            }
        }

        #endregion

        #region Anlagenzum Antrag zum Testen aber nicht ausgebbar

        /// <summary>
        /// The LV110 forms in this region have no rule and no warning text. Alle passes all of them
        /// on through AlleZusaetzlichenErklaerungen, always with Noetig false.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV110_803
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_803.ToString(),
                    AnzeigeText = "Zusatzerklärung Allergien"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_806
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_806.ToString(),
                    AnzeigeText = "Zusatzerklärung Asthma bronchiale"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_812
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_812.ToString(),
                    AnzeigeText = "Zusatzerklärung Auslandsaufenthalte",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_809
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_809.ToString(),
                    AnzeigeText = "Zusatzerklärung Augenkrankheiten/Sehstörungen",
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_815
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_815.ToString(),
                    AnzeigeText = "Zusatzerklärung Automobilsport"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_818
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_818.ToString(),
                    AnzeigeText = "Zusatzerklärung Bergsport"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_824
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_824.ToString(),
                    AnzeigeText = "Zusatzerklärung Blutdruckkontrolle"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_828
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_828.ToString(),
                    AnzeigeText = "Zusatzerklärung Diabetes mellitus"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_831
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_831.ToString(),
                    AnzeigeText = "Zusatzerklärung Epilepsie"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_834
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_834.ToString(),
                    AnzeigeText = "Zusatzerklärung Gelenkerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_837
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_837.ToString(),
                    AnzeigeText = "Zusatzerklärung Gynäkologische Erkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_839
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_839.ToString(),
                    AnzeigeText = "Zusatzerklärung Harnwegs- und Nierenerkrankungen"
                };
            }
        }

        /// <summary>
        /// Declared here, but AlleZusaetzlichenErklaerungen yields it directly after LV110_824, so
        /// output order follows that method, not the declarations.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV110_856
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_856.ToString(),
                    AnzeigeText = "Zusatzerklärung Medizin Allgemein"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_843
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_843.ToString(),
                    AnzeigeText = "Zusatzerklärung Hauterkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_851
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_851.ToString(),
                    AnzeigeText = "Zusatzerklärung Kopfschmerzen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_845
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_845.ToString(),
                    AnzeigeText = "Zusatzerklärung Herz- und Kreislauferkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_849
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_849.ToString(),
                    AnzeigeText = "Zusatzerklärung Kampfsport"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_854
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_854.ToString(),
                    AnzeigeText = "Zusatzerklärung Magen- und Darmerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_858
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_858.ToString(),
                    AnzeigeText = "Zusatzerklärung Motorradsport"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_860
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_860.ToString(),
                    AnzeigeText = "Zusatzerklärung Ohrenerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_864
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_864.ToString(),
                    AnzeigeText = "Zusatzerklärung Psychische Erkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_870
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_870.ToString(),
                    AnzeigeText = "Zusatzerklärung Schilddrüsenerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_874
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_874.ToString(),
                    AnzeigeText = "Zusatzerklärung Sport allgemein"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_876
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_876.ToString(),
                    AnzeigeText = "Zusatzerklärung Sportflug/Luftsport"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_881
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_881.ToString(),
                    AnzeigeText = "Zusatzerklärung Tauchsport"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_884
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_884.ToString(),
                    AnzeigeText = "Zusatzerklärung Thrombosen/Venenerkrankungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_887
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_887.ToString(),
                    AnzeigeText = "Zusatzerklärung Verletzungen"
                };
            }
        }

        public static BT_AnlagenZumAntragInfo LV110_890
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_890.ToString(),
                    AnzeigeText = "Zusatzerklärung Wirbelsäulenbeschwerden"
                };
            }
        }

        /// <summary>
        /// Declared last and yielded last by AlleZusaetzlichenErklaerungen.
        /// </summary>
        public static BT_AnlagenZumAntragInfo LV110_868
        {
            get
            {
                return new BT_AnlagenZumAntragInfo
                {
                    DruckstueckNummer = BT_AnlagenZumAntrag.LV110_868.ToString(),
                    AnzeigeText = "Zusatzerklärung Freizeitreiter"
                };
            }
        }

        #endregion

        #region Helper zu ZA
        /// <summary>
        /// Löschen aller Zusatzerklärungen (nur des übergebenen Produktbausteins)
        /// </summary>
        public static void AlleAnlagenZumAntragLoeschen(BT_Produktbaustein _produktbaustein, BT_TAA _taa)
        {
            // Every member name of BT_AnlagenZumAntrag is treated as a form id. Requests whose
            // first DokumentID is not such a name, or that belong to another product component,
            // stay in the list.
            string[] _allenamen = Enum.GetNames(typeof(BT_AnlagenZumAntrag));

            // One RemoveAll pass per enum name, each scanning the whole request list, so the work
            // grows with names times requests.
            for (int i = 0; i < _allenamen.Length; i++)
            {
                string _anlageId = _allenamen[i];

                // A request is removed when its first DokumentID equals the name, its first ArtID
                // is Anlage and its ProduktID equals the component ID. First throws on an empty
                // sequence, so each request whose DokumentID matches must have at least one ArtID
                // entry. Because && stops early, ArtID is read only after a DokumentID match.
                _taa.Dokumentanforderung.RemoveAll(_doc => _doc.DokumentID.First() == _anlageId &&
                                                           _doc.ArtID.First() == BT_ST_DokumentartID.Anlage &&
                                                           _doc.ProduktID == _produktbaustein.ID);
            }
        }
        #endregion

        #region IEnumerables mit AZAI
        /// <summary>
        /// Filters lazily. Since Alle is an iterator, the Noetig rules run only while the result is
        /// enumerated, and again on each further enumeration against the then-current application
        /// data.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> AlleBenoetigtenAnlagenZumAntrag(BT_Produkt _lebenProdukt,
                                                                                           BT_TAA _taa,
                                                                                           string _consumerId = null)
        {
            return BT_AnlagenZumAntragInfo.Alle(_lebenProdukt, _taa, _consumerId).Where(t => t.Noetig);
        }

        /// <summary>
        /// Returns null when Alle returns null or nothing. Count() runs the iterator once, and the
        /// returned query runs it again, building fresh descriptors. Null entries are skipped
        /// before Noetig is read.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> AlleBenoetigtenAnlagenZumAntrag(BT_KrankenProdukt _krankenProdukt, BT_TAA _taa)
        {
            IEnumerable<BT_AnlagenZumAntragInfo> _alleAnlagen = BT_AnlagenZumAntragInfo.Alle(_krankenProdukt, _taa);
            if (_alleAnlagen == null || _alleAnlagen.Count() <= 0) { return null; }

            var _anlagen = from _eintrag in _alleAnlagen where _eintrag != null && _eintrag.Noetig select _eintrag;
            return _anlagen;
        }

        /// <summary>
        /// Yields in this order: the forms from AnlagenZumAntragImmer, the fixed bAV forms, the
        /// LV110 extra declarations, and finally the three bAV forms with group contract rules. The
        /// fixed forms all keep Noetig false.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> Alle(BT_Produkt _lebenProdukt, BT_TAA _taa, string _consumerId = null)
        {
            foreach(var anlage in BT_AnlagenZumAntragInfo.AnlagenZumAntragImmer(_lebenProdukt, _taa, _consumerId))
            {
                yield return anlage;
            }
            // These fifteen bAV descriptors are yielded regardless of the product's execution
            // path. AnlagenZumAntragBav makes the path-specific choice instead.
            yield return BT_AnlagenZumAntragInfo.BA358; // bAV Anlagen
            yield return BT_AnlagenZumAntragInfo.BA359;
            yield return BT_AnlagenZumAntragInfo.BA360;
            yield return BT_AnlagenZumAntragInfo.BA362;
            yield return BT_AnlagenZumAntragInfo.BA450;
            yield return BT_AnlagenZumAntragInfo.BA542;
            yield return BT_AnlagenZumAntragInfo.BA544;
            yield return BT_AnlagenZumAntragInfo.BA549;
            yield return BT_AnlagenZumAntragInfo.BA647;
            yield return BT_AnlagenZumAntragInfo.BA656;
            yield return BT_AnlagenZumAntragInfo.BA659;
            yield return BT_AnlagenZumAntragInfo.BA746;
            yield return BT_AnlagenZumAntragInfo.BA809;
            yield return BT_AnlagenZumAntragInfo.BA832;
            yield return BT_AnlagenZumAntragInfo.BA958;

            // Passes on all 29 extra declarations, each with Noetig false.
            foreach(var anlage in BT_AnlagenZumAntragInfo.AlleZusaetzlichenErklaerungen())
            {
                yield return anlage;
            }
            // Group contract forms come last. Their rules run only when enumeration reaches them,
            // after all earlier items.
            yield return BT_AnlagenZumAntragInfo.BA276(_taa, _lebenProdukt);
            yield return BT_AnlagenZumAntragInfo.BA272(_taa, _lebenProdukt);
            yield return BT_AnlagenZumAntragInfo.BA273(_taa, _lebenProdukt);
        }   
        
        /// <summary>
        /// The product and application are not read. It yields the same 27 health forms in the same
        /// order as AlleZusaetzlichenErklaerungenKV.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> Alle(BT_KrankenProdukt _krankenProdukt, BT_TAA _taa)
        {
            yield return BT_AnlagenZumAntragInfo.KV157;
            yield return BT_AnlagenZumAntragInfo.KV160;
            yield return BT_AnlagenZumAntragInfo.KV372;
            yield return BT_AnlagenZumAntragInfo.KV383;
            yield return BT_AnlagenZumAntragInfo.KV371;
            yield return BT_AnlagenZumAntragInfo.KV379;
            yield return BT_AnlagenZumAntragInfo.KV368;
            yield return BT_AnlagenZumAntragInfo.KV373;
            yield return BT_AnlagenZumAntragInfo.KV380;
            yield return BT_AnlagenZumAntragInfo.KV382;
            yield return BT_AnlagenZumAntragInfo.KV374;
            yield return BT_AnlagenZumAntragInfo.KV381;
            yield return BT_AnlagenZumAntragInfo.KV375;
            yield return BT_AnlagenZumAntragInfo.KV156;
            yield return BT_AnlagenZumAntragInfo.KV361;
            yield return BT_AnlagenZumAntragInfo.KV362;
            yield return BT_AnlagenZumAntragInfo.KV378;
            yield return BT_AnlagenZumAntragInfo.KV363;
            yield return BT_AnlagenZumAntragInfo.KV364;
            yield return BT_AnlagenZumAntragInfo.KV365;
            yield return BT_AnlagenZumAntragInfo.KV366;
            yield return BT_AnlagenZumAntragInfo.KV376;
            yield return BT_AnlagenZumAntragInfo.KV367;
            yield return BT_AnlagenZumAntragInfo.KV360;
            yield return BT_AnlagenZumAntragInfo.KV377;
            yield return BT_AnlagenZumAntragInfo.KV369;
            yield return BT_AnlagenZumAntragInfo.KV370;
        }

        /// <summary>
        /// Because this is an iterator, nothing runs, not even the bAV test on the product, until
        /// enumeration starts. A null product therefore fails at the first MoveNext, not at the
        /// call. A non-bAV product yields nothing. The execution-path blocks are separate ifs, so a
        /// product matching several paths gets forms from each, and BA272, BA273 and BA276 can
        /// appear more than once.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> AnlagenZumAntragBav(BT_Produkt _lebenProdukt, BT_Person vp, BT_TAA _taa, bool _gesundheitsfragenNoetig)
        {
            #region Pruefen, ob BetriebsVersicherung
            if (_lebenProdukt.IstBav())
            {
                #region Direktversicherungen
                if (_lebenProdukt.IstDirektversicherung())
                {
                    // A multiplication contract leaves out only BA360 and BA362; every other
                    // direct insurance form is still yielded.
                    bool _isVervielfaeltigung = _lebenProdukt.IstVervielfaeltigung();
                    yield return BT_AnlagenZumAntragInfo.BA272(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA273(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA276(_taa, _lebenProdukt);

                    if (!_isVervielfaeltigung)
                    {
                        yield return BT_AnlagenZumAntragInfo.BA360;
                        yield return BT_AnlagenZumAntragInfo.BA362;
                    }
                    yield return BT_AnlagenZumAntragInfo.BA809;
                    yield return BT_AnlagenZumAntragInfo.L098;

                    // The medical form is added only when the caller asks for health questions;
                    // its own Noetig still comes from the application's sums. LV100_820 follows
                    // only if some element of the product is IBU, SBU, BUZ or BAZ.
                    if (_gesundheitsfragenNoetig)
                    {
                        yield return BT_AnlagenZumAntragInfo.LV100_825(_taa);
                    }
                    // IBU/SBU Zusatz-Erklärungen
                    if (BT_AnlagenZumAntragInfo.IstGs004_001Erlaubt(_lebenProdukt))
                    { yield return BT_AnlagenZumAntragInfo.LV100_820(_taa, _lebenProdukt); }
                }                                
                #endregion

                #region Pensionskasse
                // The Pensionskasse path yields the same forms as direct insurance without a
                // multiplication contract, but never LV100_820.
                if (_lebenProdukt.IstPensionskasse())
                {
                    yield return BT_AnlagenZumAntragInfo.BA272(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA273(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA276(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA360;
                    yield return BT_AnlagenZumAntragInfo.BA362;
                    yield return BT_AnlagenZumAntragInfo.BA809;
                    yield return BT_AnlagenZumAntragInfo.L098;
                    if (_gesundheitsfragenNoetig)
                    {
                        yield return BT_AnlagenZumAntragInfo.LV100_825(_taa);
                    }
                }
                #endregion

                #region Unterstützungskasse
                if (_lebenProdukt.IstUnterstuetzungskasse())
                {
                    // BA647 is left out only when the insured person has an employment record
                    // whose position is either of the two listed states. A null person or null
                    // Berufstaetigkeit keeps the form.
                    if (vp == null || vp.Berufstaetigkeit == null ||
                        (vp.Berufstaetigkeit.StellungImBetrieb != BT_ST_StellungImBetrieb.Anwartschaftsausgeschiedener &&
                         vp.Berufstaetigkeit.StellungImBetrieb != BT_ST_StellungImBetrieb.LeistungsempfaengerRentnerPensionaer))
                    {
                        yield return BT_AnlagenZumAntragInfo.BA647;
                    }
                    yield return BT_AnlagenZumAntragInfo.BA656;
                    yield return BT_AnlagenZumAntragInfo.BA659;
                    yield return BT_AnlagenZumAntragInfo.BA809;
                    if (_gesundheitsfragenNoetig)
                    {
                        yield return BT_AnlagenZumAntragInfo.LV100_825(_taa);
                    }
                }
                #endregion

                #region Pensionsfonds
                // This path has no medical form. BA358, BA359 and BA809 are skipped when the
                // product is an outsourced pension promise.
                if (_lebenProdukt.IstPensionsfonds())
                {
                    yield return BT_AnlagenZumAntragInfo.BA272(_taa, _lebenProdukt);                    
                    yield return BT_AnlagenZumAntragInfo.BA273(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA276(_taa, _lebenProdukt);
                    if (!_lebenProdukt.IstAuslagerungPensionszusage())
                    {
                        yield return BT_AnlagenZumAntragInfo.BA358;
                        yield return BT_AnlagenZumAntragInfo.BA359;
                        yield return BT_AnlagenZumAntragInfo.BA809;
                    }
                }
                #endregion

                #region Pensionszusage
                if (_lebenProdukt.IstPensionszusage())
                {
                    yield return BT_AnlagenZumAntragInfo.BA272(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA273(_taa, _lebenProdukt);
                    yield return BT_AnlagenZumAntragInfo.BA276(_taa, _lebenProdukt);
                    // The two pledge forms are tested one after the other, so a product reported
                    // as both employer-financed and salary conversion gets both.
                    if (_lebenProdukt.IstArbeitgeberfinanzierteBav()) { yield return BT_AnlagenZumAntragInfo.BA542; }
                    if (_lebenProdukt.IstEntgeltumwandlungBav()) { yield return BT_AnlagenZumAntragInfo.BA544; }
                    yield return BT_AnlagenZumAntragInfo.BA549;
                    yield return BT_AnlagenZumAntragInfo.BA832;
                    if (_gesundheitsfragenNoetig)
                    {
                        yield return BT_AnlagenZumAntragInfo.LV100_825(_taa);
                    }
                    if (BT_AnlagenZumAntragInfo.IstGs004_001Erlaubt(_lebenProdukt))
                    { yield return BT_AnlagenZumAntragInfo.LV100_820(_taa, _lebenProdukt); }
                }

                #endregion
            }
            #endregion            
        }
        
        /// <summary>
        /// The 29 extra declarations in a fixed order that differs from their declaration order.
        /// LV110_878, LV110_826 and LV110_841 are not part of it; AnlagenZumAntragImmer yields
        /// them.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> AlleZusaetzlichenErklaerungen()
        {
            yield return BT_AnlagenZumAntragInfo.LV110_803;
            yield return BT_AnlagenZumAntragInfo.LV110_806;
            yield return BT_AnlagenZumAntragInfo.LV110_812;
            yield return BT_AnlagenZumAntragInfo.LV110_809;
            yield return BT_AnlagenZumAntragInfo.LV110_815;
            yield return BT_AnlagenZumAntragInfo.LV110_818;
            yield return BT_AnlagenZumAntragInfo.LV110_824;
            yield return BT_AnlagenZumAntragInfo.LV110_856;
            yield return BT_AnlagenZumAntragInfo.LV110_828;
            yield return BT_AnlagenZumAntragInfo.LV110_831;
            yield return BT_AnlagenZumAntragInfo.LV110_834;
            yield return BT_AnlagenZumAntragInfo.LV110_837;
            yield return BT_AnlagenZumAntragInfo.LV110_839;
            yield return BT_AnlagenZumAntragInfo.LV110_843;
            yield return BT_AnlagenZumAntragInfo.LV110_851;
            yield return BT_AnlagenZumAntragInfo.LV110_845;
            yield return BT_AnlagenZumAntragInfo.LV110_849;
            yield return BT_AnlagenZumAntragInfo.LV110_854;
            yield return BT_AnlagenZumAntragInfo.LV110_858;
            yield return BT_AnlagenZumAntragInfo.LV110_860;
            yield return BT_AnlagenZumAntragInfo.LV110_864;
            yield return BT_AnlagenZumAntragInfo.LV110_870;
            yield return BT_AnlagenZumAntragInfo.LV110_874;
            yield return BT_AnlagenZumAntragInfo.LV110_876;
            yield return BT_AnlagenZumAntragInfo.LV110_881;
            yield return BT_AnlagenZumAntragInfo.LV110_884;
            yield return BT_AnlagenZumAntragInfo.LV110_887;
            yield return BT_AnlagenZumAntragInfo.LV110_890;
            yield return BT_AnlagenZumAntragInfo.LV110_868;
        }
        
        /// <summary>
        /// Same sequence as Alle for a health product, with no parameters.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> AlleZusaetzlichenErklaerungenKV()
        {
            yield return BT_AnlagenZumAntragInfo.KV157;
            yield return BT_AnlagenZumAntragInfo.KV160;
            yield return BT_AnlagenZumAntragInfo.KV372;
            yield return BT_AnlagenZumAntragInfo.KV383;
            yield return BT_AnlagenZumAntragInfo.KV371;
            yield return BT_AnlagenZumAntragInfo.KV379;
            yield return BT_AnlagenZumAntragInfo.KV368;
            yield return BT_AnlagenZumAntragInfo.KV373;
            yield return BT_AnlagenZumAntragInfo.KV380;
            yield return BT_AnlagenZumAntragInfo.KV382;
            yield return BT_AnlagenZumAntragInfo.KV374;
            yield return BT_AnlagenZumAntragInfo.KV381;
            yield return BT_AnlagenZumAntragInfo.KV375;
            yield return BT_AnlagenZumAntragInfo.KV156;
            yield return BT_AnlagenZumAntragInfo.KV361;
            yield return BT_AnlagenZumAntragInfo.KV362;
            yield return BT_AnlagenZumAntragInfo.KV378;
            yield return BT_AnlagenZumAntragInfo.KV363;
            yield return BT_AnlagenZumAntragInfo.KV364;
            yield return BT_AnlagenZumAntragInfo.KV365;
            yield return BT_AnlagenZumAntragInfo.KV366;
            yield return BT_AnlagenZumAntragInfo.KV376;
            yield return BT_AnlagenZumAntragInfo.KV367;
            yield return BT_AnlagenZumAntragInfo.KV360;
            yield return BT_AnlagenZumAntragInfo.KV377;
            yield return BT_AnlagenZumAntragInfo.KV369;
            yield return BT_AnlagenZumAntragInfo.KV370;
        }

        /// <summary>
        /// Each rule-based factory here runs its rule only when enumeration reaches it, so a
        /// consumer that stops early skips the later rules. LV100_820 appears here unconditionally,
        /// while AnlagenZumAntragBav adds it only after IstGs004_001Erlaubt.
        /// </summary>
        public static IEnumerable<BT_AnlagenZumAntragInfo> AnlagenZumAntragImmer(BT_Produkt _lebenProdukt, 
                                                                                BT_TAA _taa, 
                                                                                string _consumerId)
        {
            #region LV-Anlagen
            yield return BT_AnlagenZumAntragInfo.LV100_820(_taa, _lebenProdukt); 
            yield return BT_AnlagenZumAntragInfo.LV100_821(_taa, _lebenProdukt);
            #endregion
            yield return BT_AnlagenZumAntragInfo.LV100_823(_taa, _lebenProdukt);
            yield return BT_AnlagenZumAntragInfo.GS189(_taa, _lebenProdukt);

            // LV100_825, L854 and L857 all use the same medical rule. The last two also split it
            // by the NES check on the first life product.
            yield return BT_AnlagenZumAntragInfo.LV100_825(_taa);
            yield return BT_AnlagenZumAntragInfo.L854(_taa);
            yield return BT_AnlagenZumAntragInfo.L857(_taa);
            
            yield return BT_AnlagenZumAntragInfo.L098;                       
            yield return BT_AnlagenZumAntragInfo.L098_003;
            
            // LV000_801 calls the LV000_811 rule itself, so the 811 checks run twice in this
            // sequence.
            yield return BT_AnlagenZumAntragInfo.LV000_800(_lebenProdukt, _taa);
            yield return BT_AnlagenZumAntragInfo.LV000_801(_lebenProdukt, _taa);
            yield return BT_AnlagenZumAntragInfo.LV000_811(_lebenProdukt, _taa);

            // Fixed activity-description form, yielded with its warning text but with Noetig
            // false.
            yield return BT_AnlagenZumAntragInfo.LV110_878;                        
           
            yield return BT_AnlagenZumAntragInfo.L300;                       
            yield return BT_AnlagenZumAntragInfo.VB077;

            yield return BT_AnlagenZumAntragInfo.LV110_826;
            yield return BT_AnlagenZumAntragInfo.LV110_841;
            yield return BT_AnlagenZumAntragInfo.L002(_lebenProdukt, _taa);

            // With a consumer id other than "FVB", or with no pension above the limit, the form is
            // left out of the sequence altogether instead of being yielded with Noetig false.
            if (XX300_001Noetig(_lebenProdukt, _taa, _consumerId))
            {
                yield return BT_AnlagenZumAntragInfo.XX300_001(_lebenProdukt, _taa, _consumerId);
            }
            
        }       

        /// <summary>
        /// Checks the product's own elementary products, not the application's. It accepts only
        /// IBU, SBU, BUZ and BAZ, a narrower set than the seven kinds in IstLV100_820Noetig. An
        /// element of type EUZ, UBUZ or NP alone therefore does not let AnlagenZumAntragBav add
        /// LV100_820.
        /// </summary>
        private static bool IstGs004_001Erlaubt(BT_Produkt _lebenProdukt)
        {
            foreach (BT_Elementarprodukt _element in _lebenProdukt.Elementarprodukt)
            {
                if (_element.IstIbu() || _element.IstSbu() || _element.IstBuz() || _element.IstBaz())
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
