/*
 * Lazily builds one BT_BasisOF over this object's Daten on the first read of AllgemeinOF, and
 * every later read returns that same cached instance.
 */
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AntragOF
{
    public partial class BT_BLAntragOF
    {
        public BT_BasisOF AllgemeinOF
        {
            get
            {
                if (allgemeinOF == null)
                {
                    allgemeinOF = new BT_BasisOF(Daten);
                }

                return allgemeinOF;
            }
        }
    }
}
