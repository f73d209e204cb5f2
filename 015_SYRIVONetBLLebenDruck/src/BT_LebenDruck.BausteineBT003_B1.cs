/*
 * Appends the section 3_B1 print blocks to the shared variant list. Each method checks the tariff
 * flags of the product's main insurance before it adds a BT_DruckInfo with a fixed report variant
 * number and line spacing. Each method adds at most one entry to m_variantenListe, and only the
 * B1a block also registers a hidden table-of-contents entry in m_inhaltsverzeichnis. The order in
 * which callers invoke the methods decides the order of the entries in those lists.
 */
using System.Collections.Generic;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        public void AnhaengenBausteinBT003_B1a(BT_Produkt _prod)
        {
            // Leaves when none of the three features applies. A product that has only a
            // Sicherungskonzept or a G tariff passes here but still adds nothing unless the next
            // check holds.
            if (   _prod.GetHauptVersicherung().HatSicherungskonzept() == false
                && _prod.GetHauptVersicherung().IstGTarif() == false
                && _prod.GetHauptVersicherung().IstDaxRente() == false)
                return;

            if (_prod.GetHauptVersicherung().IstDaxRente() || _prod.GetHauptVersicherung().IstInvestGarant())
            {

                BT_DruckInfo di = new BT_DruckInfo("3_B1a.4")
                {
                    VariantenNrInReport = 407,
                    Abstand = BT_BausteinAbstand.mit_Linie,
                };
                // The assignment expression attaches the new entry to di and adds the same object
                // to the contents list, so the block is listed there without being shown.
                m_inhaltsverzeichnis.Add(di.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis { EintragAnzeigen = false });
                m_variantenListe.Add(di);
            }
           
        }


        public void AnhaengenBausteinBT003_B1c(BT_Produkt _prod)
        {
            if (_prod.IstDTarif() == false)
                return;

            BT_DruckInfo di = new BT_DruckInfo("3_B1c.1")
            {
                VariantenNrInReport = 415,
                Abstand = BT_BausteinAbstand.mit_Linie,
            }; 

            List<BT_VersicherungssummeOderLeistung> vsol = _prod.GetHauptVersicherung().GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
            // Only the first increase of the first guaranteed-pension object is used. A null list,
            // an empty list or no increase all fall through to the placeholder text.
            if (vsol != null && vsol.Count > 0 && vsol[0].GarantierteErhoehung.Count >0)
            {

                if (vsol[0].GarantierteErhoehung[0].Wert.HasValue)
                {
                    // N1 formats with one decimal in the current culture, so a value of 2.5 prints
                    // as 2.5 or 2,5 followed by " %".
                    di.VariablenListe.Add(new BT_DruckVarWert(
                        "BT003_Z3", 
                        vsol[0].GarantierteErhoehung[0].Wert.Value.ToString("N1") + " %")
                    );
                }
                else
                    di.VariablenListe.Add(new BT_DruckVarWert("BT003_Z3", "<Fehler: Garantierte Rentensteigerung>"));
            }
            else
                di.VariablenListe.Add(new BT_DruckVarWert("BT003_Z3", "<Fehler: Garantierte Rentensteigerung>"));

           
            // The block is added even when the placeholder was used, so the error text appears in
            // the print.
            m_variantenListe.Add(di);

        }


        public void AnhaengenBausteinBT003_B1d(BT_Produkt _prod)
        {
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt ep = _prod.GetHauptVersicherung();

            // Continues for a conventional or concept pension tariff, for a fund-linked
            // InvestGarant, or for a DaxRente. Every other case returns.
            if (   (ep.IstKonventionell() == false
                    && ep.IstKonzeptTarif() == false)
                || ep.IstRententarif() == false )
            {
                if (   ep.IstInvestGarant() == false
                    || ep.IstFondsgebunden() == false)
                {
                    if (ep.IstDaxRente() == false)
                        return;
                }
            }


            BT_DruckInfo di = null;
            // This test comes first, so an InvestGarant or DaxRente gets 3_B1d.3 even when it is
            // also conventional or a concept tariff.
            if (ep.IstInvestGarant() || ep.IstDaxRente())
            {
                di = new BT_DruckInfo("3_B1d.3")
                {
                    VariantenNrInReport = 417,
                };
            }
            else if (ep.IstKonventionell() || ep.IstKonzeptTarif())
            {
                di = new BT_DruckInfo("3_B1d.1")
                {
                    VariantenNrInReport = 416,
                };
            }

            if (di != null)
            {
                di.Abstand = BT_BausteinAbstand.mit_Linie;

                m_variantenListe.Add(di);
            }
            
        }
    }

}
