using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Leben
{
    public class ZulagenRenteRechnerTests
    {
        /// <summary>
        /// Vorabanfrage und Abschluss der ZulagenRente gehen von der E-Mail-Adresse des Vermittlers aus, nicht von
        /// seiner Internetadresse.
        /// </summary>
        [Fact]
        public void Absender_ist_die_EMail_des_Vermittlers()
        {
            var rechner = BT_LebenFactory.CreateZulagenRente();
            var makler = rechner.Antrag.ErstelleNeueJuristischePerson();
            makler.SetKommunikationsverbindung(BT_ST_Kommunikationstyp.URI_WWW, "www.makler.example");
            makler.SetEMail("post@makler.example");
            rechner.Antrag.Vermittler.Add(new BT_Vermittler { PartnerID = makler.PartnerID });

            Assert.Equal("post@makler.example", rechner.GetMailFromAdresse(BT_Typ.CheckBox, "VorabanfrageSenden"));
            Assert.Equal("post@makler.example", rechner.GetMailFromAdresse(BT_Typ.Button, "SendAbschluss"));
        }
    }
}
