/*
 * Chooses the table subgroup for a single Wohnsitz Leistungsart. The constructor validates the
 * inputs and caches the beitragsfrei flag plus the building ownership and unit, both looked up by
 * the item's GegenstandsID. BestimmeUntergruppe maps those three values to 9, 3, 1 or 2, or
 * throws.
 */
using System;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.MieterUndEigentümerRechtsSchutz.TarifVersion201601
{
    internal class UntergruppeFabrik : IUntergruppeFabrik
    {
        private bool beitragsfrei;
        private BT_ST_Gebaeudeeigentum eigentum;
        private BT_ST_Gebaeudeeinheit? einheit;

        public UntergruppeFabrik(BiPROZugriffProduktRechtsschutzLeistungsart leistungsartDatenRechtsSchutz, BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            if (leistungsartDatenRechtsSchutz == null)
            {
                throw new ArgumentNullException("leistungsartDatenRechtsSchutz");
            }

            if (produktDatenRechtsSchutz == null)
            {
                throw new ArgumentNullException("produktDatenRechtsSchutz");
            }

            // Beitragsfrei and Gebäudeeigentum must exist. Gebäudeeinheit is not checked because
            // it is read only for Eigene_Wohnung.
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(leistungsartDatenRechtsSchutz.GetBeitragsfrei(),
                RechtsSchutzSpezifischeMeldungsTexte.Beitragsfrei);
            AllgemeinesPrüfungsModul.PrüfeAufExistenzInBiPRO(produktDatenRechtsSchutz.GetGebäudeeigentumWohnsitz(leistungsartDatenRechtsSchutz.GetGegenstandsID()),
                RechtsSchutzSpezifischeMeldungsTexte.Gebäudeeigentum);
            this.eigentum = produktDatenRechtsSchutz.GetGebäudeeigentumWohnsitz(leistungsartDatenRechtsSchutz.GetGegenstandsID()).Value;
            // einheit may stay null. A null compares unequal to both unit values, so
            // Eigene_Wohnung without a unit ends in the throw.
            this.einheit = produktDatenRechtsSchutz.GetGebäudeeinheitWohnsitz(leistungsartDatenRechtsSchutz.GetGegenstandsID());
            this.beitragsfrei = leistungsartDatenRechtsSchutz.IstBeitragsfrei();
        }

        /// <summary>
        /// Beitragsfrei takes priority and returns 9 whatever the ownership. Zweckfreies_Objekt
        /// returns 3 and ignores the unit. Example: not beitragsfrei, Eigene_Wohnung and Haus gives
        /// 2.
        /// </summary>
        public int BestimmeUntergruppe()
        {
            if (this.beitragsfrei)
            {
                return 9;
            }
            else if (this.eigentum == BT_ST_Gebaeudeeigentum.Zweckfreies_Objekt)
            {
                return 3;
            }
            else if (this.eigentum == BT_ST_Gebaeudeeigentum.Eigene_Wohnung && this.einheit == BT_ST_Gebaeudeeinheit.Eigentumswohnung)
            {
                return 1;
            }
            else if (this.eigentum == BT_ST_Gebaeudeeigentum.Eigene_Wohnung && this.einheit == BT_ST_Gebaeudeeinheit.Haus)
            {
                return 2;
            }
            else
            {
                // Covers every other combination, for example any ownership value other than the
                // two tested. All three inputs go into the message.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(
                    RechtsSchutzSpezifischeMeldungsTexte.KeineUntergruppeFürGebäudeeinheitEigentumBeitragsfrei, this.einheit, this.eigentum, this.beitragsfrei);
            }
        }
    }
}
