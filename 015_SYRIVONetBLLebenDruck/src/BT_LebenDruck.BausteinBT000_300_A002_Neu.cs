/*
 * Builds the print description for one person block of a life-insurance form and appends it to the
 * class's m_variantenListe. AnhaengenBausteinBT000_300_A002_Neu picks a template group from the
 * tariff flag and decides whether the heading block is kept. It then fills one shared list of
 * named variables from the person's data. Each value that is missing, or that the _aktion flag
 * suppresses, is written as an empty entry that keeps a form field, named with a suffix for either
 * the policyholder or the insured person. Checkbox pairs and groups are written as 1 and 0 values.
 * The children line is built from the data layer and the class's PartnerListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// _person may be null, which yields a fully blank block. _druckInfFuss becomes the footer
        /// of the group. _aktion blanks marital status, occupation and children even when they are
        /// known. _kTarif switches to a different template group and variant number.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A002_Neu(BT_Person _person, BT_DruckInfo _druckInfFuss, string _ueberschrift, Boolean _aktion, Boolean _kTarif)
        { 
            BT_DruckInfoGruppen druckInf;
            // The tariff flag chooses both the group key and VariantenNrInReport; the two pairs
            // are fixed here and are not derived from anything else.
            if (_kTarif == true)
            {
               druckInf = new BT_DruckInfoGruppen("10_3A002W");
               druckInf.VariantenNrInReport = 8180;                
            }
            else
            {
                druckInf = new BT_DruckInfoGruppen("0_A002");
                druckInf.VariantenNrInReport = 3;
            }
            // The footer is attached before any variables are added, so it goes with the group
            // whatever branch is taken below.
            druckInf.FussBaustein = _druckInfFuss; 
            List<BT_DruckVarWert> varWertListe = new List<BT_DruckVarWert>();
            // The list is assigned to the group before it is filled; because List is a reference
            // type, every later Add is already visible through druckInf.VariablenListe.
            druckInf.VariablenListe = varWertListe;
            
            // A null, empty or whitespace-only heading removes the heading block from the output
            // instead of printing an empty title. Any other heading is passed to the BT000_300_Z1
            // variable.
            if (String.IsNullOrWhiteSpace(_ueberschrift))
            {
                // The "BlockUeb" element is flagged both as zuEntfernen and with DeleteObj, and it
                // is added as a group element rather than as a variable.
                BT_DruckInfoErweitert druckInfBlockUeb = new BT_DruckInfoErweitert("BlockUeb");
                druckInfBlockUeb.ZusatzInfo = BT_BausteinZusatzInfo.zuEntfernen;
                druckInfBlockUeb.DeleteObj = true;
                druckInf.AddGruppeelemente(druckInfBlockUeb);
            }
            else
            {
                varWertListe.Add(new BT_DruckVarWert("BT000_300_Z1", _ueberschrift));
            }

            // The suffix is appended to every placeholder field name below, such as BB_Name_VN or
            // BB_Name_1VP, so that the same form can tell the two person blocks apart.
            String fieldSuffix = "VN";

            // "VN" is kept only when the heading contains "Versicherungsnehmer" with this exact
            // casing. A null heading, or a heading such as "Versicherte Person", falls back to
            // "1VP".
            if (_ueberschrift == null || !_ueberschrift.Contains("Versicherungsnehmer"))
            {
                fieldSuffix = "1VP";
            }

            if (_person != null)
            {

                // Each text field follows the same pattern: a real value is written as is, and a
                // blank one becomes an empty entry 480 wide that keeps a form field named with the
                // suffix.
                if (String.IsNullOrWhiteSpace(_person.Name))
                {
                    varWertListe.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Name_" + fieldSuffix });
                }
                else
                {
                    varWertListe.Add(new BT_DruckVarWert("Nachname", _person.Name));
                }

                if (String.IsNullOrWhiteSpace(_person.Vorname))
                {
                    varWertListe.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Vorname_" + fieldSuffix });
                }
                else
                {
                    varWertListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname));

                }

                if (String.IsNullOrWhiteSpace(_person.Titel))
                {
                    varWertListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Titel_" + fieldSuffix });
                }
                else
                {
                    varWertListe.Add(new BT_DruckVarWert("Titel", _person.Titel));

                }

                // A missing birth date gives a null-valued placeholder. Otherwise the date is
                // formatted as day.month.year, so 3 March 1980 prints as "03.03.1980".
                varWertListe.Add(_person.Geburtsdatum_DateTime == null ? new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_GebDat_" + fieldSuffix } : new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));

                // Place and country are joined with " / ", and the separator is added only when a
                // place exists. "Berlin" with "Deutschland" gives "Berlin / Deutschland", and a
                // missing place with "Deutschland" gives "Deutschland". "Berlin" with no country
                // gives "Berlin / ".
                String gebOrt;
                gebOrt = _person.Geburtsort;
                if (!String.IsNullOrWhiteSpace(gebOrt))
                {
                    gebOrt = gebOrt + " / ";
                }
                gebOrt = gebOrt + _person.Geburtsland;

                // The placeholder is used only when both parts are blank, because string
                // concatenation treats a null part as empty.
                if (!String.IsNullOrWhiteSpace(gebOrt))
                {
                    varWertListe.Add(new BT_DruckVarWert("GebOrt", gebOrt));
                }
                else
                {
                    varWertListe.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_GebOrt_" + fieldSuffix });
                }

                // The nationality is tested through its ToString result, so only a blank text
                // representation triggers the placeholder here.
                if (String.IsNullOrWhiteSpace(_person.Staatsangehoerigkeit.ToString()))
                {
                    varWertListe.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Nation_" + fieldSuffix });
                }
                else
                {
                    // When the mapped text of the nationality contains "sonstige", the free-text
                    // SonstigeStaatsangehoerigkeit is printed instead. Any non-null value is used,
                    // including an empty string. Only a null value yields the placeholder.
                    if (BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit).Contains("sonstige") == true)
                    {
                        if (_person.SonstigeStaatsangehoerigkeit !=null)
                        {
                            varWertListe.Add(new BT_DruckVarWert("Nation", _person.SonstigeStaatsangehoerigkeit));
                        }
                        else
                        {
                            varWertListe.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Nation_" + fieldSuffix });
                        }
                    }
                    else
                    {
                        varWertListe.Add(new BT_DruckVarWert("Nation", BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit)));
                    }
                }

                // The learned profession is never filled from person data. It is always a null
                // placeholder so that it can be completed on the form.
                varWertListe.Add(new BT_DruckVarWert("ErlernterBeruf", null)
                                     {
                                         FeldBreite = 480,
                                         FormularfeldBleiben = true,
                                         FeldName = "" + "BB_ErlernterBeruf" + fieldSuffix
                                     });


                if (_person.Familienstand != null)
                {
                    // The non-short-circuit | evaluates both operands. A blank mapped text or a
                    // set _aktion flag gives the placeholder, and otherwise the mapped marital
                    // status is printed.
                    if (String.IsNullOrWhiteSpace(BT_EnumToString.Familienstand(_person.Familienstand, true)) | _aktion == true)
                    {
                        varWertListe.Add(new BT_DruckVarWert("Famstand", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Famstand_" + fieldSuffix });
                    }
                    else
                    {
                        varWertListe.Add(new BT_DruckVarWert("Famstand", BT_EnumToString.Familienstand(_person.Familienstand, true)));
                    }
                }
                else
                {
                    varWertListe.Add(new BT_DruckVarWert("Famstand", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Famstand_" + fieldSuffix });
                }

                // Geschlecht takes priority. Anrede is consulted only when Geschlecht is null.
                // Each matched case writes the pair KMann/KFrau with exactly one of them set to 1.
                if (_person.Geschlecht != null)
                {
                    // A Geschlecht value other than the two listed cases adds neither checkbox,
                    // because the switch has no default.
                    switch (_person.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            varWertListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true});
                            varWertListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            varWertListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            varWertListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                    }
                }
                else
                {
                    if (_person.Anrede != null)
                    {
                        // Herr maps to KMann, while Frau and Fraeulein both map to KFrau. Any
                        // other salutation adds no gender checkbox at all.
                        switch (_person.Anrede)
                        {
                            case BT_ST_Anredeschluessel.Herr_1:
                                varWertListe.Add(new BT_DruckVarWert("KMann", 1) {Checkbox = true});
                                varWertListe.Add(new BT_DruckVarWert("KFrau", 0) {Checkbox = true});
                                break;
                            case BT_ST_Anredeschluessel.Frau_2:
                            case BT_ST_Anredeschluessel.Fraeulein_5:
                                varWertListe.Add(new BT_DruckVarWert("KFrau", 1) {Checkbox = true});
                                varWertListe.Add(new BT_DruckVarWert("KMann", 0) {Checkbox = true});
                                break;
                        }
                    }
                    else
                    {
                        // With neither gender nor salutation known, both boxes are unchecked and
                        // share the single field name BB_Geschlecht_ plus the suffix.
                        varWertListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_Geschlecht" + "_" + fieldSuffix });
                        varWertListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_Geschlecht" + "_" + fieldSuffix });
                    }
                }


                // The occupation text is printed only when Berufstaetigkeit exists and _aktion is
                // off. A blank Beruf or a set _aktion gives the wider placeholder, 1330 instead of
                // 480.
                if (_person.Berufstaetigkeit != null && !(_aktion))
                {
                    if (String.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
                    {
                        varWertListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "" + "BB_Beruf_" + fieldSuffix });
                    }
                    else
                    {
                        varWertListe.Add(new BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf));
                    }
                }
                else
                {
                    varWertListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "" + "BB_Beruf_" + fieldSuffix });
                }

                // The six occupation checkboxes are written only when Berufstaetigkeit and
                // StellungImBeruf are both set and _aktion is off. In every other case no checkbox
                // entries are added here, unlike the null-person branch.
                if (_person.Berufstaetigkeit != null)
                {
                    if (_person.Berufstaetigkeit.StellungImBeruf != null)
                    {
                        if (!(_aktion))
                        {
                            // The tests run in a fixed order, and the first match wins: unemployed
                            // status, then public service, civil servant, self-employed with
                            // pension-insurance obligation, other self-employed, and finally
                            // employed. Exactly one of the six boxes gets 1. A person who counts
                            // as both public service and civil servant is therefore marked only as
                            // KAngOed.
                            if ((_person.Berufstaetigkeit.StellungImBeruf) == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                            {
                                varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 1){Checkbox = true});
                                varWertListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                                varWertListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                                varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                                varWertListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                                varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                            }
                            else
                            {
                                if (_person.IstOeffentlicherDienst())
                                {
                                    varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                                    varWertListe.Add(new BT_DruckVarWert("KAngOed", 1) { Checkbox = true });
                                    varWertListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                                    varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                                    varWertListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                                    varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                                }
                                else
                                {
                                    if (_person.IstBeamter())
                                    {
                                        varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                                        varWertListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                                        varWertListe.Add(new BT_DruckVarWert("KBeamter", 1) { Checkbox = true });
                                        varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                                        varWertListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                                        varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                                    }
                                    else
                                    {
                                        if (_person.IstSelbststaendig())
                                        {
                                            // Within the self-employed case, only the
                                            // SelbststaendigGRVPflichtig_53 status selects
                                            // KSelbstGRV. Every other self-employed status selects
                                            // KSelbst.
                                            if ((_person.Berufstaetigkeit.StellungImBeruf) == BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                                            {
                                                varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 1) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                                            }
                                            else
                                            {
                                                varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KSelbst", 1) { Checkbox = true });
                                                varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                                            }
                                        }
                                        else
                                        {
                                            // Anything not caught by the earlier checks is shown
                                            // as not self-employed.
                                            varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                                            varWertListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                                            varWertListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                                            varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                                            varWertListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                                            varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 1) { Checkbox = true });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Private insurance is checked first, so a person for whom both checks are true is
                // shown as private. When neither is true, both boxes stay unchecked and share the
                // field name BB_KKV_ plus the suffix.
                if (_person.IstPrivatKrankenVersichert())
                {
                    varWertListe.Add(new BT_DruckVarWert("K_KVPrivat", 1) { Checkbox = true });
                    varWertListe.Add(new BT_DruckVarWert("K_KVGesetzlich", 0) { Checkbox = true });
                }
                else
                {
                    if (_person.IstGesetzlichKrankenVersichert() == true)
                    {
                        varWertListe.Add(new BT_DruckVarWert("K_KVPrivat", 0) { Checkbox = true });
                        varWertListe.Add(new BT_DruckVarWert("K_KVGesetzlich", 1) { Checkbox = true });
                    }
                    else
                    {
                        varWertListe.Add(new BT_DruckVarWert("K_KVPrivat", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKV_" + fieldSuffix });
                        varWertListe.Add(new BT_DruckVarWert("K_KVGesetzlich", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKV_" + fieldSuffix });
                    }
                }

                String kinderString = "";

                // The children come from the data layer by the person's PartnerID. The full person
                // objects are looked up afterwards in PartnerListe.
                IEnumerable<BT_Person> kinderListe = Daten.GetKinderZuPerson(_person.PartnerID);

                // Today's date at midnight is used as the reference day for every child's age, so
                // all ages are computed against the same day.
                DateTime akutellesdatum = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                // No children, or a set _aktion flag, gives an empty AnzKinder placeholder. The |
                // operator evaluates both sides even when the first is already true.
                if ((kinderListe == null || kinderListe.Count() == 0) | _aktion == true)
                {
                    varWertListe.Add(new BT_DruckVarWert("AnzKinder", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "" + "BB_AnzKinder_" + fieldSuffix });
                }
                else
                {
                    // i counts every child from the data layer, including those whose lookup gives
                    // no BT_Person. A skipped child therefore still uses up its number.
                    int i = 1;
                    foreach (var kind in kinderListe)
                    {
                        // Single throws when PartnerListe holds no match or more than one match
                        // for the PartnerID. The "as" cast yields null for a partner that is not a
                        // BT_Person, and such a child is skipped.
                        BT_Person _kind = PartnerListe.Where(person => person.PartnerID.Equals(kind.PartnerID)).Single() as BT_Person;
                        if (_kind != null)
                        {
                            kinderString = kinderString + i.ToString();
                            kinderString = kinderString + ". Kind: ";
                            kinderString = kinderString + _kind.Lebensalter(akutellesdatum);
                            kinderString = kinderString + ", ";
                        }

                        i = i + 1;
                    }

                    if (!String.IsNullOrWhiteSpace(kinderString))
                    {
                        // This removes the trailing ", " left by the last child. If Lebensalter
                        // returns 5 and 8, the text becomes "1. Kind: 5, 2. Kind: 8".
                        kinderString = kinderString.Remove(kinderString.Length - 2, 2);
                    }

                    // The count comes from the data-layer list, not from the children actually
                    // printed, so the example gives "2 / 1. Kind: 5, 2. Kind: 8".
                    varWertListe.Add(new BT_DruckVarWert("AnzKinder", kinderListe.Count().ToString() + " / " + kinderString));
                }
            }
            else
            {
                // With no person, every variable the filled branch can produce is written as a
                // placeholder with the same widths. Each checkbox here gets its own field name,
                // such as BB_KMann_ plus the suffix, instead of the shared gender name.
                varWertListe.Add(new BT_DruckVarWert("Nachname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Name_" + fieldSuffix  });
                varWertListe.Add(new BT_DruckVarWert("Vorname", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Vorname_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Titel_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_GebDat_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_GebOrt_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("Famstand", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Famstand_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("Nation", "") { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_Nation_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("Beruf", "") { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "" + "BB_Beruf_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("ErlernterBeruf", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "" + "BB_ErlernterBeruf" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKeinBeruf" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KAngOed" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KBeamter" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KSelbstGRV" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KSelbst" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KNichtSelbst" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KMann" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KFrau" + "_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("AnzKinder", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "" + "BB_AnzKinder_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("K_KVPrivat", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKV_" + fieldSuffix });
                varWertListe.Add(new BT_DruckVarWert("K_KVGesetzlich", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKV_" + fieldSuffix });
            }
            // The finished group is appended to the shared variant list, so it is printed in the
            // order in which the calls were made.
            m_variantenListe.Add(druckInf);
        }
    }
}
