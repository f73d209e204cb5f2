/*
 * Supplies the German sentences that fill named text variables in printed consultation documents
 * for insurance products, with one public method per variable and an empty string meaning the
 * variable stays blank. Most methods inspect the main insurance of the passed product
 * (GetHauptVersicherung), or the insured person looked up in PartnerListe, and return a fixed
 * literal when product flags or tariff endings match. Others pass a reason ID to
 * LiefereGrundProPerID or LiefereGrundContraPerID, and some of these try further IDs while the
 * result is blank. One method returns nothing and instead appends a print variant to the shared
 * m_variantenListe.
 */
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Für Bwl allgemein

        /// <summary>
        /// Text für Variable: Bt_000_300_Z23
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z23()
        {
            // Asks for the contra-reason text under ID 21 first. ID 27 is tried only when that
            // text is null, empty or whitespace, so a text stored under 21 always takes
            // precedence. If both are blank, the second lookup's result is returned unchanged.
            string text = LiefereGrundContraPerID((BT_ST_GrundContra)21);
            if (string.IsNullOrWhiteSpace(text))
            {
                text = LiefereGrundContraPerID((BT_ST_GrundContra)27);
            }
            return text;
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z24
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z24()
        {
            // Passes the reason straight through, so whatever LiefereGrundProPerID returns,
            // including a blank value, becomes the variable text; the other single-line reason
            // methods below work the same way.
            return LiefereGrundProPerID(BT_ST_GrundPro.AngebotAbweichendVomKundenwunsch);
        }


        /// <summary>
        /// Text für Variable: Bt_000_300_Z25
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z25()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.UnverbindlichesAngebotOhneBedarfsUndRisikopruefung);
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z26
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z26(BT_Produkt _prod)
        {
            // Counts the elementary products that are BT_ArbeitskraftAbsicherung and have a
            // Karenzzeit. With none, the variable is blank and the First call below is never
            // reached, so it is not called on an empty sequence.
            if (_prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_p => _p.Karenzzeit != null).Count() == 0)
            {
                return "";
            }
            else
            {
                // When several qualifying covers exist, only the first one in Elementarprodukt
                // order is examined.
                var RaBuzD = _prod.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(_p => _p.Karenzzeit != null).First();
                if (RaBuzD != null)
                {
                    var dauer = RaBuzD.Karenzzeit;
                    // A duration counts only if its years or months are positive. For example, 0
                    // years and 3 months yields the sentence, while 0 and 0 falls through to the
                    // empty result. The sentence is a constant literal, so the stored length only
                    // decides whether it appears.
                    if (dauer != null && ((dauer.LaufzeitJahre > 0) || (dauer.LaufzeitMonate > 0)))
                        return "Karenzzeit von 3 Monaten zur Beitragsreduzierung ist gewünscht";
                }
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z27
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z27()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProdukteBewusstGewaehlt);
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z28
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z28()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.Produktgewaehlt);
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z29
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariabeleBt000_300_Z29(BT_Produkt _prod)
        {
            string str = "";
            var hv = _prod.GetHauptVersicherung();
            // The child label needs both a one-place tariff ending of 6 and IstBieneMaja on the
            // instance field _elProdHv. That second value is read from class state rather than
            // derived from _prod.
            if (TarifEndung(hv, _stellen: 1) == 6 && _elProdHv.IstBieneMaja())
            {
                str = "Versichertes Kind";
            }
            else if (_prod.IstRententarif())
            {
                // Checked only when the child case fails: a pension-tariff product gets the
                // co-insured label, and every other product gets the generic second-person label,
                // so the result is never empty.
                str = "Mitversicherte Person";
            }
            else
            {
                str = "2. versicherte Person";
            }
            return str;
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z31
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z31(BT_Produkt _prod)
        {
            // Always returns non-empty text: VWL products get the capital-formation purpose, and
            // everything else gets the retirement and survivors purpose.
            if (_prod.IstVWL())
            {
                return "Anlage von Vermögenswirksamen Leistungen";
            }
            return "Altersvorsorge und Hinterbliebenen-Absicherung";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z32
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z32(BT_Produkt _prod)
        {
            // Uses the same VWL test as Z31 but leaves the variable blank for non-VWL products.
            if (_prod.IstVWL())
            {
                return "Staatliche Förderung nutzen";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z33
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z33(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Both conditions are needed: a joint-lives main insurance and a two-place tariff
            // ending of 11, 12 or 5. For example, ending 12 with joint lives gives the text, while
            // ending 12 without joint lives, or joint lives with ending 10, gives empty.
            if (hv.HatVerbundeneLeben())
            {
                var endung = TarifEndung(hv, _stellen: 2);
                if (endung == 11 || endung == 12 || endung == 5)
                    return "für 2 verbundene Leben";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z34
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z34(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // The parentheses make this either ending 14 on its own, or a VWL product with a
            // unit-linked main insurance and ending 10. A unit-linked VWL product ending in 14
            // already matches through the first test. TarifEndung is evaluated up to twice with
            // the same arguments.
            if (TarifEndung(hv, _stellen: 2) == 14 || (_prod.IstVWL() && hv.IstFondsgebunden() && TarifEndung(hv, _stellen: 2) == 10))
                return "ohne Gesundheitsfragen";
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z35
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z35(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Requires a conventional, non-annuity main insurance with two-place ending 6. The
            // same condition drives Bt004_300_Z2, which returns a different sentence.
            if (hv.IstKonventionell() && !hv.IstRententarif() && TarifEndung(hv, _stellen: 2) == 6)
                return "mit festem Auszahlungstermin";
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z37
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z37(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().HatInvestBonus())
                return "mit Invest-Bonus: höhere Ertragschancen durch Anlage der Überschüsse in Investmentfonds";
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z38
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z38()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktWurdeGewaehlt);
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z40
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z40()
        {
            string text = "";
            // Tries three reason IDs in order, each only when all earlier ones produced a blank
            // text: AbweichendLebensstandardGewunscht, then 105, then 140. The first non-blank
            // text wins; if all three are blank, the last lookup's value is returned.
            text = LiefereGrundProPerID(BT_ST_GrundPro.AbweichendLebensstandardGewunscht);
            if (string.IsNullOrWhiteSpace(text))
            {
                text = LiefereGrundProPerID((BT_ST_GrundPro)105);
            }
            if (string.IsNullOrWhiteSpace(text))
            {
                text = LiefereGrundProPerID((BT_ST_GrundPro)140);
            }
            return text;
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z41
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z41(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // && binds tighter than ||, so the alternatives are (InvestGarant and BasisRente),
            // Konzept tariff, DAX pension or conventional, and any of these must also be a pension
            // tariff. A conventional pension tariff yields the sentence. A DAX pension that is not
            // a pension tariff, or an InvestGarant that is not a BasisRente, yields empty.
            if ((hv.IstInvestGarant() && hv.IstBasisRente() || hv.IstKonzeptTarif() || hv.IstDaxRente() || hv.IstKonventionell()) &&
                    hv.IstRententarif())
            {
                return "Garantierte Mindestrente ist gewünscht";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z42
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z42(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().HatGarantierteRentensteigerung())
                return "mit einer garantierten Rentensteigerung im Leistungsfall";
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z43
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z43()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktWurdeGewaehltZuWeitereManuelleProduktauswahl);
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z44
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z44()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.RisikolebensversonlyvertriebVergl1);
        }

        /// <summary>
        /// Text für Variable: Bt_000_300_Z45
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z45()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.NvVergleich);
        }

        /// <summary>
        /// Text für den Baustein Z50 (Abgabe abweichende Risikoklasse)
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z50(BT_Produkt _prod)
        {
            var hauptVersicherung = _prod.GetHauptVersicherung();
            BT_VersicherungsnehmerErweiterung ext = null;
            // The extension comes from the policyholder on TAA, not from _prod. The as cast leaves
            // ext null when there is no policyholder or its Erweiterung is of another type, and
            // then the variable is blank.
            if (TAA.Versicherungsnehmer != null)
                ext = TAA.Versicherungsnehmer.Erweiterung as BT_VersicherungsnehmerErweiterung;

            if (ext != null)
            {
                var RisikoklasseAusge = ext.RisikoklasseAusgewaehlt;
                var RisikoklasseErmit = ext.RisikoklasseErmittelt;
                // On nullable values the lifted > yields false when either side is null, so a
                // missing class never selects a text. For example, selected class 4 against
                // determined class 3 returns the higher-class sentence.
                if (RisikoklasseAusge > RisikoklasseErmit && RisikoklasseAusge != null && RisikoklasseErmit != null)
                    return "Abweichend von unserer Empfehlung im RisikoklassenFinder aufgrund der von Ihnen beantworteten Fragen 2 bis 7 haben Sie sich für eine Rentenversicherungen der höheren Risikoklasse x entschieden.";
            }

            if (ext != null)
            {
                var RisikoklasseAusge = ext.RisikoklasseAusgewaehlt;
                var RisikoklasseErmit = ext.RisikoklasseErmittelt;
                // Reached only when the first test failed. Selected 2 against determined 3 returns
                // the lower-return sentence, and equal classes fall through to the empty result.
                if (RisikoklasseAusge < RisikoklasseErmit && RisikoklasseAusge != null && RisikoklasseErmit != null)
                    return "Abweichend von unserer Empfehlung im RisikoklassenFinder aufgrund der von Ihnen beantworteten Fragen 2 bis 7 haben Sie sich für eine Rentenversicherungen mit niedrigeren Ertragschancen der Risikoklasse x entschieden.";
            }
            return "";
        }

        /// <summary>
        /// Text für den Baustein Z51 (Verkürzte Versicherungsdauer)
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z51(BT_Produkt _prod)
        {
            // The insured person of the main insurance is looked up via PartnerListe and passed to
            // RaJn, whose boolean alone decides between the fixed sentence and blank.
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.RaJn(vp)) { return "Für die Absicherung der Arbeitskraft ist eine gegenüber der Leistungsdauer verkürzte Versicherungsdauer gewünscht."; }
            return "";
        }

        /// <summary>
        /// Text für den Baustein Z52 (Kürzere Dauer der Arbeitskraft-Absicherung)
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z52(BT_Produkt _prod)
        {
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_ArbeitskraftAbsicherung buz = null;
            // Picks the first cover found for the insured person in the fixed order R, Ra, Rd, RR,
            // then the premium waivers B and Bp. A later getter is called only when all earlier
            // ones returned null, and the matching getter runs a second time for the assignment.
            // If none match, buz stays null and the result is blank.
            if (_prod.GetBuzRenteR(vp) != null) { buz = _prod.GetBuzRenteR(vp); }
            else if (_prod.GetBuzRenteRa(vp) != null) { buz = _prod.GetBuzRenteRa(vp); }
            else if (_prod.GetBuzRenteRd(vp) != null) { buz = _prod.GetBuzRenteRd(vp); }
            else if (_prod.GetBuzRenteRR(vp) != null) { buz = _prod.GetBuzRenteRR(vp); }
            else if (_prod.GetBeitragsbefreiungB(vp) != null) { buz = _prod.GetBeitragsbefreiungB(vp); }
            else if (_prod.GetBeitragsbefreiungBp(vp) != null) { buz = _prod.GetBeitragsbefreiungBp(vp); }
            // Both end ages must be present, and the cover qualifies only when it ends strictly
            // earlier than the main insurance. For example, end age 60 against 67 gives the
            // sentence, but 67 against 67 does not.
            if (buz != null && (buz.Endalter < _prod.GetHauptVersicherung().Endalter && buz.Endalter != null && _prod.GetHauptVersicherung().Endalter != null))
                return "Die Dauer der Arbeitskraft-Absicherung soll kürzer als die Hauptversicherungsdauer sein.";
            return "";
        }

        /// <summary>
        /// Text für den Baustein Z57 (Allgemeine Ausführungen zum fondsgebundenen Produkt)
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public void LiefereVariableBt000_300_Z57(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            // Adds a print variant instead of returning text. A product whose main insurance is
            // not a DAX pension leaves m_variantenListe unchanged.
            if (_prod.GetHauptVersicherung().IstDaxRente())
            {
                // Each call for a DAX pension appends one new entry for building block 0_3_Z57.2
                // with report variant number 3550.
                BT_DruckInfo variante = new BT_DruckInfo("0_3_Z57.2");
                variante.VariantenNrInReport = 3550;
                variante.AnGruppeAnhaengen = true;
                variante.Abstand = BT_BausteinAbstand.EineZeile;
                // The entry is attached to the current group, uses one-line spacing and carries
                // the caller's footer block _fuss.
                variante.FussBaustein = _fuss;
                m_variantenListe.Add(variante);
            }
        }

        /// <summary>
        /// Text für den Baustein Z58 (Berufsunfähigkeitsklausel 25 / 75)
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereTextVariableBt000_300_Z58(BT_Produkt _prod)
        {
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_ArbeitskraftAbsicherung buz = null;
            // Uses the same search order as Z52 with one extra fallback. If no rider or waiver
            // exists but the main insurance is itself a BT_ArbeitskraftAbsicherung, that main
            // insurance is checked instead.
            if (_prod.GetBuzRenteR(vp) != null) { buz = _prod.GetBuzRenteR(vp); }
            else if (_prod.GetBuzRenteRa(vp) != null) { buz = _prod.GetBuzRenteRa(vp); }
            else if (_prod.GetBuzRenteRd(vp) != null) { buz = _prod.GetBuzRenteRd(vp); }
            else if (_prod.GetBuzRenteRR(vp) != null) { buz = _prod.GetBuzRenteRR(vp); }
            else if (_prod.GetBeitragsbefreiungB(vp) != null) { buz = _prod.GetBeitragsbefreiungB(vp); }
            else if (_prod.GetBeitragsbefreiungBp(vp) != null) { buz = _prod.GetBeitragsbefreiungBp(vp); }
            else if (_prod.GetHauptVersicherung() is BT_ArbeitskraftAbsicherung) { buz = (_prod.GetHauptVersicherung() as BT_ArbeitskraftAbsicherung); }
            // Only the selected cover's Hat2575ProzentKlausel counts. Once an earlier cover in the
            // order has been found, later covers are not consulted.
            if (buz != null && buz.Hat2575ProzentKlausel())
                return "Es ist die Vereinbarung der 25 / 75 % -Klausel zur Berufsunfähigkeitsabsicherung gewünscht.";
            return "";
        }

        /// <summary>
        /// Text für den Baustein Z60 (Bedarfsbeschreibungstext)
        /// </summary>
        /// <param name="_prod"></param>
        /// <returns></returns>
        public string LiefereVariableBt000_300_Z60(BT_Produkt _prod)
        {
            var hauptVersicherung = _prod.GetHauptVersicherung();
            // The checks form a priority list in which the first matching product type fixes the
            // sentence. A product that satisfies several predicates, for example IstZulagenRente
            // and a later one, gets the earliest branch's text. Products matching none get the
            // closing capital-formation sentence, so the result is never empty.
            if (_prod.IstZulagenRente())
            {
                return "Es ist eine private Altersvorsorge über eine Riesterrente zu empfehlen.";
            }
            else if (_prod.IstBasisRente())
            {
                return "Es ist eine private Altersvorsorge über eine Rüruprente zu empfehlen.";
            }
            else if (_prod.IstPrivateRente())
            {
                return "Es ist eine private Altersvorsorge, die in der Rentenphase steuerlich begünstigt ist, zu empfehlen.";
            }
            else if (hauptVersicherung is BT_ArbeitskraftAbsicherung)
            {
                // This branch tests the runtime type of the main insurance, unlike the
                // neighbouring checks, which ask the product itself.
                return "Es ist eine finanzielle Absicherung der Arbeitskraft erforderlich.";
            }
            else if (_prod.IstPflegeRente())
            {
                return "Es ist eine finanzielle Absicherung des Pflegefallrisikos erforderlich.";
            }
            else if (_prod.IstBieneMaja())
            {
                return "Es ist ein frühzeitiger Beginn einer Kindervorsorge zu empfehlen.";
            }
            else if (_prod.IstVWL())
            {
                return "Vermögenswirksame Leistungen sollten in ein Versicherungsprodukt eingezahlt werden.";
            }
            else if (_prod.IstBestattungsvorsorge())
            {
                return "Es ist eine finanzielle Absicherung der Bestattungskosten zu empfehlen.";
            }
            else if (_prod.IstNES())
            {
                return "Es ist eine finanzielle Absicherung von schweren Erkrankungen zu empfehlen.";
            }
            else if (_prod.IstRisikoLebensversicherung())
            {
                return "Es ist eine finanzielle Absicherung von Angehörigen und ggf. von Verbindlichkeiten zu empfehlen.";
            }
            return "Ein Kapitalaufbau über eine steuerbegünstigte Lebensversicherung bzw. die Absicherung von Angehörigen ist zu empfehlen.";
        }
        #endregion

        #region Baustein 0_1_300
        public string LiefereTextVariableBt001_300_Z7()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktvergleichGmbHundOffenButton);
        }

        #endregion

        #region Für Bwl Invest

        /// <summary>
        /// Text für Variable: BT_300_Z8
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z8()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktvergleichKonzeptundProdukt);
        }

        /// <summary>
        /// Text für Variable: BT_300_Z12
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z12(BT_Produkt _prod)
        {
            // The insured person of the main insurance is passed to HatUnfallBUZvsUR, and the text
            // appears only when that call reports true.
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.HatUnfallBUZvsUR(vp))
            {
                return "Zusätzliche Leistung bei unfallbedingter Berufsunfähigkeit ist gewünscht.";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z13
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z13(BT_Produkt _prod)
        {
            if (_prod.IstEinsteigerBU())
            {
                return "Es ist der BU-Einsteigertarif gewünscht.";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z14
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z14()
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.MindestensSofortige);
        }

        /// <summary>
        /// Text für Variable: BT_300_Z15
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z15(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Both tests are required: the product must be an SBU, and IstNblDUKlausel must report
            // true for its main insurance.
            if (_prod.IstSbu() && _prod.IstNblDUKlausel(hv))
            {
                return "als Comfort-Tarif mit Dienstunfähigkeitsklausel für Beamte";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z16
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z16(BT_Produkt _prod)
        {
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.IstRisikoLebensversicherung())
            {
                // Only a term life product with a disability rider or an accident disability cover
                // gives this text. Z17 applies the identical condition with a different sentence,
                // so for a given product both variables are filled or both are blank.
                if (_prod.hatBuz() || _prod.HatUnfallBUZvsUR(vp))
                {
                    return "Kapitalzahlung zur Absicherung der Hinterbliebenen gewünscht";
                }
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z17
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z17(BT_Produkt _prod)
        {
            var vp = _prod.GetVersichertePersonHV(PartnerListe);
            if (_prod.IstRisikoLebensversicherung())
            {
                if (_prod.hatBuz() || _prod.HatUnfallBUZvsUR(vp))
                {
                    return "Darlehensabsicherung gewünscht";
                }
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z18
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt005_300_Z18()
        {
            // Reads the accident add-on from TAA rather than from a product argument. Only its
            // existence decides the text; its content is not inspected.
            var hv = TAA.GetUnfallZusatzProdukt();
            if (hv != null)
            {
                return "Leistungen bei Invalidität durch Unfall sind gewünscht.";
            }
            return "";
        }

        #endregion

        #region Für Bwl Classic

        /// <summary>
        /// Text für Variable: BT_300_Z1
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z1(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Attribute ID 21 must be among the main insurance's product attributes, and an
            // immediate annuity is excluded even when it has that attribute.
            if (hv.Produktattribut.Contains((BT_ST_Produktattribut)21) && !hv.IstSofortbeginnendeRente())
            {
                return "Mit Beitragsrückgewähr bei Tod vor Rentenbeginn";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z3
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z3(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Checked first: a Vorteils or DAX pension always gets the contract-value sentence,
            // even when it starts immediately, and never reaches the premium-return test below.
            if (hv.IstVorteilsRente() || hv.IstDaxRente())
            {
                return "Im Todesfall vor Rentenbeginn: vorhandener Vertragswert, mindestens die eingezahlten Beiträge zur Hauptversicherung";
            }
            // Otherwise the premium-return sentence needs attribute 21 or a unit-linked Vorteils
            // pension, and the inner test excludes immediate annuities. For example, a deferred
            // conventional pension with attribute 21 gets the sentence, while an immediate one
            // gets empty.
            if ((hv.Produktattribut.Contains((BT_ST_Produktattribut)21)) || (hv.IstVorteilsRente() && hv.IstFondsgebunden()))
            {
                if (!hv.IstSofortbeginnendeRente())
                {
                    return "Beitragsrückgewähr im Todesfall vor Rentenbeginn";
                }
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z4
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z4(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            if (hv.IstComfortRente())
            {
                return "Garantierte Todesfallsumme bei Tod vor Rentenbeginn";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z5
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z5(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Matches either an immediate annuity with two-place ending 4, or any Vorteils pension
            // regardless of its ending or start.
            if ((hv.IstSofortbeginnendeRente() && TarifEndung(hv, _stellen: 2) == 4) || hv.IstVorteilsRente())
            {
                return "Verfügungsoption";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z6
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z6(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktEntgeltgrundSBVM);
        }

        /// <summary>
        /// Text für Variable: BT_300_Z7
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z7(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktvergleichIPandZErzielungRentabilität);
        }

        /// <summary>
        /// Text für Variable: BT_300_Z8 && Bt_011_300_Z2
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z8(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // One of the three tariff families is enough, but an immediate annuity is always
            // excluded. For example, a deferred InvestGarant gives the sentence, while an
            // immediate conventional pension does not.
            if (hv.IstKonventionell() || hv.IstInvestGarant() || hv.IstDaxRente())
            {
                if (!hv.IstSofortbeginnendeRente())
                {
                    return "Garantierte Kapitalauszahlung bzw. garantierte Mindestrente ist gewünscht.";
                }
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z9
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt003_300_Z9(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            if (hv.IstComfortRente())
            {
                return "Garantierte Mindest-Todesfallsumme zur Absicherung Hinterbliebener ist gewünscht.";
            }
            return "";
        }

        #endregion Für Bwl Classic

        #region Für Bwl One

        /// <summary>
        /// Text für Variable: BT_300_Z2
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt004_300_Z2(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Same condition as Bt000_300_Z35 (ending 6, conventional, not a pension tariff), but
            // with the savings-target sentence.
            if (TarifEndung(hv, _stellen: 2) == 6 && hv.IstKonventionell() && !hv.IstRententarif())
            {
                return "mit Sparzielabsicherung zum festen Auszahlungstermin";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z4
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt004_300_Z4(BT_Produkt _prod)
        {
            var hv = _prod.GetHauptVersicherung();
            // Ending 2 or 12 gives the text. TarifEndung is computed separately for each
            // comparison, with the same arguments.
            if (TarifEndung(hv, _stellen: 2) == 2 || TarifEndung(hv, _stellen: 2) == 12)
            {
                return "mit fallender Todesfallleistung";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: BT_300_Z9
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt004_300_Z9(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktvergleichOneKonzeptundProdukt);
        }

        /// <summary>
        /// Text für Variable: BT_300_Z10
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt004_300_Z10(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktvergleichOnePruefChance);
        }

        /// <summary>
        /// Text für Variable: BT_300_Z11
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt004_300_Z11(BT_Produkt _prod)
        {
            return LiefereGrundProPerID(BT_ST_GrundPro.ProduktvergleichOneBastandteilsüberschuss);
        }

        #endregion Für Bwl One

        #region Für Bdu

        /// <summary>
        /// Text für die Variable BT_006_300_Z2
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z2(BT_Produkt _prod)
        {
            return "";
        }

        /// <summary>
        /// Text für die Variable: BT_006_300_Z3
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z3(BT_Produkt _prod)
        {
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_006_300_Z4
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z4(BT_Produkt _prod)
        {
            // The care cover comes from GetPflegeAbsicherungHV. Without one, the percentage stays
            // 0 and the variable is blank.
            var hv = _prod.GetPflegeAbsicherungHV();

            decimal deklPflegerenteStufe2;
            deklPflegerenteStufe2 = 0;
            if (hv != null)
            {
                // Every entry is scanned without a break, so if several Stufe 2 entries have a
                // value in unit Prozent_10, the last one wins. Entries with another unit or no
                // value are ignored.
                foreach (var versSummeOderLeistung in hv.VersicherungssummeOderLeistung)
                {
                    if (versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2)
                    {
                        if (versSummeOderLeistung.Wert != null && versSummeOderLeistung.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                            deklPflegerenteStufe2 = (decimal)versSummeOderLeistung.Wert;
                    }
                }
            }
            // Only a positive percentage produces text. The decimal is concatenated via its
            // ToString, which uses the current culture and keeps the stored scale. For example, a
            // value of 50 yields "in Höhe von 50 % der vereinbaren Rente".
            if (deklPflegerenteStufe2 > 0)
            {
                return "Es ist eine Absicherung bei Pflegestufe II in Höhe von " + deklPflegerenteStufe2 + " % der vereinbaren Rente gewünscht.";
            }
            return "";
        }

        /// <summary>
        /// Text für Variable: Bt_006_300_Z5
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z5(BT_Produkt _prod)
        {
            var hv = _prod.GetPflegeAbsicherungHV();

            decimal deklPflegerenteStufe1;
            deklPflegerenteStufe1 = 0m;
            if (hv != null)
            {
                // Same scan as Z4, but for the Stufe 1 kind, with the same last-one-wins and unit
                // rules.
                foreach (var versSummeOderLeistung in hv.VersicherungssummeOderLeistung)
                {
                    if (versSummeOderLeistung.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1)
                    {
                        if (versSummeOderLeistung.Wert != null && versSummeOderLeistung.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                            deklPflegerenteStufe1 = (decimal)versSummeOderLeistung.Wert;
                    }
                }
            }
            // As in Z4, zero or a negative value leaves the variable blank, and the number is
            // inserted in its default string form.
            if (deklPflegerenteStufe1 > 0)
            {
                return "Es ist eine Absicherung bei Pflegestufe I in Höhe von " + deklPflegerenteStufe1 + " % der vereinbaren Rente gewünscht.";
            }

            return "";
        }

        /// <summary>
        /// Text für die Variable: BT_006_300_Z6
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z6()
        {
            var LaufMonateZahlAngepasstText = "";
            // Tries reason IDs 66, 67 and 68 in that order, each only when all earlier texts were
            // blank. The first non-blank text is returned; otherwise the last lookup's value is
            // returned.
            LaufMonateZahlAngepasstText = LiefereGrundProPerID((BT_ST_GrundPro)66);
            if (string.IsNullOrWhiteSpace(LaufMonateZahlAngepasstText))
            {
                LaufMonateZahlAngepasstText = LiefereGrundProPerID((BT_ST_GrundPro)67);
            }
            if (string.IsNullOrWhiteSpace(LaufMonateZahlAngepasstText))
            {
                LaufMonateZahlAngepasstText = LiefereGrundProPerID((BT_ST_GrundPro)68);
            }
            return LaufMonateZahlAngepasstText;
        }

        /// <summary>
        /// Text für Variable: BT_006_300_Z7
        /// </summary>
        /// <returns></returns>
        public string LiefereTextVariableBt006_300_Z7(BT_Produkt _prod)
        {
            // Only the IstTTarif result decides; the returned sentence is constant.
            if (_prod.IstTTarif())
            {
                return "Es ist eine Todesfallleistung in Form einer Beitragsrückgewähr gewünscht.";
            }
            return "";
        }

        #endregion Für Bdu
    }
}
