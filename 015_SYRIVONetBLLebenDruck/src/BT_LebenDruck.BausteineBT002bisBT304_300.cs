/*
 * Each public method builds one print building block for a life-insurance product document and
 * appends it to the shared m_variantenListe. Most methods create a BT_DruckInfoGruppen with its
 * own report variant number, spacing, footer block and an inner BT_DruckInfoErweitert table; one
 * method appends a bare table instead. Each table row is driven by a LiefereTextVariable getter: a
 * blank or whitespace result registers a deletion of that row, otherwise the text becomes a named
 * print variable. Amounts read from the product's elementary products are formatted with "N0" or
 * "N2" in the current culture. Blocks are collected in the order callers invoke these methods.
 */
using SYRIVO.Net.DM.Druck;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BL.LebenBasis.BT_LebenBasis
    {
        #region Bausteine

        /// <summary>
        /// BT002_300_EAB_B1
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_druckInfFuss"></param>
        public void LiefereBausteinBT002_300_EAB_B1(DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // The group carries the print variables, and the inner table built below carries the
            // row deletions; both are filled before the table is attached to the group at the end.
            BT_DruckInfoGruppen fGruppe = new BT_DruckInfoGruppen("2_EAB1.2");
            // Report variant number of this block; each method in this region sets a different
            // one.
            fGruppe.VariantenNrInReport = 1600;
            fGruppe.AnGruppeAnhaengen = true;
            fGruppe.Abstand = BT_BausteinAbstand.AbstandNach;

            // The footer block is assigned without a null check, so whatever the caller passes,
            // null included, is stored on the group.
            fGruppe.FussBaustein = _druckInfFuss;
            // The table is named "Tabelle" and flagged KorrigiereHoehe; it receives only row
            // deletions, and no variables of its own.
            BT_DruckInfoErweitert fTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle");
            fTabelle.ZusatzInfo = BT_BausteinZusatzInfo.KorrigiereHoehe;
            // Rows are tested from the highest index down: Z12 to row 9, Z11 to 8, BT000 Z4 to 7,
            // BT000 Z3 to 6, Z10 to 5, Z9 to 4, Z3 to 3 and Z2 to 2. Row 1 is never removed here.
            // Each getter is called twice, once for the blank check and once for the value.
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z12()))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(9, 1); 
            }
            else
            {

                // The variable name passed here must match the placeholder in the report template,
                // so it is not derived from the getter name.
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z12", LiefereTextVariableBT005_300_EAB_Z12()));
            }

            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z11()))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(8, 1); 
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z11", LiefereTextVariableBT005_300_EAB_Z11()));
            }
            // The BT000 getters take the product, while most BT005 getters here take no argument
            // and read their data from the instance.
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAB_Z4(_prod)))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(7, 1); 
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z4", LiefereTextVariableBT000_300_EAB_Z4(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAB_Z3(_prod)))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(6, 1); 
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAB.Z3", LiefereTextVariableBT000_300_EAB_Z3(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z10(_prod)))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(5, 1); 
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z10", LiefereTextVariableBT005_300_EAB_Z10(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z9()))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(4, 1);
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z9", LiefereTextVariableBT005_300_EAB_Z9()));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z3()))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(3, 1); 
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z3", LiefereTextVariableBT005_300_EAB_Z3()));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAB_Z2()))
            {
                //Text entfernen
                fTabelle.AddDeleteZeile(2, 1); 
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAB.Z2", LiefereTextVariableBT005_300_EAB_Z2()));
            }
            // The table is attached only after all deletions are registered, and the group is
            // appended last, so a half-built block never reaches m_variantenListe.
            fGruppe.AddGruppeelemente(fTabelle);
            // m_variantenListe is shared by every method in this class, so its order follows the
            // order of the calls.
            this.m_variantenListe.Add(fGruppe);
        }

        /// <summary>
        /// BT005_300_EAE_B2
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_kv"></param>
        /// <param name="_kundenentscheidung"></param>
        /// <param name="_druckInfFuss"></param>
        public void LiefereBausteinBT005_300_A003(DM.Bipro.Leben.BT_Produkt _prod, 
                                                  DM.Bipro.Kranken.BT_Tarif _kv, 
                                                  bool _kundenentscheidung, 
                                                  BT_DruckInfo _druckInfFuss)
        {
            // The main insurance and its insured person are resolved once and reused for the Z1
            // amount and for the accident and quick-help benefit lookups further down.
            DM.Bipro.Leben.BT_Elementarprodukt fEProd = _prod.GetHauptVersicherung();
            DM.Bipro.Partner.BT_Person fVersicherterHV = _prod.GetVersichertePersonHV(this.PartnerListe);

            // Unlike the other methods, this block is a single table with no surrounding group.
            // Spacing, the footer and KorrigiereHoehe are therefore set directly on the table, and
            // its variables go into the table's own list.
            BT_DruckInfoErweitert fTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("5_A003");
            fTabelle.VariantenNrInReport = 5502;
            fTabelle.AnGruppeAnhaengen = true;
            fTabelle.Abstand = BT_BausteinAbstand.AbstandNach;
            fTabelle.ZusatzInfo = BT_BausteinZusatzInfo.KorrigiereHoehe;

            // Rows run from 7 (Z8) down to 1 (Z2); each EAE text variable that is kept is paired
            // with an EAK variable holding the matching amount.
            fTabelle.FussBaustein = _druckInfFuss;

            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z8()))
            {//Text entfernen
                fTabelle.AddDeleteZeile(7, 1);
            }
            else
            {
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z8", this.LiefereTextVariableBT005_300_EAE_Z8()));
                // Defaults to 0 when the accident supplement has no elementary product, so the
                // amount column then prints "0".
                decimal fVsumme = 0;
                // FirstOrDefault takes only the first elementary product of the accident
                // supplement; any further ones are ignored.
                DM.Bipro.Tarifierung.BT_Elementarprodukt fSofortVerEProd = (from f in this.TAA.GetUnfallZusatzProdukt().Elementarprodukt
                                                                                        select f).FirstOrDefault();
                if (fSofortVerEProd != null)
                {
                    // The personal-injury coverage sum is the value that is read here.
                    fVsumme = fSofortVerEProd.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden);
                }
                // "N0" rounds to whole units with group separators in the current culture, e.g.
                // 150000 prints as "150,000" under en-US or "150.000" under de-DE.
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z8", fVsumme.ToString("N0")));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z7(_kv)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(6, 1);
            }
            else
            {
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z7", this.LiefereTextVariableBT005_300_EAE_Z7(_kv)));
                // Daily sickness allowance of the passed health tariff. It is only read once the
                // Z7 text is not blank, so _kv is not touched when that row is removed.
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z7", _kv.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld).ToString("N0")));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z6(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(5, 1);
            }
            else
            {
                // The accident pension is looked up only when row 5 stays, and it is resolved for
                // the insured person of the main insurance.
                DM.Bipro.Leben.BT_ArbeitskraftAbsicherung fUnfallrente = _prod.GetUnfallrenteUR(fVersicherterHV);
                // Monthly guaranteed pension formatted with "N2", e.g. 1250.5 prints as "1,250.50"
                // under en-US.
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z6", fUnfallrente.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z6", this.LiefereTextVariableBT005_300_EAE_Z6(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z5(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(4, 1);
            }
            else
            {
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z5", this.LiefereTextVariableBT005_300_EAE_Z5(_prod)));
                // Z5a (amount) and Z5b (unit label) are set as a pair, and the branch decides
                // both. With a quick-help pension, the monthly guaranteed pension is shown with
                // "EUR/Monat". Otherwise the immediate benefit of SH or SHR is shown with "EUR".
                if (_prod.HatSchnellHilfeRente(fVersicherterHV))
                {
                    fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z5b", "EUR/Monat"));
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung fKarenzRente = _prod.GetSchnellHilfeRenteSHR(fVersicherterHV);
                    fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z5a", fKarenzRente.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));
                }
                else
                {
                    fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z5b", "EUR"));
                    DM.Bipro.Leben.BT_ArbeitskraftAbsicherung fSHL = _prod.GetSchnellHilfeSHOderSHR(fVersicherterHV);
                    // The immediate-benefit basis is used here, so the value is a one-off amount
                    // rather than a monthly one; that matches the "EUR" label.
                    fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z5a", fSHL.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).ToString("N2")));
                }
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z4(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(3, 1);
            }
            else
            {
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z4", this.LiefereTextVariableBT005_300_EAE_Z4(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z3(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(2, 1);
            }
            else
            {
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z3", this.LiefereTextVariableBT005_300_EAE_Z3(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT005_300_EAE_Z2(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(1, 1);
            }
            else
            {
                fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z2", this.LiefereTextVariableBT005_300_EAE_Z2(_prod)));
            }
            // Row 0 with Z1 and the main insurance amount is never deleted, so this table always
            // keeps at least one content row.
            fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAE.Z1", this.LiefereTextVariableBT005_300_EAE_Z1(_prod)));
            // The main insurance's monthly guaranteed pension, taken from the elementary product
            // resolved at the start.
            fTabelle.VariablenListe.Add(new BT_DruckVarWert("BT005_300_EAK.Z1", fEProd.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8).ToString("N2")));

            // Without a customer decision, columns are removed via AddDeleteSpalte(2, 3), column 1
            // is set to width 1650 and SpaltenSetzen is switched on. All three are set only in
            // this case; with a decision the table keeps its column layout.
            if (!_kundenentscheidung)
            {
                fTabelle.AddDeleteSpalte(2, 3);
                fTabelle.SpaltenBreiteSetzen(1, 1650);

                fTabelle.SpaltenSetzen = true;
            }
            // The table itself is appended, since there is no group here.
            m_variantenListe.Add(fTabelle);
        }

        /// <summary>
        /// BT006_300_EAW_B1
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_druckInfFuss"></param>
        public void LiefereBaustein_BT006_300_EAW_Z1(DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // Field width for empty text fields, cast to int (380) when each variable is created.
            decimal fWidth = 380;
            // The same value is passed to all seven checkbox fields below.
            int fChecked = 0;

            String fStrMedizinischTagessatzKrankenpflegeI = "";
            String fMedizinischTagessatzKrankenpflegeII = "";
            String fMedizinischTagessatzKrankenpflegeIII = "";
            String fMedizinischTagessatzKrankenpflegeStationaeren = "";

            // This group uses AbstandVorUndNach and does not set AnGruppeAnhaengen, unlike the
            // other blocks in this region.
            BT_DruckInfoGruppen fGruppe = new BT_DruckInfoGruppen("6_EAWZ1.2");
            fGruppe.VariantenNrInReport = 6100;
            fGruppe.Abstand = BT_BausteinAbstand.AbstandVorUndNach;
            // The footer is assigned only when one is passed, so a null argument leaves the
            // group's existing FussBaustein as it is.
            if (_druckInfFuss != null)
            {
                fGruppe.FussBaustein = _druckInfFuss;
            }
            // The group's variable list is replaced by a new list. Adds through fVariablen land in
            // the group because both refer to the same list.
            List<BT_DruckVarWert> fVariablen = new List<BT_DruckVarWert>();
            fGruppe.VariablenListe = fVariablen;

            #region Bausteinvariablen

            // An empty daily-rate value is still added, but with FormularfeldBleiben set and a
            // fixed FeldBreite, so the field stays in the form. A non-empty value is added as
            // plain text without these settings.
            if (String.IsNullOrWhiteSpace(fStrMedizinischTagessatzKrankenpflegeI))
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzPI", "") { FormularfeldBleiben = true, FeldBreite = (int)fWidth });
            }
            else
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzPI", fStrMedizinischTagessatzKrankenpflegeI));
            }
            if (String.IsNullOrWhiteSpace(fMedizinischTagessatzKrankenpflegeII))
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzPII", "") { FormularfeldBleiben = true, FeldBreite = (int)fWidth });
            }
            else
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzPII", fMedizinischTagessatzKrankenpflegeII));
            }
            if (String.IsNullOrWhiteSpace(fMedizinischTagessatzKrankenpflegeIII))
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzPIII", "") { FormularfeldBleiben = true, FeldBreite = (int)fWidth });
            }
            else
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzPIII", fMedizinischTagessatzKrankenpflegeIII));
            }
            if (String.IsNullOrWhiteSpace(fMedizinischTagessatzKrankenpflegeStationaeren))
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzStationaer", "") { FormularfeldBleiben = true, FeldBreite = (int)fWidth });
            }
            else
            {
                fVariablen.Add(new BT_DruckVarWert("TagessatzStationaer", fMedizinischTagessatzKrankenpflegeStationaeren));
            }
            // Checkbox variables use the int constructor overload with Checkbox set.
            fVariablen.Add(new BT_DruckVarWert("KPflegeTagegeldJN", fChecked) { Checkbox = true });
            fVariablen.Add(new BT_DruckVarWert("KPflegeStationaer", fChecked) { Checkbox = true });
            fVariablen.Add(new BT_DruckVarWert("KPflegeTagegeld", fChecked) { Checkbox = true });
            fVariablen.Add(new BT_DruckVarWert("KTagegeldPI", fChecked) { Checkbox = true });
            fVariablen.Add(new BT_DruckVarWert("KTagegeldPII", fChecked) { Checkbox = true });
            fVariablen.Add(new BT_DruckVarWert("KTagegeldPIII", fChecked) { Checkbox = true });
            fVariablen.Add(new BT_DruckVarWert("KTagegeldStationaer", fChecked) { Checkbox = true });
            #endregion Bausteinvariablen
            // Only the group is appended; this block has no inner table and no row deletions.
            this.m_variantenListe.Add(fGruppe);
        }

        /// <summary>
        /// BT006_300_EAE_B2
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_druckInfFuss"></param>
        public void LiefereBausteinBT006_300_A003(DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // The group takes the variables; the inner table created below takes the row
            // deletions.
            BT_DruckInfoGruppen fGruppe = new BT_DruckInfoGruppen("6_A003");

            fGruppe.VariantenNrInReport = 6010;
            fGruppe.AnGruppeAnhaengen = true;
            fGruppe.Abstand = BT_BausteinAbstand.AbstandNach;

            fGruppe.FussBaustein = _druckInfFuss;

            #region Bausteinvariablen
            // The text variables in this method are read from _hvProd; the _prod parameter is used
            // only for the care-pension lookup further down.
            fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z1", this.LiefereTextVariableBT006_300_EAE_Z1(_hvProd)));
            BT_DruckInfoErweitert fTabelle = new BT_DruckInfoErweitert("Tabelle");
            fTabelle.ZusatzInfo = BT_BausteinZusatzInfo.KorrigiereHoehe;
            // The conditions here are inverted compared with the BT005 blocks: a non-blank text
            // adds the variable, and the else branch deletes the row. Rows run from 8 (Z3) down to
            // 2 (Z4), with the BT000 Z7 text on row 6.
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT006_300_EAE_Z3(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z3", this.LiefereTextVariableBT006_300_EAE_Z3(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(8, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT006_300_EAE_Z2(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z2", this.LiefereTextVariableBT006_300_EAE_Z2(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(7, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT000_300_EAE_Z7(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT000_300_EAE.Z7", this.LiefereTextVariableBT000_300_EAE_Z7(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(6, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT006_300_EAE_Z7(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z7", this.LiefereTextVariableBT006_300_EAE_Z7(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(5, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT006_300_EAE_Z6(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z6", this.LiefereTextVariableBT006_300_EAE_Z6(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(4, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT006_300_EAE_Z5(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z5", this.LiefereTextVariableBT006_300_EAE_Z5(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(3, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT006_300_EAE_Z4(_hvProd)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z4", this.LiefereTextVariableBT006_300_EAE_Z4(_hvProd)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(2, 1);
            }


            // Stays 0 when there is no care coverage or no matching entry, and then prints "0.00".
            decimal fWertPflegeIII = 0;
            // The care coverage is taken from the main insurance of the passed product.
            DM.Bipro.Leben.BT_PflegeAbsicherung fPflege = _prod.GetPflegeAbsicherungHV();
            if (fPflege != null)
            {
                // An entry counts only if all four conditions hold: it is a level-3 guaranteed
                // care pension, it has a value, its unit is percent and it is paid monthly. If
                // several entries match, the last one in the list wins, since each match
                // overwrites the value.
                foreach (var item in fPflege.VersicherungssummeOderLeistung)
                {
                    if (item.ArtID == DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3)
                    {
                        if (item.Wert.HasValue)
                        {
                            if (item.Werteinheit == DM.Bipro.Datentypen.BT_ST_Werteinheit.Prozent_10)
                            {
                                if (item.Auszahlungsweise == DM.Bipro.Datentypen.BT_ST_Zahlungsweise.Monatlich_8)
                                {
                                    fWertPflegeIII = item.Wert.Value;
                                }
                            }
                        }
                    }
                }
            }
            // Formatted with "N2", e.g. a matching value of 50 prints as "50.00".
            fGruppe.VariablenListe.Add(new BT_DruckVarWert("WertPflegeIII", fWertPflegeIII.ToString("N2")));
            fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT006_300_EAE.Z1", this.LiefereTextVariableBT006_300_EAE_Z1(_hvProd)));
            #endregion Bausteinvariablen
            // The table with its pending row deletions goes into the group before the group is
            // appended to the shared list.
            fGruppe.AddGruppeelemente(fTabelle);
            this.m_variantenListe.Add(fGruppe);
        }

        /// <summary>
        /// BT009_300_EAE_B1
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_druckInfFuss"></param>
        public void LiefereBausteinBT009_300_A004(DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // This block follows the same group-plus-table pattern, with four optional rows.
            BT_DruckInfoGruppen fGruppe = new BT_DruckInfoGruppen("9_A004");
            fGruppe.VariantenNrInReport = 7503;
            fGruppe.AnGruppeAnhaengen = true;
            fGruppe.Abstand = BT_BausteinAbstand.AbstandNach;

            fGruppe.FussBaustein = _druckInfFuss;

            BT_DruckInfoErweitert fTabelle = new BT_DruckInfoErweitert("Tabelle");
            fTabelle.ZusatzInfo = BT_BausteinZusatzInfo.KorrigiereHoehe;
            // Rows 4 to 1 map directly to Z4 to Z1, and even row 1 can be removed here. If all
            // four texts are blank, every row of the table is registered for deletion.
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT009_300_EAE_Z4(_prod)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAE.Z4", this.LiefereTextVariableBT009_300_EAE_Z4(_prod)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(4, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT009_300_EAE_Z3(_prod)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAE.Z3", this.LiefereTextVariableBT009_300_EAE_Z3(_prod)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(3, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT009_300_EAE_Z2(_prod)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAE.Z2", this.LiefereTextVariableBT009_300_EAE_Z2(_prod)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(2, 1);
            }
            if (!String.IsNullOrWhiteSpace(this.LiefereTextVariableBT009_300_EAE_Z1(_prod)))
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT009_300_EAE.Z1", this.LiefereTextVariableBT009_300_EAE_Z1(_prod)));
            }
            else
            {//Text entfernen
                fTabelle.AddDeleteZeile(1, 1);
            }
            // Attach the table before appending the group, as in the other grouped blocks.
            fGruppe.AddGruppeelemente(fTabelle);
            this.m_variantenListe.Add(fGruppe);
        }
        /// <summary>
        /// BT304_300_EAE_B1
        /// </summary>
        /// <param name="_prod"></param>
        /// <param name="_druckInfFuss"></param>
        public void LiefereBausteinsBT304_300_A004(DM.Bipro.Leben.BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            // Group with the death benefit and sum insured, plus an inner table with optional text
            // rows.
            BT_DruckInfoGruppen fGruppe = new BT_DruckInfoGruppen("304_A004");
            fGruppe.VariantenNrInReport = 4730;
            fGruppe.AnGruppeAnhaengen = true;
            fGruppe.Abstand = BT_BausteinAbstand.AbstandNach;

            fGruppe.FussBaustein = _druckInfFuss;

            BT_DruckInfoErweitert fTabelle = new SYRIVO.Net.DM.Druck.BT_DruckInfoErweitert("Tabelle");
            fTabelle.ZusatzInfo = BT_BausteinZusatzInfo.KorrigiereHoehe;

            // The main insurance is read once; both amounts below come from it and are added
            // regardless of which rows are removed.
            DM.Bipro.Leben.BT_Elementarprodukt fEProd = _prod.GetHauptVersicherung();
            // The mapping is Z4 to row 5, Z1 to row 4, Z3 to row 2 and Z2 to row 1; row 3 is never
            // removed by this method.
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT304_300_EAE_Z4(_prod)))
            {
                fTabelle.AddDeleteZeile(5, 1);
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAE.Z4", this.LiefereTextVariableBT304_300_EAE_Z4(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT304_300_EAE_Z1(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(4, 1);
            }
            else
            {
                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAE.Z1", this.LiefereTextVariableBT304_300_EAE_Z1(_prod)));
            }

            // Guaranteed death benefit formatted with "N0" plus " EUR", e.g. 25000 prints as
            // "25,000 EUR" under en-US.
            fGruppe.VariablenListe.Add(new BT_DruckVarWert("TodLeist", fEProd.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung).ToString("N0") + " EUR"));
            
            // Sum insured, formatted the same way as TodLeist.
            fGruppe.VariablenListe.Add(new BT_DruckVarWert("VSumme", fEProd.GetVersicherungssummeOderLeistungWert(DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme).ToString("N0") + " EUR"));

            // The rows are still handled in descending order; Z3 and Z2 come after the two amount
            // variables.
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT304_300_EAE_Z3(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(2, 1);
            }
            else
            {

                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAE.Z3", this.LiefereTextVariableBT304_300_EAE_Z3(_prod)));
            }
            if (String.IsNullOrWhiteSpace(this.LiefereTextVariableBT304_300_EAE_Z2(_prod)))
            {//Text entfernen
                fTabelle.AddDeleteZeile(1, 1);
            }
            else
            {

                fGruppe.VariablenListe.Add(new BT_DruckVarWert("BT304_300_EAE.Z2", this.LiefereTextVariableBT304_300_EAE_Z2(_prod)));
            }
            // The table is attached last and the group is appended to the shared list in the same
            // step order as in the other methods.
            fGruppe.AddGruppeelemente(fTabelle);
            this.m_variantenListe.Add(fGruppe);
        }

        #endregion Bausteine
    }
}
