/*
 * Converts payment-frequency and month enum values to integers and back, and parses enum values
 * from text. It also counts how many payments fall into the partial first year, the partial last
 * year or a date range. ZahlungImJahr, WertProZahlung and AnzahlDerZahlungenImEndRumpfJahr get the
 * yearly payment count from IntZahlweise. The end-year count is derived from
 * AnzahlDerZahlungenInBeginnRumpfJahr. No state is kept, and each method works only on its
 * arguments.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    public static class BT_DatenAllgemein
    {
        /// <summary>
        /// Maps a payment frequency to payments per year. A one-time payment counts as 1, like
        /// yearly. Any value not listed yields 0, which the methods below treat as invalid.
        /// </summary>
        public static int IntZahlweise(this BT_ST_Zahlungsweise _zw)
        {
            switch (_zw)
            {
                case BT_ST_Zahlungsweise.Jaehrlich_1:
                case BT_ST_Zahlungsweise.Einmalig_6:
                    return 1;

                case BT_ST_Zahlungsweise.Monatlich_8:
                    return 12;

                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    return 2;

                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    return 4;
            }
            return 0;
        }

        /// <summary>
        /// Null gives 0, the same result as an unknown frequency.
        /// </summary>
        public static int IntZahlweise(this BT_ST_Zahlungsweise? _zw)
        {
            if (!_zw.HasValue)
                return 0;

            return IntZahlweise(_zw.Value);
        }

        public static BT_ST_Zahlungsweise? ZahlweiseEnum(string _zwText)
        {
            // Checking the declared names first means only an exact, case-sensitive member name is
            // parsed. Numeric text or other casing yields null instead of reaching Enum.Parse.
            bool contain = Enum.GetNames(typeof(BT_ST_Zahlungsweise)).Contains<string>(_zwText);
            if (contain == true)
                return (BT_ST_Zahlungsweise)Enum.Parse(typeof(BT_ST_Zahlungsweise), _zwText);
            else
                return null;
        }

        public static int IntMonat(this BT_ST_Monat _monat)
        {
            switch (_monat)
            {
                case BT_ST_Monat.Januar_01:
                    return 1;

                case BT_ST_Monat.Februar_02:
                    return 2;

                case BT_ST_Monat.Maerz_03:
                    return 3;

                case BT_ST_Monat.April_04:
                    return 4;

                case BT_ST_Monat.Mai_05:
                    return 5;

                case BT_ST_Monat.Juni_06:
                    return 6;

                case BT_ST_Monat.Juli_07:
                    return 7;

                case BT_ST_Monat.August_08:
                    return 8;

                case BT_ST_Monat.September_09:
                    return 9;

                case BT_ST_Monat.Oktober_10:
                    return 10;

                case BT_ST_Monat.November_11:
                    return 11;

                case BT_ST_Monat.Dezember_12:
                    return 12;
            }
            // Any value outside the twelve listed months yields 0.
            return 0;
        }

        public static int IntMonat(this BT_ST_Monat? _monat)
        {
            if (!_monat.HasValue)
                return 0;

            return IntMonat(_monat.Value);
        }
        /// <summary>
        /// Inverse of IntMonat: 1 to 12 give the month, and anything else, including 0, gives null.
        /// </summary>
        public static BT_ST_Monat? MonatAusInt(int _monat)
        {
            switch (_monat)
            {
                case 1:
                    return BT_ST_Monat.Januar_01;
                    

                case 2:
                    return BT_ST_Monat.Februar_02;

                case 3:
                    return BT_ST_Monat.Maerz_03;

                case 4:
                    return BT_ST_Monat.April_04;

                case 5:
                    return BT_ST_Monat.Mai_05;

                case 6:
                    return BT_ST_Monat.Juni_06;

                case 7:
                    return BT_ST_Monat.Juli_07;

                case 8:
                    return BT_ST_Monat.August_08;

                case 9:
                    return BT_ST_Monat.September_09;

                case 10:
                    return BT_ST_Monat.Oktober_10;

                case 11:
                    return BT_ST_Monat.November_11;

                case 12:
                    return BT_ST_Monat.Dezember_12;
            }
            return null;
        }
        /// <summary>
        /// Puts a month and a year on one continuous month scale so that two pairs can be compared
        /// or subtracted. For example, month 11 of year 10 gives 131 and month 1 of year 11 gives
        /// 133, which are two months apart.
        /// </summary>
        public static int ZeitWert(int _monat, int _jahr)
        {
            return _monat + 12 * _jahr;
        }
        /// <summary>
        /// Enum.TryParse accepts member names and numeric strings, so a number with no matching
        /// member still returns a value. Text that does not parse returns null.
        /// </summary>
        public static T? GetEnumAusText<T>(this string _enumText) where T : struct
        {
            T Result;
            if (Enum.TryParse(_enumText, out Result))
                return Result;
            else
                return null;
        }

        /// <summary>
        /// Returns the member whose EnumMemberAttribute value equals str exactly, or default(T),
        /// numeric value 0, when none does. Every member must carry exactly one EnumMemberAttribute
        /// because Single throws otherwise, and T must be an enum for Enum.GetNames.
        /// </summary>
        public static T GetEnumAusValue<T>(string str)
        {
            Type enumType = typeof(T);
            string[] names = Enum.GetNames(enumType);
            foreach (string name in names)
            {
                if (enumType.GetField(name).GetCustomAttributes(typeof(EnumMemberAttribute), true).Cast<EnumMemberAttribute>().Single().Value == str)
                {
                    return (T)Enum.Parse(enumType, name);
                }
            }
            return default(T);
        }
        #region "Zahlungsweise und Beginnmonat"

        /// <summary>
        /// An unknown month becomes 0 through IntMonat and so yields 0 below.
        /// </summary>
        public static decimal ZahlungImJahr(decimal _wert, BT_ST_Monat _beginnMonat, BT_ST_Zahlungsweise _zw)
        {
            return ZahlungImJahr(_wert, IntMonat(_beginnMonat), _zw);
        }

        /// <summary>
        /// Amount payable in the first calendar year when payments of _wert start in _beginnMonat:
        /// the number of payments left in that year times _wert. For example, quarterly from month
        /// 5 takes the ≤ 6 branch, so 100 gives 300, and monthly from month 4 gives 100 * (13 - 4)
        /// = 900.
        /// </summary>
        public static decimal ZahlungImJahr(decimal _wert, int _beginnMonat, BT_ST_Zahlungsweise _zw)
        {
            int zweise = IntZahlweise(_zw);
            // An unknown frequency or a month outside 1 to 12 yields 0.
            if (zweise == 0 || _beginnMonat > 12 || _beginnMonat < 1)
            {
                return 0m;
            }
            else if (_beginnMonat == 1 || _zw == 0 || _zw == BT_ST_Zahlungsweise.Einmalig_6)
            {
                return _wert * zweise;
            }
            switch (_zw)
            {
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    if (_beginnMonat <= 6)
                        return _wert * 2;
                    else
                        return _wert;

                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    if (_beginnMonat <= 3)
                        return _wert * 4;
                    else if (_beginnMonat <= 6)
                        return _wert * 3;
                    else if (_beginnMonat <= 9)
                        return _wert * 2;
                    else
                        return _wert;

                // Counts the remaining months including the start month, so start month 12 gives
                // one payment.
                case BT_ST_Zahlungsweise.Monatlich_8:
                    return _wert * (13 - _beginnMonat);
            }
            // Reached by Jaehrlich_1 with a start month after January, which therefore yields 0.
            return 0;
        }

        /// <summary>
        /// Reverse of ZahlungImJahr: divides the first-year amount by the number of payments in
        /// that year, using the same branches. For example, 900 quarterly from month 5 gives 900 /
        /// 3 = 300, and 900 monthly from month 4 gives 900 / 9 = 100.
        /// </summary>
        public static decimal WertProZahlung(decimal _zahlungAnno, int _beginnMonat, BT_ST_Zahlungsweise _zw)
        {
            int zweise = IntZahlweise(_zw);
            if (zweise == 0 || _beginnMonat > 12 || _beginnMonat < 1)
            {
                return 0m;
            }
            else if (_beginnMonat == 1 || _zw == 0 || _zw == BT_ST_Zahlungsweise.Einmalig_6)
            {
                // A January start or a one-time payment divides by the full yearly count.
                return _zahlungAnno / zweise;
            }
            switch (_zw)
            {
                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    if (_beginnMonat <= 6)
                        return _zahlungAnno / 2;
                    else
                        return _zahlungAnno;

                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    if (_beginnMonat <= 3)
                        return _zahlungAnno / 4;
                    else if (_beginnMonat <= 6)
                        return _zahlungAnno / 3;
                    else if (_beginnMonat <= 9)
                        return _zahlungAnno / 2;
                    else
                        return _zahlungAnno;

                case BT_ST_Zahlungsweise.Monatlich_8:
                    // The month was already checked to be 1 to 12, so the divisor ranges from 12
                    // down to 1 and is never 0.
                    return _zahlungAnno / (13 - _beginnMonat);
            }
            return 0;
        }

        /// <summary>
        /// Number of payments in the partial start year, using the same quarter and half-year
        /// boundaries as ZahlungImJahr. Einmalig_6 and the enum value 0 give 1 for any month.
        /// Jaehrlich_1, and months outside 1 to 12 for the other frequencies, match no branch and
        /// give 0.
        /// </summary>
        public static int AnzahlDerZahlungenInBeginnRumpfJahr(int _beginnMonat, BT_ST_Zahlungsweise _zw)
        {
            if (_zw == BT_ST_Zahlungsweise.Monatlich_8 && _beginnMonat >= 1 && _beginnMonat <= 12)
                return 13 - _beginnMonat;
            if (_zw == BT_ST_Zahlungsweise.Einmalig_6
                || _zw == 0
                || (_zw == BT_ST_Zahlungsweise.Halbjaehrlich_2 && _beginnMonat >= 7 && _beginnMonat <= 12)
                || (_zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && _beginnMonat >= 10 && _beginnMonat <= 12))
                return 1;
            if ((_zw == BT_ST_Zahlungsweise.Halbjaehrlich_2 && _beginnMonat >= 1 && _beginnMonat <= 6)
                || (_zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && _beginnMonat >= 7 && _beginnMonat <= 9))
                return 2;
            if (_zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && _beginnMonat >= 1 && _beginnMonat <= 3)
                return 4;
            if (_zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4 && _beginnMonat >= 4 && _beginnMonat <= 6)
                return 3;

            return 0;
        }

        /// <summary>
        /// Payments left for the partial end year: the yearly count minus those already made in the
        /// start year, so both parts together make one full year. For example, quarterly from month
        /// 5 gives 4 - 3 = 1, monthly from month 4 gives 12 - 9 = 3, and a January start gives 0.
        /// </summary>
        public static int AnzahlDerZahlungenImEndRumpfJahr(int _beginnMonat, BT_ST_Zahlungsweise _zw)
        {
            if (_zw == BT_ST_Zahlungsweise.Einmalig_6 || _zw == 0)
                return 0;
            if (_zw == BT_ST_Zahlungsweise.Halbjaehrlich_2 || _zw == BT_ST_Zahlungsweise.Vierteljaehrlich_4 || _zw == BT_ST_Zahlungsweise.Monatlich_8)
            {
                if (_beginnMonat >= 1 && _beginnMonat <= 12)
                {
                    int anz = AnzahlDerZahlungenInBeginnRumpfJahr(_beginnMonat, _zw);
                    return IntZahlweise(_zw) - anz;
                }
            }

            return 0;
        }

        /// <summary>
        /// Counts due dates from _beginn (inclusive) up to but not including _ende. An end not
        /// after the start gives 0, a one-time payment always gives 1, and unlisted frequencies
        /// give 0.
        /// </summary>
        public static int AnzahlDerZahlungen(DateTime _beginn, DateTime _ende, BT_ST_Zahlungsweise _zw)
        {
            if (_zw == BT_ST_Zahlungsweise.Einmalig_6)
                return 1;

            int zweise;
            switch (_zw)
            {
                case BT_ST_Zahlungsweise.Monatlich_8:
                    // Here zweise is the interval in months between payments, not payments per
                    // year.
                    zweise = 1;
                    break;

                case BT_ST_Zahlungsweise.Jaehrlich_1:
                    zweise = 12;
                    break;

                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                    zweise = 6;
                    break;

                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                    zweise = 3;
                    break;

                default:
                    return 0;

            }
            int erg = 0;
            DateTime akt = _beginn;
            while (akt < _ende)
            {
                erg++;
                // Each due date is computed from _beginn rather than from the previous date, so a
                // start on the 31st does not drift to the 28th after passing February. For
                // example, quarterly over exactly twelve months stops when the fourth step equals
                // _ende, giving 4.
                akt = _beginn.AddMonths(zweise * erg);
            }

            return erg;
        }
        #endregion
    }
}
