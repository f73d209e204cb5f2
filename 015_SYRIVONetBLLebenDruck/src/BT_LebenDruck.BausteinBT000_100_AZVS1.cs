/*
 * Builds print blocks for a life-insurance application and appends them to the shared
 * m_variantenListe, so blocks appear in the order these methods are called. Each method reads the
 * product's main insurance, its supplementary insurances and the persons found in PartnerListe,
 * then picks exactly one template key with its report variant number, or returns without adding
 * anything. Some blocks also carry a list of BT_DruckVarWert values, such as amounts formatted
 * with two decimals and " EUR" or checkbox values, plus an optional footer block. The A5 and A6
 * methods first append a heading block and then call AusgebenBausteinBT000_100_A4_1 or _A4_4 to
 * add the person details after it. The A1/A2 method only delegates to Produktname.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using NVG = SYRIVO.Net.DM.Zendelio;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    ///<summary>
    /// <para>Baut den Antragstext mittels Standardformularbausteinen</para>
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Anhängen -- Allgemein_1

        /// <summary> Anhängen_1n VS Hauptversicherung eines LV_Tarifs einfügen -- Überschriften -- Versicherungsschutz -->
        /// <para>Anhängen_1n VS Hauptversicherung eines LV_Tarifs (Anwendungselement)</para>      
        /// </summary>
        /// <param name="_prod"> enthält Informationen über den Antrag eines Kunden. </param>
        /// <param name="_infoFuss"> Zuordnung des Fusses. </param>
        /// <param name="_technischesDB"> ist für die Rundung des Gesamtbeitrags. </param>
        public void AnhaengenBausteinBT000_100_AZVS1(BT_Produkt _prod, BT_DruckInfo _infoFuss, bool _technischesDB = false)
        {       
            // The main insurance drives both the variant choice and the NES Premium amount lookups
            // below.
            BT_Elementarprodukt prodHauptversicherung = _prod.GetHauptVersicherung();
            Boolean m_ueberschuVersBeitragsverr = false;

            // Funeral provision products get no A.ZVS1 block, and nothing is added to the list.
            if (_prod.IstBestattungsvorsorge()) return;

            // The flag is set if any supplementary insurance uses premium offsetting
            // (Beitragsverrechnung_08) for its surplus. Below it is treated the same as the main
            // insurance using offsetting.
            foreach (BT_Elementarprodukt pZvs in _prod.GetZusatzVersicherungen()) { 
                if (pZvs.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08) m_ueberschuVersBeitragsverr = true;
            }
            BT_DruckInfo druckInfoVS1 = null;
            // Variant table. For NES Premium: offsetting with supplementary insurances gives
            // A.ZVS1.6/555 and without gives .4/553; no offsetting gives .7/556 with supplementary
            // insurances or .5/554 without. All other products depend only on offsetting: .1/550
            // with it, .2/551 without.
            if (prodHauptversicherung.IstNESPremium())
            {
                if (prodHauptversicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || m_ueberschuVersBeitragsverr)
                {
                    if (_prod.GetZusatzVersicherungen().Count() > 0) druckInfoVS1 = new BT_DruckInfo("A.ZVS1.6") { VariantenNrInReport = 555 };
                    else druckInfoVS1 = new BT_DruckInfo("A.ZVS1.4") { VariantenNrInReport = 553 };
                }
                else
                {
                    if (_prod.GetZusatzVersicherungen().Count() > 0) druckInfoVS1 = new BT_DruckInfo("A.ZVS1.7") { VariantenNrInReport = 556 };
                    else druckInfoVS1 = new BT_DruckInfo("A.ZVS1.5") { VariantenNrInReport = 554 };
                }
            }
            else
            {
                if (prodHauptversicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || m_ueberschuVersBeitragsverr)
                {
                    druckInfoVS1 = new BT_DruckInfo("A.ZVS1.1") { VariantenNrInReport = 550 };
                }
                else
                {
                    druckInfoVS1 = new BT_DruckInfo("A.ZVS1.2") { VariantenNrInReport = 551 };
                }
            }
            // The variables collected here are attached to druckInfoVS1 only at the end, after all
            // branches have run.
            List<BT_DruckVarWert> zvs1Var = new List<BT_DruckVarWert>();
            //Variable schreiben
            if (_prod.IstNES())
            {                
                zvs1Var.Add(new BT_DruckVarWert("BeitragTxt", "Anfänglicher (Gesamt-)Beitrag"));
            }
            else
            {
                // "Anfänglicher" is printed for a non-NES product only when all three hold: it is
                // not a single premium, it has at least one supplementary insurance, and the main
                // insurance has Dynamik. For example, a monthly payer with a supplementary
                // insurance but no Dynamik gets the plain "(Gesamt-)Beitrag".
                if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6 || _prod.GetZusatzVersicherungen().Count() == 0 || !prodHauptversicherung.HatDynamik())
                    zvs1Var.Add(new BT_DruckVarWert("BeitragTxt", "(Gesamt-)Beitrag"));
                else zvs1Var.Add(new BT_DruckVarWert("BeitragTxt", "Anfänglicher (Gesamt-)Beitrag"));
            }


            // With _technischesDB the gross amount is passed through GetRdvBeitrag before " EUR"
            // is appended. Otherwise the result of BeitragBruttoGemaessZahlweise is printed as it
            // is.
            if (_technischesDB)
                zvs1Var.Add(new BT_DruckVarWert("GesBtrg", BT_LebenBasis.GetRdvBeitrag(BeitragBruttoGemaessZahlweise(_prod, 0)) + " EUR"));
            else
                zvs1Var.Add(new BT_DruckVarWert("GesBtrg", BeitragBruttoGemaessZahlweise(_prod, 0) + " EUR"));

            // The net amount always uses scenario Aktuell_1, whereas the NES Premium net lookups
            // further down use GetSzenario().
            zvs1Var.Add(new BT_DruckVarWert("GesBtrgNetto", BeitragNettoGemaessZahlweise(_prod, BT_ST_Szenario.Aktuell_1, 0) + " EUR"));

            // The payment mode text is added for every variant, not only for NES Premium.
            zvs1Var.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_prod.GetZahlweise())));
            // Only NES Premium splits the gross premium into the main insurance without assistance
            // (type 247) and the assistance part (type 245). Each amount comes from the first
            // entry of the matching Verlauf.
            if (prodHauptversicherung.IstNESPremium())
            {
                //Hauptversicherung - Verlauf - Bruttobeitrag
                BT_Verlauf verl = prodHauptversicherung.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BruttobeitragOhneAssistance_247);
                // Three guards apply: a matching Verlauf exists, it has entries, and its first
                // entry is not null. If any fails, an error placeholder is printed instead of an
                // amount. A null Betrag is printed as 0.00 because of ?? 0.
                if (verl != null && verl.Verlaufseintrag.Any() && verl.Verlaufseintrag[0] != null)
                    zvs1Var.Add(new BT_DruckVarWert("BruttoHV", (verl.Verlaufseintrag[0].Betrag ?? 0).ToString("N2") + " EUR"));
                else
                    zvs1Var.Add(new BT_DruckVarWert("BruttoHV", "<Fehler: TarifBeitrag>"));
                //Assistance Verlauf
                verl = prodHauptversicherung.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.BruttobeitragAssistance_245);
                if (verl != null && verl.Verlaufseintrag.Any() && verl.Verlaufseintrag[0] != null)
                    zvs1Var.Add(new BT_DruckVarWert("BruttoAL", (verl.Verlaufseintrag[0].Betrag ?? 0).ToString("N2") + " EUR"));
                else
                    zvs1Var.Add(new BT_DruckVarWert("BruttoAL", "<Fehler: Beitrag Assistance>"));

                //Ermitlen ob ZVS BR exisiert
                String elTyp = "";
                // The premium waiver is looked up for the insured person of the main insurance.
                // The Bp form is tried first and B only if Bp is not found, so elTyp ends up "Bp",
                // "B", or empty with elProd null.
                BT_ArbeitskraftAbsicherung elProd = null;
                if (_prod.hatBeitragsbefreiung())
                {
                    elProd = _prod.GetBeitragsbefreiungBp(_prod.GetVersichertePersonHV(PartnerListe));
                    if (elProd != null) elTyp = "Bp";
                    else
                    {
                        elProd = _prod.GetBeitragsbefreiungB(_prod.GetVersichertePersonHV(PartnerListe));
                        if (elProd != null) elTyp = "B";
                    }
                }

                //ZVS BR einfügen
                if (elProd != null)
                {
                    Decimal zvsBr = 0;
                    // BUZ and BruttoZVS are added only when a waiver was found. Without a waiver,
                    // neither variable is in the list.
                    zvs1Var.Add(new BT_DruckVarWert("BUZ", elTyp));
                    if (elProd.Beitrag.Count > 0)
                    {
                        // Only a premium entry whose payment mode equals the waiver product's own
                        // Zahlweise and whose type is GesamtbeitragGemaessInkl_01 counts. If none
                        // matches, or the list is empty, 0.00 EUR is printed.
                        BT_Beitrag beitrag = elProd.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == elProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                        if (beitrag != null)
                            zvsBr = beitrag.Betrag ?? 0;

                    }

                    zvs1Var.Add(new BT_DruckVarWert("BruttoZVS", zvsBr.ToString("N2") + " EUR"));
                }

                // Net amounts are added only under premium offsetting, by the main insurance or by
                // any supplementary insurance.
                if (prodHauptversicherung.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08 || m_ueberschuVersBeitragsverr)
                {

                    // Unlike the gross lookups, the net Verlauf must also match the current
                    // surplus scenario from GetSzenario(). The same Verlauf type stored for
                    // another scenario is not used.
                    verl = prodHauptversicherung.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.NettobeitragOhneAssistance_248 && p.UeberschussSatzTyp == GetSzenario());
                    if (verl != null && verl.Verlaufseintrag.Any() && verl.Verlaufseintrag[0] != null)
                        zvs1Var.Add(new BT_DruckVarWert("NettoHV", (verl.Verlaufseintrag[0].Betrag ?? 0).ToString("N2") + " EUR"));
                    else
                        zvs1Var.Add(new BT_DruckVarWert("NettoHV", "<Fehler: TarifBeitrag>"));
                    //Assistance Verlauf
                    verl = prodHauptversicherung.Verlauf.FirstOrDefault(p => p.ArtID == BT_EnumLeistungsArtVerlaufEintragErweitert.NettobeitragAssistance_246 && p.UeberschussSatzTyp == GetSzenario());
                    if (verl != null && verl.Verlaufseintrag.Any() && verl.Verlaufseintrag[0] != null)
                        zvs1Var.Add(new BT_DruckVarWert("NettoAL", (verl.Verlaufseintrag[0].Betrag ?? 0).ToString("N2") + " EUR"));
                    else
                        zvs1Var.Add(new BT_DruckVarWert("NettoAL", "<Fehler: Beitrag Assistance>"));

                    //ZVS BR einfügen
                    if (elProd != null)
                    {
                        // The net premium of the waiver is looked up the same way as the gross
                        // one, but with the type Nettobeitrag_ZuZahlender_02.
                        Decimal zvsBr = 0;
                        zvs1Var.Add(new BT_DruckVarWert("BUZ", elTyp));
                        if (elProd.Beitrag.Count > 0)
                        {
                            BT_Beitrag beitrag = elProd.Beitrag.FirstOrDefault(beitr => beitr.Zahlungsweise == elProd.GetZahlweise() && beitr.ArtID == BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02);
                            if (beitrag != null)
                                zvsBr = beitrag.Betrag ?? 0;

                        }
                        zvs1Var.Add(new BT_DruckVarWert("NettoZVS", zvsBr.ToString("N2") + " EUR"));
                    }
                }

            }

            // The footer is set only when a caller passes one. The block is appended after all
            // variables are attached.
            if (_infoFuss != null) druckInfoVS1.FussBaustein = _infoFuss;
            druckInfoVS1.VariablenListe = zvs1Var;
            m_variantenListe.Add(druckInfoVS1);
        }
        #endregion

       
        #region Anhängen -- Auf Nebelliste A1 / A2 Produktname

        
        /// <summary>
        /// BT00X_100_A1_A2 (Neu): Fügt Nebelliste A1 (Antragsteller) und A2 (Versicherter und bez. Person) an.
        /// </summary>
        private void LiefereBausteinBT00X_100_A1_A2(BT_Produkt _prod)
        {
            // Spacing of two blank lines is passed to Produktname. All A1/A2 content comes from
            // that call.
            Produktname(_prod, BT_BausteinAbstand.MitZweiLeerzeilen, true);
        }
        #endregion

        #region Anhängen -- Auf Nebelliste A5

        /// <summary>
        /// BT00X_100_A5 (Neu): Fügt Nebelliste A5 (Vers.Ant.) mit dem Auswahltext A5.2 an.
        /// </summary>
        /// <param name="_prod"> enthält Informationen über den Antrag eines Kunden. </param>
        private void AnhaengenBausteinBT000_100_A5(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _ersterBausteinInGruppe = true)
        {
            #region Variablenvorbereitung

            // The insured person of the main insurance is compared with the policyholder below and
            // is later passed on to AusgebenBausteinBT000_100_A4_1.
            BT_Person hauptVersPerson = _prod.GetVersichertePersonHV(PartnerListe);
            BT_Elementarprodukt prodHauptversicherung = _prod.GetHauptVersicherung();
            BT_DruckInfo defaultInfoDruckA5 = null;

            #endregion            

            // The block is written only if the main insurance is not a Kapitalisierungstarif, a
            // policyholder exists, and that policyholder has a different PartnerID from the
            // insured person. Otherwise nothing is appended, and the A4_1 person block is skipped
            // as well.
            if (!prodHauptversicherung.IstKapitalisierungstarif()
                && VersicherungsNehmer != null
                && VersicherungsNehmer.PartnerID != hauptVersPerson.PartnerID)
            {
                // The first matching branch wins, in this order: Unterstützungskasse,
                // Pensionsfonds, annuity with survivor pension, investment tariff, default. For
                // example, a Unterstützungskasse product with an annuity tariff gets A5.6 or A5.7,
                // never A5.5.
                if (_prod.IstUnterstuetzungskasse())
                {
                    if (prodHauptversicherung.HatVerbundeneLeben())
                        defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.7") { VariantenNrInReport = 145 }; //UK verbundene Leben
                    else
                        defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.6") { VariantenNrInReport = 144 }; //UK
                }
                else if (_prod.IstPensionsfonds())
                {
                    if (prodHauptversicherung.HatVerbundeneLeben())
                        defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.9") { VariantenNrInReport = 147 }; //PF verbundene Leben
                    else
                        defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.8") { VariantenNrInReport = 146 }; //PF
                }
                else if (prodHauptversicherung.IstRententarif() && prodHauptversicherung.HatHinterbliebenenrente())
                {
                    defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.5") { VariantenNrInReport = 143 }; //Rententarif mit Hinterbliebenen
                }
                else if ((TarifEndung(prodHauptversicherung, 2) == 7 && prodHauptversicherung.IstN())
                    || (TarifEndung(prodHauptversicherung, 1) == 6 && prodHauptversicherung.IstFondsgebunden()))
                {
                    defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.4") { VariantenNrInReport = 142 }; //Investmenttarif
                }
                else
                {
                    if (prodHauptversicherung.HatVerbundeneLeben())
                        defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.3") { VariantenNrInReport = 141 }; //Auswahlstext verbundene Leben
                    else
                        defaultInfoDruckA5 = new BT_DruckInfo("0_100A5.2") { VariantenNrInReport = 140 }; //Auswahlstext Normal
                }
                // These settings apply to whichever of the A5 variants was chosen. Whether it
                // starts a group is left to the caller and defaults to true.
                defaultInfoDruckA5.AnGruppeAnhaengen = true;
                defaultInfoDruckA5.Abstand = BT_BausteinAbstand.MitLeerzeile;
                defaultInfoDruckA5.ErsterBausteinInGruppe = _ersterBausteinInGruppe;

                m_variantenListe.Add(defaultInfoDruckA5);
                // The person details of the insured person follow directly after the heading. The
                // last argument is 1 here, while A6 passes 2 for the co-insured person.
                AusgebenBausteinBT000_100_A4_1(hauptVersPerson, false, _druckInfFuss, _prod, 1);
            }
        }
        #endregion

        #region Anhängen -- Auf Nebelliste A6

        /// <summary>
        /// BT00X_100_A6 (Neu): Fügt Nebelliste A6 (Mitvers.Ant.) mit dem Auswahltext A6.2 an.
        /// </summary>
        /// <param name="_prod"> enthält Informationen über den Antrag eines Kunden. </param>
        private void AnhaengenBausteinBT000_100_A6(BT_Produkt _prod, BT_DruckInfo _defaultInfoDruck)
        {
            #region Variablenvorbereitung

            BT_DruckInfo defaultInfoDruckA6 = null;
            #endregion

            #region Produktvorbereitung

            BT_Produkt prod = _prod; 

            // If the main insurance has no co-insured person, the method adds nothing.
            BT_Person mitVersPerson = prod.GetMitVersichertePersonHV(PartnerListe);

            BT_Elementarprodukt prodHauptversicherung = _prod.GetHauptVersicherung();
            #endregion

            //Falls eine mitversicherte Person vorhanden ist
            if (mitVersPerson != null)
            {
                // The first match wins: Unterstützungskasse, then Basisrente before the general
                // annuity tariff, then the N investment tariff, then the default A6.2/150.
                if (_prod.IstUnterstuetzungskasse())
                {
                    defaultInfoDruckA6 = new BT_DruckInfo("0_100A6.7") { VariantenNrInReport = 155 };
                }
                else if (prodHauptversicherung.IstBasisRente())
                {
                    defaultInfoDruckA6 = new BT_DruckInfo("0_100A6.5") { VariantenNrInReport = 153 };
                }
                else if (prodHauptversicherung.IstRententarif())
                {
                    defaultInfoDruckA6 = new BT_DruckInfo("0_100A6.4") { VariantenNrInReport = 152 };
                }
                else if (prodHauptversicherung.IstN() && TarifEndung(prodHauptversicherung, 2) == 7)
                {

                    defaultInfoDruckA6 = new BT_DruckInfo("0_100A6.6") { VariantenNrInReport = 154 }; //Investmenttarif
                }
                else
                {
                    defaultInfoDruckA6 = new BT_DruckInfo("0_100A6.2") { VariantenNrInReport = 150 };
                }
                defaultInfoDruckA6.Abstand = BT_BausteinAbstand.MitLeerzeile;
                defaultInfoDruckA6.AnGruppeAnhaengen = true;
                // Unlike A5, this block always starts a new group instead of taking that choice
                // from the caller.
                defaultInfoDruckA6.ErsterBausteinInGruppe = true;
                m_variantenListe.Add(defaultInfoDruckA6);

                // The choice of person block depends only on the tariff test, not on the heading
                // chosen above. For example, a Unterstützungskasse product with an N tariff ending
                // in 7 gets the heading A6.7 but the person block A4_4.
                if (TarifEndung(prodHauptversicherung, 2) == 7 && prodHauptversicherung.IstN())
                {
                    AusgebenBausteinBT000_100_A4_4(mitVersPerson, false, _defaultInfoDruck, _prod, 2);
                }
                else
                {
                    AusgebenBausteinBT000_100_A4_1(mitVersPerson, false, _defaultInfoDruck, _prod, 2);
                }
            }
        }
        #endregion

        #region Anhängen -- Auf Nebelliste A7 

        /// <summary>
        /// BT00X_100_A7 (Neu): Ausprägung A7.x im Produktabschnitt einfügen
        /// </summary>
        /// <param name="_prod">Ein Produkt</param>
        public void AnhaengenBausteinBT000_100_A7(BT_Produkt _prod, BT_DruckInfo _fuss)
        {
            BT_Elementarprodukt prodHauptversicherung = _prod.GetHauptVersicherung();

            #region Wertsicherung - Prüfung
            //Wertsicherung erlaubt
            
            Boolean wsIstErlaubt = prodHauptversicherung.IstWertsicherungErlaubt();
            // Produkt in einem eigenen Paket
            Boolean produktInEigenemPaket = BT_AblaufmanagementInfo.IstAAAManagementErlaubt(prodHauptversicherung);
            // Pruefung mit Rechte -> Produktrechtepruefung (Live-Cycle-Modell)
            Boolean tarifRechteLiveCycleModell = BT_AblaufmanagementInfo.LifeCycleTarifeMoeglich(_prod, base.AktuellerBenutzer);

            #endregion

            //Falls weder WS noch Produktrechte -> komplette Ablaufmanagement nicht moeglich
            if ((!tarifRechteLiveCycleModell) && (!produktInEigenemPaket))         return;
            //Falls kein Produktrechte (live cycle Produkt) möglich aber Ablaufmanagement in einer Eigenverpackung
            if (!tarifRechteLiveCycleModell && produktInEigenemPaket)
            {
                //Wenn Produkt selber auch nicht in einem eigenen Paket vorhanden
                if (!prodHauptversicherung.IstAaaManagement())
                    //kein freier Zuordnung des Wertes möglich
                    return;
            }

            //A7.x für LifeCycleModell
            if (tarifRechteLiveCycleModell)
            {

                // With life-cycle rights, A7.4/161 is used when value protection is allowed,
                // otherwise A7.2/160.
                BT_DruckInfo druckInfoA7 = wsIstErlaubt ? new BT_DruckInfo("0_100A7.4") { VariantenNrInReport = 161 } : new BT_DruckInfo("0_100A7.2") { VariantenNrInReport = 160 };
                druckInfoA7.Abstand = BT_BausteinAbstand.MitLeerzeile;
                if (_fuss != null) druckInfoA7.FussBaustein = _fuss;

                List<BT_DruckVarWert> dvaVar = new List<BT_DruckVarWert>();
                // KLifeCycleNein gets 1 when the main insurance is not a life-cycle model or has
                // value protection. Otherwise it gets 0, and the form field is kept unless the
                // application comes from the cloud (_antragCloud).
                if (!prodHauptversicherung.IstLifeCycleModell() || prodHauptversicherung.HatWertsicherung())
                    dvaVar.Add(new BT_DruckVarWert("KLifeCycleNein", 1) { Checkbox = true });
                else dvaVar.Add(new BT_DruckVarWert("KLifeCycleNein", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud });

                druckInfoA7.VariablenListe = dvaVar;
                //Falls zusätzlich produktInEigenemPaket
                if (!prodHauptversicherung.IstLifeCycleModell() && prodHauptversicherung.IstAaaManagement())
                {
                    druckInfoA7 = new BT_DruckInfo("0_100A7.5") { VariantenNrInReport = 162 };
                    druckInfoA7.Abstand = BT_BausteinAbstand.MitLeerzeile;
                    if (_fuss != null) druckInfoA7.FussBaustein = _fuss;
                    druckInfoA7.VariablenListe = dvaVar;
                    m_variantenListe.Add(druckInfoA7);
                }
                else m_variantenListe.Add(druckInfoA7);

            }
            //falls nur Eigenverpackung vorhandene
            else
            {
                // This path is reached only without life-cycle rights and after both earlier
                // returns have passed. The AAA package check is repeated here before A7.5/162 is
                // built.
                if (BT_AblaufmanagementInfo.IstAAAManagementErlaubt(prodHauptversicherung))
                {                    
                    BT_DruckInfo druckInfoA7 = new BT_DruckInfo("0_100A7.5") { VariantenNrInReport = 162 };
                    druckInfoA7.Abstand = BT_BausteinAbstand.MitLeerzeile;
                    if (_fuss != null) druckInfoA7.FussBaustein = _fuss;
                    List<BT_DruckVarWert> dvaVar = new List<BT_DruckVarWert>();
                    // KAAANein gets 1 when the product does not use AAA management. Otherwise it
                    // gets 0, and the form field is kept unless the application comes from the
                    // cloud, as with KLifeCycleNein.
                    if (!prodHauptversicherung.IstAaaManagement())
                            dvaVar.Add(new BT_DruckVarWert("KAAANein", 1) { Checkbox = true }); 
                    else dvaVar.Add(new BT_DruckVarWert("KAAANein", 0) { Checkbox = true, FormularfeldBleiben = !_antragCloud }); 
                   
                    druckInfoA7.VariablenListe = dvaVar;
                    m_variantenListe.Add(druckInfoA7);

                }
            }

        }

        #endregion
    }
}
