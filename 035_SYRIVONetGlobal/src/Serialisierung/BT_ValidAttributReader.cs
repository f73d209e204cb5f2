/*
 * Reads the BT_ValidAttribute on a named public property and returns its non-empty settings keyed
 * by BT_ValidAttributEnum. Callers can then see which checks, such as length, value range,
 * decimals or pattern, apply to that property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.Global.Properties;

namespace SYRIVO.Net.Global.Serialisierung {
    public static class BT_ValidAttributReader {
        /// <summary>
        /// The method throws NotImplementedException when the type has no public property of that
        /// name. It returns null when the property carries no BT_ValidAttribute. It returns an
        /// empty dictionary when every setting is null or empty.
        /// </summary>
        public static Dictionary<BT_ValidAttributEnum, string> HoleValidAttributInfos(string propertyName, Type objektTyp) {
            var property = objektTyp.GetProperty(propertyName);

            if (property == null) {
                throw new NotImplementedException(string.Format(Resources.PropertyNichtGefunden, propertyName));
            }

            var dict = new Dictionary<BT_ValidAttributEnum, string>();
            var attribute = property.GetCustomAttributes(typeof(BT_ValidAttribute), false);
            
            if (attribute == null || attribute.Count() == 0) {
                return null;
            }
            // BT_ValidAttribute does not allow multiple instances, so at least one element here
            // means exactly one. For example, MaxLaenge = "10" with Pattern = "" yields a single
            // entry, MaxLaenge → "10".
            var validAttribut = attribute[0] as BT_ValidAttribute;

            if (!string.IsNullOrEmpty(validAttribut.MaxLaenge)) {
                dict.Add(BT_ValidAttributEnum.MaxLaenge, validAttribut.MaxLaenge);
            }

            if (!string.IsNullOrEmpty(validAttribut.MinLaenge)) {
                dict.Add(BT_ValidAttributEnum.MinLaenge, validAttribut.MinLaenge);
            }

            if (!string.IsNullOrEmpty(validAttribut.Pattern)) {
                dict.Add(BT_ValidAttributEnum.Pattern, validAttribut.Pattern);
            }

            if (!string.IsNullOrEmpty(validAttribut.MaxWert)) {
                dict.Add(BT_ValidAttributEnum.MaxWert, validAttribut.MaxWert);
            }

            if (!string.IsNullOrEmpty(validAttribut.MinWert)) {
                dict.Add(BT_ValidAttributEnum.MinWert, validAttribut.MinWert);
            }

            if (!string.IsNullOrEmpty(validAttribut.MaxNachkommastellen)) {
                dict.Add(BT_ValidAttributEnum.MaxNachkommastellen, validAttribut.MaxNachkommastellen);
            }

            return dict;
        }

        /// <summary>
        /// Looks the property up on the runtime type of the instance, so properties declared on a
        /// derived class are found. A null argument throws when GetType is called.
        /// </summary>
        public static Dictionary<BT_ValidAttributEnum, string> HoleValidAttributInfos(string propertyName, object objektTyp) {
            return HoleValidAttributInfos(propertyName, objektTyp.GetType());
        }
    }
}
