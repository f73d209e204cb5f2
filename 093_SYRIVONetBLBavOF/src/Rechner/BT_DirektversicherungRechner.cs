/*
 * Implements the direct-insurance bAV calculator. Init ensures that an application object and its
 * bAV block exist and fixes the implementation path to Direktversicherung. It then sets the module
 * name and the presets. CreateVoreinstellungsBl builds a second calculator with the same current
 * user over a new, empty application and no presets.
 */
using SYRIVO.Net.BL.LebenOF;

using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.Global.Logging;
using BT_BAV = SYRIVO.Net.DM.Bipro.Leben.BT_BAV;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    /// <summary>
    /// Klasse für den Direktversicherungsrechner
    /// </summary>
    public class BT_DirektversicherungRechner : BT_BavOF
    {

        public BT_DirektversicherungRechner()
            : base(null)
        {
            Init();
        }

        public BT_DirektversicherungRechner(BT_Geschaeftsvorgang _daten)
            : base(_daten)
        {
            Init();
        }

        internal override BT_BavOF CreateVoreinstellungsBl()
        {
            return new BT_DirektversicherungRechner(new BT_Antrag())
            {
                Voreinstellungen = null,
                AktuellerBenutzer = AktuellerBenutzer
            };
        }

        protected void Init()
        {
            // A new application is created only when TAA is null; otherwise the passed data is
            // used.
            if (TAA == null)
            {
                Daten = new BT_Antrag();
            }
            var prod = BavProdukt();
            if (prod != null)
            {
                if (prod.BAV == null)
                {
                    prod.BAV = new BT_BAV();
                }
                // Overwrites any implementation path already present in the passed data.
                prod.BAV.Durchfuehrungsweg = BT_ST_Durchfuehrungsweg.Direktversicherung;
            }
            SetModulname();

            this.Voreinstellungen = new BT_VoreinstellungenOF();
        }

        protected override void SetModulname()
        {
            // The module name is the enum member name, and it is also assigned to the shared
            // logging application name.
            this.Daten.Modulname = Modul.BAV_Direktversicherung.ToString();  // Name des Moduls (Pfad zu Metypen)

            Log4BT.Applikation = this.Daten.Modulname;
        }

    }
}
