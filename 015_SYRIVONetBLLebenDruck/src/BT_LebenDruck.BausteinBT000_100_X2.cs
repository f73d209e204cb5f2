/*
 * Builds the print block "0_100X2.1" (report variant 50200, spacing after the block) when
 * _aktion210 is set, fills its VSNR variable from the application's first prior or secondary
 * insurance, and queues it in m_variantenListe.
 */
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region BT000
        #region 100.X2.1
        /// <summary>
        /// _druckInf is passed by ref so the caller receives the newly built block; when _aktion210
        /// is false it is left unchanged and nothing is queued.
        /// </summary>
        private void AusgebenBausteinBT000_100_X2(ref BT_DruckInfo _druckInf, BT_Produkt _prod, BT_DruckInfo _fuss, bool _anGruppeAnhaengen)

        {
            if (_aktion210)
            {
                _druckInf = new BT_DruckInfo("0_100X2.1")
                {
                    // --- --- --- Print-Datenmenge 0.100.X2 --- --- --- //

                    #region 0.100.X2 Druck

                    VariantenNrInReport = 50200,
                    Abstand = BT_BausteinAbstand.NachBaustein
                    #endregion


                };

                #region Anhängen
                _druckInf.AnGruppeAnhaengen = _anGruppeAnhaengen;
                // A null footer leaves FussBaustein at whatever the constructor set.
                if (_fuss != null)
                {
                    _druckInf.FussBaustein = _fuss;
                }
                // This placeholder is printed whenever the prior-insurance list, its first entry,
                // that entry's contract-number list or the list's first item is missing.
                string strVorvertragsnummmer = @"<Fehler: Vorvertragsnummmer>";
                // Requires TAA to be a BT_Antrag; any other type makes the cast null and this
                // access throws.
                if ((TAA as BT_Antrag).VorNebenVersicherung != null)
                {
                    if ((TAA as BT_Antrag).VorNebenVersicherung.FirstOrDefault() != null)
                    {
                        BT_VorNebenVersicherung _vornebenvers = (TAA as BT_Antrag).VorNebenVersicherung.FirstOrDefault();

                        if (_vornebenvers != null && _vornebenvers.Vertragsnummer != null)
                        {
                            var _vers = _vornebenvers.Vertragsnummer.FirstOrDefault();
                            if (_vers != null)
                            {
                                // A null policy number here replaces the placeholder with null.
                                strVorvertragsnummmer = _vers.Versicherungsscheinnummer;
                            }
                        }
                    }
                }

                _druckInf.VariablenListe.Add(new BT_DruckVarWert("VSNR", strVorvertragsnummmer));
                m_variantenListe.Add(_druckInf);
                #endregion

            }
        }
        #endregion
        #endregion
    }
}
