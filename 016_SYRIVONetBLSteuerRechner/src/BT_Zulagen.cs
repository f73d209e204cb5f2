/*
 * Holds the inputs for an allowance calculation and computes per-payment contribution and
 * allowance limits from year-tiered annual amounts. Each limit converts the payment mode to a
 * count per year with BT_DatenAllgemein.IntZahlweise and divides the annual amount by it; a count
 * of zero yields zero instead of a division error. GesBeitragFuerMaxZulage builds on
 * GesBeitragFuerMaxSteuer and MinEigenBeitrag.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;

namespace SYRIVO.Net.BL.SteuerRechner
{
    /// <summary>
    /// Daten zum Berechnen der Zulagen
    /// </summary>
    public class BT_ZulagenRechnerDaten
    {
        public decimal BeitragAnno { get; set; }
        public BT_BeitragEnum BeitragEnum { get; set; }
        public DateTime Beginn { get; set; }
        public BT_ZulagenDaten ZulagenDaten { get; set; }
        public BT_Person Person { get; set; }
    }

    public static class BT_ZulagenGroessen
    {
        /// <summary>
        /// maximales Alter des Kindes für Kinderzulage
        /// </summary>
        public static int MaxKindAlter()
        {
            return BT_Steuergroessen.MaxKindAlter();
        }

        /// <summary>
        /// Defaultwert des maximalen Alters des Kindes für Kinderzulage
        /// </summary>
        public static int DefaultKindFoerderHoechstAlter()
        {
            return BT_Steuergroessen.DefaultKindFoerderHoechstAlter();
        }

        /// <summary>
        /// minimaler Eigenbeitrag, den der Kunde einzahlen muss, um die "Zulage max" zu bekommen
        /// </summary>
        public static decimal GesBeitragFuerMaxSteuer(int _jahr, BT_ST_Zahlungsweise _zw, BT_ST_Foerderungsberechtigung? _foerderungDesPartners = null)
        {

            int zahlweise = BT_DatenAllgemein.IntZahlweise(_zw);

            decimal temp = 0;
            // Tiers are checked from the newest year downwards; before 2002 no tier matches and
            // temp stays 0.
            if (_jahr >= 2008)
            {
                temp = 2100;
            }
            else if (_jahr >= 2006)
            {
                temp = 1575;
            }
            else if (_jahr >= 2004)
            {
                temp = 1050;
            }
            else if (_jahr >= 2002)
            {
                temp = 525;
            }
            // The 60 is added only from 2012 and only when the partner's entitlement is passed;
            // the default null never matches.
            if (_jahr >= 2012 && _foerderungDesPartners == BT_ST_Foerderungsberechtigung.partner)
            {
                temp += 60;
            }

            // Decimal division without rounding, e.g. 2008 with 12 payments gives 2100 / 12 = 175.
            return (zahlweise == 0 ? 0 : temp / zahlweise);
        }

        /// <summary>
        /// maximaler Eigenbeitrag, den der Kunde einzahlen muﬂ, um die Zulage zu bekommen und dabei aber nicht die maxummale Zulage schon bekommen hat
        /// </summary>
        public static decimal GesBeitragFuerMaxZulage(int _jahr, decimal _brutto, BT_ST_Zahlungsweise _zw)
        {
            int zahlweise = BT_DatenAllgemein.IntZahlweise(_zw);

            decimal temp;
            if (_jahr >= 2008)
            {
                temp = _brutto * 0.04M;
            }
            else if (_jahr >= 2006)
            {
                temp = _brutto * 0.03M;
            }
            else if (_jahr >= 2004)
            {
                temp = _brutto * 0.02M;
            }
            else if (_jahr >= 2002)
            {
                temp = _brutto * 0.01M;
            }
            else
            {
                return 0;
            }

            // The income share is rounded to two places, then clamped between MinEigenBeitrag and
            // the GesBeitragFuerMaxSteuer limit without partner surcharge. Example: 2010, brutto
            // 30000, 12 payments: 1200 / 12 = 100, within [5, 175], so 100.
            decimal eigenBeitrag = zahlweise == 0 ? 0 : Math.Round(temp / zahlweise, 2);
            return Math.Max(Math.Min(eigenBeitrag, GesBeitragFuerMaxSteuer(_jahr, _zw, null)), MinEigenBeitrag(_zw));
        }

        /// <summary>
        /// minimaler Eigenbeitrag, der mindestens eingezahlt werden muﬂ, um eine Zulage zu bekommen
        /// immer 60 ¿ im Jahr
        /// </summary>
        public static decimal MinEigenBeitrag(BT_ST_Zahlungsweise _zw)
        {
            int zahlweise = BT_DatenAllgemein.IntZahlweise(_zw);
            // Both operands are int, so the quotient is whole: 60 / 12 gives 5.
            return zahlweise == 0 ? 0 : 60 / zahlweise;
        }

        /// <summary>
        /// Zulage als Grundzulage
        /// </summary>
        public static decimal MaxGrundZulage(int _jahr, BT_ST_Zahlungsweise _zw)
        {
            decimal maxZulage;

            int zahlweise = BT_DatenAllgemein.IntZahlweise(_zw);
            // Years before 2002 and a zero payment count both yield no allowance.
            if (zahlweise == 0 || _jahr < 2002)
            {
                return 0;
            }
            if (_jahr < 2004)
            {
                maxZulage = 38;
            }
            else if (_jahr < 2006)
            {
                maxZulage = 76;
            }
            else if (_jahr < 2008)
            {
                maxZulage = 114;
            }
            else
            {
                maxZulage = 154;
            }

            // Returned unrounded, e.g. 154 / 12.
            return maxZulage / zahlweise;
        }

        /// <summary>
        /// BerufseinsteigerBonus
        /// </summary>
        public static decimal MaxBerufsEinsteigerBonus(int _jahr, int _beginJahr, DateTime _gebDat,
                                                       BT_ST_Foerderungsberechtigung _foerderung,
                                                       BT_ST_Zahlungsweise _zw)
        {
            decimal maxZulage = 0;

            int zahlweise = BT_DatenAllgemein.IntZahlweise(_zw);
            // The cut-off is January 1st twenty-five years before the start year; for start year
            // 2010 it is 1985-01-01, and a birth date of 1985-03-01 qualifies because the
            // comparison is strictly later.
            DateTime limit = new DateTime(_beginJahr - 25, 1, 1);
            // The bonus applies only when the calculation year equals the start year, from 2008
            // on, and only for entitlement "selbst"; every other case returns 0.
            if (zahlweise != 0 && _foerderung == BT_ST_Foerderungsberechtigung.selbst && _jahr >= 2008 &&
                _jahr == _beginJahr && _gebDat > limit)
            {
                // Cast to decimal before dividing so fractions survive: 200 / 12 rounds to 16.67.
                maxZulage = Math.Round(200 / (decimal)zahlweise, 2);
            }
            return maxZulage;
        }

        /// <summary>
        /// Kinderzulage
        /// </summary>
        public static decimal MaxZulageProKind(int _jahr, int _gebJahrKind, BT_ST_Zahlungsweise _zw)
        {

            int zahlweise = BT_DatenAllgemein.IntZahlweise(_zw);
            if (zahlweise == 0 || _jahr < 2002)
            {
                return decimal.Zero;
            }

            if (_jahr < 2004)
            {
                return Math.Round(46 / (decimal)zahlweise, 2);
            }

            if (_jahr < 2006)
            {
                return Math.Round(92 / (decimal)zahlweise, 2);
            }

            if (_jahr < 2008)
            {
                return 138 / (decimal)zahlweise;
            }

            // From 2008 the amount depends on the child's birth year: children born before 2008
            // get the 185 tier, later ones the 300 tier.
            if (_gebJahrKind < 2008)
            {
                return Math.Round(185 / (decimal)zahlweise, 2);
            }

            // Both operands are int here, so the quotient is whole, e.g. 300 / 12 = 25.
            return (300/zahlweise);
        }

        public static decimal MaxZulageProKind(int _jahr, DateTime _gebDatKind, BT_ST_Zahlungsweise _zw)
        {
            // Only the year of the birth date is used; month and day have no effect.
            return MaxZulageProKind(_jahr, _gebDatKind.Year, _zw);
        }
    }
}
