/*
 * Fills the fixed-width host record BT_Grunddaten from application data that the instance holds,
 * namely antrag, produkt, hauptversicherung, versicherungsnehmer and vermittler. One long method
 * sets each field in sequence, mostly as short string codes picked by the first matching condition
 * in if/else chains and switch tables. A running counter, versicherungsperson, is passed by ref to
 * setArtdesGeschaeftes, so the order of those calls decides which slot each business-type code
 * gets. Some fields are written twice, and the later write wins: Identifikation,
 * Beratungsprotokoll and Versicherungssumme. Numeric values are turned into fixed-length text
 * through setPrefix with a width and a fill character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        /// <summary>
        /// Writes onto the passed grunddaten and returns nothing. Fields whose conditions do not
        /// match are left as they were, so the caller sees whatever the object already held.
        /// </summary>
        public void fuellenGrunddaten(BT_Grunddaten grunddaten)
        {
            grunddaten.Posteingangsnummer = antrag.VorgangsnummerVU;
            // Without a contract number, Versicherungsscheinnummer is not touched at all.
            if (antrag.Vertragsnummer != null)
                grunddaten.Versicherungsscheinnummer = antrag.Vertragsnummer.Versicherungsscheinnummer;
            // Every record gets the same constant work key.
            grunddaten.Arbeitsschluessel = "100";

            // The nullable date is cast only after the null test, giving six digits in day, month,
            // two-digit-year order.
            if (antrag.Antragsdatum_DateTime != null)
                grunddaten.Annahmedatum = ((DateTime) antrag.Antragsdatum_DateTime).ToString("ddMMyy");

            // Collects the insured persons for the BUZ flag and civil-service checks below. Index
            // 0 is the main insured person when one exists; otherwise it is the co-insured person.
            var versichertePersonen = new List<BT_Person>();

            // First match wins: a contribution depot beats any payment type. SEPA debit, or no
            // payment type on a funeral-cost insurance, comes next, because && binds tighter than
            // ||. Then plain debit without VWL and without single payment, then cash or transfer,
            // collection on a Zulagenrente, or debit with single payment. VWL comes after that,
            // and everything else falls to the default.
            if (produkt.HatBeitragsdepot())
                grunddaten.Zahlweg = "0418";
            else if (antrag.Zahlungsart == BT_ST_Zahlungsart.SEPALastschrift || antrag.Zahlungsart == null &&
                     hauptversicherung.IstSterbegeld())
            {
                // Inside the SEPA branch, only the employee-tariff variant gets a separate code.
                if (hauptversicherung.Variante == BT_EnumVarianteErweitert.Mitarbeitertarif_M)
                    grunddaten.Zahlweg = "0337";
                else
                    grunddaten.Zahlweg = "0333";
            }
            else if (antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1 && !hauptversicherung.IstVWL() &&
                     !antrag.HoleZahlweisen().Contains(BT_ST_Zahlungsweise.Einmalig_6))
                grunddaten.Zahlweg = "0444";
            else if (
                antrag.Zahlungsart == BT_ST_Zahlungsart.BarUeberweisung ||
                (hauptversicherung.IstZulagenRente() && antrag.Zahlungsart == BT_ST_Zahlungsart.Inkasso) ||
                antrag.Zahlungsart == BT_ST_Zahlungsart.Lastschrift_1 && antrag.HoleZahlweisen().Contains(BT_ST_Zahlungsweise.Einmalig_6))
                grunddaten.Zahlweg = "0411";
            else if (hauptversicherung.IstVWL())
                grunddaten.Zahlweg = "0511";
            else
                grunddaten.Zahlweg = "0417";

            grunddaten.Bestandsart = produkt.IstPensionskasse() ? "26" : "02";

            // The product checks are ordered, so a product that is both Pensionskasse and
            // Pensionsfonds gets the Pensionskasse code.
            if (produkt.IstPensionskasse())
                grunddaten.Konzerges = "20";
            else if (produkt.IstPensionsfonds())
                grunddaten.Konzerges = "10";
            else if (produkt.IstNbl())
                grunddaten.Konzerges = "11";
            else
                grunddaten.Konzerges = "01";

            // The `as` cast yields a null entry when the partner is not a BT_Person, so list
            // elements can be null. The index-0 uses below test for that.
            if (hauptversicherung.VersichertePerson != null)
                versichertePersonen.Add(antrag.GetPartner(hauptversicherung.VersichertePerson) as BT_Person);

            if (hauptversicherung.MitversichertePerson != null)
                versichertePersonen.Add(antrag.GetPartner(hauptversicherung.MitversichertePerson) as BT_Person);

            // Next free business-type slot, starting at 1. Each setArtdesGeschaeftes call gets it
            // by ref, so every later call sees any change made by an earlier one. Reordering the
            // calls below changes which slot receives which code.
            var versicherungsperson = 1;

            // Only the first dynamic entry is used, and a product-level one takes precedence over
            // the main insurance's.
            var dynamik = produkt.Dynamik.FirstOrDefault() ??
                          hauptversicherung.Dynamik.FirstOrDefault();
            if (dynamik != null)
            {
                // Slot 1 is filled only for these three dynamic kinds. For the
                // contribution-ceiling kind, the code depends on whether the product is IBA, IBU
                // or SBU. Any other kind leaves ArtDesGeschaeftes1 as it was.
                if (dynamik.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01)
                    grunddaten.ArtDesGeschaeftes1 = "36";
                else if (dynamik.ArtID == BT_EnumDynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_04)
                    grunddaten.ArtDesGeschaeftes1 =
                        produkt.IstIba() || produkt.IstIbu() || produkt.IstSbu() ? "36" : "35";
                else if (dynamik.ArtID == BT_EnumDynamikErweitert.BBGDynamik_50)
                    grunddaten.ArtDesGeschaeftes1 = "36";

                // The counter moves past slot 1 only when slot 1 holds text. For example,
                // progressive dynamic sets "36" and the counter becomes 2. A value already present
                // on grunddaten also counts.
                if (!string.IsNullOrEmpty(grunddaten.ArtDesGeschaeftes1))
                    versicherungsperson++;

                // This set differs from the one above: it includes MitDynamikOhneBerechnung_51,
                // which does not fill slot 1 but can still trigger the disability or care code.
                if (dynamik.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01 ||
                    dynamik.ArtID == BT_EnumDynamikBasis.GemaessAnpassungDerBeitragsbemessungsgrenze_04 ||
                     dynamik.ArtID == BT_EnumDynamikErweitert.MitDynamikOhneBerechnung_51)
                {
                    if (!hauptversicherung.IstNES())
                    {
                        // The code chosen depends on whether the main insurance is a Zulagenrente.
                        // NES main insurances are excluded by the enclosing test.
                        if (produkt.HatBU() || produkt.hatBuz() || produkt.IstPflegeRente())
                            setArtdesGeschaeftes(ref versicherungsperson, hauptversicherung.IstZulagenRente() ? "59" : "63", grunddaten);
                    }
                }
            }

            // Without braces, each else binds to the inner if. So all three codes apply only to
            // direct insurances, picked by the type of financing.
            if (produkt.IstDirektversicherung())
                if (produkt.IstArbeitgeberfinanzierteBav())
                    setArtdesGeschaeftes(ref versicherungsperson, "26", grunddaten);
                else if (produkt.IstMischfinanzierteBav())
                    setArtdesGeschaeftes(ref versicherungsperson, "27", grunddaten);
                else
                    setArtdesGeschaeftes(ref versicherungsperson, "30", grunddaten);

            // This list is reused for the premium-BUZ check in the 28er branch.
            var ZusatzVersicherung = produkt.GetZusatzVersicherungen();
            // A single supplementary insurance whose surplus goes into a bonus pension is enough
            // to add the code.
            if (ZusatzVersicherung.Any(
                    zvs => zvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10))
                setArtdesGeschaeftes(ref versicherungsperson, "49", grunddaten);

            // The two halves differ only in the IstNbl test, so together they hold whenever the
            // first insured person exists and is a civil servant or in public service.
            if (!produkt.IstNbl() &&
                versichertePersonen[0] != null &&
                (versichertePersonen[0].IstBeamter() ||
                 versichertePersonen[0].IstOeffentlicherDienst()) ||
                produkt.IstNbl() &&
                versichertePersonen[0] != null &&
                (versichertePersonen[0].IstBeamter() ||
                 versichertePersonen[0].IstOeffentlicherDienst()))
                setArtdesGeschaeftes(ref versicherungsperson, "89", grunddaten);

            // Applies only to mixed-financed Pensionskasse products.
            if (produkt.IstPensionskasse() && produkt.IstMischfinanzierteBav())
                setArtdesGeschaeftes(ref versicherungsperson, "70", grunddaten);

            // Needs a fund-linked main insurance with AAA management. The code is then added
            // unless the position-0 tariff contains "11" and the insurance is an FLV.
            if (hauptversicherung.IstFondsgebunden() && hauptversicherung.IstAaaManagement())
                if (!getTarif(hauptversicherung.Bezeichnung, 0).Contains("11") || !hauptversicherung.IstFLV())
                    setArtdesGeschaeftes(ref versicherungsperson, "21", grunddaten);

            // The conversion-tariff variant is read from the product, not from the main insurance.
            if (produkt.Variante == BT_EnumVarianteErweitert.Umwandlungstarif_U)
                setArtdesGeschaeftes(ref versicherungsperson, "03", grunddaten);

            if (hauptversicherung.IstLifeCycleModell())
                setArtdesGeschaeftes(ref versicherungsperson, "76", grunddaten);

            if (hauptversicherung.IstSterbegeld()) setArtdesGeschaeftes(ref versicherungsperson, "06", grunddaten);

            // As above, the else branches bind to the inner if, so one of the three codes is added
            // for every Pensionskasse product.
            if (produkt.IstPensionskasse())
                if (produkt.IstArbeitgeberfinanzierteBav())
                    setArtdesGeschaeftes(ref versicherungsperson, "68", grunddaten);
                else if (produkt.IstEntgeltumwandlungBav())
                    setArtdesGeschaeftes(ref versicherungsperson, "67", grunddaten);
                else
                    setArtdesGeschaeftes(ref versicherungsperson, "69", grunddaten);
            
            // Start is written as month plus two-digit year only.
            if (hauptversicherung.Beginn_DateTime != null )
                grunddaten.Beginn = ((DateTime) hauptversicherung.Beginn_DateTime).ToString("MMyy");

            // The 26er and 27er results are computed once for the BUZ block. The
            // Zusatzversicherung97 line below calls both tests again.
            var Ist26ErTarif = Ist26erTarif(hauptversicherung.Bezeichnung);
            var Ist27ErTarif = Ist27erTarif(hauptversicherung.Bezeichnung);

            // Within this block, each pair of codes has the first for a 26er tariff and the second
            // for a 27er. The EUZ case exists only for 26er, so a 27er with EUZ falls through to
            // the default.
            if (Ist26ErTarif || Ist27ErTarif)
            {
                // Worked cases: Zulagenrente 26er gives "32", Zulagenrente 27er gives "37", other
                // 26er gives "31", other 27er gives "36".
                if (produkt.HatBuzC())
                    grunddaten.KennzeichenBUZ = hauptversicherung.IstZulagenRente()
                        ? Ist26ErTarif ? "32" : "37"
                        : Ist26ErTarif
                            ? "31"
                            : "36";
                else if (produkt.HatSchuelerBU(versichertePersonen))
                    grunddaten.KennzeichenBUZ = Ist26ErTarif ? "33" : "38";
                else if (produkt.HatBaz())
                    grunddaten.KennzeichenBUZ = Ist26ErTarif ? "34" : "39";
                else if (produkt.HatEuz() & Ist26ErTarif)
                    grunddaten.KennzeichenBUZ = "29";
                else
                    grunddaten.KennzeichenBUZ = Ist26ErTarif ? "30" : "35";
            }
            else if (Ist28erTarif(hauptversicherung.Bezeichnung))
            {
                // Non-main work-capacity elements. The query is deferred, so each Any below
                // enumerates it again.
                var abs = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(ep => ep.IstHauptversicherung == false);
                // BAZ is tested before BUZ-C, so a product with both gets the BAZ code.
                if (abs.Any(buz => buz.IstBaz()))
                    grunddaten.KennzeichenBUZ = "44";
                else if (produkt.HatBuzC())
                {
                    // Zulagenrente is checked before basic pension, which is checked before the
                    // unisex BUZ-C element.
                    if (produkt.HatZulagenRenteBuzC()) grunddaten.KennzeichenBUZ = "49";
                    else if (produkt.HatBasisRenteBuzC()) grunddaten.KennzeichenBUZ = "46";
                    else if (abs.Any(buz => buz.IstBuzCBisex())) grunddaten.KennzeichenBUZ = "48";
                    else grunddaten.KennzeichenBUZ = "41";
                }
                else if (ZusatzVersicherung.Any(zus => zus.IstPremiumBUZ()))
                    grunddaten.KennzeichenBUZ = "42";
                else if (produkt.hatBuz())
                {
                    // The basic-pension BUZ is checked first, then unisex BUZ, then a pupil or
                    // student.
                    if (produkt.HatBasisRenteBuz())
                        grunddaten.KennzeichenBUZ = "45";
                    else if (abs.Any(buz => buz.IstBuzBisex()))
                        grunddaten.KennzeichenBUZ = "47";
                    else if (hauptversicherung.IstSchuelerOderStudentBU(versicherteperson))
                        grunddaten.KennzeichenBUZ = "43";
                    else grunddaten.KennzeichenBUZ = "40";
                }
                else grunddaten.KennzeichenBUZ = "40";
            }
            else if (Ist29erTarif(hauptversicherung.Bezeichnung))
            {
                var abs = produkt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                    .Where(ep => ep.IstHauptversicherung == false);
                // Basic-pension BUZ-C takes precedence. After that, the pupil/student code needs
                // BUZ and at least one insured person with that occupation.
                if (produkt.HatBasisRenteBuzC())
                    grunddaten.KennzeichenBUZ = "52";
                else if (produkt.HatBuz() && versichertePersonen.Any(vp => vp.IstBerufSchuelerStudentSchuelerBu()))
                    grunddaten.KennzeichenBUZ = "51";
                else
                    grunddaten.KennzeichenBUZ = "50";
            }

            // "N" only when all three free-text sources are empty: the agreements text, the
            // flagged agreement (flag not true, or its text empty), and Freitext. For example, the
            // flag true with an empty text, and the others empty, still gives "N".
            if (string.IsNullOrEmpty(antrag.BesondereVereinbarungen) &&
                (antrag.BesondereVereinbarung != true ||
                 string.IsNullOrEmpty(antrag.BesondereVereinbarungText)) &&
                string.IsNullOrEmpty(antrag.Freitext))
                grunddaten.BesondereVereinbarung = "N";
            else
                grunddaten.BesondereVereinbarung = "J";

            // "N" only when the first Antragspruefung has ScanAntrag true. A missing record, or
            // ScanAntrag false or null, gives "J".
            if (antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() != null)
                if (antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault()
                        .ScanAntrag == true)
                    grunddaten.Unterschriften = "N";
                else
                    grunddaten.Unterschriften = "J";
            else grunddaten.Unterschriften = "J";

            // The amount reported depends on the kind of main insurance: contribution sum for FRV,
            // FLV and DAX pension, insured sum for Comfort and the default, monthly guaranteed
            // pension for conventional, disability and care pensions.
            if (hauptversicherung.IstFRV() || hauptversicherung.IstFLV() || hauptversicherung.IstDaxRente())
                grunddaten.Versicherungssumme =
                    hauptversicherung.GetVersicherungssummeOderLeistungWert(
                        BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme).ToString();
            else if (hauptversicherung.IstComfortRente())
                grunddaten.Versicherungssumme =
                    hauptversicherung.GetVersicherungssummeOderLeistungWert(
                        BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).ToString();
            else if (hauptversicherung.IstKonventionelleRente() ||
                     hauptversicherung.IstBerufsunfaehigkeit() ||
                     hauptversicherung.IstPflegeRente())
            {
                // The guaranteed pension is requested per monthly payment.
                var teil = hauptversicherung
                    .GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        BT_ST_Zahlungsweise.Monatlich_8).ToString();
                // The care level 3 fallback runs only when the formatted amount is exactly the
                // text "0" and the main insurance is a care pension.
                if (teil == "0" && hauptversicherung.IstPflegeRente())
                    teil = hauptversicherung
                        .GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3,
                            BT_ST_Zahlungsweise.Monatlich_8).ToString();
                grunddaten.Versicherungssumme = teil;
            }
            else
                grunddaten.Versicherungssumme =
                    hauptversicherung.GetVersicherungssummeOderLeistungWert(
                        BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).ToString();

            // Every branch above yields unformatted text. This normalises it into the
            // seven-character field with "0" as fill, after removeKommavonDezimal.
            grunddaten.Versicherungssumme = setPrefix(removeKommavonDezimal(grunddaten.Versicherungssumme), 7, "0");

            // Position-1 tariff. Its fourth character (index 3) and its characters 3–4 choose the
            // level tables below. The first branch also requires exactly four characters.
            var Tarif = getTarif(hauptversicherung.Bezeichnung, 1);

            // The depot number is copied only when the portfolio extension is a
            // BT_FondsPortfolioErweiterung and has a number.
            var Fondsportfolio = hauptversicherung.GetInvestmentanlagePortfolio();

            if (Fondsportfolio != null)
            {
                var fpp = Fondsportfolio.Erweiterung as BT_FondsPortfolioErweiterung;
                if (fpp != null)
                    if (fpp.Depotnummer != null)
                        grunddaten.Fondmixnummer = setPrefix(fpp.Depotnummer.ToString(), 6, "0");
            }

            // First matching branch wins: N tariffs, then NR or NFR-with-9, then NCR, then
            // fund-linked, then NES. NES simply pads Tarifstufe to three characters. In every
            // table, a Tarifstufe not listed leaves Stufe and MindestTodSumme untouched.
            if (istN(hauptversicherung, produkt) && Tarif != null && Tarif.Length == 4)
            {
                if (Tarif[3] == '8')
                {
                    // Example: Tarifstufe 175 or 190 with fourth character '8' both give Stufe
                    // "3".
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 10:
                            grunddaten.Stufe = "1";
                            break;
                        case 60:
                            grunddaten.Stufe = "5";
                            break;
                        case 100:
                            grunddaten.Stufe = "2";
                            break;
                        case 175:
                        case 190:
                            grunddaten.Stufe = "3";
                            break;
                        case 250:
                            grunddaten.Stufe = "4";
                            break;
                    }
                }
                else if (Tarif[3] == '9')
                {
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 20:
                            grunddaten.Stufe = "1";
                            break;
                        case 40:
                            grunddaten.Stufe = "2";
                            break;
                        case 60:
                            grunddaten.Stufe = "3";
                            break;
                        case 80:
                            grunddaten.Stufe = "4";
                            break;
                        case 120:
                            grunddaten.Stufe = "6";
                            break;
                        case 140:
                            grunddaten.Stufe = "7";
                            break;
                        case 160:
                            grunddaten.Stufe = "8";
                            break;
                    }
                }
                else if (Tarif[3] == '2')
                {
                    // Levels 0 to 9 are copied as their own digit.
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 0:
                            grunddaten.Stufe = "0";
                            break;
                        case 1:
                            grunddaten.Stufe = "1";
                            break;
                        case 2:
                            grunddaten.Stufe = "2";
                            break;
                        case 3:
                            grunddaten.Stufe = "3";
                            break;
                        case 4:
                            grunddaten.Stufe = "4";
                            break;
                        case 5:
                            grunddaten.Stufe = "5";
                            break;
                        case 6:
                            grunddaten.Stufe = "6";
                            break;
                        case 7:
                            grunddaten.Stufe = "7";
                            break;
                        case 8:
                            grunddaten.Stufe = "8";
                            break;
                        case 9:
                            grunddaten.Stufe = "9";
                            break;
                    }
                }
                else if (Tarif.CompareTo("2705") == 0 || Tarif.CompareTo("2805") == 0)
                {
                    // Compared as whole strings. Tarifstufe 50 to 100 in steps of 10 maps to Stufe
                    // 1 to 6.
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 50:
                            grunddaten.Stufe = "1";
                            break;
                        case 60:
                            grunddaten.Stufe = "2";
                            break;
                        case 70:
                            grunddaten.Stufe = "3";
                            break;
                        case 80:
                            grunddaten.Stufe = "4";
                            break;
                        case 90:
                            grunddaten.Stufe = "5";
                            break;
                        case 100:
                            grunddaten.Stufe = "6";
                            break;
                    }
                }
                else
                {
                    // For the remaining N tariffs, Tarifstufe becomes a three-digit minimum death
                    // sum, for example 25 becomes "025". Only for 10 and 60 is Stufe also set, and
                    // only when IstNFCR16 holds.
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 5:
                            grunddaten.MindestTodSumme = "005";
                            break;
                        case 10:
                            if (IstNFCR16())
                                grunddaten.Stufe = "1";
                            grunddaten.MindestTodSumme = "010";
                            break;
                        case 25:
                            grunddaten.MindestTodSumme = "025";
                            break;
                        case 50:
                            grunddaten.MindestTodSumme = "050";
                            break;
                        case 60:
                            if (IstNFCR16())
                                grunddaten.Stufe = "2";
                            grunddaten.MindestTodSumme = "060";
                            break;
                        case 100:
                            grunddaten.MindestTodSumme = "100";
                            break;
                        case 150:
                            grunddaten.MindestTodSumme = "150";
                            break;
                    }
                }
            }
            else if (Tarif != null && (hauptversicherung.IstNR() ||
                                       hauptversicherung.IstNFR() && Tarif[3] == '9'))
            {
                // For example, a tariff whose characters 3–4 are "11" qualifies through the
                // Substring test even when its fourth character is not '5' or '6'.
                if (Tarif[3] == '5' || Tarif[3] == '6' ||
                    hauptversicherung.IstNFR() && Tarif[3] == '9' ||
                    Tarif.Substring(2, 2).CompareTo("11") == 0)
                {
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 50:
                            grunddaten.Stufe = "1";
                            break;
                        case 60:
                            grunddaten.Stufe = "2";
                            break;
                        case 70:
                            grunddaten.Stufe = "3";
                            break;
                        case 80:
                            grunddaten.Stufe = "4";
                            break;
                        case 100:
                            grunddaten.Stufe = "5";
                            break;
                    }
                }
            }
            else if (Tarif != null && hauptversicherung.IstNCR())
            {
                // Same fourth-character tables as for N tariffs, but the '8' table has no 175 or
                // 250 entries and the '9' table adds 100.
                if (Tarif[3] == '8')
                {
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 10:
                            grunddaten.Stufe = "1";
                            break;
                        case 60:
                            grunddaten.Stufe = "5";
                            break;
                        case 100:
                            grunddaten.Stufe = "2";
                            break;
                        case 190:
                            grunddaten.Stufe = "3";
                            break;
                    }
                }
                else if (Tarif[3] == '9')
                {
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 20:
                            grunddaten.Stufe = "1";
                            break;
                        case 40:
                            grunddaten.Stufe = "2";
                            break;
                        case 60:
                            grunddaten.Stufe = "3";
                            break;
                        case 80:
                            grunddaten.Stufe = "4";
                            break;
                        case 100:
                            grunddaten.Stufe = "5";
                            break;
                        case 120:
                            grunddaten.Stufe = "6";
                            break;
                        case 140:
                            grunddaten.Stufe = "7";
                            break;
                        case 160:
                            grunddaten.Stufe = "8";
                            break;
                    }
                }
            }
            else if (hauptversicherung.IstFondsgebunden())
            {
                // Single-premium NFR with "01" as characters 3–4 uses levels 0–4. Every other
                // fund-linked case uses the minimum death sum table.
                if (hauptversicherung.IstNFR() && Tarif.Substring(2, 2) == "01" &&
                    hauptversicherung.IstEinmalbeitrag())
                {
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 0:
                            grunddaten.Stufe = "0";
                            break;
                        case 1:
                            grunddaten.Stufe = "1";
                            break;
                        case 2:
                            grunddaten.Stufe = "2";
                            break;
                        case 3:
                            grunddaten.Stufe = "3";
                            break;
                        case 4:
                            grunddaten.Stufe = "4";
                            break;
                    }
                }
                else
                {
                    switch (hauptversicherung.Tarifstufe)
                    {
                        case 5:
                            grunddaten.MindestTodSumme = "005";
                            break;
                        case 10:
                            if (IstNFCR16())
                                grunddaten.Stufe = "1";
                            grunddaten.MindestTodSumme = "010";
                            break;
                        case 25:
                            grunddaten.MindestTodSumme = "025";
                            break;
                        case 50:
                            grunddaten.MindestTodSumme = "050";
                            break;
                        case 60:
                            if (IstNFCR16())
                                grunddaten.Stufe = "2";
                            grunddaten.MindestTodSumme = "060";
                            break;
                        case 100:
                            grunddaten.MindestTodSumme = "100";
                            break;
                        case 150:
                            grunddaten.MindestTodSumme = "150";
                            break;
                    }
                }
            }
            else if (hauptversicherung.IstNES() && hauptversicherung.Tarifstufe != null)
                grunddaten.MindestTodSumme = setPrefix(hauptversicherung.Tarifstufe.ToString(), 3, "0");

            // The tariff key is copied without formatting.
            grunddaten.TarifKennzeichen = hauptversicherung.TKZ;

            // Tariffs with a call-off period (other than NFV) fill the two-character Abrufphase2.
            // All others fill the one-character Abrufphase code.
            if (produkt.IstTarifMitAbrufzeitraum() && !hauptversicherung.IstNFV())
            {
                int? abrufphase = null;
                // The explicit casts bind the call to the member declared on BT_Rente or
                // BT_KapitalbildendeVersicherung. This matters if those types declare their own
                // GetAbrufphaseJahre instead of overriding it.
                if (hauptversicherung is BT_Rente)
                    abrufphase = ((BT_Rente)hauptversicherung).GetAbrufphaseJahre();
                else if (hauptversicherung is BT_KapitalbildendeVersicherung)
                    abrufphase = ((BT_KapitalbildendeVersicherung)hauptversicherung).GetAbrufphaseJahre();
                else abrufphase = hauptversicherung.GetAbrufphaseJahre();

                // Null and zero are treated alike and produce two spaces. Other values are filled
                // to two characters with "0".
                if (abrufphase != null && abrufphase != 0)
                    grunddaten.Abrufphase2 = setPrefix(abrufphase.ToString(), 2, "0");
                else grunddaten.Abrufphase2 = "  ";
            }
            else
                switch (hauptversicherung.GetAbrufphaseJahre())
                {
                    // Only 5, 10, 15 and 20 years map to "1"–"4". Other durations leave Abrufphase
                    // unchanged.
                    case 5:
                        grunddaten.Abrufphase = "1";
                        break;
                    case 10:
                        grunddaten.Abrufphase = "2";
                        break;
                    case 15:
                        grunddaten.Abrufphase = "3";
                        break;
                    case 20:
                        grunddaten.Abrufphase = "4";
                        break;
                }

            // Starts at "N". The first partner for which BpJn holds sets "J", and the loop stops
            // there.
            grunddaten.BP = "N";
            foreach (BT_Partner partner in antrag.Partner)
                if (produkt.BpJn(partner as BT_Person))
                {
                    grunddaten.BP = "J";
                    break;
                }

            // Set from whether an L300 document was requested. When the policyholder is a
            // BT_Person, the next statement replaces this value, so the document check only
            // remains for other policyholders.
            grunddaten.Identifikation =
                antrag.Dokumentanforderung.Where(
                    doc =>
                        doc.DokumentID.Contains(BT_AnlagenZumAntragInfo.L300.DruckstueckNummer.ToString())).Any()
                    ? "J"
                    : "N";

            var person = versicherungsnehmer as BT_Person;

            // "J" needs at least one ID document with number, type, issuing authority and expiry
            // date all filled. The Count test is already implied by Any.
            if (person != null)
                grunddaten.Identifikation =
                    person.Ausweis.Count > 0 &&
                    person.Ausweis.Any(
                        aus => !string.IsNullOrEmpty(aus.Ausweisnummer) &&
                               aus.Ausweistyp != null &&
                               !string.IsNullOrEmpty(aus.AusstellendeBehoerde) &&
                               aus.GueltigBis_DateTime != null)
                        ? "J"
                        : "N";

            // "J" when the demography overhang page is among the requested documents, or when a
            // Zulagenrente's subsidy data asks for a standing application.
            if (antrag.Dokumentanforderung.Where(
                    doc =>
                        doc.DokumentID.Contains(BT_Enumerationen.SeitenID.DauerantragUeberhangDemographieprogramm.ToString())).Any() ||
                (hauptversicherung is BT_ZulagenRente && ((BT_ZulagenRente) hauptversicherung).ZulagenDaten != null &&
                 ((BT_ZulagenRente) hauptversicherung).ZulagenDaten.DauerantragGewuenscht == true))
                grunddaten.Dauerantrag = "J";
            else grunddaten.Dauerantrag = "N";


            var vermittlerErweiterung = vermittler.Erweiterung as BT_VermittlerErweiterung;

            if (vermittlerErweiterung != null)
            {
                var daten = vermittlerErweiterung.Niederlassungsdaten;
                if (daten != null)
                {
                    // The first nine characters are split 3/2/4, so "123456789" gives "123", "45"
                    // and "6789". Shorter strings and NV main insurances skip the split entirely.
                    if (!string.IsNullOrEmpty(daten.Inkasso) && daten.Inkasso.Length >= 9 &&
                        !hauptversicherung.IstNV())
                    {
                        grunddaten.Inkassostelle_FD = daten.Inkasso.Substring(0, 3);
                        grunddaten.Inkassostelle_BD = daten.Inkasso.Substring(3, 2);
                        grunddaten.Inkassostelle_AGT = daten.Inkasso.Substring(5, 4);
                    }

                    // Same split for the support office, without the NV exclusion.
                    if (!string.IsNullOrEmpty(daten.Betreuung) && daten.Betreuung.Length >= 9)
                    {
                        grunddaten.Betreuungsstelle_FD = daten.Betreuung.Substring(0, 3);
                        grunddaten.Betreuungsstelle_BD = daten.Betreuung.Substring(3, 2);
                        grunddaten.Betreuungsstelle_AGT = daten.Betreuung.Substring(5, 4);
                    }
                }
            }

            // First match wins. If none matches, Tarifart keeps its previous value.
            if (hauptversicherung.IstKapitalisierungstarif())
                grunddaten.Tarifart = "K";
            else if (hauptversicherung.HatGebrochenesVersJahr())
                grunddaten.Tarifart = "G";
            else if (antrag.Zahlungsart == BT_ST_Zahlungsart.Inkasso &&
                     !hauptversicherung.IstZulagenRente() && !hauptversicherung.IstVWL())
                grunddaten.Tarifart = "W";

            grunddaten.Zusatzversicherung97 = Ist26erTarif(hauptversicherung.Bezeichnung) ? "I" :
                Ist27erTarif(hauptversicherung.Bezeichnung) ? "K" : "L";

            // Default from the consultation flag. bAV products may replace it below.
            grunddaten.Beratungsprotokoll = antrag.BeratungsbogenJN == true ? "J" : "N";

            // The bAV override runs only when a consultation form exists.
            if (produkt.IstBav() && antrag.BeratungsbogenJN == true)
            {
                var bav = new BT_BavBasis(antrag);
                // The employer consultation is needed by both the employer-financed and the
                // mixed-financed branches.
                var ba = bav.GetBeratungArbeitgeber(false);

                // For employer-financed bAV: an existing consultation gives "I", a waiver gives
                // "V", and neither keeps "J".
                if (produkt.IstArbeitgeberfinanzierteBav() && ba != null)
                {
                    if (ba.Vorhanden == true)
                    {
                            grunddaten.Beratungsprotokoll = "I";
                    }
                    else if (ba.Beratungsverzicht == true)
                    {
                            grunddaten.Beratungsprotokoll = "V";
                    }
                }
                else if (produkt.IstMischfinanzierteBav() && ba != null)
                {
                    // For mixed financing, a waiver by either the employer or the other
                    // consultation gives "V". This needs both records present.
                    var br = bav.GetBeratung();
                    if (br != null && (ba.Beratungsverzicht == true ||
                                   br.Beratungsverzicht == true))
                    {
                             grunddaten.Beratungsprotokoll = "V";
                    }
                }
            }

            grunddaten.KennzeichenPRZ = " ";
            grunddaten.Herkunftskennzeichen = GetHerkunftskennzeichen();

            // Only the first partner carrying group contract data is used.
            var pGrp = antrag.Partner.FirstOrDefault(p => p.Gruppenvertragspartner != null);
            if (pGrp != null && !String.IsNullOrEmpty(pGrp.Gruppenvertragspartner.Gruppenvertragsnummer))
            {
                // Dots are removed, so "12.345.6" becomes "123456".
                grunddaten.Arbeitgebernummer = pGrp.Gruppenvertragspartner.Gruppenvertragsnummer.Replace(".", "");
            }
            
            // A tri-state flag: true gives "J", false gives "N", and null gives a single space.
            grunddaten.RechercheBericht = 
                (antrag.RechercheberichtJN == true) ? "J" : 
                (antrag.RechercheberichtJN == false) ? "N" : " ";
        }
    }
}
