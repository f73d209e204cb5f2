/*
 * Collects the data for a set of print pages and appends them, in a fixed order, to the shared
 * m_variantenListe. The pages cover the insured person, the contribution, an optional tax page, an
 * optional note block, the employer address and a withdrawal text. Each page is a BT_DruckInfo
 * with a template key, a VariantenNrInReport and named variables for the report to fill. Missing
 * data mostly becomes an empty string, so the variable is still present. The order of the Add
 * calls sets the order of the pages.
 */
namespace SYRIVO.Net.BL.BavDruck
{
    using SYRIVO.Net.BL.SteuerRechner;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Druck;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.Global;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// Diese Klasse stellt die Methoden für das Drucken von Seiten Beratungsprotokoll/Datenblatt zur Verfügung
    /// </summary>
    public partial class BT_BavDruck : SYRIVO.Net.BL.BavBasis.BT_BavBasis
    {
        /// <summary>
        /// Reads the insured person (_vp), the employer, the product and the analysis data. After
        /// AnhaengenLogos has run on the list, it appends three to five blocks of its own: basics
        /// (100), the optional tax page (101), an optional note (1000–1002), the employer address
        /// (102) and the withdrawal page (103).
        /// </summary>
        private void SeiteWertkontoGrundlagen()
        {
            // Takes only the first employer found for the customer's partner ID. If there is none,
            // the value is null and the address page later prints all five fields empty.
            SYRIVO.Net.DM.Bipro.Partner.BT_Partner arbeitgeber = this.TAA.GetArbeitgeber(this.Kunde.PartnerID).FirstOrDefault();
            // If several entries of this type exist, the last one wins. A null result simply
            // leaves both note flags false further down.
            SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeberWertkonto hilfsObjektArbeitgeberWertkonto = this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<SYRIVO.Net.DM.Zendelio.Tarifierung.BT_BeratungArbeitgeberWertkonto>().LastOrDefault();
            // Runs before any page is added, so whatever it puts into the list comes ahead of the
            // pages. The list is passed by ref, so the call may also reassign m_variantenListe
            // itself.
            SYRIVO.Net.BL.BasisDruck.AllgemeinDruckFormulare.AnhaengenLogos(this.BavProdukt(), ref this.m_variantenListe, this.Daten.Vermittler, false, false, false, false);
            // Only this block sets ElmevexName. The later blocks set just a template key and a
            // variant number.
            SYRIVO.Net.DM.Druck.BT_DruckInfo seiteGrundlagen = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_S4")
            {
                VariantenNrInReport = 100,
                Abstand = BT_BausteinAbstand.KeinAbstand,
                ElmevexName = ("BT_BavWertkonto.elmevex")
            };
            // With no insured person, the else branch still adds Vorname, Titel, Name and Gebdat
            // as empty strings so the template finds them. No gender checkbox is added in that
            // case.
            if (this._vp != null)
            {
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", this._vp.Vorname));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", this._vp.Titel));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Name", this._vp.Name));
                if (this._vp.Geschlecht.HasValue)
                {
                    if (this._vp.Geschlecht.HasValue)
                    {
                        // Only these two values tick a box. Any other gender value adds neither
                        // KMann nor KFrau to the list.
                        switch (this._vp.Geschlecht)
                        {
                            case BT_ST_Geschlecht.Maennlich_1:
                                seiteGrundlagen.VariablenListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                                break;
                            case BT_ST_Geschlecht.Weiblich_2:
                                seiteGrundlagen.VariablenListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                                break;
                        }
                    }
                }
                // A birth date of 7 March 1980 prints as "07.03.1980". Without a date, the
                // single-argument constructor is used instead of an empty string.
                seiteGrundlagen.VariablenListe.Add(this._vp.Geburtsdatum_DateTime.HasValue ? new BT_DruckVarWert("Gebdat", this._vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")) : new BT_DruckVarWert("Gebdat"));
            }
            else
            {
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Name", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Gebdat", ""));
            }
            if (this._vp != null)
            {
                decimal brutto;
                brutto = 0M;
                // Only the first income entry is read. A null Bruttomonatseinkommen counts as 0.
                if ((this._vp.Einkommen).Count > 0)
                {
                    brutto = this._vp.Einkommen.FirstOrDefault().Bruttomonatseinkommen ?? 0M;
                }
                // Zero or negative amounts print as empty. Otherwise N2 applies the current
                // culture, e.g. 3250.5 becomes "3.250,50 EUR" under German formatting.
                seiteGrundlagen.VariablenListe.Add((brutto > 0M) ? new BT_DruckVarWert("Brutto", brutto.ToString("N2") + " EUR") : new BT_DruckVarWert("Brutto", ""));
                // The salary trend needs at least one income entry with a non-null
                // Gehaltsentwicklung. It is formatted with one decimal, e.g. 2.5 becomes "2,5 %"
                // in German culture.
                if ((this._vp.Einkommen).Count > 0 && this._vp.Einkommen.FirstOrDefault().Gehaltsentwicklung != null)
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Entwicklung", (this._vp.Einkommen.FirstOrDefault().Gehaltsentwicklung.HasValue ? this._vp.Einkommen.FirstOrDefault().Gehaltsentwicklung.Value : 0M).ToString("N1") + " %"));
                }
                else
                {
                    seiteGrundlagen.VariablenListe.Add(new BT_DruckVarWert("Entwicklung", ""));
                }
            }
            else
            {
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Brutto", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Entwicklung", ""));
            }
            // Unlike the N2-formatted amounts, the contribution is joined to " EUR" through its
            // default string form.
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("UmwandlungsBtrg", this.BeitragBruttoGemaessZahlweise(this.BavProdukt(), 0) + " EUR"));
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Zahlweise", Basis.BT_EnumToString.Zahlweise(BavProdukt().GetZahlweise())));
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beginn", this.BavElementarProdukt().Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            // The contribution duration comes from the first Ansparbaustein of the account. A null
            // Dauer leaves BZDauer empty.
            SYRIVO.Net.DM.Bipro.Tarifierung.BT_Dauer dauerBZ = this.BavProdukt().BAV.Wertkonto.Ansparbaustein.First().Beitrag.Dauer;
            string strBeitragszahlungsdauer;
            strBeitragszahlungsdauer = (dauerBZ != null) ? this.DauerUndMonateAlsString(dauerBZ) : "";
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BZDauer", strBeitragszahlungsdauer));
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("DauerBisRB", this.DauerUndMonateAlsString(this.BavElementarProdukt().Dauer)));
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Anlageform", this.HVTarifBez(this.BavProdukt())));
            // Weekly hours are printed only when there is an insured person, at least one income
            // entry and a non-null Wochenstunden in the first entry. Otherwise Arbeitszeit stays
            // empty.
            if (this._vp != null && (this._vp.Einkommen).Count > 0 && this._vp.Einkommen.FirstOrDefault().Wochenstunden != null)
            {
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Arbeitszeit", (this._vp.Einkommen.FirstOrDefault().Wochenstunden.HasValue ? this._vp.Einkommen.FirstOrDefault().Wochenstunden.Value : 0M).ToString("N1") + " Stunden"));
            }
            else
            {
                seiteGrundlagen.VariablenListe.Add(new BT_DruckVarWert("Arbeitszeit", ""));
            }
            // The helper is built from TAA. If its Stundensatz is null, the hourly wage prints as
            // a formatted zero ("0,00 EUR" in German culture) instead of staying empty.
            SYRIVO.Net.BL.BavBasis.BT_NWKDruckHelper helferNWK = new SYRIVO.Net.BL.BavBasis.BT_NWKDruckHelper(this.TAA);
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Stundenlohn", (helferNWK.Stundensatz.HasValue ? helferNWK.Stundensatz.Value : 0M).ToString("N2") + " EUR"));
            // Uses the federal state of the insured person's workplace. Without an insured person
            // the field is empty.
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Bundesland", this._vp != null ? Basis.BT_EnumToString.Bundesland(this._vp.GetBundeslandArbeit()) : ""));
            string labelSozialVers;
            labelSozialVers = "";
            decimal? betragKVZA;
            betragKVZA = null;
            // Statutory insurance is checked first. Pflichtig true gives "(pflicht)", false gives
            // "(freiwillig)" and null gives the plain label. Private insurance is only considered
            // when the person is not statutorily insured. If neither applies, SozVers stays empty.
            if ((this._vp != null && this._vp.IstGesetzlichKrankenVersichert() == true))
            {
                if ((this._vp.GesetzlicheKrankenversicherung.Pflichtig == true))
                {
                    labelSozialVers = "gesetzliche Krankenversicherung (pflicht)";
                }
                else
                {
                    if ((this._vp.GesetzlicheKrankenversicherung.Pflichtig == false))
                    {
                        labelSozialVers = "gesetzliche Krankenversicherung (freiwillig)";
                    }
                    else
                    {
                        labelSozialVers = "gesetzliche Krankenversicherung";
                    }
                }
                // Only statutory insurance supplies a surcharge rate. Private or no insurance
                // leaves betragKVZA null, and ProzSozVers then prints empty.
                if ((this._vp.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag != null))
                {
                    betragKVZA = this._vp.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag;
                }
            }
            else
            {
                if ((this._vp != null && this._vp.IstPrivatKrankenVersichert()))
                {
                    labelSozialVers = "private Krankenversicherung";
                }
            }

            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("SozVers", labelSozialVers));
            // A surcharge of 1.3 prints as "1,30 %" under German formatting.
            seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzSozVers", (betragKVZA == null) ? "" : (betragKVZA.HasValue ? betragKVZA.Value : 0M).ToString("N2") + " %"));
            // The basics block goes in only after all its variables are set. It always precedes
            // the tax page.
            m_variantenListe.Add(seiteGrundlagen);
            // Steuerseite, falls Daten komplett
            if (this.SindBavAnalyseseitenErlaubt(this.BavProdukt(), true))
            {
                // The tax year comes from _vp, while class, children, church tax and federal state
                // come from vp1 of the elementary product below.
                SYRIVO.Net.DM.Bipro.Partner.BT_Einkommenssteuer steuer = _vp.Einkommenssteuer;
                // The analysis helper is built fresh from Daten. A null NettoIst skips the whole
                // tax page.
                SYRIVO.Net.DM.Bipro.Analyse.BT_Verlaufseintrag analyseNetto = new SYRIVO.Net.BL.BavBasis.BT_BavAnalyseHelper(this.Daten, null).NettoIst;
                if (null != analyseNetto)
                {
                    SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt elementar = this.BavElementarProdukt();
                    // All following tax fields except the year are read from this person, not from
                    // _vp.
                    SYRIVO.Net.DM.Bipro.Partner.BT_Person vp1 = this.VP1(elementar);
                    //Sozialabgaben
                    SYRIVO.Net.DM.Bipro.Analyse.BT_Sozialversicherung rv = analyseNetto.GetSozialVersicherung(SYRIVO.Net.DM.Bipro.Analyse.BT_ST_SozialversicherungArt.Rente);
                    SYRIVO.Net.DM.Bipro.Analyse.BT_Sozialversicherung av = analyseNetto.GetSozialVersicherung(SYRIVO.Net.DM.Bipro.Analyse.BT_ST_SozialversicherungArt.Arbeitslos); //ARBEITSLOSENVERSICHERUNG
                    SYRIVO.Net.DM.Bipro.Analyse.BT_Sozialversicherung kv = analyseNetto.GetSozialVersicherung(SYRIVO.Net.DM.Bipro.Analyse.BT_ST_SozialversicherungArt.Krankheit); //KRANKENVERSICHERUNG
                    SYRIVO.Net.DM.Bipro.Analyse.BT_Sozialversicherung pv = analyseNetto.GetSozialVersicherung(SYRIVO.Net.DM.Bipro.Analyse.BT_ST_SozialversicherungArt.Pflege);
                    // Template 0_S4a with variant number 101. It is only added after the basics
                    // page.
                    SYRIVO.Net.DM.Druck.BT_DruckInfo seiteSteuern = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_S4a")
                    {
                        VariantenNrInReport = 101,
                        Abstand = BT_BausteinAbstand.KeinAbstand
                    };
                    // The variables are collected in a separate list that replaces the block's
                    // VariablenListe as a whole at the assignment below.
                    List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> variablenListeSteuer = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();
                    variablenListeSteuer.Add(steuer.SteuerJahr != null ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Jahr", steuer.SteuerJahr.Value.ToString()) : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Jahr", ""));
                    variablenListeSteuer.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("StKlasse", vp1.GetSteuerklasse().ToString()));
                    variablenListeSteuer.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AnzKinder", vp1.GetAnzahlKinderfreibetag().ToString()));
                    // Kirchensteuer
                    variablenListeSteuer.Add(vp1.IstKiSt() == true ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KistJN", "Ja") : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KistJN", "Nein"));
                    // Each social-insurance rate prints only when its entry exists and has an
                    // employee rate. Care insurance uses three decimals, so 1.525 prints as "1,525
                    // %", where N2 would round it to "1,53 %".
                    variablenListeSteuer.Add((kv != null && kv.ANBeitragssatz.HasValue) ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzKV", kv.ANBeitragssatz.Value.ToString("N2") + " %") : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzKV", ""));
                    variablenListeSteuer.Add((pv != null && pv.ANBeitragssatz.HasValue) ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzPV", pv.ANBeitragssatz.Value.ToString("N3") + " %") : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzPV", ""));
                    variablenListeSteuer.Add((rv != null && rv.ANBeitragssatz.HasValue) ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzRV", rv.ANBeitragssatz.Value.ToString("N2") + " %") : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzRV", ""));
                    variablenListeSteuer.Add((av != null && av.ANBeitragssatz.HasValue) ? new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzAV", av.ANBeitragssatz.Value.ToString("N2") + " %") : new SYRIVO.Net.DM.Druck.BT_DruckVarWert("ProzAV", ""));
                    // The federal state is taken from vp1 here, whereas the basics page used _vp.
                    if (vp1.GetBundeslandArbeit().HasValue)
                    {
                        variablenListeSteuer.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Bundesland", Basis.BT_EnumToString.Bundesland(vp1.GetBundeslandArbeit())));
                    }
                    else
                    {
                        variablenListeSteuer.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Bundesland", ""));
                    }
                    seiteSteuern.VariablenListe = variablenListeSteuer;
                    this.m_variantenListe.Add(seiteSteuern);
                }
            }
            // Wegfall Klarstellungshinweis
            bool entgeltumw = false;
            // The two flags record which saving types appear in the auxiliary employer object.
            // Together they select at most one note block.
            bool bestbest = false;
            // Reusing the variable does not touch the basics block, which is already in the list.
            // Setting it to null ensures only a note chosen below gets appended.
            seiteGrundlagen = null;
            if (hilfsObjektArbeitgeberWertkonto != null && hilfsObjektArbeitgeberWertkonto.ArtDesAnsparens != null)
            {
                // Types other than these two are ignored. Repeated entries just set the same flag
                // again.
                foreach (SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ArtDesAnsparens art in hilfsObjektArbeitgeberWertkonto.ArtDesAnsparens)
                {
                    switch (art)
                    {
                        case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ArtDesAnsparens.oeffentlichen_Dienst:
                            entgeltumw = true;
                            break;
                        case SYRIVO.Net.DM.Zendelio.Tarifierung.BT_ST_ArtDesAnsparens.im_Anschluss_an_ein_bestehendes_Beschaeftigungsverhaeltnis:
                            bestbest = true;
                            break;
                    }
                }
            }

            // Both flags give 0_Z0.3 (1002), only the first gives 0_Z0.1 (1000) and only the
            // second gives 0_Z0.2 (1001). With neither flag set, seiteGrundlagen stays null and no
            // note is added.
            if (entgeltumw == true && bestbest == true)
            {
                seiteGrundlagen = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_Z0.3")
                {
                    VariantenNrInReport = 1002,
                    Abstand = BT_BausteinAbstand.Standard
                };
            }
            else if (entgeltumw == true)
            {
                seiteGrundlagen = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_Z0.1")
                {
                    VariantenNrInReport = 1000,
                    Abstand = BT_BausteinAbstand.Standard
                };
            }
            else if (bestbest == true)
            {
                seiteGrundlagen = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_Z0.2")
                {
                    VariantenNrInReport = 1001,
                    Abstand = BT_BausteinAbstand.Standard
                };
            }
            if (seiteGrundlagen != null)
            {
                this.m_variantenListe.Add(seiteGrundlagen);
            }

            // Firmenanschrift Arbeitgeber
            seiteGrundlagen = new SYRIVO.Net.DM.Druck.BT_DruckInfo("0_S5")
            {
                VariantenNrInReport = 102,
            };
            // Only the first address of the employer is read. Each field prints empty when the
            // address list is empty or the value is blank.
            if (arbeitgeber != null)
            {
                if (string.IsNullOrWhiteSpace(arbeitgeber.GetNameLang()))
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenname", ""));
                }
                else
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenname", arbeitgeber.GetNameLang()));
                }
                if (arbeitgeber.Anschrift.Count() == 0 || string.IsNullOrWhiteSpace(arbeitgeber.Anschrift.FirstOrDefault().Strasse))
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenstrasse", ""));
                }
                else
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenstrasse", arbeitgeber.Anschrift.FirstOrDefault().Strasse));
                }
                // This check uses IsNullOrEmpty, so a house number made only of spaces is printed
                // as is. The other address fields treat whitespace as empty.
                if (arbeitgeber.Anschrift.Count() == 0 || string.IsNullOrEmpty(arbeitgeber.Anschrift.FirstOrDefault().Hausnummer))
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenhausnummer", ""));
                }
                else
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenhausnummer", arbeitgeber.Anschrift.FirstOrDefault().Hausnummer));
                }
                if (arbeitgeber.Anschrift.Count() == 0 || string.IsNullOrWhiteSpace(arbeitgeber.Anschrift.FirstOrDefault().Postleitzahl))
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenplz", ""));
                }
                else
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenplz", arbeitgeber.Anschrift.FirstOrDefault().Postleitzahl));
                }
                if (arbeitgeber.Anschrift.Count() == 0 || string.IsNullOrWhiteSpace(arbeitgeber.Anschrift.FirstOrDefault().Ort))
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenort", ""));
                }
                else
                {
                    seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenort", arbeitgeber.Anschrift.FirstOrDefault().Ort));
                }
            }
            else
            {
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenname", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenstrasse", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenhausnummer", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenplz", ""));
                seiteGrundlagen.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Firmenort", ""));
            }
            // The address block is appended even without an employer, with all five fields empty.
            this.m_variantenListe.Add(seiteGrundlagen);
            // Seite Sabbatical
            SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert seiteSabbatical = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("0_S6")
            {
                VariantenNrInReport = 103,
                ZusatzInfo = BT_BausteinZusatzInfo.NWK_GesetzZP
            };
            // Sabbatical Wertkonto
            string tmpSabbatical;
            // The page's text goes into a single variable that is assembled from up to two of the
            // three texts below.
            tmpSabbatical = "";
            // Entnahme für Sabbatical
            SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme geplanteEntnahmeSabbatical = null;
            // Entnahme für Störfall
            SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme geplanteEntnahmeStoerfall = null;
            // Entnahme für vorzeitigen Ruhestand
            SYRIVO.Net.DM.Zendelio.Leben.BT_GeplanteEntnahme geplanteEntnahmeDerzeit = null;
            // For each withdrawal type only the first matching entry is used. If BAV or Wertkonto
            // is null, or there are no planned withdrawals, all three stay null.
            if (this.BavProdukt().BAV != null && this.BavProdukt().BAV.Wertkonto != null && this.BavProdukt().BAV.Wertkonto.GeplanteEntnahme.Count > 0)
            {
                geplanteEntnahmeSabbatical = this.BavProdukt().BAV.Wertkonto.GeplanteEntnahme.Where(p => p.ArtID == BT_ST_EntnahmeArt.ArbeitsfreieZeit).FirstOrDefault();
                geplanteEntnahmeDerzeit = this.BavProdukt().BAV.Wertkonto.GeplanteEntnahme.Where(p => p.ArtID == BT_ST_EntnahmeArt.VorzeitigerRuhestand).FirstOrDefault();
                geplanteEntnahmeStoerfall = this.BavProdukt().BAV.Wertkonto.GeplanteEntnahme.Where(p => p.ArtID == BT_ST_EntnahmeArt.Stoerfall).FirstOrDefault();
            }
            string sabbatical;
            string storfall;
            string ruhestand;
            sabbatical = "";
            storfall = "";
            ruhestand = "";
            // Missing start or end dates do not stop the text. They are replaced by inline
            // "<Fehler: …>" placeholders that appear in the printout.
            if (geplanteEntnahmeSabbatical != null)
            {
                sabbatical = "Arbeitsfreie Zeit (Sabbatical) für die Zeit von ";
                sabbatical += (geplanteEntnahmeSabbatical.Zeitraum != null && geplanteEntnahmeSabbatical.Zeitraum.Von_DateTime.HasValue) ? geplanteEntnahmeSabbatical.Zeitraum.Von_DateTime.Value.ToString("dd.MM.yyyy") : "<Fehler: Sabbatical Zeitraum von>";
                sabbatical += " bis ";
                sabbatical += (geplanteEntnahmeSabbatical.Zeitraum != null && geplanteEntnahmeSabbatical.Zeitraum.Bis_DateTime.HasValue) ? geplanteEntnahmeSabbatical.Zeitraum.Bis_DateTime.Value.ToString("dd.MM.yyyy") : "<Fehler: Sabbatical Zeitraum bis>";
                sabbatical += " bei einer monatlichen Entnahme von ";
                // The percentage is appended in decimal's default form, which keeps its stored
                // scale: 80M prints "80" and 80.50M prints "80,50" in German culture. A null
                // percentage prints as 0.
                sabbatical += (geplanteEntnahmeSabbatical.Prozent.HasValue ? geplanteEntnahmeSabbatical.Prozent.Value : 0M) + "";
                sabbatical += " % des vorherigen Bruttoeinkommens.";
            }
            if (geplanteEntnahmeStoerfall != null)
            {
                // The text starts from an empty string. A "\n" splits the general explanation from
                // the sentence with the assumed age.
                storfall += "Der Aufbau des Wertguthabens muss für eine spätere gesetzlich zugelassene Verwendung (z.B.";
                storfall += " vorzeitiger Ruhestand, Sabbatical, regelmäßige Auszahlung zur Gehaltserhöhung) erfolgen.";
                storfall += " Sollte diese Verwendung nicht möglich sein, liegt ein Störfall vor. Das Guthaben wird dann in einer Summe";
                storfall += " unter Abzug von Steuern und Sozialabgaben ausgezahlt.";
                storfall += "\n";
                storfall += "Exemplarisch wurde der Störfall mit ";
                // When there is no period or no insured person, or Lebensalter returns null, the
                // age prints as 0.
                storfall += (_vp?.Lebensalter(geplanteEntnahmeStoerfall.Zeitraum?.Von_DateTime) ?? 0) + "";
                storfall += " Jahren angenommen.";
            }
            if (geplanteEntnahmeDerzeit != null)
            {
                // As with the sabbatical text, a null Prozent prints as 0.
                ruhestand += "Vorzeitiger Ruhestand bei einer monatlichen Entnahme von ";
                ruhestand += (geplanteEntnahmeDerzeit.Prozent.HasValue ? geplanteEntnahmeDerzeit.Prozent.Value : 0M) + "";
                ruhestand += " % des vorherigen Bruttoeinkommens.";
            }
            // At most two texts are combined, and sabbatical with Störfall takes priority. With
            // all three present, the early-retirement text is dropped. Without a sabbatical, the
            // Störfall text alone is used even if an early-retirement withdrawal exists. With none
            // present, the empty ruhestand string makes the variable empty.
            if (geplanteEntnahmeSabbatical != null && geplanteEntnahmeStoerfall != null)
            {
                tmpSabbatical = sabbatical + "\n" + storfall;
            }
            else if (geplanteEntnahmeSabbatical != null && geplanteEntnahmeDerzeit != null)
            {
                tmpSabbatical = sabbatical + "\n" + ruhestand;
            }
            else if (geplanteEntnahmeSabbatical != null)
            {
                tmpSabbatical = sabbatical;
            }
            else if (geplanteEntnahmeStoerfall != null)
            {
                tmpSabbatical = storfall;
            }
            else
            {
                tmpSabbatical = ruhestand;
            }
            // The complete text, including its "\n" line breaks, goes into one variable that the
            // report renders.
            seiteSabbatical.VariablenListe.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_Z1_NWK", tmpSabbatical));
            // The withdrawal page is always the last block this method appends, even when its text
            // is empty.
            this.m_variantenListe.Add(seiteSabbatical);
        }
    }
}
