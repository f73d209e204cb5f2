/*
 * Builds the print blocks for three attachment pages from consultation data, intermediary contact
 * data, application data and the policyholder. Each block is a print-info object whose variable
 * list maps template field names to text, and sub-blocks can be attached to it. When a value is
 * missing, the field usually gets an empty value marked to stay a form field with a fixed width
 * (1680, 1330 or 530). A012 and A014 append their finished block to the shared m_variantenListe,
 * so the order in which callers invoke them sets the order of the blocks. A013 only returns its
 * block, so the caller has to place it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {

        /// <summary>
        /// Anhang - Sonstige Absprachen und Hinweise über den Kunden (von der Maklerin / vom Makler ausfüllen).
        /// </summary>
        /// <param name="_prod">Produkt für das der Anhang gedruckt werden soll</param>
        public void AnhaengenBausteinBT000_300_A012_Neu(BT_Produkt _prod, BT_Beratung _beratungsDaten, BT_DruckInfo _druckInfFuss)
        {
            // Declared here but only assigned once the intermediary section starts, and added to
            // the group after all intermediary variables are written.
            BT_DruckInfoErweitert druckInfoAntragsDaten;
            BT_DruckInfoGruppen druckInfoGruppen;


            // The group block for "0_A012", report variant 13, flagged as the last page; every
            // variable and sub-block below is collected in this one group.
            druckInfoGruppen = new BT_DruckInfoGruppen("0_A012") { VariantenNrInReport = 13, ZusatzInfo = BT_BausteinZusatzInfo.LetzteSeite };
            // The footer block handed in by the caller is attached to the group, so it travels
            // with this page.
            druckInfoGruppen.FussBaustein = _druckInfFuss;
            // Collects the consultation start and end times in the form "HH:mm / HH:mm"; it stays
            // empty when there is no consultation data.
            StringBuilder dauer = new StringBuilder();

            // Without consultation data none of the time steps run, so the "Dauer" field below
            // falls back to an empty form field.
            if (_beratungsDaten != null)
            {
                if (_beratungsDaten.GespraechBeginn_DateTime.HasValue)
                {
                    dauer.Append(_beratungsDaten.GespraechBeginn_DateTime.Value.ToString("HH:mm"));
                }

                // The separator depends only on whether a start time was written, not on whether
                // an end time exists: start 09:30 with no end gives "09:30 / ", while end 10:15
                // with no start gives just "10:15".
                if (!string.IsNullOrEmpty(dauer.ToString()))
                {
                    dauer.Append(" / ");
                }

                if (_beratungsDaten.GespraechEnde_DateTime.HasValue)
                {
                    dauer.Append(_beratungsDaten.GespraechEnde_DateTime.Value.ToString("HH:mm"));
                }

            }

            // An empty duration is printed as an open form field 1680 wide instead of an empty
            // text.
            if (string.IsNullOrWhiteSpace(dauer.ToString()))
            {
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Dauer", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
            }
            else
            {
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Dauer", dauer.ToString()));
            }

            // Sub-block "Tab10c" placed under the group; rows are removed from it only when
            // advisory notes exist.
            BT_DruckInfoErweitert druckInfoSonstige = new BT_DruckInfoErweitert("Tab10c") { ZusatzInfo = BT_BausteinZusatzInfo.BaustUnter };

            // With non-blank notes, the text goes into "HinwVerm" and AddDeleteZeile(2, 2) is
            // registered on "Tab10c"; otherwise "HinwVerm" stays an open form field and "Tab10c"
            // keeps all its rows.
            if (_beratungsDaten != null && !string.IsNullOrWhiteSpace(_beratungsDaten.Hinweise))
            {
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("HinwVerm", _beratungsDaten.Hinweise));
                druckInfoSonstige.AddDeleteZeile(2, 2);
            }
            else
            {
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("HinwVerm", "") { FormularfeldBleiben = true, FeldBreite = 1680 });

            }
            //für die 2. und 3. Unterschriftszeile "Sonstige Absprachen"
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("HinwVerm2", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
            // "HinwVerm2" and "HinwVerm3" are always empty form fields, whether or not notes were
            // printed into "HinwVerm".
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("HinwVerm3", "") { FormularfeldBleiben = true, FeldBreite = 1680 });

            // Attached only after the notes decision, so the row deletion set above is already on
            // the sub-block when it joins the group.
            druckInfoGruppen.AddGruppeelemente(druckInfoSonstige);



            // Only the first further participant in the consultation data matters for this page.
            BT_Partner unterschreibenderWeitererGespraechsTeilnehmer = null;
            if (_beratungsDaten != null && _beratungsDaten.WeitereGespraechsTeilnehmer != null && _beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 0)
            {
                // ElementAt(0) is safe here because the condition above has already confirmed that
                // the sequence has at least one entry.
                BT_GespraechsPartner partnerAsUnterschreiber = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(0);
                // The participant entry holds only a partner ID; the partner itself is looked up
                // through Daten.
                unterschreibenderWeitererGespraechsTeilnehmer = Daten.GetPartner(partnerAsUnterschreiber.PartnerID);
            }

            // With no further participant, or one whose full name string is empty, a
            // "Unterschrift_BB_WeitereG" sub-block marked DeleteObj is attached. When a named
            // participant exists, no such sub-block is added. The "Unterschrift_BB_WeitereG"
            // variable further down is added in both cases.
            if (unterschreibenderWeitererGespraechsTeilnehmer == null || string.IsNullOrEmpty(unterschreibenderWeitererGespraechsTeilnehmer.NamensString(true)))
            {
                BT_DruckInfoErweitert BausteinUnterschriftsWeitGesprTeilnehmer = new BT_DruckInfoErweitert("Unterschrift_BB_WeitereG") { ZusatzInfo = BT_BausteinZusatzInfo.BaustUnter, DeleteObj = true };
                druckInfoGruppen.AddGruppeelemente(BausteinUnterschriftsWeitGesprTeilnehmer);
            }

            // Sub-block "Tab" placed under the group; it is attached only after every intermediary
            // variable has been written.
            druckInfoAntragsDaten = new BT_DruckInfoErweitert("Tab") { ZusatzInfo = BT_BausteinZusatzInfo.BaustUnter };
            //Eintrag des Interessenten
            if (string.IsNullOrWhiteSpace(LiefereTextVariableBT000_300_Z0b_neu(_hvProd)))
            {
                // When the Z0b text is blank, only the Z0a text is printed. Both texts are taken
                // from _hvProd, not from the _prod parameter.
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0", LiefereTextVariableBT000_300_Z0a_neu(_hvProd)));
            }
            else
            {
                // Otherwise both texts are joined with " - ", for example "A" and "B" give "A -
                // B"; Z0b is computed twice, once for the test and once here.
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("BT000_300_Z0", (LiefereTextVariableBT000_300_Z0a_neu(_hvProd) + " - " + LiefereTextVariableBT000_300_Z0b_neu(_hvProd))));
            }

            //Eintrag des Ansprechpartners
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("ASAN", "Gesprächsteilnehmers"));

            //2. Name des Gesprächsteilnehmers
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_BB_VN") { FeldQuickInfo = "Gesprächsteilnehmer" });
            //3. Name des weiteren Gesprächsteilnehmers
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_BB_WeitereG") { FeldQuickInfo = "Weiterer Gesprächsteilnehmer" });

            //4. Name des Maklers
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Unterschrift_BB_Vermittler") { FeldQuickInfo = "Vermittler" });



            //Kontaktdaten des Vermittlers
            List<BT_Partner> partnerliste = Daten.GetVermittler();
            // The first entry returned by GetVermittler is treated as the main intermediary; an
            // empty list leaves it null and sends every contact field to the empty branch below.
            BT_Partner hauptvermittler = null;
            if (partnerliste.Count > 0)
            {
                hauptvermittler = partnerliste[0];
            }

            // Each contact variable is filled when its value is present and otherwise becomes an
            // empty form field 1330 wide. The else branch writes the same variable names, so the
            // template gets every name in both cases.
            if (hauptvermittler != null)
            {
                // E-mail, fax, postcode/town and street are checked with IsNullOrEmpty, so a
                // whitespace-only value is printed as it is; phones and names use
                // IsNullOrWhiteSpace.
                if (!string.IsNullOrEmpty(hauptvermittler.EMail()))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermMail", hauptvermittler.EMail()));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermMail", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }

                // The phone entries that Telefon1() and Telefon2() read. The phone type labels
                // below are read from this array by position: the second entry labels Telefon2
                // and the first labels Telefon1.
                BT_Kommunikationsverbindung[] komListNach = hauptvermittler.GetTelefonverbindungen().ToArray();

                // Telefon2 is handled before Telefon1. Its type label "GPM_tel2" comes from the
                // second array entry; the label variables carry no form-field flags, so a missing
                // phone gives a plain empty label.
                if (!string.IsNullOrWhiteSpace(hauptvermittler.Telefon2()))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermTel2", hauptvermittler.Telefon2()));
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(komListNach[1].ArtID)));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermTel2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                }

                // The "VermTel" number pairs with the type label from the first array entry,
                // written into "GPM_tel1".
                if (!string.IsNullOrWhiteSpace(hauptvermittler.Telefon1()))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermTel", hauptvermittler.Telefon1()));
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(komListNach[0].ArtID)));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermTel", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                }

                // Fax number, or an empty 1330-wide form field.
                if (!string.IsNullOrEmpty(hauptvermittler.Fax()))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermFax", hauptvermittler.Fax()));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermFax", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }

                // Postcode and town as one string from PLZMitOrt, or an empty form field.
                if (!string.IsNullOrEmpty(hauptvermittler.PLZMitOrt()))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermOrt", hauptvermittler.PLZMitOrt()));
                }
                else
                {

                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermOrt", "") { FormularfeldBleiben = true, FeldBreite = 1330 });


                }

                // Street with house number, or an empty form field.
                if (!string.IsNullOrEmpty(hauptvermittler.StrasseMitHausnummer()))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermStr", hauptvermittler.StrasseMitHausnummer()));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermStr", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }

                // Only Name decides this branch, and Namenszusatz3 is appended directly with no
                // separator, so any space between the two must already be part of the values.
                if (!string.IsNullOrWhiteSpace(hauptvermittler.Name))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName1", (hauptvermittler.Name + hauptvermittler.Namenszusatz3)));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName1", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
                // Namenszusatz1 goes into "VermName2" and Namenszusatz2 into "VermName3", each
                // checked on its own, so a blank second line does not suppress the third.
                if (!string.IsNullOrWhiteSpace(hauptvermittler.Namenszusatz1))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName2", (hauptvermittler.Namenszusatz1)));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
                if (!string.IsNullOrWhiteSpace(hauptvermittler.Namenszusatz2))
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName3", hauptvermittler.Namenszusatz2));
                }
                else
                {
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName3", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                }
            }
            else
            {
                // No intermediary found: every contact variable from the branch above is written
                // empty, with the phone-type labels as plain empty values and the rest as
                // 1330-wide form fields.
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermMail", "") { FormularfeldBleiben = true, FeldBreite = 1330 });

                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermTel2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermTel", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermFax", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermOrt", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermStr", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName1", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName2", "") { FormularfeldBleiben = true, FeldBreite = 1330 });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("VermName3", "") { FormularfeldBleiben = true, FeldBreite = 1330 });

            }

            // Attached last, so the group holds "Tab10c", then the optional
            // "Unterschrift_BB_WeitereG", then "Tab".
            druckInfoGruppen.AddGruppeelemente(druckInfoAntragsDaten);



            // Place and date of application are printed only when TAA is a BT_Antrag; any other
            // type, or null, gives two empty 530-wide form fields.
            BT_Antrag antrag = TAA as BT_Antrag;
            if (antrag != null)
            {
                if (!string.IsNullOrWhiteSpace(antrag.Antragsort))
                {
                    // The application place is printed as it is stored.
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", antrag.Antragsort));
                }
                else
                {
                    // A blank place keeps an open form field 530 wide.
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", "") { FeldBreite = 530, FormularfeldBleiben = true });
                }

                if (antrag.Antragsdatum_DateTime.HasValue)
                {
                    // The application date is printed in day.month.year form, for example
                    // 05.03.2021.
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    // Unlike the place field, the empty date field also gets the explicit field
                    // name "BBogen_Antrag_Datum".
                    druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", "") { FormularfeldBleiben = true, FeldBreite = 530, FeldName = "BBogen_Antrag_Datum" });
                }
            }
            else
            {
                // The branch without an application writes the same two fields in the same form as
                // the empty cases above.
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Antrag_Ort", "") { FeldBreite = 530, FormularfeldBleiben = true });
                druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Antrag_Datum", "") { FormularfeldBleiben = true, FeldBreite = 530, FeldName = "BBogen_Antrag_Datum" });
            }

            // The resulting value is always "Seiten - erhalten und".
            StringBuilder sBuilder = new StringBuilder("Seiten");
            sBuilder.Append(" - erhalten und");
            druckInfoGruppen.VariablenListe.Add(new BT_DruckVarWert("Seiten", sBuilder.ToString()));

            // The page counter is printed for this group, and TestDruck is set unconditionally.
            druckInfoGruppen.SeitenzaehlerAusgeben = true;

            druckInfoGruppen.TestDruck = true;


            // Appends the finished group to the shared variant list that collects blocks in call
            // order.
            m_variantenListe.Add(druckInfoGruppen);
        }

        /// <summary>
        /// Anhang - Informationsblatt zum Versicherungsvertrag
        /// </summary>
        /// <param name="_prod">Produkt für das der Anhang gedruckt werden soll</param>
        /// <param name="_agbogen">Kennzeichen ob Info aus der GUI kommt oder aus den Standardbausteinen</param>

        public BT_DruckInfo AnhaengenBausteinBT000_300_A013(BT_Produkt _prod, bool _agbogen = false)
        {
            // Block "0_A013", report variant 14, starting on a new page with the TireFuss footer.
            // It is returned and not added to m_variantenListe.
            BT_DruckInfoErweitert druckInfoErweitert = new BT_DruckInfoErweitert("0_A013") { VariantenNrInReport = 14, ZusatzInfo = BT_BausteinZusatzInfo.NeueSeite, FussAusgabe = BT_BausteinFussAusgeben.TireFuss };
            // Both "TNehmer" and "Gebdat" are filled only for a legal person or a natural person;
            // a policyholder of any other type gets neither variable.
            if (VersicherungsNehmer != null)
            {
                // A legal person has no birth date, so "Gebdat" is set empty.
                if (VersicherungsNehmer is BT_JuristischePerson)
                {
                    druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("TNehmer", (VersicherungsNehmer.NamensString(true))));
                    druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                }
                else if (VersicherungsNehmer is BT_Person)
                {

                    // Natural persons are read through VersicherungsNehmerAlsPerson; the birth
                    // date is printed as dd.MM.yyyy, or empty if it is unknown.
                    druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("TNehmer", (VersicherungsNehmerAlsPerson.NamensString(true))));
                    if (VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime.HasValue)
                    {
                        druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Gebdat", VersicherungsNehmerAlsPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                    }
                    else
                    {
                        druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
                    }
                }
            }
            else
            {
                // Without a policyholder, both fields are set to empty text, not to open form
                // fields.
                druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("TNehmer", ""));
                druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("Gebdat", ""));
            }
            // The "wer" label reads "Vertragspartner" for a capitalisation tariff and
            // "Versicherungsnehmer" for any other product.
            if (_prod.IstKapitalisierungsTarif())
                druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("wer", "Vertragspartner"));
            else
                druckInfoErweitert.VariablenListe.Add(new BT_DruckVarWert("wer", "Versicherungsnehmer"));
            return druckInfoErweitert;
        }

        /// <summary>
        /// Anhang - Zusaetzliche Unterschrift von weiteren Gesprächspartnern ausserhalb des EVU
        /// </summary>
        public void AnhaengenBausteinBT000_300_A014_Neu(BT_Beratung _beratungsDaten, BT_DruckInfo _druckInfFuss)
        {
            // Block "0_A014", report variant 300, with spacing OA, placed under the previous block
            // and carrying the caller's footer.
            BT_DruckInfoErweitert druckInfoWeitAnspr = new BT_DruckInfoErweitert("0_A014") { VariantenNrInReport = 300, Abstand = BT_BausteinAbstand.OA, ZusatzInfo = BT_BausteinZusatzInfo.BaustUnter };
            druckInfoWeitAnspr.FussBaustein = _druckInfFuss;
            BT_Partner partnerNaechsterWeitererGespraechtsteilnehmer = null;
            // Up to four further participants are handled. List index 0 to 3 maps to "WTNehmer1"
            // to "WTNehmer4" and rows 1 to 4, and the slots are processed from the fourth down to
            // the second.
            if (_beratungsDaten != null && _beratungsDaten.WeitereGespraechsTeilnehmer != null && _beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 0)
            {
                // The fourth slot is filled only when the list has more than three entries and the
                // fourth partner has a name; otherwise row 4 is deleted.
                if (_beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 3)
                {
                    BT_GespraechsPartner partnerNaechsterAlsUnterschreiber = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(3);
                    partnerNaechsterWeitererGespraechtsteilnehmer = Daten.GetPartner(partnerNaechsterAlsUnterschreiber.PartnerID);
                    if (string.IsNullOrEmpty(partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)))
                    {
                        //Zeile verstecken
                        druckInfoWeitAnspr.AddDeleteZeile(4, 1);
                    }
                    else
                    {
                        druckInfoWeitAnspr.VariablenListe.Add(new BT_DruckVarWert("WTNehmer4", partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)));
                    }
                }
                else
                {
                    //Zeile verstecken
                    druckInfoWeitAnspr.AddDeleteZeile(4, 1);
                }

                // Third slot, same rule: with exactly two participants, rows 4 and 3 are deleted,
                // and "WTNehmer2" and "WTNehmer1" are filled.
                if (_beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 2)
                {
                    BT_GespraechsPartner partnerNaechsterAlsUnterschreiber = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(2);
                    partnerNaechsterWeitererGespraechtsteilnehmer = Daten.GetPartner(partnerNaechsterAlsUnterschreiber.PartnerID);
                    if (string.IsNullOrEmpty(partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)))
                    {
                        //Zeile verstecken
                        druckInfoWeitAnspr.AddDeleteZeile(3, 1);
                    }
                    else
                    {
                        druckInfoWeitAnspr.VariablenListe.Add(new BT_DruckVarWert("WTNehmer3", partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)));
                    }
                }
                else
                {
                    //Zeile verstecken
                    druckInfoWeitAnspr.AddDeleteZeile(3, 1);
                }

                // The second slot gets row 2 deleted when there is no second participant or the
                // second participant's name is empty.
                if (_beratungsDaten.WeitereGespraechsTeilnehmer.Count() > 1)
                {
                    BT_GespraechsPartner partnerNaechsterAlsUnterschreiber = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(1);
                    partnerNaechsterWeitererGespraechtsteilnehmer = Daten.GetPartner(partnerNaechsterAlsUnterschreiber.PartnerID);
                    if (string.IsNullOrEmpty(partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)))
                    {
                        //Zeile verstecken
                        druckInfoWeitAnspr.AddDeleteZeile(2, 1);
                    }
                    else
                    {
                        druckInfoWeitAnspr.VariablenListe.Add(new BT_DruckVarWert("WTNehmer2", partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)));
                    }
                }
                else
                {
                    //Zeile verstecken
                    druckInfoWeitAnspr.AddDeleteZeile(2, 1);
                }

                // The first participant never causes a row deletion; an empty name leaves
                // "WTNehmer1" as an open form field 1680 wide.
                BT_GespraechsPartner partnerAsUnterschreiber = _beratungsDaten.WeitereGespraechsTeilnehmer.ElementAt(0);
                partnerNaechsterWeitererGespraechtsteilnehmer = Daten.GetPartner(partnerAsUnterschreiber.PartnerID);

                if (string.IsNullOrEmpty(partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)))
                {
                    druckInfoWeitAnspr.VariablenListe.Add(new BT_DruckVarWert("WTNehmer1", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                }
                else
                {
                    druckInfoWeitAnspr.VariablenListe.Add(new BT_DruckVarWert("WTNehmer1", partnerNaechsterWeitererGespraechtsteilnehmer.NamensString(true)));
                }
            }
            else
            {
                // Without any further participants, "WTNehmer1" stays an open form field and
                // AddDeleteZeile(2, 3) is registered in a single call.
                druckInfoWeitAnspr.VariablenListe.Add(new BT_DruckVarWert("WTNehmer1", "") { FormularfeldBleiben = true, FeldBreite = 1680 });
                druckInfoWeitAnspr.AddDeleteZeile(2, 3);
            }

            // Appended to the shared variant list after any blocks added by earlier calls.
            m_variantenListe.Add(druckInfoWeitAnspr);
        }

    }
}
