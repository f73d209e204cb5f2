using System.Collections.Generic;
using SYRIVO.Net.BL.MehrfachangebotsprogrammOF;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bestandsaktion
{
    public class MehrfachangebotsprogrammTests
    {
        /// <summary>
        /// Mehrfachangebotsprogramm (074) mit der Pflegerente gewählt: der eingegebene Name der versicherten Person bleibt,
        /// wenn der nächste Aufruf den Rechner neu aufbaut, und wird nicht mit dem Muster überschrieben.
        /// </summary>
        [Fact]
        public void Pflegerente_behaelt_die_eingegebene_versicherte_Person()
        {
            var programm = new BT_MehrfachangebotsprogrammOF();
            var zuordnung = new BT_ErfassungsfeldInfo<string> { Schluessel = "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung", Wert = "PflegeRente" };
            var gruppe = new BT_ErfassungsfeldInfo { Schluessel = "Gruppe", KindInfos = new List<BT_ErfassungsfeldInfo> { zuordnung } };
            programm.SetWert(new List<BT_ErfassungsfeldInfo> { new BT_ErfassungsfeldInfo { Schluessel = "Allgemein", KindInfos = new List<BT_ErfassungsfeldInfo> { gruppe } } });
            programm.VersichertePerson.Name = "Beispiel";
            programm.SetWert(new List<BT_ErfassungsfeldInfo>());
            Assert.Equal("Beispiel", programm.VersichertePerson.Name);
        }
    }
}
