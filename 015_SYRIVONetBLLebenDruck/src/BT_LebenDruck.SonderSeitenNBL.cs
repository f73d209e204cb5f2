/*
 * Builds print blocks for a life insurance document and appends them to the shared
 * m_variantenListe, so the order of the Add calls is the order of the blocks in that list. Each
 * block names a template key and a variant number, may carry layout settings and a list of named
 * variables, and is chosen by checks on the main insurance. That main insurance is read through
 * GetHauptVersicherung or the fields _hvProd and _elProdHv. One method returns a text fragment
 * instead of adding a block. The effective-cost page resets surplus values on _hvProd, then reads
 * reduction-in-yield entries by kind, using 0 for any that are missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;

using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisDruck;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Adds one dynamics block, and only when the main insurance has dynamics. The variant is
        /// chosen in a fixed order: extrapolation first, then employee insurance, else the default.
        /// A product matching both checks therefore gets 3_N.Z3.1.
        /// </summary>
        public void LiefereBaustein_BT003_N_Z3(BT_Produkt _prod, bool _anhaengen = false, BT_DruckInfo _druckFuss = null)
        {
            var prod = _prod.GetHauptVersicherung();
            if (!prod.HatDynamik())
                return;
            BT_DruckInfo inf = null;
            if (prod.DynamikHochrechung())
                inf = new BT_DruckInfo("3_N.Z3.1") { VariantenNrInReport = 3850, Abstand = BT_BausteinAbstand.Erste };
            else if (prod.HatDynamikAngestelltenversicherung())
                inf = new BT_DruckInfo("3_N.Z3.3") { VariantenNrInReport = 3852, Abstand = BT_BausteinAbstand.Erste };
            else
                inf = new BT_DruckInfo("3_N.Z3.2") { VariantenNrInReport = 3851, Abstand = BT_BausteinAbstand.Erste };
            inf.AnGruppeAnhaengen = _anhaengen;
            // The footer block is set only when a caller passes one; otherwise the block keeps
            // whatever the constructor gave it.
            if (_druckFuss != null)
            {
                inf.FussBaustein = _druckFuss;
            }
            // A missing dynamics percentage prints as zero. The N1 format gives one decimal with
            // the current culture's separators, so 3 becomes "3.0" or "3,0".
            inf.VariablenListe.Add(new BT_DruckVarWert("DynProz", (prod.DynamikProzentWert() ?? 0).ToString("N1")));
            m_variantenListe.Add(inf);
        }

        /// <summary>
        /// Adds a block only for Comfort rente products. The variant depends on the last two tariff
        /// digits from TarifEndung and, for ending 14, on whether the product is fund-linked.
        /// </summary>
        public void LiefereBaustein_BT003_N_Z4(BT_Produkt _prod, bool _anhaengen, BT_DruckInfo _druckFuss = null)
        {
            var prod = _prod.GetHauptVersicherung();
            if (!prod.IstComfortRente())
                return;
            BT_DruckInfo inf = null;
            // Ending 14 with fund-linked gives Z4.3 and ending 8 gives Z4.2. Ending 14 without
            // fund-linked falls through to Z4.1, like every other ending.
            if (TarifEndung(prod, 2) == 14 && prod.IstFondsgebunden())
            {
                inf = new BT_DruckInfo("3_N.Z4.3") { VariantenNrInReport = 3882, Abstand = BT_BausteinAbstand.Zweite6, AnGruppeAnhaengen = _anhaengen };
            }
            else if (TarifEndung(prod, 2) == 8)
            {
                inf = new BT_DruckInfo("3_N.Z4.2") { VariantenNrInReport = 3881, Abstand = BT_BausteinAbstand.Zweite6, AnGruppeAnhaengen = _anhaengen };
            }
            else
            {
                inf = new BT_DruckInfo("3_N.Z4.1") { VariantenNrInReport = 3880, Abstand = BT_BausteinAbstand.Zweite6, AnGruppeAnhaengen = _anhaengen };
            }
            // GarTod is the guaranteed death benefit from GarantierteTodesfallleistungAusVsol with
            // " EUR" appended as plain text.
            inf.VariablenListe.Add(new BT_DruckVarWert("GarTod", GarantierteTodesfallleistungAusVsol(prod) + " EUR"));
            m_variantenListe.Add(inf);
        }

        /// <summary>
        /// Adds its block only for an immediate annuity that is not fund-linked and is a partially
        /// dynamic bonus rente; any failed condition returns without adding anything.
        /// </summary>
        public void LiefereBaustein_BT003_N_Z5(BT_Produkt _prod, int _einstieg, bool _anhaengen, BT_DruckInfo _druckFuss = null)
        {
            var prod = _prod.GetHauptVersicherung();
            if (!prod.IstSofortbeginnendeRente() || prod.IstFondsgebunden() || !prod.IstTeildynamischeBonusrente_I())
                return;
            var inf = new BT_DruckInfoGruppen("3_N.Z5.1") { VariantenNrInReport = 3900, Abstand = BT_BausteinAbstand.Zweite6, AnGruppeAnhaengen = _anhaengen };
            // Both amounts use _prod, not the main insurance, and the current GetSzenario(). The
            // two helpers take _einstieg and the scenario in opposite argument order.
            inf.VariablenListe.Add(new BT_DruckVarWert("GesRente", GesamteRenteMtlMitBwr(_prod, _einstieg, GetSzenario()) + " EUR"));
            inf.VariablenListe.Add(new BT_DruckVarWert("BonRente", TeildynamischeBonusrente(_prod, GetSzenario(), _einstieg) + " EUR"));
            m_variantenListe.Add(inf);
        }

        /// <summary>
        /// Returns the fund/depot wording when the main insurance has an invest bonus, else an
        /// empty string, so the caller can insert it unconditionally.
        /// </summary>
        public string LiefereTextVariableBT003_N_Z6(BT_Produkt _prod)
        {
            if (_prod.GetHauptVersicherung().HatInvestBonus())
            {
                return "mit Anlage der Überschussanteile im Fonds/Depot";
            }
            else
            {
                return "";
            }
        }        

        /// <summary>
        /// Builds the insured-person header on a new page, then adds one text block chosen by
        /// whether _hvProd is an SBU product.
        /// </summary>
        public void SonderSeitenNBL()
        {
            var inf = new BT_DruckInfoGruppen("Kopf")
            {
                VariantenNrInReport = 2,
                BausteinAufNeuerSeite = true,
                ElmevexName = "SonderseitenNBL.elmevex"
            };

            // Variables are collected here and assigned to inf only at the end, replacing the
            // block's own list.
            List<BT_DruckVarWert> varWert = new List<BT_DruckVarWert>();
            varWert.Add(new BT_DruckVarWert("VPText", "Versicherte Person"));
            if (insuredPerson != null)
            {
                StringBuilder name = new StringBuilder();
                // The salutation prefix and its space are added only when the enum converts to a
                // non-empty string, so the name never starts with a stray space.
                if (insuredPerson.Anrede != null && !String.IsNullOrEmpty(BT_EnumToString.Anrede(insuredPerson.Anrede.Value))) 
                {
                    name.Append(BT_EnumToString.Anrede(insuredPerson.Anrede.Value));
                    name.Append(" ");
                }
                name.Append(insuredPerson.NamensString(true));
                varWert.Add(new BT_DruckVarWert("BT000A010_Z1", name.ToString()));
                varWert.Add(new BT_DruckVarWert("BT000A010_Z2", insuredPerson.Geburtsdatum_Datum));
                // Exactly one BT000A010_Z3 value is added for a known person. An explicit gender
                // wins; without one, the salutation decides. Herr gives männlich, Frau and
                // Fraeulein give weiblich, and anything else gives an empty value.
                if (insuredPerson.Geschlecht != null)
                {
                    switch (insuredPerson.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            varWert.Add(new BT_DruckVarWert("BT000A010_Z3", "männlich"));
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            varWert.Add(new BT_DruckVarWert("BT000A010_Z3", "weiblich"));
                            break;
                        default:
                            varWert.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                            break;
                    }
                }
                else
                {
                    if (insuredPerson.Anrede != null)
                    {
                        switch (insuredPerson.Anrede)
                        {
                            case BT_ST_Anredeschluessel.Herr_1:
                                varWert.Add(new BT_DruckVarWert("BT000A010_Z3", "männlich"));
                                break;
                            case BT_ST_Anredeschluessel.Frau_2:
                            case BT_ST_Anredeschluessel.Fraeulein_5:
                                varWert.Add(new BT_DruckVarWert("BT000A010_Z3", "weiblich"));
                                break;
                            default:
                                varWert.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                                break;
                        }
                    }
                    else
                    {
                        varWert.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                    }
                }

                String beruf = "";
                if (insuredPerson.Berufstaetigkeit != null)
                    beruf = insuredPerson.Berufstaetigkeit.Beruf;
                // With no occupation text, BT000A010_Z4 is not set. Instead the optional TabBeruf
                // element, marked DeleteObj, is added to the header group.
                if (String.IsNullOrWhiteSpace(beruf))
                {
                    var varGruppeTab = new BT_DruckInfoErweitert("TabBeruf")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.Optional,
                        DeleteObj = true
                    };
                    inf.AddGruppeelemente(varGruppeTab);
                }
                else
                {
                    varWert.Add(insuredPerson.Berufstaetigkeit != null ? new BT_DruckVarWert("BT000A010_Z4", beruf) : new BT_DruckVarWert("BT000A010_Z4", ""));
                }
            }
            else
            {
                // Without an insured person, all four person fields are still supplied, as empty
                // strings.
                varWert.Add(new BT_DruckVarWert("BT000A010_Z1", ""));
                varWert.Add(new BT_DruckVarWert("BT000A010_Z2", ""));
                varWert.Add(new BT_DruckVarWert("BT000A010_Z3", ""));
                varWert.Add(new BT_DruckVarWert("BT000A010_Z4", ""));
            }
            // The civil-servant and public-service checkboxes are written only when an
            // occupational status exists. Each pair gets exactly one of its Ja or Nein entries
            // with value 1.
            if (insuredPerson != null && insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.StellungImBeruf != null)
            {
                if (insuredPerson.IstBeamter())
                {
                    varWert.Add(new BT_DruckVarWert("BeamterJa",1) { Checkbox = true});
                }
                else
                {
                    varWert.Add(new BT_DruckVarWert("BeamterNein", 1) { Checkbox = true});
                }      
                if (insuredPerson.IstOeffentlicherDienst())
                {
                    varWert.Add(new BT_DruckVarWert("OedeJa", 1) { Checkbox = true });
                }
                else
                {
                    varWert.Add(new BT_DruckVarWert("OedeNein", 1) { Checkbox = true });
                }
            }
            inf.VariablenListe = varWert;
            m_variantenListe.Add(inf);
            // inf is reused for the second block. The header object was already added, so the
            // reassignment does not change it.
            if(_hvProd.IstSbu())
            {
                inf = new BT_DruckInfoGruppen("BSBU_Text") { VariantenNrInReport = 1, ZusatzInfo = BT_BausteinZusatzInfo.Optional15, Abstand = BT_BausteinAbstand.First, ElmevexName = "SonderseitenNBL.elmevex" };
            }
            else
            {
                inf = new BT_DruckInfoGruppen("BBUZ_Text") { VariantenNrInReport = 3, ZusatzInfo = BT_BausteinZusatzInfo.Optional15, Abstand = BT_BausteinAbstand.First, ElmevexName = "SonderseitenNBL.elmevex" };
            }
            m_variantenListe.Add(inf);
        }

        public void seiteEffektivkosten()
        {
            // TarifEndung is called with 2 and with 1 on _elProdHv. Only the two-digit result is
            // used in the checks below.
            int? tarifEndung = TarifEndung(_elProdHv, 2);
            int? fwNummer = TarifEndung(_elProdHv, 1);

            // Both surplus resets run before any block on this page reads product values.
            ResetUeberschuesse(_hvProd);
            ResetUeberschuesseZuzahlung(_hvProd);
            
            var gr = new BT_DruckInfoErweitert("AV_KopfUm");
            gr.VariantenNrInReport = 11;
            gr.Abstand = BT_BausteinAbstand.First;
            gr.ElmevexName = "BT_Leben_VVG.elmevex";
            gr.ZusatzInfo = BT_BausteinZusatzInfo.Optional;
            gr.SeitenzaehlerAusgeben = true;
            gr.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            gr.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd)));
            gr.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));

            // Logos are appended through the ref list before the AV_Kopf blocks, so they come
            // first in m_variantenListe.
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler);
            

            var een = new BT_DruckInfoErweitert("AV_Kopf");
            een.VariantenNrInReport = 10;
            een.Abstand = BT_BausteinAbstand.First;
            een.ElmevexName = "BT_Leben_VVG.elmevex";
            een.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            een.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(een);


            // A second AV_Kopf shows the tariff string as its Angebot text in font size 10. It is
            // flagged Zusammen with the second spacing.
            een = new BT_DruckInfoErweitert("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Zweite, ZusatzInfo = BT_BausteinZusatzInfo.Zusammen };
            een.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
            een.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            een.SchriftsetzenJa = true;
            een.Schriftgroesse = 10;
            m_variantenListe.Add(een);

            gr = new BT_DruckInfoErweitert("EK_Kopf") { VariantenNrInReport = 8000, ElmevexName = "BT_Leben_VVG.elmevex" };
            m_variantenListe.Add(gr);
            var en = _hvProd.ReductionInYield;
            gr = new BT_DruckInfoErweitert("EK_RiY") { VariantenNrInReport = 8001, ZusatzInfo = BT_BausteinZusatzInfo.Zusammen, Abstand = BT_BausteinAbstand.Zweite6 };
            gr.AddDeleteSpalte(2, 1);
            // Tariff endings 23 or 33 on a conventional product, or 11 on a fund-linked one, take
            // the row deletion (2, 1); every other case takes (1, 1). For example, ending 11 on a
            // conventional product takes (1, 1).
            if (((tarifEndung == 23 || tarifEndung == 33) && _elProdHv.IstKonventionell()) ||
                (tarifEndung == 11 && _elProdHv.IstFondsgebunden()))
            {
                gr.AddDeleteZeile(2, 1);
            }
            else
            {
                gr.AddDeleteZeile(1, 1);
            }
            // Each cost rate is the first reduction-in-yield entry of the matching kind. A missing
            // entry or a null Wert leaves 0, and the value prints with two decimals.
            decimal r1 = 0;
            var red = en.Where(p =>
                {
                    return p.ArtID == BT_ST_ReductionInYieldArt.Abschlusskostensatz;
                }).FirstOrDefault();
            if (red != null && red.Wert.HasValue) r1 = red.Wert.Value;
            decimal r2 = 0;
            red = en.Where(p =>
            {
                return p.ArtID == BT_ST_ReductionInYieldArt.AbschlusszuschlagLVP;
            }).FirstOrDefault();
            if (red != null && red.Wert.HasValue) r2 = red.Wert.Value;
            decimal r3 = 0;
            red = en.Where(p =>
            {
                return p.ArtID == BT_ST_ReductionInYieldArt.BezogenerAufwendungsersatz;
            }).FirstOrDefault();
            if (red != null && red.Wert.HasValue) r3 = red.Wert.Value;
            gr.VariablenListe.Add(new BT_DruckVarWert("r1", r1.ToString("N2")));
            gr.VariablenListe.Add(new BT_DruckVarWert("r2", r2.ToString("N2")));
            // The variable named RiY carries the BezogenerAufwendungsersatz rate held in r3.
            gr.VariablenListe.Add(new BT_DruckVarWert("RiY", r3.ToString("N2")));
            // Datum1 is added only for tariffs that are not lifelong and that have an expiry date,
            // formatted day.month.year; otherwise the variable is absent.
            if (!_elProdHv.IstLebenslangerTarif())
            {
                if (_elProdHv.Ablauf_DateTime != null)
                {
                    gr.VariablenListe.Add(new BT_DruckVarWert("Datum1", _elProdHv.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
                }
            }
            m_variantenListe.Add(gr);

            // The footer's row deletions are decided by the first matching feature, in this order:
            // security concept, DAX rente, concept tariff, then fund-linked or invest bonus. A
            // fund-linked product with a security concept therefore takes (1, 4).
            gr = new BT_DruckInfoErweitert("EK_Fuss") { VariantenNrInReport = 8002, ZusatzInfo = BT_BausteinZusatzInfo.Zusammen, Abstand = BT_BausteinAbstand.Zweite6 };
            //Sicherungsvermögen
            if (_elProdHv.HatSicherungskonzept())
            {
                gr.AddDeleteZeile(1, 4);
            }
            else if (_elProdHv.IstDaxRente())
            {
                gr.AddDeleteZeile(4, 1);
                gr.AddDeleteZeile(0, 3);
            }
            else if (_elProdHv.IstKonzeptTarif())
            {
                gr.AddDeleteZeile(3, 2);
                gr.AddDeleteZeile(0, 2);
            }
            else if (_elProdHv.IstFondsgebunden() || _elProdHv.HatInvestBonus())
            {
                gr.AddDeleteZeile(2, 3);
                gr.AddDeleteZeile(0, 1);
            }
            else
            {
                gr.AddDeleteZeile(0, 4);
            }
            // w2, LK_x_f and LKs follow the same first-match, default-zero pattern as r1 to r3.
            decimal w2 = 0;
            red = en.Where(p =>
            {
                return p.ArtID == BT_ST_ReductionInYieldArt.Fondsverwaltungegbuehr;
            }).FirstOrDefault();
            if (red != null &&  red.Wert.HasValue)
                w2 = red.Wert.Value;

            decimal LK_x_f = 0;
            red = en.Where(p =>
            {
                return p.ArtID == BT_ST_ReductionInYieldArt.LaufendeKosten_FS;
            }).FirstOrDefault();
            if (red != null && red.Wert.HasValue) LK_x_f = red.Wert.Value;

            decimal LKs = 0;
            red = en.Where(p =>
            {
                return p.ArtID == BT_ST_ReductionInYieldArt.LaufendeKosten_S;
            }).FirstOrDefault();
            if (red != null && red.Wert.HasValue) LKs = red.Wert.Value;
            gr.VariablenListe.Add(new BT_DruckVarWert("w2", w2.ToString("N2")));
            gr.VariablenListe.Add(new BT_DruckVarWert("LK_x_f", LK_x_f.ToString("N2")));
            gr.VariablenListe.Add(new BT_DruckVarWert("LKs", LKs.ToString("N2")));
            // kkk comes from ProzentsatzFondsanteile for _hvProd under the current scenario and is
            // passed on as returned, without reformatting.
            gr.VariablenListe.Add(new BT_DruckVarWert("kkk", ProzentsatzFondsanteile(_hvProd, GetSzenario())));
            gr.AddDeleteSpalte(1, 1);
            m_variantenListe.Add(gr);
        }
    }
}
