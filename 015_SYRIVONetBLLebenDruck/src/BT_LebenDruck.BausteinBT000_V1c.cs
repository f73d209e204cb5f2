/*
 * Builds print blocks for a report, each a BT_DruckInfo holding named variable/value pairs, and
 * appends them to the shared m_variantenListe. The order of the blocks and their group flags lay
 * out the report. LiefereBausteinBT000_V1c adds a pair of V1c blocks with income, projected
 * provision totals, the desired provision and the gaps. It picks each block's variant by
 * civil-servant status and by whether the module is LebensversicherungHV.
 * FuelleVariablenZuPersoenlicheDaten fills a caller's list with personal, tax and health-insurance
 * fields, mostly as paired checkboxes. LiefereBausteinBT000_VZ1 adds a married-allowance block,
 * and all three read the shared fields insuredPerson, AnalysePartnerDatenKunde,
 * Voreinstellungsdaten, Daten and _hvProd.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Mit dieser KLasse werden unsere Bausteine eines Reports BT_DruckInfo befüllt.
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Erzeugt den Baustein BT000 V1c ` Im Folgenden der Wert Ihres privaten Ersparnisbildens...`
        /// und legt ihn in der Liste der Reportbausteine ab.
        /// Wichtig! Der gesamte Report wird über die Gruppenfunktion definiert. 
        /// Die Reihenfolge ist wichtig.
        /// </summary>
        /// <param name="_prod">Das (HV-)Produkt</param>
        public void LiefereBausteinBT000_V1c(BT_Produkt _prod)
        {
            // Lq is the gross monthly income of the first income entry of insuredPerson. It stays
            // 0 when there is no entry or no gross value, and it is used only for the gross gap
            // further down.
            Decimal Lq = 0;

            if (insuredPerson.Einkommen != null && insuredPerson.Einkommen.Count > 0)
                if (insuredPerson.Einkommen[0].Bruttomonatseinkommen != null)
                    Lq = (Decimal)insuredPerson.Einkommen[0].Bruttomonatseinkommen;


            // The insured person of the passed product decides only between the civil-servant and
            // other variants. The income figures are read from the insuredPerson field instead.
            BT_Person _versPerson = _prod.GetVersichertePersonHV(this.PartnerListe);

            // There are four variants of the opening block: civil servant or not, crossed with the
            // LebensversicherungHV module or any other module. Each one opens a new group as its
            // first block, with report numbers 570, 575, 580 and 585. Its second block below is
            // numbered one higher.
            BT_DruckInfo VariantenEinfoRH = null;
            List<BT_DruckVarWert> _werteListe = new List<BT_DruckVarWert>();
            if (_versPerson.IstBeamter())
            {
                if(Daten.Modulname == Modul.LebensversicherungHV.ToString())
                    VariantenEinfoRH = new BT_DruckInfo("0_V1c.3a")
                    {
                        VariantenNrInReport = 580,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true
                    };
                else
                    VariantenEinfoRH = new BT_DruckInfo("0_V1c.4a")
                    {
                        VariantenNrInReport = 585,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true                        
                    };
            }
            else
            {
                if (Daten.Modulname == Modul.LebensversicherungHV.ToString())
                    VariantenEinfoRH = new BT_DruckInfo("0_V1c.1a")
                    {
                        VariantenNrInReport = 570,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true
                    };
                else
                    VariantenEinfoRH = new BT_DruckInfo("0_V1c.2a")
                    {
                        VariantenNrInReport = 575,
                        Abstand = BT_BausteinAbstand.EineZeile,
                        ErsterBausteinInGruppe = true,
                        AnGruppeAnhaengen = true     
                    };
            }

            // A missing income prints as an empty string rather than "0", so the field stays
            // blank. "N0" rounds to a whole number with group separators.
            if (insuredPerson.Einkommen != null && insuredPerson.Einkommen.Count > 0  && insuredPerson.Einkommen[0].Bruttomonatseinkommen != null)
                _werteListe.Add(new BT_DruckVarWert("BezuegeB", insuredPerson.Einkommen[0].Bruttomonatseinkommen.Value.ToString("N0")));
            else
                _werteListe.Add(new BT_DruckVarWert("BezuegeB", ""));
            
            if (insuredPerson.Einkommen != null && insuredPerson.Einkommen.Count > 0 && insuredPerson.Einkommen[0].Nettomonatseinkommen != null)
                _werteListe.Add(new BT_DruckVarWert("BezuegeN", insuredPerson.Einkommen[0].Nettomonatseinkommen.Value.ToString("N0")));
            else
                _werteListe.Add(new BT_DruckVarWert("BezuegeN", ""));
            
            // versArt selects which provision sum, desired provision and gap are read below. In
            // the HV module it is always the capital payment, even when all BU provisions are to
            // be included. Otherwise it is the full statutory pension, which becomes Alter when
            // BUVorsorgeartVorgabe is AlleEinbeziehen.
            BT_ST_Versorgungsart versArt = Daten.Modulname == Modul.LebensversicherungHV.ToString() ? BT_ST_Versorgungsart.KapitalzahlungAlsANK : BT_ST_Versorgungsart.VollRenteGRV;

            if (AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.AlleEinbeziehen)
                if (Daten.Modulname != Modul.LebensversicherungHV.ToString())
                    versArt = BT_ST_Versorgungsart.Alter;

            // When no sum is found, both totals print "0" and GesamtEbrutto stays 0. The gross gap
            // then equals the whole gross income.
            BT_VersorgungsSumme _vSumme = null;
            if (AnalysePartnerDatenKunde != null)
                _vSumme = AnalysePartnerDatenKunde.GetVersorgungsSumme(versArt);

            Decimal GesamtEbrutto = 0;
            if (_vSumme != null)
            {
                // With the inflation view switched on, today's weighted values are printed;
                // otherwise the nominal values are. A null value counts as 0.
                if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                { if (_vSumme.GewichteterWertHeute != null) GesamtEbrutto = (Decimal)_vSumme.GewichteterWertHeute; }
                else
                { if (_vSumme.Wert != null) GesamtEbrutto = (Decimal)_vSumme.Wert; }

                _werteListe.Add(new BT_DruckVarWert("GesamtEBrutto", GesamtEbrutto.ToString("N0")));

                Decimal GesamtEnetto = 0;
                if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                { if (_vSumme.GewichteterNettoWertHeute != null) GesamtEnetto = (Decimal)_vSumme.GewichteterNettoWertHeute; }
                else
                { if (_vSumme.NettoWert != null) GesamtEnetto = (Decimal)_vSumme.NettoWert; }

                _werteListe.Add(new BT_DruckVarWert("GesamtENetto", GesamtEnetto.ToString("N0")));
            }
            else
            {
                _werteListe.Add(new BT_DruckVarWert("GesamtEBrutto", "0"));
                _werteListe.Add(new BT_DruckVarWert("GesamtENetto", "0"));
            }

            // RenBeg stays empty when no desired retirement age is set.
            if (this.AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.HasValue)
                _werteListe.Add(new BT_DruckVarWert("RenBeg", this.AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.Value.ToString()));
            else
                _werteListe.Add(new BT_DruckVarWert("RenBeg", ""));



            String WunschNetto = String.Empty;

            // In the HV module the desired value is the Wert of the requested provision for
            // versArt. Other modules take the NettoWert of the first BT_VersorgungsSumme with a
            // matching ArtID. In either case WunschNetto stays empty when nothing is found.
            if (Daten.Modulname == Modul.LebensversicherungHV.ToString())
            {
                BT_Versorgungsbaustein _temp = this.AnalysePartnerDatenKunde.GetGewuenschteVersorgung(versArt);
                if (_temp != null)
                    if (_temp.Wert != null)
                        WunschNetto = ((decimal)_temp.Wert).ToString("N0");
            }
            else
            {
                BT_VersorgungsSumme _vSummeWunsch = this.AnalysePartnerDatenKunde.GewuenschteVersorgung.OfType<BT_VersorgungsSumme>().FirstOrDefault(x => x.ArtID == versArt);
                if (_vSummeWunsch != null)
                    if (_vSummeWunsch.NettoWert != null)
                        WunschNetto = ((decimal)_vSummeWunsch.NettoWert).ToString("N0");
            }

            _werteListe.Add(new BT_DruckVarWert("WunschNetto", WunschNetto));

            Decimal LueckeBrutto = 0;
            // The gross gap never goes below zero. For example, income 4000 and total 2500 give
            // 1500, while income 2000 and total 2500 give 0.
            LueckeBrutto = Lq > GesamtEbrutto ? (Lq - GesamtEbrutto) : 0;

            _werteListe.Add(new BT_DruckVarWert("LueckeBrutto", LueckeBrutto.ToString("N0")));

            Decimal LueckeNetto = 0;
            // The net gap comes from the analysis object for monthly payment. The inflation flag
            // picks the weighted or the plain value, the same way as for the totals above.
            if (this.Voreinstellungsdaten.Inflationsbetrachtung == true)
                LueckeNetto = AnalysePartnerDatenKunde.GetVersorgungsLueckeInflation(versArt, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.GewichteterWert);
            else
                LueckeNetto = AnalysePartnerDatenKunde.GetVersorgungsLueckeInflation(versArt, BT_ST_Zahlungsweise.Monatlich_8, BT_GewichteterWert.Wert);

            _werteListe.Add(new BT_DruckVarWert("LueckeNetto", LueckeNetto.ToString("N0")));

            //Hau jetzt alle Wertepaare in den Baustein rein!!!
            VariantenEinfoRH.VariablenListe = _werteListe;

            // The order of additions is the a-block, then VZ9 for the HV module only, then the
            // b-block below. The b-block attaches to the same group.
            m_variantenListe.Add(VariantenEinfoRH);

            // Nur für das HV-Modul, nicht für das RV-Modul.
            if (Daten.Modulname == Modul.LebensversicherungHV.ToString())
                LiefereBausteinBT000_VZ9(_hvProd);

            // The second block uses the same four-way choice, with keys ending in "b" and report
            // numbers one above their a-block.
            BT_DruckInfoErweitert Baustein = null;
            if (_versPerson.IstBeamter())
            {
                if(Daten.Modulname == Modul.LebensversicherungHV.ToString())
                    Baustein = new BT_DruckInfoErweitert("0_V1c.3b")
                    { VariantenNrInReport = 581  };
                else
                    Baustein = new BT_DruckInfoErweitert("0_V1c.4b")
                    { VariantenNrInReport = 586  };
            }
            else
            {
                if (Daten.Modulname == Modul.LebensversicherungHV.ToString())
                    Baustein = new BT_DruckInfoErweitert("0_V1c.1b")
                    { VariantenNrInReport = 571 };
                else
                    Baustein = new BT_DruckInfoErweitert("0_V1c.2b")
                    { VariantenNrInReport = 576 };
            }
            // The b-block gets 1.5-line spacing, no legend, and joins the group opened by the
            // a-block.
            Baustein.Abstand = BT_BausteinAbstand.Zeilen1_5;
            Baustein.AnGruppeAnhaengen = true;
            Baustein.ZusatzInfo = BT_BausteinZusatzInfo.OhneLegende;

            // VZ7 text is asked for the capital-payment wording only when versArt is
            // KapitalzahlungAlsANK, which here means the HV module.
            Baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ7", LiefereTextBT000_VZ7(versArt == BT_ST_Versorgungsart.KapitalzahlungAlsANK)));
            // When the VZ10 text is blank, the block gets AddDeleteZeile(2, 1) instead of a
            // BT000_VZ10 variable. The text is computed a second time for the non-blank case.
            if (String.IsNullOrWhiteSpace(LiefereTextBT000_VZ10(insuredPerson)))
                Baustein.AddDeleteZeile(2, 1);
            else
                Baustein.VariablenListe.Add(new BT_DruckVarWert("BT000_VZ10", LiefereTextBT000_VZ10(insuredPerson)));
            m_variantenListe.Add(Baustein);
        }

        /// <summary>
        /// Befüllt die Variablen für persönliche Daten.
        /// </summary>
        /// <param name="_werteListe">Die Liste der Variablenname und -werte, die dann in den Report strömen.</param>
        /// <param name="_vp">Die Versicherte Person</param>
        public void FuelleVariablenZuPersoenlicheDaten(ref List<BT_DruckVarWert> _werteListe, BT_Person _vp)
        {
            // Adds to the caller's list and never clears it. The person must have a birth date,
            // because .Value on an empty nullable throws InvalidOperationException.
            _werteListe.Add(new BT_DruckVarWert("Nachname", _vp.NamensString(true)));
            _werteListe.Add(new BT_DruckVarWert("GebDat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));

            // Checkbox pairs use 1 to tick and 0 to clear. Married ticks Verh, any other known
            // status ticks NichtV, and an unknown status leaves both unticked. The same pairing is
            // used below for federal status, waiting time, church tax and health insurance.
            if (_vp.Familienstand != null && (_vp.Familienstand != null && _vp.Familienstand == BT_ST_Familienstand.Verheiratet_2))
            {
                _werteListe.Add(new BT_DruckVarWert("KFamstandVerh", 1) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KFamstandNichtV", 0) { Checkbox = true });
            }
            else if (_vp.Familienstand != null)
            {
                _werteListe.Add(new BT_DruckVarWert("KFamstandNichtV", 1) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KFamstandVerh", 0) { Checkbox = true });
            }
            else
            {
                _werteListe.Add(new BT_DruckVarWert("KFamstandVerh", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KFamstandNichtV", 0) { Checkbox = true });
            }

            if (_vp.Berufstaetigkeit != null)
                _werteListe.Add(new BT_DruckVarWert("Beruf", _vp.Berufstaetigkeit.Beruf));
            else
                _werteListe.Add(new BT_DruckVarWert("Beruf", ""));

            // Stellung is left out entirely when no position in the occupation is recorded. No
            // empty fallback is added.
            if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.StellungImBeruf != null)
                _werteListe.Add(new BT_DruckVarWert("Stellung", LiefereTextBT000_VZ13(_vp)));


                // AnzKinder is added for every person, whatever the occupation check above found.
                // It counts the children linked to the person's PartnerID.
                _werteListe.Add(new BT_DruckVarWert("AnzKinder", Daten.GetKinderZuPerson(_vp.PartnerID).Count().ToString()));
            _werteListe.Add(new BT_DruckVarWert("Bundesland", BT_EnumToString.Bundesland(_vp.GetBundesland())));

            String BGruppeStufe = "";
            BT_Besoldungsdaten _besoldungsDatenRH = null;
            // Civil servants get "group/step" such as "A13/5"; without occupation data the field
            // is empty. Without besoldung data the field is empty as well.
            if (_vp.IstBeamter())
            {
                if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Besoldungsdaten != null)
                {
                    _besoldungsDatenRH = _vp.Berufstaetigkeit.Besoldungsdaten;
                    BGruppeStufe = _besoldungsDatenRH.Besoldungsgruppe + "/" + _besoldungsDatenRH.Besoldungsstufe;
                }
                // Only civil servants receive BGruppeStufe. For everyone else the variable is not
                // added at all, unlike most fields here, which fall back to an empty value.
                _werteListe.Add(new BT_DruckVarWert("BGruppeStufe", BGruppeStufe));
            }

            // In the LebensversicherungHV module the provision start is the end date of the main
            // product. In RenteHV it is the product's start date. Any other module, or a missing
            // product or date, leaves the field empty.
            if (Daten.Modulname == Modul.LebensversicherungHV.ToString() && _hvProd != null && _hvProd.Ablauf_DateTime != null)
                _werteListe.Add(new BT_DruckVarWert("Versorgungsbeginn", _hvProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));
            else if (Daten.Modulname == Modul.RenteHV.ToString() && _hvProd != null && _hvProd.Beginn_DateTime != null)
                _werteListe.Add(new BT_DruckVarWert("Versorgungsbeginn", _hvProd.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            else
                _werteListe.Add(new BT_DruckVarWert("Versorgungsbeginn", string.Empty));


            // _besoldungsDatenRH is set only above, for civil servants with pay data.
            // Bundesbeamter and WartezeitErfuellt tick Ja only when exactly true, so null ticks
            // Nein just like false. Without pay data all four boxes stay cleared.
            if (_besoldungsDatenRH != null)
            {
                if (_besoldungsDatenRH.Bundesbeamter == true)
                {
                    _werteListe.Add(new BT_DruckVarWert("KBundesBja", 1) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KBundesBnein", 0) { Checkbox = true });
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KBundesBja", 0) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KBundesBnein", 1) { Checkbox = true });
                }

                if (_besoldungsDatenRH.WartezeitErfuellt == true)
                {
                    _werteListe.Add(new BT_DruckVarWert("KWartezeitJa", 1) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KWartezeitNein", 0) { Checkbox = true });
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KWartezeitJa", 0) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KWartezeitNein", 1) { Checkbox = true });
                }
            }
            else
            {
                _werteListe.Add(new BT_DruckVarWert("KBundesBja", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KBundesBnein", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KWartezeitJa", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KWartezeitNein", 0) { Checkbox = true });
            }

            // If neither the basic table nor the splitting table applies, neither tax-table
            // variable is added.
            if (_vp.HatSteuerrechnungsartGrundtabelle())
            {
                _werteListe.Add(new BT_DruckVarWert("KGrundtabelle", 1) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KSplitting", 0) { Checkbox = true });
            }
            else if (_vp.HatSteuerrechnungsartSplittingtabelle())
            {
                _werteListe.Add(new BT_DruckVarWert("KGrundtabelle", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KSplitting", 1) { Checkbox = true });
            }


            // Church tax is three-way: true ticks Ja, false ticks Nein, and null leaves both
            // unticked.
            if (_vp.IstKirchensteuerpflichtig() == true)
            {
                _werteListe.Add(new BT_DruckVarWert("KKistJa", 1) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true });
            }
            else
            {
                if (_vp.IstKirchensteuerpflichtig() == null)
                {
                    _werteListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true });
                }
                else
                {
                    _werteListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KKistNein", 1) { Checkbox = true });
                }
            }

            // The assumed tax rate in old age is added only when it is known. It is printed with
            // its plain ToString, without a number format.
            if (_vp.GetAngenommenerSteuersatzImAlter() != null)
                _werteListe.Add(new BT_DruckVarWert("SteuersatzRP", _vp.GetAngenommenerSteuersatzImAlter().ToString()));

            if (_vp.GesetzlicheKrankenversicherung != null)
            {
                if (_vp.GesetzlicheKrankenversicherung.GesetzlichVersichert == true)
                {
                    _werteListe.Add(new BT_DruckVarWert("KKVGesetzlich", 1) { Checkbox = true });
                    _werteListe.Add(new BT_DruckVarWert("KKVPrivat", 0) { Checkbox = true });

                    // Statutory cover prints the combined percentage with one decimal, with a
                    // missing part counted as 0. For example, 14.6 plus 1.3 prints as 15.9, and
                    // the premium amount stays empty.
                    _werteListe.Add(new BT_DruckVarWert("ProzKV", ((_vp.GesetzlicheKrankenversicherung.Beitragssatz ?? 0) +
                        (_vp.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag ?? 0)).ToString("N1")));
                    _werteListe.Add(new BT_DruckVarWert("BtrgKV", ""));
                }
                else
                {
                    // Outside statutory cover, the person counts as private only if
                    // IstPrivatKrankenVersichert says so. The premium comes from the first
                    // existing private health contract, rounded to whole units, and stays empty
                    // when there is no contract.
                    if (_vp.IstPrivatKrankenVersichert())
                    {
                        _werteListe.Add(new BT_DruckVarWert("KKVGesetzlich", 0) { Checkbox = true });
                        _werteListe.Add(new BT_DruckVarWert("KKVPrivat", 1) { Checkbox = true });

                        _werteListe.Add(new BT_DruckVarWert("ProzKV", ""));

                        BT_PkvVertrag _pkv = AnalysePartnerDatenKunde.BestehendePrivateKrankenVertraege().FirstOrDefault();
                        if (_pkv != null)
                            _werteListe.Add(new BT_DruckVarWert("BtrgKV", (_pkv.MonatsbeitragKV ?? 0).ToString("N0")));
                        else
                            _werteListe.Add(new BT_DruckVarWert("BtrgKV", ""));
                    }
                    else
                    {
                        _werteListe.Add(new BT_DruckVarWert("KKVGesetzlich", 0) { Checkbox = true });
                        _werteListe.Add(new BT_DruckVarWert("KKVPrivat", 0) { Checkbox = true });
                        _werteListe.Add(new BT_DruckVarWert("ProzKV", ""));
                        _werteListe.Add(new BT_DruckVarWert("BtrgKV", ""));
                    }
                }
            }
            else
            {
                // Every branch of the health-insurance block sets all four variables
                // KKVGesetzlich, KKVPrivat, ProzKV and BtrgKV.
                _werteListe.Add(new BT_DruckVarWert("KKVGesetzlich", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("KKVPrivat", 0) { Checkbox = true });
                _werteListe.Add(new BT_DruckVarWert("ProzKV", ""));
                _werteListe.Add(new BT_DruckVarWert("BtrgKV", ""));
            }
        }



        /// <summary>
        /// Der Baustein für Besoldungsgruppe 2
        /// </summary>
        public void LiefereBausteinBT000_VZ1(BT_Produkt _prod, BT_Besoldungsdaten _besoldungsdaten)
        {
            // The block is added only when the product's insured person has a marital status and
            // insuredPerson is married; otherwise nothing is added. These two checks read the
            // person from different sources.
            if (_prod.GetVersichertePersonHV(this.PartnerListe).Familienstand.HasValue && insuredPerson.IstVerheiratet())
            {
                BT_DruckInfo InfoEintrag = new BT_DruckInfo("0_VZ1.1")
                {
                    VariantenNrInReport = 1000,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.ZweiZeilen
                };

                // StellenzulageWert carries the married family allowance with an " EUR" suffix,
                // for example 154.8 gives "155 EUR". It is empty when there is no pay data or no
                // allowance.
                if (_besoldungsdaten != null)
                {
                    if (_besoldungsdaten.FamilienzuschlagVerheiratet.HasValue)
                        InfoEintrag.VariablenListe.Add(new BT_DruckVarWert("StellenzulageWert", _besoldungsdaten.FamilienzuschlagVerheiratet.Value.ToString("N0") + " EUR"));
                    else
                        InfoEintrag.VariablenListe.Add(new BT_DruckVarWert("StellenzulageWert", ""));
                }
                else
                    InfoEintrag.VariablenListe.Add(new BT_DruckVarWert("StellenzulageWert", ""));

                // The block is attached to the current group with two-line spacing, so its place
                // in the report depends on when this method is called.
                m_variantenListe.Add(InfoEintrag);
            }
        }
    }
}
