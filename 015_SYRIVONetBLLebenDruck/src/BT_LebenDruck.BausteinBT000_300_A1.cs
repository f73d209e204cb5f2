/*
 * Builds one print group of variables describing a person (name, title, birth date and place,
 * nationality, marital status, sex, occupation, occupational status, health insurance and
 * relationship) and appends it to m_variantenListe. Each variable is either filled from the person
 * or, when the datum is missing, added as an empty placeholder with FormularfeldBleiben set, a
 * FeldName ending in "_VN" and usually a FeldBreite. When _person is null, every variable is added
 * as such a placeholder. The _aktion flag forces the marital status, occupation and occupational
 * status entries into placeholder form even when the person carries those values.
 */
namespace SYRIVO.Net.BL.LebenDruck
{
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Druck;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class BT_LebenDruck
    {
        /// <param name="_druckInfFuss">Optional: DruckInfos für Fußbaustein</param>
        public void AnhaengenBausteinBT000_300_A1(BT_Person _person, BT_DruckInfo _druckInfFuss, bool _aktion)
        {
            // The group key "0_A1.2" and VariantenNrInReport 110 are fixed for this block, so
            // every call produces a group with the same identity and differs only in its variables
            // and footer.
            BT_DruckInfoGruppen diInfoTarifDaten = new BT_DruckInfoGruppen("0_A1.2") { VariantenNrInReport = 110 };
            // Per the parameter doc, _druckInfFuss is optional and may be null; it is stored on
            // the group unchanged.
            diInfoTarifDaten.FussBaustein = _druckInfFuss;

            // The list is attached to the group before it is filled. VariablenListe holds the same
            // List reference, so every later Add becomes visible through the group without any
            // reassignment.
            List<BT_DruckVarWert> liDiVar = new List<BT_DruckVarWert>();
            diInfoTarifDaten.VariablenListe = liDiVar;

            //row1
            string af = "VN";
            // A null person skips all field lookups and jumps to the placeholder block at the end;
            // every branch below reads members of _person and relies on it being set.
            if (_person != null)
            {
                // IsNullOrWhiteSpace treats null, "" and whitespace-only names alike, so a name of
                // "   " produces the placeholder "BB_Name_VN" at width 480 rather than printing
                // blanks.
                if (string.IsNullOrWhiteSpace(_person.Name))
                {
                    liDiVar.Add(new BT_DruckVarWert("Nachname", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Name_" + af });
                }
                else
                {
                    // A non-blank value is passed through as it is, without trimming, so
                    // surrounding spaces reach the print output.
                    liDiVar.Add(new BT_DruckVarWert("Nachname", _person.Name));
                }

                if (string.IsNullOrWhiteSpace(_person.Vorname))
                {
                    liDiVar.Add(new BT_DruckVarWert("Vorname", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Vorname_" + af });
                }
                else
                {
                    liDiVar.Add(new BT_DruckVarWert("Vorname", _person.Vorname));
                }

                if (string.IsNullOrWhiteSpace(_person.Titel))
                {
                    liDiVar.Add(new BT_DruckVarWert("Titel", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Titel_" + af });
                }
                else
                {
                    liDiVar.Add(new BT_DruckVarWert("Titel", _person.Titel));
                }
                //row2
                liDiVar.Add(_person.Geburtsdatum_DateTime == null
                   ? new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_GebDat_" + af }
                   : new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));

                // Birth place and country are joined with " / " only when the place has text. For
                // example, "Köln" and "Deutschland" give "Köln / Deutschland", a null place with
                // "Deutschland" gives "Deutschland", and "Köln" with a null country gives "Köln /
                // ", because concatenating null adds nothing.
                string geborenIn = _person.Geburtsort;
                if (!string.IsNullOrWhiteSpace(geborenIn))
                    geborenIn += " / ";
                geborenIn = geborenIn + _person.Geburtsland;
                // When both parts are null or blank, the joined string is empty or whitespace, and
                // GebOrt gets a null-valued placeholder named "BB_GebOrt_VN".
                if (!string.IsNullOrWhiteSpace(geborenIn))
                    liDiVar.Add(new BT_DruckVarWert("GebOrt", geborenIn));
                else
                    liDiVar.Add(new BT_DruckVarWert("GebOrt", null)
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_GebOrt_" + af });
                //Nation
                if ( string.IsNullOrWhiteSpace(_person.Staatsangehoerigkeit.ToString()))
                    liDiVar.Add(new BT_DruckVarWert("Nation", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Nation_" + af });

                else if (Basis.BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit).Contains("sonstige"))
                {
                    // For a mapped text containing "sonstige" (a case-sensitive Contains), the
                    // free-text SonstigeStaatsangehoerigkeit is printed. Only null falls back to
                    // the placeholder, so an empty string is printed as an empty value without a
                    // form field.
                    if (_person.SonstigeStaatsangehoerigkeit != null)
                        liDiVar.Add(new BT_DruckVarWert("Nation", _person.SonstigeStaatsangehoerigkeit));
                     else
                        liDiVar.Add(new BT_DruckVarWert("Nation", "")
                        { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Nation_" + af });
                }
                else
                {
                    // The enum is mapped to text a second time here instead of reusing the result
                    // from the condition above.
                    liDiVar.Add(new BT_DruckVarWert("Nation", Basis.BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit)));
                }
                //row3
                liDiVar.Add(new BT_DruckVarWert("ErlernterBeruf", null)
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_ErlernterBeruf" + af });

                // Marital status becomes a placeholder in three cases: the value is null, its
                // mapped text (via BT_EnumToString.Familienstand with true) is empty or
                // whitespace, or _aktion is true. Only a set, mappable value with _aktion false is
                // printed.
                if (_person.Familienstand != null)
                {
                    if (string.IsNullOrWhiteSpace(Basis.BT_EnumToString.Familienstand(_person.Familienstand, true)) || _aktion)
                        liDiVar.Add(new BT_DruckVarWert("Famstand", "")
                        { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_" + af });
                    else
                        liDiVar.Add(new BT_DruckVarWert("Famstand", Basis.BT_EnumToString.Familienstand(_person.Familienstand, true)));
                }
                else
                    liDiVar.Add(new BT_DruckVarWert("Famstand", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_" + af });
                //Geschlecht
                if (_person.Geschlecht != null)
                {
                    // Sex is taken from Geschlecht when it is set. Männlich ticks KMann and clears
                    // KFrau, and Weiblich does the reverse. Any other value adds neither checkbox,
                    // so in that case KMann and KFrau are absent from the list.
                    switch (_person.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            liDiVar.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;

                        case BT_ST_Geschlecht.Weiblich_2:
                            liDiVar.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;

                        default:
                            break;
                    }
                }
                else if (_person.Anrede != null)
                {
                    // Anrede is consulted only when Geschlecht is null. Herr maps to KMann, and
                    // both Frau and Fraeulein map to KFrau. Other salutations again add no
                    // checkbox at all.
                    switch (_person.Anrede)
                    {
                        case BT_ST_Anredeschluessel.Herr_1:
                            liDiVar.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;

                        case BT_ST_Anredeschluessel.Frau_2:
                        case BT_ST_Anredeschluessel.Fraeulein_5:
                            liDiVar.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // With neither Geschlecht nor Anrede, both checkboxes are added unticked and
                    // share the single FeldName "BB_Geschlecht_VN", whereas the null-person block
                    // gives them separate names "BB_KMann_VN" and "BB_KFrau_VN".
                    liDiVar.Add(new BT_DruckVarWert("KMann", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Geschlecht_" + af
                    });
                    liDiVar.Add(new BT_DruckVarWert("KFrau", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_Geschlecht_" + af
                    });
                }
                //Berufdaten
                if (_person.Berufstaetigkeit != null && _aktion == false)
                {
                    // The occupation text is printed only when Berufstaetigkeit exists, _aktion is
                    // false and Beruf is non-blank; a blank Beruf becomes the 1330-wide
                    // placeholder "BB_Beruf_VN".
                    if (string.IsNullOrWhiteSpace(_person.Berufstaetigkeit.Beruf))
                    {
                        liDiVar.Add(new BT_DruckVarWert("Beruf", "")
                        { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_" + af });
                    }
                    else
                        liDiVar.Add(new BT_DruckVarWert("Beruf", _person.Berufstaetigkeit.Beruf));
                }
                else
                {
                    // This branch covers both a null Berufstaetigkeit and _aktion being true, so
                    // the occupation is left blank even when the person has one.
                    liDiVar.Add(new BT_DruckVarWert("Beruf", "")
                    { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_" + af });
                }
                //Berufsstatus
                if (_person.Berufstaetigkeit != null && _person.Berufstaetigkeit.StellungImBeruf != null && _aktion == false)
                {
                    // The six status checkboxes are always added as a full set, and exactly one is
                    // ticked in this filled branch. The checks run in a fixed order (not employed,
                    // public service, civil servant, self-employed, otherwise employed), so the
                    // first test that matches decides. For example, a person for whom both
                    // IstOeffentlicherDienst() and IstBeamter() return true gets KAngOed, not
                    // KBeamter.
                    if (_person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                    {
                        liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 1) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                    }
                    else if (_person.IstOeffentlicherDienst()) 
                    {
                        liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KAngOed", 1) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                    }
                    else if (_person.IstBeamter())
                    {
                        liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KBeamter", 1) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                    }
                    else if (_person.IstSelbststaendig())
                    {
                        // Among self-employed persons, only the StellungImBeruf value
                        // SelbststaendigGRVPflichtig_53 ticks KSelbstGRV; every other
                        // self-employed status ticks KSelbst.
                        if (_person.Berufstaetigkeit.StellungImBeruf == SYRIVO.Net.DM.Zendelio.Partner.BT_EnumStellungImBerufErweitert.SelbststaendigGRVPflichtig_53)
                        {
                            liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 1) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                        }
                        else
                        {
                            liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KSelbst", 1) { Checkbox = true });
                            liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true });
                        }
                    }
                    else
                    {
                        // Any status that matches none of the earlier tests ticks KNichtSelbst, so
                        // a set StellungImBeruf always yields one ticked box.
                        liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true });
                        liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 1) { Checkbox = true });
                    }
                }
                else
                {
                    // With no usable status, or with _aktion true, all six boxes stay unticked and
                    // each keeps its own FeldName, e.g. "BB_KBeamter_VN".
                    liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKeinBeruf_" + af });
                    liDiVar.Add(new BT_DruckVarWert("KAngOed", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KAngOed_" + af });
                    liDiVar.Add(new BT_DruckVarWert("KBeamter", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KBeamter_" + af });
                    liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KSelbstGRV_" + af });
                    liDiVar.Add(new BT_DruckVarWert("KSelbst", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KSelbst_" + af });
                    liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KNichtSelbst_" + af });
                }

                // Private insurance is tested before statutory, so if both predicates returned
                // true, only K_KVPrivat would be ticked.
                if(_person.IstPrivatKrankenVersichert())
                {
                    liDiVar.Add(new BT_DruckVarWert("K_KVPrivat", 1) { Checkbox = true });
                    liDiVar.Add(new BT_DruckVarWert("K_KVGesetzlich", 0) { Checkbox = true });
                }
                else if(_person.IstGesetzlichKrankenVersichert() == true)
                {
                    liDiVar.Add(new BT_DruckVarWert("K_KVPrivat", 0) { Checkbox = true });
                    liDiVar.Add(new BT_DruckVarWert("K_KVGesetzlich", 1) { Checkbox = true });
                }
                else
                {
                    // When neither insurance type applies, both boxes are unticked and share the
                    // FeldName "BB_KKV_VN", the same naming used in the null-person block.
                    liDiVar.Add(new BT_DruckVarWert("K_KVPrivat", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_KKV_" + af
                    });
                    liDiVar.Add(new BT_DruckVarWert("K_KVGesetzlich", 0)
                    {
                        Checkbox = true,
                        FormularfeldBleiben = true,
                        FeldName = "BB_KKV_" + af
                    });
                }
                // Partnerbeziehung is read through Count without a null check, so a non-null
                // person must carry a non-null collection here. Only the first relationship is
                // printed; any further entries are ignored.
                if (_person.Partnerbeziehung.Count > 0)
                {
                    // Because Count > 0 was checked, FirstOrDefault() returns the first element
                    // rather than a default here. For Sonstiges_10 the free-text
                    // SonstigePartnerbeziehung is printed; for every other Art the mapped enum
                    // text is used.
                    if(_person.Partnerbeziehung.FirstOrDefault().Art == BT_EnumPartnerbeziehungBasis.Sonstiges_10)
                    {
                        liDiVar.Add(new BT_DruckVarWert("verwandt", _person.Partnerbeziehung.FirstOrDefault().SonstigePartnerbeziehung));
                    }
                    else
                    {
                        liDiVar.Add(new BT_DruckVarWert("verwandt", Basis.BT_EnumToString.Partnerbeziehung(_person.Partnerbeziehung.FirstOrDefault().Art)));
                    }
                    
                }
                else
                {
                    // With no relationships, "verwandt" becomes a 1330-wide placeholder named
                    // "BB_VerawndschaftsgradVNzuVP_VN".
                    liDiVar.Add(new BT_DruckVarWert("verwandt", "")
                    { FormularfeldBleiben = true, FeldBreite = 1330, FeldName = "BB_VerawndschaftsgradVNzuVP_" + af });
                }

            }
            else
            {
                // Null-person block: it adds the same variable names as the filled path, each as
                // an empty or unticked placeholder with its own FeldName, so the group always
                // carries the same set of names. The order of the entries differs from the filled
                // path.
                liDiVar.Add(new BT_DruckVarWert("Nachname", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Name_" + af });
                liDiVar.Add(new BT_DruckVarWert("Vorname", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Vorname_" + af });
                liDiVar.Add(new BT_DruckVarWert("Titel", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Titel_" + af });
                //row2
                liDiVar.Add(new BT_DruckVarWert("GebDat", null)
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_GebDat_" + af });
                liDiVar.Add(new BT_DruckVarWert("GebOrt", null)
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_GebOrt_" + af });
                liDiVar.Add(new BT_DruckVarWert("Famstand", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Famstand_" + af });
                //Nation
                liDiVar.Add(new BT_DruckVarWert("Nation", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_Nation_" + af });
                //row3
                liDiVar.Add(new BT_DruckVarWert("Beruf", "")
                { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "BB_Beruf_" + af });
                liDiVar.Add(new BT_DruckVarWert("ErlernterBeruf", null)
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "BB_ErlernterBeruf" + af });
                liDiVar.Add(new BT_DruckVarWert("KKeinBeruf", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KKeinBeruf_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("KAngOed", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KAngOed_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("KBeamter", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KBeamter_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("KSelbstGRV", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KSelbstGRV_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("KSelbst", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KSelbst_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("KNichtSelbst", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KNichtSelbst_" + af
                });
                // Here KMann and KFrau get separate FeldNames, unlike the shared
                // "BB_Geschlecht_VN" used when a present person has neither sex nor salutation.
                liDiVar.Add(new BT_DruckVarWert("KMann", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KMann_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("KFrau", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KFrau_" + af
                });
                //row4
                liDiVar.Add(new BT_DruckVarWert("verwandt", "")
                { FormularfeldBleiben = true, FeldBreite = 1330, FeldName = "BB_VerawndschaftsgradVNzuVP_" + af });
                liDiVar.Add(new BT_DruckVarWert("K_KVPrivat", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KKV_" + af
                });
                liDiVar.Add(new BT_DruckVarWert("K_KVGesetzlich", 0)
                {
                    Checkbox = true,
                    FormularfeldBleiben = true,
                    FeldName = "BB_KKV_" + af
                });
            }

            // The group is appended only after every variable has been added, so m_variantenListe
            // receives a complete group; each call adds one more group and does not replace
            // earlier ones.
            m_variantenListe.Add(diInfoTarifDaten);
        }
    }
}
