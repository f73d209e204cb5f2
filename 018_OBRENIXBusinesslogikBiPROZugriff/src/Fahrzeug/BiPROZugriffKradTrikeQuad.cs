/*
 * Specializes the vehicle access for BT_KradTrikeQuad. It maps the usage-dependent virtual members
 * of the base class onto the KradTrikeQuadNutzung object, covering the oldest and youngest user
 * ages, the youngest-driver age group and the yearly mileage class. It also adds a setter for
 * Wagniskennziffer.
 */
using SYRIVO.Net.DM.Bipro.Fahrzeug;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Fahrzeug;

namespace OBRENIX.Businesslogik.BiPROZugriff.Fahrzeug
{
    public class BiPROZugriffKradTrikeQuad : BiPROZugriffFahrzeug<BT_KradTrikeQuadNutzung>, IBiPROZugriffKradTrikeQuad
    {
        /// <summary>
        /// Same instance as the base Fahrzeug, kept with its concrete type to reach
        /// KradTrikeQuadNutzung.
        /// </summary>
        private BT_KradTrikeQuad KradTrikeQuad;

        public BiPROZugriffKradTrikeQuad(BT_KradTrikeQuad kradTrikeQuad, IBiPROZugriffTAA taaZugriff) : base(kradTrikeQuad, taaZugriff)
        {
            this.KradTrikeQuad = kradTrikeQuad;
        }

        public override BT_KradTrikeQuadNutzung GetNutzung()
        {
            // The null-conditional operator makes this method return null for a null vehicle
            // instead of throwing, but the overrides below dereference the result directly.
            return KradTrikeQuad?.KradTrikeQuadNutzung;
        }

        public override int? GetAlterÄltesterNutzer()
        {
            return GetNutzung().AlterAeltesterNutzer;
        }

        public override void SetAlterÄltesterNutzer(int alter)
        {
            GetNutzung().AlterAeltesterNutzer = alter;
        }

        public override int? GetAlterJüngsterNutzer()
        {
            // Picks the smaller of the male and female youngest-user ages using the base-class
            // null rules.
            return KleinersAlterZurück(GetNutzung().AlterJuengsterMaennlicherNutzer, GetNutzung().AlterJuengsterWeiblicherNutzer);
        }

        public override void SetAlterJüngsterNutzer(int alter)
        {
            // Writes the same age to both fields, so GetAlterJüngsterNutzer afterwards returns
            // exactly this value.
            GetNutzung().AlterJuengsterMaennlicherNutzer = alter;
            GetNutzung().AlterJuengsterWeiblicherNutzer = alter;
        }

        public override BT_ST_AltersgruppeJuengsterFahrer? GetAltersgruppeJuengsterFahrer()
        {
            return GetNutzung().AltersgruppeJuengsterFahrer;
        }

        public override void SetAltersgruppeJuengsterFahrer(BT_ST_AltersgruppeJuengsterFahrer? altersgruppe)
        {
            GetNutzung().AltersgruppeJuengsterFahrer = altersgruppe;
        }

        public override int? GetKilometerklasse()
        {
            return GetNutzung().JahresfahrleistungKlasse;
        }

        public void SetWagniskennziffer(string wagniskennziffer)
        {
            // Goes through the base property, which writes Fahrzeug.Wagniskennziffer on the same
            // shared object.
            this.Wagniskennziffer = wagniskennziffer;
        }
    }
}
