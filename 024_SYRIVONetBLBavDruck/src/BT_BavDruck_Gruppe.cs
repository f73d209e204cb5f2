/*
 * Builds print blocks with named template variables for a group offer and appends them, in print
 * order, to the shared m_variantenListe. ErstelleListenAnmeldung turns up to three persons from a
 * BT_HilfsklasseSerienangebot into one list block per call, moving the helper to its next customer
 * after each slot and advancing the caller's counter by three. SeiteGruppenangebot appends the
 * logos, then a cover block with tariff texts, then picks one pair of text and table variants from
 * the product's properties. Both read the shared _vp field; only SeiteGruppenangebot fills it in
 * from VersichertePerson when it is null.
 */
using System.Linq;
using System.Text;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.BasisDruck;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// <summary>
        /// Fills one list block with three person slots numbered _i+1 to _i+3, then raises _i by 3
        /// so that repeated calls page through all customers. The helper must already stand on
        /// customer _i+1, because each slot reads its AktuellerKunde_* values before NaechsterKunde
        /// moves it on. _raldatorProd is used only to choose the list template.
        /// </summary>
        private void ErstelleListenAnmeldung(ref int _i, BT_HilfsklasseSerienangebot _hk, BT_Produkt _prod, BT_Produkt _raldatorProd)
        {
            BT_DruckInfoGruppen _gruppe;
            // The Auslagerung check comes before the Unterstuetzungskasse check, so a product that
            // matches both gets a ListUK_13 or ListPF_03 block, never ListUK_03. Any other product
            // falls back to ListDV_04.
            if (BavProdukt().IstAuslagerungPensionszusage())
                if (_raldatorProd != null)
                    _gruppe = new BT_DruckInfoGruppen("ListUK_13") { VariantenNrInReport = 402, Abstand = BT_BausteinAbstand.Block };
                else
                    _gruppe = new BT_DruckInfoGruppen("ListPF_03") { VariantenNrInReport = 503, Abstand = BT_BausteinAbstand.Block };
            else if (BavProdukt().IstUnterstuetzungskasse())
                _gruppe = new BT_DruckInfoGruppen("ListUK_03") { VariantenNrInReport = 302, Abstand = BT_BausteinAbstand.Block };
            else
                _gruppe = new BT_DruckInfoGruppen("ListDV_04") { VariantenNrInReport = 203, Abstand = BT_BausteinAbstand.Block };

            // Rent, IBU, SBU and SGU products label the amount column as an annual rent; every
            // other product labels it as a sum insured.
            if (_prod.IstRententarif() || _prod.IstIbu() || _prod.IstSbu() || _prod.IstSgu())
                _gruppe.VariablenListe.Add(new BT_DruckVarWert("VSText", "Garantierte Jahresrente in EUR"));
            else
                _gruppe.VariablenListe.Add(new BT_DruckVarWert("VSText", "Garantierte Versicherungssumme in EUR"));

            // The application date stays empty unless TAA is a BT_Antrag that has a date, which is
            // then written as dd.MM.yyyy.
            BT_Antrag _antrag = TAA as BT_Antrag;
            string _Antragsdatum = "";
            if (_antrag != null)
                if (_antrag.Antragsdatum_DateTime.HasValue)
                    _Antragsdatum = _antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
            // The employer is looked up through the shared _vp. If several are found, the first
            // one is used.
            BT_Partner _partner = TAA.GetArbeitgeber(_vp.PartnerID).FirstOrDefault();

            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Firmenname", _partner.GetNameLang()));
            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Antragsdatum", _Antragsdatum));

            // The main coverage element supplies the tariff name, the start date and the rent
            // check for every filled slot of this block.
            BT_Elementarprodukt _hvsparte = _prod.GetHauptVersicherung();

            // Only blocks after the first one (_i > 0) get a TabUeber element. For
            // Unterstuetzungskasse and Auslagerung products the whole element is marked for
            // deletion; otherwise only the part addressed by AddDeleteZeile(0, 1) is removed.
            if (_i > 0)
            {
                BT_DruckInfoErweitert _uebern = new BT_DruckInfoErweitert("TabUeber") { ZusatzInfo = BT_BausteinZusatzInfo.Textblock };
                if (BavProdukt().IstUnterstuetzungskasse() || BavProdukt().IstAuslagerungPensionszusage())
                    _uebern.DeleteObj = true;
                else
                    _uebern.AddDeleteZeile(0, 1);
                _gruppe.AddGruppeelemente(_uebern);
            }

            // If no customer is left, the slot loop is skipped, but the block is still appended
            // and _i still grows by 3.
            if (_i < _hk.AnzahlKunden)
            {
                // Each of the three slots defines the same 24 variable names, suffixed 1 to 3,
                // whether it is filled or blank. The template therefore finds every variable it
                // expects. Example: _i = 3 and AnzahlKunden = 5 fill slots 1 and 2 with LfdNr "4"
                // and "5", leave slot 3 blank, and return with _i = 6.
                for (int _j = 1; _j <= 3; _j++)
                {
                    // The blank branch below supplies empty strings for a slot past the last
                    // customer, so a partly filled last page still prints.
                    if (_i + _j <= _hk.AnzahlKunden)
                    {
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("LfdNr" + _j, (_i + _j).ToString()));
                        // A title that is present is added after the surname, separated by ", ". A
                        // title that is only whitespace is left out.
                        if (!string.IsNullOrWhiteSpace(_hk.AktuellerKunde_Titel))
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("NameVP" + _j, _hk.AktuellerKunde_Name + ", " + _hk.AktuellerKunde_Titel));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("NameVP" + _j, _hk.AktuellerKunde_Name));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("VornameVP" + _j, _hk.AktuellerKunde_Vorname));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("StrVP" + _j, _hk.AktuellerKunde_Strasse));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("PlzVP" + _j, _hk.AktuellerKunde_Postleitzahl));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("OrtVP" + _j, _hk.AktuellerKunde_Wohnort));
                        // The birth date and the gender are joined with ", " into one field.
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("GebdatVP" + _j, _hk.AktuellerKunde_Geburtsdatum + ", " + _hk.AktuellerKunde_Geschlecht));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("BerufVP" + _j, _hk.AktuellerKunde_Beruf));
                        // For the co-insured person, a present first name gives "surname, first
                        // name" and a surname alone gives just the surname. With neither, both the
                        // name and the birth fields are blank.
                        if (!string.IsNullOrWhiteSpace(_hk.MitversichertePerson_Vorname))
                        {
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Name2VP" + _j, _hk.MitversichertePerson_Nachname + ", " + _hk.MitversichertePerson_Vorname));
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat2VP" + _j, _hk.MitversichertePerson_Geburtsdatum + ", " + _hk.MitversichertePerson_Geschlecht));
                        }
                        else if (!string.IsNullOrWhiteSpace(_hk.MitversichertePerson_Nachname))
                        {
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Name2VP" + _j, _hk.MitversichertePerson_Nachname));
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat2VP" + _j, _hk.MitversichertePerson_Geburtsdatum + ", " + _hk.MitversichertePerson_Geschlecht));
                        }
                        else
                        {
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Name2VP" + _j, ""));
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat2VP" + _j, ""));
                        }
                        // Tariff and start date come from the same main element for every slot. A
                        // missing start date prints a visible marker text instead of a date.
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("Tarif" + _j, _hvsparte.Bezeichnung));
                        if (_hvsparte.Beginn_DateTime.HasValue)
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("VersBeg" + _j, _hvsparte.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("VersBeg" + _j, "<Fehler Beginn>"));

                        // UmwandlungsBeg and ZusageDat below both come from the same Zusagedatum.
                        // When it is missing, this one is left empty, while ZusageDat prints a
                        // marker text.
                        if (_prod.BAV != null)
                            if (_prod.BAV.Zusagedatum_DateTime.HasValue)
                                _gruppe.VariablenListe.Add(new BT_DruckVarWert("UmwandlungsBeg" + _j, _prod.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
                            else
                                _gruppe.VariablenListe.Add(new BT_DruckVarWert("UmwandlungsBeg" + _j, ""));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("UmwandlungsBeg" + _j, ""));
                        // Contribution, employer share and the other amounts are taken as strings
                        // from the helper without further formatting.
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("Beitrag" + _j, _hk.Beitrag));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("AGAnteil" + _j, _hk.Arbeitgeberanteil));

                        // The rent check here uses the main coverage element, while the BU and GU
                        // checks use the product. If none of them matches, a marker text replaces
                        // the sum.
                        if (_hvsparte.IstRententarif() || _prod.IstSbu() || _prod.IstIbu() || _prod.IstSgu())
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("VSumme" + _j, _hk.Jahresrente));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("VSumme" + _j, "<Fehlt noch VSSumme>"));

                        // A rent start date is printed only for rent tariffs. All other products
                        // leave the field empty.
                        if (_prod.IstRententarif())
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("RenBeg" + _j, _hk.Rentenbeginn_TTMMJJJJ));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("RenBeg" + _j, ""));

                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("FlexAbruf" + _j, _hk.Abrufphase));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("BEintritt" + _j, _hk.Betriebseintritt));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("BAustritt" + _j, _hk.Betriebsaustritt));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("AltRente" + _j, _hk.Rente_Alter));

                        // A whitespace-only value from the helper is replaced by an empty string,
                        // so the field shows nothing.
                        if (string.IsNullOrWhiteSpace(_hk.Rente_Invaliditaet))
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("InvRente" + _j, ""));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("InvRente" + _j, _hk.Rente_Invaliditaet));

                        if (string.IsNullOrWhiteSpace(_hk.Rente_Tod))
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("TodRente" + _j, ""));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("TodRente" + _j, _hk.Rente_Tod));

                        if (_prod.BAV != null && _prod.BAV.Zusagedatum_DateTime.HasValue)
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("ZusageDat" + _j, _prod.BAV.Zusagedatum_DateTime.Value.ToString("dd.MM.yyyy")));
                        else
                            _gruppe.VariablenListe.Add(new BT_DruckVarWert("ZusageDat" + _j, "<Fehlt noch>"));
                    }
                    else
                    {
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("LfdNr" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("NameVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("VornameVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("StrVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("PlzVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("OrtVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("GebdatVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("BerufVP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("Name2VP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("Gebdat2VP" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("Tarif" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("VersBeg" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("UmwandlungsBeg" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("Beitrag" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("AGAnteil" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("VSumme" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("RenBeg" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("FlexAbruf" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("BEintritt" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("BAustritt" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("AltRente" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("InvRente" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("TodRente" + _j, ""));
                        _gruppe.VariablenListe.Add(new BT_DruckVarWert("ZusageDat" + _j, ""));
                    }
                    // The helper is advanced once per slot, blank slots included, so each call
                    // moves it three steps on in total.
                    _hk.NaechsterKunde();
                }
            }
            // The block is appended after any blocks already in m_variantenListe, so the order of
            // calls sets the order of pages.
            m_variantenListe.Add(_gruppe);
            _i = _i + 3;

        }

        /// <summary>
        /// Assembles the whole group offer in a fixed order: logos first, then the Var_Ueb cover
        /// page, then exactly one text and table pair chosen by the decision tree below. A non-rent
        /// product that matches none of the tested kinds gets only the logos and the cover page.
        /// </summary>
        private void SeiteGruppenangebot()
        {
            // The logos are appended before the cover block, so they come first in
            // m_variantenListe.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe, Daten.Vermittler, false, true, false, false);
            // The cover block starts on a new page and is the only block here that names its
            // layout file through ElmevexName.
            BT_DruckInfo _var0 = new BT_DruckInfo("Var_Ueb")
            {
                VariantenNrInReport = 1,
                Abstand = BT_BausteinAbstand.Seite,
                ElmevexName = "BT_BavGruppenangebot.elmevex"
            };
            _var0.VariablenListe.Add(new BT_DruckVarWert("BT000_Z0", m_lebenDruck.LiefereTextVariableBt000_Z0(BavProdukt(), null)));
            _var0.VariablenListe.Add(new BT_DruckVarWert("Gruppe", ""));

            // _vp has to be set before the employer lookup and before the HatBuzRente(_vp) checks
            // further down. ErstelleListenAnmeldung reads _vp without this fallback.
            if (_vp == null)
                _vp = VersichertePerson;

            // The first employer found for the insured person becomes the VN value of the cover
            // page.
            BT_Partner _partner = TAA.GetArbeitgeber(_vp.PartnerID).FirstOrDefault();

            _var0.VariablenListe.Add(new BT_DruckVarWert("VN", _partner.GetNameLang()));

            string _tarifbeschr1 = "";
            string _tarifbeschr2 = "";
            string _tarifbeschr3 = "";
            StringBuilder _sbZvsTarif = new StringBuilder();

            // The tariff text is the main tariff name followed directly, with no separator, by the
            // long additional tariff text of the main insured person. The latter is appended only
            // if it is not empty.
            _sbZvsTarif.Append(m_lebenDruck.HVTarifBez(BavProdukt()));
            if (!string.IsNullOrEmpty(ZvsTarifStringLang(BavProdukt().GetVersichertePersonHV(PartnerListe).PartnerID)))
                _sbZvsTarif.Append(ZvsTarifStringLang(BavProdukt().GetVersichertePersonHV(PartnerListe).PartnerID));

            // The three description lines are filled through out parameters and placed on the
            // cover page as TarB1 to TarB3.
            m_lebenDruck.GetTarifbeschreibung(BavProdukt(), out _tarifbeschr1, out _tarifbeschr2, out _tarifbeschr3);

            _var0.VariablenListe.Add(new BT_DruckVarWert("Tarif", _sbZvsTarif.ToString()));
            _var0.VariablenListe.Add(new BT_DruckVarWert("TarB1", _tarifbeschr1));
            _var0.VariablenListe.Add(new BT_DruckVarWert("TarB2", _tarifbeschr2));
            _var0.VariablenListe.Add(new BT_DruckVarWert("TarB3", _tarifbeschr3));
            _var0.VariablenListe.Add(new BT_DruckVarWert("BT000_100_Z80", m_lebenDruck.LiefereVariableBT000_100_Z80(BavProdukt())));
            _var0.VariablenListe.Add(new BT_DruckVarWert("BT000_A28", m_lebenDruck.LiefereTextVariableBt000_A28(BavProdukt())));
            m_variantenListe.Add(_var0);

            // Each leaf passes a text variant and its number to AusgebenTeil_a, then a table
            // variant, its number and two further variant names to AusgebenTeil_Tabelle. Letters
            // and numbers go together: A uses 10 and 11, 15, 100 or 105, and B uses 20 and 21, 25,
            // 110 or 115.
            if (BavProdukt().IstRententarif())
            {
                // Immediately starting rents choose G (with survivor rent) or F (without). Their
                // table variant depends only on Auslagerung, since HatBuzRente is not checked in
                // this branch.
                if (BavElementarProdukt().IstSofortbeginnendeRente())
                {
                    if (BavElementarProdukt().HatHinterbliebenenrente())
                    {
                        AusgebenTeil_a(BavProdukt(), "Var_G_1a", 70);
                        if (BavProdukt().IstAuslagerungPensionszusage())
                            AusgebenTeil_Tabelle(BavProdukt(), "Var_G_3b", 130, "Var_G_3c", "Var_G_3d");
                        else
                            AusgebenTeil_Tabelle(BavProdukt(), "Var_G_1b", 71, "Var_G_1c", "Var_G_1d");
                    }
                    else
                    {
                        AusgebenTeil_a(BavProdukt(), "Var_F_1a", 60);
                        if (BavProdukt().IstAuslagerungPensionszusage())
                            AusgebenTeil_Tabelle(BavProdukt(), "Var_F_3b", 120, "Var_F_3c", "Var_F_3d");
                        else
                            AusgebenTeil_Tabelle(BavProdukt(), "Var_F_1b", 61, "Var_F_1c", "Var_F_1d");
                    }
                }
                else
                {
                    // Deferred rents with a survivor rent use B. The table is chosen first by
                    // Auslagerung and then by HatBuzRente, which gives four possible tables.
                    if (BavElementarProdukt().HatHinterbliebenenrente())
                    {
                        AusgebenTeil_a(BavProdukt(), "Var_B_1a", 20);
                        if (BavProdukt().IstAuslagerungPensionszusage())
                        {
                            if (BavProdukt().HatBuzRente(_vp))
                                AusgebenTeil_Tabelle(BavProdukt(), "Var_B_4b", 115, "Var_B_4c", "Var_B_4d");
                            else
                                AusgebenTeil_Tabelle(BavProdukt(), "Var_B_3b", 110, "Var_B_3c", "Var_B_3d");
                        }
                        else if (BavProdukt().HatBuzRente(_vp))
                            AusgebenTeil_Tabelle(BavProdukt(), "Var_B_2b", 25, "Var_B_2c", "Var_B_2d");
                        else
                            AusgebenTeil_Tabelle(BavProdukt(), "Var_B_1b", 21, "Var_B_1c", "Var_B_1d");
                    }
                    else
                    {
                        // Fund-linked deferred rents without a survivor rent use C. Here only
                        // HatBuzRente picks the table, because Auslagerung is not checked.
                        if (BavElementarProdukt().IstFondsgebunden())
                        {
                            AusgebenTeil_a(BavProdukt(), "Var_C_1a", 30);
                            if (BavProdukt().HatBuzRente(_vp))
                                AusgebenTeil_Tabelle(BavProdukt(), "Var_C_2b", 35, "Var_C_2c", "Var_C_2d");
                            else
                                AusgebenTeil_Tabelle(BavProdukt(), "Var_C_1b", 31, "Var_C_1c", "Var_C_1d");
                        }
                        else
                        {
                            AusgebenTeil_a(BavProdukt(), "Var_A_1a", 10);
                            // Example: a deferred rent that is not fund-linked and has no survivor
                            // rent, with Auslagerung and a BUZ rent, gives Var_A_1a (10) followed
                            // by Var_A_4b (105).
                            if (BavProdukt().IstAuslagerungPensionszusage())
                            {
                                if (BavProdukt().HatBuzRente(_vp))
                                    AusgebenTeil_Tabelle(BavProdukt(), "Var_A_4b", 105, "Var_A_4c", "Var_A_4d");
                                else
                                    AusgebenTeil_Tabelle(BavProdukt(), "Var_A_3b", 100, "Var_A_3c", "Var_A_3d");
                            }
                            else
                            {
                                if (BavProdukt().HatBuzRente(_vp))
                                    AusgebenTeil_Tabelle(BavProdukt(), "Var_A_2b", 15, "Var_A_2c", "Var_A_2d");
                                else
                                    AusgebenTeil_Tabelle(BavProdukt(), "Var_A_1b", 11, "Var_A_1c", "Var_A_1d");
                            }
                        }
                    }
                }
            }
            else
            {
                // The IBU check runs on the product, while the later SBU, SGU, risk and
                // conventional checks run on the elementary product. The first match wins.
                if (BavProdukt().IstIbu())
                {
                    AusgebenTeil_a(BavProdukt(), "Var_D_1a", 40);
                    AusgebenTeil_Tabelle(BavProdukt(), "Var_D_1b", 41, "Var_D_1c", "Var_D_1d");
                }
                else
                {
                    // SBU and SGU share variant E with a single table. HatBuzRente is not checked
                    // here.
                    if (BavElementarProdukt().IstSbu() || BavElementarProdukt().IstSgu())
                    {
                        AusgebenTeil_a(BavProdukt(), "Var_E_1a", 50);
                        AusgebenTeil_Tabelle(BavProdukt(), "Var_E_1b", 51, "Var_E_1c", "Var_E_1d");
                    }
                    else
                    {
                        // The risk and death cover variant I, like H below, picks its table only
                        // by HatBuzRente.
                        if (BavElementarProdukt().IstRisikoOderTodesfallversicherung())
                        {
                            AusgebenTeil_a(BavProdukt(), "Var_I_1a", 90);
                            if (BavProdukt().HatBuzRente(_vp))
                                AusgebenTeil_Tabelle(BavProdukt(), "Var_I_2b", 95, "Var_I_2c", "Var_I_2d");
                            else
                                AusgebenTeil_Tabelle(BavProdukt(), "Var_I_1b", 91, "Var_I_1c", "Var_I_1d");
                        }
                        else
                        {
                            // If the product is not conventional either, no branch matches, and no
                            // text or table variant follows the cover page.
                            if (BavElementarProdukt().IstKonventionell())
                            {
                                AusgebenTeil_a(BavProdukt(), "Var_H_1a", 80);
                                if (BavProdukt().HatBuzRente(_vp))
                                    AusgebenTeil_Tabelle(BavProdukt(), "Var_H_2b", 85, "Var_H_2c", "Var_H_2d");
                                else
                                    AusgebenTeil_Tabelle(BavProdukt(), "Var_H_1b", 81, "Var_H_1c", "Var_H_1d");
                            }
                        }
                    }
                }
            }
        }
    }
}
