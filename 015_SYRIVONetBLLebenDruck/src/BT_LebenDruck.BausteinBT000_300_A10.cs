/*
 * Appends print blocks for a life-insurance document to m_variantenListe, the list of report
 * variants that this class builds up, in the order the calls are made. The first method fills the
 * personal-data section for one person. Each field gets the person's value or, when data is
 * missing or the action flag is set, an empty entry kept as a fillable form field with a fixed
 * width and field name. It then attaches a relatives table, lets AnhaengenBausteinBT000_300_A2
 * append its blocks, and closes the group. The second method prints the offer date and tariff and,
 * for pension tariffs with a risk object, opens a group with a risk-class heading and a
 * product-specific follow-up block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Builds the personal-data block group for one person under the given heading. A null
        /// person yields only empty form fields, and a non-null person gets each field filled where
        /// data exists. With _aktion set, marital status, profession, professional status and
        /// children stay empty form fields regardless of data. The method adds three things to
        /// m_variantenListe in this order: the opening block with the variables and relatives
        /// table, whatever AnhaengenBausteinBT000_300_A2 appends, and the closing block 0_3_A10.F.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A10(BT_Person _person, BT_DruckInfo _druckInfFuss, bool _aktion, string _ueberschrift, bool KTarif)
        {
            BT_DruckInfoGruppen info;

            // The match is case-sensitive and may occur anywhere in the heading, so _ueberschrift
            // must not be null. A heading containing "Kind" selects 0_3_A10.3, and anything else
            // selects 0_3_A10.1. Both variants open a new group that later blocks attach to.
            if (_ueberschrift.Contains("Kind"))
            {
                info = new BT_DruckInfoGruppen("0_3_A10.3")
                {
                    VariantenNrInReport = 3052,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true
                };
            }
            else
            {
                info = new BT_DruckInfoGruppen("0_3_A10.1")
                {
                    VariantenNrInReport = 3050,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true
                };
            }
            info.FussBaustein = _druckInfFuss;
            List<BT_DruckVarWert> _varWertListe = new List<BT_DruckVarWert>();
            // The list is assigned before it is filled, and all later Add calls go through the
            // same reference, so the block receives every variable added below.
            info.VariablenListe = _varWertListe;
            // In either variant, the heading text itself is printed through the variable
            // BT000_300_Z29.
            _varWertListe.Add(new BT_DruckVarWert("BT000_300_Z29", _ueberschrift));

            if (_person != null)
            {
                // Each text field follows the same pattern. A null, empty or whitespace value
                // becomes an empty entry flagged FormularfeldBleiben, with width 480 and a named
                // form field, so the field stays fillable on the printout. Any other value is
                // printed as plain text.
                if (string.IsNullOrWhiteSpace(_person.Name))
                {
                    _varWertListe.Add(new BT_DruckVarWert("Nachname", "")
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Name_VP2"
                    });
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Nachname", _person.Name));
                }
                if (string.IsNullOrWhiteSpace(_person.Vorname))
                {
                    _varWertListe.Add(new BT_DruckVarWert("Vorname", "")
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Vorname_VP2"
                    });
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname));
                }
                if (string.IsNullOrWhiteSpace(_person.Titel))
                {
                    _varWertListe.Add(new BT_DruckVarWert("Titel", "")
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Titel_VP2"
                    });
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Titel", _person.Titel));
                }
                // A missing birth date passes null rather than an empty string as the value. A
                // present date is formatted dd.MM.yyyy, so 3 March 1980 prints as 03.03.1980.
                if (!_person.Geburtsdatum_DateTime.HasValue)
                {
                    _varWertListe.Add(new BT_DruckVarWert("GebDat", null)
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Gebdat_VP2"
                    });
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                // With _aktion set, the marital-status field is left as an empty form field, even
                // if data is present.
                if (_person.Familienstand.HasValue && !_aktion)
                {
                    // If the status converts to blank text through Familienstand(true), the form
                    // field is kept exactly as if no status existed.
                    if (string.IsNullOrWhiteSpace(_person.Familienstand.Familienstand(true)))
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Famstand", "")
                        {
                            FeldBreite = 480,
                            FormularfeldBleiben = true,
                            FeldName = "BB_Famstand_VP2"
                        });
                    }
                    else
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Famstand", _person.Familienstand.Familienstand(true)));

                    }
                }
                else
                {
                    // This branch runs when Familienstand has no value or _aktion is set.
                    _varWertListe.Add(new BT_DruckVarWert("Famstand", "")
                    {
                        FeldBreite = 480,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Famstand_VP2"
                    });
                }
                // Geschlecht takes precedence over Anrede. Male gives KMann=1 and KFrau=0, and
                // female gives the reverse. Any other Geschlecht value adds neither checkbox, and
                // in that case the Anrede fallback is not tried.
                if (_person.Geschlecht.HasValue)
                {
                    switch (_person.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            _varWertListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            _varWertListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            _varWertListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            _varWertListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                    }
                }
                else if (_person.Anrede.HasValue)
                {
                    if (_person.Anrede.HasValue)
                    {
                        if (_person.Anrede.HasValue)
                        {
                            // In the Anrede fallback, Herr maps to the male box, while Frau and
                            // Firma both map to the female box. Any other salutation value adds no
                            // gender checkbox at all.
                            switch (_person.Anrede)
                            {
                                case BT_ST_Anredeschluessel.Herr_1:
                                    _varWertListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                                    _varWertListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                                    break;
                                case BT_ST_Anredeschluessel.Frau_2:
                                case BT_ST_Anredeschluessel.Firma_3:
                                    _varWertListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                                    _varWertListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // When neither Geschlecht nor Anrede is known, both boxes are printed
                    // unchecked and kept as form fields that share the name BB_Geschlecht_VP2.
                    _varWertListe.Add(new BT_DruckVarWert("KMann", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Geschlecht_VP2"
                    });
                    _varWertListe.Add(new BT_DruckVarWert("KFrau", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Geschlecht_VP2"
                    });
                }
                // Profession uses a wider field (1330) than the personal fields. It is left empty
                // when Berufstaetigkeit is null, when the job text is blank, or when _aktion is
                // set.
                if (_person.Berufstaetigkeit != null && !_aktion)
                {
                    if (string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Beruf", "")
                        {
                            FeldBreite = 1330,
                            FormularfeldBleiben = true,
                            FeldName = "BB_Beruf_VP2"
                        });
                    }
                    else
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf));
                    }
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Beruf", "")
                    {
                        FeldBreite = 1330,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Beruf_VP2"
                    });
                }
                if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null && !_aktion)
                {
                    // The professional-status text comes from BerufsStandScoringfragen with false
                    // as its second argument. It is only requested when both Berufstaetigkeit and
                    // StellungImBeruf are present and _aktion is unset. A blank result falls back
                    // to the empty form field.
                    string berufsStand = BerufsStandScoringfragen(_person, false);
                    if (string.IsNullOrWhiteSpace(berufsStand))
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Berufsstand", "")
                        {
                            FeldBreite = 1330,
                            FormularfeldBleiben = true,
                            FeldName = "BB_Berufsstand_VP2"
                        });
                    }
                    else
                    {
                        _varWertListe.Add(new BT_DruckVarWert("Berufsstand", berufsStand));
                    }
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Berufsstand", "")
                    {
                        FeldBreite = 1330,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Berufsstand_VP2"
                    });
                }
                string _alterKind = "";

                // Children are looked up by the person's PartnerID. A null result, an empty result
                // or a set _aktion all lead to empty count and age fields.
                var kinder = Daten.GetKinderZuPerson(_person.PartnerID);
                // Today's date with the time part at midnight, used as the reference date for
                // every child's age.
                DateTime aktDatum = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                if (kinder == null || kinder.Count() == 0 || _aktion)
                {
                    _varWertListe.Add(new BT_DruckVarWert("AnzKinder", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 480,
                        FeldName = "BB_AnzKinder_VP2"
                    });
                    _varWertListe.Add(new BT_DruckVarWert("AlterKinder", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 480,
                        FeldName = "BB_AlterKinder_VP2"
                    });

                }
                else
                {
                    if (kinder.Count() > 0)
                    {
                        int counter = 1;
                        // Builds text such as "1. Kind: 5, 2. Kind: 8, " for two children whose
                        // Lebensalter values are 5 and 8. The counter advances for every child, so
                        // a child that does not resolve to a BT_Person leaves a gap in the
                        // numbering, for example "1. Kind: 5, 3. Kind: 2".
                        foreach (var _kind in kinder)
                        {
                            // Single needs exactly one entry in PartnerListe with the child's
                            // PartnerID and throws otherwise. The as cast gives null if that entry
                            // is not a BT_Person, and such a child is left out of the age text.
                            var _kind2 = PartnerListe.Where(person => person.PartnerID.Equals(_kind.PartnerID)).Single() as BT_Person;
                            if (_kind2 != null)
                            {
                                _alterKind = _alterKind + counter.ToString();
                                _alterKind = _alterKind + ". Kind: ";
                                _alterKind = _alterKind + _kind2.Lebensalter(aktDatum);
                                _alterKind = _alterKind + ", ";
                            }
                            counter++;
                        }
                        if (!string.IsNullOrWhiteSpace(_alterKind))
                        {
                            // Removes the final ", " left by the last appended child. The blank
                            // check prevents calling Remove on an empty string when no child
                            // resolved.
                            _alterKind = _alterKind.Remove(_alterKind.Length - 2, 2);
                        }
                    }
                    _varWertListe.Add(new BT_DruckVarWert("AlterKinder", _alterKind));
                    // The count covers every child returned by the lookup, including any that were
                    // left out of the age text.
                    _varWertListe.Add(new BT_DruckVarWert("AnzKinder", kinder.Count().ToString()));
                }
            }
            else
            {

                // Without a person, every field is an empty, kept form field. This branch also
                // adds six professional-status checkboxes, all unchecked. It gives KMann and KFrau
                // their own field names instead of the shared BB_Geschlecht_VP2.
                _varWertListe.Add(new BT_DruckVarWert("Nachname", "")
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "BB_Name_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("Vorname", "")
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "BB_Vorname_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("Titel", "")
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "BB_Titel_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("GebDat", null)
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "BB_Gebdat_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("Famstand", "")
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "BB_Famstand_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("Beruf", "")
                {
                    FeldBreite = 1330,
                    FormularfeldBleiben = true,
                    FeldName = "BB_Beruf_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KKeinBeruf", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KKeinBeruf_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KAngOed", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KAngOed_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KBeamter", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KBeamter_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KSelbstGRV", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KSelbstGRV_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KSelbst", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KSelbst_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KNichtSelbst", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KNichtSelbst_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KMann", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KMann_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("KFrau", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KFrau_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("AnzKinder", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 480,
                    FeldName = "BB_AnzKinder_VP2"
                });
                _varWertListe.Add(new BT_DruckVarWert("AlterKinder", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 480,
                    FeldName = "BB_AlterKinder_VP2"
                });
            }

            //------------------------------------------------------------------
            //Tabelle mit Verwandten (unten auf zweiter Seite)
            BT_DruckInfoErweitert tab = new BT_DruckInfoErweitert("TabVerwandt") { ZusatzInfo = BT_BausteinZusatzInfo.Tabelle200_3 };
            // The relatives table shows only the first partner relationship. For a non-null
            // person, Partnerbeziehung must itself be non-null, because Count is read directly.
            if (_person != null && _person.Partnerbeziehung.Count > 0)
            {
                // A relationship of type Sonstiges_10 prints its free-text
                // SonstigePartnerbeziehung. Every other type prints the text that
                // Partnerbeziehung() returns for the enum value.
                if (_person.Partnerbeziehung.FirstOrDefault().Art == BT_EnumPartnerbeziehungBasis.Sonstiges_10)
                {
                    _varWertListe.Add(new BT_DruckVarWert("Verwandt", _person.Partnerbeziehung.FirstOrDefault().SonstigePartnerbeziehung));
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Verwandt", _person.Partnerbeziehung.FirstOrDefault().Art.Partnerbeziehung()));
                }
                // When a relationship is printed, AddDeleteZeile receives 1 and 2. In the empty
                // case below it receives 0 and 1.
                tab.AddDeleteZeile(1, 2);
            }
            else
            {
                _varWertListe.Add(new BT_DruckVarWert("Verwandt", "")
                {
                    FeldBreite = 480,
                    FormularfeldBleiben = true,
                    FeldName = "CA_Verwandt_VP2"
                });
                //letzte Zeile der Tabelle entfernen
                tab.AddDeleteZeile(0, 1);
            }
            // The table becomes an element of the opening block, so it is not added to
            // m_variantenListe as a separate entry.
            info.AddGruppeelemente(tab);
            m_variantenListe.Add(info);

            // The A2 blocks are appended after the opening block and before the closing block, so
            // they fall inside this group. The arguments true and 2 are fixed here, while _aktion
            // is passed through.
            AnhaengenBausteinBT000_300_A2(_person, _druckInfFuss, true, _aktion, 2);

            //--------------------------------------------------------
            //          PERSONENANGABEN            Ende
            //--------------------------------------------------------

            //BT000_300_A10 Ende
            // Bausteingruppe beenden
            info = new BT_DruckInfoGruppen("0_3_A10.F")
            {
                VariantenNrInReport = 3051,
                LetzterBausteinInGruppe = true,
                AnGruppeAnhaengen = true
            };
            // The closing block carries no variables, only the footer. It ends the group that the
            // opening block started with ErsterBausteinInGruppe.
            info.FussBaustein = _druckInfFuss;
            m_variantenListe.Add(info);
        }

        /// <summary>
        /// Appends the offer block 0_3_A010 with the offer date and tariff text, optionally
        /// followed by a risk-class group. Four conditions must all hold for the group: _risiko is
        /// set, the product is a pension tariff, no BT_BestandsaktionDaten exists, and the risk
        /// finder was not declined. In that case three blocks are added: the offer block opening
        /// the group, the heading 0_3_Z48, and a product-specific Z49 block closing it. Otherwise
        /// only the offer block is added, as a standalone entry.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A010(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, BT_VersicherungsnehmerErweiterung _risiko, bool _aktion, bool _risikofinderNichtGewuenscht)
        {
            //BT000_300_A10   Angebot unverbindlich
            //die Ziffer A10 ist durch zwei Bausteine ersetzt worden.

            //BT000_300_A10.1 und BT000_300_A10.2
            //--------------------------------------------------------
            //          PERSONENANGABEN
            //--------------------------------------------------------
            BT_Antrag _antrag = TAA as BT_Antrag;

            // Today's date without a time part, used as the offer date whenever no application
            // date is available.
            DateTime heute = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            //Bestandsaktion
            var bestandsAktionFertig = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
            // Main insurance of the product, so _prod must not be null. It is only read in the
            // risk-class branch, where it selects the Z49 variant.
            BT_Elementarprodukt _vers = _prod.GetHauptVersicherung();

            BT_DruckInfoGruppen infoGruppe = new BT_DruckInfoGruppen("0_3_A010") { VariantenNrInReport = 2590 };

            infoGruppe.FussBaustein = _druckInfFuss;
            List<BT_DruckVarWert> _varWertListe = new List<BT_DruckVarWert>();
            // The offer date is the application's Antragsdatum when TAA is a BT_Antrag that has a
            // date. Otherwise it is today's date. Both are printed as dd.MM.yyyy.
            if (_antrag != null)
            {
                if (_antrag.Antragsdatum_DateTime.HasValue)
                {
                    _varWertListe.Add(new BT_DruckVarWert("AngDat", _antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("AngDat", heute.ToString("dd.MM.yyyy")));
                }
            }
            else
            {
                _varWertListe.Add(new BT_DruckVarWert("AngDat", heute.ToString("dd.MM.yyyy")));
            }
            // With _aktion set, the tariff text describes the first VorNebenVersicherung entry
            // instead of the current product.
            if (_aktion)
            {
                if (_antrag != null && _antrag.VorNebenVersicherung.Count > 0)
                {
                    BT_VorNebenVersicherung _vorNebenVersicherung = Antrag.VorNebenVersicherung[0];
                    if (_vorNebenVersicherung != null)
                    {
                        // A temporary BT_Antrag exists only to carry the prior policy's
                        // Verkaufsprodukt, so that GetLebenProdukte can derive its products. The
                        // first product that has a main insurance is formatted by TarifStringBB
                        // without a second product.
                        BT_Antrag x = new BT_Antrag();
                        x.Verkaufsprodukt = _vorNebenVersicherung.Verkaufsprodukt;
                        BT_Produkt _prod2 = x.GetLebenProdukte().Where(prod => prod.GetHauptVersicherung() != null).FirstOrDefault();
                        _varWertListe.Add(new BT_DruckVarWert("Tarif", TarifStringBB(_prod2, null)));
                    }
                    else
                    {
                        // With no usable prior policy, the tariff stays an empty form field of
                        // width 1310, which is wider than the 480 used for the personal fields.
                        _varWertListe.Add(new BT_DruckVarWert("Tarif", "") { FormularfeldBleiben = true, FeldBreite = 1310 });
                    }
                }
                else
                {
                    _varWertListe.Add(new BT_DruckVarWert("Tarif", "") { FormularfeldBleiben = true, FeldBreite = 1310 });
                }
            }
            else
            {
                // In the normal case, the tariff text is built from the class fields _hvProd and
                // _todProd, not from the _prod parameter.
                _varWertListe.Add(new BT_DruckVarWert("Tarif", TarifStringBB(_hvProd, _todProd)));
            }

            infoGruppe.VariablenListe = _varWertListe;
            // bestandsAktionFertig holds the last BT_BestandsaktionDaten entry, so the presence of
            // any such entry suppresses the risk-class group. The group also needs a risk object,
            // a pension tariff, and a risk finder that was not declined.
            if (_risiko != null && _prod.IstRententarif() && bestandsAktionFertig == null && !_risikofinderNichtGewuenscht)
            {
                // In this branch the offer block is added right away and opens the group. The
                // final Add at the end of the method then adds the closing Z49 block, so the offer
                // block is added only once.
                infoGruppe.AnGruppeAnhaengen = true;
                infoGruppe.ErsterBausteinInGruppe = true;
                m_variantenListe.Add(infoGruppe);

                //Überschrift Risikoklasse
                infoGruppe = new BT_DruckInfoGruppen("0_3_Z48") { VariantenNrInReport = 3500, FussBaustein = _druckInfFuss, AnGruppeAnhaengen = true, Abstand = BT_BausteinAbstand.an_Ueber_Schrift_5 };
                //erste Untergruppe mit Risikoklasse
                infoGruppe.VariablenListe.Add(new BT_DruckVarWert("Risikoklasse", BT_EnumToString.Risikoklasse(_risiko.RisikoklasseAusgewaehlt)));
                // The heading block prints the selected risk class, converted to text by
                // BT_EnumToString.Risikoklasse.
                m_variantenListe.Add(infoGruppe);

                //zweite Untergruppe mit Anlassfreier Gesundheitsid
                infoGruppe = null;
                // The Z49 variant is picked by the first matching test in this order. A product
                // that both has an invest bonus and is fund-linked therefore gets Z49.3, not
                // Z49.5. A product that matches none of the tests gets Z49.2.
                if (_vers.IstDaxRente())
                {
                    infoGruppe = new BT_DruckInfoGruppen("0_3_Z49.8") { VariantenNrInReport = 3517 };
                }
                else if (_vers.IstKonzeptTarif())
                {
                    infoGruppe = new BT_DruckInfoGruppen("0_3_Z49.6") { VariantenNrInReport = 351 };
                }
                else if (_vers.IstInvestGarant())
                {
                    infoGruppe = new BT_DruckInfoGruppen("0_3_Z49.7") { VariantenNrInReport = 351 };
                }
                else if (_vers.HatInvestBonus())
                {
                    infoGruppe = new BT_DruckInfoGruppen("0_3_Z49.3") { VariantenNrInReport = 3511 };
                }
                else if (_vers.IstFondsgebunden())
                {
                    infoGruppe = new BT_DruckInfoGruppen("0_3_Z49.5") { VariantenNrInReport = 3514 };
                }
                else
                {
                    infoGruppe = new BT_DruckInfoGruppen("0_3_Z49.2") { VariantenNrInReport = 3510 };
                }
                // Whichever variant was chosen, it attaches to the group, uses the heading spacing
                // and closes the group that the offer block opened.
                infoGruppe.FussBaustein = _druckInfFuss;
                infoGruppe.AnGruppeAnhaengen = true;
                infoGruppe.Abstand = BT_BausteinAbstand.an_Ueber_Schrift_5;
                infoGruppe.LetzterBausteinInGruppe = true;
            }
            // This adds the lone offer block when the risk condition was false. When the condition
            // was true, it adds the closing Z49 block instead.
            m_variantenListe.Add(infoGruppe);
        }
    }
}
