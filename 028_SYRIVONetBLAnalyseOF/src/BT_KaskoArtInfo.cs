/*
 * Handles the three motor coverage levels (comprehensive, partial, liability-only) as selectable
 * entries. It also converts between them and the risk-class enum of a vehicle contract, which
 * combines vehicle type and coverage level. GetRisikoSparte keeps the vehicle type of the
 * contract's current risk class and replaces its coverage level with the chosen one.
 * GetKaskoArtInfo does the reverse and reads the coverage level out of the risk class. Instances
 * carry no state beyond their text, and a new one is built on each property access.
 */
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AnalyseOF
{
    public class BT_KaskoArtInfo : BT_InfoBasis
    {
        BT_KaskoArtInfo(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Each getter returns a new instance, so callers compare entries by Schluessel, as
        /// GetRisikoSparte does.
        /// </summary>
        public static BT_KaskoArtInfo Vollkasko
        {
            get { return new BT_KaskoArtInfo("VK - Vollkasko"); }
        }

        public static BT_KaskoArtInfo Teilkasko
        {
            get { return new BT_KaskoArtInfo("TK - Teilkasko"); }
        }

        public static BT_KaskoArtInfo Haftpflicht
        {
            get { return new BT_KaskoArtInfo("Haftpflicht"); }
        }

        public static System.Collections.Generic.IEnumerable<BT_KaskoArtInfo> Alle()
        {
            yield return Vollkasko;
            yield return Teilkasko;
            yield return Haftpflicht;
        }

        public static System.Collections.Generic.List<BT_AuswahlEintrag<string>> Liste()
        {
            var erg = new System.Collections.Generic.List<BT_AuswahlEintrag<string>>();
            foreach (var info in Alle())
                erg.Add(info.AuswahlEintrag());
            return erg;
        }

        /// <summary>
        /// Returns null when no entry's key equals the given string, including for null input.
        /// </summary>
        public static BT_KaskoArtInfo Create(string kasko)
        {
            return Alle().FirstOrDefault(info => info.Schluessel == kasko);
        }

        /// <summary>
        /// Returns the risk class name for the contract's vehicle type combined with the chosen
        /// coverage level. The vehicle type comes from the contract's current ArtID and covers PKW,
        /// Krad, Wohnmobil or LKW.
        /// </summary>
        public static string GetRisikoSparte(string kasko, BT_KfzVertrag kfzVertrag)
        {
            var erg = Create(kasko);
            var von = kfzVertrag.ArtID;
            BT_ST_RisikoSparte? zu = null;

            // Encodes the chosen level in three states: true for Vollkasko, false for Teilkasko,
            // null for Haftpflicht.
            bool? rabatt = null;
            if (erg.Schluessel == Teilkasko.Schluessel)
                rabatt = false;
            if (erg.Schluessel == Vollkasko.Schluessel)
                rabatt = true;

            // For example, a contract with Krad_Teilkasko and kasko matching Vollkasko gives
            // Krad_Vollkasko, and with the liability entry it gives Krad_Haftpflicht.
            if (von != null)
            {
                switch (von.Value)
                {
                    case BT_ST_RisikoSparte.PKW_Haftpflichtversicherung:
                    case BT_ST_RisikoSparte.PKW_Vollkasko:
                    case BT_ST_RisikoSparte.PKW_Teilkasko:
                        if (rabatt == true)
                            zu = BT_ST_RisikoSparte.PKW_Vollkasko;
                        else if (rabatt == false)
                            zu = BT_ST_RisikoSparte.PKW_Teilkasko;
                        else
                            zu = BT_ST_RisikoSparte.PKW_Haftpflichtversicherung;
                        break;
                    case BT_ST_RisikoSparte.Krad_Haftpflicht:
                    case BT_ST_RisikoSparte.Krad_Teilkasko:
                    case BT_ST_RisikoSparte.Krad_Vollkasko:
                        if (rabatt == true)
                            zu = BT_ST_RisikoSparte.Krad_Vollkasko;
                        else if (rabatt == false)
                            zu = BT_ST_RisikoSparte.Krad_Teilkasko;
                        else
                            zu = BT_ST_RisikoSparte.Krad_Haftpflicht;
                        break;
                    case BT_ST_RisikoSparte.Wohnmobil_Haftpflicht:
                    case BT_ST_RisikoSparte.Wohnmobil_Teilkasko:
                    case BT_ST_RisikoSparte.Wohnmobil_Vollkasko:
                        if (rabatt == true)
                            zu = BT_ST_RisikoSparte.Wohnmobil_Vollkasko;
                        else if (rabatt == false)
                            zu = BT_ST_RisikoSparte.Wohnmobil_Teilkasko;
                        else
                            zu = BT_ST_RisikoSparte.Wohnmobil_Haftpflicht;
                        break;
                    case BT_ST_RisikoSparte.LKW_Haftpflicht:
                    case BT_ST_RisikoSparte.LKW_Teilkasko:
                    case BT_ST_RisikoSparte.LKW_Vollkasko:
                        if (rabatt == true)
                            zu = BT_ST_RisikoSparte.LKW_Vollkasko;
                        else if (rabatt == false)
                            zu = BT_ST_RisikoSparte.LKW_Teilkasko;
                        else
                            zu = BT_ST_RisikoSparte.LKW_Haftpflicht;
                        break;
                }
            }
            // When ArtID is null or is outside the four listed vehicle groups, zu stays null and
            // ToString on the empty nullable yields an empty string.
            return zu.ToString();
        }

        /// <summary>
        /// Returns null for a null contract, a missing ArtID, or a risk class outside the twelve
        /// handled cases; otherwise it returns a new instance of the matching level.
        /// </summary>
        public static BT_KaskoArtInfo GetKaskoArtInfo(BT_KfzVertrag kfzVertrag)
        {
            BT_KaskoArtInfo erg = null;
            if (kfzVertrag != null)
            {
                BT_KaskoArtInfo schluessel = null;
                var von = kfzVertrag.ArtID;
                if (von != null)
                {
                    switch (von.Value)
                    {
                        case BT_ST_RisikoSparte.PKW_Haftpflichtversicherung:
                        case BT_ST_RisikoSparte.Krad_Haftpflicht:
                        case BT_ST_RisikoSparte.Wohnmobil_Haftpflicht:
                        case BT_ST_RisikoSparte.LKW_Haftpflicht:
                            schluessel = Haftpflicht;
                            break;
                        case BT_ST_RisikoSparte.PKW_Teilkasko:
                        case BT_ST_RisikoSparte.Krad_Teilkasko:
                        case BT_ST_RisikoSparte.Wohnmobil_Teilkasko:
                        case BT_ST_RisikoSparte.LKW_Teilkasko:
                            schluessel = Teilkasko;
                            break;
                        case BT_ST_RisikoSparte.PKW_Vollkasko:
                        case BT_ST_RisikoSparte.Krad_Vollkasko:
                        case BT_ST_RisikoSparte.Wohnmobil_Vollkasko:
                        case BT_ST_RisikoSparte.LKW_Vollkasko:
                            schluessel = Vollkasko;
                            break;
                    }
                }
                if (schluessel != null)
                    erg = schluessel;
                else
                    erg = null;
            }
            return erg;
        }
    }
}
