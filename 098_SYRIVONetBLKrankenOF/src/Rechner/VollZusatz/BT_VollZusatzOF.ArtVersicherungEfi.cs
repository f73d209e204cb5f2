using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis;
using Resources = SYRIVO.Net.BL.KrankenBasis.Properties.Resources;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz
{
    public partial class BT_VollZusatzOF : BT_KrankenOF
    {
        #region Methoden

        /// <summary>
        /// Fügt das Erfassungsfeld für die Versicherungsart zu einer existierende Gruppe hinzu
        /// </summary>
        /// <param name="gruppe">Ziel Gruppe</param>
        /// <param name="person">Die Person, für die die Versicherung zugeschlagen wird</param>
        /// <param name="berufkriterien">Die zur Person gehörigen Berufskriterien</param>
        /// <param name="anzeigeText">optionaler Anzeigetext - default: "Vollversicherung";</param>
        private void AddArtVersicherungEfi(BT_ErfassungsfeldInfo gruppe,
            BT_Person person,
            BT_Berufkriterien berufkriterien,
            string anzeigeText = "Vollversicherung")
        {
            BT_KrankenProdukt produkt = this.HoleKrankenProdukt(person.PartnerID);
            var efi = BT_KrankenEfiFactory.VersicherungsArtEfi;

            string voreinstellung;
            // voreinstellung is filled here but not used below; the default comes from anzeigeText
            // instead.
            var auswahlliste = BT_VersicherungsartInfo.AuswahlListe(person, produkt, berufkriterien,
                out voreinstellung, this.AktuellerBenutzer);
            efi.AuswahlListe = auswahlliste;

            bool persVersicherbar;
            bool? allgemeinVersicherbar = this.GetPersonAllgemeinVersicherbar(person.PartnerID,
                out persVersicherbar);

            // Only an explicit false blocks the field. A null result (unknown) is treated like
            // true and falls through to the age check.
            if (allgemeinVersicherbar == false)
            {
                efi.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                               BT_ST_Meldungsart.Fehler, BT_ST_Meldung.FehlerNPV,
                               string.Format(Resources.FehlerNurNPVFuerBeruf, person.GetKVBeruf())));
                // With the occupation excluding cover, the field is locked so the user cannot pick
                // a type the error already rules out.
                efi.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
            }
            else
            {
                // The age check only runs when the occupation does not already exclude cover, so
                // at most one of the two messages is added here.
                this.PruefeEintrittsalter(efi, produkt, BT_Tarif.KV_TARIFE.LTA100,
                    SYRIVO.Net.BL.KrankenBasis.Properties.Resources.HinweisEinschraenkungWegenAlter);
            }

            // Only the prefix is compared, so any text starting with "Vollvers" selects full
            // cover. Text matching no branch leaves StandardWert untouched.
            if (anzeigeText.StartsWith("Vollvers"))
            {
                efi.StandardWert = BT_VersicherungsartInfo.Vollversicherung.Schluessel;
            }
            else if (anzeigeText.StartsWith("Zusatzvers"))
            {
                efi.StandardWert = BT_VersicherungsartInfo.Zusatzversicherung.Schluessel;
            }
            else if (anzeigeText == "VollZusatz")
            {
                efi.StandardWert = BT_VersicherungsartInfo.Vollversicherung.Schluessel;
            }

            // AddTo runs last so the field is attached with its choice list, messages, flags and
            // default already set.
            efi.AddTo(gruppe, produkt, GetWertProduktObj, SetWertProduktObj);
        }

        /// <summary>
        /// Bestimmt die Datensätze für die Voreinstellungen der Felder davon abhängig ob die Person
        /// dem Erwachsenenstatus unterliegt (Alter > 20), dann werden die Erwachsenendaten zurückgeliefet
        /// andernfalls die Jugendlichen/Kinderdaten
        /// </summary>
        /// <param name="personAlter">Das zu überprüfende Alter</param>
        /// <param name="produktVoreinstellung">die voreingestellten Produktdatensätze</param>
        /// <param name="pflegedaten">die voreingestellten Pflegedaten</param>
        /// <param name="gruppeVp">die Voreinstellungsgruppe, nur relevant wenn die Voreinstellungen
        /// über diese Methode in die Felder eingetragen werden</param>
        protected void BestimmeVoreinstellungen(int personAlter,
            out BT_KrankenProdukt produktVoreinstellung,
            out BT_PflegerechnerDaten pflegedaten,
            out BT_ErfassungsfeldInfo gruppeVp)
        {
            // gruppeVp stays null when the list is null or empty or has no group with the matching
            // key.
            gruppeVp = null;
            // The age 20 counts as youth; adult defaults start at 21.
            if (personAlter > 20)
            {
                pflegedaten = this.PflegedatenErwachsene;
                if (this.VoreinstellungenEfiListe != null && this.VoreinstellungenEfiListe.Count > 0)
                {
                    // Find returns the first match only; duplicate keys after it are ignored.
                    gruppeVp = this.VoreinstellungenEfiListe.Find(efi => efi.Schluessel == "GruppeErwachsene");
                }
                produktVoreinstellung = this.VoreinstellungProduktErwachsene;
            }
            else
            {
                pflegedaten = this.PflegedatenJugendliche;
                if (this.VoreinstellungenEfiListe != null && this.VoreinstellungenEfiListe.Count > 0)
                {
                    gruppeVp = this.VoreinstellungenEfiListe.Find(efi => efi.Schluessel == "GruppeJugendlicheKinder");
                }
                produktVoreinstellung = this.VoreinstellungProduktJugendliche;
            }
        }

        #endregion
    }
}
