/*
 * Builds one print group holding a person's data as named values and appends it to
 * m_variantenListe. A single list of BT_DruckVarWert entries is attached to the group first and
 * then filled, so every later addition shows up in the group. Each field gets either the person's
 * value, or an empty value flagged FormularfeldBleiben with a FeldName and FeldBreite. With no
 * person at all, every field takes the flagged empty form. A relationship element follows, then,
 * only for headings without "Kind", the address block from AnhaengenBausteinBT000_300_A2. Finally
 * the last list entry is marked as closing the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : SYRIVO.Net.BL.LebenBasis.BT_LebenBasis
    {
        /// <summary>
        /// Adds the group for _person under the heading _ueberschrift, with _druckInfFuss as
        /// footer. When _aktion is true, occupation, occupation checkboxes and children are not
        /// filled from the person. Familienstand then goes through the plain conversion branch. The
        /// method returns nothing; its only output is what it appends to m_variantenListe.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A10_Neu(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person, SYRIVO.Net.DM.Druck.BT_DruckInfo _druckInfFuss, bool _aktion, string _ueberschrift, bool KTarif = false)
        {
            SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen druckInfoGrp;
            // The group receives this list by reference before anything is added, so all values
            // added below end up in the group.
            List<SYRIVO.Net.DM.Druck.BT_DruckVarWert> listVarWerte = new List<SYRIVO.Net.DM.Druck.BT_DruckVarWert>();

            SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert druckInfoVariante;
            SYRIVO.Net.DM.Bipro.Partner.BT_Person kindCheck;
            // Collects the "n. Kind: age, " fragments for all children; stays empty when no child
            // resolves to a person.
            string kindinfo = "";
            IEnumerable<SYRIVO.Net.DM.Bipro.Partner.BT_Person> kinder;
            // Set to today's date at midnight and used as the reference date for every child's
            // age.
            DateTime referenzDatum;

            // Gruppen-Obergruppe anlegen (= Das ist die erste Gruppe in der Gruppe (Tricky) und damit auch Ihre Überschrift e.g. "Ihre Daten")
            if (_ueberschrift.Contains("Kind"))
            {
                // The heading picks the variant with a case-sensitive substring test. For example,
                // "Angaben zum Kind" selects "0_A10.3" with report variant 502, while "Ihre Daten"
                // selects "0_A10.1" with 500.
                druckInfoGrp = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_A10.3");
                druckInfoGrp.VariantenNrInReport = 502;
            }
            else
            {
                druckInfoGrp = new SYRIVO.Net.DM.Druck.BT_DruckInfoGruppen("0_A10.1");
                druckInfoGrp.VariantenNrInReport = 500;
            }
            // These flags make this group the first entry of its group and attach the footer block
            // passed in by the caller.
            druckInfoGrp.ErsterBausteinInGruppe = true;
            druckInfoGrp.AnGruppeAnhaengen = true;
            druckInfoGrp.FussBaustein = _druckInfFuss;
            druckInfoGrp.VariablenListe = listVarWerte;

            // The heading value is added before the null check on _person, so it is present in
            // both branches.
            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("BT000_300_Z29", _ueberschrift));

            // Everything up to the matching else fills values from a non-null person; the else
            // branch writes only flagged empty fields.
            if (_person is object) {
                // Name

                // Clearen des Demodaten Namens -Nachname
                if (string.IsNullOrWhiteSpace(_person.Name))
                {
                    // A missing or whitespace-only name is not printed; the field is kept as a
                    // form field named BB_Name_VP2 with width 480. Vorname and Titel below follow
                    // the same pattern.
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Name_VP2" });
                }
                else
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", _person.Name));
                }

                // Clearen des Demodaten Namens - Vorname
                if (string.IsNullOrWhiteSpace(_person.Vorname))
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Vorname_VP2" });
                }
                else
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", _person.Vorname));
                }

                // Clearen des Demodaten Namens - Titel
                if (string.IsNullOrWhiteSpace(_person.Titel))
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Titel_VP2" });
                }
                else
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", _person.Titel));
                }

                // Geburtsdatum

                // Clearen der Demodaten - Geburtsdatum
                if (_person.Geburtsdatum_DateTime.HasValue)
                {
                    // The dots in the custom format are literal, so 5 March 1980 prints as
                    // "05.03.1980" whatever the culture.
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    // Unlike the text fields, the missing birth date is passed as null rather than
                    // an empty string.
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", null)
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Gebdat_VP2" });
                }

                // Familienstand

                if (_person.Familienstand.HasValue == true && _aktion == false)
                {
                    // Clearen der Demodaten - Famstand
                    if (string.IsNullOrWhiteSpace(SYRIVO.Net.BL.Basis.BT_EnumToString.Familienstand(_person.Familienstand, true)))
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Famstand", "")
                        { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_VP2" });
                    }
                    else
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Famstand", SYRIVO.Net.BL.Basis.BT_EnumToString.Familienstand(_person.Familienstand, true)));
                    }
                }
                else
                {
                    // Reached when Familienstand has no value or _aktion is true. The converted
                    // text is added as a plain value without form-field flags.
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Famstand", SYRIVO.Net.BL.Basis.BT_EnumToString.Familienstand(_person.Familienstand, true)));
                }

                // Geschlecht


                if (_person.Geschlecht.HasValue == true)
                {
                    // The HasValue test above makes the default fallback unreachable. An enum
                    // value other than the two cases adds no checkbox at all.
                    switch (_person.Geschlecht ?? default)
                    {
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Maennlich_1:
                            {
                                // Both checkboxes are always written as a pair, one ticked (1) and
                                // one cleared (0), so neither keeps a stale state.
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 1) { Checkbox = true});
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true});
                                break;
                            }
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Geschlecht.Weiblich_2:
                            {
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 1) { Checkbox = true});
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true});
                                break;
                            }
                    }
                }
                else if (_person.Anrede.HasValue)
                {
                    switch ((_person.Anrede ?? default))
                    {
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Herr_1:
                            {
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 1) { Checkbox = true});
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true});
                                break;
                            }
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Frau_2:
                        case SYRIVO.Net.DM.Bipro.Datentypen.BT_ST_Anredeschluessel.Firma_3:
                            {
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 1) { Checkbox = true});
                                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true});
                                break;
                            }
                    }
                }
                else
                {
                    // Without Geschlecht and Anrede, both checkboxes stay unticked and flagged.
                    // Here both carry the same FeldName BB_Geschlecht_VP2.
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true
                        , FormularfeldBleiben = true, FeldName = "BB_Geschlecht_VP2" });
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true
                        , FormularfeldBleiben = true, FeldName = "BB_Geschlecht_VP2" });
                }

                // Beruf
                if (_person.Berufstaetigkeit is object && _aktion == false)
                {
                    // Clearen der Demodaten - Beruf
                    if (string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", "")
                        { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_VP2" });

                    }
                    else
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf));

                    }
                }
                else
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", "")
                    { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_VP2" });
                }

                // Berufsstellung
                if (_person.Berufstaetigkeit is object && _person.Berufstaetigkeit.StellungImBeruf is object && _aktion == false)
                {
                    //keinberuf
                    if (_person.Berufstaetigkeit.StellungImBeruf == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 1) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true});
                    }
                    else if (_person.IstOeffentlicherDienst())    //angOed
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 1) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true});
                    }
                    else if (_person.IstBeamter() == true) // Beamter
                    {
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 1) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true});
                    }
                    else if (_person.IstSelbststaendig() == true) // Selbstständig
                    {
                        // Within the self-employed case, value 53 ticks KSelbstGRV and every other
                        // self-employed value ticks KSelbst.
                        if (_person.Berufstaetigkeit.StellungImBeruf == SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                        {
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 1) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true});
                        }
                        else
                        {
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 1) { Checkbox = true});
                            listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true});
                        }
                    }
                    else // nicht selbstständig
                    {
                        // Fallback for any remaining employment state: only KNichtSelbst is
                        // ticked.
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 0) { Checkbox = true});
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 1) { Checkbox = true});
                    }
                }

                // Children are looked up by the person's PartnerID. The sequence is enumerated
                // several times below by Count() and the loop.
                kinder = base.Daten.GetKinderZuPerson(_person.PartnerID);
                // Equivalent to today's date with time 00:00, so ages do not depend on the time of
                // day.
                referenzDatum = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                // Clearen der Demodaten - Kinder (Fall 1)
                if (kinder == null || kinder.Count() == 0 || _aktion == true)
                { // keine Kinder
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AnzKinder", "")
                    { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AnzKinder_VP2" });
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AlterKinder", "")
                    { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AlterKinder_VP2" });
                }
                else
                {
                    // Clearen der Demodaten - Kinder (Fall 2)
                    if (kinder.Count() > 0)
                    {
                        // danach sonstige Daten (Alter, Anzahl)
                        {
                            var withBlock = base.PartnerListe;
                            int count = 1;
                            foreach (SYRIVO.Net.DM.Bipro.Partner.BT_Person kind in kinder)
                            {
                                // Each child is looked up again in PartnerListe by PartnerID.
                                // Single() throws unless exactly one partner has that ID. The cast
                                // yields null when that partner is not a BT_Person.
                                kindCheck = withBlock.Where((SYRIVO.Net.DM.Bipro.Partner.BT_Partner person) => person.PartnerID.Equals(kind.PartnerID)).Single() as SYRIVO.Net.DM.Bipro.Partner.BT_Person;

                                if (kindCheck is object)
                                {
                                    // Builds fragments such as "1. Kind: 7, 2. Kind: 4, " when
                                    // Lebensalter gives 7 and 4.
                                    kindinfo += count.ToString();
                                    kindinfo += ". Kind: ";
                                    kindinfo += kindCheck.Lebensalter(referenzDatum);
                                    kindinfo += ", ";
                                }

                                // Incremented even for skipped entries, so numbering follows each
                                // child's position in the sequence, not the number printed.
                                count++;
                            }

                            // Guards the trim: on an empty string, Remove with Length - 2 would
                            // throw.
                            if (!string.IsNullOrWhiteSpace(kindinfo))
                            {
                                // Drops the trailing ", ", turning "1. Kind: 7, 2. Kind: 4, " into
                                // "1. Kind: 7, 2. Kind: 4".
                                kindinfo = kindinfo.Remove(kindinfo.Length - 2, 2);
                            }
                        }

                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AlterKinder", kindinfo));
                        // The count covers every entry of kinder, including any that were not
                        // resolved to a person above.
                        listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AnzKinder", kinder.Count().ToString()));
                    }
                }
                
            }
            else
            {
                // VP nicht angegeben
                // Name
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Nachname", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Name_VP2" });
                // In this branch every personal field is empty and flagged, with the same names
                // and widths as the blank cases above.
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Vorname", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Vorname_VP2" });
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Titel", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Titel_VP2" });

                // GebDat
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("GebDat", null)
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Gebdat_VP2" });

                // Famstand
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Famstand", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_VP2" });

                // Beruf
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Beruf", "")
                { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_VP2" });

                // Berufsstellungen
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KKeinBeruf_VP2" });
                // Here each checkbox gets its own FeldName, and all six occupation boxes are
                // written even though none is ticked.
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KAngOed", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KAngOed_VP2" });
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KBeamter", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KBeamter_VP2" });
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KSelbstGRV_VP2" });
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KSelbst", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KSelbst_VP2" });
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KNichtSelbst_VP2" });

                // Geschlecht
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KMann", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KMann_VP2" });
                // Both gender checkboxes are cleared and flagged under separate names BB_KMann_VP2
                // and BB_KFrau_VP2.
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("KFrau", 0) { Checkbox = true
                    , FormularfeldBleiben = true, FeldName = "BB_KFrau_VP2" });

                // Child fields are written in the same blank, flagged form as when a person has no
                // children.
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AnzKinder", "")
                { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AnzKinder_VP2" });
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("AlterKinder", "")
                { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_AlterKinder_VP2" });

            }

            // Verwandtschaftsgrad

            druckInfoVariante = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("TabVerwandt");
            // The relationship block is a separate element added to the group after all values are
            // collected.
            druckInfoVariante.ZusatzInfo = SYRIVO.Net.DM.Druck.BT_BausteinZusatzInfo.ErklaerungsElementFuss_3;

            // Only the person's first Partnerbeziehung is used. A null person or an empty
            // relationship list takes the blank branch.
            if (_person is object && _person.Partnerbeziehung.Count > 0)
            {
                // Clearen der Demodaten Verwandtschaftsgrad
                if (_person.Partnerbeziehung.FirstOrDefault().Art == SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPartnerbeziehungBasis.Sonstiges_10)
                {
                    // For the Sonstiges_10 type, the free-text SonstigePartnerbeziehung is printed
                    // instead of the converted enum name.
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Verwandt", _person.Partnerbeziehung.FirstOrDefault().SonstigePartnerbeziehung));

                }
                else
                {
                    listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Verwandt", SYRIVO.Net.BL.Basis.BT_EnumToString.Partnerbeziehung(_person.Partnerbeziehung.FirstOrDefault().Art)));
                }

                // The AddDeleteZeile arguments differ between the filled and the blank branch.
                // Keep each pair with its branch when changing either one.
                druckInfoVariante.AddDeleteZeile(1, 2);

            }
            else
            {
                // Without a relationship, Verwandt stays a flagged form field named
                // CA_Verwandt_VP2.
                listVarWerte.Add(new SYRIVO.Net.DM.Druck.BT_DruckVarWert("Verwandt", "")
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_Verwandt_VP2"
                });
                druckInfoVariante.AddDeleteZeile(0, 1);
            }

            // The group gets its relationship element and is then appended. From here on
            // m_variantenListe holds at least this group, so Last() below cannot fail for lack of
            // entries.
            druckInfoGrp.AddGruppeelemente(druckInfoVariante);
            m_variantenListe.Add(druckInfoGrp);

            // Anschrift anhängen

            if (!_ueberschrift.Contains("Kind"))
            {
                // The address block is appended only for non-child headings, right after this
                // group. _person may be null here and is passed on unchanged.
                AnhaengenBausteinBT000_300_A2(_person, _druckInfFuss, true, _aktion, 2);
            }
          
            // Marks whichever entry is now last: this group for a child heading, otherwise the
            // last entry appended by the address call. It must stay after that call.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;
        }
    }
}
