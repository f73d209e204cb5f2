/*
 * Supplies the Initialize override that the bool constructor calls; it sets Garantiefonds to false
 * and assigns ISIN and Prozentsatz through their setters, so both go through the setters'
 * validation.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Allgemein;

using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace SYRIVO.Net.DM.Bipro.Tarifierung
{
    public partial class BT_FondsAnteil
    {
        public override void Initialize()
        {
            // Pflichtfelder mit Initialwert belegen
            this.Garantiefonds = false;
            this.ISIN = "Test";
            this.Prozentsatz = 1.99m;
        }
    }
}
