/*
 * Builds the pages of a supplementary agreement for a company pension direct insurance and appends
 * them to m_variantenListe, after returning early when there is no BAV elementary product. There
 * are three blocks of the same report: page 1 for employer and insured person data, page 2 for the
 * financing checkboxes, and an addendum for place, date and signatures. Each block is created only
 * when IstDirektversicherung holds and the product is a direct insurance under §40b. The logo call
 * before each block runs either way. Data that is missing is not dropped: it becomes an empty
 * value flagged FormularfeldBleiben with a set FeldBreite.
 */
using System.Collections.Generic;
using System.Linq;
using System;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM;

using SYRIVO.Net.Global;
namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        private void SeiteZusatzvereinbarung()
        {
            // Without an elementary product nothing is appended, not even the logos that the later
            // steps would add.
            if (BavElementarProdukt() == null) return;
            List<BT_DruckVarWert> daten_liste;
            BT_DruckInfo zusatz = null;
            
            // antr is null when TAA is not a BT_Antrag; the addendum then prints an empty OrtDatum
            // field.
            BT_Antrag antr = this.TAA as BT_Antrag;
            // Takes only the first employer linked to the customer's partner ID; when there is
            // none, ag is null and all three company fields are emitted blank.
            BT_Partner ag = TAA.GetArbeitgeber(Kunde.PartnerID).FirstOrDefault();
            
            // Fusszeile
            BT_DruckInfoErweitert fussBaustein = new BT_DruckInfoErweitert("BAFuss") { VariantenNrInReport = 100, ZusatzInfo = BT_BausteinZusatzInfo.LogoAufInnenseiten, FussAusgabe = BT_BausteinFussAusgeben.ErsteVariante };
            // Logos are appended right before each block, so in m_variantenListe each block
            // follows its own logo entry.
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe,
                        Daten.Vermittler, false, false, false, false);
            // Seite 1 Zusatzvereinbarung
            if (IstDirektversicherung && BavProdukt().IstDirektversicherungNach40B())
            {
                // VariantenNrInReport 1, 2 and 3 select the three pages of the same elmevex
                // report; the footer built above is shared by all three blocks.
                zusatz = new BT_DruckInfo("BA441-1") { VariantenNrInReport = 1, ElmevexName = "BT_PW_BAVZusatzvereinbarung.elmevex" };
            }
            if (zusatz != null)
            {
                // Page 1 and page 2 set a one-line spacing; the addendum leaves Abstand at its
                // default.
                zusatz.Abstand = BT_BausteinAbstand.EineZeile;
                zusatz.FussBaustein = fussBaustein;
                daten_liste = new List<BT_DruckVarWert>();
                if (ag != null)
                {
                    // Each address field follows the same pattern: a blank or whitespace-only
                    // value becomes an empty field flagged FormularfeldBleiben, and otherwise the
                    // text is passed through. Full-line fields use width 1070.
                    if (string.IsNullOrWhiteSpace(ag.GetNameLang()))
                    {
                        daten_liste.Add(new BT_DruckVarWert("Firmenname", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1070
                        });
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("Firmenname", ag.GetNameLang()));
                    }
                    if (string.IsNullOrWhiteSpace(ag.StrasseMitHausnummer()))
                    {
                        daten_liste.Add(new BT_DruckVarWert("Firmenstrasse", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1070
                        });
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("Firmenstrasse", ag.StrasseMitHausnummer()));
                    }
                    if (string.IsNullOrWhiteSpace(ag.LKZ_PLZMitOrt()))
                    {
                        daten_liste.Add(new BT_DruckVarWert("Firmenort", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1070
                        });
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("Firmenort", ag.LKZ_PLZMitOrt()));
                    }
                }
                else
                {// bleibt bitte frei
                    // When there is no employer, the same three field names are still added as
                    // blanks, so the form always receives Firmenname, Firmenstrasse and Firmenort.
                    daten_liste.Add(new BT_DruckVarWert("Firmenname", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1070
                    });
                    daten_liste.Add(new BT_DruckVarWert("Firmenstrasse", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1070
                    });
                    daten_liste.Add(new BT_DruckVarWert("Firmenort", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 1070
                    });
                }
                // _vp is used here without being declared in this method; when it is null, all six
                // insured person fields are added blank at 192 to 197.
                if (_vp != null)
                {
                    // The emptiness check uses NamensString(true), but the printed text is built
                    // from Name, Titel and Vorname separately.
                    if (string.IsNullOrWhiteSpace(_vp.NamensString(true)))
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPname", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1070
                        });
                    }
                    else
                    {
                        // Builds "Name, Titel Vorname". For example, Name "A", Titel "T", Vorname
                        // "V" gives "A, T V". Without a title it gives "A, V", and with only a
                        // name it gives "A" with no trailing comma.
                        string vName = _vp.Name;
                        if (!string.IsNullOrWhiteSpace(_vp.Vorname) || !string.IsNullOrWhiteSpace(_vp.Titel))
                        {
                            vName += ", ";
                        }
                        if (!string.IsNullOrWhiteSpace(_vp.Titel))
                        {
                            vName += _vp.Titel;
                            vName += " ";
                        }
                        vName += _vp.Vorname;
                        
                        daten_liste.Add(new BT_DruckVarWert("VPname", vName));
                    }
                    if (string.IsNullOrWhiteSpace(_vp.StrasseMitHausnummer()))
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPstrasse", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1070
                        });
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPstrasse", _vp.StrasseMitHausnummer()));
                    }
                    if (string.IsNullOrWhiteSpace(_vp.LKZ_PLZMitOrt()))
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPort", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 1070
                        });
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPort", _vp.LKZ_PLZMitOrt()));
                    }
                    if (_vp.Geburtsdatum_DateTime.HasValue)
                    {
                        // Dates are formatted as dd.MM.yyyy; when there is no birth date, a blank
                        // full-width field is added instead.
                        daten_liste.Add(new BT_DruckVarWert("VPGebdat", _vp.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                    }
                    // Berufstaetigkeit may be null, so it is checked before the entry date and the
                    // personnel number are read; short fields like these use width 470.
                    if (_vp.Berufstaetigkeit != null && _vp.Berufstaetigkeit.Betriebseintritt_DateTime.HasValue)
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPeintritt", _vp.Berufstaetigkeit.Betriebseintritt_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPeintritt", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 470
                        });
                    }
                    if (_vp.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(_vp.Berufstaetigkeit.Personalnummer))
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPpnr", _vp.Berufstaetigkeit.Personalnummer));
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("VPpnr", "")
                        {
                            FormularfeldBleiben = true,
                            FeldBreite = 470
                        });
                    }
                }
                else
                {
                    daten_liste.Add(new BT_DruckVarWert("VPname", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                    daten_liste.Add(new BT_DruckVarWert("VPstrasse", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                    daten_liste.Add(new BT_DruckVarWert("VPort", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                    daten_liste.Add(new BT_DruckVarWert("VPGebdat", "") { FormularfeldBleiben = true, FeldBreite = 1070 });
                    daten_liste.Add(new BT_DruckVarWert("VPeintritt", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                    daten_liste.Add(new BT_DruckVarWert("VPpnr", "") { FormularfeldBleiben = true, FeldBreite = 470 });
                }

                // The contract number, contract date, prior commitment and company are always
                // emitted as blank fields, whatever data is present.
                daten_liste.Add(new BT_DruckVarWert("VSNR", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 470
                });
                daten_liste.Add(new BT_DruckVarWert("LVDatum", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 470
                });
                daten_liste.Add(new BT_DruckVarWert("Altzusage", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 470
                });
                daten_liste.Add(new BT_DruckVarWert("Gesellschaft", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 470
                });
                // The employer-change and increase checkboxes are always added unchecked (value
                // 0).
                daten_liste.Add(new BT_DruckVarWert("KArbweitgeberwechsel", 0)
                {
                    Checkbox = true
                });
                daten_liste.Add(new BT_DruckVarWert("KErhoehungDV", 0)
                {
                    Checkbox = true
                });
                // Bolz takes precedence over a defined-benefit commitment. If the product has
                // neither, no KBolz or KLZ entry is added at all.
                if (BavProdukt().HatBolz())
                {
                    daten_liste.Add(new BT_DruckVarWert("KBolz", 1) { Checkbox = true });
                    daten_liste.Add(new BT_DruckVarWert("KLZ", 0) { Checkbox = true });
                }
                else if (BavProdukt().HatLeistungszusage())
                {
                    daten_liste.Add(new BT_DruckVarWert("KBolz", 0) { Checkbox = true });
                    daten_liste.Add(new BT_DruckVarWert("KLZ", 1) { Checkbox = true });
                }
                zusatz.VariablenListe = daten_liste;
                m_variantenListe.Add(zusatz);
            }
            // Resetting zusatz makes page 2 depend only on its own condition below.
            zusatz=null;
            // Seite 2
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe,
                        Daten.Vermittler, false, false, false, false);
            if (IstDirektversicherung && BavProdukt().IstDirektversicherungNach40B())
            {
                zusatz = new BT_DruckInfo("BA441-2") { VariantenNrInReport = 2, ElmevexName = "BT_PW_BAVZusatzvereinbarung.elmevex" };
            }
            if (zusatz != null)
            {
                zusatz.Abstand = BT_BausteinAbstand.EineZeile;
                zusatz.FussBaustein = fussBaustein;
                daten_liste = new List<BT_DruckVarWert>();

                // Only the §40b financing form ticks the employer-financed box; every other
                // financing form ticks the salary-conversion box instead.
                if (BavProdukt().BAV.Finanzierungsform == BT_ST_Finanzierungsform.DirektversicherungGemaessParagraph40b)
                {
                    daten_liste.Add(new BT_DruckVarWert("KAGfinanziert", 1) { Checkbox = true });
                    daten_liste.Add(new BT_DruckVarWert("KEntgelt", 0) { Checkbox = true });
                }
                else
                {
                    daten_liste.Add(new BT_DruckVarWert("KAGfinanziert", 0) { Checkbox = true });
                    daten_liste.Add(new BT_DruckVarWert("KEntgelt", 1) { Checkbox = true });
                }
                // IstAgAnteilUnwiderruflich returns a nullable result, and KSofern is added only
                // when it is true. When it is null or false the entry is left out, not added
                // unchecked. First() requires at least one Verkaufsprodukt.
                if (BT_WiderruflichInfo.IstAgAnteilUnwiderruflich(TAA.Verkaufsprodukt.First()) != null &&
                    BT_WiderruflichInfo.IstAgAnteilUnwiderruflich(TAA.Verkaufsprodukt.First()) == true)
                {
                    daten_liste.Add(new BT_DruckVarWert("KSofern", 1) { Checkbox = true });
                }
                zusatz.VariablenListe = daten_liste;
                m_variantenListe.Add(zusatz);
            }
            // Nachtrag
            AllgemeinDruckFormulare.AnhaengenLogos(BavProdukt(), ref m_variantenListe,
                        Daten.Vermittler, false, false, false, false);
            if (IstDirektversicherung && BavProdukt().IstDirektversicherungNach40B())
            {
                // The addendum has no Abstand assignment, unlike pages 1 and 2.
                zusatz = new BT_DruckInfo("BA44132") {VariantenNrInReport = 3, ElmevexName = "BT_PW_BAVZusatzvereinbarung.elmevex" };
            }
            if (zusatz != null)
            {
                zusatz.FussBaustein = fussBaustein;
                daten_liste = new List<BT_DruckVarWert>();
                if (antr != null)
                {
                    // Case handling for OrtDatum. With no date and no place, the field is blank. A
                    // blank place with a date gives the date alone. A place and a date give
                    // "place, date". A place without a date gives the place plus today's date.
                    if (antr.Antragsdatum_Datum != null  || antr.Antragsort!=null)
                    {
                        // A place that is empty or whitespace but not null passes the outer check
                        // and lands here; with no date the field is then left blank at width 770.
                        if (string.IsNullOrWhiteSpace(antr.Antragsort))
                        {
                            if (antr.Antragsdatum_Datum != null)
                            {
                                // The date is handed over as its own value here, whereas at 307 it
                                // is joined into a string using the value's default string form.
                                daten_liste.Add(new BT_DruckVarWert("OrtDatum", antr.Antragsdatum_Datum));
                            }
                            else
                            {
                                daten_liste.Add(new BT_DruckVarWert("OrtDatum", "")
                                {
                                    FormularfeldBleiben = true,
                                    FeldBreite = 770
                                });
                            }
                        }
                        else
                        {
                            if (antr.Antragsdatum_Datum != null)
                            {
                                daten_liste.Add(new BT_DruckVarWert("OrtDatum", antr.Antragsort + ", " + antr.Antragsdatum_Datum));
                            }
                            else
                            {
                                // Builds today's date with the time part at midnight, so only the
                                // calendar day is printed, as dd.MM.yyyy.
                                DateTime jetzt = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                                daten_liste.Add(new BT_DruckVarWert("OrtDatum", antr.Antragsort + ", " + jetzt.ToString("dd.MM.yyyy")));
                            }
                        }
                    }
                    else
                    {
                        daten_liste.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 770 });
                    }
                }
                else
                {
                    daten_liste.Add(new BT_DruckVarWert("OrtDatum", "") { FormularfeldBleiben = true, FeldBreite = 770 });
                }

                // Signature fields carry no value, only FeldQuickInfo labels that name the
                // employee and the employer.
                daten_liste.Add(new BT_DruckVarWert("BA441_Arbeitnehmer") { FeldQuickInfo = "Arbeitnehmer" });
                daten_liste.Add(new BT_DruckVarWert("BA441_Arbeitgeber") { FeldQuickInfo = "Arbeitgeber" });
                zusatz.VariablenListe = daten_liste;
                m_variantenListe.Add(zusatz);
            }
        }
    }
}
