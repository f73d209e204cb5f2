/*
 * Classifies the health insurance products of the current print case by the tariffs they contain.
 * The instance checks pick from KrankenProdukte only the products that are non-null, have
 * elementary products, and whose first insured person resolves through HolePartner to a BT_Person.
 * They then test each of these products with a per-product check and return false on the first
 * failure. They return true only if at least one product passed, so an empty selection yields
 * false. The static per-product helpers compare the non-blank TarifIDs of a product's BT_Tarif
 * elements with KV_TarifID values, and nothing here writes any state.
 */
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using System.Linq;
using SYRIVO.Net.BL.KrankenDruck;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        #region Private Methoden

        #region Produkte prüfen

        #region Pflegeversicherung

        /// <summary>
        /// True when the product passes HatPflegeversicherung and none of its tariffs is one of the
        /// four BonusMyFlex NPV variants. If HatPflegeversicherung holds and the product has no
        /// usable tariffs, the result is also true.
        /// </summary>
        private static bool HatPflegeversicherungNurNPV(BT_KrankenProdukt krankenProdukt)
        {
            if (HatPflegeversicherung(krankenProdukt))
            {
                // Null tariffs and tariffs with blank IDs are filtered out, so they can never
                // cause a rejection here or in the other helpers that use the same filter.
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    // One matching NPV tariff is enough to reject the whole product, no matter
                    // what the other tariffs are.
                    if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPVZ690)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPv)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPvn)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPvz))
                        return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the other instance checks, this is an any-of test: it returns true as soon as one
        /// qualifying product reports HatTG6, and false if none does.
        /// </summary>
        private bool IstAktionTG6()
        {
            // OfType drops null entries, but this filter, unlike the others, does not require the
            // product to have elementary products.
            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.OfType<BT_KrankenProdukt>().Where(kp => kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (krankenProdukt.HatTG6())
                    return true;
            }
            return false;
        }
       
        /// <summary>
        /// All-of test built on IstPflegeversicherungNurNPV. For example, with two person products,
        /// the first holding only PFL and the second holding PFL and TKB, the loop sets the flag on
        /// the first and returns false on the second.
        /// </summary>
        private bool IstPflegjalvenexNPV()
        {
            bool istNpV = false;

            // Products that fail this filter are skipped entirely, so they neither pass nor fail
            // the check. HolePartner is called separately for each candidate product.
            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                // The flag only records that at least one product passed, and any failing product
                // ends the loop at once.
                if (IstPflegeversicherungNurNPV(krankenProdukt))
                    istNpV = true;
                else
                    return false;
            }

            return istNpV;
        }

        /// <summary>
        /// True only if the product has at least one usable tariff and every usable tariff is PFL.
        /// For example, [PFL, PFL] gives true, [PFL, TKB] returns false at TKB, and a null product
        /// or one with no tariffs gives false.
        /// </summary>
        private static bool IstPflegeversicherungNurNPV(BT_KrankenProdukt krankenProdukt)
        {
            bool vorhanden = false;

            if (krankenProdukt != null)
            {
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.PFL))
                        vorhanden = true;
                    else
                        return false;
                }
            }

            return vorhanden;
        }

        /// <summary>
        /// With the flag set, each product is judged by its own IstPflegeversicherung method;
        /// otherwise the static tariff list below is used. Both branches apply the same all-of rule
        /// with the same product filter.
        /// </summary>
        private bool IstPflegeversicherung(bool prüfeVersicherungsart = false)
        {
            bool vorhanden = false;
            // Callers that omit the argument get the tariff-list variant.
            if (prüfeVersicherungsart)
            {
                foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
                {
                    if (krankenProdukt.IstPflegeversicherung())
                        vorhanden = true;
                    else
                        return false;
                }
            }
            else
            {
                foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
                {
                    if (IstPflegeversicherung(krankenProdukt))
                        vorhanden = true;
                    else
                        return false;
                }
            }

            return vorhanden;
        }

        /// <summary>
        /// Accepts the four BonusMyFlex NPV variants and PFL. Because this list includes the NPV
        /// tariffs that HatPflegeversicherungNurNPV rejects, a product with only an NPV tariff
        /// passes this check but not that one.
        /// </summary>
        private static bool IstPflegeversicherung(BT_KrankenProdukt krankenProdukt)
        {
            bool vorhanden = false;

            if (krankenProdukt != null)
            {
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPVZ690)
                                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPv)
                                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPvn)
                                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPvz)
                                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.PFL))
                        vorhanden = true;
                    else
                        return false;
                }
            }

            return vorhanden;
        }

        #endregion // Pflegeversicherung

        #region Wartezeiten

        /// <summary>
        /// The default is the reverse of the other helpers: a null product or one without usable
        /// tariffs returns true. Any tariff outside these nine IDs returns false, so [KSK,
        /// TheraMed104] gives true while [KSK, TKB] gives false.
        /// </summary>
        private static bool IstKrankenversicherungOhneWartezeitTarife(BT_KrankenProdukt krankenProdukt)
        {
            if (krankenProdukt != null)
            {
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    if (tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.GesundheitsCheck)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPVZ690)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPv)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPvn)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNPvz)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexPrimaDirekt)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.KSK)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.TheraMed104)
                        && tarif.TarifID != KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNoFrei))
                        return false;
                }
            }

            return true;
        }

        #endregion //Wartezeiten

        #region Zusatzversicherung

        /// <summary>
        /// All-of test that delegates the per-product decision to the product's own
        /// IstZusatzversicherung method.
        /// </summary>
        private bool IstZusatzversicherung()
        {
            bool vorhanden = false;

            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (krankenProdukt.IstZusatzversicherung())
                    vorhanden = true;
                else
                    return false;
            }

            return vorhanden;
        }

        #endregion // Zusatzversicherung

        #region Vollversicherung

        /// <summary>
        /// Same all-of pattern, using the product's IstVollversicherung method.
        /// </summary>
        private bool IstVollversicherung()
        {
            bool vorhanden = false;

            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (krankenProdukt.IstVollversicherung())
                    vorhanden = true;
                else
                    return false;
            }

            return vorhanden;
        }

        #endregion // Vollversicherung

        #region Beihilfeversicherung

        /// <summary>
        /// Same all-of pattern, using the product's IstBeihilfe method.
        /// </summary>
        private bool IstBeihilfeversicherung()
        {
            bool vorhanden = false;

            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (krankenProdukt.IstBeihilfe())
                    vorhanden = true;
                else
                    return false;
            }

            return vorhanden;
        }
        #endregion // Beihilfeversicherung

        #region Brillenversicherung

        /// <summary>
        /// The only check here that reads the application instead of the product list; a null
        /// Antrag yields false.
        /// </summary>
        private bool IstBrillenversicherung()
        {
            return Antrag != null && Antrag.IstBrilleVersicherung();
        }

        #endregion //Brillenversicherung

        #region Zahnversicherung

        /// <summary>
        /// All-of test over the qualifying products, using the static tariff check below.
        /// </summary>
        private bool IstZahnversicherung()
        {
            bool vorhanden = false;

            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (IstZahnversicherung(krankenProdukt))
                    vorhanden = true;
                else
                    return false;
            }

            return vorhanden;
        }

        /// <summary>
        /// A product passes if all of its usable tariffs are BonusFix, BonusPlan or
        /// BonusMyFlexNoFrei, and there is at least one. BonusMyFlexNoFrei is also on the
        /// waiting-time list, so a product holding only that tariff passes both checks.
        /// </summary>
        private static bool IstZahnversicherung(BT_KrankenProdukt krankenProdukt)
        {
            bool vorhanden = false;

            if (krankenProdukt != null)
            {
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusFix)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusPlan)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.BonusMyFlexNoFrei))
                    {
                        vorhanden = true;
                        continue;
                    }
                    else
                        return false;
                }
            }

            return vorhanden;
        }

        #endregion //Zahnversicherung

        #region Tagegeldversicherung

        /// <summary>
        /// All-of test over the qualifying products, using the static tariff check below.
        /// </summary>
        private bool IstTagegeldversicherung()
        {
            bool vorhanden = false;

            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (IstTagegeldversicherung(krankenProdukt))
                    vorhanden = true;
                else
                    return false;
            }

            return vorhanden;
        }

        /// <summary>
        /// The accepted set is the eleven IDs listed, TKB through TVTP plus TARIFGARANT. A product
        /// mixing one of these with any other tariff, for example [TKB, PFL], returns false.
        /// </summary>
        private static bool IstTagegeldversicherung(BT_KrankenProdukt krankenProdukt)
        {
            bool vorhanden = false;

            if (krankenProdukt != null)
            {
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TKB)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TKH)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TKK)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TKT)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TVK)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TVKP)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TVR)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TVRP)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TVT)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TVTP)
                        || tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.TARIFGARANT))
                        vorhanden = true;
                    else
                        return false;
                }
            }

            return vorhanden;
        }

        #endregion // Tagegeldversicherung

        #region Laufzeit

        /// <summary>
        /// Requires every usable tariff of every qualifying product to have a term equal to the
        /// given number of years.
        /// </summary>
        private bool IstKrankenversicherungLaufzeitJahre(int laufzeit)
        {
            bool vorhanden = false;
            // The product filter is the same as in the other instance checks, so products without
            // a person-type first insured are ignored here as well.
            foreach (BT_KrankenProdukt krankenProdukt in KrankenProdukte.Where(kp => kp != null && kp.Elementarprodukt.Count > 0 && kp.VersichertePerson.FirstOrDefault() != null && HolePartner(kp.VersichertePerson.FirstOrDefault().PartnerID) is BT_Person))
            {
                if (IstKrankenversicherungLaufzeitJahre(krankenProdukt, laufzeit))
                    vorhanden = true;
                else
                    return false;
            }

            return vorhanden;
        }

        /// <summary>
        /// The comparison is exact equality on KVTarifInfos.LaufzeitJahre. With laufzeit 10,
        /// tariffs of 10 and 10 years give true, and 10 and 5 years return false at the second
        /// tariff. A product with no usable tariffs gives false.
        /// </summary>
        private static bool IstKrankenversicherungLaufzeitJahre(BT_KrankenProdukt krankenProdukt, int laufzeit)
        {
            bool vorhanden = false;
            if (krankenProdukt != null)
            {
                foreach (BT_Tarif tarif in (krankenProdukt.Elementarprodukt.OfType<BT_Tarif>().Where(t => t != null && !string.IsNullOrWhiteSpace(t.TarifID))))
                {
                    // One tariff with a different term rejects the product, even if all the other
                    // tariffs match.
                    if (KVTarifInfos.LaufzeitJahre(tarif) == laufzeit)
                        vorhanden = true;
                    else
                        return false;
                }
            }

            return vorhanden;
        }

        #endregion // Laufzeit

        #endregion //Produkte prüfen

        #endregion //Private

    }
}
