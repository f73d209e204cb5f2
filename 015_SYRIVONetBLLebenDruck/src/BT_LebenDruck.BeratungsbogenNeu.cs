/*
 * Builds the ordered list of print blocks for the Beratungsbogen. Each section creates
 * BT_DruckInfo, BT_DruckInfoErweitert or BT_DruckInfoGruppen objects, fills their variable lists
 * with texts, checkboxes and blank kept form fields, and appends them to the shared
 * m_variantenListe. BeratungsbogenNeu reads class state such as _hvProd, _elProdHv, _todProd, TAA,
 * Daten, Antrag, AnalysePartnerDatenKunde and the _aktion flags, and walks the form from top to
 * bottom. The order of Add calls and helper calls is therefore the order of blocks in the list. In
 * each section, product predicates such as IstBestattungsvorsorge or IstBieneMaja select one
 * branch, and several steps later modify m_variantenListe.Last(), so they depend on whichever
 * block was appended just before. One footer block is fetched at the start and shared by nearly
 * every block, and a few local flags carry decisions from earlier sections into later helper
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck:BT_LebenBasis
    {
        /// <summary>
        ///   Methode <c>BeratungsbogenNeu</c> druckt den Beratungsbogen.
        /// </summary>
        /// <param name="_ausfertigungKunde">Soll ein Exemplar für den Kunden gedruckt werden - False=Exemplar für Unternehmen auf Druckerschacht 1und True=Exemplar für Kunde auf Druckerschacht2</param>
        public void BeratungsbogenNeu(bool _ausfertigungKunde)
        {

            #region Deklarationen


            //Grunddeklarationen
            BT_DruckInfo tmpDruckInfo;
            // The three tmpDruckInfo variables are reused as scratch references across all
            // sections. The types are reference types: null is assigned to them, and properties
            // are set on the result of Last(). So after an Add, the list holds the same object,
            // and any change made later through the variable or through m_variantenListe.Last()
            // still reaches the listed block.
            BT_DruckInfoErweitert tmpDruckInfoErweitert;
            BT_DruckInfoGruppen tmpDruckInfoGruppen;
            // Several blocks get a fresh list assigned to VariablenListe and are then filled
            // through this alias. Because the block and the alias share one list, entries added
            // after the assignment still appear on the block. In some sections the entries are
            // even added before the list is assigned, which works the same way.
            List<BT_DruckVarWert> tmpDruckVarListe;
            // Shared loop counter for the risk-finder question loops further down. Each loop
            // resets it to 1, so no value carries over from one page to the next.
            Int32 i = 0;

            //Initialisierung ergaenzende Deklarationen
            BT_Tarif _tarifTa6 = null;
            BT_Tarif _tarifTs6 = null;
            BT_Tarif _tarifTg6 = null;
            BT_Tarif _tarifPeg = null;
            BT_Tarif _tarifSG1 = null;

            // The five tariff variables are filled only when TAA.GetKrankenProdukt() returns a
            // product. Otherwise all five stay null. Inside, each lookup takes the first BT_Tarif
            // whose TarifID matches, or null if none does. Later, _tarifTg6 is passed to the
            // product-specific helpers. All five feed the premium totals in the closing section.
            if (TAA.GetKrankenProdukt() != null)
            {
                #region TAA Krankenprodukt

                //Setzen der Tarif-Variablen.
                _tarifTa6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TA6").FirstOrDefault();
                _tarifTs6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TS6").FirstOrDefault();
                _tarifTg6 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault();
                _tarifPeg = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "PEG").FirstOrDefault();
                _tarifSG1 = TAA.GetKrankenProdukt().Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "SG1").FirstOrDefault();
                #endregion TAA Krankenprodukt
            }

            // LastOrDefault picks the BT_Beratung nearest the end of the additional
            // business-process data, so with several entries only that one is used. It is null
            // when none exists. Every later read in this method checks for null first, and every
            // helper call receives it as it is.
            BT_Beratung _tmpBeratung = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().LastOrDefault();

            #region Setzen der Bausteine

            //Versorgungsbaustein Sterbegeld
            BT_BestandsaktionDaten _tmpBestandsaktionDaten = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();

            BT_Person _tmpVersichertePerson = null;
            // _tmpVersichertePerson stays null when _todProd is null. The insured-person block
            // below then falls back to insuredPerson, so that block is printed either way.
            if (_todProd != null)
            {
                _tmpVersichertePerson = _todProd.GetVersichertePersonHV(PartnerListe);
                _todProd.GetMitVersichertePersonHV(PartnerListe);
            }

            #endregion Setzen der Bausteine  

            Boolean _complete = false;

            // _complete is true as soon as any one of these seven action flags is set. It is
            // passed unchanged to the person blocks, to the BT000_300_A10 block and to
            // LiefereBausteinVariableBT005_300_EAB_Z14. Those calls happen far apart in the
            // method, so the value has to be fixed here, before any of them runs.
            if (_aktion202 || _aktion206 || _aktion301 || _aktion302 || _aktion110 || _aktion210 || _aktion208)
            {
                _complete = true;
            }


            #endregion Deklarationen

            // The footer block is fetched once, before any content block is added. The same
            // reference is assigned as FussBaustein to most blocks and passed to every Anhaengen
            // and Liefere helper, so all of them share one footer object. Replacing or changing
            // this object affects every block that refers to it.
            BT_DruckInfo _tmpBausteinFuss = AnhaengenBausteinBT000_300_A013(_hvProd, false);

            #region Logo

            // _tmpBestandsaktionDaten is the last BT_BestandsaktionDaten entry in the additional
            // data. When it exists, a fixed logo group on a new page is added directly. Otherwise
            // AllgemeinDruckFormulare.AnhaengenLogos adds the logos and receives m_variantenListe
            // by ref, so it can append to, or replace, the list itself.
            if (_tmpBestandsaktionDaten != null)
            {
                // This logo block sets no footer and no variables. Only the group name, variant
                // number, new-page flag and ElmevexName are set.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("LogosZENDELIO");
                tmpDruckInfoGruppen.VariantenNrInReport = 30;
                tmpDruckInfoGruppen.BausteinAufNeuerSeite = true;
                tmpDruckInfoGruppen.ElmevexName = "Logo.elmevex";
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }
            else
            {
                AllgemeinDruckFormulare.AnhaengenLogos(_hvProd, ref m_variantenListe, Daten.Vermittler, true, false, false, false);
            }
            #endregion

            #region Überschrift

            // The title block is the only block in this method with ZusatzInfo BeratungsbogenNeu.
            // It uses Beratungsbogen.elmevex and carries the two title texts built by the _neu
            // helpers for _hvProd.
            tmpDruckInfoErweitert = new BT_DruckInfoErweitert("0_A000");
            tmpDruckInfoErweitert.VariantenNrInReport = 1;
            tmpDruckInfoErweitert.ElmevexName = "Beratungsbogen.elmevex";
            tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.BeratungsbogenNeu;
            tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0a", LiefereTextVariableBT000_300_Z0a_neu(_hvProd)));
            // The Z0b text gets a newline character in front of it before it is stored. The Z0a
            // text is stored as it is.
            tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0b", "\n" + LiefereTextVariableBT000_300_Z0b_neu(_hvProd)));
            m_variantenListe.Add(tmpDruckInfoErweitert);

            #endregion

            #region Einleitung + Themenverzeichnis

            // The introduction and topic index block carries no variables and no footer.
            tmpDruckInfo = new BT_DruckInfo("0_A001");
            tmpDruckInfo.VariantenNrInReport = 2;
            m_variantenListe.Add(tmpDruckInfo);

            #endregion

            #region Beratungsprotokoll

            //Versicherungsnehmer
            if (VersicherungsNehmer != null && VersicherungsNehmer.PartnerID != insuredPerson.PartnerID)
            {
                // The policyholder block is added only when a policyholder exists and is a
                // different partner (by PartnerID) from insuredPerson. When both are the same
                // partner, the insured-person blocks below already cover that partner. The cast
                // with as passes null when the policyholder is not a BT_Person.
                AnhaengenBausteinBT000_300_A1(VersicherungsNehmer as BT_Person, _tmpBausteinFuss, _complete);
            }

            //versicherte Person ist VN bei Biene Maja und Rententarif, KIP, Tarifstufe 1 (RP6)
            //versicherte Person ist SV bei allen anderen
            if (_hvProd.IstBieneMaja() && TarifEndung(_elProdHv, 1) == 6 || !_hvProd.IstBieneMaja())
            {
                // && binds tighter than ||, so the test reads as (IstBieneMaja and
                // TarifEndung(_elProdHv, 1) == 6) or not IstBieneMaja. The block is therefore
                // skipped only for an IstBieneMaja product whose tariff ending is not 6. Example:
                // an IstBieneMaja product with ending 3 skips it. Any product that is not
                // IstBieneMaja always prints it.
                AnhaengenBausteinBT000_300_A002_Neu(insuredPerson, _tmpBausteinFuss, LiefereTextVariableBT000_300_Z1_neu(_hvProd), _complete, _elProdHv.IstKapitalisierungstarif());
            }

            //versicherte Person
            if (_tmpVersichertePerson != null)
            {
                // The person found through _todProd is preferred. Without one, insuredPerson goes
                // into the same block, so exactly one A2_Neu block is added on every path. The
                // third argument is false on both paths.
                AnhaengenBausteinBT000_300_A2_Neu(_tmpVersichertePerson, _tmpBausteinFuss, false, _complete);
            }
            else
            {
                AnhaengenBausteinBT000_300_A2_Neu(insuredPerson, _tmpBausteinFuss, false, _complete);
            }


            //Mitversicherte Person im Biene Maja und Rententarif, KIP, Tarifstufe 1 (RP6)
            if (_hvProd.IstBieneMaja() && TarifEndung(_elProdHv, 1) == 6 && mitversicherterPerson != null)
            {
                // At most one of these branches runs. IstBieneMaja with ending 6 and a co-insured
                // person prints that person labelled as co-insured child. Any other IstBieneMaja
                // case, including ending 6 without a co-insured person, prints insuredPerson
                // labelled as insured child. Other products print the co-insured person only when
                // one exists, with the Z29 label and the capitalisation flag.
                AnhaengenBausteinBT000_300_A10_Neu(mitversicherterPerson, _tmpBausteinFuss, _complete, "Mitversichertes Kind");
            }
            else if (_hvProd.IstBieneMaja())
            {
                AnhaengenBausteinBT000_300_A10_Neu(insuredPerson, _tmpBausteinFuss, _complete, "Versichertes Kind");
            }
            else if (mitversicherterPerson != null)
            {
                AnhaengenBausteinBT000_300_A10_Neu(mitversicherterPerson, _tmpBausteinFuss, _complete, LiefereTextVariableBT000_300_Z29_neu(_hvProd), _elProdHv.IstKapitalisierungstarif());
            }

            #endregion

            #region kurze Einführung in das Produkt + Sofortschutz

            // The block for HatSBUWechseloption products carries only a variant number and the
            // footer. It is neither grouped nor filled with variables.
            if (_elProdHv.HatSBUWechseloption())
            {
                tmpDruckInfo = new BT_DruckInfo("4_351A005");
                tmpDruckInfo.VariantenNrInReport = 5104;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfo);
            }

            #endregion

            #region Beratungsinstrumente u. Grundausrichtung

            // The A014 block receives _tmpBeratung as it is, including null when no BT_Beratung
            // entry exists.
            AnhaengenBausteinBT000_300_A014_Neu(_tmpBeratung, _tmpBausteinFuss);

            tmpDruckInfo = new BT_DruckInfo("0_A015");
            tmpDruckInfo.VariantenNrInReport = 16;
            // When a selection text exists, BT000_300_Z58 is set by substring match. "Vermittler"
            // is tested before "Kunde", so a text containing both counts as the intermediary. A
            // selection matching neither adds nothing here.
            if (_tmpBeratung != null && !String.IsNullOrWhiteSpace(_tmpBeratung.OrtDerBeratungAuswahl))
            {
                if (_tmpBeratung.OrtDerBeratungAuswahl.Contains("Vermittler"))
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z58", "beim Vermittler"));
                }
                else if (_tmpBeratung.OrtDerBeratungAuswahl.Contains("Kunde"))
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z58", "beim Kunden"));
                }
            }
            // This second BT000_300_Z58 entry is added in addition to any entry from the selection
            // above. It holds the free-text place, or, without free text or without _tmpBeratung,
            // a blank kept field 1330 wide. Example: selection "Kunde" plus free text "Büro" gives
            // two entries, "beim Kunden" first, then "Büro".
            if (_tmpBeratung != null && !String.IsNullOrWhiteSpace(_tmpBeratung.OrtDerBeratung))
            {
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z58", _tmpBeratung.OrtDerBeratung));
            }
            else
            {
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z58", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
            }

            // The place-of-consultation block is appended only after both Z58 steps have run, so
            // all of its entries are present when it enters the list.
            m_variantenListe.Add(tmpDruckInfo);

            #endregion

            #region Kundenwunsch/Bedürfnis

            // The customer-needs block receives _tmpBeratung and _aktion301, so the needs text can
            // differ for that action.
            AnhaengenBausteinBT000_300_A003_Neu(_hvProd, _tmpBausteinFuss, _tmpBeratung, _aktion301);

            #endregion

            #region Bezug zum Produkt

            // The product-reference block gets the same _tmpBeratung reference as the needs block.
            // That keeps both sections based on the same BT_Beratung entry.
            AnhaengenBausteinBT000_300_A016(_hvProd, _tmpBeratung, _tmpBausteinFuss);

            #endregion

            #region Auswahl

            // These flags carry decisions to later steps. _cplt turns true in the _aktion301 and
            // _aktion210 needs branches and then blocks the second EAB_A6 call. complete2 becomes
            // false only when the risk-finder pages are printed and is passed to A010_Neu.
            // complete3 becomes false in most needs-analysis branches and is handed to EAB_A6.
            Boolean _cplt = false;
            Boolean complete2 = true;
            Boolean complete3 = true;
            // 0_A006 opens the selection group with ErsterBausteinInGruppe. In most product
            // branches below, the first product block is attached with AnGruppeAnhaengen and
            // marked LetzterBausteinInGruppe, and the second block follows outside the group. The
            // Bestattungsvorsorge branch instead attaches all three of its blocks without closing
            // the group.
            tmpDruckInfo = new BT_DruckInfo("0_A006");
            tmpDruckInfo.VariantenNrInReport = 7;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);


            #region Bestattungsvorsorge
            //-------------------------------------Seite 7500 - 7511----------------------------------------------------
            if (_hvProd.IstBestattungsvorsorge())
            {

                // The product branches form one if/else-if chain tested in this order:
                // Bestattungsvorsorge, Pflege-Rente, Zulagen-Rente, Basis-Rente, VWL,
                // IstBieneMaja, Ibu/Sgu/Sbu, NES, Risiko, private Rente, then everything else. A
                // product matching several predicates gets only the first matching branch. Moving
                // a branch therefore changes which products reach it.
                tmpDruckInfo = new BT_DruckInfo("9_A001");
                tmpDruckInfo.VariantenNrInReport = 7500;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                // Each Bestattungsvorsorge block gets its own new empty list. The first two blocks
                // keep theirs empty.
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfo);

                tmpDruckInfo = new BT_DruckInfo("9_A002");
                tmpDruckInfo.VariantenNrInReport = 7501;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfo);

                // 9_A007 is created here but appended only after its five variant checkboxes have
                // been filled below.
                tmpDruckInfo = new BT_DruckInfo("9_A007");
                tmpDruckInfo.VariantenNrInReport = 7510;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;

                // The five variant flags start at 0. The switch below sets at most one of them to
                // 1.
                Int32 _BZPstandard = 0;
                Int32 _BZPclassic = 0;
                Int32 _BZPtradition = 0;
                Int32 _BZPexklusiv = 0;
                Int32 _BZPindividuell = 0;

                // The Bestattung benefit entry of _elProdHv selects the variant. With no entry, no
                // variant value, or a variant outside the five cases, all five checkboxes print as
                // 0. Example: variant Tradition gives KArtUndUmfangTradition = 1 and the other
                // four 0.
                BT_VersicherungssummeOderLeistung _varsummeLeistung = _elProdHv.GetVersicherungssummeOderLeistung(BT_EnumVersicherungssummeOderLeistungErweitert.BestattungVorsorge);
                if (_varsummeLeistung != null)
                {
                    if (_varsummeLeistung.BestattungVorsorgeVariante.HasValue)
                    {
                        // HasValue has already been checked, so the nullable value is compared
                        // with each enum constant and exactly one case at most matches.
                        switch (_varsummeLeistung.BestattungVorsorgeVariante)
                        {
                            case BT_ST_BestattungVorsorgeVariante.Standard:

                                _BZPstandard = 1;

                                break;
                            case BT_ST_BestattungVorsorgeVariante.Classic:

                                _BZPclassic = 1;

                                break;
                            case BT_ST_BestattungVorsorgeVariante.Tradition:

                                _BZPtradition = 1;

                                break;
                            case BT_ST_BestattungVorsorgeVariante.Exklusiv:

                                _BZPexklusiv = 1;

                                break;
                            case BT_ST_BestattungVorsorgeVariante.Individuell:

                                _BZPindividuell = 1;

                                break;
                        }
                    }
                }


                // All five checkbox entries are always added, even when no variant was found. The
                // form therefore always receives a value for every box.
                tmpDruckVarListe.Add(new BT_DruckVarWert("KArtUndUmfangStandard", _BZPstandard) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KArtUndUmfangClassic", _BZPclassic) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KArtUndUmfangTradition", _BZPtradition) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KArtUndUmfangExklusiv", _BZPexklusiv) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KArtUndUmfangIndividuell", _BZPindividuell) { Checkbox = true });


                m_variantenListe.Add(tmpDruckInfo);
            }
            //Ende Bestattungsvorsorge

            #endregion Bestattungsvorsorge

            #region Pflege-Rente
            //-------------------------------------Seite 6000 - 6025----------------------------------------------------
            else if (_hvProd.IstPflegeRente())
            {
                // 6_A006 comes first and closes the selection group. 6_A001 then follows outside
                // the group with a large gap and carries the care-level amounts.
                tmpDruckInfo = new BT_DruckInfo("6_A006");
                tmpDruckInfo.VariantenNrInReport = 6025;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfo);

                tmpDruckInfo = new BT_DruckInfo("6_A001");
                tmpDruckInfo.VariantenNrInReport = 6000;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                #region Paramater für Stufenbestimmung setzen
                
                // When GetPflegeAbsicherungHV returns null, the loop is skipped and all three
                // stage amounts stay 0. They are then printed as blank fields.
                BT_PflegeAbsicherung _elprod = _hvProd.GetPflegeAbsicherungHV();

                decimal _stufe1 = 0;
                decimal _stufe2 = 0;
                decimal _stufe3 = 0;

                if (_elprod != null)
                {
                    // An entry counts for a stage only when its ArtID names that stage's
                    // guaranteed care pension, its Wert is set, its unit is currency and it pays
                    // monthly. Entries failing any of these tests are ignored. When several
                    // entries match the same stage, the last one in the loop wins.
                    foreach (BT_VersicherungssummeOderLeistung _clvers in _elprod.VersicherungssummeOderLeistung)
                    {
                        if (_clvers.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1
                            && _clvers.Wert != null
                            && _clvers.Werteinheit == BT_ST_Werteinheit.Waehrung
                            && _clvers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            _stufe1 = (decimal)_clvers.Wert;
                        }
                        if (_clvers.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2
                            && _clvers.Wert != null
                            && _clvers.Werteinheit == BT_ST_Werteinheit.Waehrung
                            && _clvers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            _stufe2 = (decimal)_clvers.Wert;
                        }
                        if (_clvers.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3
                            && _clvers.Wert != null
                            && _clvers.Werteinheit == BT_ST_Werteinheit.Waehrung
                            && _clvers.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            _stufe3 = (decimal)_clvers.Wert;
                        }
                    }
                }

                #endregion Stufenbestimmung

                // A stage of 0, whether from no matching entry or from a matching entry with value
                // 0, prints a blank kept field 280 wide. Any other amount is formatted with N2,
                // which gives two decimals and group separators in the current culture. Example:
                // 1250.5 prints as 1.250,50 under a German culture.
                if (_stufe1 == 0)
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("LeistungPflegeI", "") { FormularfeldBleiben = true, FeldBreite = 280 });
                }
                else
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("LeistungPflegeI", (_stufe1).ToString("N2")));
                }

                if (_stufe2 == 0)
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("LeistungPflegeII", "") { FormularfeldBleiben = true, FeldBreite = 280 });
                }
                else
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("LeistungPflegeII", (_stufe2).ToString("N2")));
                }

                if (_stufe3 == 0)
                {
                    // The third stage amount goes into the field LeistungPflegeIIIII, using the
                    // same zero-to-blank rule as the first two stages.
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("LeistungPflegeIIIII", "") { FormularfeldBleiben = true, FeldBreite = 280 });
                }
                else
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("LeistungPflegeIIIII", (_stufe3).ToString("N2")));
                }

                // In this branch KPflegeRente is always ticked, regardless of the amounts.
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KPflegeRente", 1) { Checkbox = true });

                m_variantenListe.Add(tmpDruckInfo);

                // The EAW Z1 block is appended right after 6_A001, so it follows the stage amounts
                // in the list.
                LiefereBaustein_BT006_300_EAW_Z1(_hvProd, _tmpBausteinFuss);

            }
            //Ende Pflege-Rente
            #endregion Pflege-Rente

            #region ZulagenRente
            //-------------------------------------Seite 1000 - 1005----------------------------------------------------
            else if (_hvProd.IstZulagenRente())
            {
                // 1_A001 closes the selection group. 1_A005 follows outside it with five unticked
                // checkboxes and a blank contribution field 300 wide kept as a form field.
                tmpDruckInfo = new BT_DruckInfo("1_A001");
                tmpDruckInfo.VariantenNrInReport = 1000;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfo);

                tmpDruckInfo = new BT_DruckInfo("1_A005");
                tmpDruckInfo.VariantenNrInReport = 1004;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRiesteArtUmfangrFoerderungNicht", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRiesterArtUmfangBeitragErfasst", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRiesterZulagenoptimiert", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRiesterSteueroptimiert", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRiesterIndividuell", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("BeitragRiester", "") { FormularfeldBleiben = true, FeldBreite = 300 });
                m_variantenListe.Add(tmpDruckInfo);

            }
            //Ende Zulagenrente
            #endregion ZulagenRente

            #region BasisRente
            //-------------------------------------Seite 1500 - 1504----------------------------------------------------
            else if (_hvProd.IstBasisRente())
            {
                // 2_A001 closes the selection group. 2_A002 follows with unticked checkboxes and
                // blank kept fields: contribution 300 wide, the two pension-start texts 1150 wide.
                tmpDruckInfo = new BT_DruckInfo("2_A001");
                tmpDruckInfo.VariantenNrInReport = 1500;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfo);

                tmpDruckInfo = new BT_DruckInfo("2_A002");
                tmpDruckInfo.VariantenNrInReport = 1501;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KBasisArtUmfangFoerderungNicht", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KBasisArtUmfangBeitragErfasst", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KBasisArtUmfangSteueroptimiert", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KBasisArtUmfangIndividuell", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("BeitragBasisArtUmfang", "") { FormularfeldBleiben = true, FeldBreite = 300 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangRentenzahlungSofort", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangRentenzahlungSpaeter", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("ArtUmfangRentenzahlungSofort", "") { FormularfeldBleiben = true, FeldBreite = 1150 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("ArtUmfangRentenzahlungSpaeter", "") { FormularfeldBleiben = true, FeldBreite = 1150 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangZusatzBausteinBUZ", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangZusatzBausteinTod", 0) { Checkbox = true });

                m_variantenListe.Add(tmpDruckInfo);


            }
            //Ende BasisRente
            #endregion BasisRente

            #region VWL
            //-------------------------------------Seite 4500 - 4510----------------------------------------------------
            else if (_hvProd.IstVWL())
            {
                // 204_A001 closes the selection group. 204_A002 carries five unticked checkboxes
                // and two contribution fields. Those two fields are created without a value
                // argument and kept as 300-wide form fields.
                tmpDruckInfo = new BT_DruckInfo("204_A001");
                tmpDruckInfo.VariantenNrInReport = 4500;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfo);

                tmpDruckInfo = new BT_DruckInfo("204_A002");
                tmpDruckInfo.VariantenNrInReport = 4510;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KVWLArtUmfangHinterbliebene", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KVWLArtUmfangKapitalbildung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KVWLArtUmfangAnlage", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KVWLArtUmfangMaxBeitrag", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KVWLArtUmfangBtrgArbeitgeber", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("VWLBtrgArbeigeber") { FormularfeldBleiben = true, FeldBreite = 300 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KVWLArtUmfangBtrgSelbst", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("VWLBtrgKunde") { FormularfeldBleiben = true, FeldBreite = 300 });
                m_variantenListe.Add(tmpDruckInfo);


            }
            //Ende VWL
            #endregion VWL

            #region BienemajaRente
            //-------------------------------------Seite 6500 - 6510----------------------------------------------------

            else if (_hvProd.IstBieneMaja())
            {
                // For IstBieneMaja a group block with an empty list closes the selection group.
                // 7_A002 then lists seven unticked checkboxes.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("7_A001");
                tmpDruckInfoGruppen.VariantenNrInReport = 6500;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfoGruppen);


                tmpDruckInfo = new BT_DruckInfo("7_A002");
                tmpDruckInfo.VariantenNrInReport = 6510;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaVorsorgeAlter", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaTodSchutz", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaEntnahme", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaBUSchutz", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaSchutzVersorger", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaSchutzUnfall", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangMajaSchutzKrankheit", 0) { Checkbox = true });
                m_variantenListe.Add(tmpDruckInfo);

            }
            #endregion BienemajaRente

            #region Payback
            //-------------------------------------Seite 5500 - 5504------------------------------------------------
            else if (_hvProd.IstIbu() || _elProdHv.IstSgu() | _hvProd.IstSbu())
            {
                // The Ibu/Sgu/Sbu branch adds a closing group block with an empty list. 5_A007
                // then adds two unticked checkboxes.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("5_A001");
                tmpDruckInfoGruppen.VariantenNrInReport = 5500;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfoGruppen);

                tmpDruckInfo = new BT_DruckInfo("5_A007");
                tmpDruckInfo.VariantenNrInReport = 5507;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangAusreichendTod", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangAusreichendAlter", 0) { Checkbox = true });
                m_variantenListe.Add(tmpDruckInfo);

            }
            //Ende Payback
            #endregion Payback

            #region NES
            //-------------------------------------Seite 4700 - 4710------------------------------------------------
            else if (_hvProd.IstNES())
            {
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("304_A001");
                tmpDruckInfoGruppen.VariantenNrInReport = 4700;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                // LiefereTextVariableBT304_300_EAE_Z1 decides the layout. A blank result attaches
                // a nested "Tabelle" element marked IstTabelle with row 4 recorded for deletion. A
                // non-blank result puts the text into the group's own list instead and attaches no
                // table element. The helper is called a second time when its text is used.
                if (String.IsNullOrWhiteSpace(LiefereTextVariableBT304_300_EAE_Z1(_hvProd)))
                {
                    tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                    tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                    tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                }
                else
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("BT304_300_EAE.Z1", LiefereTextVariableBT304_300_EAE_Z1(_hvProd)));
                }

                m_variantenListe.Add(tmpDruckInfoGruppen);

                // 304_A002 follows the NES group outside it, with five unticked checkboxes.
                tmpDruckInfo = new BT_DruckInfo("304_A002");
                tmpDruckInfo.VariantenNrInReport = 4710;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KNESArtUmfangFinanzierung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KNESArtUmfangAngehoerige", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KNESArtUmfangStandard", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KNESArtUmfangBUfinanziert", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KNESArtUmfangKinder", 0) { Checkbox = true });
                m_variantenListe.Add(tmpDruckInfo);

            }
            #endregion NES

            #region RisikoLV

            //-------------------------------------Seite 4300 - 4340------------------------------------------------
            else if (_hvProd.IstRisikoLebensversicherung())
            {
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("104_A001");
                tmpDruckInfoGruppen.VariantenNrInReport = 4300;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                // The Risiko selection lists seventeen unticked wish and add-on checkboxes. All of
                // them are always present.
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisiko", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisiko_fallend", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisiko_2Leben", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisikoLebenslang", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisikoLebenslangKonventionell", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisikoLebenslangFondsgebunden", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLV", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVKonventionell", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLV2Leben", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVOhneGF", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVTeilauszahlung", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVfallenderTod", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVFondsgebunden", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVFondsgebundenGarantie", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinBUZ", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinSH", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinKV", 0) { Checkbox = true });
                String tmpSonst = "";
                // tmpSonst is non-empty only when _hvProd.HatUnfallAbsicherung() is true. In that
                // case the "other add-on" box is ticked and the text printed. Otherwise only a
                // blank 780-wide SonstZusatzV field is added, and no KZusatzBausteinSonstige entry
                // exists at all.
                if (_hvProd.HatUnfallAbsicherung()) tmpSonst += "Unfall-Zusatzversicherung";

                if (String.IsNullOrWhiteSpace(tmpSonst))
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("SonstZusatzV", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                }
                else
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinSonstige", 1) { Checkbox = true });
                    tmpDruckVarListe.Add(new BT_DruckVarWert("SonstZusatzV", tmpSonst));
                }


                m_variantenListe.Add(tmpDruckInfoGruppen);


                // 104_A005 follows the Risiko group outside it with three unticked checkboxes.
                tmpDruckInfo = new BT_DruckInfo("104_A005");
                tmpDruckInfo.VariantenNrInReport = 4340;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangRisiko_Darlehen", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUUmfangRisiko_Absicherung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangZusatzBausteinBUZ", 0) { Checkbox = true });

                m_variantenListe.Add(tmpDruckInfo);
            }
            //Ende RisikoLV
            #endregion RisikoLV

            #region PrivateRente
            //-------------------------------------Seite 2000 - 2050----------------------------------------------------------
            else if (_hvProd.IstPrivateRente())
            {
                tmpDruckInfo = new BT_DruckInfo("3_A001");
                tmpDruckInfo.VariantenNrInReport = 2000;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.KeinAbstand;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                String tmpSonst = "";
                // The private Rente branch uses the same add-on rule as the Risiko branch. Here
                // the resulting entries go onto 3_A001, the block that closes the group.
                if (_hvProd.HatUnfallAbsicherung()) tmpSonst += "Unfall-Zusatzversicherung";

                if (String.IsNullOrWhiteSpace(tmpSonst))
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("SonstZusatzV", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                }
                else
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KZusatzBausteinSonstige", 1) { Checkbox = true });
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("SonstZusatzV", tmpSonst));
                }

                m_variantenListe.Add(tmpDruckInfo);

                // 3_A005 lists the private-pension checkboxes, all unticked, and two blank
                // 1150-wide pension-start fields.
                tmpDruckInfo = new BT_DruckInfo("3_A005");
                tmpDruckInfo.VariantenNrInReport = 2050;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KPrivatArtUmfangFoerderung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KPrivatArtUmfangSteuerlich", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KPrivatArtUmfangFlexibilitaet", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangRentenzahlungSofort", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangRentenzahlungSpaeter", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("ArtUmfangRentenzahlungSofort", "") { FormularfeldBleiben = true, FeldBreite = 1150 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("ArtUmfangRentenzahlungSpaeter", "") { FormularfeldBleiben = true, FeldBreite = 1150 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangZusatzBausteinBUZ", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangZusatzBausteinTod", 0) { Checkbox = true });
                m_variantenListe.Add(tmpDruckInfo);


            }
            #endregion PrivateRente

            #region Sonstige
            //-------------------------------------Seite 2500 - 2001----------------------------------------------------
            else
            {
                // Products matching none of the predicates above get the same seventeen checkboxes
                // and the same add-on rule as the Risiko branch, under the block names 4_A001 and
                // 4_A005.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("4_A001");
                tmpDruckInfoGruppen.VariantenNrInReport = 2500;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisiko", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisiko_fallend", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisiko_2Leben", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisikoLebenslang", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisikoLebenslangKonventionell", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschRisikoLebenslangFondsgebunden", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLV", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVKonventionell", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLV2Leben", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVOhneGF", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVTeilauszahlung", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVfallenderTod", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVFondsgebunden", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KWunschKapitalLVFondsgebundenGarantie", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinBUZ", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinSH", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinKV", 0) { Checkbox = true });
                String tmpSonst = "";

                if (_hvProd.HatUnfallAbsicherung()) tmpSonst += "Unfall-Zusatzversicherung";

                if (String.IsNullOrWhiteSpace(tmpSonst))
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("SonstZusatzV", "") { FormularfeldBleiben = true, FeldBreite = 780 });
                }
                else
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KZusatzBausteinSonstige", 1) { Checkbox = true });
                    tmpDruckVarListe.Add(new BT_DruckVarWert("SonstZusatzV", tmpSonst));
                }


                m_variantenListe.Add(tmpDruckInfoGruppen);





                tmpDruckInfo = new BT_DruckInfo("4_A005");
                tmpDruckInfo.VariantenNrInReport = 2540;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Gross;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangRisiko_Darlehen", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUUmfangRisiko_Absicherung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUUmfangRisiko_Absicherung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUUmfangRisiko_Absicherung", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUmfangZusatzBausteinBUZ", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KArtUUmfangRisiko_Absicherung", 0) { Checkbox = true });
                m_variantenListe.Add(tmpDruckInfo);


            }

            #endregion Sonstige

            #endregion

            #region Ergänzendes Beratungsprotokoll

            // _vnErweiterung is the policyholder's Erweiterung cast with as. It is null both when
            // TAA has no policyholder and when the extension has another type. Each risk-finder
            // page, and the risk-class note near the end, uses it to choose between computed
            // values and blank kept fields.
            BT_VersicherungsnehmerErweiterung _vnErweiterung = null;

            if (TAA.Versicherungsnehmer != null)
            {
                _vnErweiterung = TAA.Versicherungsnehmer.Erweiterung as BT_VersicherungsnehmerErweiterung;
            }

            #region Zwischenseite Ergänzendes Beratungsprotokoll
            //Seite Ergänzendes Beratungsprotokoll
            tmpDruckInfo = new BT_DruckInfo("0_A007");
            // 0_A007 opens the supplementary consultation group. The blocks below are attached to
            // it.
            tmpDruckInfo.VariantenNrInReport = 8;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);
            #endregion Zwischenseite Ergänzendes Beratungsprotokoll

            // tmpDruckInfo is cleared so that the shared tail after this chain adds a block only
            // when a branch below created one and left it assigned. Branches that add their own
            // pages set it back to null.
            tmpDruckInfo = null;

            #region Mitteilung gemäß §7 Absatz 1 Satz 2 VVG

            // Branch order decides the block used here. Actions 201, 202, 206 and 301 win over
            // every product test. Rententarif products that are not IstBieneMaja come next, then
            // the remaining product tests. Except in the Rententarif case, the block created is
            // not appended here. The tail below gives it the footer, a fresh list and the
            // risk-profile checkboxes, then appends it.
            if (_aktion201 || _aktion202 || _aktion206 || _aktion301)
            {
                //Abspann in Tabelle mit Sideneinsprung
                tmpDruckInfo = new BT_DruckInfo("0_A7.1");
                // 0_A7.1 is only created and configured here. It reaches the list through the
                // shared tail.
                tmpDruckInfo.VariantenNrInReport = 400;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;

            }
            //Biene Maja wird hier nicht verwendet
            else if (_hvProd.IstRententarif() && !_hvProd.IstBieneMaja())
            {
                // Only a value of exactly true selects the risk-finder pages 405 to 413 and,
                // possibly, the fund page. Any other value takes the else path with page 402.
                if (Voreinstellungsdaten.RisikoUndFondsfinder == true)

                {
                    //Baustein für Seite 405
                    complete2 = false;

                    //Logische Definition für Checkboxen neu treffen, da im Anschluß keine Seite kommt
                    Int32 i1 = 0;
                    // i1 to i5 record which determined risk class page 413 ticks. They start at 0,
                    // and at most one becomes 1. After that page, a 1 in i2 to i5 (not i1) adds
                    // the fund-solution page.
                    Int32 i2 = 0;
                    Int32 i3 = 0;
                    Int32 i4 = 0;
                    Int32 i5 = 0;
                    // These receive the out values of the TryGetErgebnisRisikoKlassenFinderFrage
                    // calls. Only the boolean result is read in this method.
                    Boolean? _boolGetErgebnisRisikoklasse = null;
                    String _getAbweichungsgrund = String.Empty;

                    //Seite 405 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5a");
                    // Page 405 carries no variables. It is attached to the group opened by 0_A007.
                    tmpDruckInfo.VariantenNrInReport = 405;
                    tmpDruckInfo.AnGruppeAnhaengen = true;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 405 Ende

                    //Seite 406 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5b");
                    // Page 406 closes the group with LetzterBausteinInGruppe. Pages 407 to 413
                    // follow outside it.
                    tmpDruckInfo.VariantenNrInReport = 406;
                    tmpDruckInfo.AnGruppeAnhaengen = true;
                    tmpDruckInfo.LetzterBausteinInGruppe = true;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    // With an extension, each box KRF_Form1 to 3 is ticked only when
                    // TryGetErgebnisRisikoKlassenFinderFrage1 succeeds for that index and returns
                    // true. A failed call, or a false or null result, adds 0. Without the
                    // extension the same boxes are added as 0 and kept as form fields.
                    if (_vnErweiterung != null)
                    {

                        // i runs 1, 2, 3 (i < 4), one box per answer option. The continue skips
                        // the unticked Add, so each index adds exactly one entry. Example: if only
                        // option 2 returns true, KRF_Form1 = 0, KRF_Form2 = 1 and KRF_Form3 = 0.
                        for (i = 1; i < 4; i++)
                        {
                            if (TryGetErgebnisRisikoKlassenFinderFrage1(i, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                            {
                                if (_boolGetErgebnisRisikoklasse == true)
                                {
                                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Form" + i, 1) { Checkbox = true });
                                    continue;
                                }
                            }
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Form" + i, 0) { Checkbox = true });
                        }

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Form1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Form2", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Form3", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }




                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 406 Ende


                    //Seite 407 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5c");
                    tmpDruckInfo.VariantenNrInReport = 407;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    if (_vnErweiterung != null)
                    {
                        // Question 2 has two options, so i runs 1 and 2 (i < 3), giving
                        // KRF_SparForm1 and KRF_SparForm2.
                        for (i = 1; i < 3; i++)
                        {
                            if (TryGetErgebnisRisikoKlassenFinderFrage2(i, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                            {
                                if (_boolGetErgebnisRisikoklasse == true)
                                {
                                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_SparForm" + i, 1) { Checkbox = true });
                                    continue;
                                }
                            }
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_SparForm" + i, 0) { Checkbox = true });
                        }

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_SparForm1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_SparForm2", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }

                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 407 Ende

                    //Seite 408 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5d");
                    tmpDruckInfo.VariantenNrInReport = 408;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    if (_vnErweiterung != null)
                    {
                        // Question 3 again has three options, KRF_Leistung1 to 3, under the same
                        // tick-on-true rule.
                        for (i = 1; i < 4; i++)
                        {
                            if (TryGetErgebnisRisikoKlassenFinderFrage3(i, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                            {
                                if (_boolGetErgebnisRisikoklasse == true)
                                {
                                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Leistung" + i, 1) { Checkbox = true });
                                    continue;
                                }
                            }
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Leistung" + i, 0) { Checkbox = true });
                        }

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Leistung1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Leistung2", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Leistung3", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 408 Ende

                    //Seite 409 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5e");
                    tmpDruckInfo.VariantenNrInReport = 409;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    if (_vnErweiterung != null)
                    {
                        // Question 4 has two options, KRF_BtrgRV1 and 2.
                        for (i = 1; i < 3; i++)
                        {
                            if (TryGetErgebnisRisikoKlassenFinderFrage4(i, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                            {
                                if (_boolGetErgebnisRisikoklasse == true)
                                {
                                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_BtrgRV" + i, 1) { Checkbox = true });
                                    continue;
                                }
                            }
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_BtrgRV" + i, 0) { Checkbox = true });
                        }

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_BtrgRV1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_BtrgRV2", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }

                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 409 Ende

                    //Seite 410 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5f");
                    tmpDruckInfo.VariantenNrInReport = 410;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    if (_vnErweiterung != null)
                    {
                        // Question 5 has three options, KRF_Reserve1 to 3.
                        for (i = 1; i < 4; i++)
                        {
                            if (TryGetErgebnisRisikoKlassenFinderFrage5(i, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                            {
                                if (_boolGetErgebnisRisikoklasse == true)
                                {
                                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Reserve" + i, 1) { Checkbox = true });
                                    continue;
                                }
                            }
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Reserve" + i, 0) { Checkbox = true });
                        }

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Reserve1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Reserve2", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Reserve3", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }

                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 410 Ende

                    //Seite 411 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5g");
                    tmpDruckInfo.VariantenNrInReport = 411;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    if (_vnErweiterung != null)
                    {
                        // Question 6 has three options, KRF_Dauer1 to 3.
                        for (i = 1; i < 4; i++)
                        {
                            if (TryGetErgebnisRisikoKlassenFinderFrage6(i, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                            {
                                if (_boolGetErgebnisRisikoklasse == true)
                                {
                                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Dauer" + i, 1) { Checkbox = true });
                                    continue;
                                }
                            }
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Dauer" + i, 0) { Checkbox = true });
                        }

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Dauer1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Dauer2", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Dauer3", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }

                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 411 Ende

                    //Seite 412 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5h");
                    tmpDruckInfo.VariantenNrInReport = 412;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;


                    if (_vnErweiterung != null)
                    {
                        // Question 7 is asked once with index 1 and printed as a pair. A
                        // successful true result ticks KRF_UebInvest1. A successful false or null
                        // result ticks KRF_UebInvest2. A failed call leaves both at 0 as kept form
                        // fields.
                        if (TryGetErgebnisRisikoKlassenFinderFrage7(1, insuredPerson, out _boolGetErgebnisRisikoklasse, out _getAbweichungsgrund))
                        {
                            if (_boolGetErgebnisRisikoklasse == true)
                            {
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest1", 1) { Checkbox = true });
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest2", 0) { Checkbox = true });
                            }
                            else
                            {
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest1", 0) { Checkbox = true });
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest2", 1) { Checkbox = true });
                            }
                        }
                        else
                        {
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest1", 0) { Checkbox = true, FormularfeldBleiben = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest2", 0) { Checkbox = true, FormularfeldBleiben = true });
                        }
                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest1", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_UebInvest2", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 412 Ende

                    //Seite 413 Beginn
                    tmpDruckInfo = new BT_DruckInfo("0_3_A7.5i");
                    tmpDruckInfo.VariantenNrInReport = 413;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                    tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                    if (_vnErweiterung != null)
                    {
                        // RisKl prints the number of the determined class followed by a period. It
                        // is added whenever the extension exists, without first checking
                        // RisikoklasseErmittelt.
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("RisKl", BT_EnumToString.RisikoklasseNr(_vnErweiterung.RisikoklasseErmittelt) + "."));
                    }

                    if (_vnErweiterung != null)
                    {
                        if (_vnErweiterung.RisikoklasseErmittelt != null)
                        {

                            // Each determined class ticks exactly one box: Eins 1E, Zwei 2E, Drei
                            // 3E, Vier 4E, Klassik 5E. An unset class, or a value outside these
                            // cases, leaves all five at 0.
                            switch (_vnErweiterung.RisikoklasseErmittelt)
                            {
                                case BT_ST_Risikoklasse.Eins_Gehobener_Standard:
                                    {
                                        i1 = 1;
                                        break;
                                    }
                                case BT_ST_Risikoklasse.Zwei_Komfort:
                                    {
                                        i2 = 1;
                                        break;
                                    }
                                case BT_ST_Risikoklasse.Drei_Premium:
                                    {
                                        i3 = 1;
                                        break;

                                    }
                                case BT_ST_Risikoklasse.Vier_Premium:
                                    {
                                        i4 = 1;
                                        break;

                                    }
                                case BT_ST_Risikoklasse.Klassik:
                                    {
                                        i5 = 1;
                                        break;

                                    }

                            }
                        }

                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse1E", i1) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse2E", i2) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse3E", i3) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse4E", i4) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse5E", i5) { Checkbox = true });

                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse1E", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse2E", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse3E", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse4E", 0) { Checkbox = true, FormularfeldBleiben = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_Risikoklasse5E", 0) { Checkbox = true, FormularfeldBleiben = true });
                    }
                    m_variantenListe.Add(tmpDruckInfo);
                    //Seite 413 Ende

                    if (i2 == 1 || i3 == 1 || i4 == 1 || i5 == 1)
                    {
                        // The fund-solution page 10200 follows only when the determined class was
                        // Zwei, Drei, Vier or Klassik. Class Eins, or no class at all, skips it.
                        if (_vnErweiterung != null)
                        {
                            tmpDruckInfo = new BT_DruckInfo("0_Z47.1");
                            tmpDruckInfo.VariantenNrInReport = 10200;
                            tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                            Int32 i6 = 0;
                            Int32 i7 = 0;
                            Int32 i8 = 0;
                            Int32 i9 = 0;
                            Int32 i10 = 0;
                            Int32 i11 = 0;
                            Int32 i12 = 0;

                            if (_vnErweiterung.FondsloesungErsteinstufung != null)
                            {
                                if (_vnErweiterung.FondsloesungErsteinstufung != null)
                                {
                                    // FondsloesungErsteinstufung ticks one of seven boxes.
                                    // Solutions 1 to 6 map to KRF_FondsRisKlasse1 to 6, and
                                    // SignatureFondsanlage maps to KRF_FondsRisKlasse7. Null
                                    // leaves all seven at 0.
                                    switch (_vnErweiterung.FondsloesungErsteinstufung)
                                    {
                                        case BT_ST_Fondsloesung.Loesung_Nummer_1:
                                            i6 = 1;
                                            break;
                                        case BT_ST_Fondsloesung.Loesung_Nummer_2:
                                            i7 = 1;
                                            break;
                                        case BT_ST_Fondsloesung.Loesung_Nummer_3:
                                            i8 = 1;
                                            break;
                                        case BT_ST_Fondsloesung.Loesung_Nummer_4:
                                            i9 = 1;
                                            break;
                                        case BT_ST_Fondsloesung.Loesung_Nummer_5:
                                            i10 = 1;
                                            break;
                                        case BT_ST_Fondsloesung.Loesung_Nummer_6:
                                            i11 = 1;
                                            break;
                                        case BT_ST_Fondsloesung.SignatureFondsanlage:
                                            i12 = 1;
                                            break;
                                    }
                                }
                            }

                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse1", i6) { Checkbox = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse2", i7) { Checkbox = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse3", i8) { Checkbox = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse4", i9) { Checkbox = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse5", i10) { Checkbox = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse6", i11) { Checkbox = true });
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRF_FondsRisKlasse7", i12) { Checkbox = true });
                            m_variantenListe.Add(tmpDruckInfo);

                            // The Z46 block is appended right after the fund page and only in this
                            // case.
                            LiefereVariableBT000_300_Z46(_hvProd, _tmpBausteinFuss);


                        }
                    }

                    // Cleared so that the shared risk-profile tail does not run on this path. The
                    // risk-finder pages take its place here.
                    tmpDruckInfo = null;
                }
                else
                {

                    #region Diese Seite wird URPSRÜNGLICH ausgegeben wenn der KUnde nicht den Risikofinder durchgeführt hat, inzwsichen erstetz
                    // The test is true when AnalysePartnerDatenKunde is null, when either flag is
                    // true, or when both flags are null. It is false only when analysis data
                    // exist, neither flag is true and at least one is false. Example:
                    // NichtGewuenscht false with SeparatDurchgefuehrt null gives false, so page
                    // 402 is not added and tmpDruckInfo stays null.
                    if ((AnalysePartnerDatenKunde != null && (AnalysePartnerDatenKunde.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht == true || AnalysePartnerDatenKunde.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt == true)) || (AnalysePartnerDatenKunde == null || (AnalysePartnerDatenKunde.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht == null && AnalysePartnerDatenKunde.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt == null)))
                    {
                        //Abspann in Tabelle mit Sideneinsprung
                        complete2 = true;
                        tmpDruckInfo = new BT_DruckInfo("0_A7.4");
                        tmpDruckInfo.VariantenNrInReport = 402;
                        tmpDruckInfo.AnGruppeAnhaengen = true;
                        tmpDruckInfo.LetzterBausteinInGruppe = true;
                        tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                        // A true flag ticks exactly one of the two boxes, and SeparatDurchgefuehrt
                        // wins when both are true. With both flags null, the two boxes are added
                        // as 0 kept fields. Without analysis data, no box entries are added to
                        // page 402 at all.
                        if (AnalysePartnerDatenKunde != null)
                        {
                            if (AnalysePartnerDatenKunde.RisikoklassenFinderErmittlungRisikoklasseKundeSeparatDurchgefuehrt == true)
                            {
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRisikofinderSeparatDurchgefuehrt", 1) { Checkbox = true });
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRisikofinderNichtGewuenscht", 0) { Checkbox = true });
                            }
                            else if (AnalysePartnerDatenKunde.RisikoklassenFinderErmittlungRisikoklasseKundeNichtGewuenscht == true)
                            {
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRisikofinderSeparatDurchgefuehrt", 0) { Checkbox = true });
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRisikofinderNichtGewuenscht", 1) { Checkbox = true });
                            }
                            else
                            {
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRisikofinderSeparatDurchgefuehrt", 0) { Checkbox = true, FormularfeldBleiben = true });
                                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KRisikofinderNichtGewuenscht", 0) { Checkbox = true, FormularfeldBleiben = true });
                            }
                        }
                        tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                        m_variantenListe.Add(tmpDruckInfo);
                        // Reset after the Add, so the shared tail below skips this page.
                        tmpDruckInfo = null;
                    }
                    #endregion

                }
            
            }
            else if (_hvProd.IstBieneMaja())
            {
                // A BT_DruckInfoGruppen is stored in the BT_DruckInfo variable, which compiles
                // because it derives from BT_DruckInfo. The tail handles it like any other block.
                tmpDruckInfo = new BT_DruckInfoGruppen("7_A003");
                tmpDruckInfo.VariantenNrInReport = 6520;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
            }
            else if (_hvProd.IstNES())
            {
                tmpDruckInfo = new BT_DruckInfo("304_A003");
                tmpDruckInfo.VariantenNrInReport = 4720;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
            }
            else if (_hvProd.IstVWL())
            {
                // For VWL the name 204_A002 is used again with a different variant number, 4520,
                // and with the group flags.
                tmpDruckInfo = new BT_DruckInfo("204_A002");
                tmpDruckInfo.VariantenNrInReport = 4520;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
            }
            else if (_hvProd.IstPflegeRente())
            {
                tmpDruckInfo = new BT_DruckInfo("6_A002");
                tmpDruckInfo.VariantenNrInReport = 6005;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
            }
            else if (_hvProd.IstBestattungsvorsorge())
            {
                tmpDruckInfo = new BT_DruckInfo("9_A003");
                tmpDruckInfo.VariantenNrInReport = 7503;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
            }
            else if (_hvProd.IstIbu() || _hvProd.IstSbu() || _elProdHv.IstSgu())
            {
                tmpDruckInfo = new BT_DruckInfo("5_A002");
                tmpDruckInfo.VariantenNrInReport = 5501;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
            }
            else if (_hvProd.IstKapitalLebensversicherung())
            {
                //Abspann Kapital mit Sideneinsprung
                tmpDruckInfo = new BT_DruckInfo("0_A7.2");
                // Capital products reach this branch only when no earlier test in the chain
                // matched. When no test matches at all, tmpDruckInfo stays null and no block
                // follows.
                tmpDruckInfo.VariantenNrInReport = 401;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;

            }


            // Tail for the block created in the chain above. It attaches the footer and replaces
            // the variable list with a fresh one. It then sets the Rendite, Chance and Sicher
            // flags to 0 or 1 and appends the block.
            if (tmpDruckInfo != null)
            {
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                Int32 _enumRenditeAlter = 0;
                Int32 _enumRenditeChance = 0;
                Int32 _enumRenditeSicher = 0;


                // With _aktion301, the profile comes from the product of the first
                // VorNebenVersicherung entry. A temporary BT_Antrag receives that entry's
                // Verkaufsprodukt so that GetLebenProdukte can be used, and the first product with
                // a Hauptversicherung is taken. No entry, no such product, or a profile outside
                // the three values leaves all three flags at 0.
                if (_aktion301)
                {
                    SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _vorProdukt = null;
                    if (Antrag.VorNebenVersicherung != null)
                    {
                        BT_VorNebenVersicherung _vorNebenVersicherung = null;
                        if (Antrag.VorNebenVersicherung.Count > 0)
                        {
                            _vorNebenVersicherung = Antrag.VorNebenVersicherung[0];
                        }
                        if (_vorNebenVersicherung != null)
                        {
                            BT_Antrag _tmpAntrag = new BT_Antrag();
                            _tmpAntrag.Verkaufsprodukt = _vorNebenVersicherung.Verkaufsprodukt;
                            _vorProdukt = _tmpAntrag.GetLebenProdukte().Where(prod => prod.GetHauptVersicherung() != null).FirstOrDefault();
                        }
                        if (_vorProdukt != null)
                        {
                            if (_vorProdukt.Risikoprofil == BT_ST_Risikoprofil.Rendite)
                            {
                                _enumRenditeAlter = 1;
                            }
                            if (_vorProdukt.Risikoprofil == BT_ST_Risikoprofil.Sicherheit)
                            {
                                _enumRenditeSicher = 1;
                            }
                            if (_vorProdukt.Risikoprofil == BT_ST_Risikoprofil.Chance)
                            {
                                _enumRenditeChance = 1;
                            }
                        }
                    }
                }
                else if (_hvProd.Risikoprofil != null)
                {
                    // Without _aktion301 but with a profile on _hvProd, Rendite sets the Rendite
                    // flag, Chance sets the Chance flag, and every other value sets Sicher.
                    if (_hvProd.Risikoprofil == BT_ST_Risikoprofil.Rendite)
                    {
                        _enumRenditeAlter = 1;
                    }
                    else if (_hvProd.Risikoprofil == BT_ST_Risikoprofil.Chance)
                    {
                        _enumRenditeChance = 1;
                    }
                    else
                    {
                        _enumRenditeSicher = 1;
                    }
                }
                //Folgende Else-Anweisung ist aus Zeit- und Kostengründen eingebaut. 
                //Die Produkte müssen Informationen über Chance, Rendite und Sicher bereit stellen.
                else
                {
                    // With no profile at all, traits of _elProdHv decide, in this order. A Zulagen
                    // tariff is Rendite with InvestBonus or fund linkage, otherwise Sicher. Next,
                    // HatSicherungskonzept, IstGTarif, _hvProd.IstIbu, HatInvestBonus or
                    // IstKonzeptTarif give Rendite. Fund-linked gives Chance, and anything else
                    // Sicher. Example: a fund-linked non-Zulagen tariff with none of the Rendite
                    // traits gives Chance.
                    if (_elProdHv.IstZulagenRente())
                    {
                        if (_elProdHv.HatInvestBonus() || _elProdHv.IstFondsgebunden())
                        {
                            _enumRenditeAlter = 1;
                        }
                        else 
                        {
                            _enumRenditeSicher = 1;
                        }
                    }
                    else if (_elProdHv.HatSicherungskonzept())
                    {
                        _enumRenditeAlter = 1;
                    }
                    else if (_elProdHv.IstGTarif() || _hvProd.IstIbu() || _elProdHv.HatInvestBonus() || _elProdHv.IstKonzeptTarif())
                    {
                        _enumRenditeAlter = 1;
                    }
                    else if (_elProdHv.IstFondsgebunden())
                    {
                        _enumRenditeChance = 1;
                    }
                    else
                    {
                        _enumRenditeSicher = 1;
                    }
                }

                //Beim Produkt BIENE MAJA erfolgt die Auswahl noch nicht über das grüne Quadrat
                if (_hvProd.IstBieneMaja())
                {
                    // IstBieneMaja uses separate box names. A Rententarif fills the Alter boxes
                    // and leaves the BU boxes at 0. Otherwise the BU boxes receive the Rendite and
                    // Sicher flags and the Chance flag is not printed.
                    if (_hvProd.IstRententarif())
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KRenditeAlter", _enumRenditeAlter) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KChanceAlter", _enumRenditeChance) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KSicherAlter", _enumRenditeSicher) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KRenditeBU", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KSicherBU", 0) { Checkbox = true });
                    }
                    else
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KRenditeAlter", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KChanceAlter", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KSicherAlter", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KRenditeBU", _enumRenditeAlter) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KSicherBU", _enumRenditeSicher) { Checkbox = true });
                    }
                }
                else
                {
                    // All other products get the three plain boxes, exactly one of them ticked, or
                    // none when the _aktion301 lookup found no matching profile.
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KRendite", _enumRenditeAlter) { Checkbox = true });
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KChance", _enumRenditeChance) { Checkbox = true });
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KSicher", _enumRenditeSicher) { Checkbox = true });
                }

                m_variantenListe.Add(tmpDruckInfo);

            }

            // The A8 block is added on every path, after the risk-profile block or the risk-finder
            // pages.
            AnhaengenBausteinBT000_300_A8_Neu(_hvProd, _tmpBausteinFuss);

            #endregion

            #endregion Ergänzendes Beratungsprotokoll

            #region Abschluß

            //Outro
            tmpDruckInfo = new BT_DruckInfo("0_A005");
            // 0_A005 opens the group for the needs-analysis part. The page chosen below is usually
            // attached to it and closes it.
            tmpDruckInfo.VariantenNrInReport = 6;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);

            // One needs-analysis variant is chosen in this order: Bestattungsvorsorge, _aktion301,
            // actions 201/202/206 or any Rententarif, NES, VWL, capital or risk products,
            // IstBieneMaja, _aktion210, _aktion103 or Pflege-Rente, and actions 104/107/208. When
            // nothing matches, no page is added here.
            if (_hvProd.IstBestattungsvorsorge())
            {
                #region Bedarfsanalyse
                tmpDruckInfo = new BT_DruckInfo("9_A008");
                tmpDruckInfo.VariantenNrInReport = 7511;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;

                // A null result from GetHoeheVorhandenesSterbegeld gives a blank 200-wide field.
                // Otherwise the printed value is read from the first Sterbegeld entry in the
                // insured person's first BT_AnalysePartnerDaten, not from that method's result.
                if (GetHoeheVorhandenesSterbegeld() == null)
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("WertSterbegeld", "") { FormularfeldBleiben = true, FeldBreite = 200 });
                }
                else
                {
                    BT_AnalysePartnerDaten _analysePartnerDaten = insuredPerson.ZusaetzlichePartnerdaten.OfType<BT_AnalysePartnerDaten>().FirstOrDefault();
                    if (_analysePartnerDaten != null)
                    {
                        // The is-test passes only when the first Sterbegeld entry exists and is a
                        // BT_VorhandenerVersorgungsbaustein. Only then is the "present" box ticked
                        // and the amount read. Every other case falls back to a blank field.
                        if (_analysePartnerDaten.VorhandeneVersorgung.Where(p => p.ArtID == BT_ST_Versorgungsart.Sterbegeld).FirstOrDefault() is BT_VorhandenerVersorgungsbaustein)
                        {

                            tmpDruckVarListe.Add(new BT_DruckVarWert("KBAnalyseSterbegeldVorhanden", 1) { Checkbox = true });
                            Decimal? sterbegeld = ((BT_VorhandenerVersorgungsbaustein)_analysePartnerDaten.VorhandeneVersorgung.Where(p => p.ArtID == BT_ST_Versorgungsart.Sterbegeld).FirstOrDefault()).Wert;

                            // !(sterbegeld > 0) is true for null, zero and negative values, and
                            // all of these print "keine Versicherungssumme". A positive amount is
                            // formatted with N0, without decimals. Example: 4999.6 prints as 5.000
                            // under a German culture.
                            tmpDruckVarListe.Add(!(sterbegeld > 0) ? new BT_DruckVarWert("WertSterbegeld", "keine Versicherungssumme") : new BT_DruckVarWert("WertSterbegeld", ((Decimal)sterbegeld).ToString("N0")));

                        }
                        else
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("WertSterbegeld", "") { FormularfeldBleiben = true, FeldBreite = 200 });
                        }
                    }
                    else
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("WertSterbegeld", "") { FormularfeldBleiben = true, FeldBreite = 200 });
                    }


                }
                #endregion

                m_variantenListe.Add(tmpDruckInfo);
            }
            else if (_aktion301)
            {
                // For _aktion301 page 700 closes the group, and _cplt is set, which later blocks
                // the second EAB_A6 call.
                tmpDruckInfo = new BT_DruckInfo("0_ABA5.1");
                tmpDruckInfo.VariantenNrInReport = 700;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfo);
                _cplt = true;

            }
            else if (_aktion201 || _aktion202 || _aktion206 || _hvProd.IstRententarif())
            {
                #region Bedarfsanalyse 701
                // Page 701 is marked as the last group block only for Zulagen-Rente. For the other
                // products in this branch it is not marked, and AnhaengenBausteinBT000_300_EAB_A5a
                // is called after it.
                tmpDruckInfo = new BT_DruckInfo("0_ABA5.2");
                tmpDruckInfo.VariantenNrInReport = 701;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;

                if (_hvProd.IstZulagenRente())
                {
                    tmpDruckInfo.LetzterBausteinInGruppe = true;

                }

                // Page 701 has eighteen blank kept fields (amounts 540 wide, sources 650 wide) and
                // unticked Brutto and Netto boxes. The list is filled first and only then assigned
                // to the block.
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckVarListe.Add(new BT_DruckVarWert("Einkommen", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWunsch", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("GRV", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Pension", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("OED", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BAV", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Privat", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("ZulagenRente", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BasisRente", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Luecke", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Alter", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("GRVQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PensionQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("OEDQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BAVQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PrivatQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("ZulagenQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BasisQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KBrutto", 0) { Checkbox = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KNetto", 0) { Checkbox = true });

                // SeparatDurchgefuehrt is checked before the check flag. Exactly one of the three
                // source boxes is ticked when either flag is true. Otherwise, and without analysis
                // data, all three are 0.
                if (AnalysePartnerDatenKunde != null)
                {
                    if (AnalysePartnerDatenKunde.SeparatDurchgefuehrt == true)
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 1) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                    }
                    else if (AnalysePartnerDatenKunde.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == true)
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 1) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                    }
                    else
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                    }
                }
                else
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 0) { Checkbox = true });
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 0) { Checkbox = true });
                    tmpDruckVarListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                }
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfo);
                #endregion 701
                
                AnhaengenBausteinBT000_300_EAB_A5a(_hvProd, _tmpBausteinFuss);
                // complete3 is cleared because a needs page was added in this branch. The later
                // EAB_A6 call receives false.
                complete3 = false;

            }
            else if (_hvProd.IstNES())
            {
                #region Bedarfsanalyse
                // The NES needs page 714 closes the group. It holds only blank kept fields, with
                // amount fields 540 and source fields 650 wide.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.14");
                tmpDruckInfoGruppen.VariantenNrInReport = 714;
         
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();

                tmpDruckVarListe.Add(new BT_DruckVarWert("Kapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("DDKapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestKapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestRisik1", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalWunsch", "") { FormularfeldBleiben = true, FeldBreite = 540 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalBisAlter", "") { FormularfeldBleiben = true, FeldBreite = 270 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Luecke", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalTod", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("LueckeTod", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("TodBisAlter", "") { FormularfeldBleiben = true, FeldBreite = 270 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("DDQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("RisikoQuelle", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfoGruppen);
                complete3 = false;

                #endregion
            }
            else if (_hvProd.IstVWL())
            {
                #region Bedarfsanalyse
                // The VWL needs page 707 is neither attached to the group nor closing it. It
                // carries twelve unticked kept checkboxes and seven blank fields, and complete3
                // stays unchanged.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("204_A004");
                tmpDruckInfoGruppen.VariantenNrInReport = 707;

                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("K_VWL_BS_ruhend", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("K_VWL_BS_bespart", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWL_BSKapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWL_BSQuelle", "") { FormularfeldBleiben = true, FeldBreite = 1320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("K_VWL_IS_ruhend", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("K_VWL_IS_bespart", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWL_ISKapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWL_ISQuelle", "") { FormularfeldBleiben = true, FeldBreite = 1320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("K_VWL_LV_ruhend", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("K_VWL_LV_bespart", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWL_LVKapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VWL_LVQuelle", "") { FormularfeldBleiben = true, FeldBreite = 1320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KVWLSollWeiterbestehenJa", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KVWLSollWeiterbestehenNein", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KVWL_VertragBeitragsfrei", 0) { Checkbox = true, FormularfeldBleiben = true });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("KVWL_VertragBeitragReduziert", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("sonstigernachteilVWL", "") { FormularfeldBleiben = true, FeldBreite = 1320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("WunschanlageKundeVWL", "") { FormularfeldBleiben = true, FeldBreite = 300 });
                m_variantenListe.Add(tmpDruckInfoGruppen);

                #endregion
            }
            //Hier werden alle Seiten in Bedarfsanalyse verwendet, die ABE 005 Heissen
            else if (_hvProd.IstKapitalLebensversicherung() || ((_hvProd.IstRisikoLebensversicherung() || _elProdHv.IstLebenslangerTarif()) && !_hvProd.IstBieneMaja()))
            {
                #region Bedarfsanalyse



                // IstKapitalLebensversicherung alone is enough to enter this branch.
                // IstRisikoLebensversicherung and IstLebenslangerTarif count only when the product
                // is not IstBieneMaja. Inside, risk products get page 706 and all others page 702.
                // Both close the group and carry the same blank fields.
                if (_hvProd.IstRisikoLebensversicherung())
                {
                    tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.7");
                    tmpDruckInfoGruppen.VariantenNrInReport = 706;
                    tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                    tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                }
                else
                {
                    tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.3");
                    tmpDruckInfoGruppen.VariantenNrInReport = 702;
                    tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                    tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                }
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();

                tmpDruckVarListe.Add(new BT_DruckVarWert("Kapital", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestKapital1", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestKapital2", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestKapital3", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestRisiko1", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestRisiko2", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BestRisiko3", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalWunsch", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalImAlter", "") { FormularfeldBleiben = true, FeldBreite = 270 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Luecke", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalTod", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("LueckeTod", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("TodBisAlter", "") { FormularfeldBleiben = true, FeldBreite = 270 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalQuelle1", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalQuelle2", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KapitalQuelle3", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("RisikoQuelle1", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("RisikoQuelle2", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("RisikoQuelle3", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                m_variantenListe.Add(tmpDruckInfoGruppen);
                complete3 = false;

                #endregion
            }
            else if (_hvProd.IstBieneMaja())
            {
                // The IstBieneMaja needs page 704 closes the group, with blank retirement and BU
                // gap fields and three unticked kept checkboxes.
                tmpDruckInfo = new BT_DruckInfo("0_ABA5.5");
                tmpDruckInfo.VariantenNrInReport = 704;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorhandenAlt1", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorhandenAlt2", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorhandenAlt3", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("RenteAlt", "") { FormularfeldBleiben = true, FeldBreite = 300 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("AbAlterAlt", "") { FormularfeldBleiben = true, FeldBreite = 90 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("LueckeAlt", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorhandenBU1", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorhandenBU2", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorhandenBU3", "") { FormularfeldBleiben = true, FeldBreite = 650 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("RenteBU", "") { FormularfeldBleiben = true, FeldBreite = 300 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BisAlterBU", "") { FormularfeldBleiben = true, FeldBreite = 90 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("LueckeBU", "") { FormularfeldBleiben = true, FeldBreite = 540 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("QuelleAbsicherungMaja", "") { FormularfeldBleiben = true, FeldBreite = 1320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KBedarfVermoegen", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KBedarfBU", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KBedarfSonst", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("VorsorgeSonst", "") { FormularfeldBleiben = true, FeldBreite = 1270 });
                m_variantenListe.Add(tmpDruckInfo);
                complete3 = false;
            }

            else if (_aktion210)
            {
                // Alias ABE 6, Seite 713
                AnhaengenBausteinBT000_300_EAB_A6(_hvProd, _tmpBausteinFuss, true);

                #region ABE Seite 713 - Anrechnung berufsständische Versorgung Arzt Zahnarzt

                // Page 713 is added after the EAB_A6 call above. It carries a blank 1330-wide
                // source field and eight blank 220-wide fields, and no group flags.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.13");
                tmpDruckInfoGruppen.VariantenNrInReport = 713;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("PflegeQuelle", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PrivatPflege1", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PrivatPflege2", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PrivatPflege3", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PrivatPflege4", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PflegeLuecke1", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PflegeLuecke2", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PflegeLuecke3", "") { FormularfeldBleiben = true, FeldBreite = 220 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PflegeLuecke4", "") { FormularfeldBleiben = true, FeldBreite = 220 });

                m_variantenListe.Add(tmpDruckInfoGruppen);

                #endregion


                // Setting _cplt keeps the later EAB_A6 call from running a second time for
                // _aktion210.
                _cplt = true;
            }
            else if (_aktion103 || _hvProd.IstPflegeRente())
            {
                // Page 705, for _aktion103 or Pflege-Rente, closes the group with twenty-two blank
                // 320-wide fields and one 1330-wide source field.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.6");
                tmpDruckInfoGruppen.VariantenNrInReport = 705;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("HPflege1", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("HPflege2", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("HPflege3", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("SPflege1", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("SPflege2", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("SPflege3", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden11", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden12", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden13", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden21", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden22", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden23", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden31", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden32", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Vorhanden33", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PflegeQuelle", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Absicherung1", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Absicherung2", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Absicherung3", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Luecke1", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Luecke2", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Luecke3", "") { FormularfeldBleiben = true, FeldBreite = 320 });
                m_variantenListe.Add(tmpDruckInfoGruppen);
                complete3 = false;
            }
            else if (_aktion104 || _aktion107 || _aktion208)
            {
                // For actions 104, 107 and 208, EAB_A6 is called first. Pages 707 and 708 follow,
                // both outside the group. 708 holds the health-insurance details as blank kept
                // fields and unticked kept checkboxes.
                AnhaengenBausteinBT000_300_EAB_A6(_hvProd, _tmpBausteinFuss, true);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.8a");
                tmpDruckInfoGruppen.VariantenNrInReport = 707;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("KKeineBerechnung", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("EinkommenAU", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BruttoAU70", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("NettoAU", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("Netto90", "") { FormularfeldBleiben = true, FeldBreite = 495 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("NWert", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KinderAbzug", "") { FormularfeldBleiben = true, FeldBreite = 495 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("AnspruchZALRORIX", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("LueckeAU", "") { FormularfeldBleiben = true, FeldBreite = 495 });
                m_variantenListe.Add(tmpDruckInfoGruppen);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("0_ABA5.8b");
                tmpDruckInfoGruppen.VariantenNrInReport = 708;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfoGruppen.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("KKVGesetzlich", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KKVWechsel", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KKasse", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("BtrgSatz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("versichertseit", "") { FormularfeldBleiben = true, FeldBreite = 655 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("KTGAnspruch", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KTGTagessatz", "") { FormularfeldBleiben = true, FeldBreite = 555 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KFamilienversichert", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KKasseFam", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("versichertseitFam", "") { FormularfeldBleiben = true, FeldBreite = 655 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("KPKV", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PKVName", "") { FormularfeldBleiben = true, FeldBreite = 655 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("PKVTarife", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                tmpDruckVarListe.Add(new BT_DruckVarWert("KPKVVoll", 0) { Checkbox = true, FormularfeldBleiben = true });
                tmpDruckVarListe.Add(new BT_DruckVarWert("PKVNameVoll", "") { FormularfeldBleiben = true, FeldBreite = 655 });//Formularfeldname
                tmpDruckVarListe.Add(new BT_DruckVarWert("PKVTarifeVoll", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            #region unverbindlich
            // The following entries go onto whatever block is last in m_variantenListe at this
            // point. That can be the needs page just added, a block appended by a helper called
            // above, or the outro 0_A005 when no branch added anything.
            tmpDruckInfo = m_variantenListe.Last();

            // Last() would throw only on an empty list, and at least the header blocks are present
            // here, so the check only guards against a null element.
            if(tmpDruckInfo != null)
            {
                if (AnalysePartnerDatenKunde != null)
                {
                    // KBAnalyseNichtGewuenscht is added only as a ticked box. For false or null,
                    // no entry is added at all.
                    if (AnalysePartnerDatenKunde.NichtGewuenscht == true)
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KBAnalyseNichtGewuenscht", 1) { Checkbox = true });
                    }
                }

                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KBrutto", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KNetto", 0) { Checkbox = true });

                if (AnalysePartnerDatenKunde != null)
                {
                    if (AnalysePartnerDatenKunde.SeparatDurchgefuehrt == true)
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 0) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 1) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                    }
                    else if (AnalysePartnerDatenKunde.BedarfsanalyseErfolgteUeberEvradorVersicherungsCheck == true)
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 1) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 0) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                    }
                    else
                    {
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 0) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 0) { Checkbox = true });
                        tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                    }
                }
                else
                {
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemVersicherungscheck", 0) { Checkbox = true });
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemBedarfsanalyse", 0) { Checkbox = true });
                    tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KGemKundenangabe", 0) { Checkbox = true });
                }

                // The three wish entries are always added, with the box unticked and the two
                // fields kept blank at 300 and 100 wide.
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KAltersrenteGleichKundenwunsch", 0) { Checkbox = true });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("Kundenwunsch", "") { FormularfeldBleiben = true, FeldBreite = 300 });
                tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("Wunschalter", "") { FormularfeldBleiben = true, FeldBreite = 100 });

            }

            #endregion

            // _aktion201 always calls EAB_A6 with false. Otherwise it is called with complete3
            // only when _hvProd has a BT_ArbeitskraftAbsicherung elementary product, none of
            // actions 104, 107, 208 or 210 is set, and _cplt is false. Example: such a product
            // under _aktion301 has _cplt true and skips the call.
            if (_aktion201)
            {
                AnhaengenBausteinBT000_300_EAB_A6(_hvProd, _tmpBausteinFuss, false);
            }
            else if (_hvProd.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Any() && !_aktion104 && !_aktion107 && !_aktion208 && !_aktion210 && !_cplt) //Seite 713 gibts schon
            {

                AnhaengenBausteinBT000_300_EAB_A6(_hvProd, _tmpBausteinFuss, complete3);
            }

            // 0_A018 opens the group that the closing information page below attaches to and ends.
            tmpDruckInfo = new BT_DruckInfo("0_A018");
            tmpDruckInfo.VariantenNrInReport = 19;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);


            // ans Ende des Abschlusses wird folgende seite gestellt:
            tmpDruckInfo = null;
            // At most one closing information page is chosen: 800 for 201, 801 for 202 or 206, 802
            // for 104/107/208, 803 for 210, and 805 when no BT_BestandsaktionDaten exists.
            // Otherwise tmpDruckInfo stays null and nothing is added.
            if (_aktion201)
            {
                tmpDruckInfo = new BT_DruckInfo("0_AIA1.1");
                tmpDruckInfo.VariantenNrInReport = 800;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            }
            else if (_aktion202 || _aktion206)
            {
                tmpDruckInfo = new BT_DruckInfo("0_AIA1.2");
                tmpDruckInfo.VariantenNrInReport = 801;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            }
            else if (_aktion104 || _aktion107 || _aktion208)
            {
                tmpDruckInfo = new BT_DruckInfo("0_AIA1.3");
                tmpDruckInfo.VariantenNrInReport = 802;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("InfoNeuabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1270 });
            }
            else if (_aktion210)
            {
                tmpDruckInfo = new BT_DruckInfo("0_AIA1.4");
                tmpDruckInfo.VariantenNrInReport = 803;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                tmpDruckVarListe.Add(new BT_DruckVarWert("InfoNeuabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1270 });
            }
            else if (_tmpBestandsaktionDaten == null)
            {
                tmpDruckInfo = new BT_DruckInfo("0_AIA1.6");
                tmpDruckInfo.VariantenNrInReport = 805;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;
                // Page 805 always carries the Z2 text from LiefereTextVariableBT000_300_Z2_neu.
                // The switch-of-contract answers follow only when they were recorded.
                tmpDruckVarListe.Add(new BT_DruckVarWert("BT000_300_Z2", LiefereTextVariableBT000_300_Z2_neu(_hvProd)));

                // Without _tmpBeratung, or without its BeratungBeendigungVersicherung, only a
                // blank 1630-wide InfoNeuabschluss field is added.
                if (_tmpBeratung != null && _tmpBeratung.BeratungBeendigungVersicherung != null)
                {
                    BT_BeratungBeendigungVersicherung _beratungBeendigungVersicherung = _tmpBeratung.BeratungBeendigungVersicherung;
                    // BestehtBereitsVersicherung true ticks Ja and, when
                    // SollVersicherungWeiterbestehen is set, one of the two continuation boxes.
                    // False ticks Nein and adds both continuation boxes as 0. Null adds none of
                    // these four boxes.
                    if (_beratungBeendigungVersicherung.BestehtBereitsVersicherung == true)
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoBestehendeLVJa", 1) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoBestehendeLVNein", 0) { Checkbox = true });

                        if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen != null)
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussJa", 1) { Checkbox = true });
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussNein", 0) { Checkbox = true });
                            }
                            else
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussJa", 0) { Checkbox = true });
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussNein", 1) { Checkbox = true });
                            }
                        }
                    }
                    else if (_beratungBeendigungVersicherung.BestehtBereitsVersicherung == false)
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoBestehendeLVJa", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoBestehendeLVNein", 1) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussJa", 0) { Checkbox = true });
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussNein", 0) { Checkbox = true });
                    }

                    // Every disadvantage flag from here on follows one rule. True adds its box as
                    // 1. False adds it as 0 only when SollVersicherungWeiterbestehen is true. Null
                    // adds nothing. Example: Stornokosten false with
                    // SollVersicherungWeiterbestehen false adds no KInfoNeuabschlussStorno entry
                    // at all.
                    if (_beratungBeendigungVersicherung.NeueAbschlusskosten != null)
                    {
                        if (_beratungBeendigungVersicherung.NeueAbschlusskosten == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussAbschluss", 1) { Checkbox = true });
                        }
                        else
                        {

                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussAbschluss", 0) { Checkbox = true });
                            }
                        }
                    }

                    if (_beratungBeendigungVersicherung.NeueProvisionskosten != null)
                    {
                        if (_beratungBeendigungVersicherung.NeueProvisionskosten == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussProvision", 1) { Checkbox = true });
                        }
                        else
                        {

                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                 tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussProvision", 0) { Checkbox = true });
                            }

                        }
                    }

                    if (_beratungBeendigungVersicherung.Stornokosten != null)
                    {
                        if (_beratungBeendigungVersicherung.Stornokosten == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussStorno", 1) { Checkbox = true });
                        }
                        else
                        {

                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussStorno", 0) { Checkbox = true });
                            }

                        }
                    }

                    if (_beratungBeendigungVersicherung.VerlustHoherGarantieverzinsung != null)
                    {
                        if (_beratungBeendigungVersicherung.VerlustHoherGarantieverzinsung == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussVerlust", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussVerlust", 0) { Checkbox = true });
                            }
                        }
                    }

                    if (_beratungBeendigungVersicherung.WegfallVersicherterRisiken != null)
                    {
                        if (_beratungBeendigungVersicherung.WegfallVersicherterRisiken == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussWegfall", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussWegfall", 0) { Checkbox = true });
                            }
                        }
                    }

                    if (_beratungBeendigungVersicherung.NeueGesundheitspruefung != null)
                    {
                        if (_beratungBeendigungVersicherung.NeueGesundheitspruefung == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussNeueGP", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussNeueGP", 0) { Checkbox = true });
                            }
                        }
                    }

                    if (_beratungBeendigungVersicherung.HoehererBeitrag != null)
                    {
                        if (_beratungBeendigungVersicherung.HoehererBeitrag == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussBeitrag", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussBeitrag", 0) { Checkbox = true });
                            }
                        }
                    }

                    if (_beratungBeendigungVersicherung.SteuerlicheAuswirkung != null)
                    {
                        if (_beratungBeendigungVersicherung.SteuerlicheAuswirkung == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussSteuer", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussSteuer", 0) { Checkbox = true });
                            }
                        }
                    }

                    if (_beratungBeendigungVersicherung.KvVerlustAltersrueckstellung != null)
                    {
                        if (_beratungBeendigungVersicherung.KvVerlustAltersrueckstellung == true)
                        {
                            tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussKV", 1) { Checkbox = true });
                        }
                        else
                        {
                            if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                            {
                                tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussKV", 0) { Checkbox = true });
                            }
                        }
                    }

                    // When continuation is wanted, InfoNeuabschluss is empty and the "other" box
                    // is 0. Otherwise free text fills the field and ticks the box, and without
                    // free text a blank 1630-wide field is kept.
                    if (_beratungBeendigungVersicherung.SollVersicherungWeiterbestehen == true)
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("InfoNeuabschluss", ""));
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussSonst", 0) { Checkbox = true });
                    }

                    else if (String.IsNullOrWhiteSpace(_beratungBeendigungVersicherung.NachteilFreieEingabe))
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("InfoNeuabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1630 });
                    }
                    else
                    {
                        tmpDruckVarListe.Add(new BT_DruckVarWert("InfoNeuabschluss", _beratungBeendigungVersicherung.NachteilFreieEingabe));
                        tmpDruckVarListe.Add(new BT_DruckVarWert("KInfoNeuabschlussSonst", 1) { Checkbox = true });
                    }


                }
                else
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("InfoNeuabschluss", "") { FormularfeldBleiben = true, FeldBreite = 1630 });
                }



            }
            // Whichever closing page was chosen gets the same layout: small gap, attached to the
            // 0_A018 group and closing it.
            if (tmpDruckInfo != null)
            {
                tmpDruckInfo.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfo.AnGruppeAnhaengen = true;
                tmpDruckInfo.LetzterBausteinInGruppe = true;
                m_variantenListe.Add(tmpDruckInfo);
            }

            // 0_A008 opens the group for the product-specific recommendation section. The final
            // block of the branch below is marked as its end afterwards.
            tmpDruckInfo = new BT_DruckInfo("0_A008");
            tmpDruckInfo.VariantenNrInReport = 9;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);

            // This section uses its own order: Bestattungsvorsorge, Zulagen-Rente, Basis-Rente,
            // IstBieneMaja, Ibu/Sbu/Sgu, Pflege-Rente, VWL, NES, Risiko, Rententarif, and
            // everything else. Most branches call a Liefere helper first and then add one group
            // block.
            if (_hvProd.IstBestattungsvorsorge())
            {
                LiefereBausteinBT009_300_A004(_hvProd, _tmpBausteinFuss);


                // A single payment (Einmalig_6) selects 9_A1.2. Every other payment mode selects
                // 9_A1.1. Neither block gets a footer.
                if (_hvProd.GetZahlweise() == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    tmpDruckInfo = new BT_DruckInfo("9_A1.2");
                    tmpDruckInfo.VariantenNrInReport = 7551;
                    tmpDruckInfo.AnGruppeAnhaengen = true;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                }
                else
                {
                    tmpDruckInfo = new BT_DruckInfo("9_A1.1");
                    tmpDruckInfo.VariantenNrInReport = 7552;
                    tmpDruckInfo.AnGruppeAnhaengen = true;
                    tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                }
                m_variantenListe.Add(tmpDruckInfo);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("9_A009");
                tmpDruckInfoGruppen.VariantenNrInReport = 1005;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }


            //Alias ABE 1
            else if (_hvProd.IstZulagenRente())
            {
                LiefereBausteinBT001_300_A002(_hvProd, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("1_A006");
                tmpDruckInfoGruppen.VariantenNrInReport = 1005;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);

            }

            //Alias ABE 2
            else if (_hvProd.IstBasisRente())
            {
                // Basis-Rente, Ibu/Sbu/Sgu, Risiko, Rententarif and the remaining products pass
                // _tarifTg6 to their helper. It is null when no TG6 tariff was found.
                LiefereBausteinBT002_300_A003(_hvProd, _tmpBausteinFuss, _tarifTg6);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("2_A007");
                tmpDruckInfoGruppen.VariantenNrInReport = 1506;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            else if (_hvProd.IstBieneMaja())
            {
                LiefereBausteinBT007_300_EAE_A1(_hvProd, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("7_A007");
                tmpDruckInfoGruppen.VariantenNrInReport = 6540;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }


            else if (_hvProd.IstIbu() || _hvProd.IstSbu() || _elProdHv.IstSgu())
            {
                LiefereBausteinBT005_300_A003(_hvProd, _tarifTg6, false, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("5_A006");
                tmpDruckInfoGruppen.VariantenNrInReport = 5506;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            else if (_hvProd.IstPflegeRente())
            {
                LiefereBausteinBT006_300_A003(_hvProd, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("6_A007");
                tmpDruckInfoGruppen.VariantenNrInReport = 6030;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            else if (_hvProd.IstVWL())
            {
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("204_A005");
                tmpDruckInfoGruppen.VariantenNrInReport = 4540;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                // The VWL group always carries the Z1 text. The optional texts below go either
                // into the group or into the table's deletion list.
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT204_300_EAE.Z1", LiefereTextVariableBT204_300_EAE_Z1(_hvProd)));

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                // For each optional text, a non-blank value is added to the group, and a blank one
                // records its row in the "Tabelle" element through AddDeleteZeile(row, 1). The
                // rows are checked from 6 down to 1. Each helper is called again when its text is
                // used. Example: with only Z7 and Z16 blank, rows 5 and 3 are recorded.
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z4(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z4", LiefereTextVariableBT000_300_EAE_Z4(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z7(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7", LiefereTextVariableBT000_300_EAE_Z7(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z17(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z17", LiefereTextVariableBT000_300_EAE_Z17(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z16(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z16", LiefereTextVariableBT000_300_EAE_Z16(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z15(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z15", LiefereTextVariableBT000_300_EAE_Z15(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAE_Z14(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z14", LiefereTextVariableBT000_300_EAE_Z14(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(1, 1);
                }

                // The table element is attached to the group before the group is appended, so it
                // reaches the list with the group.
                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);

                //Alias ABE 204 Seite 4570 Beginn
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("204_A008");
                // 204_A008 follows the VWL group as the last block of this branch, and the next
                // step marks it as the end of the group.
                tmpDruckInfoGruppen.VariantenNrInReport = 4570;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
                //Alias ABE 204 Seite 4570 Ende

            }

            else if (_hvProd.IstNES())
            {
                LiefereBausteinsBT304_300_A004(_hvProd, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("304_A005");
                tmpDruckInfoGruppen.VariantenNrInReport = 4740;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            else if (_hvProd.IstRisikoLebensversicherung())
            {
                LiefereBausteinsBT104_300_A002(_hvProd, _tarifTg6, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("104_A006");
                tmpDruckInfoGruppen.VariantenNrInReport = 4350;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            else if (_hvProd.IstRententarif())
            {
                LiefereBausteinBT003_300_A2(_hvProd, _tarifTg6, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("3_A007");
                tmpDruckInfoGruppen.VariantenNrInReport = 2070;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }
            else
            {
                LiefereBausteinBT004_300_A2(_hvProd, _tarifTg6, _tmpBausteinFuss);

                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("4_A006");
                tmpDruckInfoGruppen.VariantenNrInReport = 2550;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Mittel;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }
            // The final block of the chosen branch, whether appended here or by a helper, is
            // marked LetzterBausteinInGruppe. This closes the group opened by 0_A008.
            tmpDruckInfo = m_variantenListe.Last();
            if (tmpDruckInfo != null)
            {
                tmpDruckInfo.LetzterBausteinInGruppe = true;
            }

            // The A4 block comes after the closed recommendation group and before the next section
            // opens.
            AnhaengenBausteinBT000_300_A4_Neu(_hvProd, _tmpBausteinFuss);

            // 0_A009 opens the group for the justification section. A later step closes it through
            // m_variantenListe.Last().
            tmpDruckInfo = new BT_DruckInfo("0_A009");
            tmpDruckInfo.VariantenNrInReport = 10;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);


            if (_hvProd.IstBestattungsvorsorge())
            {
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("9_A005a");
                tmpDruckInfoGruppen.VariantenNrInReport = 7505;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.LetzterBausteinInGruppe = true;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                // The Bestattungsvorsorge table follows the same rule as the VWL one, for rows 4,
                // 3 and 2 driven by the EAB Z3, Z2 and Z1 texts.
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT009_300_EAB_Z3(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAB.Z3", LiefereTextVariableBT009_300_EAB_Z3(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT009_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAB.Z2", LiefereTextVariableBT009_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }

                // k3 and k4 become 1 when LiefereGrundProPerID returns non-blank text for reason
                // _020 or _070, respectively. k3 feeds KKeinjalveNexBestattung and k4 feeds
                // KKeineAusreichendeBestattung.
                Int32 k3 = 0;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT009_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAB.Z1", LiefereTextVariableBT009_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }

                Int32 k4 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._020_BegruendungNichtErfuellenBestattungskosten)))
                {
                    k3 = 1;
                }
                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._070_BegruendungNichtErfuellenKostenBestattungsvermittler)))
                {
                    k4 = 1;
                }

                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KKeinjalveNexBestattung", k3) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KKeineAusreichendeBestattung", k4) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
            }

            else if (_hvProd.IstZulagenRente())
            {
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("1_A003a");
                tmpDruckInfoGruppen.VariantenNrInReport = 1002;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                // The Zulagen table removes rows 10 down to 4 for blank texts. Some of these
                // helpers take _hvProd and others take no argument.
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z12()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z12", LiefereTextVariableBT005_300_EAB_Z12()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(10, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z11()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z11", LiefereTextVariableBT005_300_EAB_Z11()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(9, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT001_300_EAB_Z3(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT001_300_EAB.Z3", LiefereTextVariableBT001_300_EAB_Z3(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT001_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT001_300_EAB.Z2", LiefereTextVariableBT001_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT001_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT001_300_EAB.Z1", LiefereTextVariableBT001_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z1()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z1", LiefereTextVariableBT000_300_EAB_Z1()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }

                // The reason codes map onto the boxes as follows: _10 sets k7 for
                // KArbeitslosengeld, _20 sets k5 for KKapitalauszahlung30, _30 sets k6 for
                // KWohnriester, and _40 sets k8 for KStaatlicheFoerderung. Each box is 1 exactly
                // when its reason text is non-blank.
                Int32 k5 = 0;
                Int32 k6 = 0;
                Int32 k7 = 0;
                Int32 k8 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._10_BegruendungNichtErfuellenAmtlicheBrosch)))
                {
                    k7 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._20_BegruendungNichtErfuellenRidercharakter)))
                {
                    k5 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._30_BegruendungNichtErfuellenFlexibilitaet)))
                {
                    k6 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._40_BegruendungNichtErfuellenWohnriester)))
                {
                    k8 = 1;
                }

                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KStaatlicheFoerderung", k8) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KArbeitslosengeld", k7) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KWohnriester", k6) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KKapitalauszahlung30", k5) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                // After the group, the Z13 block and the 1_A003b justification block (variant
                // 1003) are appended in this order.
                LiefereBausteinVariableBT005_300_EAB_Z13(_hvProd, _tmpBausteinFuss, true);
                LiefereBausteinGrundBegruendungNachSparte("1_A003b", 1003, true, _tmpBausteinFuss);
            }

            else if (_hvProd.IstBasisRente())
            {
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("2_A004a");
                tmpDruckInfoGruppen.VariantenNrInReport = 1503;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT002_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT002_300_EAB.Z2", LiefereTextVariableBT002_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z1()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z1", LiefereTextVariableBT000_300_EAB_Z1()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z5(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z5", LiefereTextVariableBT000_300_EAB_Z5(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT002_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT002_300_EAB.Z1", LiefereTextVariableBT002_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }

                // For Basis-Rente, reason _10 sets k6 for KArbeitslosengeld, and reason _40 sets
                // k7 for KStaatlicheFoerderung.
                Int32 k6 = 0;
                Int32 k7 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._10_BegruendungNichtErfuellenAmtlicheBrosch)))
                {
                    k6 = 1;
                }
                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._40_BegruendungNichtErfuellenWohnriester)))
                {
                    k7 = 1;
                }


                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KStaatlicheFoerderung", k7) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KArbeitslosengeld", k6) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("2_A004b", 1504, true, _tmpBausteinFuss);

                // The Basis-Rente section ends with the EAB_B1 block, after its justification
                // block 2_A004b.
                LiefereBausteinBT002_300_EAB_B1(_hvProd, _tmpBausteinFuss);
            }

            else if (_hvProd.IstBieneMaja())
            {
                // IstBieneMaja has no table of its own here. Two helper blocks make up the
                // section.
                LiefereBausteinBT007_300_EAE_A2(_hvProd, _tmpBausteinFuss);
                LiefereBausteinGrundBegruendungNachSparte("7_EAEA2b", 6565, true, _tmpBausteinFuss);
            }


            else if (_hvProd.IstIbu() || _hvProd.IstSbu() || _elProdHv.IstSgu())
            {
                // Here the table block itself is appended, not nested in a group. The texts go
                // into its own list under BT052_300_EAB names, and rows 11 down to 0 are recorded
                // for deletion when a text is blank.
                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("5_A004a");
                tmpDruckInfoErweitert.VariantenNrInReport = 5503;
                tmpDruckInfoErweitert.AnGruppeAnhaengen = true;
                tmpDruckInfoErweitert.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoErweitert.FussBaustein = _tmpBausteinFuss;
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z12()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z12", LiefereTextVariableBT005_300_EAB_Z12()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(11, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z11()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z11", LiefereTextVariableBT005_300_EAB_Z11()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(10, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z10(_hvProd)))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z10", LiefereTextVariableBT005_300_EAB_Z10(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(9, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z9()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z9", LiefereTextVariableBT005_300_EAB_Z9()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z8(_hvProd)))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z8", LiefereTextVariableBT005_300_EAB_Z8(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z7()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z7", LiefereTextVariableBT005_300_EAB_Z7()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z6(_hvProd)))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z6", LiefereTextVariableBT005_300_EAB_Z6(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z5()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z5", LiefereTextVariableBT005_300_EAB_Z5()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z4()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z4", LiefereTextVariableBT005_300_EAB_Z4()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z3()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z3", LiefereTextVariableBT005_300_EAB_Z3()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z2()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z2", LiefereTextVariableBT005_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(1, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT005_300_EAB_Z1()))
                {
                    tmpDruckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("BT052_300_EAB.Z1", LiefereTextVariableBT005_300_EAB_Z1()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(0, 1);
                }


                m_variantenListe.Add(tmpDruckInfoErweitert);
                // Three helper blocks follow the Ibu/Sbu/Sgu table in this order: the Z13 block,
                // the 5_A004b justification, and the Z14 block, which receives _complete.
                LiefereBausteinVariableBT005_300_EAB_Z13(_hvProd, _tmpBausteinFuss, true);
                LiefereBausteinGrundBegruendungNachSparte("5_A004b", 5504, true, _tmpBausteinFuss);
                LiefereBausteinVariableBT005_300_EAB_Z14(_complete, _tmpBausteinFuss, true);
            }

            else if (_hvProd.IstPflegeRente())
            {
                // The Pflege-Rente group 6_A004a uses the same text-or-delete pattern for rows 9
                // down to 1, followed by the 6_A004b justification.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("6_A004a");
                tmpDruckInfoGruppen.VariantenNrInReport = 6015;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(9, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z8()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z8", LiefereTextVariableBT006_300_EAB_Z8()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z8()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z8", LiefereTextVariableBT006_300_EAB_Z8()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z7(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z7", LiefereTextVariableBT006_300_EAB_Z7(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z6(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z6", LiefereTextVariableBT006_300_EAB_Z6(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z5(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z5", LiefereTextVariableBT006_300_EAB_Z5(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z4(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z4", LiefereTextVariableBT006_300_EAB_Z4(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z3()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z3", LiefereTextVariableBT006_300_EAB_Z3()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z2", LiefereTextVariableBT006_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT006_300_EAB_Z1()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAB.Z1", LiefereTextVariableBT006_300_EAB_Z1()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(1, 1);
                }

                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("6_A004b", 6016, true, _tmpBausteinFuss);
            }
            else if (_hvProd.IstVWL())
            {
                // The VWL table removes rows 8 down to 3 for blank texts.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("204_A006a");
                tmpDruckInfoGruppen.VariantenNrInReport = 4550;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z5(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z5", LiefereTextVariableBT000_300_EAB_Z5(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z11()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EBAB.Z11", LiefereTextVariableBT000_300_EAB_Z11()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z10(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z10", LiefereTextVariableBT000_300_EAB_Z10(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z9()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z9", LiefereTextVariableBT000_300_EAB_Z9()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z8()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z8", LiefereTextVariableBT000_300_EAB_Z8()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }

                // Reason _250 sets k9 for KKapitalleistungHinterbliebene, and reason _170 sets k10
                // for KGarantierteKapitalabfindung.
                Int32 k9 = 0;
                Int32 k10 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._250_BegruendungNichtErfuellenNoMinimum)))
                {
                    k9 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._170_BegruendungNichtErfuellenGarantierteKapitalabfindung)))
                {
                    k10 = 1;
                }

                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KKapitalleistungHinterbliebene", k9) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KGarantierteKapitalabfindung", k10) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("204_A006b", 4551, true, _tmpBausteinFuss);
            }

            else if (_hvProd.IstNES())
            {
                // The NES table removes rows 8 down to 4, one for each blank EAB text from Z5 to
                // Z1.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("304_A006a");
                tmpDruckInfoGruppen.VariantenNrInReport = 4750;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT304_300_EAB_Z5(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAB.Z5", LiefereTextVariableBT304_300_EAB_Z5(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT304_300_EAB_Z4(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAB.Z4", LiefereTextVariableBT304_300_EAB_Z4(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT304_300_EAB_Z3(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAB.Z3", LiefereTextVariableBT304_300_EAB_Z3(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT304_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAB.Z2", LiefereTextVariableBT304_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT304_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAB.Z1", LiefereTextVariableBT304_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }

                // Reason _260 sets k13 for KEmpfSSHKapitalzahlung, _270 sets k12 for
                // KEmpfSSHStandard, _280 sets k11 for KEmpfSSHKinder, and _290 sets k14 for
                // KEmpfSSHTodesfall.
                Int32 k11 = 0;
                Int32 k12 = 0;
                Int32 k13 = 0;
                Int32 k14 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._260_BegruendungNichtErfuellenSofortauszahlung)))
                {
                    k13 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._270_BegruendungNichtErfuellenStandardvariante)))
                {
                    k12 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._280_BegruendungNichtErfuellenInsassenunfall)))
                {
                    k11 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._290_BegruendungNichtErfuellenBrandfallfinanzieller)))
                {
                    k14 = 1;
                }

                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KEmpfSSHKapitalzahlung", k13) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KEmpfSSHStandard", k12) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KEmpfSSHKinder", k11) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KEmpfSSHTodesfall", k14) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("304_A006b", 4751, true, _tmpBausteinFuss);
            }

            else if (_hvProd.IstRisikoLebensversicherung())
            {
                // The Risiko table removes rows 5 down to 2. Reason _010 ticks
                // KEmpfRLVHinterbliebene and reason _020 ticks KEmpfRLVDarlehen. The section then
                // adds the justification block and EAB_B1.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("104_A003a");
                tmpDruckInfoGruppen.VariantenNrInReport = 4320;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z7()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z7", LiefereTextVariableBT000_300_EAB_Z7()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z10(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z10", LiefereTextVariableBT000_300_EAB_Z10(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT104_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT104_300_EAB.Z1", LiefereTextVariableBT104_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }

                Int32 k15 = 0;
                Int32 k16 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._010_BegruendungNichtErfuellenAbsichernungHinterbliebene)))
                {
                    k15 = 1;
                }

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._020_BegruendungNichtErfuellenAbsichernungDarlehen)))
                {
                    k16 = 1;
                }

                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KEmpfRLVHinterbliebene", k15) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KEmpfRLVDarlehen", k16) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("104_A003b", 4321, true, _tmpBausteinFuss);

                AnhaengenBausteinBT000_300_EAB_B1(_hvProd, _tmpBausteinFuss, true);
            }

            else if (_hvProd.IstRententarif())
            {
                // The Rententarif table removes rows 9 down to 1. Reason _060 alone decides
                // KPrivatRenteNiedrigeBesteuerung.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("3_A003a");
                tmpDruckInfoGruppen.VariantenNrInReport = 2020;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z7()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z7", LiefereTextVariableBT000_300_EAB_Z7()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(9, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z6()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z6", LiefereTextVariableBT000_300_EAB_Z6()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAB_Z4(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAB.Z4", LiefereTextVariableBT003_300_EAB_Z4(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAB_Z3(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAB.Z3", LiefereTextVariableBT003_300_EAB_Z3(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAB.Z2", LiefereTextVariableBT003_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT003_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT003_300_EAB.Z1", LiefereTextVariableBT003_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z5(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z5", LiefereTextVariableBT000_300_EAB_Z5(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z1()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z1", LiefereTextVariableBT000_300_EAB_Z1()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(1, 1);
                }

                Int32 k17 = 0;

                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._060_BegruendungNichtErfuellenPersonalisierung)))
                {
                    k17 = 1;
                }


                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KPrivatRenteNiedrigeBesteuerung", k17) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("3_A003b", 2021, true, _tmpBausteinFuss);

                AnhaengenBausteinBT000_300_EAB_B1(_hvProd, _tmpBausteinFuss, true);
            }
            else
            {

                // The remaining products use rows 12 down to 2. Reason _250 ticks KKapitalzahlung
                // and reason _370 ticks KDarlehen, followed by the justification block and EAB_B1.
                tmpDruckInfoGruppen = new BT_DruckInfoGruppen("4_A003a");
                tmpDruckInfoGruppen.VariantenNrInReport = 2520;
                tmpDruckInfoGruppen.AnGruppeAnhaengen = true;
                tmpDruckInfoGruppen.Abstand = BT_BausteinAbstand.Klein;
                tmpDruckInfoGruppen.FussBaustein = _tmpBausteinFuss;

                tmpDruckInfoErweitert = new BT_DruckInfoErweitert("Tabelle");
                tmpDruckInfoErweitert.ZusatzInfo = BT_BausteinZusatzInfo.IstTabelle;
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z7()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z7", LiefereTextVariableBT000_300_EAB_Z7()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(12, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z6()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z6", LiefereTextVariableBT000_300_EAB_Z6()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(11, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z5(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z5", LiefereTextVariableBT000_300_EAB_Z5(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(10, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z2()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z2", LiefereTextVariableBT000_300_EAB_Z2()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(9, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z11()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z11", LiefereTextVariableBT000_300_EAB_Z11()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(8, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z10(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z10", LiefereTextVariableBT000_300_EAB_Z10(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(7, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z9()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z9", LiefereTextVariableBT000_300_EAB_Z9()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(6, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_EAB_Z8()))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z8", LiefereTextVariableBT000_300_EAB_Z8()));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(5, 1);
                }

                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT004_300_EAB_Z3(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAB.Z3", LiefereTextVariableBT004_300_EAB_Z3(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(4, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT004_300_EAB_Z2(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAB.Z2", LiefereTextVariableBT004_300_EAB_Z2(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(3, 1);
                }
                if (!String.IsNullOrWhiteSpace(LiefereTextVariableBT004_300_EAB_Z1(_hvProd)))
                {
                    tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT004_300_EAB.Z1", LiefereTextVariableBT004_300_EAB_Z1(_hvProd)));
                }
                else
                {
                    tmpDruckInfoErweitert.AddDeleteZeile(2, 1);
                }
                Int32 k18 = 0;
                Int32 k19 = 0;
                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._250_BegruendungNichtErfuellenNoMinimum)))
                {
                    k18 = 1;
                }
                if (!String.IsNullOrWhiteSpace(LiefereGrundProPerID(BT_ST_GrundPro._370_BegruendungNichtErfuellenDarlehensabsicherung)))
                {
                    k19 = 1;
                }

                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KKapitalzahlung", k18) { Checkbox = true });
                tmpDruckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("KDarlehen", k19) { Checkbox = true });

                tmpDruckInfoGruppen.AddGruppeelemente(tmpDruckInfoErweitert);
                m_variantenListe.Add(tmpDruckInfoGruppen);
                LiefereBausteinGrundBegruendungNachSparte("4_A003b", 2521, true, _tmpBausteinFuss);

                AnhaengenBausteinBT000_300_EAB_B1(_hvProd, _tmpBausteinFuss, true);
            }

            // Closes the 0_A009 group on whichever block the branch above, or its last helper,
            // appended last.
            tmpDruckInfo = m_variantenListe.Last();
            tmpDruckInfo.LetzterBausteinInGruppe = true;

            // 0_A017 opens the next group, which is filled by the product helper below, 0_A019 and
            // the A011 block.
            tmpDruckInfo = new BT_DruckInfo("0_A017");
            tmpDruckInfo.VariantenNrInReport = 18;
            tmpDruckInfo.ErsterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            m_variantenListe.Add(tmpDruckInfo);

            // This chain calls the same helpers as the recommendation section. Only the
            // Ibu/Sbu/Sgu helper receives true here instead of false.
            if (_hvProd.IstBestattungsvorsorge())
            {
                LiefereBausteinBT009_300_A004(_hvProd, _tmpBausteinFuss);
            }
            else if (_hvProd.IstZulagenRente())
            {
                LiefereBausteinBT001_300_A002(_hvProd, _tmpBausteinFuss);
            }
            else if (_hvProd.IstBasisRente())
            {
                LiefereBausteinBT002_300_A003(_hvProd, _tmpBausteinFuss, _tarifTg6);
            }
            else if (_hvProd.IstBieneMaja())
            {
                LiefereBausteinBT007_300_EAE_A1(_hvProd, _tmpBausteinFuss);
            }
            else if (_hvProd.IstIbu() || _hvProd.IstSbu() || _elProdHv.IstSgu())
            {
                LiefereBausteinBT005_300_A003(_hvProd, _tarifTg6, true, _tmpBausteinFuss);
            }
            else if (_hvProd.IstPflegeRente())
            {
                LiefereBausteinBT006_300_A003(_hvProd, _tmpBausteinFuss);
            }
            else if (_hvProd.IstNES())
            {
                LiefereBausteinsBT304_300_A004(_hvProd, _tmpBausteinFuss);
            }
            else if (_hvProd.IstRisikoLebensversicherung())
            {
                LiefereBausteinsBT104_300_A002(_hvProd, _tarifTg6, _tmpBausteinFuss);
            }
            else
            {
                LiefereBausteinBT004_300_A2(_hvProd, _tarifTg6, _tmpBausteinFuss);
            }
            
            // 0_A019 always ticks "offer matches recommendation" and leaves the opposite box at 0.
            tmpDruckInfo = new BT_DruckInfo("0_A019");
            tmpDruckInfo.VariantenNrInReport = 20;
            tmpDruckInfo.LetzterBausteinInGruppe = true;
            tmpDruckInfo.AnGruppeAnhaengen = true;
            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KAngebotEntsprichtEmpfehlung", 1) { Checkbox = true });
            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("KAngebotEntsprichtNichtEmpfehlung", 0) { Checkbox = true });
            

            m_variantenListe.Add(tmpDruckInfo);

            AnhaengenBausteinBT000_300_A011_Neu(_hvProd, _tmpBausteinFuss);

            // With an extension, the last block is unmarked as group end before the classes are
            // compared, so this happens whether or not a note follows. A note is added only when
            // both classes are set and differ. A selected class greater than the determined one
            // gives 0_Z50.1, a smaller one gives 0_Z50.2, and both print the selected class
            // number. Enum comparison uses the underlying numeric values.
            if (_vnErweiterung != null)
            {
                m_variantenListe.Last().LetzterBausteinInGruppe = false;
                if (_vnErweiterung.RisikoklasseErmittelt != null)
                {
                    if (_vnErweiterung.RisikoklasseAusgewaehlt != null)
                    {
                        if (_vnErweiterung.RisikoklasseAusgewaehlt != _vnErweiterung.RisikoklasseErmittelt)
                        {
                            if (_vnErweiterung.RisikoklasseAusgewaehlt > _vnErweiterung.RisikoklasseErmittelt)
                            {
                                tmpDruckInfo = new BT_DruckInfo("0_Z50.1");
                                tmpDruckInfo.VariantenNrInReport = 10230;
                                tmpDruckInfo.AnGruppeAnhaengen = true;
                            }
                            else
                            {
                                tmpDruckInfo = new BT_DruckInfo("0_Z50.2");
                                tmpDruckInfo.VariantenNrInReport = 10231;
                                tmpDruckInfo.AnGruppeAnhaengen = true;
                            }
                            tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                            tmpDruckInfo.VariablenListe.Add(new BT_DruckVarWert("Risikoklasse", BT_EnumToString.RisikoklasseNr(_vnErweiterung.RisikoklasseAusgewaehlt)));
                            tmpDruckInfo.Abstand = BT_BausteinAbstand.Mittel;
                            m_variantenListe.Add(tmpDruckInfo);


                        }
                    }
                }
            }


            // The premium block 0_A004 is left out for _aktion301. The A010 and A012 blocks after
            // it are added in every case.
            if (!_aktion301)
            {
                tmpDruckInfo = new BT_DruckInfo("0_A004");
                tmpDruckInfo.VariantenNrInReport = 5;
                tmpDruckInfo.FussBaustein = _tmpBausteinFuss;
                tmpDruckVarListe = new List<BT_DruckVarWert>();
                tmpDruckInfo.VariablenListe = tmpDruckVarListe;


                String _nettoNeu = "";
                // Premiums are summed per payment mode over up to six sources: _hvProd, _todProd,
                // one of TA6/TG6/TS6, PEG, SG1 and the accident add-on. Each source contributes
                // only its GesamtbeitragGemaessInkl_01 entry for its own payment mode. The five
                // totals start at 0 and only non-null amounts are added, so they never become
                // null.
                Decimal? _tmpEinmalig = 0;
                Decimal? _tmpJaehrlich = 0;
                Decimal? _tmpHalbjaehrlich = 0;
                Decimal? _tmpVierteljaehrlich = 0;
                Decimal? _tmpMonatlich = 0;
                // _hvProd contributes only the entry whose Zahlungsweise equals GetZahlweise().
                // Without such an entry, or with no amount, it contributes nothing.
                BT_Beitrag _tmpHvBeitrag = _hvProd.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == _hvProd.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (_tmpHvBeitrag != null && _tmpHvBeitrag.Betrag != null && _tmpHvBeitrag.Zahlungsweise != null)
                {
                    switch (_tmpHvBeitrag.Zahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Einmalig_6:
                            _tmpEinmalig = _tmpEinmalig + _tmpHvBeitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            _tmpJaehrlich = _tmpJaehrlich + _tmpHvBeitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            _tmpHalbjaehrlich = _tmpHalbjaehrlich + _tmpHvBeitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            _tmpVierteljaehrlich = _tmpVierteljaehrlich + _tmpHvBeitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Monatlich_8:
                            _tmpMonatlich = _tmpMonatlich + _tmpHvBeitrag.Betrag;
                            break;
                    }
                }

                if (_todProd != null)
                {
                    // _todProd follows the same rule as _hvProd, using its own GetZahlweise().
                    BT_Beitrag _tmpTodBeitrag = _todProd.Beitrag.FirstOrDefault(_beitr => _beitr.Zahlungsweise == _todProd.GetZahlweise() && _beitr.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                    if (_tmpTodBeitrag != null && _tmpTodBeitrag.Betrag != null && _tmpTodBeitrag.Zahlungsweise != null)
                    {
                        switch (_tmpTodBeitrag.Zahlungsweise)
                        {
                            case BT_ST_Zahlungsweise.Einmalig_6:
                                _tmpEinmalig = _tmpEinmalig + _tmpTodBeitrag.Betrag;
                                break;
                            case BT_ST_Zahlungsweise.Jaehrlich_1:
                                _tmpJaehrlich = _tmpJaehrlich + _tmpTodBeitrag.Betrag;
                                break;
                            case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                _tmpHalbjaehrlich = _tmpHalbjaehrlich + _tmpTodBeitrag.Betrag;
                                break;
                            case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                _tmpVierteljaehrlich = _tmpVierteljaehrlich + _tmpTodBeitrag.Betrag;
                                break;
                            case BT_ST_Zahlungsweise.Monatlich_8:
                                _tmpMonatlich = _tmpMonatlich + _tmpTodBeitrag.Betrag;
                                break;
                        }
                    }
                }

                // Only one of TA6, TG6 and TS6 is counted, checked in the order TA6, TG6, TS6,
                // which differs from their declaration order. Example: with TG6 and TS6 present,
                // only TG6 is added.
                BT_Tarif _kv = null;
                if (_tarifTa6 != null)
                {
                    _kv = _tarifTa6;
                }
                else if (_tarifTg6 != null)
                {
                    _kv = _tarifTg6;
                }
                else if (_tarifTs6 != null)
                {
                    _kv = _tarifTs6;
                }

                if (_kv != null)
                {
                    // Tariff premiums are matched against GewuenschteZahlungsweise rather than
                    // GetZahlweise. A payment mode outside the five cases adds nothing.
                    BT_Beitrag _tmpKVBeitrag = _kv.Beitrag.Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && p.Zahlungsweise == _kv.GewuenschteZahlungsweise).FirstOrDefault();
                    if (_tmpKVBeitrag != null)
                    {
                        if (_tmpKVBeitrag.Betrag != null)
                        {

                            switch (_tmpKVBeitrag.Zahlungsweise)
                            {
                                case BT_ST_Zahlungsweise.Einmalig_6:
                                    _tmpEinmalig = _tmpEinmalig + _tmpKVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Jaehrlich_1:
                                    _tmpJaehrlich = _tmpJaehrlich + _tmpKVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    _tmpHalbjaehrlich = _tmpHalbjaehrlich + _tmpKVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    _tmpVierteljaehrlich = _tmpVierteljaehrlich + _tmpKVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    _tmpMonatlich = _tmpMonatlich + _tmpKVBeitrag.Betrag;
                                    break;
                            }
                        }
                    }
                }

                // PEG is counted independently of the TA6/TG6/TS6 choice, using its own
                // GewuenschteZahlungsweise.
                if (_tarifPeg != null)
                {
                    BT_Beitrag _tmpPegBeitrag = _tarifPeg.Beitrag.Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && p.Zahlungsweise == _tarifPeg.GewuenschteZahlungsweise).FirstOrDefault();

                    if (_tmpPegBeitrag != null)
                    {
                        if (_tmpPegBeitrag.Betrag != null)
                        {
                            switch (_tmpPegBeitrag.Zahlungsweise)
                            {
                                case BT_ST_Zahlungsweise.Einmalig_6:
                                    _tmpEinmalig = _tmpEinmalig + _tmpPegBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Jaehrlich_1:
                                    _tmpJaehrlich = _tmpJaehrlich + _tmpPegBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    _tmpHalbjaehrlich = _tmpHalbjaehrlich + _tmpPegBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    _tmpVierteljaehrlich = _tmpVierteljaehrlich + _tmpPegBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    _tmpMonatlich = _tmpMonatlich + _tmpPegBeitrag.Betrag;
                                    break;
                            }
                        }
                    }
                }

                // SG1 is counted in the same way as PEG and adds to the same five totals.
                if (_tarifSG1 != null)
                {
                    BT_Beitrag _tmpSG1Beitrag = _tarifSG1.Beitrag.Where(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 && p.Zahlungsweise == _tarifSG1.GewuenschteZahlungsweise).FirstOrDefault();

                    if (_tmpSG1Beitrag != null)
                    {
                        if (_tmpSG1Beitrag.Betrag != null)
                        {
                            switch (_tmpSG1Beitrag.Zahlungsweise)
                            {
                                case BT_ST_Zahlungsweise.Einmalig_6:
                                    _tmpEinmalig = _tmpEinmalig + _tmpSG1Beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Jaehrlich_1:
                                    _tmpJaehrlich = _tmpJaehrlich + _tmpSG1Beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    _tmpHalbjaehrlich = _tmpHalbjaehrlich + _tmpSG1Beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    _tmpVierteljaehrlich = _tmpVierteljaehrlich + _tmpSG1Beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    _tmpMonatlich = _tmpMonatlich + _tmpSG1Beitrag.Betrag;
                                    break;
                            }
                        }
                    }
                }

                if (TAA.GetUnfallZusatzProdukt() != null)
                {
                    // The accident add-on premium comes from the first elementary product of
                    // TAA.GetUnfallZusatzProdukt() and is matched to that product's
                    // GetZahlweise(). This requires the product to have at least one elementary
                    // product, because .Beitrag is read directly on the FirstOrDefault result.
                    BT_Beitrag _tmpUZVBeitrag = TAA.GetUnfallZusatzProdukt().Elementarprodukt.FirstOrDefault()
                                            .Beitrag.FirstOrDefault(p => p.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01
                                                                            && p.Zahlungsweise == TAA.GetUnfallZusatzProdukt().GetZahlweise());

                    if (_tmpUZVBeitrag != null)
                    {
                        if (_tmpUZVBeitrag.Betrag != null)
                        {
                            switch (_tmpUZVBeitrag.Zahlungsweise)
                            {
                                case BT_ST_Zahlungsweise.Einmalig_6:
                                    _tmpEinmalig = _tmpEinmalig + _tmpUZVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Jaehrlich_1:
                                    _tmpJaehrlich = _tmpJaehrlich + _tmpUZVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    _tmpHalbjaehrlich = _tmpHalbjaehrlich + _tmpUZVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    _tmpVierteljaehrlich = _tmpVierteljaehrlich + _tmpUZVBeitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    _tmpMonatlich = _tmpMonatlich + _tmpUZVBeitrag.Betrag;
                                    break;
                            }
                        }
                    }
                }

                // _count counts how many payment modes have a total above 0. It decides between
                // the combined and the single-mode output below.
                Int32 _count = 0;

                // Totals above 0 are listed in the fixed order einmalig, jährlich, halbjährlich,
                // vierteljährlich, monatlich, joined by " und zusätzlich ". Each one reads as mode
                // word, amount from KonvertToString with 2 decimals, and " EUR". Totals of 0 or
                // below are left out.
                if (_tmpEinmalig > 0)
                {
                    _nettoNeu += "einmalig ";
                    _nettoNeu += BT_AllgemeineFunktionen.KonvertToString(_tmpEinmalig, 2);
                    _nettoNeu += " EUR";
                    _count++;
                }
                if (_tmpJaehrlich > 0)
                {
                    if (!String.IsNullOrWhiteSpace(_nettoNeu))
                    {
                        _nettoNeu += " und zusätzlich ";
                    }

                    _nettoNeu += "jährlich ";
                    _nettoNeu += BT_AllgemeineFunktionen.KonvertToString(_tmpJaehrlich, 2);
                    _nettoNeu += " EUR";
                    _count++;
                }
                if (_tmpHalbjaehrlich > 0)
                {
                    if (!String.IsNullOrWhiteSpace(_nettoNeu))
                    {
                        _nettoNeu += " und zusätzlich ";
                    }
                    _nettoNeu += "halbjährlich ";
                    _nettoNeu += BT_AllgemeineFunktionen.KonvertToString(_tmpHalbjaehrlich, 2);
                    _nettoNeu += " EUR";
                    _count++;
                }

                if (_tmpVierteljaehrlich > 0)
                {
                    if (!String.IsNullOrWhiteSpace(_nettoNeu))
                    {
                        _nettoNeu += " und zusätzlich ";
                    }

                    _nettoNeu += "vierteljährlich ";
                    _nettoNeu += BT_AllgemeineFunktionen.KonvertToString(_tmpVierteljaehrlich, 2);
                    _nettoNeu += " EUR";
                    _count++;
                }


                if (_tmpMonatlich > 0)
                {
                    if (!String.IsNullOrWhiteSpace(_nettoNeu))
                    {
                        _nettoNeu += " und zusätzlich ";
                    }

                    _nettoNeu += "monatlich ";
                    _nettoNeu += BT_AllgemeineFunktionen.KonvertToString(_tmpMonatlich, 2);
                    _nettoNeu += " EUR";
                    _count++;
                }


                // With two or more modes, BT000_Z8 stays empty and Beitrag holds the full
                // sentence. Example: annual 120 and monthly 10 give "jährlich X EUR und zusätzlich
                // monatlich Y EUR", where X and Y are the converted amounts.
                if (_count > 1)
                {
                    tmpDruckVarListe.Add(new BT_DruckVarWert("BT000_Z8", ""));
                    tmpDruckVarListe.Add(new BT_DruckVarWert("Beitrag", _nettoNeu));

                }
                else
                {

                    // With one mode, BT000_Z8 names the payment mode of _hvProd, and the leading
                    // mode word is cut off at the first space. Example: "monatlich X EUR" has its
                    // first space at index 9, so it becomes " X EUR" with the leading space kept.
                    // With no premium, IndexOfAny returns -1 and Beitrag stays empty.
                    tmpDruckVarListe.Add(new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(_hvProd.GetZahlweise())));
                    if (_nettoNeu.IndexOfAny(new char[] { ' ' }) > 0)
                    {
                        _nettoNeu = _nettoNeu.Remove(0, _nettoNeu.IndexOfAny(new char[] { ' ' }));
                    }
                    tmpDruckVarListe.Add(new BT_DruckVarWert("Beitrag", _nettoNeu));
                }

                m_variantenListe.Add(tmpDruckInfo);
            }
            // The last two blocks receive complete2, so A010_Neu knows whether the risk-finder
            // pages were printed. They also receive _tmpBeratung, _vnErweiterung and _aktion301 as
            // they are.
            AnhaengenBausteinBT000_300_A010_Neu(this._hvProd, _tmpBausteinFuss, _vnErweiterung, _aktion301, complete2, _tmpBeratung);
            AnhaengenBausteinBT000_300_A012_Neu(_hvProd, _tmpBeratung, _tmpBausteinFuss);
            #endregion Abschluß



        }




    }
}
