/*
 * Builds the element ID of the surcharge or discount for extended tariff groups 8 to 14. The group
 * company picks a base ID, and the policyholder's tariff group number is added to it. The
 * constructor captures the company and the group once, and BestimmeElementId combines them.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class TarifGruppenBCDEFHElementIdFabrik: IElementIdFabrik {
        private readonly BT_ST_Konzerngesellschaft konzernGesellschaft;
        private readonly BT_EnumTarifgruppeBasis tarifGruppe;

        public TarifGruppenBCDEFHElementIdFabrik(BiPROZugriffProduktKFZ produktdaten) {
            if(produktdaten == null) {
                throw new ArgumentNullException("produktdaten");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(
                produktdaten.GetTarifGruppeDesVersicherungsnehmers(), KFZSpezifischeMeldungsTexte.GetTarifGruppeErweitertDesVersicherungsnehmers
            );
            // Only the tariff group goes through the presence check above; the company's value is
            // read here directly.
            konzernGesellschaft = produktdaten.GetKonzerngesellschaft().Value;
            tarifGruppe = produktdaten.GetTarifGruppeDesVersicherungsnehmers();
        }

        public int BestimmeElementId() {
            int id;
            // The company is resolved first. An unsupported company therefore throws before the
            // tariff group is looked at, even when the group itself is valid.
            switch(konzernGesellschaft) {
                case BT_ST_Konzerngesellschaft.FENNODEX_Ixnetia:
                    id = 5022000;
                    break;

                case BT_ST_Konzerngesellschaft.FENNODEX_Ixnetia_24plus:
                    id = 5058000;
                    break;

                default:
                    throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                        KFZSpezifischeMeldungsTexte.ZuAbschlagTarifgruppeBCDEFHFürKGNichtZulässig,
                        konzernGesellschaft
                    );
            }

            // The offset equals the number at the end of the group's name. For example,
            // FENNODEX_Ixnetia_24plus with LufthansaVerkehrsbetriebe_12 gives 5058000 + 12 =
            // 5058012.
            if(tarifGruppe == BT_EnumTarifgruppeErweitert.AngestellteOeDFamilienangehoerige_8) {
                return id + 8;
            } else if(tarifGruppe == BT_EnumTarifgruppeErweitert.BahnPostTelekomPostbank_9) {
                return id + 9;
            } else if(tarifGruppe == BT_EnumTarifgruppeErweitert.EVUWohnungsunternehmenD_10) {
                return id + 10;
            } else if(tarifGruppe == BT_EnumTarifgruppeErweitert.PrivateKrankenhaeuserD_11) {
                return id + 11;
            } else if(tarifGruppe == BT_EnumTarifgruppeErweitert.LufthansaVerkehrsbetriebe_12) {
                return id + 12;
            } else if(tarifGruppe == BT_EnumTarifgruppeErweitert.BeamterAufLebenszeitF_13) {
                return id + 13;
            } else if(tarifGruppe == BT_EnumTarifgruppeErweitert.AktivesMitgliedFreiwillige_14) {
                return id + 14;
            }
            // Reached for any group outside 8 to 14. The error carries the group's Wert and not
            // the group object.
            throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                KFZSpezifischeMeldungsTexte.ZuAbschlagTarifgruppeBCDEFHFürTarifgruppeNichtGefunden, tarifGruppe.Wert
            );
        }
    }
}
