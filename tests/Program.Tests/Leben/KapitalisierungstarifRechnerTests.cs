using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Leben
{
    // Setzt wie der Sterbegeldtest das Arbeitsverzeichnis des Prozesses: dieselbe Sammlung, nicht nebenläufig.
    [Collection("SqlServerErsatz")]
    public class KapitalisierungstarifRechnerTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Felder(BT_ErfassungsfeldInfo _efi)
        {
            return new[] { _efi }.Concat((_efi.KindInfos ?? new List<BT_ErfassungsfeldInfo>()).SelectMany(Felder));
        }

        /// <summary>
        /// Kapitalisierungstarif wie ihn sein Rechnerdienst (091, calc mit TabPage:GruppeProdukt) führt: der ganze
        /// Reiter wird mit Beitrag und Dauer zurückgegeben, auch die angezeigte Produktlinie (Wertkonto); der Tarif
        /// bleibt der Kapitalisierungstarif K2904 und die Ausgabe rechnet über btLVS210.exe das Endkapital.
        /// </summary>
        private static decimal Kapitalendwert(decimal _monatsbeitrag, int _monate)
        {
            var rechner = BT_LebenFactory.CreateKapitalisierungstarif();
            var reiter = rechner.GetTabErfassungsfeld("GruppeProdukt", false);
            ((BT_ErfassungsfeldInfo<decimal?>)Felder(reiter).First(_f => _f.Schluessel == "VorgabeWert")).Wert = _monatsbeitrag;
            Felder(reiter).First(_f => _f.Schluessel == "DauerinMonaten").SetWert(_monate);
            Felder(reiter).First(_f => _f.Schluessel == "BeitragszahldauerinMonaten").SetWert(_monate);
            rechner.SetWert(new List<BT_ErfassungsfeldInfo> { reiter });

            string altesVerzeichnis = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                var ausgabe = rechner.ErzeugeBildschirmausgabe("GruppeProdukt");
                var fehler = (ausgabe.Item2 ?? new BT_ErfassungsfeldInfo[0]).SelectMany(Felder).Where(_f => (_f.AnzeigeText ?? "").StartsWith("Fehler")).Select(_f => _f.AnzeigeText);
                Assert.Empty(fehler);
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
            }
            var kapital = rechner.LebenProdukt.GetHauptVersicherung().VersicherungssummeOderLeistung.Select(_v => _v.Wert).FirstOrDefault(_w => _w > 0);
            Assert.True(kapital.HasValue, "kein Kapital im Produkt");
            return kapital.Value;
        }

        [Fact]
        public void Endkapital_steigt_mit_Beitrag_und_Dauer()
        {
            decimal mit100 = Kapitalendwert(100m, 120);
            decimal mit200 = Kapitalendwert(200m, 120);
            decimal laenger = Kapitalendwert(100m, 240);

            Assert.True(mit100 > 0, "Kapital " + mit100);
            Assert.True(mit200 > mit100, mit100 + " -> " + mit200);
            Assert.True(laenger > mit100, mit100 + " -> " + laenger);
        }
    }
}
