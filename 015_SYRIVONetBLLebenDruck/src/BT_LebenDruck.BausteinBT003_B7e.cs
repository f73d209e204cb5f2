/*
 * Chooses one of four print variants for the follow-up premium section and registers it. The
 * choice rests on two questions: whether the product has NESZ, and whether it has a BUZ pension or
 * HatUR. The chosen variant gets a hidden table-of-contents entry and is then appended to the
 * variant list.
 */
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;



namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Anhängen einer Beratungsunterlage an ein BT_DruckInfo-Objekt unter bestimmten Voraussetzungen - BT003-B7e
        /// 
        /// Aufbereitung der Folgeprämie ohne Dynamik
        /// Entweder
        ///  - BT003-B7e.5: NESZ + BUZ-Rente/Unfallrente
        /// Oder:
        ///  - BT003-B7e.4: NESZ ohne BUZ-Rente/Unfallrente
        /// Oder:
        ///  - BT003-B7e.1: BUZ-Rente/Unfallrente ohne NESZ
        /// Oder:
        ///  - BT003-B7e.2: weder NESZ noch BUZ-Rente/Unfallrente
        /// </summary>
        private void AnhaengenBaustein_BT003_B7e(BT_Produkt _prod)
        {
            // Without supplementary insurances the method returns before either list is changed.
            if (_prod.GetZusatzVersicherungen().Count == 0)
            {
                return;
            }

            // Either condition alone is enough to count as a pension here.
            bool hatBuzRente_ZusatzversPruefung = _prod.HatBuzRente() || _prod.HatUR();
            BT_DruckInfo di = null;

            // Example: NESZ together with HatUR true leads to "3_B7e.5" with report variant 4153.
            if (_prod.HatNESZ())
            {
                if (hatBuzRente_ZusatzversPruefung)
                {
                    di = new BT_DruckInfo("3_B7e.5")
                    {
                        VariantenNrInReport = 4153
                    };
                }
                else
                {

                    di = new BT_DruckInfo("3_B7e.4")
                    {
                        VariantenNrInReport = 4152
                    };
                }
            }
            else if (hatBuzRente_ZusatzversPruefung)
            {

                di = new BT_DruckInfo("3_B7e.1")
                {
                    VariantenNrInReport = 4150
                };
            }
            else
            {
                di = new BT_DruckInfo("3_B7e.2")
                {
                    VariantenNrInReport = 4151
                };
            }

            // Inhaltsverzeichnis
            m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
            // Each call that gets past the early return adds exactly one entry to each list.
            m_variantenListe.Add(di);
        }
    }
}
