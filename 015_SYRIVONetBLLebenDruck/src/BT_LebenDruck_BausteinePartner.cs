/*
 * Builds one print building block for a person on a form and queues it with the blocks that follow
 * it. The variable list is filled with name, contact, birth, nationality, gender, marital-status
 * and address values, and most entries are bound to a form field whose name ends in _nummer.
 * Missing data mostly yields empty placeholders, so those fields are still emitted. The grouping
 * flags on the block depend on whether the product is bAV and on whether this person opens the
 * group. After the block is appended to m_variantenListe, several further blocks are added for the
 * same person and product, and whichever block was appended last is marked as closing the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;


using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;

using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// _person may be null, and the method then emits empty placeholders for every personal
        /// field; _produkt is dereferenced unconditionally, so it must not be null. _nummer is
        /// appended to most form field names, so two persons printed with 1 and 2 get distinct
        /// fields such as CA_NachnameVP1 and CA_NachnameVP2.
        /// </summary>
        private void AusgebenBausteinBT000_100_A4_4(BT_Person _person, bool _erstesElementInGruppe, BT_DruckInfo _fuss, SYRIVO.Net.DM.Bipro.Leben.BT_Produkt _produkt, int _nummer)
        {
            // The report key, variant number and spacing are fixed for this block; only the
            // footer, the grouping flags and the variables vary per call.
            var variante100 = new BT_DruckInfo("0_100A4.4")
            {
                VariantenNrInReport = 135,
                Abstand = BT_BausteinAbstand.KeinAbstand,
            };

            // When _fuss is null, FussBaustein keeps whatever value the constructor gave it rather
            // than being cleared.
            if (_fuss != null)
                variante100.FussBaustein = _fuss;

            // For bAV products, the first person's block opens its group without extra flags, and
            // every later person's block is appended to that group and marked as its last member.
            // Other products always append, and only the first element also marks the start of the
            // group.
            if (_produkt.IstBav())
            {
                if (!_erstesElementInGruppe)
                {
                    variante100.AnGruppeAnhaengen = true;
                    variante100.LetzterBausteinInGruppe = true;
                }
            }
            else
            {
                if (_erstesElementInGruppe)
                    variante100.ErsterBausteinInGruppe = true;
                variante100.AnGruppeAnhaengen = true;
            }



            // The list is attached to the variant before it is filled; the variant holds the
            // reference, so every Add below ends up in the printed block.
            List<BT_DruckVarWert> VariablenListe = new List<BT_DruckVarWert>();
            variante100.VariablenListe = VariablenListe;

            // The address parts start empty and are filled only from a non-empty first address
            // entry. They are written out after the person branch, so a null person or a missing
            // address still produces empty, editable address fields.
            string strasse = "";
            string hausnummer = "";
            string land = "";
            string plz = "";
            string ort = "";

            if ((_person != null))
            {
                // Only the first Anschrift entry is used; any further addresses are ignored. Each
                // part is copied only when it is non-empty, so an empty source value leaves the
                // default "" in place.
                if (((_person.Anschrift).Count > 0) && ((_person.Anschrift)[0] != null))
                {

                    if (!string.IsNullOrEmpty(((_person.Anschrift)[0]).Strasse))
                    {
                        strasse = ((_person.Anschrift)[0]).Strasse;
                    }
                    if (!string.IsNullOrEmpty(((_person.Anschrift)[0]).Hausnummer))
                    {
                        hausnummer = ((_person.Anschrift)[0]).Hausnummer;
                    }
                    // The country enum is turned into its display text first; an empty text keeps
                    // land at "", which later produces the editable placeholder.
                    if (!string.IsNullOrEmpty(BT_EnumToString.Land(((_person.Anschrift)[0]).Land)))
                    {
                        land = BT_EnumToString.Land(((_person.Anschrift)[0]).Land);
                    }
                    if (!string.IsNullOrEmpty(((_person.Anschrift)[0]).Postleitzahl))
                    {
                        plz = ((_person.Anschrift)[0]).Postleitzahl;
                    }
                    if (!string.IsNullOrEmpty(((_person.Anschrift)[0]).Ort))
                    {
                        ort = ((_person.Anschrift)[0]).Ort;
                    }
                }

                // Kommunikationsverbindung 
                var kom = _person.GetTelefonverbindungen().ToArray();

                // Empty-value fields are always marked FormularfeldBleiben = true, while filled
                // fields follow _antragCloud. The same split repeats for every text field below.
                if (string.IsNullOrWhiteSpace(_person.Telefon1()) == true)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Telefon1", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TelefonVP" + _nummer });
                    // GPM_tel1 carries no form field settings and stays blank whenever Telefon1 is
                    // blank.
                    VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Telefon1", _person.Telefon1())
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_TelefonVP" + _nummer });
                    // kom holds the phone entries Telefon1() and Telefon2() read; index 0 is the
                    // entry behind Telefon1().
                    VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", BT_EnumToString.TelefonKommunikationstyp(kom[0].ArtID)));
                }
                // Telefon2 maps to the form field CA_HandyVP plus the person number, not to a
                // field named after Telefon2.
                if (string.IsNullOrWhiteSpace(_person.Telefon2()) == true)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Telefon2", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HandyVP" + _nummer });
                    VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Telefon2", _person.Telefon2())
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_HandyVP" + _nummer });
                    // Telefon2 takes its type label from kom[1], the entry behind Telefon2().
                    VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", BT_EnumToString.TelefonKommunikationstyp(kom[1].ArtID)));
                }
                // EMail uses the wider 1330 field width, as do Nation and Ort in the person
                // branch.
                if (string.IsNullOrWhiteSpace(_person.EMail()) == true)
                {
                    VariablenListe.Add(new BT_DruckVarWert("EMail", "")
                    { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_EMailVP" + _nummer });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("EMail", _person.EMail())
                    { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_EMailVP" + _nummer });
                }

                // Name, Vorname and Titel each fall back to an empty, editable field when blank or
                // whitespace-only.
                if (string.IsNullOrWhiteSpace(_person.Name) == true)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Nachname", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NachnameVP" + _nummer });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Nachname", _person.Name)
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_NachnameVP" + _nummer });
                }
                if (string.IsNullOrWhiteSpace(_person.Vorname) == true)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Vorname", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_VornameVP" + _nummer });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Vorname", _person.Vorname)
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_VornameVP" + _nummer });
                }
                if (string.IsNullOrWhiteSpace(_person.Titel) == true)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Titel", "")
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TitelVP" + _nummer });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Titel", _person.Titel)
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_TitelVP" + _nummer });
                }

                // Geschlecht takes precedence over Anrede, and Anrede is only consulted when no
                // Geschlecht is set. A set value that matches no case, in either switch, adds no
                // gender checkbox at all. Only the case where both are missing adds two unchecked,
                // editable boxes.
                if (_person.Geschlecht.HasValue)
                {
                    switch (_person.Geschlecht)
                    {
                        case BT_ST_Geschlecht.Maennlich_1:
                            // Both checkboxes share one form field name, and the checked one is
                            // added first. Value 1 means checked and 0 unchecked.
                            VariablenListe.Add(new BT_DruckVarWert("KMann", 1)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });
                            VariablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });

                            break;
                        case BT_ST_Geschlecht.Weiblich_2:
                            VariablenListe.Add(new BT_DruckVarWert("KFrau", 1)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });
                            VariablenListe.Add(new BT_DruckVarWert("KMann", 0)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });
                            break;

                        default:
                            break;
                    }
                }
                else if (_person.Anrede.HasValue)
                {
                    switch (_person.Anrede)
                    {
                        case BT_ST_Anredeschluessel.Herr_1:
                            VariablenListe.Add(new BT_DruckVarWert("KMann", 1)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });
                            VariablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });

                            break;
                        case BT_ST_Anredeschluessel.Frau_2:
                        // Fraeulein_5 falls through to the Frau_2 handling, so both salutations
                        // check KFrau.
                        case BT_ST_Anredeschluessel.Fraeulein_5:

                            VariablenListe.Add(new BT_DruckVarWert("KFrau", 1)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });
                            VariablenListe.Add(new BT_DruckVarWert("KMann", 0)
                            { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_GeschlechtVP" + _nummer });
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // Reached only when neither Geschlecht nor Anrede has a value.
                    VariablenListe.Add(new BT_DruckVarWert("KMann", 0)
                    { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_GeschlechtVP" + _nummer });
                    VariablenListe.Add(new BT_DruckVarWert("KFrau", 0)
                    { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_GeschlechtVP" + _nummer });
                }

                // A known birth date is printed as text in day.month.year form, for example 7
                // March 1980 becomes "07.03.1980". That filled entry sets no field name, width or
                // FormularfeldBleiben; only the missing date gets an editable CA_GebDatVP field.
                VariablenListe.Add(!_person.Geburtsdatum_DateTime.HasValue ? 
                    new BT_DruckVarWert("GebDat", null) { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebDatVP" + _nummer } : 
                    new BT_DruckVarWert("GebDat", _person.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));

                // GebOrt and GebLand use null rather than "" as the empty value, with the field
                // still marked to stay editable.
                if (!string.IsNullOrWhiteSpace(_person.Geburtsort))
                {
                    VariablenListe.Add(new BT_DruckVarWert("GebOrt", _person.Geburtsort)
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_GebOrtVP" + _nummer });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("GebOrt", null)
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebOrtVP" + _nummer });
                }
                if (!string.IsNullOrWhiteSpace(BT_EnumToString.Land(_person.Geburtsland)))
                {
                    VariablenListe.Add(new BT_DruckVarWert("GebLand", BT_EnumToString.Land(_person.Geburtsland))
                    { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_GebLandVP" + _nummer });
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("GebLand", null)
                    { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebLandVP" + _nummer });
                }
                // The entry age comes from BT_EintrittsalterHV for this product and person, and it
                // is computed again for the output. For example, 42 prints as "42 Jahre". A
                // negative result produces an empty value bound to CA_Eintrittsalter_Kind, which
                // has no person number and no FormularfeldBleiben setting.
                if (BT_EintrittsalterHV.Eintrittsalter(_produkt, _person) >= 0)
                {
                    VariablenListe.Add(new BT_DruckVarWert("Eintrittsalter", BT_EintrittsalterHV.Eintrittsalter(_produkt, _person) + " Jahre"));
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Eintrittsalter", null)
                    { FeldBreite = 480, FeldName = "CA_Eintrittsalter_Kind" });
                }
                // The nationality enum is converted to text once for this test, and again for each
                // branch below. An empty text yields an empty, editable Nation field.
                if (string.IsNullOrWhiteSpace(BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit)))
                {
                    VariablenListe.Add(new BT_DruckVarWert("Nation", "")
                    { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_NationVP" + _nummer });
                }
                else
                {
                    // Contains is an ordinal, case-sensitive substring test on the display text.
                    // Any nationality whose text includes "sonstige" prints the free-text
                    // SonstigeStaatsangehoerigkeit instead, or an empty editable field when that
                    // text is null.
                    if (BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit).Contains("sonstige"))
                    {
                        if (_person.SonstigeStaatsangehoerigkeit != null)
                        {
                            VariablenListe.Add(new BT_DruckVarWert("Nation", _person.SonstigeStaatsangehoerigkeit)
                            { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_NationVP" + _nummer });
                        }
                        else
                        {
                            VariablenListe.Add(new BT_DruckVarWert("Nation", "")
                            { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_NationVP" + _nummer });
                        }
                    }
                    else
                    {
                        VariablenListe.Add(new BT_DruckVarWert("Nation", BT_EnumToString.Staatsangehoerigkeit(_person.Staatsangehoerigkeit))
                        { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_NationVP" + _nummer });
                    }
                }

                // Only the last BT_BestandsaktionDaten entry counts. When its
                // EvradorBestandsaktion flag is true, marital status is never printed, and both
                // boxes stay unchecked and editable even if a value is known.
                var aktion = Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault();

                bool familienstand = true;
                // With no BT_BestandsaktionDaten entry at all, familienstand stays true and
                // marital status is printed when known.
                if (aktion != null)
                {
                    if (aktion.EvradorBestandsaktion == true)
                    {
                        familienstand = false;
                    }
                }

                // The marital checkboxes are filled only when a Familienstand exists and the flag
                // above still allows it. Otherwise both boxes are emitted unchecked and editable.
                if (_person.Familienstand.HasValue && familienstand)
                {
                    // A married person or one in a registered partnership checks Kverheiratet.
                    // Every other known status, such as single or widowed, checks
                    // Knichtverheiratet.
                    if (_person.IstVerheiratetInEingetragenerLebenspartnerschaft() == true)
                    {
                        VariablenListe.Add(new BT_DruckVarWert("Kverheiratet", 1)
                        { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP" + _nummer });
                        VariablenListe.Add(new BT_DruckVarWert("Knichtverheiratet", 0)
                        { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP" + _nummer });
                    }
                    else
                    {
                        VariablenListe.Add(new BT_DruckVarWert("Knichtverheiratet", 1)
                        { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP" + _nummer });
                        VariablenListe.Add(new BT_DruckVarWert("Kverheiratet", 0)
                        { Checkbox = true, FormularfeldBleiben = _antragCloud, FeldName = "CA_FamStandVP" + _nummer });
                    }
                }
                else
                {
                    VariablenListe.Add(new BT_DruckVarWert("Knichtverheiratet", 0)
                    { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_FamStandVP" + _nummer });
                    VariablenListe.Add(new BT_DruckVarWert("Kverheiratet", 0)
                    { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_FamStandVP" + _nummer });
                }           
            }
            else
            {
                // The no-person branch sets CA_EintrittsalterVP with _nummer and a Nation width of
                // 480, whereas the person branch uses 1330. It also omits both gender checkboxes.
                VariablenListe.Add(new BT_DruckVarWert("Nachname", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NachnameVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Vorname", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_VornameVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Titel", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TitelVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("GebDat", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebDatVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Eintrittsalter", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_EintrittsalterVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("GebOrt", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebOrtVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("GebLand", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_GebLandVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Nation", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_NationVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Telefon1", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_TelefonVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("GPM_tel1", ""));
                VariablenListe.Add(new BT_DruckVarWert("Telefon2", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HandyVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("GPM_tel2", ""));
                VariablenListe.Add(new BT_DruckVarWert("EMail", "")
                { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_EMailVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Knichtverheiratet", 0)
                { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_FamStandVP" + _nummer });
                VariablenListe.Add(new BT_DruckVarWert("Kverheiratet", 0)
                { Checkbox = true, FormularfeldBleiben = true, FeldName = "CA_FamStandVP" + _nummer });
            }

            
            // The address fields run for both branches, with or without a person. A null person
            // therefore still gets Strasse, Hausnummer, LandKennzeichen, Plz and Ort as empty,
            // editable fields with the person number.
            if (string.IsNullOrWhiteSpace(strasse) == true)
            {
                VariablenListe.Add(new BT_DruckVarWert("Strasse", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_StrasseVP" + _nummer });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Strasse", strasse)
                { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_StrasseVP" + _nummer });
            }
            if (string.IsNullOrWhiteSpace(hausnummer) == true)
            {
                VariablenListe.Add(new BT_DruckVarWert("Hausnummer", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_HausnummerVP" + _nummer });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Hausnummer", hausnummer)
                { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_HausnummerVP" + _nummer });
            }
            // The country display text goes into LandKennzeichen; in this block it comes only from
            // the first address entry.
            if (string.IsNullOrWhiteSpace(land) == true)
            {
                VariablenListe.Add(new BT_DruckVarWert("LandKennzeichen", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_LandKennzeichenVP" + _nummer });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("LandKennzeichen", land)
                { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_LandKennzeichenVP" + _nummer });
            }
            if (string.IsNullOrWhiteSpace(plz) == true)
            {
                VariablenListe.Add(new BT_DruckVarWert("Plz", "")
                { FeldBreite = 480, FormularfeldBleiben = true, FeldName = "CA_PlzVP" + _nummer });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Plz", plz)
                { FeldBreite = 480, FormularfeldBleiben = _antragCloud, FeldName = "CA_PlzVP" + _nummer });
            }
            // Ort is the only address field using the 1330 width; the other address fields use
            // 480.
            if (string.IsNullOrWhiteSpace(ort) == true)
            {
                VariablenListe.Add(new BT_DruckVarWert("Ort", "")
                { FeldBreite = 1330, FormularfeldBleiben = true, FeldName = "CA_OrtVP" + _nummer });
            }
            else
            {
                VariablenListe.Add(new BT_DruckVarWert("Ort", ort)
                { FeldBreite = 1330, FormularfeldBleiben = _antragCloud, FeldName = "CA_OrtVP" + _nummer });
            }

            // The block must be appended before the calls below run, so that it precedes their
            // blocks in m_variantenListe and the final group flag lands on the right entry.
            this.m_variantenListe.Add(variante100);

            // The follow-up blocks for this person and product are added in a fixed order after
            // the partner block, and each receives the same footer.
            AusgebenBausteinBT000_100_A4k(_produkt, _person, _fuss);

            // Both Z42 blocks receive true and the person number, unlike A4k, which receives
            // neither.
            LiefereBausteinBT000_100_Z42(_produkt, _person, true, _fuss, _nummer);
            LiefereBausteinBT000_100_Z42a(_produkt, _person, true, _fuss, _nummer);

            // A4b receives 0 as its number argument instead of _nummer, while A4d below receives
            // _nummer.
            AusgebenBausteinBT000_100_A4b(_person, _produkt, _fuss, 0);

            AusgebenBausteinBT000_100_A4d(_person, _produkt, _fuss, _nummer);

            // Marks whichever block was appended last as the end of the group, either this partner
            // block or one added by the calls above. Last() cannot throw here, because variante100
            // was appended just before.
            m_variantenListe.Last().LetzterBausteinInGruppe = true;


        }




    }
}
