/*
 * Loads interest rate bounds for each investment strategy once, in the constructor, from a
 * Base64-encoded XML file in the given folder, and turns them into net rate limits. Each getter
 * picks the Min or Max bound for the requested strategy, reduces it by the care costs through
 * BerechneNettorechnungszins, and rounds to two decimals. The minimum rounds up and the maximum
 * rounds down, so the returned band can only narrow against the unrounded net values. The maximum
 * can also be lowered for pensioners. Grenzen is the only state and is filled before either getter
 * can run.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using System.Xml.Serialization;
using System.Xml.Linq;

using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.BAV.XmlDaten
{
    public class BT_Rechnungszins
    {
        /// <summary>
        /// Assigned only in Init, so the bounds stay fixed for the lifetime of the object.
        /// </summary>
        private BT_Kalkulationszins Grenzen { get; set; }

        /// <summary>
        /// Subtracted from the net maximum only when istRentner is true, after the care-cost
        /// reduction and before rounding down.
        /// </summary>
        private static readonly decimal Rentnerabzug = 0.2M;

        public BT_Rechnungszins(string gutachtenpfad)
        {
            Init(gutachtenpfad);
        }

        /// <summary>
        /// Any failure to read, Base64-decode or parse the file propagates out of the constructor,
        /// so no instance exists without bounds.
        /// </summary>
        private void Init(string gutachtenpfad)
        {
            // The file holds Base64 text rather than XML: it is decoded to bytes, read as UTF-8
            // and only then parsed.
            String d = File.ReadAllText(Path.Combine(gutachtenpfad, @"KalkulationszinsTALDAZA"), Encoding.UTF8);
            XDocument xml = XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(d)));

            this.Grenzen = Serialisierung.DeserialisiereXml<BT_Kalkulationszins>(xml.Root);
        }

        public decimal GetMinNettozins(BT_ST_Anlagestrategie? strategie, decimal? betreuungskosten)
        {
            decimal rechnungszins = 0;
            // A null strategie matches no case and reaches default, so it throws just like an
            // unsupported value.
            switch (strategie)
            {
                case BT_ST_Anlagestrategie.Sicherheit:
                    rechnungszins = this.Grenzen.Sicherheit.Min;
                    break;
                case BT_ST_Anlagestrategie.Balance:
                    rechnungszins = this.Grenzen.Balance.Min;
                    break;
                case BT_ST_Anlagestrategie.Rendite:
                    rechnungszins = this.Grenzen.Rendite.Min;
                    break;
                case BT_ST_Anlagestrategie.RenditePlus:
                    rechnungszins = this.Grenzen.RenditePlus.Min;
                    break;
                case BT_ST_Anlagestrategie.Wachstum:
                    rechnungszins = this.Grenzen.Wachstum.Min;
                    break;
                case BT_ST_Anlagestrategie.Offen:
                    rechnungszins = this.Grenzen.Offen.Min;
                    break;
                default:
                    throw new ArgumentException("Die übergebene Anlagestrategie wird nicht unterstützt.", "strategie");
            }
            // Rounds up to whole hundredths: a Min of 3.0 with costs of 0.5 gives a net rate of
            // 2.485, and Ceiling(248.5)/100 = 2.49.
            return Math.Ceiling(BerechneNettorechnungszins(rechnungszins, betreuungskosten) * 100) / 100;
        }

        public decimal GetMaxNettozins(BT_ST_Anlagestrategie? strategie, decimal? betreuungskosten, bool istRentner)
        {
            decimal rechnungszins = 0;
            switch (strategie)
            {
                case BT_ST_Anlagestrategie.Sicherheit:
                    rechnungszins = this.Grenzen.Sicherheit.Max;
                    break;
                case BT_ST_Anlagestrategie.Balance:
                    rechnungszins = this.Grenzen.Balance.Max;
                    break;
                case BT_ST_Anlagestrategie.Rendite:
                    rechnungszins = this.Grenzen.Rendite.Max;
                    break;
                case BT_ST_Anlagestrategie.RenditePlus:
                    rechnungszins = this.Grenzen.RenditePlus.Max;
                    break;
                case BT_ST_Anlagestrategie.Wachstum:
                    rechnungszins = this.Grenzen.Wachstum.Max;
                    break;
                case BT_ST_Anlagestrategie.Offen:
                    rechnungszins = this.Grenzen.Offen.Max;
                    break;
                default:
                    throw new ArgumentException("Die übergebene Anlagestrategie wird nicht unterstützt.", "strategie");
            }

            // With a Max of 3.0 and costs of 0.5 this gives 2.485, the same net rate as in the
            // minimum example.
            var nettozins = BerechneNettorechnungszins(rechnungszins, betreuungskosten);

            if (istRentner)
            {
                nettozins = nettozins - Rentnerabzug;
            }

            // Rounds down to hundredths: 2.485 becomes 2.48, or 2.28 for a pensioner (2.285 after
            // the deduction).
            return Math.Floor(nettozins * 100) / 100;
        }

        /// <summary>
        /// Uses betreuungskosten both as a percentage that scales the gross rate and as a flat
        /// amount subtracted from it: 3.0 * (1 - 0.5/100) - 0.5 = 2.485. A null rate or null costs
        /// count as zero, so null costs return the gross rate unchanged, rounded to four places.
        /// </summary>
        private static decimal BerechneNettorechnungszins(decimal? bruttorechnungszins, decimal? betreuungskosten)
        {
            decimal lw_betreuungskosten = betreuungskosten ?? 0M;
            decimal lw_bruttorechnungszins = bruttorechnungszins ?? 0M;
            return Math.Round((lw_bruttorechnungszins) * (1M - (lw_betreuungskosten / 100)) - lw_betreuungskosten, 4);
        }

        private static decimal BerechneBruttorechnungszins(decimal? nettorechnungszins, decimal? betreuungskosten)
        {
            decimal lw_betreuungskosten = betreuungskosten ?? 0M;
            decimal lw_nettorechnungszins = nettorechnungszins ?? 0M;
            return Math.Round((lw_nettorechnungszins + lw_betreuungskosten) / (1M - (lw_betreuungskosten / 100)), 4);
        }

        private static decimal GetWert(XElement node)
        {
            decimal wert = 0M;
            if (node != null)
            {
                Decimal.TryParse(node.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out wert);
            }
            return wert;
        }

        #region BT_Kalkulationszins

        /// <summary>
        /// Mirrors the XML root, where each strategy element supplies its own Min/Max pair for the
        /// getters.
        /// </summary>
        [XmlRoot("Kalkulationszins")]
        public class BT_Kalkulationszins
        {
            [XmlElement("Mindestnettozins")]
            public Decimal Mindestzins { get; set; }

            [XmlElement("Sicherheit")]
            public BT_Strategie Sicherheit { get; set; }
            [XmlElement("Balance")]
            public BT_Strategie Balance { get; set; }
            [XmlElement("Rendite")]
            public BT_Strategie Rendite { get; set; }
            [XmlElement("RenditePlus")]
            public BT_Strategie RenditePlus { get; set; }
            [XmlElement("Wachstum")]
            public BT_Strategie Wachstum { get; set; }
            [XmlElement("Offen")]
            public BT_Strategie Offen { get; set; }
        }

        /// <summary>
        /// Holds the lower and upper gross rate for one strategy; GetMinNettozins reads Min and
        /// GetMaxNettozins reads Max.
        /// </summary>
        public class BT_Strategie
        {
            [XmlElement("Min")]
            public Decimal Min { get; set; }
            [XmlElement("Max")]
            public Decimal Max { get; set; }
        }

        #endregion BT_Kalkulationszins
    }
}
