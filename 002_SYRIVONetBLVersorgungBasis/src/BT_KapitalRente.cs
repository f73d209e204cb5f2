/*
 * Converts between a lump-sum capital and a monthly pension using an age-indexed table of factors
 * per 100000 of capital, and moves amounts between dates by whole years at clamped yearly rates.
 * Every conversion ends in the MtlRente(int?, ...) lookup, which fills the static table on its
 * first call and reuses it afterwards. The person-based overloads first turn a birth date and a
 * start date into an age. The date-based overloads pass amounts through WertMitZins before or
 * instead of that conversion.
 */
namespace SYRIVO.Net.BL.VersorgungBasis
{
    using System.Linq;
    using System;
    using System.Collections.Generic;

    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle;

    public static class BT_KapitalRente
    {
        /// <summary>
        /// Null until InfosFuellen runs. Its ages run without gaps from 14 to 85, so the first/last
        /// fallback in MtlRente is only reached for ages outside that span.
        /// </summary>
        private static List<BT_KapitalRenteInfo> m_kapitalRenteInfos = null;

        /// <summary>
        /// Defaults and bounds, in percent per year, applied by WertMitZins: a null rate takes the
        /// default and a rate outside its bounds is clamped to the nearer bound.
        /// </summary>
        public static decimal AbZinsStandard => 4m;
        public static decimal AufZinsStandard => 0m;
        public static decimal MinAbZins => 3m;
        public static decimal MaxAbZins => 6m;
        public static decimal MinAufZins => 0m;
        public static decimal MaxAufZins => 5m;

        private static void InfosFuellen()
        {
            // The guard builds the list only once; later calls keep the instance already stored in
            // the static field.
            if (m_kapitalRenteInfos != null) return;
            m_kapitalRenteInfos =  new List<BT_KapitalRenteInfo>
            {
                new BT_KapitalRenteInfo(14, 152.25m, 148.33m, 151.25m),
                new BT_KapitalRenteInfo(15, 153.5m, 149.42m, 152.42m),
                new BT_KapitalRenteInfo(16, 154.83m, 150.58m, 153.67m),
                new BT_KapitalRenteInfo(17, 156.17m, 151.83m, 154.92m),
                new BT_KapitalRenteInfo(18, 157.58m, 153.08m, 156.25m),
                new BT_KapitalRenteInfo(19, 159m, 154.33m, 157.58m),
                new BT_KapitalRenteInfo(20, 160.5m, 155.67m, 159m),
                new BT_KapitalRenteInfo(21, 162m, 157m, 160.42m),
                new BT_KapitalRenteInfo(22, 163.58m, 158.42m, 161.92m),
                new BT_KapitalRenteInfo(23, 165.25m, 159.92m, 163.5m),
                new BT_KapitalRenteInfo(24, 166.92m, 161.42m, 165.08m),
                new BT_KapitalRenteInfo(25, 168.67m, 162.92m, 166.67m),
                new BT_KapitalRenteInfo(26, 170.5m, 164.58m, 168.42m),
                new BT_KapitalRenteInfo(27, 172.42m, 166.25m, 170.17m),
                new BT_KapitalRenteInfo(28, 174.42m, 168m, 172m),
                new BT_KapitalRenteInfo(29, 176.42m, 169.75m, 173.92m),
                new BT_KapitalRenteInfo(30, 178.58m, 171.67m, 175.92m),
                new BT_KapitalRenteInfo(31, 180.75m, 173.58m, 178m),
                new BT_KapitalRenteInfo(32, 183.08m, 175.58m, 180.08m),
                new BT_KapitalRenteInfo(33, 185.42m, 177.58m, 182.33m),
                new BT_KapitalRenteInfo(34, 187.92m, 179.75m, 184.58m),
                new BT_KapitalRenteInfo(35, 190.5m, 182m, 187m),
                new BT_KapitalRenteInfo(36, 193.17m, 184.33m, 189.5m),
                new BT_KapitalRenteInfo(37, 196m, 186.75m, 192m),
                new BT_KapitalRenteInfo(38, 198.92m, 189.25m, 194.75m),
                new BT_KapitalRenteInfo(39, 201.92m, 191.83m, 197.5m),
                new BT_KapitalRenteInfo(40, 205.17m, 194.5m, 200.42m),
                new BT_KapitalRenteInfo(41, 208.42m, 197.33m, 203.42m),
                new BT_KapitalRenteInfo(42, 211.92m, 200.25m, 206.58m),
                new BT_KapitalRenteInfo(43, 215.5m, 203.33m, 209.92m),
                new BT_KapitalRenteInfo(44, 219.33m, 206.5m, 213.33m),
                new BT_KapitalRenteInfo(45, 223.25m, 209.83m, 216.92m),
                new BT_KapitalRenteInfo(46, 227.42m, 213.25m, 220.67m),
                new BT_KapitalRenteInfo(47, 231.75m, 216.92m, 224.58m),
                new BT_KapitalRenteInfo(48, 236.33m, 220.67m, 228.75m),
                new BT_KapitalRenteInfo(49, 241.08m, 224.67m, 233m),
                new BT_KapitalRenteInfo(50, 246.08m, 228.83m, 237.5m),
                new BT_KapitalRenteInfo(51, 251.33m, 233.17m, 242.25m),
                new BT_KapitalRenteInfo(52, 256.83m, 237.75m, 247.25m),
                new BT_KapitalRenteInfo(53, 262.58m, 242.58m, 252.42m),
                new BT_KapitalRenteInfo(54, 268.67m, 247.67m, 257.92m),
                new BT_KapitalRenteInfo(55, 275.08m, 252.92m, 263.67m),
                new BT_KapitalRenteInfo(56, 281.75m, 258.58m, 269.75m),
                new BT_KapitalRenteInfo(57, 288.83m, 264.5m, 276.17m),
                new BT_KapitalRenteInfo(58, 296.33m, 270.67m, 282.92m),
                new BT_KapitalRenteInfo(59, 304.25m, 277.25m, 290m),
                new BT_KapitalRenteInfo(60, 312.58m, 284.25m, 297.5m),
                new BT_KapitalRenteInfo(61, 321.42m, 291.67m, 305.5m),
                new BT_KapitalRenteInfo(62, 330.75m, 299.42m, 313.92m),
                new BT_KapitalRenteInfo(63, 340.67m, 307.75m, 322.92m),
                new BT_KapitalRenteInfo(64, 351.17m, 316.58m, 332.42m),
                new BT_KapitalRenteInfo(65, 362.42m, 326m, 342.5m),
                new BT_KapitalRenteInfo(66, 374.33m, 336m, 353.33m),
                new BT_KapitalRenteInfo(67, 387.08m, 346.75m, 364.83m),
                new BT_KapitalRenteInfo(68, 400.58m, 358.08m, 377.08m),
                new BT_KapitalRenteInfo(69, 414.92m, 370.25m, 390.08m),
                new BT_KapitalRenteInfo(70, 430.17m, 383.17m, 404m),
                new BT_KapitalRenteInfo(71, 446.42m, 397m, 418.67m),
                new BT_KapitalRenteInfo(72, 463.5m, 411.67m, 434.33m),
                new BT_KapitalRenteInfo(73, 481.58m, 427.25m, 451m),
                new BT_KapitalRenteInfo(74, 500.5m, 443.83m, 468.5m),
                new BT_KapitalRenteInfo(75, 520.25m, 461.33m, 487m),
                new BT_KapitalRenteInfo(76, 540.67m, 479.75m, 506.25m),
                new BT_KapitalRenteInfo(77, 561.75m, 499.08m, 526.42m),
                new BT_KapitalRenteInfo(78, 583.08m, 519.17m, 547.17m),
                new BT_KapitalRenteInfo(79, 604.67m, 539.92m, 568.33m),
                new BT_KapitalRenteInfo(80, 626.08m, 561.08m, 589.83m),
                new BT_KapitalRenteInfo(81, 647m, 582.42m, 611.25m),
                new BT_KapitalRenteInfo(82, 667.33m, 603.67m, 632.42m),
                new BT_KapitalRenteInfo(83, 686.67m, 624.58m, 652.92m),
                new BT_KapitalRenteInfo(84, 704.75m, 644.75m, 672.67m),
                new BT_KapitalRenteInfo(85, 721.58m, 664.08m, 691.25m)
            };
        }

        public static decimal MtlRente(int? _alter, BT_ST_Geschlecht? _geschlecht)
        {
            // The table is filled lazily, so this lookup works without any separate setup call.
            if (m_kapitalRenteInfos == null) InfosFuellen();
            // A null age matches no row, and because null < 50 is false it then falls through to
            // the last row.
            var _item = m_kapitalRenteInfos.FirstOrDefault(item => item.Alter == _alter);
            if (_item != null) return _item.MtlRente(_geschlecht);
            // Ages outside the table use the nearest end: age 10 uses the row for 14, and age 90
            // uses the row for 85.
            if (_alter < 50) return m_kapitalRenteInfos.First().MtlRente(_geschlecht);
            return m_kapitalRenteInfos.Last().MtlRente(_geschlecht);
        }

        public static decimal MtlRenteAusKapital(int? alter, BT_ST_Geschlecht? geschlecht, decimal kapital)
        {
            // The table factor applies per 100000 of capital. A factor of 200 with a capital of
            // 50000 gives 200 * 50000 / 100000 = 100.00, rounded to cents.
            return Math.Round((MtlRente(alter, geschlecht) * kapital / 100000M), 2);
        }

        public static decimal MtlRente(BT_Person _person, DateTime? _rentenBeginn)
        {
            // Without a birth date or a start date the age is taken as 67.
            if (_person.Geburtsdatum_DateTime == null || _rentenBeginn == null)
            {
                return MtlRente(67, _person.Geschlecht);
            }
            // The age comes from BT_AllgemeineFunktionen.Lebensalter between the birth date and
            // the pension start.
            return MtlRente(BT_AllgemeineFunktionen.Lebensalter((DateTime)_person.Geburtsdatum_DateTime, (DateTime)_rentenBeginn), _person.Geschlecht);
        }

        public static decimal MtlRenteAusKapital(BT_Person person, DateTime? rentenBeginn, decimal kapital)
        {
            return Math.Round((MtlRente(person, rentenBeginn) * kapital / 100000M), 2);
        }

        public static decimal KapitalAusMtlRente(BT_Person person, DateTime? rentenBeginn, decimal mtlRente)
        {
            var rente = MtlRente(person, rentenBeginn);
            // Inverse of the conversion above, rounded to whole units and with no reduction
            // factor. A wanted monthly pension of 100 against a factor of 200 gives 100 / 200 *
            // 100000 = 50000.
            return Math.Round(mtlRente / rente * 100000M, 0);
        }

        public static decimal KapitalAusMtlRente(int? alter, BT_ST_Geschlecht? geschlecht, decimal mtlRente)
        {
            // The inverse of MtlRenteAusKapital by age, without a reduction factor.
            return KapitalAusMtlRente(alter, geschlecht, mtlRente, 1m);
        }

        public static decimal KapitalAusMtlRente(int? alter, BT_ST_Geschlecht? geschlecht, decimal mtlRente, decimal? kuerzung)
        {
            var rente = MtlRente(alter, geschlecht);
            // A null kuerzung reduces the capital to 70 percent. With a pension of 100 and a
            // factor of 200, the result is 50000 * 0.7 = 35000.
            return Math.Round(mtlRente / rente * 100000M * (kuerzung ?? (decimal)0.7), 0);
        }

        public static decimal MtlRenteAusKapital(BT_Person _person, DateTime _rentenBeginn, decimal _kapital, DateTime _kapitalTermin, decimal? _abZins, decimal? _aufZins)
        {
            // The capital is first moved from its own date to the pension start, so the age lookup
            // and the conversion use the value at the start.
            var kapital = WertMitZins(_kapital, _kapitalTermin, _rentenBeginn, _abZins, _aufZins);
            return MtlRenteAusKapital(_person, _rentenBeginn, kapital);
        }

        public static decimal MtlRente(BT_Person _person, DateTime _wunschBeginn, decimal _leistung, BT_ST_Zahlungsweise _zw, DateTime _termin, decimal? _abZins, decimal? _aufZins)
        {
            // A one-off payment is treated as capital and converted into a monthly pension.
            if (_zw == BT_ST_Zahlungsweise.Einmalig_6) return MtlRenteAusKapital(_person, _wunschBeginn, _leistung, _termin, _abZins, _aufZins);
            var intZw = BT_DatenAllgemein.IntZahlweise(_zw);
            // A recurring payment is scaled to a monthly amount using the number of payments per
            // year from IntZahlweise. For example, 300 with a count of 4 gives 300 * 4 / 12 = 100.
            return MtlRente(_leistung * intZw / 12, _wunschBeginn, _termin, _abZins);
        }

        public static decimal MtlRente(decimal _mtlRente, DateTime _rentenBeginnSoll, DateTime _rentenTerminIst, decimal? _abZins)
        {
            // A monthly amount is only discounted from a later actual date back to the wanted
            // start. Its upward rate is fixed at 0, so moving it later leaves it unchanged.
            return
                WertMitZins(_mtlRente, _rentenTerminIst, _rentenBeginnSoll, _abZins, 0);
        }

        public static decimal WertMitZins(decimal _wert, DateTime _istTermin, DateTime _sollTermin, decimal? _abZins, decimal? _aufZins)
        {
            // Null rates take the defaults (4 down, 0 up), and other rates are clamped to 3 to 6
            // down and 0 to 5 up. An input of 8 percent is used as 6.
            if (_abZins == null)
            {
                _abZins = AbZinsStandard;
            }
            else if (_abZins < MinAbZins)
            {
                _abZins = MinAbZins;
            }
            else if (_abZins > MaxAbZins)
            {
                _abZins = MaxAbZins;
            }
            if (_aufZins == null)
            {
                _aufZins = AufZinsStandard;
            }
            else if (_aufZins < MinAufZins)
            {
                _aufZins = MinAufZins;
            }
            else if (_aufZins > MaxAufZins)
            {
                _aufZins = MaxAufZins;
            }
            var i = 0;
            // Compounds once for each full year from the actual date forward to the target date,
            // and rounds to cents at every step. With the default upward rate of 0, the value
            // stays the same.
            for (var j = 0; _istTermin.AddYears(j + 1) <= _sollTermin; j++)
            {
                _wert = Math.Round(_wert * (1 + (decimal)_aufZins / 100M), 2);
            }
            // Discounts once for each full year from the target date forward to the actual date.
            // 1000 over two full years at 4 percent gives 961.54, then 924.56. Only one of the two
            // loops can run, and a gap of less than one year changes nothing.
            while (_sollTermin.AddYears(i + 1) <= _istTermin)
            {
                _wert = Math.Round(_wert / (1 + (decimal)_abZins / 100M), 2);
                i = i + 1;
            }
            return _wert;
        }

    }
}
