/*
 * Fills the print data for the GN056 form of a contract held in _elProdHv. It builds two
 * BT_DruckInfoGruppen and appends them to m_variantenListe in this order. The first is variant 1,
 * with the policyholder, spouse and product boxes. The second is variant 6, with the replacement
 * benefit, foreign income, farm income, child count, date and signature boxes. Each group pairs a
 * list of BT_DruckVarWert entries, keyed by field name, with BT_DruckInfoErweitert steps that
 * adjust named tables or objects only when a value is present. A child count taken between the two
 * groups drives both the Anzahl field and the closing calls to AusgabeKinderBeratungsbogen, which
 * run only after both groups have been appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using System.Xml.Serialization;
using System.Xml.Schema;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Klärt die GN056 Ausgabe.
        /// </summary>
        private void BuildZulagenantragDruck()
        {
            // erweiterung is reused for every table or object step. Each step sets ZusatzInfo and
            // its column calls, then passes the instance to AddGruppeelemente before the variable
            // is assigned again, so no step depends on an earlier one through this variable.
            BT_DruckInfoErweitert erweiterung = null;
            // hName is built over TAA and supplies the tax office text and the income records read
            // in group 2: Ersatzleistung, EuRente, AuslaendischesEinkommen, LandForstwirtschaft
            // and EuRenteLandwirt. Each record may be null, and every use below tests for null
            // before reading a member.
            BT_ZulagenantragHelper hName = new BT_ZulagenantragHelper(TAA);
            BT_DruckInfoGruppen infoGruppen;
            // Collects the field values of group 1. At the start of group 2 this variable is
            // pointed at a new list, so the two groups do not share entries.
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();

            #region Gruppe 1 "Steuer-ID Antragsteller + Hauptbox"

            // Group 1 is variant 1 of GN056 and is tagged with the GN056 extra-info value. It
            // collects table steps through AddGruppeelemente as the boxes are filled, but receives
            // its field values only at the end, when variablenListe is assigned.
            infoGruppen = new BT_DruckInfoGruppen("GN056/1-1");
            infoGruppen.VariantenNrInReport = 1;
            infoGruppen.BausteinAufNeuerSeite = true;
            infoGruppen.ZusatzInfo = BT_BausteinZusatzInfo.GN056;

            #region Variante 1.1. BOX 1 Angaben zum Vertrag: ja/nein Kreuz
            // The hard cast throws InvalidCastException if _elProdHv is not a BT_ZulagenRente, and
            // later casts rely on the same assumption. Kreuz is ticked (1) only when
            // Foerderungsberechtigung equals J. Null and every other value add an unticked entry
            // (0), so the field is always present.
            if (((BT_ZulagenRente)_elProdHv).ZulagenDaten.Foerderungsberechtigung != null &&
                ((BT_ZulagenRente)_elProdHv).ZulagenDaten.Foerderungsberechtigung == BT_ST_Foerderungsberechtigung.J)
            {
                variablenListe.Add(new BT_DruckVarWert("Kreuz", 1) { Checkbox = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Kreuz", 0) { Checkbox = true });
            }
            #endregion
            #region Variante 1.2. BOX 1 Finanzamt
            // A null, empty or whitespace-only office text leaves FinAmt as an empty form field.
            // Every blank text field in this method is added with FormularfeldBleiben = true and a
            // FeldBreite. Every filled value is added with neither, which is how the two cases
            // differ for the output.
            if (hName.ZustaendigesFinanzamt != null && !string.IsNullOrWhiteSpace(hName.ZustaendigesFinanzamt))
            {
                variablenListe.Add(new BT_DruckVarWert("FinAmt", hName.ZustaendigesFinanzamt));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("FinAmt", "") { FormularfeldBleiben = true, FeldBreite = 850 });
            }
            #endregion

            // vnPerson comes from VersicherungsNehmerAlsPerson and vpPerson from
            // EhegatteBzwLebenspartner. Either may be null, and a null person switches its box to
            // the branch that adds only blank fields.
            BT_Person vnPerson = VersicherungsNehmerAlsPerson;
            BT_Person vpPerson = EhegatteBzwLebenspartner;

            #region Variante 1.3. BOX 2 Identifikationsnummern

            // Box 2 fills the policyholder's fields. Each text field takes the person's value when
            // it is not blank and falls back to an empty form field otherwise. Whitespace-only
            // input counts as blank.
            if (vnPerson != null)
            {
                #region 1.3.1. BOX 2.1. Steuernummer

                if (string.IsNullOrWhiteSpace(vnPerson.Steuernummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("StNr", "") { FormularfeldBleiben = true, FeldBreite = 850 });
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("StNr", vnPerson.Steuernummer));
                }

                #endregion
                #region 1.3.2. BOX 2.2. Identifikationsnummer (11 Stellen)

                // A present tax ID also adds a GN025 step for table TIdentNr with
                // AddDeleteSpalte(2, 10) and SpaltenBreiteSetzen(1, 440). A blank one adds no
                // table step and keeps IdentNr as an empty field of width 420. The same
                // value-or-blank pairing of table steps and field entry recurs for every table
                // below.
                if (string.IsNullOrWhiteSpace(vnPerson.Steueridentifikationsnummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("IdentNr", "") { FormularfeldBleiben = true, FeldBreite = 420 });
                }
                else
                {
                    erweiterung = new BT_DruckInfoErweitert("TIdentNr");
                    erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                    erweiterung.AddDeleteSpalte(2, 10);
                    erweiterung.SpaltenBreiteSetzen(1, 440);
                    infoGruppen.AddGruppeelemente(erweiterung);

                    variablenListe.Add(new BT_DruckVarWert("IdentNr", vnPerson.Steueridentifikationsnummer));
                }

                #endregion
                #region 1.3.3. BOX 2.3. Versicherungsnummer

                // Same pairing as the tax ID, here with table TSozNr, AddDeleteSpalte(2, 11) and
                // SpaltenBreiteSetzen(1, 480). A blank number leaves SozNr empty at width 460.
                if (string.IsNullOrWhiteSpace(vnPerson.Sozialversicherungsnummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("SozNr", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                }
                else
                {
                    erweiterung = new BT_DruckInfoErweitert("TSozNr");
                    erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                    erweiterung.AddDeleteSpalte(2, 11);
                    erweiterung.SpaltenBreiteSetzen(1, 480);
                    infoGruppen.AddGruppeelemente(erweiterung);

                    variablenListe.Add(new BT_DruckVarWert("SozNr", vnPerson.Sozialversicherungsnummer));
                }

                #endregion
                #region 1.3.4. BOX 2.4. Geschlecht

                // Male ticks KMann and clears KFrau, and female does the reverse. A null
                // Geschlecht or any other enum value falls through without adding either checkbox,
                // so neither KMann nor KFrau gets a value in that case.
                if (vnPerson.Geschlecht != null)
                    switch (vnPerson.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            variablenListe.Add(new BT_DruckVarWert("KMann", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            variablenListe.Add(new BT_DruckVarWert("KFrau", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true });
                            break;
                        default:
                            break;
                    }

                #endregion
                #region 1.3.5. BOX 2.5. Name

                // Name, first name, title, both name additions and birth name follow one rule. A
                // whitespace-only value counts as missing, and any other value is printed as it
                // stands, without trimming.
                if (string.IsNullOrWhiteSpace(vnPerson.Name))
                    variablenListe.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Name", vnPerson.Name));
                #endregion
                #region 1.3.6. BOX 2.6. Vorname

                if (string.IsNullOrWhiteSpace(vnPerson.Vorname))
                    variablenListe.Add(new BT_DruckVarWert("VName", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("VName", vnPerson.Vorname));
                #endregion
                #region 1.3.7. BOX 2.7. Titel / akadem. Grad 

                if (string.IsNullOrWhiteSpace(vnPerson.Titel))
                    variablenListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Titel", vnPerson.Titel));
                #endregion
                #region 1.3.8. BOX 2.8. Staatsangehörigkeit

                // The nationality enum is turned into text by
                // BT_EnumToString.Staatsangehoerigkeit, which is called up to three times here. An
                // empty result gives a blank field. Text containing "sonstige", matched
                // case-sensitively, switches to the free-text SonstigeStaatsangehoerigkeit. Any
                // other text is printed directly.
                if (string.IsNullOrWhiteSpace(BT_EnumToString.Staatsangehoerigkeit(vnPerson.Staatsangehoerigkeit)))
                {
                    variablenListe.Add(new BT_DruckVarWert("Staat", "") { FeldBreite = 850, FormularfeldBleiben = true });
                }
                else if (BT_EnumToString.Staatsangehoerigkeit(vnPerson.Staatsangehoerigkeit).Contains("sonstige"))
                {
                    // Only null is tested here, so an empty or whitespace-only free-text
                    // nationality is printed as it stands rather than becoming a blank form field.
                    if (vnPerson.SonstigeStaatsangehoerigkeit != null)
                    {
                        variablenListe.Add(new BT_DruckVarWert("Staat", vnPerson.SonstigeStaatsangehoerigkeit));
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("Staat", "") { FeldBreite = 850, FormularfeldBleiben = true });
                    }
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Staat", BT_EnumToString.Staatsangehoerigkeit(vnPerson.Staatsangehoerigkeit)));
                }
                #endregion
                #region 1.3.9 BOX 2.9. Namenzusatz 1

                if (string.IsNullOrWhiteSpace(vnPerson.Namenszusatz1))
                    variablenListe.Add(new BT_DruckVarWert("Zusatz", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Zusatz", vnPerson.Namenszusatz1));
                #endregion
                #region 1.3.10. BOX 2.10. Namenzusatz 2

                if (string.IsNullOrWhiteSpace(vnPerson.Namenszusatz2))
                    variablenListe.Add(new BT_DruckVarWert("VorSatz", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("VorSatz", vnPerson.Namenszusatz2));
                #endregion
                #region 1.3.11. BOX 2.11. Geburtsname

                if (string.IsNullOrWhiteSpace(vnPerson.Geburtsname))
                    variablenListe.Add(new BT_DruckVarWert("GebName", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("GebName", vnPerson.Geburtsname));
                #endregion
                #region 1.3.12 BOX 2.12. Geburtsdatum

                // A missing birth date is added with a null value rather than an empty string. A
                // present date is formatted as two-digit day, two-digit month and four-digit year,
                // joined by literal dots.
                if (vnPerson.Geburtsdatum_DateTime == null)
                    variablenListe.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("GebDat", vnPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));

                #endregion
                #region 1.3.13. BOX 2.13. Geburtsort

                // The birth place text starts from Geburtsort and appends the country text from
                // BT_EnumToString.Land when Geburtsland is set. The separator ", " is inserted
                // only when the place is not blank. For example, place "A" with country text "B"
                // gives "A, B", and a null place with country text "B" gives just "B", since
                // appending to a null string yields the appended text.
                string ort = vnPerson.Geburtsort;
                if (vnPerson.Geburtsland != null)
                {
                    if (!string.IsNullOrWhiteSpace(ort))
                    {
                        ort += ", ";
                    }
                    ort += BT_EnumToString.Land(vnPerson.Geburtsland);
                }

                // Only when both place and country are missing does ort stay null or blank, and
                // GebOrt is then added with a null value.
                if (string.IsNullOrWhiteSpace(ort))
                    variablenListe.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("GebOrt", ort));
                #endregion
                #region 1.3.12. BOX 2.14. Adresse Strasse/Hausnummer

                // StrasseMitHausnummer(), LKZ_PLZMitOrt() and Telefon() are each called twice:
                // once for the blank test and once for the printed value.
                if (string.IsNullOrWhiteSpace(vnPerson.StrasseMitHausnummer()))
                    variablenListe.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Strasse", vnPerson.StrasseMitHausnummer()));
                #endregion
                #region 1.3.13 BOX 2.15. Adresse Land/PLZ/Ort

                if (string.IsNullOrWhiteSpace(vnPerson.LKZ_PLZMitOrt()))
                    variablenListe.Add(new BT_DruckVarWert("PLZ", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("PLZ", vnPerson.LKZ_PLZMitOrt()));
                #endregion
                #region 1.3.14. BOX 2.16. Telefonnummer

                if (string.IsNullOrWhiteSpace(vnPerson.Telefon()))
                    variablenListe.Add(new BT_DruckVarWert("TelNr", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("TelNr", vnPerson.Telefon()));
                #endregion
            }

            else
            {
                // Without a policyholder, every personal field is added blank. The gender
                // checkboxes get 0 together with FormularfeldBleiben, unlike the ticked or
                // unticked entries above. The entries added here do not include StNr, IdentNr or
                // SozNr, and no TIdentNr or TSozNr step is added.
                variablenListe.Add(new BT_DruckVarWert("KMann", 0) { Checkbox = true, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("KFrau", 0) { Checkbox = true, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Name", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("VName", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Titel", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Staat", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Zusatz", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("VorSatz", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebDat", null) { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebOrt", null) { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Strasse", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("PLZ", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("TelNr", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebName", "") { FeldBreite = 850, FormularfeldBleiben = true });
            }
            #endregion
            #region 1.4. BOX 3.x: optional grau

            // Box 3 repeats the Box 2 rules for the spouse or partner. Field names carry the
            // suffix 2 and the tables are TIdentNr2 and TSozNr2, with the same column calls and
            // blank widths. There are no tax number, address or phone fields.
            if (vpPerson != null)
            {
                #region 1.4.1. BOX 3.1. Identifikationsnummer (11 Stellen)

                if (string.IsNullOrWhiteSpace(vpPerson.Steueridentifikationsnummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("IdentNr2", "") { FormularfeldBleiben = true, FeldBreite = 420 });
                }
                else
                {
                    erweiterung = new BT_DruckInfoErweitert("TIdentNr2");
                    erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                    erweiterung.AddDeleteSpalte(2, 10);
                    erweiterung.SpaltenBreiteSetzen(1, 440);
                    infoGruppen.AddGruppeelemente(erweiterung);

                    variablenListe.Add(new BT_DruckVarWert("IdentNr2", vpPerson.Steueridentifikationsnummer));
                }
                #endregion
                #region 1.3.4. BOX 2.4. Sozialversicherungsnummer

                if (string.IsNullOrWhiteSpace(vpPerson.Sozialversicherungsnummer))
                {
                    variablenListe.Add(new BT_DruckVarWert("SozNr2", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                }
                else
                {
                    erweiterung = new BT_DruckInfoErweitert("TSozNr2");
                    erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                    erweiterung.AddDeleteSpalte(2, 11);
                    erweiterung.SpaltenBreiteSetzen(1, 480);
                    infoGruppen.AddGruppeelemente(erweiterung);

                    variablenListe.Add(new BT_DruckVarWert("SozNr2", vpPerson.Sozialversicherungsnummer));
                }

                #endregion
                #region 1.3.5. BOX 2.5. Geschlecht

                // Same gender rule as Box 2. An unmatched or null value adds neither KMann2 nor
                // KFrau2.
                if (vpPerson.Geschlecht != null)
                    switch (vpPerson.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            variablenListe.Add(new BT_DruckVarWert("KMann2", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KFrau2", 0) { Checkbox = true });
                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            variablenListe.Add(new BT_DruckVarWert("KFrau2", 1) { Checkbox = true });
                            variablenListe.Add(new BT_DruckVarWert("KMann2", 0) { Checkbox = true });
                            break;
                        default:
                            break;
                    }
                #endregion
                #region 1.3.6. BOX 2.6. Name

                if (string.IsNullOrWhiteSpace(vpPerson.Name))
                    variablenListe.Add(new BT_DruckVarWert("Name2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Name2", vpPerson.Name));
                #endregion
                #region 1.3.7. BOX 2.7. Vorname

                if (string.IsNullOrWhiteSpace(vpPerson.Vorname))
                    variablenListe.Add(new BT_DruckVarWert("VName2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("VName2", vpPerson.Vorname));
                #endregion
                #region 1.3.8. BOX 2.8. Titel

                if (string.IsNullOrWhiteSpace(vpPerson.Titel))
                    variablenListe.Add(new BT_DruckVarWert("Titel2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Titel2", vpPerson.Titel));
                #endregion
                #region 1.3.9. BOX 2.9. Staatsangehörigkeit

                // Same three-way nationality rule as Box 2, including the null-only test on the
                // free-text value.
                if (string.IsNullOrWhiteSpace(BT_EnumToString.Staatsangehoerigkeit(vpPerson.Staatsangehoerigkeit)))
                {
                    variablenListe.Add(new BT_DruckVarWert("Staat2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                }
                else if (BT_EnumToString.Staatsangehoerigkeit(vpPerson.Staatsangehoerigkeit).Contains("sonstige"))
                {
                    if (vpPerson.SonstigeStaatsangehoerigkeit != null)
                    {
                        variablenListe.Add(new BT_DruckVarWert("Staat2", vpPerson.SonstigeStaatsangehoerigkeit));
                    }
                    else
                    {
                        variablenListe.Add(new BT_DruckVarWert("Staat2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                    }
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("Staat2", BT_EnumToString.Staatsangehoerigkeit(vpPerson.Staatsangehoerigkeit)));
                }

                #endregion
                #region 1.3.10. BOX 2.10. Namenzusatz 1

                if (string.IsNullOrWhiteSpace(vpPerson.Namenszusatz1))
                    variablenListe.Add(new BT_DruckVarWert("Zusatz2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("Zusatz2", vpPerson.Namenszusatz1));
                #endregion
                #region 1.3.11. BOX 2.11. Namenzusatz 2

                if (string.IsNullOrWhiteSpace(vpPerson.Namenszusatz2))
                    variablenListe.Add(new BT_DruckVarWert("VorSatz2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("VorSatz2", vpPerson.Namenszusatz2));
                #endregion
                #region 1.3.12. BOX 2.12. Geburtsname

                if (string.IsNullOrWhiteSpace(vpPerson.Geburtsname))
                    variablenListe.Add(new BT_DruckVarWert("GebName2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("GebName2", vpPerson.Geburtsname));
                #endregion
                #region 1.3.13. BOX 2.13. Geburtsdatum

                if (vpPerson.Geburtsdatum_DateTime == null)
                    variablenListe.Add(new BT_DruckVarWert("GebDat2", null) { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("GebDat2", vpPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                #endregion
                #region 1.3.14. BOX 2.14. Geburtsort

                // Same birth place composition as Box 2, e.g. place "A" and country text "B" give
                // "A, B".
                string ortVp = vpPerson.Geburtsort;
                if (vpPerson.Geburtsland != null)
                {
                    if (!string.IsNullOrWhiteSpace(ortVp))
                    {
                        ortVp += ", ";
                    }
                    ortVp += BT_EnumToString.Land(vpPerson.Geburtsland);
                }

                if (string.IsNullOrWhiteSpace(ortVp))
                    variablenListe.Add(new BT_DruckVarWert("GebOrt2", null) { FeldBreite = 850, FormularfeldBleiben = true });
                else
                    variablenListe.Add(new BT_DruckVarWert("GebOrt2", ortVp));
                #endregion
            }

            else
            {
                // Without a spouse, all Box 3 fields are added blank. IdentNr2 and SozNr2 use the
                // same widths, 420 and 460, as their blank cases above, and no table step is added
                // for Box 3.
                variablenListe.Add(new BT_DruckVarWert("IdentNr2", "") { FormularfeldBleiben = true, FeldBreite = 420 });
                variablenListe.Add(new BT_DruckVarWert("SozNr2", "") { FormularfeldBleiben = true, FeldBreite = 460 });
                variablenListe.Add(new BT_DruckVarWert("KMann2", 0) { Checkbox = true, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("KFrau2", 0) { Checkbox = true, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Name2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("VName2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Titel2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Staat2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("Zusatz2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("VorSatz2", "") { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebDat2", null) { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebOrt2", null) { FeldBreite = 850, FormularfeldBleiben = true });
                variablenListe.Add(new BT_DruckVarWert("GebName2", "") { FeldBreite = 850, FormularfeldBleiben = true });
            }
            #endregion

            #region 1.5. BOX 4.1. Name des Produktes
            // IstNbl() on _hvProd chooses between two fixed product-name texts for NUE. The same
            // choice is repeated for group 2, because each group carries its own variable list.
            if (_hvProd.IstNbl())
            {
                variablenListe.Add(new BT_DruckVarWert("NUE", "NÜRNBERGER Beamten"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("NUE", "NÜRNBERGER"));
            }
            #endregion
            #region 1.6. BOX 4.2. Beamte
            // KBJa is ticked only for an existing policyholder whose IstBeamter() returns true.
            // The null test comes first, so the && short-circuit turns a missing policyholder into
            // an unticked box instead of a NullReferenceException.
            if (vnPerson != null && vnPerson.IstBeamter())
            {
                variablenListe.Add(new BT_DruckVarWert("KBJa", 1) { Checkbox = true });
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("KBJa", 0) { Checkbox = true });
            }
            #endregion
            
           
            // Group 1 gets its finished list only now and is appended before group 2, which fixes
            // the order of the two variants in m_variantenListe.
            infoGruppen.VariablenListe = variablenListe;
            m_variantenListe.Add(infoGruppen);
            #endregion

            #region Anzahl Kinder

            // anzahl counts the contract's children assigned to the policyholder: a child counts
            // when its Zuordnung is set and its PartnerID equals VersicherungsNehmer.PartnerID.
            // With no VersicherungsNehmer nothing counts. Kinder must not be null, because foreach
            // over null throws. For example, three children, two assigned to the policyholder and
            // one with null Zuordnung, give anzahl = 2.
            int anzahl = 0;

            foreach (BT_Kind kind in ((BT_ZulagenRente)_elProdHv).ZulagenDaten.Kinder)
            {
                if (kind.Zuordnung != null && VersicherungsNehmer != null)
                {
                    if (kind.Zuordnung.PartnerID == VersicherungsNehmer.PartnerID)
                    {
                        anzahl = anzahl + 1;
                    }
                }
            }

            #endregion

            #region Gruppe 2 "Ersatzleistung"

            // Group 2 is variant 6 of GN056. From here on, every AddGruppeelemente call targets
            // this new instance, because infoGruppen no longer refers to group 1.
            infoGruppen = new BT_DruckInfoGruppen("GN056/1-6");
            infoGruppen.VariantenNrInReport = 6;
            infoGruppen.BausteinAufNeuerSeite = true;
            infoGruppen.ZusatzInfo = BT_BausteinZusatzInfo.GN056;

            // Without this new list, group 2's values would be added to the same list object
            // already assigned to group 1.
            variablenListe = new List<BT_DruckVarWert>();

            #region 2.1 BOX 2 Ersatzleistung: Box 2.1.1 Bruttoersatzleistung-Höhe

            // A null BruttoJahresgehalt is treated like zero, so "Entgelt" stays a blank form
            // field, as do the foreign income amounts below.
            if (hName.Ersatzleistung != null && hName.Ersatzleistung.BruttoJahresgehalt != null && hName.Ersatzleistung.BruttoJahresgehalt != 0)
            {
                // A nonzero amount adds three GN025 steps on table TabEntga, each with
                // SpaltenSetzen = true: SpaltenBreiteSetzen(27, 479), AddDeleteSpalte(17, 10) and
                // SpaltenBreiteSetzen(16, 1). Through the following TabEntga sections the column
                // indices keep falling: 14, 12, 11, then 9, 8, then 6, 4, 3, then 1, 0. The
                // TabEntg1, TabEntg2 and TabEntg3 blocks add their steps in the same falling
                // order.
                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;

                // Spalten löschen die nicht gebraucht werden.
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(27, 479);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(17, 10);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(16, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                // The amount is printed with its own parameterless ToString and no format string,
                // unlike the N2 formatting used for AuslandsRente and BruttoRente2.
                variablenListe.Add(new BT_DruckVarWert("Entgelt", hName.Ersatzleistung.BruttoJahresgehalt.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Entgelt", "") { FormularfeldBleiben = true, FeldBreite = 460 });
            }
            #endregion
            #region 2.2 BOX 2 Ersatzleistung: Box 2.1.2 Gezahlt bis Jahr

            // Bis_DateTime feeds two fields, the year Jahrb here and the month Monb in the next
            // block. Both blocks test the same HasValue, so the year and month are either both
            // filled or both blank.
            if (hName.Ersatzleistung != null && hName.Ersatzleistung.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;

                // Spalten löschen die nicht gebraucht werden.
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(14, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(12, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(11, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                // Only the year of the end date is printed here. Its table steps on TabEntga use
                // indices 14, 12 and 11.
                variablenListe.Add(new BT_DruckVarWert("Jahrb", hName.Ersatzleistung.Bis_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahrb", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }
            #endregion
            #region 2.3 BOX 2 Ersatzleistung: Box 2.1.3 Gezahlt bis Monat

            if (hName.Ersatzleistung != null && hName.Ersatzleistung.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;

                // Spalten löschen die nicht gebraucht werden.
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(9, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(8, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                // Month.ToString() is not zero-padded, so the third month prints as "3" and the
                // twelfth as "12". A blank month field has width 60, narrower than the 140 of a
                // blank year.
                variablenListe.Add(new BT_DruckVarWert("Monb", hName.Ersatzleistung.Bis_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Monb", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }
            #endregion
            #region 2.4 BOX 2 Ersatzleistung: Box 2.1.4 Gezahlt von Jahr

            // Von_DateTime feeds Jahra and Mona in the same way as the end date above, with
            // TabEntga steps on indices 6, 4, 3 and then 1, 0.
            if (hName.Ersatzleistung != null && hName.Ersatzleistung.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;

                // Spalten löschen die nicht gebraucht werden.
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(6, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(4, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(3, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahra", hName.Ersatzleistung.Von_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahra", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }
            #endregion
            #region 2.5 BOX 2 Ersatzleistung: Box 2.1.5 Gezahlt von Monat

            if (hName.Ersatzleistung != null && hName.Ersatzleistung.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;

                // Spalten löschen die nicht gebraucht werden.
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(1, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntga");
                erweiterung.SpaltenSetzen = true;
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(0, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mona", hName.Ersatzleistung.Von_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mona", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }
            #endregion
            #region 2.6 BOX 2: Ausländische Rente

            // The foreign pension checkbox is added only for a positive amount. Otherwise no
            // KAuslandsRente entry is added at all, not even an unticked one. A negative amount
            // therefore fills BruttoRente1 below but leaves the box without a value, since that
            // test is only != 0.
            if (hName.EuRente != null && hName.EuRente.BruttoJahresgehalt > 0)
            {
                variablenListe.Add(new BT_DruckVarWert("KAuslandsRente", 1) { Checkbox = true });
            }

            // TabEntg1 receives the same column calls as TabEntga but without setting
            // SpaltenSetzen. The amount goes to BruttoRente1, the end date to Jahr2 and Mon2, and
            // the start date to Jahr1 and Mon1.
            if (hName.EuRente != null && hName.EuRente.BruttoJahresgehalt != null && hName.EuRente.BruttoJahresgehalt != 0)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(27, 479);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(17, 10);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(16, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                // Printed with the parameterless ToString, the same as Entgelt.
                variablenListe.Add(new BT_DruckVarWert("BruttoRente1", hName.EuRente.BruttoJahresgehalt.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("BruttoRente1", "") { FormularfeldBleiben = true, FeldBreite = 460 });
            }

            // End date of the foreign pension: year Jahr2 with TabEntg1 steps 14, 12, 11. The
            // month follows in the next block.
            if (hName.EuRente != null && hName.EuRente.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(14, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(12, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(11, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahr2", hName.EuRente.Bis_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahr2", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }

            if (hName.EuRente != null && hName.EuRente.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(9, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(8, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mon2", hName.EuRente.Bis_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mon2", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }

            // Start date of the foreign pension: year Jahr1 with TabEntg1 steps 6, 4, 3, then
            // month Mon1 with steps 1, 0.
            if (hName.EuRente != null && hName.EuRente.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(6, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(4, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(3, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahr1", hName.EuRente.Von_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahr1", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }

            if (hName.EuRente != null && hName.EuRente.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(1, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg1");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(0, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mon1", hName.EuRente.Von_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mon1", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }
            #endregion
            #region 2.7 BOX 2: Ausländisches Arbeitseinkommen

            erweiterung = new BT_DruckInfoErweitert("TabEntg2");
            erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;

            // EUR1 is filled with the BT_EnumToString.Waehrung text whenever a Waehrung is set,
            // whether or not an amount follows. Its TabEntg2 steps use indices 30, 29 and 28,
            // above those of the amount block that follows.
            if (hName.AuslaendischesEinkommen != null && hName.AuslaendischesEinkommen.Waehrung != null)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(30, 0);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(29, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(28, 119);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("EUR1", BT_EnumToString.Waehrung(hName.AuslaendischesEinkommen.Waehrung)));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("EUR1", "") { FormularfeldBleiben = true, FeldBreite = 100 });
            }

            // Foreign work income uses TabEntg2 with the same 27, 17, 16 steps as the other
            // amounts. Its value goes to the field AuslandsRente.
            if (hName.AuslaendischesEinkommen != null && hName.AuslaendischesEinkommen.BruttoJahresgehalt != null && hName.AuslaendischesEinkommen.BruttoJahresgehalt != 0)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(27, 479);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(17, 10);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(16, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                // N2 formats with two decimals and group separators of the current culture:
                // 12345.5 becomes 12.345,50 under a German culture and 12,345.50 under an English
                // one. The ?? decimal.Zero only unwraps the nullable value, since the condition
                // has already excluded null.
                variablenListe.Add(new BT_DruckVarWert("AuslandsRente", (hName.AuslaendischesEinkommen.BruttoJahresgehalt ?? decimal.Zero).ToString("N2")));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("AuslandsRente", "") { FormularfeldBleiben = true, FeldBreite = 460 });
            }

            // End date of the foreign income: Jahr4 and then Mon4. Start date: Jahr3 and then
            // Mon3. Each uses the TabEntg2 steps in the same falling index order as the other
            // tables.
            if (hName.AuslaendischesEinkommen != null && hName.AuslaendischesEinkommen.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(14, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(12, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(11, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahr4", hName.AuslaendischesEinkommen.Bis_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahr4", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }

            if (hName.AuslaendischesEinkommen != null && hName.AuslaendischesEinkommen.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(9, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(8, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mon4", hName.AuslaendischesEinkommen.Bis_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mon4", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }

            if (hName.AuslaendischesEinkommen != null && hName.AuslaendischesEinkommen.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(6, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(4, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(3, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahr3", hName.AuslaendischesEinkommen.Von_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahr3", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }

            if (hName.AuslaendischesEinkommen != null && hName.AuslaendischesEinkommen.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(1, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg2");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(0, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mon3", hName.AuslaendischesEinkommen.Von_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mon3", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }

            #endregion
            #region 2.8 BOX 2: Land- und Forstwirtschaft

            // Unlike the other amounts, a land and forestry income of zero is still printed,
            // because only null is tested. The value goes through
            // BT_AllgemeineFunktionen.KonvertToString with 0 as second argument. Its table
            // TabForst uses its own indices 9, 1 and 0, and a blank field has width 370.
            if (hName.LandForstwirtschaft != null && hName.LandForstwirtschaft.BruttoJahresgehalt != null)
            {
                erweiterung = new BT_DruckInfoErweitert("TabForst");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(9, 399);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabForst");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(1, 8);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabForst");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(0, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("LandForst", BT_AllgemeineFunktionen.KonvertToString(hName.LandForstwirtschaft.BruttoJahresgehalt, 0)));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("LandForst", "") { FormularfeldBleiben = true, FeldBreite = 370 });
            }
            #endregion
            #region 2.9 BOX 2: EU Rente

            // The EuRenteLandwirt amount is formatted with N2 like AuslandsRente and uses TabEntg3
            // with the usual 27, 17, 16 steps. Its end date fills Jahr6 and Mon6, and its start
            // date fills Jahr5 and Mon5.
            if (hName.EuRenteLandwirt != null && hName.EuRenteLandwirt.BruttoJahresgehalt != null && hName.EuRenteLandwirt.BruttoJahresgehalt != 0)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(27, 479);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(17, 10);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(16, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("BruttoRente2", (hName.EuRenteLandwirt.BruttoJahresgehalt ?? decimal.Zero).ToString("N2")));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("BruttoRente2", "") { FormularfeldBleiben = true, FeldBreite = 460 });
            }

            if (hName.EuRenteLandwirt != null && hName.EuRenteLandwirt.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(14, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(12, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(11, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahr6", hName.EuRenteLandwirt.Bis_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahr6", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }

            if (hName.EuRenteLandwirt != null && hName.EuRenteLandwirt.Bis_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(9, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(8, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mon6", hName.EuRenteLandwirt.Bis_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mon6", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }

            if (hName.EuRenteLandwirt != null && hName.EuRenteLandwirt.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(6, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(4, 2);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(3, 159);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Jahr5", hName.EuRenteLandwirt.Von_DateTime.Value.Year.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Jahr5", "") { FormularfeldBleiben = true, FeldBreite = 140 });
            }

            if (hName.EuRenteLandwirt != null && hName.EuRenteLandwirt.Von_DateTime.HasValue)
            {
                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(1, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabEntg3");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(0, 79);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("Mon5", hName.EuRenteLandwirt.Von_DateTime.Value.Month.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Mon5", "") { FormularfeldBleiben = true, FeldBreite = 60 });
            }

            // Only null is tested, so an empty or whitespace-only NummerAlterskasse is printed as
            // it stands. It uses table TabMitNummer with steps 11, 2 and 1, and a blank
            // MitNummerLW has width 420.
            if (hName.EuRenteLandwirt != null && hName.EuRenteLandwirt.NummerAlterskasse != null)
            {
                erweiterung = new BT_DruckInfoErweitert("TabMitNummer");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(11, 1);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabMitNummer");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.AddDeleteSpalte(2, 9);
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("TabMitNummer");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.GN025;
                erweiterung.SpaltenBreiteSetzen(1, 439);
                infoGruppen.AddGruppeelemente(erweiterung);

                variablenListe.Add(new BT_DruckVarWert("MitNummerLW", hName.EuRenteLandwirt.NummerAlterskasse));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("MitNummerLW", "") { FormularfeldBleiben = true, FeldBreite = 420 });
            }
            #endregion

            // kinderkreuz is a 0/1 switch that only the check below can set. It decides the Anzahl
            // field and which form of the child output runs at the end.
            int kinderkreuz = 0;

            // OfType throws ArgumentNullException on a null source, so
            // ZusaetzlicheGeschaeftsvorgangDaten must not be null here.
            BT_BestandsaktionDaten bestand = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();
            // A blank child sheet is printed only when the most recent BT_BestandsaktionDaten
            // entry has EvradorBestandsaktion set and no child was counted for the policyholder.
            // Here LastOrDefault picks the most recent entry, and a missing entry leaves
            // kinderkreuz at 0.
            if (bestand != null && bestand.EvradorBestandsaktion == true && anzahl == 0)
            {
                kinderkreuz = 1;
            }

            #region 2.10 BOX 2: Kind / Kinder des Antragstellers

            // kinderkreuz == 1 implies anzahl == 0, so the first and last branches add the same
            // blank Anzahl field of width 70. Only a positive count is printed; for example,
            // anzahl = 2 gives "2".
            if (kinderkreuz == 1)
            {
                variablenListe.Add(new BT_DruckVarWert("Anzahl", "") { FormularfeldBleiben = true, FeldBreite = 70 });
            }

            else if (anzahl > 0)
            {
                variablenListe.Add(new BT_DruckVarWert("Anzahl", anzahl.ToString()));
            }

            else
            {
                variablenListe.Add(new BT_DruckVarWert("Anzahl", "") { FormularfeldBleiben = true, FeldBreite = 70 });
            }
            #endregion

            #region 2.11 BOX 2: Produktname
            // Group 2 gets its own NUE entry with the same IstNbl() choice as group 1.
            if (_hvProd.IstNbl())
            {
                variablenListe.Add(new BT_DruckVarWert("NUE", "NÜRNBERGER Beamten"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("NUE", "NÜRNBERGER"));
            }
            #endregion

            // as yields null when TAA is not a BT_Antrag, and Datum then stays a blank field of
            // width 280.
            BT_Antrag _Antrag = TAA as BT_Antrag;

            #region Datum

            if (_Antrag != null && _Antrag.Antragsdatum_DateTime != null)
            {
                // Same date format as the birth dates: day and month zero-padded, four-digit year,
                // literal dots.
                variablenListe.Add(new BT_DruckVarWert("Datum", _Antrag.Antragsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Datum", "") { FormularfeldBleiben = true, FeldBreite = 280 });
            }
            #endregion 

            #region 2.12. BOX 3 und 4. Optische Hervorhebung Unterschrift Antragsteller/gesetzlicher Vertreter

            // Both entries carry no value, only a FeldQuickInfo text for the applicant and for the
            // legal representative. Their names GN056VN and GN056GV match the objects that the
            // signature block below may remove.
            variablenListe.Add(new BT_DruckVarWert("GN056VN") { FeldQuickInfo = "Antragsteller(in)" });
            variablenListe.Add(new BT_DruckVarWert("GN056GV") { FeldQuickInfo = "Gestzliche/r Vertreter(in)" });
            #endregion
     
            #region Unterschriften

            // If no signature is needed on the permanent subsidy application for _hvProd, both
            // signature objects are marked with DeleteObj. Otherwise only the legal
            // representative's object is removed, and only when insuredPerson reports that no such
            // signature is needed. When both checks call for signatures, both objects stay.
            if (!IstUnterschriftAufDauerzulagenantragNoetig(_hvProd))
            {
                erweiterung = new BT_DruckInfoErweitert("GN056VN");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.Unterschrift;
                erweiterung.DeleteObj = true;
                infoGruppen.AddGruppeelemente(erweiterung);

                erweiterung = new BT_DruckInfoErweitert("GN056GV");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.Unterschrift;
                erweiterung.DeleteObj = true;
                infoGruppen.AddGruppeelemente(erweiterung);
            }
            else if (!insuredPerson.IstUnterschriftGesetzlicherVertreterNoetig())
            {
                erweiterung = new BT_DruckInfoErweitert("GN056GV");
                erweiterung.ZusatzInfo = BT_BausteinZusatzInfo.Unterschrift;
                erweiterung.DeleteObj = true;
                infoGruppen.AddGruppeelemente(erweiterung);
            }

            #endregion

            // Group 2 receives its list and is appended after group 1. The child output below runs
            // only after both groups are in m_variantenListe.
            infoGruppen.VariablenListe = variablenListe;
            m_variantenListe.Add(infoGruppen);

            #endregion

            #region Kinder

            BT_Person k = null;

            // With counted children, each child whose Zuordnung matches Kunde.PartnerID gets one
            // AusgabeKinderBeratungsbogen call. The count itself was taken against
            // VersicherungsNehmer.PartnerID, while this loop filters on Kunde.PartnerID.
            if (anzahl > 0)
            {
                foreach (BT_Kind child in ((BT_ZulagenRente)_elProdHv).ZulagenDaten.Kinder)
                {
                    if (child.Zuordnung != null && child.Zuordnung.PartnerID == Kunde.PartnerID)
                    {
                        // Single throws InvalidOperationException unless exactly one partner in
                        // PartnerListe has the child's PartnerID. as BT_Person yields null for a
                        // partner of another type, and that null is passed on.
                        k = PartnerListe.Where(person => person.PartnerID.Equals(child.PartnerID)).Single() as BT_Person;

                        // Because of the filter, the third and fourth arguments always carry the
                        // same partner ID. The second argument is 0 here, unlike the 1 of the call
                        // without children.
                        AusgabeKinderBeratungsbogen(k, 0, Kunde.PartnerID, child.Zuordnung.PartnerID);
                    }
                }
            }
            else if (kinderkreuz == 1)
            {
                // When no child was counted but kinderkreuz is set, a single call with a null
                // person, 1 and two empty strings is made instead of one call per child.
                AusgabeKinderBeratungsbogen(null, 1, "", "");
            }

            #endregion
        }
    }
}
