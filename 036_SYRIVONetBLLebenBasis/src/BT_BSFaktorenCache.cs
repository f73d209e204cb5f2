using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Bewertungssummen-Faktoren (BS-Faktoren) der Provisionsberechnung aus der eingebetteten
    /// Tabelle BSFaktoren.csv. Zeilen "HV;Tarifkennzeichen;LaufzeitVon;LaufzeitBis;Faktor" gelten
    /// für Hauptversicherungen je Laufzeitbereich in Jahren, Zeilen "ZVS;Tarifkennzeichen;Faktor"
    /// für Zusatzversicherungen. Die Tabelle wird beim ersten Zugriff einmal gelesen.
    /// </summary>
    internal static class BT_BSFaktorenTabelle
    {
        private const string RessourcenName = "SYRIVO.Net.BL.LebenBasis.BSFaktoren.csv";

        internal sealed class HVFaktor
        {
            public string Tarifkennzeichen;
            public int LaufzeitVon;
            public int LaufzeitBis;
            public decimal Faktor;
        }

        internal static readonly Lazy<List<HVFaktor>> HV = new Lazy<List<HVFaktor>>(() => Zeilen("HV", 5).Select(f => new HVFaktor
        {
            Tarifkennzeichen = f[1].Trim(),
            LaufzeitVon = int.Parse(f[2], CultureInfo.InvariantCulture),
            LaufzeitBis = int.Parse(f[3], CultureInfo.InvariantCulture),
            Faktor = decimal.Parse(f[4], NumberStyles.Number, CultureInfo.InvariantCulture)
        }).ToList());

        internal static readonly Lazy<Dictionary<string, decimal>> ZVS = new Lazy<Dictionary<string, decimal>>(() =>
        {
            var faktoren = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
            foreach (string[] f in Zeilen("ZVS", 3))
                faktoren[f[1].Trim()] = decimal.Parse(f[2], NumberStyles.Number, CultureInfo.InvariantCulture);
            return faktoren;
        });

        private static IEnumerable<string[]> Zeilen(string _art, int _felder)
        {
            using (Stream strom = typeof(BT_BSFaktorenTabelle).Assembly.GetManifestResourceStream(RessourcenName))
            {
                if (strom == null)
                    yield break;
                using (var leser = new StreamReader(strom))
                {
                    string zeile;
                    while ((zeile = leser.ReadLine()) != null)
                    {
                        string[] felder = zeile.Split(';');
                        if (felder.Length >= _felder && felder[0] == _art)
                            yield return felder;
                    }
                }
            }
        }
    }

    /// <summary>
    /// BS-Faktoren der Hauptversicherungen je Tarifkennzeichen und Laufzeit.
    /// </summary>
    public static class BT_BSFaktorenHVCache
    {
        /// <summary>
        /// Faktor zum Tarifkennzeichen für die Laufzeit in Jahren; null, wenn die Tabelle keinen hat.
        /// </summary>
        public static decimal? TryGetBSFaktorenHV(string _tarifkennzeichen, int _laufzeitInJahren)
        {
            if (string.IsNullOrWhiteSpace(_tarifkennzeichen))
                return null;
            var eintrag = BT_BSFaktorenTabelle.HV.Value.FirstOrDefault(f =>
                string.Equals(f.Tarifkennzeichen, _tarifkennzeichen.Trim(), StringComparison.OrdinalIgnoreCase)
                && _laufzeitInJahren >= f.LaufzeitVon && _laufzeitInJahren <= f.LaufzeitBis);
            return eintrag?.Faktor;
        }
    }

    /// <summary>
    /// BS-Faktoren der Zusatzversicherungen je Tarifkennzeichen.
    /// </summary>
    public static class BT_BSFaktorenZVSCache
    {
        /// <summary>
        /// Faktor zum Tarifkennzeichen; null, wenn die Tabelle keinen hat.
        /// </summary>
        public static decimal? TryGetBSFaktorenZVS(string _tarifkennzeichen)
        {
            decimal faktor;
            if (!string.IsNullOrWhiteSpace(_tarifkennzeichen) && BT_BSFaktorenTabelle.ZVS.Value.TryGetValue(_tarifkennzeichen.Trim(), out faktor))
                return faktor;
            return null;
        }
    }
}
