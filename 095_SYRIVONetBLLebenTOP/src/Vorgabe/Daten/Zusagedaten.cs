using System;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe.Daten
{
    /// <summary>
    /// Form and date of the pension promise as given in the bAV product.
    /// </summary>
    internal class Zusagedaten
    {
        public BT_ST_WeitereZusageform? WeitereZusageform { get; private set; }
        public DateTime? ZusageDatumDateTime { get; private set; }

        public Zusagedaten(BT_BavBasis bav)
        {
            var bavDaten = bav.BavProdukt().BAV;
            WeitereZusageform = bavDaten.WeitereZusageform;
            ZusageDatumDateTime = bavDaten.Zusagedatum_DateTime;
        }
    }
}
