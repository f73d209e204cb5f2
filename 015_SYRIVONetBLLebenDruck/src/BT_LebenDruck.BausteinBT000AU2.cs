/*
 * Builds print block descriptions for insurance print output and appends them to the shared
 * m_variantenListe. One method fills the accident block "A.U2.1" from a product's first elementary
 * product and the insured person's name. The other picks one of the "3_Z5" dynamics blocks for a
 * life product's main insurance and keeps one of two group elements depending on top-up payments.
 * The ref flag _gruppebilden is shared with the caller: the next block appended while it is set
 * joins the group as its last member, and the flag is then cleared.
 */
using System.Collections.Generic;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.BL.SteuerRechner;
using System.Runtime.CompilerServices;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.VersorgungBasis;
using DmSchnittstelle = SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Sucheinfos für Bausteine


        #endregion

 #region BAUSTEIN BB_AU2 ----------------------------------- 

        /// <summary>
        /// Adds nothing when the product has no elementary product. Beginn_DateTime and
        /// Ablauf_DateTime must hold values, because .Value throws InvalidOperationException on an
        /// empty nullable.
        /// </summary>
        public void AnhaengenBausteinBT000AU2(BT_SUHVersicherung _prod, ref bool _gruppebilden, BT_Person _person)
        {
            BT_Elementarprodukt Unfall = _prod.Elementarprodukt.FirstOrDefault();

            if (Unfall != null)
            {
                BT_DruckInfo Info = new BT_DruckInfo("A.U2.1");

                Info.VariantenNrInReport = 7101;

                List<BT_DruckVarWert> v1 = new List<BT_DruckVarWert>()
                {
                    new BT_DruckVarWert("BT000_Z8",BT_EnumToString.Zahlweise(Unfall.GetZahlweise()))
                };
                
                // Clearing the ref flag here means only this block is marked as the group's end,
                // and the caller sees false afterwards.
                if (_gruppebilden)
                {
                    Info.AnGruppeAnhaengen = true;
                    Info.LetzterBausteinInGruppe = true;
                    _gruppebilden = false;
                }

                StringBuilder sb = new StringBuilder();
                // A salutation is prefixed only when it maps to non-empty text, so an empty
                // mapping adds neither the text nor the separating space.
                if (_person.Anrede.HasValue)
                {
                    if (! string .IsNullOrEmpty ( BT_EnumToString.Anrede(_person.Anrede.Value)))
                    {
                        sb.Append(BT_EnumToString.Anrede(_person.Anrede.Value));
                        sb.Append(" ");
                    }
                }
                sb.Append(_person.NamensString(true));
                v1.Add(new BT_DruckVarWert("VP", sb.ToString()));

                // "N0" rounds to whole numbers and adds the current culture's group separators,
                // for example 250000 gives "250.000 EUR" under German formatting.
                v1.Add(new BT_DruckVarWert("Grund", Unfall.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden).ToString ("N0") + " EUR"));
                v1.Add(new BT_DruckVarWert("Hoechst", Unfall.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme).ToString ("N0") + " EUR"));
                v1.Add(new BT_DruckVarWert("Beginn", Unfall.Beginn_DateTime.Value.ToString ("dd.MM.yyyy")));
                v1.Add(new BT_DruckVarWert("Ende", Unfall.Ablauf_DateTime.Value.ToString ("dd.MM.yyyy")));
                // Only the total premium whose payment frequency matches the requested one is
                // used. If several match, the first one wins.
                var Beitrag = Unfall.Beitrag.Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                    && p.Zahlungsweise == Unfall.GewuenschteZahlungsweise).FirstOrDefault();

                // A missing premium entry or amount prints a placeholder instead of failing.
                if (Beitrag != null && Beitrag.Betrag.HasValue) v1.Add(new BT_DruckVarWert("Beitrag", Beitrag.Betrag.Value.ToString("N2") + " EUR"));
                                                           else v1.Add(new BT_DruckVarWert("Beitrag", "<nicht gefunden>"));

                // The checkbox is ticked (1) when the accident add-on has no dynamics collection,
                // or when its first dynamics entry has no ArtID. An empty collection makes
                // FirstOrDefault null, so the checkbox stays 0 in that case.
                if (TAA.GetUnfallZusatzProdukt().Dynamik == null || (TAA.GetUnfallZusatzProdukt().Dynamik.FirstOrDefault () != null && TAA.GetUnfallZusatzProdukt().Dynamik.FirstOrDefault ().ArtID == null))
                    v1.Add(new BT_DruckVarWert("KeinPlus", 1) {  Checkbox = true });  
                else
                    v1.Add(new BT_DruckVarWert("KeinPlus", 0) { Checkbox = true });

               
                string a = "";
               
                // Builds the term text, for example LaufzeitJahre 5 gives "5-jähriger". When there
                // is no duration or no year count, it falls back to "1-jähriger".
                if ( Unfall.Dauer != null)
                {
                    if ( Unfall.Dauer .LaufzeitJahre .HasValue)
                              a = Unfall.Dauer.LaufzeitJahre.ToString() + "-jähriger";
                           else
                            a = "1-jähriger";
                }
                else 
                    a = "1-jähriger";

                v1.Add(new BT_DruckVarWert("BT000_U_Z3", a));

                Info.VariablenListe = v1;

                m_variantenListe.Add(Info);
            }
        }
        #endregion

#region BAUSTEIN BT003_Z5 -----------------------------------------

    /// <summary>
    /// When the main insurance projects dynamics, one of four variants is chosen from two tests:
    /// invest guarantee or non-fund-linked, and employee-insurance dynamics. Without dynamics but
    /// with top-ups, "3_Z5.6b" is added bare. Otherwise nothing is added.
    /// </summary>
    public void AnhaengenBausteinBT003_Z5(SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _prod)
        {
           
            SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt element = _prod.GetHauptVersicherung();

            BT_DruckInfoGruppen Info = null;

            if (element.DynamikHochrechung())
            {
                if (element.IstInvestGarant() || !element.IstFondsgebunden()) // konventionell oder fondsgebunden-investgarant
                {
                    if (element.HatDynamikAngestelltenversicherung())
                    {
                        Info = new BT_DruckInfoGruppen("3_Z5.6");
                        Info.VariantenNrInReport = 9005;
                        Info.Abstand = BT_BausteinAbstand.EineZeile;
                    }
                    else
                    {
                        Info = new BT_DruckInfoGruppen("3_Z5.3");
                        Info.VariantenNrInReport = 9002;
                        Info.Abstand = BT_BausteinAbstand.EineZeile;
                    }
                }
                else // fondsgebunden - unitgyqrant
                {
                    if (element.HatDynamikAngestelltenversicherung())
                    {
                        Info = new BT_DruckInfoGruppen("3_Z5.4");
                        Info.VariantenNrInReport = 9003;
                        Info.Abstand = BT_BausteinAbstand.EineZeile;
                    }
                    else
                    {
                        Info = new BT_DruckInfoGruppen("3_Z5.1");
                        Info.VariantenNrInReport = 9000;
                        Info.Abstand = BT_BausteinAbstand.EineZeile;
                    }
                }
            }
            else if (_prod.HatZuzahlungen())
            {
                Info = new BT_DruckInfoGruppen("3_Z5.6b");
                Info.VariantenNrInReport = 9006;
                Info.Abstand = BT_BausteinAbstand.EineZeile;
                // This block goes in immediately. Info is then nulled so the variable and
                // group-element step below skips it.
                m_variantenListe.Add (Info );
                Info = null;
            }
            
            if (Info != null)
            {
                // GetValueOrDefault turns a missing percentage into 0, which prints as 0.0 under
                // "N1".
                Info.VariablenListe.Add(new BT_DruckVarWert("Proz", element.DynamikProzentWert().GetValueOrDefault().ToString("N1")));

                BT_DruckInfoErweitert BlockOhne = new BT_DruckInfoErweitert("BlockOhne") { ZusatzInfo = BT_BausteinZusatzInfo.Gruppenelement };
                BT_DruckInfoErweitert BlockMit = new BT_DruckInfoErweitert("BlockMit") { ZusatzInfo = BT_BausteinZusatzInfo.Gruppenelement };

                // Both group elements are always added, and exactly one is marked for deletion:
                // BlockMit survives when there are top-ups, and BlockOhne survives otherwise.
                if (_prod.HatZuzahlungen()) 
                     BlockOhne.DeleteObj  = true;
                else BlockMit.DeleteObj = true;
                Info.AddGruppeelemente(BlockOhne);
                Info.AddGruppeelemente(BlockMit);

                m_variantenListe.Add(Info);
            }
        }
        #endregion


    } 
}
