/*
 * Builds print-block variants for a life insurance offer and appends them to the shared
 * m_variantenListe, which keeps them in the order they are added. Each method picks a block ID and
 * a report variant number from traits of the product and its main elementary product. It fills a
 * list of named BT_DruckVarWert values from dates, tariff, premiums, sums and insured persons, and
 * can attach a footer block. Missing data mostly becomes placeholder text or an empty value, but
 * some branches add no variable at all.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BasisDruck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Adds the main 4_100A3 block, then an optional follow-up block for the Abrufphase or
        /// Ablaufphase, then an optional 0_C12.2 block. _zweitesAngebot only changes the VPText
        /// wording, and _ersterBausteinInGruppe is copied onto the main block.
        /// </summary>
        void AusgebenBausteinBT004_100_A3(BT_Produkt _prod, BT_DruckInfo _fuss, bool _zweitesAngebot, bool _ersterBausteinInGruppe)
        {
            BT_DruckInfoGruppen variante = null;
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();

            // The risk-life check comes first, so a product that is both risk life and fund-linked
            // gets variant 4_100A3.2, not 4_100A3.3.
            if (_prod.IstRisikoLebensversicherung())
            {
                variante = new BT_DruckInfoGruppen("4_100A3.2")
                {
                    VariantenNrInReport = 4501,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Klein
                };
            }
            else if (elProd.IstFondsgebunden())
            {
                variante = new BT_DruckInfoGruppen("4_100A3.3")
                {
                    VariantenNrInReport = 4502,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Klein
                };
            }
            else
            {
                variante = new BT_DruckInfoGruppen("4_100A3.1")
                {
                    VariantenNrInReport = 4500,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Klein
                };
            }

            variante.ErsterBausteinInGruppe = _ersterBausteinInGruppe;

            // With a null footer, FussBaustein keeps whatever the constructor set.
            if (_fuss != null)
                variante.FussBaustein = _fuss;

            List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>();

            variablen.Add(new BT_DruckVarWert("VBeginn", (elProd.Beginn_DateTime == null) ? "<nicht vorhanden>" : elProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            variablen.Add(new BT_DruckVarWert("VEnde",   (elProd.Ablauf_DateTime == null) ? "<nicht vorhanden>" : elProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            variablen.Add(new BT_DruckVarWert("Tarif", HVTarifBez(_prod)));
            variablen.Add(new BT_DruckVarWert("Ueberschuss", this.UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_prod, elProd)));
            // Payment mode here comes from the elementary product, while the premium lookup below
            // matches on the product's own payment mode.
            variablen.Add(new BT_DruckVarWert("BT000_100_Z10", BT_EnumToString.Zahlweise(elProd.GetZahlweise())));
            variablen.Add(new BT_DruckVarWert("RBeginn", BeginnLeistung(_prod).ToString("dd.MM.yyyy")));

            variablen.Add(new BT_DruckVarWert("BT000_100_Z62", LiefereVariableBT000_100_Z62(elProd)));

            // Picks the first premium whose payment mode equals the product's and whose kind is
            // GesamtbeitragGemaessInkl_01. With no match or no amount, Btrg becomes "<kein
            // Beitrag>".
            var beitr = elProd.Beitrag.FirstOrDefault
                                         (
                                            b =>
                                                      ((b.Zahlungsweise == _prod.GetZahlweise()) &&
                                                       (b.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01))
                                         );

            if ((beitr != null) && (beitr.Betrag != null))
                variablen.Add(new BT_DruckVarWert("Btrg", beitr.Betrag.Value.ToString("N2") + " EUR"));
            else
                variablen.Add(new BT_DruckVarWert("Btrg", "<kein Beitrag>"));

            if (_prod.IstRisikoLebensversicherung())
            {
                // The smoker table is used only for risk life products and is attached to the main
                // block as a group element.
                BT_DruckInfoErweitert tabRaucher = new BT_DruckInfoErweitert("TabRaucher")
                {
                    ZusatzInfo =  BT_BausteinZusatzInfo.BausteinAnhaengenLetzterBaustein |
                                  BT_BausteinZusatzInfo.ListenContent  |
                                  BT_BausteinZusatzInfo.OhneBroeckchen 
                };

                // Two-digit tariff endings 11 and 12 call AddDeleteZeile(1, 1) and also set
                // VPText, using "Versorger" for a second offer and "VP" otherwise. Every other
                // ending calls AddDeleteZeile(0, 1) and sets no VPText.
                if ((this.TarifEndung(elProd, 2) == 11) || (this.TarifEndung(elProd, 2) == 12))
                {
                    tabRaucher.AddDeleteZeile(1, 1);

                    if (_zweitesAngebot)
                        variablen.Add(new BT_DruckVarWert("VPText", "Versorger"));
                    else
                        variablen.Add(new BT_DruckVarWert("VPText", "VP"));
                }
                else
                    tabRaucher.AddDeleteZeile(0, 1);

                variante.AddGruppeelemente(tabRaucher);
            }

            // Ending 23, or ending 11 on a fund-linked product, prints "lebenslang". Otherwise the
            // end date and end age are printed, with "1. VP" added for joint lives. If there is no
            // end date and neither special case applies, no VDauer variable is added.
            if ((this.TarifEndung(elProd, 2) == 23) || ((this.TarifEndung(elProd, 2) == 11) && elProd.IstFondsgebunden()))
                variablen.Add(new BT_DruckVarWert("VDauer", "lebenslang"));
            else if( (elProd.HatVerbundeneLeben()) && (elProd.Ablauf_DateTime != null ))
                variablen.Add(new BT_DruckVarWert("VDauer", "bis " + elProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + " /\nEndalter 1. VP " + elProd.Endalter));
            else if (elProd.Ablauf_DateTime != null)
                variablen.Add(new BT_DruckVarWert("VDauer", "bis " + elProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + " /\nEndalter " + elProd.Endalter));

            // Fund-linked products that are not immediate annuities show the premium sum. All
            // others show the single-payment sum insured. A value of zero or less prints a "keine
            // ..." text instead.
            if (elProd.IstFondsgebunden() && (elProd.IstSofortbeginnendeRente() == false))
            {
                decimal _beitragSumme = elProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                // The value is rounded to 2 places and then formatted with no decimals using
                // m_nfi, while the other branch formats with the current culture.
                variablen.Add((_beitragSumme > 0) ? new BT_DruckVarWert("VSumme", Math.Round(_beitragSumme, 2).ToString("N0", m_nfi) + " EUR") : new BT_DruckVarWert("VSumme", "keine Beitragssumme"));
            }
            else
            {
                decimal _vers = elProd.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme, BT_ST_Zahlungsweise.Einmalig_6);
                variablen.Add((_vers > 0) ? new BT_DruckVarWert("VSumme", _vers.ToString("N0") + " EUR") : new BT_DruckVarWert("VSumme", "keine Versicherungssumme"));
            }

            // Premium duration comes from the product's first premium entry. When that entry, its
            // duration or its years are missing, BDauer is an empty string.
            if (_prod.Beitrag.Count > 0)
            {
                BT_Beitrag tmpbeitrag = _prod.Beitrag[0];

                if ((tmpbeitrag.Dauer != null) && (tmpbeitrag.Dauer.LaufzeitJahre != null))
                {
                    // Beginn_DateTime must be set, because the cast throws
                    // InvalidOperationException on null. Example: a start of 01.03.2020 with 25
                    // years and 6 months gives 01.09.2045. Missing months count as 0.
                    DateTime ende = ((DateTime)elProd.Beginn_DateTime).AddYears((int)tmpbeitrag.Dauer.LaufzeitJahre).AddMonths((tmpbeitrag.Dauer.LaufzeitMonate == null) ? 0 : (int)tmpbeitrag.Dauer.LaufzeitMonate);

                    // The end age is the main insured person's age on the computed end date.
                    if (elProd.HatVerbundeneLeben())
                        variablen.Add(new BT_DruckVarWert("BDauer", "bis " + ende.ToString("dd.MM.yyyy") + " /\nEndalter 1. VP " + _prod.GetVersichertePersonHV(this.PartnerListe).Lebensalter(ende)));
                    else
                        variablen.Add(new BT_DruckVarWert("BDauer", "bis " + ende.ToString("dd.MM.yyyy") + " /\nEndalter " + _prod.GetVersichertePersonHV(this.PartnerListe).Lebensalter(ende)));
                }
                else
                    variablen.Add(new BT_DruckVarWert("BDauer", ""));
            }
            else
                variablen.Add(new BT_DruckVarWert("BDauer", ""));

            // Only the first VorgabeBerechnung entry decides the checkbox. Brutto-, Fonds- or
            // Nettobeitrag ticks "Beitrag", and any other kind ticks "Leistung".
            if ((_prod.VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag) ||
                (_prod.VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag) ||
                (_prod.VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungBasis.Nettobeitrag)
               )
                variablen.Add(new BT_DruckVarWert("Beitrag", 1) { Checkbox = true });
            else
                variablen.Add(new BT_DruckVarWert("Leistung", 1) { Checkbox = true });

            BT_Person vpp = _prod.GetVersichertePersonHV(this.PartnerListe);
            BT_Person mvp = _prod.GetMitVersichertePersonHV(this.PartnerListe);

            // The first BT_Risiko entry in the insured person's additional data sets the smoker
            // checkbox. A null Nichtraucher ticks neither box.
            BT_Risiko risiko = vpp.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();

            if ((risiko != null) && (risiko.Nichtraucher != null))
                variablen.Add(((bool)risiko.Nichtraucher == true) ?
                   new BT_DruckVarWert("KNichtraucher", 1) { Checkbox = true } :
                   new BT_DruckVarWert("KRaucher", 1) { Checkbox = true }
               );

            // risiko is reset to null when there is no co-insured person. Without this, the main
            // person's risk data would wrongly fill the KNichtraucher2 or KRaucher2 box.
            if (mvp != null)
                risiko = mvp.ZusaetzlichePartnerdaten.OfType<BT_Risiko>().FirstOrDefault();
            else
                risiko = null;

            if ((risiko != null) && (risiko.Nichtraucher != null))
                variablen.Add(((bool)risiko.Nichtraucher == true) ?
                   new BT_DruckVarWert("KNichtraucher2", 1) { Checkbox = true } :
                   new BT_DruckVarWert("KRaucher2", 1) { Checkbox = true }
               );

            // The main block is added before the optional follow-up blocks, so it comes first in
            // the report order.
            variante.VariablenListe = variablen;
            m_variantenListe.Add(variante);

            if (elProd.HatAbrufphase() || this.TarifeMitAblaufphase(_prod))
            {
                // Reassigning variante leaves the block already in the list untouched. The
                // fund-linked choice selects 4_100A3a.2 (4511), and anything else selects
                // 4_100A3a.1 (4510).
                if (elProd.IstFondsgebunden())
                    variante = new BT_DruckInfoGruppen("4_100A3a.2")
                    {
                        VariantenNrInReport = 4511,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.Klein
                    };
                else
                    variante = new BT_DruckInfoGruppen("4_100A3a.1")
                    {
                        VariantenNrInReport = 4510,
                        AnGruppeAnhaengen = true,
                        Abstand = BT_BausteinAbstand.Klein
                    };

                // Tariffs with an Ablaufphase always use 5 years, overriding the elementary
                // product's Abrufphase years. A null year count becomes 0.
                int jahreAp = (elProd.GetAbrufphaseJahre() == null) ? 0 : (int)elProd.GetAbrufphaseJahre();

                if (this.TarifeMitAblaufphase(_prod))
                    jahreAp = 5;

                // Ablauf_DateTime must be set here. Example: an end of 01.01.2050 with 5 years
                // gives APBeginn 01.01.2045, APEnde 01.01.2050 and BT004_100_Z4 "5".
                variante.VariablenListe.Add(new BT_DruckVarWert("APBeginn", ((DateTime)elProd.Ablauf_DateTime).AddYears(-jahreAp).ToString("dd.MM.yyyy")));
                variante.VariablenListe.Add(new BT_DruckVarWert("APEnde",   ((DateTime)elProd.Ablauf_DateTime).ToString("dd.MM.yyyy")));
                variante.VariablenListe.Add(new BT_DruckVarWert("BT004_100_Z4", jahreAp.ToString()));

                m_variantenListe.Add(variante);
            }

            // The condition reads the members _hvProd, insuredPerson and _elProdHv rather than
            // this call's parameters. It adds 0_C12.2 with medium spacing and the same footer.
            if ((!this.GesundheitsfragenNoetig(_hvProd, insuredPerson)) && (this.TarifEndung(_elProdHv, 2) == 23) && _elProdHv.IstKonventionell()) //Tarifendung 23 - Konventionell
            {
                variante = new BT_DruckInfoGruppen("0_C12.2")
                {
                    VariantenNrInReport = 410,
                    AnGruppeAnhaengen = true,
                    FussBaustein = _fuss,
                    Abstand = BT_BausteinAbstand.Mittel
                };

                m_variantenListe.Add(variante);
            }
        }

        /// <summary>
        /// Builds the single 5_100A5.1 block from the main elementary product. Vertragsende and
        /// VEnde are always empty, and VDauer shows only the end age.
        /// </summary>
        void LiefereBausteinBT005_100_A5(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen)
        {
            BT_Elementarprodukt elProd = _prod.GetHauptVersicherung();

            BT_DruckInfo variante = new BT_DruckInfo("5_100A5.1")
            {
                VariantenNrInReport = 5020,
                Abstand = BT_BausteinAbstand.Klein
            };

            if (_druckInfFuss != null)
                variante.FussBaustein = _druckInfFuss;

            List<BT_DruckVarWert> variablen = new List<BT_DruckVarWert>();

            variablen.Add(new BT_DruckVarWert("VBeginn", (elProd.Beginn_DateTime == null) ? "<nicht vorhanden>" : elProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            variablen.Add(new BT_DruckVarWert("Vertragsende", ""));
            variablen.Add(new BT_DruckVarWert("VEnde",        ""));
            variablen.Add(new BT_DruckVarWert("BT005_Z1", HVTarifBez(_prod)));
            variablen.Add(new BT_DruckVarWert("Ueberschuss", this.UeberschussVerwendungVorLeistungAsStringNeuMitDepotnummer(_prod, elProd)));
            variablen.Add(new BT_DruckVarWert("VDauer", "bis Endalter " + elProd.Endalter));
            variablen.Add(new BT_DruckVarWert("BT000_100_Z62", LiefereVariableBT000_100_Z62(elProd)));

            decimal rente = GarantierteJahresrente(elProd);
            variablen.Add(new BT_DruckVarWert("Rente", rente.ToString("N0") + " EUR"));
            // The as-cast yields null when the elementary product is not a
            // BT_ArbeitskraftAbsicherung.
            variablen.Add(new BT_DruckVarWert("Karenz", LiefereTextVariableBT000_BU_Z3(elProd as BT_ArbeitskraftAbsicherung)));

            //Rentensteigerung
            List<BT_VersicherungssummeOderLeistung> _versleist = elProd.GetVersicherungssummeOderLeistungObjekte(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);

            // The guaranteed increase is the first GarantierteErhoehung of the first
            // guaranteed-pension entry, formatted with one decimal, for example 2.5 becomes "2.5
            // %". A missing entry or a null value prints "keine".
            if ((_versleist != null) && (_versleist.Count > 0) && (_versleist[0].GarantierteErhoehung.Count > 0))
                variablen.Add((_versleist[0].GarantierteErhoehung[0].Wert != null) ?
                              new BT_DruckVarWert("GarRentenSteigerung", _versleist[0].GarantierteErhoehung[0].Wert.Value.ToString("N1") + " %") :
                              new BT_DruckVarWert("GarRentenSteigerung", "keine")
                              );
            else
                variablen.Add(new BT_DruckVarWert("GarRentenSteigerung", "keine"));

            // Unlike the A3 block, premium duration here is read from the elementary product's
            // premiums, not the product's.
            if (elProd.Beitrag.Count > 0)
            {
                BT_Beitrag tmpbeitrag = elProd.Beitrag[0];

                if ((tmpbeitrag.Dauer != null) && (tmpbeitrag.Dauer.LaufzeitJahre != null))
                {
                    // The end age is the entry age plus the premium years. Example: an entry age
                    // of 35 plus 32 years prints "bis Endalter 67".
                    int? endeAlter = this.EintrittsalterVp(_prod) + tmpbeitrag.Dauer.LaufzeitJahre;

                    variablen.Add(new BT_DruckVarWert("BDauer", "bis Endalter " + endeAlter));
                }
                else
                    variablen.Add(new BT_DruckVarWert("BDauer", ""));
            }
            else
                variablen.Add(new BT_DruckVarWert("BDauer", ""));

            // The same first-entry rule as in the A3 block chooses between the "Beitrag" and
            // "Leistung" checkboxes.
            if ((_prod.VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag) ||
                (_prod.VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungBasis.Fondsbeitrag) ||
                (_prod.VorgabeBerechnung.FirstOrDefault().ArtID == BT_EnumVorgabeBerechnungBasis.Nettobeitrag)
               )
                variablen.Add(new BT_DruckVarWert("Beitrag", 1) { Checkbox = true });
            else
                variablen.Add(new BT_DruckVarWert("Leistung", 1) { Checkbox = true });

            variante.VariablenListe = variablen;
            // Grouping is set from the caller here, whereas the A3 blocks always attach to the
            // group.
            variante.AnGruppeAnhaengen = _anhaengen;
            m_variantenListe.Add(variante);
        }

        /// <summary>
        /// Emits the 0_100X1.1 occupation block only when at least one of _aktion202, _aktion206,
        /// _aktion110 or _aktion210 is set. Otherwise it adds nothing.
        /// </summary>
        void AusgebenBausteinBT000_100_X1(BT_Person _person, BT_DruckInfo _fuss, bool _anGruppeAnhaengen)
        {
           if (_aktion202 || _aktion206 || _aktion110 || _aktion210)
           {
                BT_DruckInfo variante = new BT_DruckInfo("0_100X1.1")
                {
                    VariantenNrInReport = 50000,
                    Abstand = BT_BausteinAbstand.Klein
                };


               // This overrides the Klein spacing set in the initializer, so the block always uses
               // automatic spacing.
               variante.Abstand = BT_BausteinAbstand.automatisch;
               variante.AnGruppeAnhaengen = _anGruppeAnhaengen;

               if (_fuss != null)
               {
                   variante.FussBaustein = _fuss;
               }

               // With no occupation data, the variable gets a visible error text instead of being
               // left out, so the gap shows in the printed output.
               if (_person.Berufstaetigkeit != null)
               {
                   variante.VariablenListe.Add(new BT_DruckVarWert("BerufsbezeichnBerechn", _person.Berufstaetigkeit.Beruf));
               }
               else
               {
                   variante.VariablenListe.Add(new BT_DruckVarWert("BerufsbezeichnBerechn", "<Fehler BerufsbezeichnBerechn!>"));
               }
               m_variantenListe.Add(variante);
            }
        }

    }
}
