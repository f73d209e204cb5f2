/*
 * Chooses the premium set number for the table lookup of a Rechtsschutz product; the product
 * calculators share it. The constructor copies many product flags into bool fields once, so the
 * factory reflects the product data as it was at construction. BestimmeBeitragsSet checks groups
 * of these flags in a fixed priority order and returns the number of the first group that matches.
 * If no group matches, it throws.
 */
using System;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.RechtsSchutz;
using SYRIVO.Net.TarifrechnerOBRENIX.Rechner.Allgemein;

namespace SYRIVO.Net.TarifrechnerOBRENIX.Rechner.RechtsSchutz.Übergreifend.TarifVersion201601
{
    internal class BeitragsSetFabrik : IBeitragssetFabrik
    {
        private bool fahrer;
        private bool mieterUndEigentümer;
        private bool mieterUndEigentümerXXL;
        private bool privatBeruf;
        private bool privatBerufAb50;
        private bool privatBerufAb50VerkehrXXL;
        private bool privatBerufAb50XXL;
        private bool privatBerufVerkehrECO;
        private bool privatBerufVerkehrECOXXL;
        private bool privatBerufVerkehrTOP;
        private bool privatBerufVerkehrTOPXXL;
        private bool privatBerufXXL;

        /// <summary>
        /// Fixed to Rechtsschutz_070 and used only in the error message when no set is found.
        /// </summary>
        private BT_ST_WeitereSparte sparte;

        private bool straf;
        private bool verkehrAllePKWVN;
        private bool verkehrAllePKWVNXXL;
        private bool verkehrFahrzeug;
        private bool verkehrFahrzeugXXL;
        private bool verkehrFamilie;
        private bool verkehrFamilieXXL;
        private bool vermieter;
        private bool faProdukt;

        public BeitragsSetFabrik(BiPROZugriffProduktRechtsSchutz produktDatenRechtsSchutz)
        {
            if (produktDatenRechtsSchutz == null)
            {
                throw new ArgumentNullException("produktDatenRechtsSchutz");
            }

            // mieterUndEigentümer comes from the "wird dazu gewählt" getter, not an "ist
            // vorhanden" getter. The XXL flags also come from Baustein-selection getters.
            this.mieterUndEigentümer = produktDatenRechtsSchutz.GetMieterUndEigentümerRechtsschutzWirdDazuGewählt();
            this.vermieter = produktDatenRechtsSchutz.GetIstVermieterRechtsschutzVorhanden();
            this.fahrer = produktDatenRechtsSchutz.GetIstFahrerRechtsschutzVorhanden();
            this.privatBeruf = produktDatenRechtsSchutz.GetIstPrivatBerufsRechtsschutzVorhanden();
            this.privatBerufAb50 = produktDatenRechtsSchutz.GetIstPrivatBerufsRechtsschutzAb50Vorhanden();
            this.privatBerufVerkehrTOP = produktDatenRechtsSchutz.GetIstPrivatBerufsVerkehrsRechtsschutzTOPVorhanden();
            this.privatBerufVerkehrECO = produktDatenRechtsSchutz.GetIstPrivatBerufsVerkehrsRechtsschutzECOVorhanden();
            this.verkehrFahrzeug = produktDatenRechtsSchutz.GetIstEinzelfahrzeugeVerkehrsRechtsschutzVorhanden();
            this.verkehrFamilie = produktDatenRechtsSchutz.GetIstFamilieVerkehrsRechtsschutzVorhanden();
            this.verkehrAllePKWVN = produktDatenRechtsSchutz.GetIstAllePKWVersicherungsnehmerVerkehrsRechtsschutzVorhanden();
            this.straf = produktDatenRechtsSchutz.GetIstStrafRechtsschutzVorhanden();
            this.verkehrFamilieXXL = produktDatenRechtsSchutz.GetVerkehrsrechtsschutzFamilieXXLBausteinWirdGewählt();
            this.sparte = BT_ST_WeitereSparte.Rechtsschutz_070;
            this.verkehrAllePKWVNXXL = produktDatenRechtsSchutz.GetVerkehrsrechtsschutzAllePKWVersicherungsnehmerXXLBausteinWirdGewählt();
            this.privatBerufXXL = produktDatenRechtsSchutz.GetPrivatBerufXXLBausteinWirdGewählt();
            this.privatBerufVerkehrECOXXL = produktDatenRechtsSchutz.GetPrivatBerufVerkehrECOXXLBausteinWirdGewählt();
            this.privatBerufVerkehrTOPXXL = produktDatenRechtsSchutz.GetPrivatBerufVerkehrTOPXXLBausteinWirdGewählt();
            this.privatBerufAb50XXL = produktDatenRechtsSchutz.GetPrivatBerufAb50XXLBausteinWirdGewählt();
            this.privatBerufAb50VerkehrXXL = produktDatenRechtsSchutz.GetPrivatBerufVerkehrAb50XXLBausteinWirdGewählt();
            this.mieterUndEigentümerXXL = produktDatenRechtsSchutz.GetMieterUndEigentümerXXLBausteinWirdGewählt();
            this.verkehrFahrzeugXXL = produktDatenRechtsSchutz.GetVerkehrsrechtsschutzEinzelfahrzeugeXXLBausteinWirdGewählt();
            // faProdukt is checked before every other flag, so it alone decides the set when true.
            this.faProdukt = produktDatenRechtsSchutz.IstFAProdukt();
        }

        /// <summary>
        /// Priority order: FA product gives 60, then Mieter/Eigentümer/Vermieter 33, Fahrer 31,
        /// Verkehr variants 28, PrivatBeruf-Verkehr ECO/TOP 30, PrivatBeruf variants 32, and Straf
        /// 35. Example: Fahrer plus Straf gives 31, because Fahrer is checked first. Vermieter plus
        /// Verkehr Familie gives 33. The 32 branch also includes privatBerufAb50VerkehrXXL.
        /// </summary>
        public byte BestimmeBeitragsSet()
        {
            if (this.faProdukt)
            {
                return 60;
            }
            else if (this.mieterUndEigentümer || this.vermieter || this.mieterUndEigentümerXXL)
            {
                return 33;
            }
            else if (this.fahrer)
            {
                return 31;
            }
            else if (this.verkehrAllePKWVN || this.verkehrFahrzeug || this.verkehrFamilie || this.verkehrFamilieXXL || this.verkehrAllePKWVNXXL || this.verkehrFahrzeugXXL)
            {
                return 28;
            }
            else if (this.privatBerufVerkehrECO || this.privatBerufVerkehrTOP || this.privatBerufVerkehrTOPXXL || this.privatBerufVerkehrECOXXL)
            {
                return 30;
            }
            else if (this.privatBeruf || this.privatBerufAb50 || this.privatBerufXXL || this.privatBerufAb50VerkehrXXL || this.privatBerufAb50XXL)
            {
                return 32;
            }
            else if (this.straf)
            {
                // Straf leads to 35 only when no other group above matched.
                return 35;
            }
            else
            {
                // Thrown when none of the flags is set; the message names the fixed sparte.
                throw AllgemeinesPrüfungsModul.ErstelleFehlermeldung(AllgemeineMeldungstexte.KeinBeitragssetFürSparteGefunden, this.sparte);
            }
        }
    }
}
