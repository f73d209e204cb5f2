/*
 * Builds the outsourcing pages of a company-pension print run by appending print blocks, in page
 * order, to the shared m_variantenListe. Each page method opens with a logo group flagged to start
 * a new page. It reads the section number once from _nummerAuslagerung and writes it into its
 * blocks as "Nummer", while a second counter, "Nummer2", is handed by reference to helpers so
 * subsections keep counting across calls. Group flags (ErsterBausteinInGruppe, AnGruppeAnhaengen,
 * LetzterBausteinInGruppe) are often set on whatever entry a helper appended last, so the order of
 * the calls shapes the groups.
 */
using System.Collections.Generic;
using System.Security.AccessControl;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using System.Runtime.CompilerServices;
using System.Linq;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        #region Angebotsvergleich

        #region Dokumente

        /// <summary>
        /// Builds the offer-comparison page: a logo, a title carrying the employer name and section
        /// number, then one of two block sequences chosen by the product's Taldaza form. If neither
        /// the balance-sheet check nor the insurance check is true, only the logo is appended.
        /// </summary>
        private void SeiteAuslagerungAngebotTALDAZA()
        {
            //Tabellen
            List<BT_DruckVarWert> tabelle;

            //Arbeitgeber - tolles Linq Statement. Suche im jeweiligen Geschäftsvorgang und nehem den ersten Eintrag. Dieser kann nicht umbedingt der Richtige sein.
            BT_Partner arbeitgeber = TAA.GetArbeitgeber(base.Kunde.PartnerID).FirstOrDefault<BT_Partner>();

            // The insured and co-insured persons are looked up once from PartnerListe and reused
            // by the helpers in both branches.
            BT_Person versicherterP = BavProdukt().GetVersichertePersonHV(PartnerListe);
            BT_Person mitversicherterP = BavProdukt().GetMitVersichertePersonHV(PartnerListe);

            //Logo
            var logos = new BT_DruckInfoGruppen("LogosNBB")
            {
                VariantenNrInReport = (int)Report_Variante.Logo,
                BausteinAufNeuerSeite = true,
                ElmevexName = "Logo.elmevex",
                Abstand = BT_BausteinAbstand.Mittel
            };
            // The logo is appended first because it carries BausteinAufNeuerSeite, so the title
            // below lands on the new page.
            m_variantenListe.Add(logos);

            //Variantenvergleich Titel
            int nr = _nummerAuslagerung;

            // One variable is reused for every block; each block is a new object, so reassigning
            // the variable after Add leaves the blocks already in the list unchanged.
            BT_DruckInfo bausteintemp;
            // The balance-sheet check runs first, so if both checks were true only this branch
            // would be built.
            if (BavProdukt().IstTaldazaBilanzfoermig())
            {
                //Titel Variantenvergleich
                bausteintemp = new BT_DruckInfo("14_E1.2a")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Variantenvergleich_Titel,
                    Abstand = BT_BausteinAbstand.Klein,
                    ElmevexName = "BT_BavAuslagerung.elmevex"
                };
                // Without an employer, "VPartner" is still added with an empty value, so the title
                // block always carries both of its variables.
                if (arbeitgeber != null)
                {
                    bausteintemp.VariablenListe.Add(new BT_DruckVarWert("VPartner", arbeitgeber.GetNameLang()));
                }
                else
                {
                    bausteintemp.VariablenListe.Add(new BT_DruckVarWert("VPartner", ""));
                }
                // The same section number is written into every block of this page so they all
                // show one number.
                bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer", nr.ToString()));
                m_variantenListe.Add(bausteintemp);

                //BT014_A1
                LiefereBausteinBT014_A1(BavProdukt(), versicherterP, mitversicherterP);

                //BT014_A2
                bausteintemp = new BT_DruckInfo("14_E1.2b")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Variantenvergleich_1,
                    Abstand = BT_BausteinAbstand.Klein,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true
                };
                // This block opens a group (ErsterBausteinInGruppe) that the following A2 helper
                // extends with its own blocks.
                m_variantenListe.Add(bausteintemp);

                //Einmalbeitrag muss von Steuerformel übernommen werden
                LiefereBausteinBT014_A2(BavProdukt(), true, true);
                // The group is closed on the entry that is last in the list after A2 runs. If A2
                // appended nothing, that entry is the 14_E1.2b block itself, which then both opens
                // and closes the group.
                bausteintemp = m_variantenListe.Last();
                bausteintemp.LetzterBausteinInGruppe = true;

                //BT014_Z8
                bausteintemp = new BT_DruckInfo("14_E1.2c")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Variantenvergleich_2,
                    Abstand = BT_BausteinAbstand.Klein
                };
                // A fresh list is built here and assigned as a whole below, instead of adding to
                // the block's existing VariablenListe.
                tabelle = new List<BT_DruckVarWert>();
                // The start date is formatted day.month.year. The three pensions use "N2" plus "
                // EUR", giving two decimals and group separators in the current culture; 1234.5
                // prints as "1.234,50 EUR" under a German culture.
                tabelle.Add(new BT_DruckVarWert("LeistBeginn", BT_LebenBasis.BeginnLeistung(BavProdukt()).ToString("dd.MM.yyyy")));
                tabelle.Add(new BT_DruckVarWert("RenteAlter", GetMtlAltersrenteTaldaza(BavProdukt()).ToString("N2") + " EUR"));
                tabelle.Add(new BT_DruckVarWert("RenteBU", GetMtlBuRenteTaldaza(BavProdukt()).ToString("N2") + " EUR"));
                tabelle.Add(new BT_DruckVarWert("RenteTod", GetMtlHinterbliebenenrenteTaldaza(BavProdukt()).ToString("N2") + " EUR"));
                // "Btrg" is set to an empty string, so the table slot exists but shows no
                // contribution.
                tabelle.Add(new BT_DruckVarWert("Btrg", ""));
                tabelle.Add(new BT_DruckVarWert("BT014_Z8", LiefereVariableBT014_Z8(BavProdukt())));
                tabelle.Add(new BT_DruckVarWert("BT014_Z8a", LiefereVariableBT014_Z8a(BavProdukt())));
                // Assigning the list replaces any variables the block already held.
                bausteintemp.VariablenListe = tabelle;
                m_variantenListe.Add(bausteintemp);

                //BT014_A6
                LiefereBausteinBT014_A6(BavProdukt());

                //BT014_A7
                LiefereBausteinBT014_A7(BavProdukt());

                //BT014_A8
                LiefereBausteinBT014_A8(BavProdukt());

                //BT014_A9
                LiefereBausteinBT014_A9(BavProdukt());

                //Abschluss Variantenvergleich
                bausteintemp = new BT_DruckInfo("14_E1.2d")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Variantenvergleich_3,
                    Abstand = BT_BausteinAbstand.Keiner
                };
                // The closing block uses no spacing (Keiner), unlike the Klein spacing of the
                // blocks before it.
                m_variantenListe.Add(bausteintemp);
            }
            else if (BavProdukt().IstTaldazaVersicherungsfoermig())
            {
                //Titel Variantenvergleich
                bausteintemp = new BT_DruckInfo("14_E1.3a")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Angebotsvergleich_Titel,
                    Abstand = BT_BausteinAbstand.Klein,
                    ElmevexName = "BT_BavAuslagerung.elmevex"
                };
                // Same employer fallback as in the balance-sheet branch: an empty "VPartner" when
                // no employer was found.
                if (arbeitgeber != null)
                {
                    bausteintemp.VariablenListe.Add(new BT_DruckVarWert("VPartner", arbeitgeber.GetNameLang()));
                }
                else
                {
                    bausteintemp.VariablenListe.Add(new BT_DruckVarWert("VPartner", ""));
                }
                bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer", nr.ToString()));
                // The title here uses the Angebotsvergleich title variant, while the blocks after
                // it reuse the Variantenvergleich block names.
                m_variantenListe.Add(bausteintemp);

                //BT014_A1
                LiefereBausteinBT014_A1(BavProdukt(), versicherterP, mitversicherterP);

                //BT014_A2
                bausteintemp = new BT_DruckInfo("14_E1.2b")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Variantenvergleich_1,
                    Abstand = BT_BausteinAbstand.Klein,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true
                };
                // Same group-opening block as in the balance-sheet branch; the A2 helper below
                // fills the group.
                m_variantenListe.Add(bausteintemp);

                //Einmalbeitrag muss von Steuerformel übernommen werden
                LiefereBausteinBT014_A2(BavProdukt(), true, true);
                // Closes the group on the last appended entry, as in the other branch.
                bausteintemp = m_variantenListe.Last();
                bausteintemp.LetzterBausteinInGruppe = true;

                //BTBA73001
                m_lebenDruck.AnhaengenBausteinBT000_A007("", true, true, false);

                //BT014_A5
                m_lebenDruck.AnhaengenBausteinBT003_A15(BavProdukt(), true, false);
                // Marks whatever entry is now last in m_variantenListe as a group end. If the two
                // m_lebenDruck calls above appended nothing to this list, that is the entry
                // already closed before, and it gets the flag again.
                bausteintemp = m_variantenListe.Last();
                bausteintemp.LetzterBausteinInGruppe = true;

                //BT014_A17
                m_lebenDruck.AnhaengenBausteinBT000_A17(BavProdukt());

                //BT014_Z11
                bool anzahlAngebotsvergleich = false;
                // The supplementary-insurance header is added only when _hvProd has at least one
                // supplementary insurance. It opens a group and attaches to the previous one.
                if (_hvProd.GetZusatzVersicherungen().Count > 0)
                {
                    bausteintemp = new BT_DruckInfo("A.ZVS0.1")
                    {
                        VariantenNrInReport = (int)Report_Variante.Auslagerung_Variantenvergleich_5
                        ,
                        Abstand = BT_BausteinAbstand.Klein,
                        AnGruppeAnhaengen = true,
                        ErsterBausteinInGruppe = true
                    };
                    m_variantenListe.Add(bausteintemp);
                    // The flag records that the header was appended. ABu3 receives it by
                    // reference, so it can both read it and change it.
                    anzahlAngebotsvergleich = true;
                }

                //BT014_A18
                if (versicherterP != null)
                {
                    // ABu3 is only called when an insured person was found; with none, the flag
                    // set above is not passed on.
                    m_lebenDruck.AnhaengenBaustein_ABu3(BavProdukt(), versicherterP, ref anzahlAngebotsvergleich);
                }

                //BT014_A21
                m_lebenDruck.AnhaengenBausteinBT000_A29(BavProdukt());

                //BT014_A22
                m_lebenDruck.AnhaengenBausteinBT000_A3(BavProdukt());

                //BT014_A21
                m_lebenDruck.AnhaengenBaustein_ABu6(BavProdukt(), versicherterP);

                //BT014_A11
                m_lebenDruck.AnhaengenBaustein_AZvs1(BavProdukt());

                //Empfehlung BT014_A13
                m_lebenDruck.AnhaengenBausteinBT000_A14(BavProdukt(), true);
            }
        }

        #endregion

        #endregion

        #region Informationen

        #region Dokumente (D1)

        /// <summary>
        /// Builds the information page: the logo and a start block always; the tax-advantage blocks
        /// when _kurzinfo is true; the leaflet heading and leaflet rows when _merkblaetter is true.
        /// With both false, the page holds only the logo and the start block.
        /// </summary>
        private void SeiteAuslagerungInformationen(bool _kurzinfo, bool _merkblaetter)
        {
            //Logo
            var logos = new BT_DruckInfoGruppen("LogosNBB")
            {
                VariantenNrInReport = (int)Report_Variante.Logo,
                BausteinAufNeuerSeite = true,
                ElmevexName = "Logo.elmevex",
                Abstand = BT_BausteinAbstand.Mittel
            };
            m_variantenListe.Add(logos);

            // The section number is read once and used for the start block, the D2 blocks and the
            // leaflet heading.
            int nummer = _nummerAuslagerung;

            BT_DruckInfo baustein = new BT_DruckInfo("14_D1")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Information_Start,
                Abstand = BT_BausteinAbstand.Klein,
                ElmevexName = "BT_BavAuslagerung.elmevex",
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);


            // The subsection counter starts at 1. D2 raises it after printing its blocks, so the
            // leaflet heading shows 2 when D2 printed and 1 when _kurzinfo is false or D2 returned
            // early.
            int nummer2 = 1;
            //Info grundlegender Steuervorteile BT014_D2
            if (_kurzinfo == true)
            {
                // The counter goes by reference so the increment inside D2 is visible to the
                // leaflet heading below.
                LiefereBausteinBT014_D2(BavProdukt(), nummer, ref nummer2);
            }
            if (_merkblaetter == true)
            {
                BT_DruckInfo bausteintemp;

                //Merkblätter
                bausteintemp = new BT_DruckInfo("14_D1.3_4")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Information_1,
                    Abstand = BT_BausteinAbstand.Klein,
                };
                bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
                // "Nummer2" is read after D2 ran, so it reflects whether the tax section took a
                // number.
                bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer2", nummer2.ToString()));
                // The heading opens a group that the leaflet rows appended by Z14 join.
                bausteintemp.ErsterBausteinInGruppe = true;
                bausteintemp.AnGruppeAnhaengen = true;
                m_variantenListe.Add(bausteintemp);


                //Merkblätter + Zusatzmerkblätter
                bool anzahlZusatzMerkbl = true;
                bool bausteinenvorhanden = true;

                // Leaflets are collected in a fixed order, each as a number (DNR) with a
                // description; the rows are appended in this order.
                List<BT_Merkblaetter> merkblatter = new List<BT_Merkblaetter>();

                //BA725
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA725Erlaubt(_hvProd) == true)
                {
                    // Each leaflet is included only if its own permission check passes; every
                    // check is independent, so any subset can appear.
                    BT_Merkblaetter mtemp = new BT_Merkblaetter();
                    mtemp.DNR = "BA725";
                    mtemp.Beschreibung = "Merkblatt zu den Rahmenbedingungen der vollständigen Übertragung von Versorgungsverpflichtungen " +
                                                    "auf die EVRIDEX Pensionsfonds AG sowie die EVRIDEX überbetriebliche Versorgungskasse e.V.";
                    merkblatter.Add(mtemp);
                }

                //BA726
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA726Erlaubt(_hvProd) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA726";
                    bityp.Beschreibung = "Merkblatt zu den Rahmenbedingungen der Übertragung von noch nicht erdienten Versorgungsanwartschaften auf die EVRIDEX überbetriebliche Versorgungskasse e.V.";
                    merkblatter.Add(bityp);
                }

                //BA727
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA727Erlaubt(_hvProd) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA727";
                    bityp.Beschreibung = "Merkblatt zu den Kalukations- und Kapitalanlagegrundsätzen der EVRIDEX Pensionsfonds AG";
                    merkblatter.Add(bityp);
                }

                //BA728
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA728Erlaubt(_hvProd) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA728";
                    bityp.Beschreibung = "Merkblatt zu den Kapitalanlagestrategien der EVRIDEX Pensionsfonds AG";
                    merkblatter.Add(bityp);
                }

                //PF846380
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstPF846380Erlaubt(_hvProd) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "PF846380";
                    // This entry has the same description as BA728, so the two rows differ only in
                    // their number.
                    bityp.Beschreibung = "Merkblatt zu den Kapitalanlagestrategien der EVRIDEX Pensionsfonds AG";
                    merkblatter.Add(bityp);
                }

                //BA730
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA730Erlaubt(TAA) == true)
                {
                    // Unlike the other checks, the BA730 check is given TAA instead of the
                    // product.
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA730";
                    bityp.Beschreibung = "Merkblatt zu den Rückdeckungsvarianten der EVRIDEX überbetriebliche Versorgungskasse e.V.";
                    merkblatter.Add(bityp);
                }

                //BA732
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA732Erlaubt(_hvProd) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA732";
                    bityp.Beschreibung = "Merkblatt zu den steuerlichen und bilanziellen Rahmenbedingungen der " +
                                                "vollständigen Auslagerung der Pensionszusage auf externe Träger";
                    merkblatter.Add(bityp);
                }

                //BA733 - Auslagerung unverfallbare Anwartschaften
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA733Erlaubt(_hvProd, _vp) == true)
                {
                    // The BA733 and BA734 checks receive _vp in addition to the product.
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA733";
                    bityp.Beschreibung = "Merkblatt zu den steuerlichen und bilanziellen Rahmenbedingungen der " +
                                                "Auslagerung von unverfallbaren Ansprüchen ausgeschiedener Mitarbeiter auf den Pensionsfonds";
                    merkblatter.Add(bityp);
                }

                //BA734 - Auslagerung Rentnerbestand
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA734Erlaubt(_hvProd, _vp) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA734";
                    bityp.Beschreibung = "Merkblatt zu den steuerlichen und bilanziellen Rahmenbedingungen der " +
                                                "Auslagerung von Rentnerbeständen auf die Unterstützungskasse oder den Pensionsfonds";
                    merkblatter.Add(bityp);
                }

                //BA735 - Auslagerung noch nicht erdiente Anwartschaften
                if (SYRIVO.Net.BL.Basis.BT_Basis.IstBA735Erlaubt(_hvProd) == true)
                {
                    BT_Merkblaetter bityp = new BT_Merkblaetter();
                    bityp.DNR = "BA735";
                    bityp.Beschreibung = "Merkblatt zu den steuerlichen und bilanziellen Rahmenbedingungen der " +
                                                "Auslagerung noch nicht erdienter Anwartschaften auf die Unterstützungskasse";
                    merkblatter.Add(bityp);
                }

                // Appends one row per collected leaflet. If no check passed, only the heading is
                // printed for this part.
                foreach (var item in merkblatter)
                {
                    LiefereBausteinBT014_Z14(item, ref bausteinenvorhanden, ref anzahlZusatzMerkbl);
                }

            }
        }

        #endregion

        #region Leistungsgrundlegender-Steuervorteil (D2)

        /// <summary>
        /// Appends the two tax-information blocks, both with the same "Nummer" and "Nummer2", and
        /// then raises the counter once. Called with 1, both blocks show 1 and the caller continues
        /// with 2. When the commitment has no Auslagerung, it returns before appending anything and
        /// leaves the counter unchanged.
        /// </summary>
        public void LiefereBausteinBT014_D2(BT_Produkt _prod, int _nummer, ref int _nummer2)
        {
            if (_prod.BAV.Zusage.Auslagerung == null)
            {
                return;
            }
            //Abweichungen - Standard
            BT_DruckInfo bausteintemp = new BT_DruckInfo("14_D2.1a")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Information_Steuer_Deckung,
                Abstand = BT_BausteinAbstand.Klein,
            };
            bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer2", _nummer2.ToString()));
            m_variantenListe.Add(bausteintemp);


            //Abweichungen - Standard
            bausteintemp = new BT_DruckInfo("14_D2.1b")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Information_Steuer_Auslagerung,
                Abstand = BT_BausteinAbstand.Klein
            };
            bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer", _nummer.ToString()));
            bausteintemp.VariablenListe.Add(new BT_DruckVarWert("Nummer2", _nummer2.ToString()));
            m_variantenListe.Add(bausteintemp);

            // The increment reaches the caller through the ref parameter, so the next subsection
            // gets the following number.
            _nummer2++;
        }

        #endregion

        #region Merkblätter (D1.4,D1.5)
        /// <summary>
        /// Appends one leaflet row with its description and number. The incoming flags become the
        /// row's group flags, then both refs are set to false. With three leaflets and both flags
        /// starting true, the first row carries both flags and the second and third carry neither.
        /// </summary>
        public void LiefereBausteinBT014_Z14(BT_Merkblaetter _druckstueck, ref bool _anhaengen, ref bool _letzterBaustein)
        {
            BT_DruckInfo bausteintemp = new BT_DruckInfo("14_Z14")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Information_2,
                Abstand = BT_BausteinAbstand.Keiner
            };
            bausteintemp.LetzterBausteinInGruppe = _anhaengen;
            bausteintemp.AnGruppeAnhaengen = _letzterBaustein;
            bausteintemp.VariablenListe.Add(new BT_DruckVarWert("DruckstueckText", _druckstueck.Beschreibung));
            bausteintemp.VariablenListe.Add(new BT_DruckVarWert("DruckstueckNummer", _druckstueck.DNR));
            // Clearing the flags here is what limits them to the first row of a loop.
            _anhaengen = false;
            _letzterBaustein = false;
            m_variantenListe.Add(bausteintemp);
        }
        #endregion

        #endregion

        #region Hinweise RALDATOR

        /// <summary>
        /// Builds the hints page for the product taken from the first entry of TAA.WeitereTAAs. It
        /// resets stored surpluses on that product, then appends a long fixed sequence of blocks
        /// interleaved with C-helper calls, all stamped with the section number.
        /// </summary>
        private void SeiteAuslagerungHinweiseRALDATOR()
        {
            //Eigentlicher Abruf der logik für den druck
            #region Daten

            BT_Produkt prod = null;
            // The product is only looked up when further TAAs exist. Otherwise prod stays null and
            // the method leaves below.
            if (TAA.WeitereTAAs != null && TAA.WeitereTAAs.Count > 0)
            {
                // Only the first further TAA and its first life product are used; any other
                // entries are ignored.
                prod = TAA.WeitereTAAs.FirstOrDefault().GetErstesLebenProdukt();
            }
            if (prod == null)
            {
                // Returning here, before the logo is appended, means no page is started when there
                // is no product.
                return;
            }

            //Ergebnis aus Bestand löschen
            ResetUeberschuesse(prod);

            #endregion

            #region Hinweis auf RALDATOR

            //Logo
            var logos = new BT_DruckInfoGruppen("LogosNBB")
            {
                VariantenNrInReport = (int)Report_Variante.Logo,
                BausteinAufNeuerSeite = true,
                ElmevexName = "Logo.elmevex",
                Abstand = BT_BausteinAbstand.Mittel
            };
            // The logo starts the new page, ahead of the first hint block.
            m_variantenListe.Add(logos);

            int nummer = _nummerAuslagerung;

            //Hinweis auf RALDATOR BT014_C1
            BT_DruckInfo baustein = new BT_DruckInfo("14_C1.2a")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis,
                Abstand = BT_BausteinAbstand.Klein,
                ElmevexName = "BT_BavAuslagerung.elmevex"
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            //BT014_B1
            LiefereBausteinBT014_C2(prod);

            baustein = new BT_DruckInfo("14_C1.2b")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_1,
                Abstand = BT_BausteinAbstand.Klein,
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            //Text
            baustein = new BT_DruckInfo("14_C1.2c")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_2,
                Abstand = BT_BausteinAbstand.Klein,
            };
            // Besides the section number, this block carries the Z7 text computed from the
            // product.
            baustein.VariablenListe.Add(new BT_DruckVarWert("BT014_Z7", LiefereVariableBT014_Z7(prod)));
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);


            //BT014_B3
            LiefereBausteinBT014_C3(prod);

            baustein = new BT_DruckInfo("14_C1.2d")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_3,
                Abstand = BT_BausteinAbstand.Klein,
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            baustein = new BT_DruckInfo("14_C1.2e")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_4,
                Abstand = BT_BausteinAbstand.Klein,
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            //BT014_B4
            LiefereBausteinBT014_C4(prod, nummer);

            //BT014_B5
            LiefereBausteinBT014_C5(prod, nummer);

            // The subsection counter starts at 2 here. If C6 leaves it at 2, 14_C1.2f shows 2,
            // 14_C1.2g shows 3, and C7 continues from 4.
            int nummer2 = 2;

            //BT014_B6
            LiefereBausteinBT014_C6(prod, nummer, ref nummer2);
            baustein = new BT_DruckInfo("14_C1.2f")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_6,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer2", nummer2.ToString()));
            // The counter is raised after its value is written, so the next block shows the
            // following number.
            nummer2++;
            m_variantenListe.Add(baustein);

            baustein = new BT_DruckInfo("14_C1.2g")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_5,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer2", nummer2.ToString()));
            nummer2++;
            m_variantenListe.Add(baustein);

            //BT014_B7
            LiefereBausteinBT014_C7(prod, nummer, ref nummer2);

            //BT014_B8
            LiefereBausteinBT014_C8(prod, nummer);

            baustein = new BT_DruckInfo("14_C1.2h")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_7,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            baustein = new BT_DruckInfo("14_C1.2i")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_8,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            //BT014_B9
            LiefereBausteinBT014_C9(prod);

            baustein = new BT_DruckInfo("14_C1.2j")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_10,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);


            baustein = new BT_DruckInfo("14_C1.2k")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_11,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            baustein = new BT_DruckInfo("14_C1.2l")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_12,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);

            baustein = new BT_DruckInfo("14_C1.2m")
            {
                VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_9,
                Abstand = BT_BausteinAbstand.Klein
            };
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            m_variantenListe.Add(baustein);


            //BT014_B10
            nummer2 = 12;
            // The counter is reset to 12 before C10, so the value left by C7 is discarded and
            // numbering resumes from 12.
            LiefereBausteinBT014_C10(prod, nummer, ref nummer2);

            //BT014_B2
            baustein = new BT_DruckInfo("14_B1.2k")
            {
                VariantenNrInReport = (int)Report_Variante.Rueckstellung_Nuernberger_Hinweis_1,
                Abstand = BT_BausteinAbstand.Klein
            };
            // The final block uses the Rueckstellung hint variant and shows the counter as C10
            // left it.
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer", nummer.ToString()));
            baustein.VariablenListe.Add(new BT_DruckVarWert("Nummer2", nummer2.ToString()));
            m_variantenListe.Add(baustein);

            #endregion
        }
        #endregion

        /// <summary>
        /// Der Baustein BT014_C2 für Auslagerung - Rechnung ohne Wirt
        /// </summary>
        /// <param name="_prod"></param>
        public void LiefereBausteinBT014_C2(BT_Produkt _prod)
        {
            // Nothing is appended when the product has no BAV data.
            if (_prod.BAV == null)
            {
                return;
            }
            //Rechnung als Wirt BT014_B1.1
            BT_DruckInfo bausteintemp;
            // Exactly one of two blocks is appended: 14_C2.1 when the further commitment form is
            // Durchgefuehrt, and 14_C2.2 for any other value.
            if (_prod.BAV.WeitereZusageform == BT_ST_WeitereZusageform.Durchgefuehrt)
            {
                bausteintemp = new BT_DruckInfo("14_C2.1")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_Tarzeitraum_1,
                    Abstand = BT_BausteinAbstand.Keiner
                };
            }
            else
            {
                bausteintemp = new BT_DruckInfo("14_C2.2")
                {
                    VariantenNrInReport = (int)Report_Variante.Auslagerung_Nuernberger_Hinweis_Tarzeitraum_2,
                    Abstand = BT_BausteinAbstand.Keiner
                };
            }
            // The chosen block has no spacing (Keiner), so it sits directly below the preceding
            // hint block.
            m_variantenListe.Add(bausteintemp);
        }
    }
}
