using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Service;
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
        /// Benutzerverwaltung (Service_Berechtigung, 039/126 über das EF-Modell 086): eine neue Kennung bekommt die
        /// freigegebene Rolle "Vertrieb" der Beispieldaten (Rechte Leben und BesondereTarife, Tarife OBRENIX_KFZ und
        /// OBRENIX_Hausrat) als neue Version; danach liest getTarifeRechte ihre Tarife und Rechte.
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
            var dienst = new Service_Berechtigung();

            Assert.Empty(dienst.getTarifeRechte("neu4711"));
            var gespeichert = dienst.GetSpeichern(new CallPara { client_id = Guid.NewGuid() }, new List<BT_ErfassungsfeldInfo> { berechtigung });

            Assert.Equal(1, gespeichert.data);
            Assert.Equal(new[] { "OBRENIX_KFZ", "OBRENIX_Hausrat", "Leben", "BesondereTarife" }, dienst.getTarifeRechte("neu4711"));
            Assert.Equal("Vertrieb", dienst.HoleRolle("neu4711"));
        }
    }
}
