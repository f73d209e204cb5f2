/*
 * Builds print data for a life-insurance document from the customer's analysis data and the
 * current settings. The VZ8, VZ10 and VZ13 methods return text only. The VZ9, VZ11 and VZ14
 * methods append print entries with named variables to m_variantenListe, and only when their
 * conditions hold. Voreinstellungsdaten.Inflationsbetrachtung switches most amounts between
 * inflation-weighted and nominal values, and AnalysePartnerDatenKunde supplies the supply gaps and
 * sums. seiteAllgemeineVertragsdaten assembles the contract-data page by appending headers, logos,
 * tariff descriptions and contract blocks to the same list in call order.
 */
using System;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Returns the inflation notice only when the inflation setting is exactly true; any other
        /// value yields an empty string, so the caller prints no text.
        /// </summary>
        public string LiefereTextZuVariableBT000_VZ8()
        {
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                return "Bitte beachten Sie: Es wird die inflationsbereinigte Kaufkraft der erfassten betrieblichen bzw. privaten Vorsorge (ohne weitere Einkünfte) berücksichtigt.";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Adds a block only when the inflation setting is true; otherwise nothing is appended and
        /// the list stays unchanged.
        /// </summary>
        public void LiefereBausteinBT000_VZ9(BT_Produkt _prod)
        {
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                // Takes the monthly supply gap for the net-income supply type with value-adjusted
                // weighting, which is the same weighting the notice from VZ8 refers to.
                decimal IstLueckeNetto = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLueckeInflation(AnalysePartnerDatenKunde, BT_ST_Versorgungsart.Leistung_90_Prozent_des_letzten_Nettoeinkommens_80_Prozent_des_letzten_Nettoeinkommens_1, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.BT_Wertbereinigt);
                // Uses report variant 1130 and is appended to the current group rather than
                // started as a block of its own.
                BT_DruckInfo dInfo = new BT_DruckInfo("0_VZ9.1") { VariantenNrInReport = 1130, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.SpalteVorhanden_1 };
                // N0 prints the gap without decimals, using the group separator of the current
                // culture.
                dInfo.VariablenListe.Add(new BT_DruckVarWert("bereinigtNetto", IstLueckeNetto.ToString("N0")));
                m_variantenListe.Add(dInfo);
            }
        }

        /// <summary>
        /// Checks the civil-servant case first, because the second condition is also true for civil
        /// servants and would otherwise give them the GRV wording.
        /// </summary>
        public string LiefereTextBT000_VZ10(BT_Person _vp)
        {
            if (Voreinstellungsdaten.Inflationsbetrachtung == true && _vp.IstBeamter())
            {
                // A missing inflation rate or increase rate prints as 0 with one decimal. Both
                // branches read SteigerungGrv; only the label differs.
                string sText ="Unter Berücksichtigung der Inflation von " + (AnalysePartnerDatenKunde.Inflationsrate ?? 0).ToString("N1") + " % p. a. und der Pensionssteigerung von " + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0).ToString("N1") + " % p. a.";
                return sText;
            }
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                string sText = "Unter Berücksichtigung der Inflation von " + (AnalysePartnerDatenKunde.Inflationsrate ?? 0).ToString("N1") + " % p. a. und der GRV-Steigerung von " + (AnalysePartnerDatenKunde.SteigerungGrv ?? 0).ToString("N1") + " % p. a.";
                return sText;
            }
            // When the inflation setting is not true, no text is produced, whatever the person is.
            return "";
        }

        /// <summary>
        /// Builds a bar-chart group that compares desired net income, existing provision and gap.
        /// Outside the NVO module it also shows the half reduced-earning-capacity values.
        /// </summary>
        public void LiefereBausteinBT000_VZ11(BT_Produkt _prod)
        {
            BT_Person _vp = _prod.GetVersichertePersonHV(PartnerListe);

            BT_DruckInfoGruppen dInfo;
            // The NVO module check takes precedence, so in that module civil servants also get
            // template 0_VZ11.1 (variant 1150).
            if (Daten.Modulname == Modul.mLebenNVO.ToString())
            {
                dInfo = new BT_DruckInfoGruppen("0_VZ11.1") {VariantenNrInReport = 1150};
            }
            else if (_vp.IstBeamter())
            { 
                dInfo = new BT_DruckInfoGruppen("0_VZ11.3") {VariantenNrInReport = 1152};
            }
            else
            {
                dInfo = new BT_DruckInfoGruppen("0_VZ11.2") {VariantenNrInReport = 1151};
            }

            // NVO evaluates the net-income supply type, and every other module evaluates
            // occupational disability.
            BT_ST_Versorgungsart versArt = Daten.Modulname == Modul.mLebenNVO.ToString() ? BT_ST_Versorgungsart.Leistung_90_Prozent_des_letzten_Nettoeinkommens_80_Prozent_des_letzten_Nettoeinkommens_1 : BT_ST_Versorgungsart.Berufsunfaehigkeit;

            dInfo.AnGruppeAnhaengen = true;
            decimal Netto = 0;
            decimal Alter = 0;
            decimal Luecke = 0;
            decimal AlterHalb = 0;
            decimal LueckeHalb = 0;

            // With inflation on, amounts are weighted to today's value; otherwise nominal amounts
            // are used. The same choice applies to Alter, LueckeHalb and AlterHalb below.
            if (Voreinstellungsdaten.Inflationsbetrachtung == true)
            {
                Luecke = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLueckeInflation(AnalysePartnerDatenKunde, versArt, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.BT_Wertheute);
            }
            else
            {
                Luecke = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLueckeInflation(AnalysePartnerDatenKunde, versArt, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.BT_Wertnominal);
            }

            // If there is no supply sum for the type, Alter stays 0, and the later checks remove
            // its text.
            if (AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt) != null)
            {
                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    Alter = AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt).GewichteterNettoWertHeute ?? 0;
                }
                else
                {
                    Alter = AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt).NettoWert ?? 0;
                }
            }

            // The desired net amount comes from different sources. In NVO it is the desired supply
            // block's Wert; otherwise it is the first VersorgungsSumme in GewuenschteVersorgung
            // whose ArtID matches. A missing value leaves Netto at 0.
            if (Daten.Modulname == Modul.mLebenNVO.ToString())
            {
                BT_Versorgungsbaustein tmpGewuenVS = AnalysePartnerDatenKunde.GetGewuenschteVersorgung(versArt);

                if (tmpGewuenVS != null && tmpGewuenVS.Wert != null)
                {
                    Netto = tmpGewuenVS.Wert.Value;
                }
            }
            else
            {
                BT_VersorgungsSumme GewVs = AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>().FirstOrDefault<BT_VersorgungsSumme>(x => x.ArtID == versArt);

                if (GewVs != null && GewVs.NettoWert != null)
                {
                    Netto = GewVs.NettoWert.Value;
                }
            }

            // versArt is reused for the half reduced-earning-capacity pension. In NVO, LueckeHalb
            // and AlterHalb stay 0, so their texts are always removed below.
            if (Daten.Modulname != Modul.mLebenNVO.ToString())
            {
                versArt = BT_ST_Versorgungsart.HalbeErwerbsminderungsrente;

                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                {
                    LueckeHalb = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLueckeInflation(AnalysePartnerDatenKunde, versArt, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.BT_Wertheute);
                }
                else
                {
                    LueckeHalb = BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLueckeInflation(AnalysePartnerDatenKunde, versArt, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.BT_Wertnominal);
                }

                if (AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt) != null)
                {
                    if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    {
                        AlterHalb = AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt).GewichteterNettoWertHeute ?? 0;
                    }
                    else
                    {
                        AlterHalb = AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt).NettoWert ?? 0;
                    }
                }
            }

            // The year comes from the system clock at print time, not from the analysis data.
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Jahr", DateTime.Now.Year.ToString()));
            // All amounts are printed without decimals and with the suffix " EUR".
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Luecke", Luecke.ToString("N0") + " EUR"));
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Netto", Netto.ToString("N0") + " EUR"));
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Alter", Alter.ToString("N0") + " EUR"));
            dInfo.VariablenListe.Add(new BT_DruckVarWert("LueckeHalb", LueckeHalb.ToString("N0") + " EUR"));
            dInfo.VariablenListe.Add(new BT_DruckVarWert("AlterHalb", AlterHalb.ToString("N0") + " EUR"));

            // A gap of zero or less removes its text object from the group. The same rule applies
            // to each amount below.
            if (Luecke <= 0)
            {
                BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("Text_Luecke") {ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true};
                dInfo.AddGruppeelemente(dInfoErweitert);
            }

            if (LueckeHalb <= 0)
            {
                BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("Text_LueckeHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                dInfo.AddGruppeelemente(dInfoErweitert);
            }

            // When both gaps are zero or less, the footer text gets AddDeleteZeile(4, 2). The
            // Alter check below uses (2, 2), so both can be added to the same group.
            if (Luecke <= 0 && LueckeHalb <= 0)
            {
                BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("TabTextFuss") { ZusatzInfo = BT_BausteinZusatzInfo.BT403_Allgemein_BS_Anhaengen_3 };
                dInfoErweitert.AddDeleteZeile(4, 2);
                dInfo.AddGruppeelemente(dInfoErweitert);
            }

            if (Alter <= 0)
            {
                BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("Text_Alter") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                dInfo.AddGruppeelemente(dInfoErweitert);
            }

            if (AlterHalb <= 0)
            {
                BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("Text_AlterHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                dInfo.AddGruppeelemente(dInfoErweitert);
            }

            if (Alter <= 0 && AlterHalb <= 0)
            {
                BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("TabTextFuss") { ZusatzInfo = BT_BausteinZusatzInfo.BT403_Allgemein_BS_Anhaengen_3 };
                dInfoErweitert.AddDeleteZeile(2, 2);
                dInfo.AddGruppeelemente(dInfoErweitert);
            }

            // The group is only appended when Netto is positive, which also keeps the divisions
            // below from dividing by zero. With Netto 0 the whole chart is dropped.
            if (Netto > 0)
            {
                // Netto is the 500-unit reference bar, and the other bars scale by amount/Netto.
                // For example, Netto 3000 with Alter 1800 gives 500*1800/3000 = 300, and Luecke
                // 1000 gives 166.67, which the int cast truncates to 166.
                dInfo.AddGruppenObjektHoehe("BS_Netto", 500);
                decimal teiler = 500 * Alter / Netto;
                dInfo.AddGruppenObjektHoehe("BS_Alter", (int)teiler);
                teiler = 500 * Luecke / Netto;
                dInfo.AddGruppenObjektHoehe("BS_Luecke", (int)teiler);
                teiler = 500 * AlterHalb / Netto;
                dInfo.AddGruppenObjektHoehe("BS_AlterHalb", (int)teiler);
                teiler = 500 * LueckeHalb / Netto;
                dInfo.AddGruppenObjektHoehe("BS_LueckeHalb", (int)teiler);

                // For the BU provision type Beides_2, every half-pension bar, text and subtext is
                // removed, so only the full values are drawn.
                if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.Beides_2)
                {
                    BT_DruckInfoErweitert dInfoErweitert = new BT_DruckInfoErweitert("BS_LueckeHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                    dInfo.AddGruppeelemente(dInfoErweitert);
                    dInfoErweitert = new BT_DruckInfoErweitert("Text_LueckeHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                    dInfo.AddGruppeelemente(dInfoErweitert);
                    dInfoErweitert = new BT_DruckInfoErweitert("BS_AlterHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                    dInfo.AddGruppeelemente(dInfoErweitert);
                    dInfoErweitert = new BT_DruckInfoErweitert("Text_AlterHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                    dInfo.AddGruppeelemente(dInfoErweitert);
                    dInfoErweitert = new BT_DruckInfoErweitert("Untertext_LueckeHalb") { ZusatzInfo = BT_BausteinZusatzInfo.BT405_Versorgungsgruppe_BS_Anhaengen_5, DeleteObj = true };
                    dInfo.AddGruppeelemente(dInfoErweitert);
                }

                m_variantenListe.Add(dInfo);
            }
        }
        
        /// <summary>
        /// Maps the person's job position to a display label. A null person, a null occupation or a
        /// null position returns an empty string, and so does any position not listed.
        /// </summary>
        public string LiefereTextBT000_VZ13(BT_Person _person)
        {
            if (_person != null)
            {
                if (_person.Berufstaetigkeit != null)
                {
                    if (_person.Berufstaetigkeit.StellungImBeruf != null)
                    {
                        // The position is compared against values from both a basic and an
                        // extended enumeration, and the first match returns.
                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01)
                        {
                            return "Arbeitnehmer";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Selbststaendiger_04)
                        {
                            return "Selbstständig ";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                        {
                            return "Selbstständig (GRV-pflichtig)";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SelbststaendigVersorgungswerk_54)
                        {
                            return "Selbstständig (Versorgungswerk)";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamter_03)
                        {
                            return "Beamter/Beamtin";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Polizist_51)
                        {
                            return "Polizist/Polizistin";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.SoldatBgsBundespolizist_52)
                        {
                            return "Soldaten/BSG/Bundespolizei";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Beamtenanwaerter_20)
                        {
                            return "Beamtenanwärter";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.AngestellteRImOeffentlichen_23)
                        {
                            return "Arbeitnehmer ÖD";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufErweitert.Lehramtsstudent_55)
                        {
                            return "Lehramtsstudent";
                        }

                        if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                        {
                            return "nicht erwerbstätig";
                        }
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Shows the customer's monthly statutory full reduced-earning-capacity pension. It applies
        /// only to self-employed persons insured through a Versorgungswerk.
        /// </summary>
        public void LiefereBausteinBT000_VZ14(BT_Produkt _prod, bool _netto)
        {
            // For every other insured person the method returns without appending anything.
            if (!_prod.GetVersichertePersonHV(PartnerListe).IstSelbststaendigVersorgungswerk())
            {
                return;
            }

            // The pension amount comes from a separate BT_VersorgungBasis built over the same
            // Daten and is printed without decimals as "Privat".
            BT_VersorgungBasis versorgung = new BT_VersorgungBasis(Daten);
            BT_DruckInfo dInfo = new BT_DruckInfo("0_VZ14.1") { VariantenNrInReport = 1160, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.Kurzform_5 };
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Privat", versorgung.MtlGesetzlicheVolleErwerbsminderungsRenteKunde().ToString("N0")));
            m_variantenListe.Add(dInfo);
        }

        /// <summary>
        /// Assembles the contract-data page from the fields _elProdHv and _hvProd. TarifEndung and
        /// the surplus resets run before any block is built.
        /// </summary>
        public void seiteAllgemeineVertragsdaten()
        {
            TarifEndung(_elProdHv, 2);
            TarifEndung(_elProdHv, 1);
            ResetUeberschuesse(_hvProd);
            ResetUeberschuesseZuzahlung(_hvProd);
            // The AV_KopfUm header and the AV_Fuss footer are not appended here. They are passed
            // to the later bt* builders, which get them as header and footer.
            BT_DruckInfoErweitert dInfo = new BT_DruckInfoErweitert("AV_KopfUm") { VariantenNrInReport = 11, Abstand = BT_BausteinAbstand.Kopffuss_3, ElmevexName = "BT_Leben_VVG.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.BT403_Allgemein_BS_Anhaengen_3 } ;
            // Page numbering is switched on for this header.
            dInfo.SeitenzaehlerAusgeben = true;
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Tarifstring", Tarifstring(_hvProd)));
            // The surname is printed empty in each of the header blocks of this page.
            dInfo.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            // The footer uses the same elmevex file as the headers, and its FussAusgabe is set to
            // NurAusdruck_4.
            BT_DruckInfoErweitert dInfoFuss = new BT_DruckInfoErweitert("AV_Fuss") { VariantenNrInReport = 12, ZusatzInfo = BT_BausteinZusatzInfo.BT414_NurKopfAusSeite1Einsetzen, FussAusgabe = BT_BausteinFussAusgeben.NurAusdruck_4, ElmevexName = "BT_Leben_VVG.elmevex" };
            // Logos anhaengen
            AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, false, false, true, false);
            // The first AV_Kopf block (variant 10) is appended after the logos and carries the
            // heading "Vertragsspezifische Informationen".
            BT_DruckInfo dInfoKopf1 = new BT_DruckInfo("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Kopffuss_3, ElmevexName = "BT_Leben_VVG.elmevex" };
            dInfoKopf1.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Vertragsspezifische Informationen"));
            dInfoKopf1.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(dInfoKopf1);
            // A second AV_Kopf block shows the tariff string with a set font size of 10 and
            // Leerzeile spacing, after the heading.
            BT_DruckInfoErweitert dInfoKopf1s = new BT_DruckInfoErweitert("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Leerzeile_6, ElmevexName = "BT_Leben_VVG.elmevex", ZusatzInfo = BT_BausteinZusatzInfo.BT403_Allgemein_BS_Anhaengen_3 } ;
            dInfoKopf1s.VariablenListe.Add(new BT_DruckVarWert("Angebot", Tarifstring(_hvProd)));
            dInfoKopf1s.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            dInfoKopf1s.SchriftsetzenJa = true;
            dInfoKopf1s.Schriftgroesse = 10;
            m_variantenListe.Add(dInfoKopf1s);
            // VVG tarifbeschreibungen
            Tarifbeschreibungen(_hvProd, false, BT_BausteinAbstand.Kopffuss_3, 8);
            // The "Allgemeine Vertragsdaten" heading is appended after the tariff descriptions, so
            // it comes before the output of KopfAllgemeineVertragsdaten.
            BT_DruckInfo dInfoKopf1A = new BT_DruckInfo("AV_Kopf") { VariantenNrInReport = 10, Abstand = BT_BausteinAbstand.Kopffuss_3, ElmevexName = "BT_Leben_VVG.elmevex" };
            dInfoKopf1A.VariablenListe.Add(new BT_DruckVarWert("Angebot", "Allgemeine Vertragsdaten"));
            dInfoKopf1A.VariablenListe.Add(new BT_DruckVarWert("Nachname", ""));
            m_variantenListe.Add(dInfoKopf1A);

            // kopf
            KopfAllgemeineVertragsdaten(_hvProd, false, false, false, false);
            // bausteine
            if (_elProdHv.IstNES())
            {
                // The product checks run in order: NES first, then the IBU, SBU, SGU and
                // EinsteigerBU kinds, and every other product falls to the Erleben builder.
                btAllgVertragsdatenNES(_hvProd, false, false);
            }
            else if (_elProdHv.IstIbu() || _elProdHv.IstSbu() || _elProdHv.IstSgu() || _elProdHv.IstEinsteigerBU())
            {
                btAllgVertragsdatenIBU1(_hvProd, false, false);
            }
            else
            {
                btAllgVertragsdatenErleben(_hvProd, false, false, false);
            }
            // From here on, each block builder gets the same header and footer objects.
            btZusatzversicherungen(_hvProd, false, dInfo, dInfoFuss);
            btBeitragsfaelligkeit(_hvProd, false, false, dInfo,dInfoFuss);
            btBeitragszerlegung(_hvProd, dInfo, dInfoFuss);
            // A single BT_FondsInfo for the main product and the current user is shared by the
            // surplus, investment and capital-cost blocks.
            BT_FondsInfo certII = new BT_FondsInfo(_hvProd, AktuellerBenutzer);
            btUeberschussverwendung(_hvProd, certII, dInfo, dInfoFuss);
            btBestandsgruppe(_hvProd, dInfo, dInfoFuss);

            btInvestmentAnlageVVG(_hvProd, certII, dInfo, dInfoFuss);
            btKapitalkostengruppeVVG(_hvProd, certII, dInfo, dInfoFuss);

            btPlanmaessigeErhoehungen(_hvProd, dInfo, dInfoFuss);

            btWertsicherung(_hvProd, dInfo, dInfoFuss);

            btHinweise(_hvProd, dInfo, dInfoFuss);

            // The initial-premium block is the last one appended to the page.
            btEinloesungsbeitrag(_hvProd, dInfo, dInfoFuss);
        }
    }
}
