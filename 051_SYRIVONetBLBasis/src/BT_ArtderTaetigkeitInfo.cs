/*
 * Translates between a fixed set of six texts and BT_ST_Vermittlerart values, wrapping each pair
 * in a BT_ArtderTaetigkeitInfo that is built only through the static Create overloads. The string
 * overload checks and matches its input, then hands off to the enum overload, which holds the
 * canonical text for each value. Liste and Auswahleintraege build selection data from the enum
 * overload. A separate small class looks up a static method by name through reflection when it is
 * constructed.
 */
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Schnittstelle;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.Basis
{
    internal class sBT_Transformator
        {
            internal System.Reflection.MethodInfo mi_shT;

            /// <summary>
            /// Resolves the type by its assembly-qualified name at runtime, so the binding happens
            /// by name rather than through a compile-time reference; the lookup runs again on every
            /// construction.
            /// </summary>
            internal sBT_Transformator()
            {
                System.Type type = System.Type.GetType("SYRIVO.Net.Global.Transformation.BT_Transformator,SYRIVO.Net.Global");
                // Only a public static method named BiproTransformieren is considered; GetMethod
                // yields null when no method matches.
                mi_shT = type.GetMethod("BiproTransformieren", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            }
        }
	
    public class BT_ArtderTaetigkeitInfo : BT_InfoBasis
    {
        /// <summary>
        /// Private, so instances come only from Create, which keeps each text paired with its
        /// matching enum value.
        /// </summary>
        private BT_ArtderTaetigkeitInfo(string _text, BT_ST_Vermittlerart _artdertaetigkeit)
            : base(_text)
        {
            m_artdertaetigkeit = _artdertaetigkeit;
        }

        public BT_ST_Vermittlerart ArtDerTaetigkeit
        {
            get
            {
                return m_artdertaetigkeit;
            }
        }

        /// <summary>
        /// Null, empty or whitespace-only input returns null before the switch is reached.
        /// </summary>
        public static BT_ArtderTaetigkeitInfo Create(string _text)
        {
            if (string.IsNullOrWhiteSpace(_text))
            {
                return null;
            }

            // Matching is exact and case-sensitive; for example, "makler nach § 34d Abs. 1 GewO"
            // matches no case and returns null.
            switch (_text)
            {
                case "Angestellter EVRIDEX":
                    return Create(BT_ST_Vermittlerart.Angestellter_NUERNBERGER);
                case "Ausschließlichkeitsvermittler EVRIDEX nach § 34d Abs. 4 GewO":
                    return Create(BT_ST_Vermittlerart.Ausschluss_NUERNBERGER);
                case "PA-Vermittler nach § 34d Abs. 3 GewO":
                    return Create(BT_ST_Vermittlerart.PaVermittler);
                case "Makler nach § 34d Abs. 1 GewO":
                    return Create(BT_ST_Vermittlerart.Makler_04);
                case "Mehrfirmenvermittler nach § 34d Abs. 1 GewO":
                    return Create(BT_ST_Vermittlerart.Mehrfirma);
                case "Nebenberuflicher Vermittler (nicht registriert)":
                    return Create(BT_ST_Vermittlerart.Nebenberuflich);
            }

            return null;
        }

        public static BT_ArtderTaetigkeitInfo Create(BT_ST_Vermittlerart _artdertaetigkeit)
        {
            // Enum values outside these six cases yield null rather than an instance.
            switch (_artdertaetigkeit)
            {
                case BT_ST_Vermittlerart.Angestellter_NUERNBERGER:
                    return new BT_ArtderTaetigkeitInfo("Angestellter EVRIDEX", _artdertaetigkeit);
                case BT_ST_Vermittlerart.Ausschluss_NUERNBERGER:
                    return new BT_ArtderTaetigkeitInfo("Ausschließlichkeitsvermittler EVRIDEX nach § 34d Abs. 4 GewO", _artdertaetigkeit);
                case BT_ST_Vermittlerart.PaVermittler:
                    return new BT_ArtderTaetigkeitInfo("PA-Vermittler nach § 34d Abs. 3 GewO", _artdertaetigkeit);
                case BT_ST_Vermittlerart.Makler_04:
                    return new BT_ArtderTaetigkeitInfo("Makler nach § 34d Abs. 1 GewO", _artdertaetigkeit);
                case BT_ST_Vermittlerart.Mehrfirma:
                    return new BT_ArtderTaetigkeitInfo("Mehrfirmenvermittler nach § 34d Abs. 1 GewO", _artdertaetigkeit);
                case BT_ST_Vermittlerart.Nebenberuflich:
                    return new BT_ArtderTaetigkeitInfo("Nebenberuflicher Vermittler (nicht registriert)", _artdertaetigkeit);
            }

            return null;
        }

        /// <summary>
        /// The order here differs from the switch order and sets the display order; each Create
        /// call hits a handled case, so .Text is never read from null.
        /// </summary>
        public static List<string> Liste()
        {
            return new List<string>
			{ 
				Create(BT_ST_Vermittlerart.Angestellter_NUERNBERGER).Text, 
				Create(BT_ST_Vermittlerart.Makler_04).Text, 
				Create(BT_ST_Vermittlerart.Mehrfirma).Text, 
				Create(BT_ST_Vermittlerart.Ausschluss_NUERNBERGER).Text, 
				Create(BT_ST_Vermittlerart.PaVermittler).Text, 
				Create(BT_ST_Vermittlerart.Nebenberuflich).Text
			};
        }

        public static List<BT_AuswahlEintrag<string>> Auswahleintraege()
        {
            // Passes each text as both constructor arguments, so the entry's two values are
            // identical.
            return Liste().Select(_wort => new BT_AuswahlEintrag<string>(_wort, _wort)).ToList();
        }

        private BT_ST_Vermittlerart m_artdertaetigkeit;
    }
}
