using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using Xunit;

namespace Program.Tests.Bestandsaktion
{
    public class BestandsaktionPartnerLogikTests
    {
        private static BT_Antrag Antrag(BT_Person versicherungsnehmer)
        {
            var antrag = new BT_Antrag();
            antrag.Partner.Add(versicherungsnehmer);
            antrag.Versicherungsnehmer = new BT_Versicherungsnehmer { PartnerID = versicherungsnehmer.PartnerID };
            return antrag;
        }

        /// <summary>
        /// Der Versicherungsnehmer der Vorlage übernimmt die Berufstätigkeit aus der Quelle, behält aber seine
        /// Stellung im Beruf.
        /// </summary>
        [Fact]
        public void Versicherungsnehmer_behaelt_Stellung_im_Beruf_der_Vorlage()
        {
            var vorlage = new BT_Person { PartnerID = "VN" };
            vorlage.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Beamter_03);
            var quelle = new BT_Person { PartnerID = "VN", Name = "Muster" };
            quelle.SetStellungImBeruf(BT_EnumStellungImBerufBasis.Angestellter_01);

            new BT_BestandsaktionLebenPartnerLogik().BestueckeVersicherungsnehmer(Antrag(vorlage), Antrag(quelle));

            Assert.Equal(BT_STE_StellungImBerufBasis.Beamter_03, vorlage.Berufstaetigkeit.StellungImBeruf?.Wert);
        }
    }
}
