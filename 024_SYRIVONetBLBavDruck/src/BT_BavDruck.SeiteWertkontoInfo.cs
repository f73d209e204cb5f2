/*
 * Builds German duration text from years and months and registers three print variants for the
 * value-account information page. DauerUndMonateAlsString turns a BT_Dauer into text such as "2
 * Jahre; 1 Monat". SeiteWertkontoInfo appends logos and then the variants, in order, to the shared
 * m_variantenListe.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenDruck;

namespace SYRIVO.Net.BL.BavDruck
{
    /// <summary>
    /// Enthält alle Infos zum Druck einer BAV-Beratung.
    /// </summary>
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region itsVarianten: List<BT_DruckInfo>; 
        /// <summary>
        /// Bereitet die Jahre und Monate einer Laufzeit als String auf
        /// </summary>
        /// <param name="_dauer">Dauer mit Jahren und Monaten</param>
        /// <returns>Als String aufbereitete Laufzeit</returns>
        public string DauerUndMonateAlsString(BT_Dauer _dauer)
        {
            // A null duration yields an empty string instead of throwing.
            if (_dauer == null)
            {
                return "";
            }
        // The year count always leads the text, so even zero years shows up, as in "0 Jahre".
        string er = _dauer.LaufzeitJahre.ToString();

            // Only exactly one year takes the singular; zero or negative counts fall through to
            // "Jahre".
            if (_dauer.LaufzeitJahre == 1)
            {
                er = er + " Jahr";
            }
            else if (_dauer.LaufzeitJahre > 1)
            {
                er = er + " Jahre";
            }
            else if (_dauer.LaufzeitJahre < 1)
            {
                 er = er + " Jahre";
            }

            // Months are added only when they have a value and are above zero, so 3 years with 0
            // months stays "3 Jahre".
            if (_dauer.LaufzeitMonate.HasValue)
            {
                if (_dauer.LaufzeitMonate > 0)
                {
                    if (!String.IsNullOrWhiteSpace(er))
                    {
                        er += "; ";
                    }
                    // For example, 2 years and 1 month gives "2 Jahre; 1 Monat", and 1 year with 5
                    // months gives "1 Jahr; 5 Monate".
                    er = er + _dauer.LaufzeitMonate.ToString();
                    if (_dauer.LaufzeitMonate == 1)
                    {
                        er = er + " Monat";
                    }
                    else
                    {
                        er += " Monate";
                    }
                }       
            }

            return er;

        }


        #endregion

        #region Druckseite: Wertkontoinformation
        /// <summary>
        /// Wertkontoinformationsseite
        /// </summary>
        private void SeiteWertkontoInfo()
        {
            // Variante 1
            AllgemeinDruckFormulare.AnhaengenLogos(this.BavProdukt(), ref m_variantenListe, this.Daten.Vermittler, false, false, false, false);
            // Only variant 1 names a ELMEVEX template.
            var dru = new BT_DruckInfo("0_S1")
            {
                VariantenNrInReport = 1,
                Abstand = BT_BausteinAbstand.eineLeerzeilenDanach,
                ElmevexName = "BT_BavWertkonto.elmevex"
            };
            // The logos were appended to the same list first, so this variant follows them.
            m_variantenListe.Add(dru);

            // Variante 2
            dru = new BT_DruckInfo("0_S2")
            {
                VariantenNrInReport = 2,
                Abstand = BT_BausteinAbstand.eineLeerzeilenDanach
            };
            m_variantenListe.Add(dru);

            // Variante 3
            dru = new BT_DruckInfo("0_S3")
            {
                VariantenNrInReport = 3,
                Abstand = BT_BausteinAbstand.eineLeerzeilenDanach
            };
            // The variants end up in the list in the order 1, 2, 3, matching their
            // VariantenNrInReport values.
            m_variantenListe.Add(dru);
        }

        #endregion
    }
}
