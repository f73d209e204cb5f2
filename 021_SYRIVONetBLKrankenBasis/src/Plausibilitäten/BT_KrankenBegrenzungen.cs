using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Kranken;

namespace SYRIVO.Net.BL.KrankenBasis.Plausibilitäten
{
    /// <summary>
    /// Limits and fixed amounts of the health tariffs.
    /// </summary>
    public class BT_KrankenBegrenzungen
    {
        /// <summary>
        /// Monthly state subsidy of the subsidised long-term care tariff (NPV), in euros.
        /// </summary>
        public const decimal FoerderungNPV = 5.00m;

        /// <summary>Highest daily rate of a single care tariff (PTF or PTS), in euros.</summary>
        public const int MaxTagessatzPTFbzwPTS = 100;

        /// <summary>Highest sum of the daily rates of the care tariffs PTF and PTS, in euros.</summary>
        public const int MaxTagessatzPTFplusPTS = 100;

        /// <summary>Lowest daily rate of the care tariff PTS, in euros.</summary>
        public const int MinTagessatzPTS = 5;

        /// <summary>Highest daily rate of the care tariff PTS for persons under 21, in euros.</summary>
        public const int MaxTagessatzPTSJugendliche = 50;

        /// <summary>
        /// Lowest sum of the level-3 care daily rates (PTF, PJE, PJU), in euros. Some modules set
        /// their own minimum.
        /// </summary>
        public static int MinAbsicherungPTFStufe3 = 50;

        /// <summary>Highest daily rate of the hospital daily allowance (KHT) from age 21, in euros.</summary>
        public const int MaxTagessatzKHT = 100;

        /// <summary>Highest daily rate of the hospital daily allowance (KHT) under age 21, in euros.</summary>
        public const int MaxTagessatzKHTKinderJugendliche = 50;

        /// <summary>Lowest daily rate of the hospital daily allowance (KHT), in euros.</summary>
        public const int MinTagessatzKHT = 5;

        /// <summary>Lowest daily rate of the daily sickness allowance for employees (TA), in euros.</summary>
        public const int MinTagessatzTA = 5;

        /// <summary>Lowest monthly own premium of the subsidised care tariff NPV, in euros.</summary>
        public const decimal MinBeitragNPV = 5m;

        /// <summary>
        /// Lowest daily rate of the subsidised care tariff NPV, in euros: 600 euros a month in the
        /// highest care grade, at 30 days a month.
        /// </summary>
        public const int MinTagessatzNPV = 20;

        /// <summary>Lowest monthly amount of the premium relief tariff (BET), in euros.</summary>
        public const int MinBeitragsentlastungBET = 10;

        /// <summary>Lowest manual risk surcharge, in percent.</summary>
        public const int MinRisikozuschlagProzent = 0;

        /// <summary>Highest manual risk surcharge, in percent.</summary>
        public const int MaxRisikozuschlagProzent = 200;

        /// <summary>Entry age from which a medical report is needed for a full insurance.</summary>
        public const int UntersuchungsberichtVollAbAlter = 50;

        /// <summary>Entry age from which a medical report is needed for a supplementary insurance.</summary>
        public const int UntersuchungsberichtZusatzAbAlter = 60;

        /// <summary>Lowest age of the policyholder.</summary>
        public const int MinEintrittsalter = 18;

        /// <summary>Lowest age at which a person insured with another private insurer can switch.</summary>
        public const int MinAlterWechselPKVZuEvrador = 18;

        /// <summary>
        /// Earliest start of the subsidised care tariffs (NPV/NPL): the start of the state subsidy
        /// on 1 January 2013.
        /// </summary>
        public static readonly DateTime MinVersicherungsBeginnPflege = new DateTime(2013, 1, 1);

        /// <summary>Earliest start of the tariff TG6; no date is set for it.</summary>
        public static readonly DateTime MinVersicherungsBeginnTG6 = DateTime.MinValue;

        /// <summary>
        /// Tariffs that take no manual risk surcharge: the subsidised care tariff and the
        /// compulsory long-term care insurance.
        /// </summary>
        public static readonly List<BT_Tarif.KV_TARIFE> AusschlussListeManuelleRisikozuschlaege =
            new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.NPV, BT_Tarif.KV_TARIFE.PVN, BT_Tarif.KV_TARIFE.PVB };

        /// <summary>
        /// Earliest start date a contract may be backdated to: the first day of the current month.
        /// </summary>
        public static DateTime MaxRueckdatierung
        {
            get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1); }
        }

        /// <summary>
        /// Earliest start of a health product: the backdating limit, for a product with a
        /// subsidised care tariff not before the start of the subsidy.
        /// </summary>
        public static DateTime MinVersicherungsBeginn(BT_KrankenProdukt _produkt)
        {
            DateTime beginn = MaxRueckdatierung;
            if (_produkt != null && _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstNPV())
                && MinVersicherungsBeginnPflege > beginn)
            {
                beginn = MinVersicherungsBeginnPflege;
            }
            return beginn;
        }

        /// <summary>
        /// Latest start of a health product: the first day of the month six months after the
        /// current one.
        /// </summary>
        public static DateTime MaxVersicherungsBeginn(BT_KrankenProdukt _produkt)
        {
            return MaxRueckdatierung.AddMonths(6);
        }
    }
}
