/*
 * Builds the print variants that introduce the supplementary-insurance tables of a life product,
 * for the main insured person and, if present, the co-insured person. Each heading is an
 * "AV_LeiZVS" variant at report position 160, placed before a table without spacing, with a "VP"
 * variable whose wording depends on product and tariff type. Singular or plural lines are deleted,
 * and the optional header and footer blocks are attached. The variant is appended to the shared
 * m_variantenListe before AnhaengenZvsProPerson is called for the same person, so anything that
 * call appends follows its heading.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM ;
using SYRIVO.Net.DM.Bipro.Partner ;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.Global;
using SYRIVO.Net.BL.VersorgungBasis;
namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        #region Zusatztabellen
       
        /// <summary>
        /// erstellt den Variantenteil für die Zusatzversicherungen
        /// </summary>
        public void btZusatzversicherungen(BT_Produkt _prod, Boolean _ohneFett, BT_DruckInfo _kopf, BT_DruckInfo _fuss)
        {
          
            // A product with no supplementary policy for anyone produces no variants at all.
            if( _prod.GetZusatzVersicherungen().Count == 0 )
            {
                return ;
            }
            BT_Elementarprodukt vHV = _prod.GetHauptVersicherung() ;
            BT_Person vPers1 = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Person vPers2 = _prod.GetMitVersichertePersonHV(PartnerListe);

            TarifEndung(vHV, 2);
            // The value for argument 1 is nullable; a null never equals 6 or 7, so such tariffs
            // fall through to the pension-fund or general wording below.
            int? vTarifEnd = TarifEndung(vHV, 1);

            BT_DruckInfoErweitert vVariante = new BT_DruckInfoErweitert("AV_LeiZVS");

            vVariante.VariantenNrInReport = 160;
            vVariante.ZusatzInfo = BT_BausteinZusatzInfo.VorTabelle;
            vVariante.Abstand = BT_BausteinAbstand.KeinAbstand;

            List<BT_DruckVarWert> vVarListe = new List<BT_DruckVarWert>();


            if (_prod.GetZusatzVersicherungen(vPers1).Count > 0 && vPers2 != null)
            {
                if (_prod.IstBieneMaja() && vTarifEnd == 6)
                {
                    vVarListe.Add(new BT_DruckVarWert("VP", "für den versicherten Versorger"));
                }
                else if (vHV.IstN() && vTarifEnd == 7)
                {
                    vVarListe.Add(new BT_DruckVarWert("VP", "für den versicherten Versorger"));
                }
                else if (_prod.IstPensionsfonds())
                {
                    vVarListe.Add(new BT_DruckVarWert("VP", "für den Versorgungsanwärter"));
                }
                else
                {
                    // For general products, annuity tariffs call the first person the main insured
                    // person, and all other tariffs number that person as the first.
                    if( vHV.IstRententarif())
                        vVarListe.Add(new BT_DruckVarWert("VP","für die hauptversicherte Person")) ;
                    else
                        vVarListe.Add(new BT_DruckVarWert("VP", "für die 1. versicherte Person")); 
                }
            }
            else
            {
                vVariante.AddDeleteZeile(2, 1);
            }

            // The count here covers only the supplementary policies of the main insured person,
            // so it selects singular or plural wording for that person's heading:
            // line 0 is dropped for several policies, line 1 for exactly one.
            if (_prod.GetZusatzVersicherungen(vPers1).Count > 1)
            {
                vVariante.AddDeleteZeile(0, 1);
            }
            else
            {
                vVariante.AddDeleteZeile(1, 1);
            }

            // Header and footer are set only when passed; otherwise the variant keeps whatever
            // these properties held after construction.
            if (_kopf != null)
            {
                vVariante.TabellenKopf = _kopf;
            }
            if (_fuss != null)
            {
                vVariante.FussBaustein = _fuss;
            }
            vVariante.VariablenListe = vVarListe;


            // The first person's heading is queued only if that person has supplementary policies,
            // but AnhaengenZvsProPerson is called for that person regardless.
            if (_prod.GetZusatzVersicherungen(vPers1).Count > 0)
            {
                m_variantenListe.Add(vVariante);
            }

            AnhaengenZvsProPerson(_prod, vPers1,  _ohneFett, _kopf, _fuss);

            // A fresh variant is built for the second person, because the first one is already in
            // m_variantenListe and changing it would alter that heading.
            if (vPers2 != null && _prod.GetZusatzVersicherungen(vPers2).Count > 0)
            {
                vVariante = new BT_DruckInfoErweitert("AV_LeiZVS");
               

                vVariante.VariantenNrInReport = 160;
                vVariante.ZusatzInfo = BT_BausteinZusatzInfo.VorTabelle;
                vVariante.Abstand = BT_BausteinAbstand.KeinAbstand;
                vVarListe = new List<BT_DruckVarWert>();
               

                // The wording mirrors the first person's branches: with tariff ending 6 or 7 it
                // names a child, in a pension fund a co-candidate, otherwise the co-insured or
                // second person.
                if (_prod.IstBieneMaja() && vTarifEnd == 6)
                {
                    vVarListe.Add(new BT_DruckVarWert("VP", "für das versichertes Kind"));
                }
                else if (vHV.IstN() && vTarifEnd == 7)
                {
                    vVarListe.Add(new BT_DruckVarWert("VP", "für das mitversichertes Kind"));
                }
                else if (_prod.IstPensionsfonds())
                {
                    vVarListe.Add(new BT_DruckVarWert("VP", "für den Mitversorgungsanwärter"));
                }
                else
                {
                    if (vHV.IstRententarif())
                        vVarListe.Add(new BT_DruckVarWert("VP", "für die mitversicherte Person"));
                    else
                        vVarListe.Add(new BT_DruckVarWert("VP", "für die 2. versicherte Person"));
                }
               
                if (_prod.GetZusatzVersicherungen(vPers2).Count > 1)
                {
                    vVariante.AddDeleteZeile(0, 1);
                }
                else
                {
                    vVariante.AddDeleteZeile(1, 1);
                }

                if (_kopf != null)
                {
                    vVariante.TabellenKopf = _kopf;
                }
                if (_fuss != null)
                {
                    vVariante.FussBaustein = _fuss;
                }
                vVariante.VariablenListe = vVarListe;
                m_variantenListe.Add(vVariante);

                AnhaengenZvsProPerson(_prod, vPers2, _ohneFett, _kopf, _fuss);
            }
        }
        #endregion
    }
}
