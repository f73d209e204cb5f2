using System.Collections.Generic;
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

        /// <summary>
        /// Heiratet der Kunde (Familienstand von ledig auf verheiratet geändert), bekommt der Ehegatte denselben
        /// Familienstand.
        /// </summary>
        [Fact]
        public void Heirat_setzt_den_Familienstand_des_Ehegatten()
        {
            var rechner = BT_LebenFactory.CreateZulagenRente();
            var kunde = rechner.KundeAlsPerson;
            kunde.Familienstand = BT_ST_Familienstand.Ledig_1;
            var ehegatte = rechner.TAA.ErstelleEhegattenOderLebenspartner(kunde);

            var familienstand = new BT_ErfassungsfeldInfo<string> { Schluessel = "Familienstand", Wert = BT_ST_Familienstand.Verheiratet_2.ToString() };
            familienstand.AddKennzeichen(BT_Kennzeichen.Aktualisiert);
            rechner.SetWertFuerPerson(new BT_ErfassungsfeldInfo { Schluessel = "GruppeKunde", KindInfos = new List<BT_ErfassungsfeldInfo> { familienstand } }, kunde);

            Assert.Equal(BT_ST_Familienstand.Verheiratet_2, kunde.Familienstand);
            Assert.Equal(BT_ST_Familienstand.Verheiratet_2, ehegatte.Familienstand);
        }
    }
}
