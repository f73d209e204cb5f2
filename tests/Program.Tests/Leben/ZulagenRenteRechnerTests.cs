using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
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

        /// <summary>
        /// Hauptversicherungen ohne Zulagendaten (ein Zustand, den der Zulagenrechner sonst überall prüft) ergeben
        /// einen Zulagenverlauf statt einer NullReferenceException, beim Kunden wie beim Partnervertrag.
        /// </summary>
        [Fact]
        public void Zulagen_ohne_Zulagendaten_der_Hauptversicherung_werden_berechnet()
        {
            BT_Produkt Riesterprodukt(BT_Produkt produkt)
            {
                ((BT_ZulagenRente)produkt.GetHauptVersicherung()).ZulagenDaten = null;
                produkt.Beginn_DateTime = new DateTime(2027, 1, 1);
                produkt.Ablauf_DateTime = new DateTime(2028, 12, 31);
                produkt.Beitrag.Add(new SYRIVO.Net.DM.Bipro.Tarifierung.BT_Beitrag { Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1, Betrag = 1200 });
                var verlauf = new BT_Verlauf { ArtID = BT_EnumLeistungsArtVerlaufEintragBasis.NettobeitragGemaess_2 };
                verlauf.Verlaufseintrag.Add(new BT_VerlaufsEintrag { Termin_DateTime = new DateTime(2027, 1, 1), Betrag = 1200 });
                verlauf.Verlaufseintrag.Add(new BT_VerlaufsEintrag { Termin_DateTime = new DateTime(2028, 1, 1), Betrag = 1200 });
                produkt.Verlauf.Add(verlauf);
                return produkt;
            }
            var rechner = BT_LebenFactory.CreateZulagenRente();
            var kundenprodukt = Riesterprodukt(rechner.LebenProdukt);
            var partnerprodukt = Riesterprodukt(BT_LebenFactory.CreateZulagenRente().LebenProdukt);

            var ohnePartner = new BT_ZulagenRechner(rechner.TAA).BerechneZulagen(kundenprodukt, null, false);
            var mitPartner = new BT_ZulagenRechner(rechner.TAA).BerechneZulagen(kundenprodukt, partnerprodukt, false);

            Assert.Equal(new int?[] { 2027, 2028 }, ohnePartner.Verlaufseintrag.Select(e => e.Jahr).ToArray());
            Assert.Equal(new int?[] { 2027, 2028 }, mitPartner.Verlaufseintrag.Select(e => e.Jahr).ToArray());
        }
    }
}
