/*
 * Fills the print data for a two-page consultation protocol on the form file "FG_Finanz.elmevex".
 * It builds two print groups, "Protok_1" (variant 100) and "Protok_2" (variant 101), each with its
 * own list of named field values, and appends them to m_variantenListe in that order. Person data
 * comes from VersicherungsNehmer, insuredPerson and mitversicherterPerson, the child count from
 * Daten.GetKinderZuPerson, further participants from the last BT_Beratung in
 * Daten.ZusaetzlicheGeschaeftsvorgangDaten, the tariff from _hvProd, and place and date from TAA.
 * When a value is missing, its field is still added with an empty value, FormularfeldBleiben set
 * and a field width, so every listed field name appears in the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SV = SYRIVO.Net.DM.Bipro.Vertrag;
using SYRIVO.Net.BL.LebenDruck;
using BDE = SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Druck: Beratungsprotokoll Leben
        /// </summary>
        public void BeratungsprotokollFGFinanz()
        {
            // The first page group. BausteinAufNeuerSeite starts it on a new page, and
            // VariantenNrInReport 100 is its variant number; the second group below uses 101.
            BT_DruckInfoGruppen bausteingruppe = new BT_DruckInfoGruppen("Protok_1");
            bausteingruppe.VariantenNrInReport = 100;
            bausteingruppe.ZusatzInfo = BT_BausteinZusatzInfo.Customer;
            bausteingruppe.ElmevexName = "FG_Finanz.elmevex";
            bausteingruppe.BausteinAufNeuerSeite = true;
            List<BT_DruckVarWert> varliste = new List<BT_DruckVarWert>();

            // Builds the holder's display name as "Name, Vorname". The comma is added only when
            // Name is not blank, so Name "Muster" with Vorname "Anna" gives "Muster, Anna", while
            // an empty Name gives just "Anna".
            BT_Person versnehmer = null;
            string vlname = "";
            if (VersicherungsNehmer != null)
            {
                versnehmer = VersicherungsNehmer as BT_Person;
            }
            if (versnehmer != null)
            {
                vlname = versnehmer.Name;
                if (!string.IsNullOrWhiteSpace(vlname)) vlname += ", ";
                vlname += versnehmer.Vorname;
            }
            else if (VersicherungsNehmer != null)
            {
                // A holder that is not a BT_Person cannot supply Name and Vorname, so its
                // GetNameLang text is used instead.
                vlname = VersicherungsNehmer.GetNameLang();
            }

            #region VersicherungNehmer
            // A name made only of whitespace counts as missing, and the field is added blank with
            // width 1680.
            if (!string.IsNullOrWhiteSpace(vlname))
            {
                varliste.Add(new BT_DruckVarWert("VNName", vlname));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VNName", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1680
                });
            }
            #endregion


            // vlname is reused for the insured person. Without this reset, a null insuredPerson
            // would leave the holder's name in vlname and print it under "VP".
            vlname = "";
            #region VP
            // Same "Name, Vorname" joining as for the holder, but with no fallback for non-person
            // types.
            if (insuredPerson != null)
            {
                vlname = insuredPerson.Name;
                if (!string.IsNullOrWhiteSpace(vlname)) vlname += ", ";
                vlname += insuredPerson.Vorname;
            }
            if (!string.IsNullOrWhiteSpace(vlname))
            {
                varliste.Add(new BT_DruckVarWert("VP", vlname));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VP", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 780
                });
            }
            #endregion
            // Birth date is printed as day.month.year with two-digit day and month, for example
            // "05.03.1980"; a missing person or date gives a blank field.
            if (insuredPerson != null && insuredPerson.Geburtsdatum_DateTime.HasValue)
            {
                varliste.Add(new BT_DruckVarWert("VPGebdat", insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VPGebdat", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 780
                });
            }
            if (insuredPerson != null && insuredPerson.Familienstand.HasValue)
            {
                // Only a set Familienstand is converted to text through
                // BT_EnumToString.Familienstand with false as its second argument.
                varliste.Add(
                    new BT_DruckVarWert("VPFamstand", BT_EnumToString.Familienstand(insuredPerson.Familienstand, false)));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VPFamstand", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 780
                });
            }
            
            #region VP2
            // The co-insured person's fields are always added, filled or blank, so the form gets
            // "VP2" and "VPGebdat2" in every case.
            if (mitversicherterPerson != null)
            {
                vlname = "";
                vlname = mitversicherterPerson.Name;
                // Same joining rule as above: the comma appears only after a non-blank Name.
                if (!string.IsNullOrWhiteSpace(vlname)) vlname += ", ";
                vlname += mitversicherterPerson.Vorname;
                if (!string.IsNullOrWhiteSpace(vlname))
                {
                    varliste.Add(new BT_DruckVarWert("VP2", vlname));
                }
                else
                {
                    varliste.Add(new BT_DruckVarWert("VP2", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 480
                    });
                }
                if (mitversicherterPerson.Geburtsdatum_DateTime.HasValue)
                {
                    varliste.Add(new BT_DruckVarWert("VPGebdat2", mitversicherterPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    varliste.Add(new BT_DruckVarWert("VPGebdat2", "")
                    {
                        FormularfeldBleiben = true,
                        FeldBreite = 280
                    });
                }
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VP2", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 480
                });

                varliste.Add(new BT_DruckVarWert("VPGebdat2", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 280
                });
            }
            #endregion VP2
            #region Kinder
            // Children are looked up only through the insured person's PartnerID. Without an
            // insured person the list stays null and the count field is left blank.
            IEnumerable<BT_Person> kindzuperson = null;
            if (insuredPerson != null)
            {
                kindzuperson = Daten.GetKinderZuPerson(insuredPerson.PartnerID);
            }
            // A count of zero gives a blank field rather than "0"; otherwise the number of
            // children is printed, for example "2".
            if (kindzuperson != null && kindzuperson.Count() > 0)
            {
                varliste.Add(new BT_DruckVarWert("VPKinder", kindzuperson.Count().ToString()));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VPKinder", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 280
                });
            }
            #endregion Kinder
            // The children's ages are never filled here; the field is always added as a blank
            // placeholder.
            varliste.Add(new BT_DruckVarWert("AlterKinder", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 480
            });
            #region Beruf
            if (insuredPerson != null && insuredPerson.Berufstaetigkeit != null && !string.IsNullOrWhiteSpace(insuredPerson.Berufstaetigkeit.Beruf))
            {
                varliste.Add(new BT_DruckVarWert("VPBeruf", insuredPerson.Berufstaetigkeit.Beruf));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("VPBeruf", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 780
                });
            }
            #endregion Beruf
            #region Erstellung
            // "Erstellung" is likewise always a blank placeholder.
            varliste.Add(new BT_DruckVarWert("Erstellung", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 780
            });
            #endregion Erstellung
            // The six occupation checkboxes are added only when an occupational status is set. If
            // the person, Berufstaetigkeit or StellungImBeruf is null, none of the six fields is
            // added. Otherwise exactly one checkbox gets 1 and the other five get 0.
            if (insuredPerson != null && insuredPerson.Berufstaetigkeit != null && insuredPerson.Berufstaetigkeit.StellungImBeruf != null)
            {
                // The order of the tests decides which box is ticked when more than one applies.
                // Beamter wins over public service, and the GRV-liable self-employed test runs
                // before the general self-employed test, so a person matching both gets
                // "KBerufSelbstGRV", not "KBerufSelbststaendig".
                if (insuredPerson.IstBeamter())
                {
                    varliste.Add(new BT_DruckVarWert("KBerufSelbststaendig", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufBeamter", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufSelbstGRV", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufOed", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtSelbst", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtBeruf", 0) { Checkbox = true });
                }
                else if (insuredPerson.IstOeffentlicherDienst())
                {
                    varliste.Add(new BT_DruckVarWert("KBerufSelbststaendig", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufBeamter", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufSelbstGRV", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufOed", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtSelbst", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtBeruf", 0) { Checkbox = true });
                }
                else if (insuredPerson.IstSelbststaendigGrvPflichtig())
                {
                    varliste.Add(new BT_DruckVarWert("KBerufSelbststaendig", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufBeamter", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufSelbstGRV", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufOed", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtSelbst", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtBeruf", 0) { Checkbox = true });
                }
                else if (insuredPerson.IstSelbststaendig())
                {
                    varliste.Add(new BT_DruckVarWert("KBerufSelbststaendig", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufBeamter", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufSelbstGRV", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufOed", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtSelbst", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtBeruf", 0) { Checkbox = true });
                }
                else if (insuredPerson.Berufstaetigkeit.StellungImBeruf == BDE.BT_EnumStellungImBerufBasis.UnbeschaeftigerNicht_14)
                {
                    varliste.Add(new BT_DruckVarWert("KBerufSelbststaendig", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufBeamter", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufSelbstGRV", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufOed", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtSelbst", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtBeruf", 1) { Checkbox = true });
                }
                else
                {
                    varliste.Add(new BT_DruckVarWert("KBerufSelbststaendig", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufBeamter", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufSelbstGRV", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufOed", 0) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtSelbst", 1) { Checkbox = true });
                    varliste.Add(new BT_DruckVarWert("KBerufNichtBeruf", 0) { Checkbox = true });
                }
            }

            // If several BT_Beratung entries exist, only the last one in the sequence supplies the
            // further participants; with none, the field stays blank.
            BT_Beratung lbe = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_Beratung>().LastOrDefault();
            string weitereausser = "";
            if (lbe != null && lbe.WeitereGespraechsTeilnehmer != null && lbe.WeitereGespraechsTeilnehmer.Count() > 0)
            {
                foreach (BT_GespraechsPartner item in lbe.WeitereGespraechsTeilnehmer)
                {
                    BT_Partner teil = Daten.GetPartner(item.PartnerID);
                    // Participants whose name string, with title, is empty are skipped. Every
                    // other name is followed by ", ", so two names "Dr. A" and "B" give "Dr. A, B,
                    // " before trimming.
                    if (!string.IsNullOrEmpty(teil.NamensString(_mitTitel: true)))
                    {
                        weitereausser += teil.NamensString(_mitTitel: true);
                        weitereausser += ", ";
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(weitereausser))
            {
                varliste.Add(new BT_DruckVarWert("WeitereGT", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 1680
                });
            }
            else
            {
                // Removes the trailing ", " added after the last name, so "Dr. A, B, " becomes
                // "Dr. A, B". The length check keeps Remove from getting a negative start index.
                if (weitereausser.Length > 2)
                {
                    weitereausser = weitereausser.Remove(weitereausser.Length - 2, 2);
                }
                varliste.Add(new BT_DruckVarWert("WeitereGT", weitereausser));
            }
            varliste.Add(new BT_DruckVarWert("AntragDatum", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 580
            });
            // The tariff text is chosen in this order: the HVTarifBez result for _hvProd, then
            // _hvProd.Bezeichnung, then a blank field of width 580.
            if (!string.IsNullOrWhiteSpace(HVTarifBez(_hvProd)))
            {
                varliste.Add(new BT_DruckVarWert("AntragTarif", HVTarifBez(_hvProd)));
            }
            else if (!string.IsNullOrWhiteSpace(_hvProd.Bezeichnung))
            {
                varliste.Add(new BT_DruckVarWert("AntragTarif", _hvProd.Bezeichnung));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("AntragTarif", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 580
                });
            }
            // The consultation-reason fields are always added as blank placeholders, each 780
            // wide.
            varliste.Add(new BT_DruckVarWert("AnlassKonkreterBedarf", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 780
            });
            varliste.Add(new BT_DruckVarWert("AnlassSonstigerArt", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 780
            });
            varliste.Add(new BT_DruckVarWert("AnlassLebenssituation", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 780
            });
            varliste.Add(new BT_DruckVarWert("AnlassFolgetermin", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 780
            });
            varliste.Add(new BT_DruckVarWert("AnlassSpeziellesThema", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 780
            });

            // The recommendation and justification fields are also always blank placeholders, 1280
            // wide.
            varliste.Add(new BT_DruckVarWert("empfAbsicherung", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1280
            });
            varliste.Add(new BT_DruckVarWert("BegruendungempfAbsicherung", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1280
            });
            varliste.Add(new BT_DruckVarWert("BegruendungempfAbsicherung2", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1280
            });
            // Attaches the finished first list and appends the group. The order of the Add calls
            // fixes the order of the two groups in m_variantenListe.
            bausteingruppe.VariablenListe = varliste;
            m_variantenListe.Add(bausteingruppe);

            // The second page group reuses the same variable and form file, with variant number
            // 101 and a new page.
            bausteingruppe = new BT_DruckInfoGruppen("Protok_2");
            bausteingruppe.VariantenNrInReport = 101;
            bausteingruppe.ZusatzInfo = BT_BausteinZusatzInfo.Customer;
            bausteingruppe.ElmevexName = "FG_Finanz.elmevex";
            bausteingruppe.BausteinAufNeuerSeite = true;

            // A new list is required here. Adding to the old list would change the first group's
            // VariablenListe, which still refers to it.
            varliste = new List<BT_DruckVarWert>();
            varliste.Add(new BT_DruckVarWert("EntgegenAbsicherung", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1280
            });
            varliste.Add(new BT_DruckVarWert("EntgegenAbsicherung2", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1280
            });
            varliste.Add(new BT_DruckVarWert("Hinweise", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1280
            });
            // The duration fields "DauerVon" and "DauerBis" are never filled here and are always
            // added blank, 280 wide.
            varliste.Add(new BT_DruckVarWert("DauerVon", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 280
            });
            varliste.Add(new BT_DruckVarWert("DauerBis", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 280
            });

            // The five "A015_V" fields are always blank placeholders, with the widths given per
            // field.
            varliste.Add(new BT_DruckVarWert("A015_V1", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 720
            });
            varliste.Add(new BT_DruckVarWert("A015_V2", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 280
            });
            varliste.Add(new BT_DruckVarWert("A015_V3", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1680
            });
            varliste.Add(new BT_DruckVarWert("A015_V4", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1680
            });
            varliste.Add(new BT_DruckVarWert("A015_V5", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1680
            });
            varliste.Add(new BT_DruckVarWert("InfoNeuabschluss", "")
            {
                FormularfeldBleiben = true,
                FeldBreite = 1630
            });
            // OrtDatum joins the application place and date. A place alone prints as is, a date
            // alone as "dd.MM.yyyy", and both together as "place, dd.MM.yyyy", with the comma
            // added only when a place is present.
            vlname = "";
            // If TAA is not a BT_Antrag, the cast yields null and OrtDatum ends up as a blank
            // field of width 580.
            BT_Antrag antrag = TAA as BT_Antrag;
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                {
                    vlname = antrag.Antragsort;
                }
                if (antrag.Antragsdatum_DateTime.HasValue)
                {
                    if (!string.IsNullOrWhiteSpace(vlname)) vlname += ", ";
                    vlname += antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy");
                }
            }
            if (!string.IsNullOrWhiteSpace(vlname))
            {
                varliste.Add(new BT_DruckVarWert("OrtDatum", vlname));
            }
            else
            {
                varliste.Add(new BT_DruckVarWert("OrtDatum", "")
                {
                    FormularfeldBleiben = true,
                    FeldBreite = 580
                });
            }

            // Attaches the second list and appends the group after "Protok_1".
            bausteingruppe.VariablenListe = varliste;
            m_variantenListe.Add(bausteingruppe);
        }
    }
}
