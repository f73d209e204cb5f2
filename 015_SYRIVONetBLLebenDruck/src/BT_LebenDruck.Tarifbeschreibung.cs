/*
 * Chooses German tariff description texts for a product's main insurance and hands them back as up
 * to three text blocks. A long else-if chain classifies the main insurance and writes fixed
 * sentences into the first block, and sometimes into the second. The first true test wins. The
 * tests are predicates on the elementary product and on the product, numeric tariff endings from
 * TarifEndung, payment modes, and one access-right check through IstRechtVorhanden. A second,
 * independent chain then fills the third block, but only where IstIbu or IstSbu holds. Nothing is
 * stored: the result depends only on the product, insuredPerson, PersonenListe and the checked
 * right.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Security;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {        
        /// <summary>
        /// Results come back through three out parameters. After the method returns,
        /// _tarBeschreibung2 and _tarBeschreibung3 are never null and are at least "".
        /// _tarBeschreibung1 stays null whenever no branch assigns it. One example is a product
        /// that passes IstRententarif and IstPensionskasse and has an iIndex of 3. Callers must
        /// therefore cope with a null first block.
        /// </summary>
        public void GetTarifbeschreibung(BT_Produkt _prod, out string _tarBeschreibung1, out string _tarBeschreibung2, out string _tarBeschreibung3)
        {
            // An out parameter must be assigned before the method may return. These null
            // assignments meet that rule before any branch runs.
            _tarBeschreibung1 = null;
            _tarBeschreibung2 = null;
            _tarBeschreibung3 = null;

            // Every decision below reads this main insurance. The product itself is asked only
            // product-level questions: IstBav, IstPensionskasse, IstBSBU, IstCTarif, IstPTarif,
            // IstTTarif, and the pupil/student checks against PersonenListe.
            BT_Elementarprodukt _elProdHv = _prod.GetHauptVersicherung();
            // iIndex and iIndex1 are nullable ints taken from TarifEndung with arguments 2 and 1.
            // A null value compares unequal to every number and matches no case label. Such a
            // product therefore falls through to else paths or leaves the first block unset.
            int? iIndex = TarifEndung(_elProdHv, 2);
            // iIndex1 is tested in only a few places: the child-product fund check, the
            // immediate-annuity switch, the remaining-pension switch and the last switch for other
            // conventional tariffs. Most other numeric tests use iIndex.
            int? iIndex1 = TarifEndung(_elProdHv, 1);

            // From here on the second and third blocks default to "", so only the first block can
            // still come back null. Branches that put the whole description into the second block
            // set the first block to "" explicitly.
            _tarBeschreibung2 = "";
            _tarBeschreibung3 = "";

            // The top-level order is burial provision, IstBieneMaja, IstZulagenRente,
            // IstBasisRente, then everything else. A product for which several predicates hold is
            // described only by the earliest one. Adding a branch above an existing one therefore
            // changes the text of every product that matches both.
            if (_elProdHv.IstBestattungsvorsorge())
            {
                // The payment mode here comes from GetZahlweise(), while the child-product
                // single-premium check further down reads the GewuenschteZahlungsweise property.
                // Any mode other than Einmalig_6 selects the shortened-payment-period text.
                if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                    _tarBeschreibung1 = "Kapitalversicherung auf den Todesfall ohne Gesundheitsfragen gegen Einmalbeitrag zur Absicherung des Bestattungsvorsorge-Vertrags ";
                else
                    _tarBeschreibung1 = "Kapitalversicherung auf den Todesfall ohne Gesundheitsfragen mit abgekürzter Beitragszahlungsdauer zur Absicherung des Bestattungsvorsorge-Vertrags ";
            }
            else if (_elProdHv.IstBieneMaja())
            {
                // Inside the IstBieneMaja group the order is IstDaxRente, iIndex1 == 6,
                // IstDoppelInvestOderInvestGarant, iIndex == 10, the single-premium check, IstIbu,
                // then IstSbu. A product with iIndex1 == 6 that is also DoppelInvest/InvestGarant
                // gets the nested text below, not the later DoppelInvest branch. If nothing
                // matches, the first block stays null and the second "".
                if (_elProdHv.IstDaxRente())
                {
                    // In the child-product texts the first block names the insurance type. The
                    // second block starts in lower case and continues that sentence with the
                    // benefits.
                    _tarBeschreibung1 = "Rentenversicherung für das versicherte Kind";
                    _tarBeschreibung2 = "mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Todesfallleistung bei Tod während der Aufschubdauer und Beitragserhaltungs-Garantie bei Rentenbeginn.";
                }
                else if (iIndex1 == 6) // Top000
                {
                    // Invest-Tarif mit Doppelinvest oder Investgarant
                    if (_elProdHv.IstDoppelInvestOderInvestGarant())
                    {
                        // Both inner branches share this first block. Only the second block
                        // changes: with IstDoppelInvestOderInvestGarant it adds the guarantee fund
                        // and the premium preservation at pension start.
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung für das versicherte Kind";
                        _tarBeschreibung2 = "mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Mindesttodesfallleistung während der Aufschubdauer und einer Versorgungsphase. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie Beitragserhaltungs-Garantie bei Rentenbeginn.";
                    }
                    else
                    {
                        // Without DoppelInvest/InvestGarant the second block mentions a single
                        // fund or depot and no premium preservation.
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung für das versicherte Kind";
                        _tarBeschreibung2 = "mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Mindesttodesfallleistung während der Aufschubdauer und einer Versorgungsphase. Mit Investmentanlage in einem Fonds/Depot während der Aufschubdauer.";
                    }
                }
                else if (_elProdHv.IstDoppelInvestOderInvestGarant())
                {
                    // This branch is reached only when iIndex1 is not 6. Its wording names a
                    // premium refund on death during deferral instead of a minimum death benefit.
                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung für das versicherte Kind";
                    _tarBeschreibung2 = "mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Beitragsrückgewähr bei Tod während der Aufschubdauer. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie Beitragserhaltungs-Garantie bei Rentenbeginn.";
                }
                else if (iIndex == 10)   // Top006
                {
                    // Invest-Tarif Top006 mit NFCR
                    if (_elProdHv.IstNFCR())
                    {
                        // For iIndex == 10, IstNFCR switches the death benefit wording between a
                        // minimum death benefit and a premium refund. The first block is the same
                        // either way.
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung für das versicherte Kind";
                        _tarBeschreibung2 = "mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Mindesttodesfallleistung während der Aufschubdauer. Mit Investmentanlage in einem Fonds/Depot während der Aufschubdauer.";
                    }
                    else 
                    {
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung für das versicherte Kind";
                        _tarBeschreibung2 = "mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Beitragsrückgewähr bei Tod während der Aufschubdauer. Mit Investmentanlage in einem Fonds/Depot während der Aufschubdauer.";
                    }
                }
                else if (iIndex == 1 && _elProdHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    // Both conditions are needed: iIndex == 1 and a desired payment mode of
                    // Einmalig_6. With any other mode, an iIndex of 1 falls through to the IstIbu
                    // and IstSbu checks.
                    _tarBeschreibung1 = "Rentenversicherung für das versicherte Kind";
                    _tarBeschreibung2 = "gegen Einmalbeitrag mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Beitragsrückgewähr bei Tod während der Aufschubdauer.";
                }
                else if (_elProdHv.IstIbu())  //Rieste004
                {
                    // IstIbu is tested before IstSbu, so a product with both flags gets this
                    // variant, which mentions investing the surplus in a fund. The third block for
                    // these child tariffs is set after the main chain.
                    _tarBeschreibung1 = "Schulunfähigkeits-Versicherung für das versicherte Kind";
                    _tarBeschreibung2 = "mit Option zum Tarifwechsel in eine Berufsunfähigkeits-Versicherung und mit Investmentanlage der Überschüsse in einem Fonds/Depot.";
                }
                else if (_elProdHv.IstSbu())
                {
                    _tarBeschreibung1 = "Schulunfähigkeits-Versicherung für das versicherte Kind";
                    _tarBeschreibung2 = "mit Option zum Tarifwechsel in eine Berufsunfähigkeits-Versicherung.";
                }
            }
            else if (_elProdHv.IstZulagenRente())
            {
                // Every path in the IstZulagenRente group assigns the first block, so such a
                // product never returns it null. The order is IstKonventionell, HatPflegeoption,
                // HatSicherungskonzept, then a fund fallback.
                if (_elProdHv.IstKonventionell()) //oldayers001
                {
                        // The conventional allowance pension is the only text in this group
                        // without fund wording.
                        _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und Rentengarantiezeit - Altersvorsorgevertrag im Sinne des Altersvorsorgeverträge-Zertifizierungsgesetzes (AltZertG).";
                }
                else if (_elProdHv.HatPflegeoption())
                {
                        // This base sentence ends without a full stop. The right check below
                        // appends the closing punctuation.
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und Pflegeoption - Altersvorsorgevertrag im Sinne des Altersvorsorgeverträge-Zertifizierungsgesetzes (AltZertG). Die Investmentanlage erfolgt in einem Garantiefonds und einem weiteren, frei wählbaren Fonds/Depot. Ist die versicherte Person zum Rentenbeginn oder während der Rentenbezugszeit pflegebedürftig, besteht die Möglichkeit, eine Erhöhung der Altersrente zu beantragen (Pflegeoption)";

                        // IstRechtVorhanden checks the access right
                        // BT_Rechtezugriff.L_WerbenamePlanR instead of a product property. The
                        // same product can therefore print a different first block depending on
                        // the rights state that call consults.
                        if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenamePlanR))
                        {
                                // Like the safeguarding-concept branch below, this suffix
                                // carries its own closing full stop.
                                _tarBeschreibung1 = _tarBeschreibung1 + " (Ideenwerk Plan R).";
                        }
                        else
                        {
                           // Without the right only a full stop is appended, which leaves the
                           // plain base sentence.
                           _tarBeschreibung1 = _tarBeschreibung1 + ".";
                        }
                }
                else if (_elProdHv.HatSicherungskonzept())
                {
                        // This follows the same pattern as the care-option branch: the base text
                        // stops before its final full stop, and the right check below supplies the
                        // ending.
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und Rentengarantiezeit - Altersvorsorgevertrag im Sinne des Altersvorsorgeverträge-Zertifizierungsgesetzes (AltZertG). Die Investmentanlage erfolgt in einem Garantiefonds und einem weiteren, frei wählbaren Fonds/Depot"; //oldayers002

                        if (IstRechtVorhanden(BT_Rechtezugriff.L_WerbenamePlanR))
                        {
                                // Example: a base text ending in "…Fonds/Depot" becomes
                                // "…Fonds/Depot (…)." with the right, or "…Fonds/Depot." without
                                // it.
                                _tarBeschreibung1 = _tarBeschreibung1 + " (Ideenwerk Plan R).";
                        }
                        else
                        {
                           _tarBeschreibung1 = _tarBeschreibung1 + ".";
                        }
                }
                else
                {
                        // This is the fallback for every other IstZulagenRente product. The
                        // sentence already ends with a full stop and needs no right check.
                        _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und Rentengarantiezeit - Altersvorsorgevertrag im Sinne des Altersvorsorgeverträge-Zertifizierungsgesetzes (AltZertG). Die Investmentanlage erfolgt in einem frei wählbaren Fonds/Depot.";
                }
            }
            else if (_elProdHv.IstBasisRente())  //oldayers003
            {
                // In the IstBasisRente group, IstDaxRente wins over IstKonzeptTarif,
                // IstKonventionell, the immediate-annuity check and IstVorteilsRente. A product
                // matching none of these gets the generic fund text in the final else, so this
                // group always sets the first block.
                if (_elProdHv.IstDaxRente())
                {
                    _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Hinterbliebenenrente für anspruchsberechtigte Hinterbliebene bei Tod der versicherten Person vor Rentenbeginn und garantierter Erlebensfallleistung bei Rentenbeginn.";
                }
                else if (_elProdHv.IstKonzeptTarif())
                {
                    // The concept tariff is described by its special pre-retirement investment
                    // that largely uses the legal maximum equity share, plus a monthly survivor
                    // pension.
                    _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und spezieller Kapitalanlage vor Rentenbeginn, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird. Bei Tod vor Rentenbeginn oder während der Rentengarantiezeit wird an anspruchsberechtigte Hinterbliebene eine monatliche Hinterbliebenenrente gezahlt.";
                }
                else if (_elProdHv.IstKonventionell())
                {
                    // The conventional basis pension uses the same survivor-pension sentence as
                    // the concept tariff but has no investment wording.
                    _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und Rentengarantiezeit. Bei Tod vor Rentenbeginn oder während der Rentengarantiezeit wird an anspruchsberechtigte Hinterbliebene eine monatliche Hinterbliebenenrente gezahlt.";
                }
                else if (_elProdHv.IstSofortbeginnendeRente() && _elProdHv.HatSicherungskonzept()) //oldayers004
                {
                    // This is the only basis-pension text built from another call.
                    // BT_GarantiefondsInfo.GetDrucktext supplies the text after "im ", and a full
                    // stop is appended. Both IstSofortbeginnendeRente and HatSicherungskonzept
                    // must hold; an immediate annuity without the safeguarding concept moves on to
                    // the next tests.
                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung gegen Einmalbeitrag mit sofort beginnender lebenslanger Rentenzahlung und Rentengarantiezeit. Die Investmentanlage erfolgt im " + BT_GarantiefondsInfo.GetDrucktext(_elProdHv) + ".";
                }
                else if (_elProdHv.IstVorteilsRente())
                {
                    // The embedded \n puts the care-option explanation on its own line inside the
                    // first block.
                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Mindestverrentung, Hinterbliebenenrente für anspruchsberechtigte Hinterbliebene bei Tod der versicherten Person und Pflegeoption. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer.\nIst die versicherte Person zum Rentenbeginn oder während der Rentenbezugszeit pflegebedürftig, besteht die Möglichkeit, eine Erhöhung der Altersrente zu beantragen (Pflegeoption).";
                }
                else
                {
                    // This is the default for the IstBasisRente group when none of the earlier
                    // predicates holds.
                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und  Hinterbliebenenrente für anspruchsberechtigte Hinterbliebene bei Tod der versicherten Person vor Rentenbeginn oder während der Rentengarantiezeit. Die im Beitrag enthaltenen Sparanteile werden während der Aufschubdauer in einem Fonds / Depot angelegt.";
                }
            }
            else // nicht Basisrente
            {
                // Products reaching here are not burial, IstBieneMaja, IstZulagenRente or
                // IstBasisRente. The chain goes on with IstRententarif, IstNES, the
                // disability-type check, IstPflegeTarif, and a final else for capital and risk
                // tariffs.
                if (_elProdHv.IstRententarif()) // Ri|Ru
                {
                    // Within IstRententarif the order is IstDaxRente, product-level
                    // IstPensionskasse, IstVorteilsRente, IstKonzeptTarif,
                    // IstSofortbeginnendeRente, IstInvestGarant, IstFondsgebunden, then a switch
                    // on iIndex1. Moving IstPensionskasse below IstVorteilsRente would change the
                    // text of a pension-fund product that is also a VorteilsRente.
                    if (_elProdHv.IstDaxRente()) // olden000
                    {
                        if (_elProdHv.IstVorteilsRente())
                        {
                            // For the Dax VorteilsRente, _prod.IstBav() decides the wording. The
                            // non-Bav text names a care option; the Bav text names a pension
                            // increase option. Both put the explanation after an embedded \n.
                            if (!_prod.IstBav())
                            {
                                // In this text the care option is described as converting the
                                // insured death benefit into a higher pension.
                                _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Todesfallleistung bei Tod während der Aufschubdauer, garantierter Erlebensfallleistung bei Rentenbeginn und Pflegeoption.\nZum Rentenbeginn oder während der Rentenbezugszeit besteht die Möglichkeit, die versicherte Todesfallleistung in eine erhöhte Altersrente umzuwandeln (Pflegeoption).";
                            }
                            else
                            {
                                _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Todesfallleistung bei Tod während der Aufschubdauer, garantierter Erlebensfallleistung bei Rentenbeginn und Rentenerhöhungsoption.\nZum Rentenbeginn oder während der Rentenbezugszeit besteht die Möglichkeit, die versicherte Todesfallleistung in eine erhöhte Altersrente umzuwandeln (Rentenerhöhungsoption).";
                            }
                        }
                        else  // !IstVorteilsRente
                        {
                            // Here IstBav is tested positively, while the branch above tests
                            // !IstBav. In both places Bav products get the occupational-pension
                            // wording.
                            if (_prod.IstBav())
                            {
                                // The Bav and non-Bav Dax texts differ only in the
                                // occupational-pension phrase.
                                _tarBeschreibung1 = "Rentenversicherung  im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Todesfallleistung bei Tod während der Aufschubdauer und garantierter Erlebensfallleistung bei Rentenbeginn.";
                            }
                            else
                            {
                                _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Todesfallleistung bei Tod während der Aufschubdauer und garantierter Erlebensfallleistung bei Rentenbeginn.";
                            }
                        }
                    }
                    else if (_prod.IstPensionskasse()) // olden002
                    {
                        // This switch on iIndex has cases 1, 2, 5 and 70 and no default. Any other
                        // value, including null, leaves the first block null for pension-fund
                        // products.
                        switch (iIndex)
                        {
                            case 1:
                                // Case 1 includes death benefits in the accumulation phase and a
                                // pension guarantee period.
                                _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Todesfallleistungen bei Tod in der Anwartschaftsphase und Rentengarantiezeit.";
                                break;
                            case 2:
                                // Case 2 is the variant without any death benefit.
                                _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, ohne Todesfallleistung.";
                                break;
                            case 5:
                                // Case 5 adds a lifelong survivor pension for the co-insured
                                // person.
                                _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung; bei Tod der hauptversicherten Person lebenslange Hinterbliebenenrente für die mitversicherte Person.";
                                break;
                            case 70:
                                // Case 70 is the only pension-fund text that starts with a product
                                // label and a colon.
                                _tarBeschreibung1 = "EVRIDEX InvestGarant: Fondsgebundene Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, individuell vereinbarter garantierter Erlebensfallleistung und Rentengarantiezeit. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.";
                                break;
                        }
                    }
                    else if (_elProdHv.IstVorteilsRente())    // Ru  002  001  003   
                    {
                        // iIndex == 70 is checked before the Bav test. A Bav VorteilsRente with 70
                        // therefore gets one of the four fund texts below, not the generic Bav
                        // text.
                        if (iIndex == 70) // olden003 und olden004
                        {
                            // With HatVerteilteKosten, the occupational-pension wording with a
                            // pension increase option is used; without it, the care-option
                            // wording. Each side then splits on a single premium, read as
                            // Einmalig_6 from GetZahlweise.
                            if (_elProdHv.HatVerteilteKosten())
                            {
                                if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6) // mit Kosten im ersten Jahr
                                {
                                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit Einmalbeitrag, aufgeschobener lebenslanger Rentenzahlung undRentenerhöhungsoption. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.\nZum Rentenbeginn oder während der Rentenbezugszeit besteht die Möglichkeit, die versicherte Todesfallleistung in eine erhöhte Altersrente umzuwandeln (Rentenerhöhungsoption).";
                                }
                                else
                                {
                                    // This is the regular-premium counterpart of the
                                    // single-premium text above, without the single-premium
                                    // phrase.
                                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung und Rentenerhöhungsoption. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.\nZum Rentenbeginn oder während der Rentenbezugszeit besteht die Möglichkeit, die versicherte Todesfallleistung in eine erhöhte Altersrente umzuwandeln (Rentenerhöhungsoption).";
                                }
                            }
                            else
                            {
                                // Without distributed costs, a single premium adds "mit
                                // Einmalbeitrag" to the care-option text. Every other mode uses
                                // the regular text.
                                if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit Einmalbeitrag, aufgeschobener lebenslanger Rentenzahlung und Pflegeoption. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.\nIst die versicherte Person zum Rentenbeginn oder während der Rentenbezugszeit pflegebedürftig, besteht die Möglichkeit, eine Erhöhung der Altersrente zu beantragen (Pflegeoption).";
                                else
                                    _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung und Pflegeoption. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.\nIst die versicherte Person zum Rentenbeginn oder während der Rentenbezugszeit pflegebedürftig, besteht die Möglichkeit, eine Erhöhung der Altersrente zu beantragen (Pflegeoption).";
                            }
                        }
                        else if (_prod.IstBav())
                        {
                            // For a VorteilsRente with an iIndex other than 70, only the
                            // product-level IstBav decides between the pension-increase and the
                            // care-option wording.
                            _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Todesfallleistung und Rentenerhöhungsoption.\nZum Rentenbeginn oder während der Rentenbezugszeit besteht die Möglichkeit, die versicherte Todesfallleistung in eine erhöhte Altersrente umzuwandeln (Rentenerhöhungsoption).";
                        }
                        else
                        {
                            // The non-Bav text explains the care option in the same sentence,
                            // without a line break.
                            _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Todesfallleistung und Pflegeoption. Ist die versicherte Person zum Rentenbeginn oder während der Rentenbezugszeit pflegebedürftig, besteht die Möglichkeit, eine Erhöhung der Altersrente zu beantragen (Pflegeoption).";
                        }
                    }
                    else if (_elProdHv.IstKonzeptTarif())  //Ri009 Top000 olden006
                    {
                        // DTarif selects the two texts that insert a guaranteed annual pension
                        // increase. HatVerteilteKosten then picks either the occupational-pension
                        // text or the one with a guarantee period and premium refund.
                        if (DTarif(_elProdHv))
                        {
                            if (_elProdHv.HatVerteilteKosten())
                            {
                                // The rate comes from GetRentensteigerung(). GetValueOrDefault
                                // turns a null rate into 0, and ToString("N1") formats it with one
                                // decimal in the current culture. For example, 2.5 becomes "2,5"
                                // under a German culture and "2.5" under an English one, and a
                                // null rate prints as "0,0" or "0.0".
                                _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, garantierter jährlicher Rentensteigerung von " + _elProdHv.GetRentensteigerung().GetValueOrDefault().ToString("N1") + " % nach Rentenbeginn, Todesfallleistung bei Tod während der Aufschubdauer und mit spezieller Kapitalanlage vor Rentenbeginn, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird.";
                            }
                            else
                            {
                                // The rate is formatted the same way as in the branch above; only
                                // the surrounding sentence differs.
                                _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit, Beitragsrückgewähr bei Tod während der Aufschubdauer und garantierter jährlicher Rentensteigerung von " + _elProdHv.GetRentensteigerung().GetValueOrDefault().ToString("N1") + " % nach Rentenbeginn. Mit spezieller Kapitalanlage vor Rentenbeginn, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird.";
                            }
                        }
                        else
                        {
                            // Without DTarif the same HatVerteilteKosten split applies, but
                            // neither text mentions a pension increase.
                            if (_elProdHv.HatVerteilteKosten())
                            {
                                _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Todesfallleistung bei Tod während der Aufschubdauer und mit spezieller Kapitalanlage vor Rentenbeginn, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird.";
                            }
                            else
                            {
                                _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Todesfallleistung bei Tod während der Aufschubdauer. Mit spezieller Kapitalanlage vor Rentenbeginn, bei der der gesetzlich maximal zulässige Aktienanteil weitgehend ausgeschöpft wird.";
                            }
                        }
                    }
                    else if (_elProdHv.IstSofortbeginnendeRente())    // Ru005
                    {
                        // This switch on iIndex1 has only cases 3, 4 and 6. Any other value,
                        // including null, leaves the first block null for an immediate annuity.
                        switch (iIndex1)
                        {
                            case 3:
                                _tarBeschreibung1 = "Rentenversicherung mit sofort beginnender lebenslanger Rentenzahlung und Rentengarantiezeit gegen Einmalbeitrag.";
                                break;
                            case 4:
                                 // Case 4 describes a refund on death of the single premium minus
                                 // the pensions already paid.
                                 _tarBeschreibung1 = "Rentenversicherung mit sofort beginnender lebenslanger Rentenzahlung gegen Einmalbeitrag. Im Todesfall wird der Einmalbeitrag abzüglich aller bereits geleisteten Rentenzahlungen (ohne Überschussbeteiligung) fällig.";
                                break;
                            case 6:
                                 // Case 6 is the two-person variant with a lifelong survivor
                                 // pension for the co-insured person.
                                 _tarBeschreibung1 = "Rentenversicherung für die hauptversicherte Person mit sofort beginnender lebenslanger Rentenzahlung gegen Einmalbeitrag, Rentengarantiezeit und lebenslanger Hinterbliebenenrente für die mitversicherte Person nach Tod der hauptversicherten Person.";
                                break;
                        }
                    }
                    else if (_elProdHv.IstInvestGarant())    // Ri013  Ru004  Top001    Top003 
                    {
                        // The single premium is checked first, so a Bav product paying Einmalig_6
                        // gets the single-premium text. Only regular-premium products reach the
                        // IstBav split.
                        if (_elProdHv.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            // Ri013
                            _tarBeschreibung1 = "Fondsgebundene Rentenversicherung gegen Einmalbeitrag mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Beitragsrückgewähr bei Tod während der Aufschubdauer. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.";
                        }
                        else if (_prod.IstBav())
                        {
                            // Top001
                            _tarBeschreibung1 = "EVRIDEX InvestGarant: Fondsgebundene Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und garantierter Erlebensfallleistung. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.";
                        }
                        else
                        {
                            //Ru004  Top003
                            _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Beitragsrückgewähr bei Tod während der Aufschubdauer. Mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds/Depot während der Aufschubdauer sowie einer individuell vereinbarten garantierten Erlebensfallleistung bei Rentenbeginn.";
                        }
                    }
                    else if (_elProdHv.IstFondsgebunden())
                    {
                        // Only iIndex == 10 produces a text. This branch has no else and the chain
                        // does not continue past it, so a fund-linked pension tariff with any
                        // other iIndex keeps a null first block.
                        if (iIndex == 10)
                        {
                            // IstNFCR chooses between a minimum death benefit and a premium refund
                            // on death, with the same two wordings as the child branch for iIndex
                            // 10.
                            if (_elProdHv.IstNFCR()) // Top006
                            {
                                _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Mindesttodesfallleistung während der Aufschubdauer. Mit Investmentanlage in einem Fonds/Depot während der Aufschubdauer.";

                            }
                            else
                            {
                                _tarBeschreibung1 = "Fondsgebundene Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Beitragsrückgewähr bei Tod während der Aufschubdauer. Mit Investmentanlage in einem Fonds/Depot während der Aufschubdauer.";
                            }
                        }
                    }
                    else // Tarif bleibt im Gerüst übrig
                    {
                        // The remaining pension tariffs are told apart by iIndex1. Cases 1 and 5
                        // split further on IstBav, case 4 has a single text, and any other value
                        // leaves the first block null.
                        switch (iIndex1)
                        {
                            case 1:
                                 if (_prod.IstBav())
                                 {
                                     _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Todesfallleistung bei Tod während der Aufschubdauer.";
                                 }
                                 else
                                 {
                                     _tarBeschreibung1 = "Rentenversicherung mit aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Todesfallleistung bei Tod während der Aufschubdauer.";
                                 }
                                break;
                            case 4: //olden005
                                // This text mentions a one-time lump-sum option and a death
                                // benefit equal to that lump sum.
                                _tarBeschreibung1 = "Rentenversicherung mit einmaliger Kapitalabfindung oder aufgeschobener lebenslanger Rentenzahlung, Rentengarantiezeit und Todesfallleistung in Höhe der Kapitalabfindung bei Tod während der Aufschubdauer.";
                                break;
                            case 5:
                                if (_prod.IstBav())
                                {
                                    // Case 5 texts describe the main insured person plus a
                                    // lifelong survivor pension for the co-insured person; IstBav
                                    // only adds the occupational-pension phrase.
                                    _tarBeschreibung1 = "Rentenversicherung im Rahmen der betrieblichen Altersversorgung für die hauptversicherte Person mit aufgeschobener lebenslanger Rentenzahlung und lebenslanger Hinterbliebenenrente für die mitversicherte Person nach Tod der hauptversicherten Person.";
                                }
                                else
                                {
                                    _tarBeschreibung1 = "Rentenversicherung für die hauptversicherte Person mit aufgeschobener lebenslanger Rentenzahlung und lebenslanger Hinterbliebenenrente für die mitversicherte Person nach Tod der hauptversicherten Person.";
                                }
                                break;
                        }
                    }
                }
                else if (_elProdHv.IstNES())  //Nes002 Nes003
                {
                    // IstNESK is checked before IstNESPremium, so premium and comfort each have a
                    // variant with extended child cover. The two later branches run only when
                    // IstNESK is false.
                    if (_elProdHv.IstNESK())
                    {
                        if (_elProdHv.IstNESPremium())
                        {
                            _tarBeschreibung1 = "Premium-Risikoversicherung mit Absicherung von Tod und versicherten schweren Erkrankungen sowie mit erweitertem Schutz für Kinder.";
                        }
                        else
                        {
                            _tarBeschreibung1 = "Comfort-Risikoversicherung mit Absicherung von Tod und versicherten schweren Erkrankungen sowie mit erweitertem Schutz für Kinder.";
                        }
                    }
                    else if (_elProdHv.IstNESPremium())  // Nes002
                    {
                        _tarBeschreibung1 = "Premium-Risikoversicherung mit Absicherung von Tod und versicherten schweren Erkrankungen.";
                    }
                    else // Nes003
                    {
                        _tarBeschreibung1 = "Comfort-Risikoversicherung mit Absicherung von Tod und versicherten schweren Erkrankungen.";
                    }
                }
                else if ((_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu())
                         && !_prod.GetHauptVersicherung().Produktattribut.Contains(BT_ST_Produktattribut.XDU))   //Bu 021 022 024 025 026 027
                {
                    // This group is entered only when IstIbu, IstSbu or IstSgu holds and the
                    // Produktattribut of _prod.GetHauptVersicherung() lacks XDU. With XDU the
                    // product skips it and is tested against IstPflegeTarif, then the final else.
                    // The order inside is IstPremiumBU, IstSgu, IstEinsteigerBU, IstSbu, IstIbu.
                    if (_elProdHv.IstPremiumBU()) // Bu021
                    {
                        // For this tariff the whole description is in the second block. The first
                        // block is set to "" so it is not null.
                        _tarBeschreibung1 = "";
                        // The result of LiefereTextVariableBt005_Z4(_prod, insuredPerson) is
                        // inserted between the parentheses. The embedded \n characters split the
                        // rest into the separate benefit lines.
                        _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit(" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                                       "Beitragsbefreiung sowie Zahlung einer monatlichen Berufsunfähigkeits-Rente\n" +
                                       "Bei Pflegebedürftigkeit zusätzlich:\n" +
                                       "Zahlung einer lebenslangen monatlichen Pflegerente (Höhe: 100 % der monatlichen Berufsunfähigkeits-Rente) zusätzlich zur Berufsunfähigkeits-Rente\n" +
                                       "Bei Arbeitsunfähigkeit (ohne Berufsunfähigkeit/Pflegebedürftigkeit):\n" +
                                       "Beitragsbefreiung sowie Zahlung einer monatlichen Arbeitsunfähigkeitsrente (Höhe: 100% der monatlichen Berufsunfähigkeits-Rente).";
                    }
                    else if (_elProdHv.IstSgu())
                    {
                        // IstSgu gets a short two-line second block and an empty first block. The
                        // closing chain adds a third block only if IstIbu or IstSbu also holds.
                        _tarBeschreibung1 = "";
                        _tarBeschreibung2 = "Bei Grundunfähigkeit:\n" +
                                       "Beitragsbefreiung sowie Zahlung einer monatlichen Rente";
                    }
                    else if (_elProdHv.IstEinsteigerBU())
                    {
                        _tarBeschreibung1 = "";
                        // HatDynamikProzent adds a fourth line saying that planned increases can
                        // offset the falling pension between the 6th and 10th year. Otherwise only
                        // the three base lines are printed.
                        if (_elProdHv.HatDynamikProzent())
                        {
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit (" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                              "Beitragsbefreiung sowie Zahlung einer monatlichen Rente\n" +
                               "Die versicherte garantierte monatliche Rente fällt zwischen dem 6. und 10. Versicherungsjahr jährlich gleichmäßig und bleibt danach für die restliche Versicherungsdauer konstant.\n" +
                                "Durch die vereinbarten planmäßigen Erhöhungen im Rahmen von EVRIDEX Plus kann zwischen dem 6. und 10. Versicherungsjahr das Fallen der versicherten Rente ausgeglichen werden, so dass während der gesamten Vertragslaufzeit der anfängliche Versicherungsschutz in voller Höhe erhalten bleibt.";
                        }
                        else
                        {
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit(" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                           "Beitragsbefreiung sowie Zahlung einer monatlichen Rente\n" +
                           "Die versicherte garantierte monatliche Rente fällt zwischen dem 6. und 10. Versicherungsjahr jährlich gleichmäßig und bleibt danach für die restliche Versicherungsdauer konstant.";
                        }
                    }
                    else if (_elProdHv.IstSbu())
                    {
                        // The pupil/student check against PersonenListe decides the first block
                        // here and is evaluated again for the second. When neither holds, the
                        // first block becomes "".
                        if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                            _tarBeschreibung1 = "Schulunfähigkeits-Versicherung mit Option zum Tarifwechsel in eine Berufsunfähigkeits-Versicherung";
                        }
                        else
                        {
                            _tarBeschreibung1 = "";
                        }
                        // The second block is chosen in this order: IstBSBU together with
                        // IstComfortBU, then pupil/student, then TarifeGarRentensteigerung, then
                        // IstCTarif(insuredPerson). If none holds, the second block keeps its ""
                        // default.
                        if (_prod.IstBSBU() && _elProdHv.IstComfortBU())
                        {
                            // Only this variant mentions service incapacity as a cause of
                            // occupational disability.
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder Berufsunfähigkeit infolge Dienstunfähigkeit oder Berufsunfähigkeit infolge Pflegebedürftigkeit (" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                                           "Beitragsbefreiung sowie Zahlung einer monatlichen Rente";
                        }
                        else if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                            _tarBeschreibung2 = "Bei Schul- bzw. Erwerbsunfähigkeit oder bei Schul- bzw. Erwerbsunfähigkeit infolge Pflegebedürftigkeit:\n" +
                                         "Beitragsbefreiung sowie Zahlung einer monatlichen Rente";
                        }
                        else if (TarifeGarRentensteigerung(_elProdHv))
                        {
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit (" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                               "Beitragsbefreiung sowie Zahlung einer monatlichen Rente mit einer garantierten jährlichen Rentensteigerung nach Rentenbeginn";
                        }
                        else if (_prod.IstCTarif(insuredPerson))
                        {
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit (" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                                "Beitragsbefreiung sowie Zahlung einer monatlichen Rente";
                        }
                    }
                    else if (_elProdHv.IstIbu())
                    {
                        // Unlike the IstSbu branch, the first block is not reset to "" here. If
                        // none of the three checks holds, it stays null.
                        if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                            _tarBeschreibung1 = "Schulunfähigkeits-Versicherung mit Option zum Tarifwechsel in eine Berufsunfähigkeits-Versicherung und mit Investmentanlage der Überschüsse in einem Fonds/Depot";
                        }
                        else if (TarifeGarRentensteigerung(_elProdHv))
                        {
                            // TarifeGarRentensteigerung and IstCTarif lead to the same first
                            // block; they differ only in the second block chosen below.
                            _tarBeschreibung1 = "Berufsunfähigkeits-Versicherung mit Investmentanlage der Überschüsse in einem Fonds/Depot";
                        }
                        else if (_prod.IstCTarif(insuredPerson))
                        {
                            _tarBeschreibung1 = "Berufsunfähigkeits-Versicherung mit Investmentanlage der Überschüsse in einem Fonds/Depot";
                        }
                        // The second block for IstIbu uses the same order and texts as the IstSbu
                        // branch, without the IstBSBU/IstComfortBU case.
                        if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                            _tarBeschreibung2 = "Bei Schul- bzw. Erwerbsunfähigkeit oder bei Schul- bzw. Erwerbsunfähigkeit infolge Pflegebedürftigkeit:\n" +
                                         "Beitragsbefreiung sowie Zahlung einer monatlichen Rente";
                        }
                        else if (TarifeGarRentensteigerung(_elProdHv))
                        {
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit (" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                               "Beitragsbefreiung sowie Zahlung einer monatlichen Rente mit einer garantierten jährlichen Rentensteigerung nach Rentenbeginn";
                        }
                        else if (_prod.IstCTarif(insuredPerson))
                        {
                            _tarBeschreibung2 = "Bei Berufsunfähigkeit oder bei Berufsunfähigkeit infolge Pflegebedürftigkeit (" + LiefereTextVariableBt005_Z4(_prod, insuredPerson) + "):\n" +
                                "Beitragsbefreiung sowie Zahlung einer monatlichen Rente";
                        }
                    }
                }
                else if (_elProdHv.IstPflegeTarif()) // PfZv 020 023 024 031 specials 028
                {
                    // Pflege tariffs are split on iIndex values 14, 12 and 11 before IstTTarif is
                    // considered. Any other iIndex, including null, reaches the IstTTarif split,
                    // so every path in this group sets the first block.
                    if (iIndex == 14) // Pf031
                    {
                        // A null desired payment mode fails the first test and selects the
                        // regular-premium text, as does any mode other than Einmalig_6.
                        if (_elProdHv.GewuenschteZahlungsweise != null && _elProdHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                        {
                            _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherungs- und Leistungsdauer, vereinfachten Gesundheitsfragen und 5- jähriger Wartezeit gegen Einmalbeitrag.";
                        }
                        else
                        {
                            // The regular-premium variant adds premium waiver ("Beitragsfreiheit")
                            // to the monthly care pension.
                            _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form von Beitragsfreiheit und einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherungs- und Leistungsdauer, vereinfachten Gesundheitsfragen und 5- jähriger Wartezeit.";
                        }

                    }
                    else if (iIndex == 12) // Pf023 024
                    {
                        // This one text applies whatever the payment mode and mentions regular
                        // premiums plus an additional single premium.
                        _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung mit monatlicher Rente bei Pflegebedürftigkeit und lebenslanger Versicherungs- und Leistungsdauer gegen laufende Beitragszahlung sowie zusätzlichen Einmalbeitrag.";
                    }
                    else if (iIndex == 11) // Pf024
                    {
                        _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form von Beitragsfreiheit und einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherungs- und Leistungsdauer sowie mit vermindertem Anfangsbeitrag.";
                    }
                    else
                    {
                        // IstTTarif is a product-level test. It adds a death benefit to both
                        // payment-mode variants.
                        if (_prod.IstTTarif()) // Pf028
                        {
                            if (_elProdHv.GewuenschteZahlungsweise != null && _elProdHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherung- und Leistungsdauer und Leistung bei Tod gegen Einmalbeitrag.";
                            }
                            else
                            {
                                _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form von Beitragsfreiheit und einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherung- und Leistungsdauer und Leistung bei Tod.";
                            }
                        }
                        else // Pf020
                        {
                            if (_elProdHv.GewuenschteZahlungsweise != null && _elProdHv.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherungs- und Leistungsdauer gegen Einmalbeitrag.";
                            }
                            else
                            {
                                _tarBeschreibung1 = "Selbstständige Pflegerentenversicherung in Form von Beitragsfreiheit und einer monatlichen Rente bei Pflegebedürftigkeit mit lebenslanger Versicherungs- und Leistungsdauer.";
                            }
                        }
                    }

                }
                else // keine Rentenversicherung, Berufsunfähigkeitszusatzversicherung, Pflege RTarif
                {
                    // The final else covers tariffs that matched no earlier group. The order is
                    // IstVWL, IstKapitalisierungstarif, IstFondsgebunden, IstKonventionell; a
                    // tariff matching none of them keeps a null first block.
                    if (_elProdHv.IstVWL())
                    {
                        // A fund-linked VWL gets one fixed two-line text. Conventional VWL tariffs
                        // are chosen by iIndex below.
                        if (_elProdHv.IstFondsgebunden()) // VL 036
                        {
                            _tarBeschreibung1 = "Fondsgebundene Lebensversicherung auf den Todes- und Erlebensfall mit einer Mindesttodesfallleistung in Höhe von 50 % der Beitragssumme im Rahmen des Vermögensbildungsgesetzes.\n" + 
                                                "Ohne Gesundheitsfragen, mit 3-jähriger Wartezeit und mit Investmentanlage in einem Garantiefonds und einem weiteren frei wählbaren Fonds.";
                        }
                        else // konventionell
                        {
                            // iIndex is read again from TarifEndung with argument 2. The switch
                            // covers 4, 5, 6 and 10; any other value leaves the first block null.
                            iIndex = TarifEndung(_elProdHv, 2);
                            switch (iIndex)
                            {
                                case 4: // sosic000
                                    _tarBeschreibung1 = "Kapitalversicherung mit gleich hoher Todes- und Erlebensfallleistung im Rahmen des Vermögensbildungsgesetzes.";
                                    break;
                                case 5: // VL 033
                                    // Case 5 covers two joined lives and states that the sum is
                                    // paid only once if both die at the same time.
                                    _tarBeschreibung1 = "Kapitalversicherung auf den Todes- und Erlebensfall für zwei verbundene Leben im Rahmen des Vermögensbildungsgesetzes.\n" + 
                                        "Die vereinbarte Versicherungssumme wird bei Tod der zuerst sterbenden versicherten Person, spätestens bei Ablauf der Versicherungsdauer, fällig. Bei gleichzeitigem Tod beider versicherter Personen wird die Versicherungssumme nur einmal fällig.";
                                    break;
                                case 6: // sosic001
                                    _tarBeschreibung1 = "Kapitalversicherung mit festem Auszahlungstermin im Rahmen des Vermögensbildungsgesetzes.\n" +
                                        "Bei Tod der versicherten Person wird die Versicherung von der nächsten Versicherungsperiode an beitragsfrei gestellt.";
                                    break;
                                case 10: // sosic002
                                    // Case 10 states a first partial payout after 12 years and
                                    // then every 4 years, with the full sum due on death.
                                    _tarBeschreibung1 = "Kapitalversicherung auf den Todes- und Erlebensfall mit Teilauszahlungen im Rahmen des Vermögensbildungsgesetzes.\n" +
                                        "Erstmalige Teilauszahlung nach 12 Jahren und danach im Abstand von jeweils 4 Jahren. Im Todesfall wird die gesamte Versicherungssumme fällig, unabhängig davon, ob bereits eine oder mehrere Teilauszahlungen geleistet wurden.";
                                    break;
                            }
                        }
                    }
                    else
                    { // nicht VWL
                     if (_elProdHv.IstKapitalisierungstarif())
                        { // Ka
                            iIndex = TarifEndung(_elProdHv, 2);
                            // Both conditions are needed: iIndex == 5 and TarifEndung(_elProdHv,
                            // 4) < 2800. If that call returns null, the lifted comparison is
                            // false. Example: iIndex 5 with 2799 gives the single-premium text.
                            // With 2800, only TarifEndung(_elProdHv, 1) == 4 can still set a text;
                            // otherwise the first block stays null.
                            if (iIndex == 5 && TarifEndung(_elProdHv, 4) < 2800) //Ka004  post400
                            {
                               _tarBeschreibung1 = "Kapitalisierungstarif gegen Einmalbeitrag"; 
                            }
                            else if (TarifEndung(_elProdHv, 1) == 4) // Ka 000
                            {
                               _tarBeschreibung1 = "Kapitalisierungstarif mit Mindestzinsgarantie"; 
                            }
                        }
                        else if (_elProdHv.IstFondsgebunden())
                        {
                            // Fonds sonst
                            _tarBeschreibung1 = "Lebenslange Fondsgebundene Lebensversicherung mit abgekürzter Beitragszahlung und einer Mindesttodesfallleistung in Höhe von 10 % der Beitragssumme. Mit Investmentanlage in einem Fonds/Depot.";
                        }
                        else if (_elProdHv.IstKonventionell())
                        {
                            // Products that are BT_TodesfallAbsicherung instances are described by
                            // iIndex cases 1, 2, 11 and 12. Any other elementary product type goes
                            // to the two switches in the else branch.
                            if (_elProdHv is BT_TodesfallAbsicherung)
                            { // Tod- Ri, (Ru)
                                iIndex = TarifEndung(_elProdHv, 2);
                                switch (iIndex)
                                {
                                    case 1:
                                        _tarBeschreibung1 = "Risiko-Lebensversicherung auf den Todesfall mit gleich bleibender Todesfallleistung.";
                                        break;
                                    case 2:
                                        // Case 2 describes a monthly falling death benefit; case
                                        // 12 is the two-lives version of the same text.
                                        _tarBeschreibung1 = "Risiko-Lebensversicherung auf den Todesfall mit monatlich fallender Todesfallleistung und abgekürzter Beitragszahlungsdauer. Die Todesfallleistung beträgt im 1. Versicherungsmonat 100 % der Versicherungssumme und fällt bis auf Null zum Ablauftermin. Der Verlauf der Todesfallleistung hängt von der gewählten Stufe ab.";
                                        break;
                                    case 11:
                                        _tarBeschreibung1 = "Risiko-Lebensversicherung auf den Todesfall für zwei verbundene Leben mit gleich bleibender Todesfallleistung. Die Todesfallleistung wird bei Tod der zuerst sterbenden versicherten Person fällig.";
                                        break;
                                    case 12:
                                        _tarBeschreibung1 = "Risiko-Lebensversicherung auf den Todesfall für zwei verbundene Leben mit monatlich fallender Todesfallleistung und abgekürzter Beitragszahlungsdauer. Die Todesfallleistung wird bei Tod der zuerst sterbenden versicherten Person fällig. Sie beträgt im 1. Versicherungsmonat 100 % der Versicherungssumme und fällt bis auf Null zum Ablauftermin. Der Verlauf der Todesfallleistung hängt von der gewählten Stufe ab.";
                                        break;
                                }
                            }
                            else
                            { // sonst konventionell
                                iIndex = TarifEndung(_elProdHv, 2);
                                // This switch covers only iIndex 14 and 23. Other values leave the
                                // first block as it was, unless the following switch sets it.
                                switch (iIndex)
                                {
                                    case 14: //Top004
                                        _tarBeschreibung1 = "Kapitalversicherung ohne Gesundheitsfragen mit nach 3-jähriger Wartezeit gleich hoher Todes- und Erlebensfallleistung.";
                                        break;
                                    case 23: //Top002
                                        _tarBeschreibung1 = "Lebenslange Todesfallversicherung mit abgekürzter Beitragszahlungsdauer.";
                                        break;
                                };
                                // This second switch runs after the first, so iIndex1 == 6
                                // overwrites anything the iIndex switch set. For example, iIndex
                                // 14 with iIndex1 6 ends with the fixed-payout text.
                                switch (iIndex1)
                                {
                                    case 6: //sosic003
                                       _tarBeschreibung1 = "Kapitalversicherung mit festem Auszahlungstermin. Bei Tod der versicherten Person wird die Versicherung von der nächsten Versicherungsperiode an beitragsfrei gestellt.";
                                       break;
                                };
                            };

                        }
                    }
                }
            }

            // This third-block chain runs for every product after the main chain and is
            // independent of it. It writes _tarBeschreibung3 only for IstIbu/IstSbu tariffs and
            // leaves "" everywhere else.
            if (_elProdHv.IstBieneMaja())
            {
                // Child products with IstIbu or IstSbu get a pupil/earning-incapacity text. Unlike
                // the texts further down, it has no leading line break.
                if (_elProdHv.IstIbu() || _elProdHv.IstSbu())
                {
                    if (_elProdHv.IstIbu())
                    {
                      _tarBeschreibung3 = "Bei Schul- bzw. Erwerbsunfähigkeit oder bei Schul- bzw. Erwerbsunfähigkeit infolge Pflegebedürftigkeit:\n" +
                               "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                    }
                    else
                    {
                      _tarBeschreibung3 = "Bei Schul- bzw. Erwerbsunfähigkeit oder bei Schul- bzw. Erwerbsunfähigkeit infolge Pflegebedürftigkeit:\n" +
                                 "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                    }
                }
            }
            else if (_elProdHv.IstIbu() || _elProdHv.IstSbu())
            {
                // Outside the child group, the XDU attribute suppresses the third block, matching
                // the XDU exclusion in the main chain. The texts set here begin with \n.
                if (!_prod.GetHauptVersicherung().Produktattribut.Contains(BT_ST_Produktattribut.XDU))
                {
                    // IstSbu is tested first, so a product with both flags uses this branch. The
                    // order is pupil/student, TarifeGarRentensteigerung, IstPTarif,
                    // IstCTarif(insuredPerson), then a plain fallback, so every IstSbu path sets
                    // the third block.
                    if (_elProdHv.IstSbu())
                    {
                        if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                             _tarBeschreibung3 = "\nBei Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit:\n" +
                                         "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                        }
                        else if (TarifeGarRentensteigerung(_elProdHv))
                        {
                             _tarBeschreibung3 = "\nBei Berufsunfähigkeit bzw. Pflegebedürftigkeit (Comfort-Schutz):\n" +
                                    "Beitragsfreiheit sowie Zahlung einer monatlichen Rente mit einer garantierten jährlichen Rentensteigerung nach Rentenbeginn";
                        }
                        else if (_prod.IstPTarif())
                        {
                             // IstPTarif selects the premium-protection label; the IstCTarif
                             // branch below uses the comfort-protection label.
                             _tarBeschreibung3 = "\nBei Berufsunfähigkeit bzw. Pflegebedürftigkeit (Premium-Schutz):\n" +
                                        "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                        }
                        else if (_prod.IstCTarif(insuredPerson))
                        {
                            // The service-incapacity wording is used only when the main insurance
                            // is a BT_ArbeitskraftAbsicherung and HatDUoderSoldatenklausel holds.
                            // The is test runs first, so the as cast is not null when the method
                            // is called.
                            if (_elProdHv is BT_ArbeitskraftAbsicherung && (_elProdHv as BT_ArbeitskraftAbsicherung).HatDUoderSoldatenklausel()) // Rieste004
                            {
                               _tarBeschreibung3 = "\n"+"Bei Berufs-/Dienstunfähigkeit bzw. Pflegebedürftigkeit (Comfort-Schutz):\n" +
                                      "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                            }
                            else
                            {
                                _tarBeschreibung3 = "\n"+"Bei Berufsunfähigkeit bzw. Pflegebedürftigkeit (Comfort-Schutz):\n" +
                                       "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                            }
                        }
                        else
                        {
                             // The fallback text has no protection label in parentheses.
                             _tarBeschreibung3 = "\n"+"Bei Berufsunfähigkeit bzw. Pflegebedürftigkeit:\n" +
                                        "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                        }
                    }
                    else if (_elProdHv.IstIbu())
                    {
                        // The IstIbu order matches IstSbu but has no IstPTarif step. The final
                        // else makes sure this path always sets the third block.
                        if (_prod.HatSchuelerBU(PersonenListe) || _prod.HatStudentBU(PersonenListe))
                        {
                             _tarBeschreibung3 = "\nBei Schul- bzw. Erwerbsunfähigkeit oder Pflegebedürftigkeit:\n" +
                                         "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                        }
                        else if (TarifeGarRentensteigerung(_elProdHv))
                        {
                             _tarBeschreibung3 = "\nBei Berufsunfähigkeit bzw. Pflegebedürftigkeit (Comfort-Schutz):\n" +
                                    "Beitragsfreiheit sowie Zahlung einer monatlichen Rente mit einer garantierten jährlichen Rentensteigerung nach Rentenbeginn";
                        }
                        else if (_prod.IstCTarif(insuredPerson))
                        {
                             _tarBeschreibung3 = "\nBei Berufsunfähigkeit bzw. Pflegebedürftigkeit (Comfort-Schutz):\n" +
                                        "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                        }
                        else
                        {
                             _tarBeschreibung3 = "\nBei Berufsunfähigkeit bzw. Pflegebedürftigkeit:\n" +
                                        "Beitragsfreiheit sowie Zahlung einer monatlichen Rente";
                        }
                    }
                }
          }
        }
    }
}
