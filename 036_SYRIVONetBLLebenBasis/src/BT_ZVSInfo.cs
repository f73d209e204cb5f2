/*
 * Lists the supplementary insurances allowed for a product and decides whether surplus investment
 * for supplementary insurances can be offered. The allowed list comes entirely from the tariff
 * limits passed in; the enum only names the possible supplementary-insurance codes.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZVSInfo
    {
        /// <summary>
        /// Zusatzversicherungen im Rahmen der BU-Versicherung nach selekiertem TB-Produkt.
        /// </summary>
        public enum BT_Zusatzversicherungen
        {
            B,
            Bp,
            R,
            Ra,
            Rd,
            RR,
            UB, 
            UR,
            TZ,
            RZ,
            UZ,
            SH,
            SHB,
            SHR,
            BSH,
            BaB,
            BaBp,
            BaRRd,
            BaRenteR,
            BaRenteRa,
            BaRenteRd,
            BaSH,
            RSH,
            SGU_UR,
        }

        public static List<BT_AuswahlEintrag<string>> ZVSErlaubt(BT_Produkt _produkt, BT_TarifBegrenzungen _btTarifBegrenzungen, BT_TarifBegrenzungen.BT_PersonEnum? _personEnum = null)
        {

            // The optional person narrows the search; null is passed through unchanged.
            return _btTarifBegrenzungen.SucheZusatzversicherungen(_produkt, _personEnum);
        }

        public static bool AnlageUeberschuesseZVSErlaubt(BT_Produkt _produkt, BT_Person _person)
        {

            // Requires a disability product plus at least one of the three supplementary checks
            // for this person; evaluation stops at the first check that matches.
            return _produkt.IstBerufsunfaehigkeit() &&
                     (_produkt.HatZvsSchnellHilfe(_person)
                     || _produkt.HatUB(_person)
                     || _produkt.HatUR(_person));
        }
    }
}
