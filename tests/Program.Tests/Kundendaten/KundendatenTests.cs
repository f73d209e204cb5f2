using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Kundendaten;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Kundendaten
{
    public class KundendatenTests
    {
        private static IEnumerable<BT_ErfassungsfeldInfo> Felder(BT_ErfassungsfeldInfo _efi)
        {
            return new[] { _efi }.Concat(_efi.KindInfos.SelectMany(Felder));
        }

        /// <summary>
        /// Kundendaten (056): der ganze Reiter kommt zurück, unveränderte Felder (auch der Knopf "Zu Firmengeschäft
        /// wechseln") als SetterNichtAufrufen markiert; der Vorname bleibt, und es wird keine Firmendatei zum Wechseln erzeugt.
        /// </summary>
        [Fact]
        public void Unveraenderter_Wechselknopf_behaelt_die_Kundendaten()
        {
            var kunde = BT_KundendatenFirmendatenFactory.CreateKundendaten();
            var reiter = kunde.GetTabErfassungsfeld("Kundendaten", false);
            foreach (var feld in Felder(reiter).Where(_f => _f.KindInfos.Count == 0))
            {
                if (feld.Schluessel == "Vorname")
                    ((BT_ErfassungsfeldInfo<string>)feld).Wert = "Erika";
                else
                    feld.Kennzeichen = (feld.Kennzeichen ?? 0) | BT_Kennzeichen.SetterNichtAufrufen;
            }
            kunde.SetWert(new List<BT_ErfassungsfeldInfo> { reiter });

            var neu = Felder(kunde.GetTabErfassungsfeld("Kundendaten", false)).ToList();
            Assert.Equal("Erika", ((BT_ErfassungsfeldInfo<string>)neu.First(_f => _f.Schluessel == "Vorname")).Wert);
            Assert.DoesNotContain(neu.First(_f => _f.Schluessel == "ButtonSenden").DatenPaare, _p => _p.Schluessel == "DateiLaden");
        }

        /// <summary>
        /// Firmendaten (056) ohne Arbeitgeber: der Geschäftsvorgang mit Kunden kommt ohne Fehler zurück, und es gibt
        /// nichts zu übernehmen, also keinen Übernahmedialog.
        /// </summary>
        [Fact]
        public void Firmendaten_ohne_Arbeitgeber_liefert_Geschaeftsvorgang_ohne_Uebernahmedialog()
        {
            var firma = BT_KundendatenFirmendatenFactory.CreateFirmendaten();

            Assert.Null(firma.Ansprechpartner);
            Assert.Empty(firma.LiefereGeschaeftsvorgangMitKunden().Partnerliste());
            Assert.False(firma.KundenDatenUebernahmeDialogAnzeigen());
        }
    }
}
