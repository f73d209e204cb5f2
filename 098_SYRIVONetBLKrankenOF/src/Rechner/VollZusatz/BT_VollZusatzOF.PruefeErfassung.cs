/*
 * Checks the input of a full or supplementary health insurance calculation and defines its page
 * workflow. Before the base check runs, each product that is to be offered and that wants care
 * coverage must contain a care tariff. Otherwise an error message is added that names the
 * customer, the partner or a child as the insured person.
 */
namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz {
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Meldung;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;

    public partial class BT_VollZusatzOF : BT_KrankenOF {

        /// <summary>
        /// Stops at the first offered product that wants care coverage but has none. It adds one
        /// error and returns false, and the base check then never runs. Only when no product fails
        /// does the result come from the base class.
        /// </summary>
        public override bool PruefeErfassung(bool ohnePruefungTarifKombi = false) {
            // Prüfung, ob Pflege gewählt wurde
            foreach (var verkaufsprodukt in TAA.Verkaufsprodukt) {
                foreach (BT_KrankenProdukt produkt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>()) {
                    // Because the test is != true, a null flag passes as well as false, so only
                    // products explicitly marked to get no offer are skipped.
                    if (produkt.ErstelleKeinAngebot != true) {
                        if (PflegeabsicherungGewuenschtFuerProdukt(produkt.ID) && !produkt.HatPflege()) {
                            // Stays empty when no known person matches, and the message is then
                            // formatted with an empty hint.
                            var hinweis = string.Empty;
                            if (getKunde() != null && produkt.VersichertePerson.FirstOrDefault(vp => vp.PartnerID == getKunde().PartnerID) != null) {
                                hinweis = "für den Kunden";
                            }
                            // Checked after the customer, so a product that insures both the
                            // customer and the partner names the partner.
                            if (getPartner() != null && produkt.VersichertePerson.FirstOrDefault(vp => vp.PartnerID == getPartner().PartnerID) != null) {
                                hinweis = "für den Partner";
                            }
                            if (AnzahlKinder > 0) {
                                // Only the product's first insured person is looked up in the
                                // partner list, so a child who is not listed first gets no child
                                // hint.
                                var kind = PartnerListe.OfType<BT_Person>().FirstOrDefault(_pers => {
                                    var vp = produkt.VersichertePerson.FirstOrDefault();
                                    return vp != null && _pers.PartnerID == vp.PartnerID;
                                });
                                if (kind != null) {
                                    // A match here overrides any customer or partner hint, but
                                    // only for the relationships child, foster child or stepchild.
                                    if (kind.Partnerbeziehung.Any(_bez => _bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03 || _bez.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 || _bez.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04)) {
                                        hinweis = string.Format("für das Kind, geb. am {0}", kind.Geburtsdatum_Datum);
                                    }
                                }
                            }
                            MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                        BT_ST_Meldungsart.Fehler, null, string.Format(SYRIVO.Net.BL.KrankenBasis.Properties.Resources.FehlerKeinPflegeTarifGewaehlt, hinweis)));
                            return false;
                        }
                    }
                }
            }

            return base.PruefeErfassung(ohnePruefungTarifKombi);
        }

        public override List<WorkFlowSchrittDaten> GetWorkFlow() {
            // Six steps in a fixed order. Only the settings page is a presetting page, and the
            // second step shows "AngebotPlus" or "Angebot" depending on TAA.
            return new List<WorkFlowSchrittDaten> {
                           (new WorkFlowSchrittDaten {EfiName = "Allgemein", DisplayName = "Einstellungen", IstVoreinstellungsSeite = true}),
                           (new WorkFlowSchrittDaten {EfiName = "AngebotAngebotPlus", DisplayName = TAA.IstAngebotPlus() ? "AngebotPlus" : "Angebot", IstVoreinstellungsSeite = false}),
                           (new WorkFlowSchrittDaten {EfiName = "Ausgabe", DisplayName = "Ausgabe", IstVoreinstellungsSeite = false}),
                           (new WorkFlowSchrittDaten {EfiName = "Gesundheit", DisplayName = "Prüfung", IstVoreinstellungsSeite = false}),
                           (new WorkFlowSchrittDaten {EfiName = "Antrag", DisplayName = "Antrag", IstVoreinstellungsSeite = false}),
                           (new WorkFlowSchrittDaten {EfiName = "Abschluss", DisplayName = "Abschluss", IstVoreinstellungsSeite = false}),
                       };
        }
    }
}
