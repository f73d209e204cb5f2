/*
 * Picks the element ID for the single-driver or multi-user surcharge by scanning the policy's set
 * of users. The constructor checks the user set and captures it, and BestimmeElementId derives the
 * ID from its entries.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Kraftfahrt;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.KFZ.TarifVersion201504 {
    // ReSharper disable once InconsistentNaming
    internal class ZuAbschlagEinzelFahrerMehrnutzerElementIdFabrik: IElementIdFabrik {
        private readonly IReadOnlyCollection<BT_ST_Nutzerkreis> nutzerKreis;

        public ZuAbschlagEinzelFahrerMehrnutzerElementIdFabrik(BiPROZugriffProduktKFZ produktDaten) {
            if(produktDaten == null) {
                throw new ArgumentNullException("produktDaten");
            }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDaten.GetNutzerkreis(), KFZSpezifischeMeldungsTexte.Nutzerkreis);
            nutzerKreis = produktDaten.GetNutzerkreis();
        }

        public int BestimmeElementId() {
            int id = 3005000;
            // Every entry overwrites the ID, so the last matching entry in the collection's order
            // wins: [Mehrnutzer, SpaetereFahrer] gives 3005002. Other values leave the ID
            // unchanged, and an empty collection keeps 3005000.
            foreach(BT_ST_Nutzerkreis nutzer in nutzerKreis) {
                switch(nutzer) {
                    case BT_ST_Nutzerkreis.SpaetereFahrer:
                        id = 3005002;
                        break;

                    case BT_ST_Nutzerkreis.Mehrnutzer:
                        id = 3005003;
                        break;
                }
            }
            return id;
        }
    }
}
