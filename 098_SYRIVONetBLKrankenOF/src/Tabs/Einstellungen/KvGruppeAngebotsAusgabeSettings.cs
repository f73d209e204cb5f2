/*
 * Builds the "Angebotsausgabe" settings group, which holds one output-scope field. The field's
 * choices are the KV output list without its individual entries, and its default is the detailed
 * offer. Its value comes from the matching entry in of's preset list if there is one. The field is
 * attached with of's program-settings getter and setter.
 */
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Tabs.Einstellungen
{
    public class KvGruppeAngebotsAusgabeSettings
    {
        protected readonly BT_KrankenOF of;

        public KvGruppeAngebotsAusgabeSettings(BT_KrankenOF _of)
        {
            of = _of;
        }

        public virtual BT_ErfassungsfeldInfo GetGruppeEfis()
        {
            var efiGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungenAusgabe", "Angebotsausgabe");
            var efiUmfangAusgabe = BT_BasisEfiFactory.UmfangAusgabeEfi;
            // Matches the key exactly and yields null when the preset list has no such entry.
            var guvvUmfang = of.VoreinstellungenEfiListe.Find(_efi => _efi.Schluessel == "UmfangAusgabe");

            //  lade hier die Auswahlliste mit den eventuell im Vorgang voreingestellten Werten !!
            efiUmfangAusgabe.AuswahlListe = BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAusgabeReiterKV().Where(t => !t.Schluessel.Contains("Individuel")).ToList();
            efiUmfangAusgabe.StandardWert = BT_UmfangDerAusgabeReiterAusgabe.AusfuehrlichesAngebotInklusiveAntragKundenUndVVGInformationen.Schluessel;
            // If no preset was found, the value falls back to the default set on the line before,
            // so that assignment must come first.
            efiUmfangAusgabe.Wert = guvvUmfang != null ? guvvUmfang.WertText() : efiUmfangAusgabe.StandardWert;

            efiUmfangAusgabe.AddTo(efiGruppe, of.GetWertProgrammeinstellungen, of.SetWertProgrammeinstellungen);

            return efiGruppe;
        }
    }
}
