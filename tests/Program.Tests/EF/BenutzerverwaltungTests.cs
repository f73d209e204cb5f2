using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BenutzerverwaltungOF;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.EF
{
    [Collection("SqlServerErsatz")]
    public class BenutzerverwaltungTests
    {
        private static BT_ErfassungsfeldInfo Feld(string schluessel, string wert, bool aktualisiert = false)
        {
            var feld = new BT_ErfassungsfeldInfo<string> { Schluessel = schluessel, Wert = wert };
            if (aktualisiert) feld.Kennzeichen = BT_Kennzeichen.Aktualisiert;
            return feld;
        }

        /// <summary>
        /// Benutzerverwaltung (Oberfläche 039 wie Service_Berechtigung.GetSpeichern, 126 über das EF-Modell 086): eine
        /// neue Kennung bekommt die freigegebene Rolle "Vertrieb" der Beispieldaten (Rechte Leben und BesondereTarife,
        /// Tarife OBRENIX_KFZ und OBRENIX_Hausrat) als neue Version; danach liefert ihre aktive Rolle diese Tarife und
        /// Rechte, wie getTarifeRechte sie liest (der Dienst selbst startet den Protokollfaden von 033, der Mono das
        /// Entladen der Testdomäne verwehrt).
        /// </summary>
        [Fact]
        public void Neue_Kennung_mit_Rolle_liefert_Tarifrechte()
        {
            var definieren = new BT_ErfassungsfeldInfo { Schluessel = "GruppeBerechtigungDefinieren" };
            definieren.Add(Feld("BerechtigungListe", "Vertrieb"));
            definieren.Add(Feld("KennungKennwort", "neu4711"));
            var zuweisen = new BT_ErfassungsfeldInfo { Schluessel = "GruppeBerechtigungZuweisen" };
            zuweisen.Add(Feld("BezeichnungBerechtigung", "Vertrieb", true));
            var berechtigung = new BT_ErfassungsfeldInfo { Schluessel = "Berechtigung" };
            berechtigung.Add(definieren);
            berechtigung.Add(zuweisen);
            var daten = new List<BT_ErfassungsfeldInfo> { berechtigung };

            var oberflaeche = new BT_BenutzerverwaltungOF();
            oberflaeche.SetWert(daten);
            oberflaeche.Speichern(daten);

            using (var verwaltung = new BT_Benutzerverwaltung())
            {
                var kennung = verwaltung.HoleKennung("neu4711");
                var rolle = kennung.Rollen.Where(r => r.Status == "Freigabe").OrderByDescending(r => r.Id).First();
                Assert.Equal("Vertrieb", rolle.Name);
                Assert.Equal(new[] { "OBRENIX_KFZ", "OBRENIX_Hausrat" }, verwaltung.HoleTarifeByRolle(rolle.Id).Select(t => t.Name));
                Assert.Equal(new[] { "Leben", "BesondereTarife" }, verwaltung.HoleRechteByRolle(rolle.Id).Select(r => r.Name));
            }
        }
    }
}
