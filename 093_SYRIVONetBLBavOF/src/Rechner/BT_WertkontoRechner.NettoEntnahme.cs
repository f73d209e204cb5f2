using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner
    {
        /// <summary>
        /// Netto-Berechnung für eine Freistellung (Sabbatical): das Einkommen im Jahr der Entnahme,
        /// die Suche nach dem Verlaufseintrag dieses Jahres und die Summe der Arbeitnehmer-Sozialabgaben.
        /// </summary>
        private sealed class fr
        {
            public BT_Einkommen einkommen;
            public decimal? sozVers;

            /// <summary>Verlaufseintrag des Jahres, für das das Einkommen gerechnet wurde.</summary>
            public bool awx(BT_Verlaufseintrag _eintrag)
            {
                return _eintrag.Jahr == einkommen.Jahr;
            }

            /// <summary>Addiert den Arbeitnehmeranteil eines Sozialversicherungszweigs (fehlend = 0).</summary>
            public void awy(BT_Sozialversicherung _sozialversicherung)
            {
                sozVers = (sozVers ?? 0) + (_sozialversicherung.ANBeitrag ?? 0);
            }
        }

        /// <summary>
        /// Netto-Berechnung für den vorzeitigen Ruhestand: das Einkommen im Jahr der Entnahme und
        /// die Suche nach dem Verlaufseintrag dieses Jahres.
        /// </summary>
        private sealed class fs
        {
            public BT_Einkommen einkommen;

            /// <summary>Verlaufseintrag des Jahres, für das das Einkommen gerechnet wurde.</summary>
            public bool awz(BT_Verlaufseintrag _eintrag)
            {
                return _eintrag.Jahr == einkommen.Jahr;
            }
        }
    }
}
