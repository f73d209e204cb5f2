/*
 * Fills a print form by appending six block groups to m_variantenListe in a fixed order (A001,
 * A1.1, A002, A003a, A003b, A003c), each carrying a list of named field values, and then requests
 * one supplement block per child assigned to the policyholder through LiefereBausteinBT001_800_C1.
 * Values come from the allowance data of _elProdHv, from a BT_ZulagenantragHelper built on TAA,
 * from the policyholder and partner persons, from the last stock-action record and from the
 * application. Where a source value is missing, the field is still added, empty, flagged
 * FormularfeldBleiben and given a FeldBreite. The locals diebausteinGruppen and vValuesBB01 are
 * reassigned for each group, so each list must be attached and each group added before the next
 * reassignment. A child count computed partway through drives the supplement count field, its
 * wording and the final block calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// BV Dauerzulagenantrag
        /// </summary>
        private void Dauerzulagenantrag()
        {
            // Bausteinvariante anlegen
            BT_DruckInfoErweitert dieErweitert = null;
            // The helper is created once from TAA and read for the tax office here and for the
            // income entries of group A003c further down; each of its properties is null-checked
            // before it is used.
            BT_ZulagenantragHelper zulHelper = new BT_ZulagenantragHelper(TAA);
            // First group: report variant 10, started on a new page and printed without header and
            // footer; its only variable is the attachment field.
            BT_DruckInfoGruppen diebausteinGruppen = new BT_DruckInfoGruppen("1_8_A001") { VariantenNrInReport = 10, BausteinAufNeuerSeite = true,
                ZusatzInfo = BT_BausteinZusatzInfo.Ohne_Header_ohne_Footer };
            // The name vValuesBB01 is reused for the variable list of every group built in this
            // method.
            List<BT_DruckVarWert> vValuesBB01 = new List<BT_DruckVarWert>();
            // Anlagen is never filled from data; it is always added as an empty open field 620
            // wide.
            vValuesBB01.Add(new BT_DruckVarWert("Anlagen", "") { FormularfeldBleiben = true, FeldBreite = 620 });
            diebausteinGruppen.VariablenListe = vValuesBB01;
            // Groups are appended in the order they are built, which does not follow
            // VariantenNrInReport: this group has 10, the next 500 and the one after that 20.
            m_variantenListe.Add(diebausteinGruppen);

            // Bausteinvariante anlegen
            diebausteinGruppen = new BT_DruckInfoGruppen("1_8_A1.1") { VariantenNrInReport = 500, Abstand = BT_BausteinAbstand.Absatz_ueber_Zeilenhoehe };
            // Each group gets a new list, because the previous list is already assigned to the
            // group just added.
            vValuesBB01 = new List<BT_DruckVarWert>();

            // The cast requires _elProdHv to be a BT_ZulagenRente, since `as` returns null for any
            // other type and reading ZulagenDaten would then throw a NullReferenceException. Only
            // the value Unmittelbar ticks Kreuz; null or any other eligibility value writes 0.
            if ((_elProdHv as BT_ZulagenRente).ZulagenDaten.Foerderungsberechtigung != null && (_elProdHv as BT_ZulagenRente).ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.Unmittelbar)
            {
                // Checkbox variables in this method carry 1 for ticked and 0 for unticked.
                vValuesBB01.Add(new BT_DruckVarWert("Kreuz", 1) { Checkbox = true });
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("Kreuz", 0) { Checkbox = true });
            }
            // Unlike its neighbours, group A1.1 has report variant 500, an Abstand setting and no
            // ZusatzInfo.
            diebausteinGruppen.VariablenListe = vValuesBB01;
            m_variantenListe.Add(diebausteinGruppen);


            // Bausteinvariante anlegen
            diebausteinGruppen = new BT_DruckInfoGruppen("1_8_A002") { VariantenNrInReport = 20, ZusatzInfo = BT_BausteinZusatzInfo.Ohne_Header_ohne_Footer };
            // Group A002 collects the tax office, the policyholder's personal data, the partner's
            // personal data and the insurer name in one list, in that order.
            vValuesBB01 = new List<BT_DruckVarWert>();

            //Zuständige Finanzamt
            if (zulHelper.ZustaendigesFinanzamt != null && !string.IsNullOrWhiteSpace(zulHelper.ZustaendigesFinanzamt))
            {
                // This branch is reached only for a tax office text with at least one
                // non-whitespace character.
                vValuesBB01.Add(new BT_DruckVarWert("FinAmt", zulHelper.ZustaendigesFinanzamt));
            }
            else
            {
                // Open fields in this group are 800 wide throughout.
                vValuesBB01.Add(new BT_DruckVarWert("FinAmt", "") { FormularfeldBleiben = true, FeldBreite = 800 });
            }

            // Vertragspartei (Wer den Vertrag abschließt) und Zugehörige Daten (Name, Steuer-Id, ect)
            BT_Person vpPerson = VersicherungsNehmerAlsPerson;
            // Both persons are read once here; the policyholder is used again for the
            // civil-servant checkbox in group A003b.
            BT_Person ehegattePersonLPartner = EhegatteBzwLebenspartner;

            // Without a policyholder person, the else branch writes a fixed set of blank fields
            // instead of the values below.
            if (vpPerson != null)
            {
                // StNr, IdentNr and SozNr follow the same rule: the person's value is printed when
                // it has visible characters, otherwise an empty open field 800 wide is added.
                if (string.IsNullOrWhiteSpace(vpPerson.Steuernummer))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("StNr", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("StNr", vpPerson.Steuernummer));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Steueridentifikationsnummer))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("IdentNr", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("IdentNr", vpPerson.Steueridentifikationsnummer));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Sozialversicherungsnummer))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("SozNr", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("SozNr", vpPerson.Sozialversicherungsnummer));
                }
                // Only the two known gender values set the checkboxes, and each sets both of them,
                // one to 1 and one to 0; a null or any other gender adds neither KMann nor KFrau
                // for the policyholder.
                if (vpPerson.Geschlecht != null && vpPerson.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                {
                    vValuesBB01.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                    vValuesBB01.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                }
                else if (vpPerson.Geschlecht != null && vpPerson.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                {
                    // The female branch adds KFrau before KMann, the reverse of the male branch;
                    // either way one box ends up at 1 and the other at 0.
                    vValuesBB01.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                    vValuesBB01.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                }

                // Name, first name, title, both name suffixes and birth name each print the
                // person's text, or an empty open field 800 wide when that text is null, empty or
                // whitespace.
                if (string.IsNullOrWhiteSpace(vpPerson.Name))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Name", vpPerson.Name));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Vorname))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VName", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VName", vpPerson.Vorname));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Titel))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Titel", vpPerson.Titel));
                }
                // The nationality text comes from Staatsangehoerigkeit(). An empty result leaves
                // the field open, a result containing "sonstige" (case-sensitive Contains)
                // switches to the free-text SonstigeStaatsangehoerigkeit, and any other result is
                // printed as it is.
                if (string.IsNullOrWhiteSpace(vpPerson.Staatsangehoerigkeit.Staatsangehoerigkeit()))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Staat", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else if (vpPerson.Staatsangehoerigkeit.Staatsangehoerigkeit().Contains("sonstige"))
                {
                    // Only null counts as missing here; an empty SonstigeStaatsangehoerigkeit is
                    // printed as an empty value without the open-field flag.
                    if (vpPerson.SonstigeStaatsangehoerigkeit != null)
                    {
                        vValuesBB01.Add(new BT_DruckVarWert("Staat", vpPerson.SonstigeStaatsangehoerigkeit));
                    }
                    else
                    {
                        vValuesBB01.Add(new BT_DruckVarWert("Staat", "") { FeldBreite = 800, FormularfeldBleiben = true });
                    }
                }
                else
                {
                    // Staatsangehoerigkeit() is evaluated again for the printed value, so it must
                    // return the same text as in the two tests above.
                    vValuesBB01.Add(new BT_DruckVarWert("Staat", vpPerson.Staatsangehoerigkeit.Staatsangehoerigkeit()));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Namenszusatz1))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Zusatz", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Zusatz", vpPerson.Namenszusatz1));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Namenszusatz2))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VorSatz", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VorSatz", vpPerson.Namenszusatz2));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Geburtsname))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebName", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebName", vpPerson.Geburtsname));
                }
                // A missing birth date adds a null value rather than an empty string; a set date
                // is printed day first, so 5 March 1980 becomes "05.03.1980".
                vValuesBB01.Add(vpPerson.Geburtsdatum_DateTime == null
                    ? new BT_DruckVarWert("GebDat", null) { FeldBreite = 800, FormularfeldBleiben = true }
                    : new BT_DruckVarWert("GebDat", vpPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                // Birthplace and birth country are joined into one field. Geburtsort "Köln" and a
                // country whose Land() returns "Deutschland" give "Köln, Deutschland"; with
                // Geburtsort null the concatenation yields just "Deutschland", because C# treats a
                // null string operand as empty.
                string strGeburtsort = vpPerson.Geburtsort;
                if (vpPerson.Geburtsland != null)
                {
                    // The separator is inserted only when there is a place text to separate from,
                    // so no leading ", " appears.
                    if (!string.IsNullOrWhiteSpace(strGeburtsort)) strGeburtsort += ", ";
                    strGeburtsort += vpPerson.Geburtsland.Land();
                }
                // With neither a place nor a country, the field is added with a null value, like
                // the missing birth date.
                if (string.IsNullOrWhiteSpace(strGeburtsort))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebOrt", strGeburtsort));
                }
                // StrasseMitHausnummer(), LKZ_PLZMitOrt() and Telefon() are each called twice,
                // once for the test and once for the printed value.
                if (string.IsNullOrWhiteSpace(vpPerson.StrasseMitHausnummer()))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Strasse", vpPerson.StrasseMitHausnummer()));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.LKZ_PLZMitOrt()))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("PLZ", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("PLZ", vpPerson.LKZ_PLZMitOrt()));
                }
                if (string.IsNullOrWhiteSpace(vpPerson.Telefon()))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("TelNr", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("TelNr", vpPerson.Telefon()));
                }
            }
            else
            {
                // This branch adds blank versions of the personal fields, with the checkboxes also
                // flagged as open fields. It adds no StNr, IdentNr or SozNr entries, so those
                // variables exist only when a policyholder person is present.
                vValuesBB01.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("VName", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Staat", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Zusatz", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("VorSatz", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("PLZ", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("TelNr", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("GebName", "") { FeldBreite = 800, FormularfeldBleiben = true });
            }


            // Ehe- bzw Lebenspartner und Zugehörige Daten (Name, Steuer-Id, ect)
            if (ehegattePersonLPartner != null)
            {
                // The partner block mirrors the policyholder's, with field names ending in "2"; it
                // has no tax number, street, postcode or telephone fields.
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Steueridentifikationsnummer))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("IdentNr2", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("IdentNr2", ehegattePersonLPartner.Steueridentifikationsnummer));
                }
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Sozialversicherungsnummer))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("SozNr2", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("SozNr2", ehegattePersonLPartner.Sozialversicherungsnummer));
                }
                // As for the policyholder, a null or unknown gender adds neither KMann2 nor
                // KFrau2.
                if (ehegattePersonLPartner.Geschlecht != null && ehegattePersonLPartner.Geschlecht == BT_ST_Geschlecht.Maennlich_1)
                {
                    vValuesBB01.Add(new BT_DruckVarWert("KMann2", 1) { Checkbox = true });
                    vValuesBB01.Add(new BT_DruckVarWert("KFrau2", 0) { Checkbox = true });
                }
                else if (ehegattePersonLPartner.Geschlecht != null && ehegattePersonLPartner.Geschlecht == BT_ST_Geschlecht.Weiblich_2)
                {
                    vValuesBB01.Add(new BT_DruckVarWert("KFrau2", 1) { Checkbox = true });
                    vValuesBB01.Add(new BT_DruckVarWert("KMann2", 0) { Checkbox = true });
                }
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Name))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Name2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Name2", ehegattePersonLPartner.Name));
                }
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Vorname))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VName2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VName2", ehegattePersonLPartner.Vorname));
                }

                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Titel))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Titel2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Titel2", ehegattePersonLPartner.Titel));
                }
                // Same nationality rule as for the policyholder: "sonstige" in the text selects
                // the free-text value, and a null free text leaves the field open.
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Staatsangehoerigkeit.Staatsangehoerigkeit()))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Staat2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else if (ehegattePersonLPartner.Staatsangehoerigkeit.Staatsangehoerigkeit().Contains("sonstige"))
                {
                    if (ehegattePersonLPartner.SonstigeStaatsangehoerigkeit != null)
                    {
                        vValuesBB01.Add(new BT_DruckVarWert("Staat2", ehegattePersonLPartner.SonstigeStaatsangehoerigkeit));
                    }
                    else
                    {
                        vValuesBB01.Add(new BT_DruckVarWert("Staat2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                    }
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Staat2", ehegattePersonLPartner.Staatsangehoerigkeit.Staatsangehoerigkeit()));
                }
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Namenszusatz1))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Zusatz2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("Zusatz2", ehegattePersonLPartner.Namenszusatz1));
                }
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Namenszusatz2))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VorSatz2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("VorSatz2", ehegattePersonLPartner.Namenszusatz2));
                }
                if (string.IsNullOrWhiteSpace(ehegattePersonLPartner.Geburtsname))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebName2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebName2", ehegattePersonLPartner.Geburtsname));
                }

                // Same handling as GebDat: a missing date gives a null value, otherwise the date
                // is printed as "dd.MM.yyyy".
                vValuesBB01.Add(ehegattePersonLPartner.Geburtsdatum_DateTime == null
                    ? new BT_DruckVarWert("GebDat2", null) { FeldBreite = 800, FormularfeldBleiben = true }
                    : new BT_DruckVarWert("GebDat2", ehegattePersonLPartner.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                // Same join as for the policyholder: place and country are separated by ", ", and
                // either one alone is printed without a separator.
                string strGeburtsort = ehegattePersonLPartner.Geburtsort;
                if (ehegattePersonLPartner.Geburtsland != null)
                {
                    if (!string.IsNullOrWhiteSpace(strGeburtsort)) strGeburtsort += ", ";
                    strGeburtsort += ehegattePersonLPartner.Geburtsland.Land();
                }
                if (string.IsNullOrWhiteSpace(strGeburtsort))
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebOrt2", null) { FeldBreite = 800, FormularfeldBleiben = true });
                }
                else
                {
                    vValuesBB01.Add(new BT_DruckVarWert("GebOrt2", strGeburtsort));
                }
            }
            else
            {
                // Without a partner person, all thirteen partner fields are added blank, with the
                // two checkboxes as unticked open fields.
                vValuesBB01.Add(new BT_DruckVarWert("IdentNr2", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                vValuesBB01.Add(new BT_DruckVarWert("SozNr2", "") { FormularfeldBleiben = true, FeldBreite = 800 });
                vValuesBB01.Add(new BT_DruckVarWert("KMann2", 0) { Checkbox = true, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("KFrau2", 0) { Checkbox = true, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Name2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("VName2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Titel2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Staat2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("Zusatz2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("VorSatz2", "") { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("GebDat2", null) { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("GebOrt2", null) { FeldBreite = 800, FormularfeldBleiben = true });
                vValuesBB01.Add(new BT_DruckVarWert("GebName2", "") { FeldBreite = 800, FormularfeldBleiben = true });
            }

            // Produktgruppe Beamte
            if (_hvProd.IstLordatra())
            {
                // The insurer name in NUE depends on the product group: products for which
                // IstLordatra() holds get the name with the suffix for public service.
                vValuesBB01.Add(new BT_DruckVarWert("NUE", "MUSTERVERSICHERUNG Staatsdienst"));
            }
            else
            {
                // NUE is added to this list and again to the A003c list, with the same rule based
                // on IstLordatra().
                vValuesBB01.Add(new BT_DruckVarWert("NUE", "MUSTERVERSICHERUNG"));
            }

            // The list is attached only now, so everything added since group A002 was created
            // belongs to it.
            diebausteinGruppen.VariablenListe = vValuesBB01;
            m_variantenListe.Add(diebausteinGruppen);


            // Bausteinvariante anlegen
            diebausteinGruppen = new BT_DruckInfoGruppen("1_8_A003a") { VariantenNrInReport = 30, ZusatzInfo = BT_BausteinZusatzInfo.Ohne_Header_ohne_Footer };
            // Group A003a is added without a variable list.
            m_variantenListe.Add(diebausteinGruppen);

            // Bausteinvariante anlegen
            diebausteinGruppen = new BT_DruckInfoGruppen("1_8_A003b") { VariantenNrInReport = 31, ZusatzInfo = BT_BausteinZusatzInfo.Ohne_Header_ohne_Footer };
            vValuesBB01 = new List<BT_DruckVarWert>();
            // KBJa is ticked only for an existing policyholder whose IstBeamter() is true; a
            // missing policyholder gives 0.
            if (vpPerson != null && vpPerson.IstBeamter())
            {
                vValuesBB01.Add(new BT_DruckVarWert("KBJa", 1) { Checkbox = true });
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("KBJa", 0) { Checkbox = true });
            }
            diebausteinGruppen.VariablenListe = vValuesBB01;
            m_variantenListe.Add(diebausteinGruppen);



            // Anzahl der dem Versicherungsnehmer zugeordneten Kinder
            int iAnzahlKindernichtUNZUordnung = 0;
            // Kinder is enumerated directly, so it must not be null; the same list is walked again
            // at the end to build the child blocks.
            List<BT_Kind> Kinder = (_elProdHv as BT_ZulagenRente).ZulagenDaten.Kinder;
            foreach (BT_Kind _kid in Kinder)
            {
                // A child is counted only when it has a Zuordnung, a policyholder exists, and the
                // Zuordnung's PartnerID equals the policyholder's. For example, three children,
                // two assigned to the policyholder's PartnerID and one to another partner, give a
                // count of 2.
                if (_kid.Zuordnung != null && VersicherungsNehmer != null)
                {
                    if (_kid.Zuordnung.PartnerID == VersicherungsNehmer.PartnerID)
                        iAnzahlKindernichtUNZUordnung++;
                }
            }


            // Bausteinvariante anlegen
            diebausteinGruppen = new BT_DruckInfoGruppen("1_8_A003c") { VariantenNrInReport = 32, ZusatzInfo = BT_BausteinZusatzInfo.Ohne_Header_ohne_Footer };
            // Group A003c holds income data, the supplement-sheet count and wording, the insurer
            // name, the application date and the signature fields, all in one list.
            vValuesBB01 = new List<BT_DruckVarWert>();
            #region BB_001_800_C0

            // Einkommen
            if (zulHelper.Ersatzleistung != null && zulHelper.Ersatzleistung.BruttoJahresgehalt.GetValueOrDefault() != 0)
            {
                // A gross amount of null is treated like 0, so the field stays open.
                // "N2" uses the current culture, for example 12,345.60 under en-US or 12.345,60
                // under de-DE.
                vValuesBB01.Add(new BT_DruckVarWert("Entgelt", zulHelper.Ersatzleistung.BruttoJahresgehalt.GetValueOrDefault().ToString("N2")));
            }
            else
            {
                // The test above uses != 0, so negative amounts are printed and only null or 0
                // leaves the field open. Open amount fields are 555 wide, "to" dates 490 and
                // "from" dates 440.
                vValuesBB01.Add(new BT_DruckVarWert("Entgelt", "") { FormularfeldBleiben = true, FeldBreite = 555 });
            }
            // Einkommen von Bis-Zeitraum
            if (zulHelper.Ersatzleistung != null && zulHelper.Ersatzleistung.Bis_DateTime != null)
            {
                // Dates in this group show only month and year, so a Bis date of 31 December 2021
                // prints "12.2021".
                vValuesBB01.Add(new BT_DruckVarWert("MonJahrb", zulHelper.Ersatzleistung.Bis_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahrb", "") { FormularfeldBleiben = true, FeldBreite = 490 });
            }

            // Einkommen von Von-Zeitraum
            if (zulHelper.Ersatzleistung != null && zulHelper.Ersatzleistung.Von_DateTime != null)
            {
                // For each income type the "to" variable is added before the "from" variable,
                // giving the pairs MonJahrb/MonJahra, MonJahr2/MonJahr1, MonJahr4/MonJahr3 and
                // MonJahr6/MonJahr5.
                vValuesBB01.Add(new BT_DruckVarWert("MonJahra", zulHelper.Ersatzleistung.Von_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahra", "") { FormularfeldBleiben = true, FeldBreite = 440 });
            }

            // Einkommen aus der eigenen EU rente
            if (zulHelper.EuRente != null && zulHelper.EuRente.BruttoJahresgehalt.GetValueOrDefault() != 0)
            {
                vValuesBB01.Add(new BT_DruckVarWert("BruttoRente1", zulHelper.EuRente.BruttoJahresgehalt.GetValueOrDefault().ToString("N2")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("BruttoRente1", "") { FormularfeldBleiben = true, FeldBreite = 555 });
            }

            // Einkommen aus der eigenen EU rente von Bis-Zeitraum
            if (zulHelper.EuRente != null && zulHelper.EuRente.Bis_DateTime != null)
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr2", zulHelper.EuRente.Bis_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr2", "") { FormularfeldBleiben = true, FeldBreite = 490 });
            }

            // Einkommen aus der eigenen EU rente von Von-Zeitraum
            if (zulHelper.EuRente != null && zulHelper.EuRente.Von_DateTime != null)
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr1", zulHelper.EuRente.Von_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr1", "") { FormularfeldBleiben = true, FeldBreite = 440 });
            }

            // Einkommen aus der eigenen EU Rente im Ausland
            if (zulHelper.EuRente != null && zulHelper.EuRente.BruttoJahresgehalt.GetValueOrDefault() > 0)
            {
                // The check uses > 0 on EuRente rather than the != 0 test used for BruttoRente1,
                // and there is no else branch, so for a null, zero or negative amount no
                // KAuslandsRente variable is added at all. An amount of 1200.00 prints
                // BruttoRente1 and ticks the box; -50 prints BruttoRente1 but adds no checkbox.
                vValuesBB01.Add(new BT_DruckVarWert("KAuslandsRente", 1) { Checkbox = true });
            }

            // Einkommen aus der Ausländischen EU-Rente EU1 währung
            if (zulHelper.AuslaendischesEinkommen != null && zulHelper.AuslaendischesEinkommen.Waehrung != null)
            {
                // The currency is filled only when AuslaendischesEinkommen and its Waehrung are
                // both set, using the text from Waehrung(); otherwise it is an open field 110
                // wide.
                vValuesBB01.Add(new BT_DruckVarWert("EUR1", zulHelper.AuslaendischesEinkommen.Waehrung.Waehrung()));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("EUR1", "") { FormularfeldBleiben = true, FeldBreite = 110 });
            }

            // Einkommen Ausländischen EU-Rente
            if (zulHelper.AuslaendischesEinkommen != null && zulHelper.AuslaendischesEinkommen.BruttoJahresgehalt.GetValueOrDefault() != 0)
            {
                // Same != 0 rule and "N2" formatting as the other amounts.
                vValuesBB01.Add(new BT_DruckVarWert("AuslandsRente", zulHelper.AuslaendischesEinkommen.BruttoJahresgehalt.GetValueOrDefault().ToString("N2")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("AuslandsRente", "") { FormularfeldBleiben = true, FeldBreite = 555 });
            }

            // Einkommen Ausländischen EU-Rente von Bis-Zeitraum
            if (zulHelper.AuslaendischesEinkommen != null && zulHelper.AuslaendischesEinkommen.Bis_DateTime != null)
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr4", zulHelper.AuslaendischesEinkommen.Bis_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr4", "") { FormularfeldBleiben = true, FeldBreite = 490 });
            }

            // Einkommen Ausländischen EU-Rente von Von-Zeitraum
            if (zulHelper.AuslaendischesEinkommen != null && zulHelper.AuslaendischesEinkommen.Von_DateTime != null)
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr3", zulHelper.AuslaendischesEinkommen.Von_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr3", "") { FormularfeldBleiben = true, FeldBreite = 440 });
            }

            // Einkommen als Landwirt in Euro
            if (zulHelper.LandForstwirtschaft != null && zulHelper.LandForstwirtschaft.BruttoJahresgehalt != null)
            {
                // Only null leaves this field open, so a gross amount of 0 is still printed
                // through KonvertToString(0), unlike the other amounts; the open field is 1510
                // wide.
                vValuesBB01.Add(new BT_DruckVarWert("LandForst", zulHelper.LandForstwirtschaft.BruttoJahresgehalt.KonvertToString(0)));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("LandForst", "") { FormularfeldBleiben = true, FeldBreite = 1510 });
            }

            // Einkommen aus der eigenen EU rente Landwirt
            if (zulHelper.EuRenteLandwirt != null && zulHelper.EuRenteLandwirt.BruttoJahresgehalt.GetValueOrDefault() != 0)
            {
                // The farmer pension follows the same amount and date rules as the own pension
                // above, under the variable names BruttoRente2, MonJahr6 and MonJahr5.
                vValuesBB01.Add(new BT_DruckVarWert("BruttoRente2", zulHelper.EuRenteLandwirt.BruttoJahresgehalt.GetValueOrDefault().ToString("N2")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("BruttoRente2", "") { FormularfeldBleiben = true, FeldBreite = 555 });
            }

            // Einkommen aus der eigenen EU rente von Bis-Zeitraum Landwirt
            if (zulHelper.EuRenteLandwirt != null && zulHelper.EuRenteLandwirt.Bis_DateTime != null)
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr6", zulHelper.EuRenteLandwirt.Bis_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr6", "") { FormularfeldBleiben = true, FeldBreite = 490 });
            }

            // Einkommen aus der eigenen EU rente von Von-Zeitraum Landwirt
            if (zulHelper.EuRenteLandwirt != null && zulHelper.EuRenteLandwirt.Von_DateTime != null)
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr5", zulHelper.EuRenteLandwirt.Von_DateTime.Value.ToString("MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MonJahr5", "") { FormularfeldBleiben = true, FeldBreite = 440 });
            }

            // Alterskasse Nummer
            if (zulHelper.EuRenteLandwirt != null && zulHelper.EuRenteLandwirt.NummerAlterskasse != null)
            {
                // Only a null Alterskasse number leaves the field open at width 690; an empty
                // string is printed as an empty value.
                vValuesBB01.Add(new BT_DruckVarWert("MitNummerLW", zulHelper.EuRenteLandwirt.NummerAlterskasse));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("MitNummerLW", "") { FormularfeldBleiben = true, FeldBreite = 690 });
            }

            // Anzahl der Ergänzungsbögen
            int iAnzBB06 = 0;
            // Alle Bestandsaktionen abrufen
            // nur der Letzte Bestandsaktions-Datensatz kann gueltig sein
            BT_BestandsaktionDaten bestandsaktionDaten = (from BT_BestandsaktionDaten bestandsaktionDatenInner in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>() select bestandsaktionDatenInner).LastOrDefault();

            // A single generic supplement sheet is planned only for an existing stock action that
            // has EvradorBestandsaktion set, and only when no child is assigned to the
            // policyholder.
            if (bestandsaktionDaten != null && bestandsaktionDaten.EvradorBestandsaktion == true && iAnzahlKindernichtUNZUordnung == 0)
                iAnzBB06 = 1;


            // The plural text is the default, and only a count of exactly one switches to the
            // singular. For example, 0 children give an open count and the plural, 1 child gives
            // "1" and "Ergänzungsbogen", and 3 children give "3" and "Ergänzungsbögen".
            string _strErgText = "Ergänzungsbögen";
            // iAnzBB06 can be 1 only when no child was counted, so the first and last branches
            // both leave the count open; only the middle branch prints a number.
            if (iAnzBB06 == 1) // wenn es Bestandsaktions-Daten gibt, dann keinen anzeigen
            {
                vValuesBB01.Add(new BT_DruckVarWert("Anzahl", "") { FormularfeldBleiben = true, FeldBreite = 100 });
            }
            else if (iAnzahlKindernichtUNZUordnung > 0)
            {
                if (iAnzahlKindernichtUNZUordnung == 1)
                    _strErgText = "Ergänzungsbogen";
                // The count is written as plain text through ToString(), for example "2".
                vValuesBB01.Add(new BT_DruckVarWert("Anzahl", iAnzahlKindernichtUNZUordnung.ToString()));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("Anzahl", "") { FormularfeldBleiben = true, FeldBreite = 100 });
            }

            // Ergaenzungtext is always added, including when the count field stays open.
            vValuesBB01.Add(new BT_DruckVarWert("Ergaenzungtext", _strErgText));


            // Produktgruppe Beamte
            if (_hvProd.IstLordatra())
            {
                // Same insurer-name rule as in group A002: IstLordatra() selects the suffixed
                // name.
                vValuesBB01.Add(new BT_DruckVarWert("NUE", "MUSTERVERSICHERUNG Staatsdienst"));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("NUE", "MUSTERVERSICHERUNG"));
            }
            #endregion BB_001_800_C0 


            #region Unterschrift BB_001_800_C0

            // Antragsdatum
            BT_Antrag antr = this.TAA as BT_Antrag;
            // TAA is cast to BT_Antrag with `as`; if it is another type or has no application
            // date, the date field stays open at width 380.
            if (antr != null && antr.Antragsdatum_DateTime != null)
            {
                // The application date uses the same "dd.MM.yyyy" format as the birth dates.
                vValuesBB01.Add(new BT_DruckVarWert("Datum", antr.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                vValuesBB01.Add(new BT_DruckVarWert("Datum", "") { FormularfeldBleiben = true, FeldBreite = 380 });
            }

            // Both signature variables are always added with their hover texts. The checks below
            // then attach elements for the same field names to the current group, which at this
            // point is A003c.
            vValuesBB01.Add(new BT_DruckVarWert("GN056VN") { FeldQuickInfo = "Antragsteller(in)" });
            vValuesBB01.Add(new BT_DruckVarWert("GN056GV") { FeldQuickInfo = "Gesetzliche/r Vertreter(in)" });
            // There are three outcomes: when IstUnterschriftAufDauerzulagenantragNoetig is false
            // both fields get an element with DeleteObj set; when it is true but no legal
            // representative signature is needed only GN056GV gets one; otherwise neither does.
            if (!IstUnterschriftAufDauerzulagenantragNoetig(_hvProd))
            {
                dieErweitert = new BT_DruckInfoErweitert("GN056VN") { ZusatzInfo = BT_BausteinZusatzInfo.Ueberpruefen, DeleteObj = true };
                diebausteinGruppen.AddGruppeelemente(dieErweitert);

                // dieErweitert can be overwritten here because the previous instance was already
                // handed to the group.
                dieErweitert = new BT_DruckInfoErweitert("GN056GV") { ZusatzInfo = BT_BausteinZusatzInfo.Ueberpruefen, DeleteObj = true };
                diebausteinGruppen.AddGruppeelemente(dieErweitert);
            }
            else if (!insuredPerson.IstUnterschriftGesetzlicherVertreterNoetig())
            {
                dieErweitert = new BT_DruckInfoErweitert("GN056GV") { ZusatzInfo = BT_BausteinZusatzInfo.Ueberpruefen, DeleteObj = true };
                // Only GN056GV gets an element here, so the applicant's field GN056VN is left as
                // added above.
                diebausteinGruppen.AddGruppeelemente(dieErweitert);
            }


            #endregion Unterschrift BB_001_800_C0

            // The list is attached after the signature elements were added to the group.
            diebausteinGruppen.VariablenListe = vValuesBB01;
            // A003c is the last group this method adds directly; any child blocks follow through
            // LiefereBausteinBT001_800_C1.
            m_variantenListe.Add(diebausteinGruppen);

            // Hier werden alle Kinder Bausteine angelegt
            BT_Person kindPers = null;
            // Child blocks are built only when the earlier count is positive; otherwise at most
            // one generic block is requested.
            if (iAnzahlKindernichtUNZUordnung > 0)
            {
                // iV is passed unchanged, as 0, with every child call.
                int iV = 0;
                foreach (BT_Kind child in Kinder)
                {
                    // This selection compares with Kunde.PartnerID, while the count above compared
                    // with VersicherungsNehmer.PartnerID, so the number of calls equals that count
                    // only when both IDs are the same.
                    if (child.Zuordnung != null && child.Zuordnung.PartnerID == Kunde.PartnerID)
                    {
                        // Single throws an InvalidOperationException unless PartnerListe holds
                        // exactly one entry with the child's PartnerID; if that entry is not a
                        // BT_Person, `as` passes null on.
                        kindPers = PartnerListe.Where(person => person.PartnerID.Equals(child.PartnerID)).Single() as BT_Person;

                        // Passes the child person, the index, the customer's PartnerID and the
                        // PartnerID of the child's assignment.
                        LiefereBausteinBT001_800_C1(kindPers, iV, Kunde.PartnerID, child.Zuordnung.PartnerID);
                    }
                }
            }
            else
            {
                // Reached only when no child is assigned; with the stock-action condition met, one
                // block is requested with a null person, 1 and two empty IDs.
                if (iAnzBB06 == 1)
                {
                    //Keine Zuordnung der Kinder zum Vertrag
                    LiefereBausteinBT001_800_C1(null, 1, "", "");
                }
            }

        }

    }
}
