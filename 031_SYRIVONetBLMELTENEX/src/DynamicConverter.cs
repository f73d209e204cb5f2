/*
 * Translates letter codes to numbers and back through two static lookup tables, which the static
 * constructor fills once per application domain.
 */
namespace SYRIVO.Net.BL.MELTENEX
{
    using System.Collections.Concurrent;

    public class DynamicConverter : ConverterBase<string, int>
    {
        private static ConcurrentDictionary<string, int> _map = new ConcurrentDictionary<string, int>();
        private static ConcurrentDictionary<int, string> _mapBack = new ConcurrentDictionary<int, string>();

        static DynamicConverter()
        {
            _map["P"] = 1;
            _mapBack[1] = "P";
            _map["X"] = 2;
            _mapBack[2] = "P"; 
            _map["D"] = 3;
            _mapBack[3] = "A";
            _mapBack[4] = "A";
            _mapBack[5] = "A";
            _map["M"] = 50;
            _mapBack[50] = "M";
            _map["B"] = 52;
            _mapBack[52] = "B";
        }

        /// <summary>
        /// Input is upper-cased first, so "p" maps the same as "P". Any unknown code, for example
        /// "Z", yields 2. A null argument throws at ToUpper.
        /// </summary>
        public override int Convert(string btplusDynamic)
        {
            string dynamic = btplusDynamic.ToUpper();
            if (!_map.ContainsKey(dynamic))
            {
                return 2;                
            }

            return _map[dynamic];
        }

        /// <summary>
        /// A number with no entry comes back as its decimal text, so 7 gives "7".
        /// </summary>
        public override string ConvertBack(int calnedexDynamic)
        {
            if (!_mapBack.ContainsKey(calnedexDynamic))
            {
                return calnedexDynamic.ToString();
            }

            return _mapBack[calnedexDynamic];
        }
    }
}
