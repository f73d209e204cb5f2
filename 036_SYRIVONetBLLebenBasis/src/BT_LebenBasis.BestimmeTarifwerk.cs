/*
 * Chooses a short tariff-code string for a life-insurance product by walking an ordered decision
 * tree over the product's occupational-pension (BAV) route and its main insurance. The main
 * insurance's runtime type, its product attributes and further attributes, and helper predicates
 * such as IstComfortRente, IstNES or IstSgu select the code. Tests run in a fixed order and the
 * first match returns, so the same attribute can lead to different codes depending on which
 * earlier branch caught the product.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Returns an empty string when the product or its main insurance is null; otherwise every
        /// path ends in a non-empty code.
        /// </summary>
        public static string BestimmeTarifwerk(BT_Produkt _lebenProdukt)
        {
            BT_Elementarprodukt hauptVersicherung;
            // Short-circuiting means GetHauptVersicherung is only called on a non-null product,
            // and its result is kept in hauptVersicherung for all later tests.
            if (_lebenProdukt == null || ((hauptVersicherung = _lebenProdukt.GetHauptVersicherung()) == null))
            {
                return string.Empty;
            }
            // The BAV route is tested before any attribute, so a Pensionsfonds product gets NPFR
            // whatever its main insurance carries.
            if ((_lebenProdukt.BAV != null) && (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds))
            {
                return "NPFR";
            }
            if ((_lebenProdukt.BAV != null) 
                && (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionskasse)
            )
            {
                // For a Pensionskasse route, BAVRente on the main insurance gives NPKR and
                // anything else gives NPKFR.
                if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente))
                {
                    return "NPKR";
                }
                return "NPKFR";
            }

            // Every path in this branch returns, so products with this attribute never reach the
            // pledge, Rente, NES or SGU tests further down.
            if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BerufsunfaehigkeitsAbsicherung))
            {
                // BUAlleinstehend wins over the pledge attributes: a main insurance with both
                // BUAlleinstehend and FirmenzusageBAV gets BSBU, not NBP.
                if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BUAlleinstehend))
                {
                    return "BSBU";
                }
                // Any one of the three pledge attributes is enough.
                if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FirmenzusageBAV) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.SteuerbegünstigteVersorgungszusage) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.UnmittelbareVersorgungszusage))
                {
                    return "NBP";
                }
                // Type test on the main insurance's runtime type; non-Rente main insurances fall
                // through to the capitalisation and fund tests.
                if (hauptVersicherung is BT_Rente)
                {
                    if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente))
                    {
                        if (_lebenProdukt.GetHauptVersicherung().IstComfortRente())
                        {
                            return "NB";
                        }
                        return "NBR";
                    }
                    // This test comes before the ProduktPruefungVermittlungsprozess check, so a
                    // ComfortRente that also has that further attribute still gets NBF, not NBFRP.
                    if ((hauptVersicherung.IstInvestGarant() && hauptVersicherung.IstBieneMaja()) || hauptVersicherung.IstComfortRente())
                    {
                        return "NBF";
                    }
                    if (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ProduktPruefungVermittlungsprozess))
                    {
                        return "NBFRP";
                    }
                    return "NBFR";
                }
                // The capitalisation test precedes the fund test, so a fund-linked capitalisation
                // tariff gets KB.
                if (hauptVersicherung.IstKapitalisierungstarif())
                {
                    return "KB";
                }
                if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))
                {
                    return "NBF";
                }
                return "NB";
            }

            // Outside the BU branch the same three pledge attributes yield NP instead of NBP.
            if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.FirmenzusageBAV) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.SteuerbegünstigteVersorgungszusage) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.UnmittelbareVersorgungszusage))
            {
                return "NP";
            }
            if (hauptVersicherung is BT_Rente)
            {
                if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente))
                {
                    // Fund-linked plus Altersrente returns N before any further-attribute test is
                    // looked at.
                    if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01) && hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Altersrente))
                    {
                        return "N";
                    }
                    // NIRP needs both further attributes; with only
                    // ProduktPruefungVermittlungsprozess the next test returns NRP.
                    if ((hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente)) && (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.FondsgebundenjalveNexeinrichtung)) &&
                        (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ProduktPruefungVermittlungsprozess))
                       )
                    {
                        return "NIRP";
                    }
                    if ((hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente)) && (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ProduktPruefungVermittlungsprozess)))
                    {
                        return "NRP";
                    }
                    // The DaxRente test comes after the ProduktPruefung tests, so a DaxRente
                    // carrying that further attribute gets NRP rather than NIR.
                    if ((hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente)) && (hauptVersicherung.IstDaxRente()))
                    {
                        return "NIR";
                    }
                    return "NR";
                }
                if ((hauptVersicherung.IstInvestGarant() && hauptVersicherung.IstBieneMaja()) || (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01) &&
                    (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.InvestmentRente) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fond) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))))
                {
                    // InvestGarant with BieneMaja and no co-insured person gives NFR; with a
                    // co-insured person, or when only the fund attributes matched, the result is
                    // NF.
                    if ((hauptVersicherung.IstInvestGarant() && hauptVersicherung.IstBieneMaja())
                        && hauptVersicherung.MitversichertePerson == null
                       )
                    {
                        return "NFR";
                    }
                    return "NF";
                }
                else
                {
                    // A non-fund Rente without BAVRente gets NFRP when
                    // ProduktPruefungVermittlungsprozess is set, otherwise NFR.
                    if (hauptVersicherung.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.ProduktPruefungVermittlungsprozess))
                    {
                        return "NFRP";
                    }
                    return "NFR";
                }
            }
            else if (hauptVersicherung.IstNES())
            {
                // Reached only for a main insurance that is not a BT_Rente and carries neither the
                // BU nor any pledge attribute.
                return "NES";
            }
            else if (_lebenProdukt.IstSgu())
            {
                // Unlike the other tests, this one is asked of the whole product rather than of
                // its main insurance.
                return "SGU";
            }
            else
            {
                // BUAlleinstehend without the BU protection attribute lands here; BAVRente then
                // chooses SBU over IBU.
                if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BUAlleinstehend))
                {
                    if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.BAVRente))
                    {
                        return "SBU";
                    }
                    return "IBU";
                }
                else if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.ArbeitskraftabsicherungMitNachversicherungsgarantie))
                {
                    // Checked before the collective and fund tests, so it wins when several of
                    // these attributes are present.
                    return "IBA";
                }
                else if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Kollektivlebensversicherung))
                {
                    // Collective life insurance is tested before the plain fund branch, so a
                    // fund-linked collective contract gets NFV, not NF.
                    if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))
                    {
                        return "NFV";
                    }
                    else
                    {
                        return "NV";
                    }
                }
                else if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))
                {
                    if (hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.InvestmentRente) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fond) || hauptVersicherung.Produktattribut.Contains(BT_ST_Produktattribut.Fondsgebunden_01))
                    {
                        return "NF";
                    }

                    return "NFR";
                }
                else if (_lebenProdukt.GetHauptVersicherung().Produktgruppe == BT_ST_Produktgruppe.Kapitalisierungsprodukt)
                {
                    // This branch uses the main insurance's product group, whereas the BU branch
                    // used IstKapitalisierungstarif; the two can disagree for the same main
                    // insurance.
                    return "K";
                }

                // Fallback for a non-Rente main insurance that matched none of the tests above.
                return "N";
            }
        }
    }
}
