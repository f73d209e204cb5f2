/*
 * Reads the group company of the tariff optimisation, defaulting to Alle when it is unset. It
 * exposes the company as a BT_Versicherungsunternehmen and sets Beamten true only for
 * Dienstleistung.
 */
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    internal class Konzerndaten
    {
        public BT_Versicherungsunternehmen Versicherungsunternehmen { get; private set; }

        public bool Beamten { get; private set; }

        public Konzerndaten(BT_BavBasis bav)
        {

            BT_ST_Konzerngesellschaft konzern;
            konzern = bav.BavProdukt().BAV.Zusage.TarifOptimierung.Konzern ?? BT_ST_Konzerngesellschaft.Alle;
            
            Beamten = (konzern == BT_ST_Konzerngesellschaft.Dienstleistung);

            Versicherungsunternehmen = new BT_Versicherungsunternehmen { Konzerngesellschaft = konzern };
        }

    }
}
