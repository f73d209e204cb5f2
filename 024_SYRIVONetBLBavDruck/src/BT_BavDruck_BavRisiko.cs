/*
 * Builds print variants for two risk text blocks and appends them to the shared m_variantenListe.
 * LiefereBausteinBT014_A1 picks a block from the product's BUZ setup, fills it with end age,
 * expiry date and monthly pension, and returns a letter. LiefereBausteinBT014_A2 adds a block only
 * for certain main-insurance tariff endings and prints the letter it is given.
 */
using System;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BavBasis;


namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {

        #region BT14 A1 - BAV

        /// <summary>
        /// With no BUZ it adds nothing and returns "b."; otherwise it always adds exactly one
        /// variant and returns "c.".
        /// </summary>
        public string LiefereBausteinBT014_A1(BT_Produkt _prod)
        {
            // BUZ 
            if (!_prod.hatBuz())
                return "b.";

			BT_DruckInfo BT014_A1;
			if (_prod.hatBuzRente())           
				BT014_A1	= new BT_DruckInfo("14_A1.2") {VariantenNrInReport = 121, Abstand = BT_BausteinAbstand.EineZeile};
			else
				BT014_A1	= new BT_DruckInfo("14_A1.1") {VariantenNrInReport = 120, Abstand = BT_BausteinAbstand.EineZeile}; ;
			
			if (_prod.hatBuzRente())
            {
                BT_Person vP = _prod.GetVersichertePersonHV(PartnerListe);
                BT_ArbeitskraftAbsicherung buz = _prod.GetBuzRente(vP);

                // Starts at default(DateTime), 01.01.0001, which is what AblaufBURente prints if
                // neither Ablauf_DateTime nor the RaJn branch sets it.
                DateTime ende = new DateTime();

                // If buz is null, the 14_A1.2 variant is still added, but with no variables.
                if (buz!=null)
                {
                    if( buz.Ablauf_DateTime != null)
                        ende = (DateTime)buz.Ablauf_DateTime;

                    // When RaJn holds, the end is recomputed from Beginn_DateTime plus the
                    // deviating duration, e.g. 01.03.2020 + 20 years + 6 months = 01.09.2040, and
                    // EndalterBU is the person's age then; if AbweichendeLeistungsdauer or
                    // LaufzeitJahre is null, EndalterBU is omitted.
                    if (_prod.RaJn(vP))
                    {
                        if (buz.AbweichendeLeistungsdauer != null)
                        {
                            if (buz.AbweichendeLeistungsdauer.LaufzeitJahre != null)
                            {
                                ende = buz.Beginn_DateTime.Value.AddYears(buz.AbweichendeLeistungsdauer.LaufzeitJahre ?? 0).AddMonths(buz.AbweichendeLeistungsdauer.LaufzeitMonate ?? 0);
                                BT014_A1.VariablenListe.Add(new BT_DruckVarWert("EndalterBU", vP.Lebensalter(ende).ToString()));
                            }
                        }
                    }
                    else
                    {
                        BT014_A1.VariablenListe.Add(new BT_DruckVarWert("EndalterBU", buz.Endalter.ToString()));
                    }
                 

                    BT014_A1.VariablenListe.Add(new BT_DruckVarWert("AblaufBURente", ende.ToString("dd.MM.yyyy")));

                    // The guaranteed pension is taken per month and formatted with two decimals in
                    // the current culture.
                    decimal wert = buz.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, BT_ST_Zahlungsweise.Monatlich_8);
                    BT014_A1.VariablenListe.Add(new BT_DruckVarWert("BURente", wert.ToString("N2")));

 
                }
            }
            m_variantenListe.Add(BT014_A1);
            return "c.";
        }



        #endregion


        #region BT14 A2 - BAV

        /// <summary>
        /// Only tariff endings 1 and 5 add a variant: ending 1 gives 14_A2.1, and ending 5 gives
        /// 14_A2.2 plus TodRente.
        /// </summary>
        public void LiefereBausteinBT014_A2(BT_Produkt _prod, string _letter)
        {
            BT_Elementarprodukt v_hv = _prod.GetHauptVersicherung();

            //Wenn folgende Tarifendungen und Tarife
            if (TarifEndung(v_hv, 2) != 1 && TarifEndung(v_hv, 2) != 5)
                return;

            BT_DruckInfo BT014_A2;

            if (TarifEndung(v_hv, 2) == 1)
                BT014_A2 = new BT_DruckInfo("14_A2.1") { VariantenNrInReport = 130, Abstand = BT_BausteinAbstand.EineZeile };
            else
                BT014_A2 = new BT_DruckInfo("14_A2.2") { VariantenNrInReport = 131, Abstand = BT_BausteinAbstand.EineZeile };
            			
            
            if (TarifEndung(v_hv, 2) == 5)
            {
                decimal wert = v_hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.GarantierteHinterbliebenenrente, BT_ST_Zahlungsweise.Monatlich_8);
                BT014_A2.VariablenListe.Add(new BT_DruckVarWert("TodRente", wert.ToString("N2")));
            }

            // _letter is printed unchanged, e.g. the "b." or "c." returned by
            // LiefereBausteinBT014_A1.
            BT014_A2.VariablenListe.Add(new BT_DruckVarWert("Letter", _letter));

            m_variantenListe.Add(BT014_A2);
        }


        #endregion

    }
}
