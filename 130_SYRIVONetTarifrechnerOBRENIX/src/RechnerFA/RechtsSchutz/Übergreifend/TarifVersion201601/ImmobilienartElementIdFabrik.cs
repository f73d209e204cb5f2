/*
 * Chooses the element id for the home and property module of legal protection. It uses the
 * building unit and the ownership status of the object that the coverage type refers to. The
 * constructor checks that both values exist for that object id and stores them. BestimmeElementId
 * maps the allowed combinations to offsets 1 to 3 on the base 1012000 and raises an error for any
 * other pair. The two static lists only supply the allowed values for that error message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using SYRIVO.Net.TarifrechnerOBRENIX.Persistenz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;

using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.RechnerFA.RechtsSchutz.Übergreifend.TarifVersion201601
{
    class ImmobilienartElementIdFabrik : IElementIdFabrik
    {           
        private BT_ST_Gebaeudeeinheit immobilienart;
        private BT_ST_Gebaeudeeigentum besitzverhältnis;

        private static ReadOnlyCollection<BT_ST_Gebaeudeeinheit> zulässigeImmobilienarten =
            new ReadOnlyCollection<BT_ST_Gebaeudeeinheit>(new List<BT_ST_Gebaeudeeinheit>() { BT_ST_Gebaeudeeinheit.MietwohnungGarage, BT_ST_Gebaeudeeinheit.Haus });
        private static ReadOnlyCollection<BT_ST_Gebaeudeeigentum> zulässigesBesitzverhältnis =
            new ReadOnlyCollection<BT_ST_Gebaeudeeigentum>(new List<BT_ST_Gebaeudeeigentum>() { BT_ST_Gebaeudeeigentum.WEG, BT_ST_Gebaeudeeigentum.Ebz });

        public ImmobilienartElementIdFabrik(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartDatenRechtsSchutz, BiPROZugriffProduktRechtsSchutz produktdaten)
        {
            if (leistungsartDatenRechtsSchutz == null)
            { throw new ArgumentNullException("leistungsartDatenRechtsSchutz"); }
            if (produktdaten == null)
            { throw new ArgumentNullException("produktdaten"); }
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetBesitzverhältnis(leistungsartDatenRechtsSchutz.GetGegenstandsID()), RechtsSchutzSpezifischeMeldungsTexte.Gebäudeeigentum);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktdaten.GetGebäudeeinheitWohnsitz(leistungsartDatenRechtsSchutz.GetGegenstandsID()), RechtsSchutzSpezifischeMeldungsTexte.FAGebäudeeinheit);
            // .Value is read only after the existence checks above were made for the same object
            // id.
            besitzverhältnis = produktdaten.GetBesitzverhältnis(leistungsartDatenRechtsSchutz.GetGegenstandsID()).Value;
            immobilienart = produktdaten.GetGebäudeeinheitWohnsitz(leistungsartDatenRechtsSchutz.GetGegenstandsID()).Value;
        }

        public int BestimmeElementId()
        {
            // Example: a house with ownership status Ebz gives 1012000 + 2 = 1012002. With status
            // WEG, both a house and a MietwohnungGarage unit give 1012003.
            int elementId = 1012000;

            // The branches are tested top to bottom and each match returns at once. Any other
            // building unit, or any ownership status other than Ebz or WEG, reaches the error.
            if (immobilienart == BT_ST_Gebaeudeeinheit.MietwohnungGarage && besitzverhältnis == BT_ST_Gebaeudeeigentum.Ebz)
            {
                return elementId = elementId + 1;
            }
            else if (immobilienart == BT_ST_Gebaeudeeinheit.Haus && besitzverhältnis == BT_ST_Gebaeudeeigentum.Ebz)
            {
                return elementId = elementId + 2;
            }
            else if ((immobilienart == BT_ST_Gebaeudeeinheit.Haus || immobilienart == BT_ST_Gebaeudeeinheit.MietwohnungGarage) && besitzverhältnis == BT_ST_Gebaeudeeigentum.WEG)
            {
                return elementId = elementId + 3;
            }
            else
            { throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(RechtsSchutzSpezifischeMeldungsTexte.FAKeineElementIdFürBesitzverhältnisUndImmobilientyp, 
                string.Join(", ", zulässigeImmobilienarten), 
                string.Join(", ", zulässigesBesitzverhältnis)); }
        }
            
    }

}
