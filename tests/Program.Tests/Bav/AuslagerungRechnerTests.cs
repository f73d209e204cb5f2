using SYRIVO.Net.BL.BavOF.Rechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using Xunit;

namespace Program.Tests.Bav
{
    public class AuslagerungRechnerTests
    {
        /// <summary>Der Auslagerungsrechner, wie D's XF ihn führt; reicht das Setzen einer Person durch.</summary>
        private sealed class Auslagerung : BT_AuslagerungRechner
        {
            public void SetzePerson(BT_ErfassungsfeldInfo efi, object person)
            {
                SetWertPersonObj(efi, person);
            }
        }

        /// <summary>
        /// Der Folgevertrag (RALDATOR) hat keinen Partner mit der ID der versicherten Person; das Geschlecht wird dort
        /// auch für die fehlende Person gesetzt, und die versicherte Person bekommt ihre Anrede.
        /// </summary>
        [Fact]
        public void Geschlecht_ohne_Person_im_Folgevertrag_setzt_die_Anrede()
        {
            var rechner = new Auslagerung();
            rechner.TAA.WeitereTAAs.Add(new BT_Antrag());
            var geschlecht = new BT_ErfassungsfeldInfo<string> { Schluessel = "GeschlechtVp" };
            geschlecht.SetWert("Weiblich_2");

            var person = rechner.VP1(rechner.BavElementarProdukt());

            rechner.SetzePerson(geschlecht, person);

            Assert.Equal(BT_ST_Anredeschluessel.Frau_2, person.Anrede);
        }
    }
}
