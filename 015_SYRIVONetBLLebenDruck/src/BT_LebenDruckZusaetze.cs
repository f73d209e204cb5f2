/*
 * Adds the print block 3_A15b.1, with report variant 1133, to the shared m_variantenListe of
 * BT_LebenDruck when a support-fund product's main insurance passes the contract-type test and the
 * insured person is an employee.
 */
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;

namespace SYRIVO.Net.BL.LebenDruck
{
    #region LEBEN BT003

    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Anhängen von Baustein 3_A15b
        /// </summary>
        /// <param name="_prod">Das Produkt</param>
        /// <param name="_anhaengen">Anhängen true oder false</param>
        public void AnhaengenBausteinBT003_A15b(DM.Bipro.Leben.BT_Produkt _prod, bool _anhaengen)
        {
            // The main contract and insured person are looked up before the support-fund check;
            // the person is resolved through the class's PartnerListe.
            DM.Bipro.Leben.BT_Elementarprodukt mVertrag = _prod.GetHauptVersicherung();
            DM.Bipro.Partner.BT_Person mVP = _prod.GetVersichertePersonHV(PartnerListe);

            // Non-support-fund products leave the variant list unchanged.
            if (!_prod.IstUnterstuetzungskasse())
                return;

            // (Eigentliche) Bedingung gilt NICHT für: DAX, HR, LV mit PrRente (alle anderen KT!)
            if (mVertrag.IstDaxRente() || mVertrag.HatHinterbliebenenrente() ||
                (!(mVertrag.HatAbrufphase()) && !(mVertrag.HatWertsicherung())))
            {
                // Missing occupation data or a missing position counts as not employed, so the
                // block is skipped.
                if (mVP.Berufstaetigkeit != null)
                {
                    if (mVP.Berufstaetigkeit.StellungImBetrieb != null)
                    {
                        if (mVP.Berufstaetigkeit.StellungImBetrieb == DM.Zendelio.Partner.BT_ST_StellungImBetrieb.Arbeitnehmer)
                        {
                            // Example: an employee whose contract has an Abrufphase but is neither
                            // DAX nor has a Hinterbliebenenrente never reaches here.
                            BT_DruckInfo mDI = new BT_DruckInfo("3_A15b.1") { VariantenNrInReport = 1133 };
                            m_variantenListe.Add(mDI);
                        }
                    }
                }
            }

            return;
        }
    }

    #endregion
}
