/*
 * Three methods append print building blocks to the shared m_variantenListe, and the order of the
 * calls sets their order in that list. The A2 method builds a tax block whose variables are either
 * left as empty fillable form fields or filled from the customer's tax, health insurance, church
 * tax and federal state data. The A4 method picks one of three dynamic-increase blocks through
 * BT_DynamikHV, or adds none for excluded products and for a "301" transaction. The A8 method adds
 * a group block for the _aktion301 case or for a fund-linked single premium, and tells the caller
 * whether it added one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck
    {
        /// <summary>
        /// The block is added only when IstSteuerlicheBetrachtungGewuenscht is true; otherwise
        /// m_variantenListe is left unchanged. With _aktion set, every variable is left blank or
        /// zero, and where a field name is given it carries _versnr, so _versnr 3 gives
        /// BB_Steuer_3. Without _aktion, the values come from _kunde, and a fillable field is used
        /// only where data is missing.
        /// </summary>
        public void AnhaengenBausteinBT000_300_A2_Neu(BT_Person _kunde, BT_DruckInfo _druckInfFuss, bool _anhaengen, bool _aktion, int _versnr = 0)
        {
            // ist die Steueroption aktiviert?
            if (IstSteuerlicheBetrachtungGewuenscht)
            {
                // Baustein A2
                BT_DruckInfo _druckInfKopf = new BT_DruckInfo("0_A2.2");
                _druckInfKopf.VariantenNrInReport = 120;
                _druckInfKopf.Abstand = BT_BausteinAbstand.DISTANZ_16;
                List<BT_DruckVarWert> _variablenListe = new List<BT_DruckVarWert>();

                // Whether this block joins the preceding group comes straight from the caller.
                _druckInfKopf.AnGruppeAnhaengen = _anhaengen;
                if (_aktion)
                {
                    // The default _versnr of 0 yields the field name BB_Steuer_0, and each _versnr
                    // value gives a different set of field names.
                    _variablenListe.Add(new BT_DruckVarWert("Steuer", "") { FormularfeldBleiben = true, FeldBreite = 480, FeldName = "BB_Steuer_" + _versnr.ToString() });
                    _variablenListe.Add(new BT_DruckVarWert("KVText", ""));
                    _variablenListe.Add(new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr.ToString() });
                    // Both church-tax checkboxes start unticked and remain form fields, so neither
                    // option is preselected.
                    _variablenListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistJa_" + _versnr.ToString() });
                    _variablenListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistNein_" + _versnr.ToString() });
                    _variablenListe.Add(new BT_DruckVarWert("Bundesland", "") { FormularfeldBleiben = true, FeldName = "BB_Bundesland_" + _versnr.ToString(), FeldBreite = 480 });
                }
                else
                {
                    // Anspar-/Rentenphase Steuerart
                    if (_kunde.HatSteuerrechnungsartGrundtabelle() || _kunde.HatSteuerrechnungsartSplittingtabelle())
                        _variablenListe.Add(new BT_DruckVarWert("Steuer", BT_EnumToString.SteuerrechnungArt(_kunde.GetSteuerrechnungArt())));
                    else
                        _variablenListe.Add(new BT_DruckVarWert("Steuer", "Steuersatz Anspar-/Rentenphase (Näherungsrechnung) " + _kunde.GetAngenommenerSteuersatzImAlter()));

                    // Krankenversicherung
                    if (_kunde.IstGesetzlichKrankenVersichert() == true)
                    {
                        // A missing Beitragssatz counts as zero in the sum, but the KVProz entry
                        // below then prints an empty fillable field rather than the sum. For
                        // example, 14.6 plus a Zusatzbeitrag of 1.3 prints as "15.90 %" under
                        // format N2, with the decimal separator set by the current culture.
                        decimal _krankenversicherung = _kunde.GesetzlicheKrankenversicherung.Beitragssatz == null ? decimal.Zero : (decimal)_kunde.GesetzlicheKrankenversicherung.Beitragssatz;
                        //Zusatzbeitrag kann null sein
                        if (_kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag != null)
                            _krankenversicherung += (decimal)_kunde.GesetzlicheKrankenversicherung.MonatlicherZusatzBeitrag;
                        // The caption is set in every branch so the report never shows the ZALRORIX and
                        // PKV label from a previous value.
                        _variablenListe.Add(new BT_DruckVarWert("BT000_300_Z61", "Beitragssatz ZALRORIX"));
                        // The choice depends on Beitragssatz being null, not on the computed sum,
                        // so a Zusatzbeitrag alone is never printed.
                        _variablenListe.Add(_kunde.GesetzlicheKrankenversicherung.Beitragssatz == null ? new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr.ToString() } : new BT_DruckVarWert("KVProz", _krankenversicherung.ToString("N2") + ' ' + "%"));
                    }
                    else
                    {
                        // private Krankenversicherung
                        if (_kunde.IstPrivatKrankenVersichert())
                        {
                            // For private insurance the label changes, and KVProz holds a unit
                            // caption instead of a percentage.
                            _variablenListe.Add(new BT_DruckVarWert("BT000_300_Z61", "Monatlicher PKV-Beitrag"));
                            _variablenListe.Add(new BT_DruckVarWert("KVProz", "EUR (inkl. Plfege)"));
                        }
                        else
                        {
                            // With neither statutory nor private insurance known, the ZALRORIX label is
                            // printed with an empty fillable rate field.
                            _variablenListe.Add(new BT_DruckVarWert("BT000_300_Z61", "Beitragssatz ZALRORIX"));
                            _variablenListe.Add(new BT_DruckVarWert("KVProz", "") { FormularfeldBleiben = true, FeldBreite = 440, FeldName = "BB_KVProz_" + _versnr.ToString() });
                        }
                    }

                    // Kirchensteuer
                    if (_kunde.IstKirchensteuerpflichtig() == true)
                    {
                        // The three-way result maps as follows: true ticks Ja, null leaves both
                        // boxes fillable, and false ticks Nein.
                        _variablenListe.Add(new BT_DruckVarWert("KKistJa", 1) { Checkbox = true });
                        _variablenListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true });
                    }
                    else
                        if (_kunde.IstKirchensteuerpflichtig() == null) // k.A. ist offen
                        {
                            // Only the unknown case keeps both checkboxes as named form fields.
                            _variablenListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistJa_" + _versnr.ToString() });
                            _variablenListe.Add(new BT_DruckVarWert("KKistNein", 0) { Checkbox = true, FormularfeldBleiben = true, FeldName = "BB_KKistNein_" + _versnr.ToString() });
                        }
                        else
                        {
                            _variablenListe.Add(new BT_DruckVarWert("KKistJa", 0) { Checkbox = true });
                            _variablenListe.Add(new BT_DruckVarWert("KKistNein", 1) { Checkbox = true });
                        }
                    // Bundesland für Kirchensteuer
                    if (String.IsNullOrWhiteSpace(BT_EnumToString.Bundesland(_kunde.GetBundesland())))
                        _variablenListe.Add(new BT_DruckVarWert("Bundesland", "") { FormularfeldBleiben = true, FeldName = "BB_Bundesland_" + _versnr.ToString(), FeldBreite = 480 });
                    else
                        _variablenListe.Add(new BT_DruckVarWert("Bundesland", BT_EnumToString.Bundesland(_kunde.GetBundesland())));
                }
                // The list is attached only after every branch has added its entries, so each path
                // supplies Steuer, KVProz, KKistJa, KKistNein and Bundesland.
                _druckInfKopf.VariablenListe = _variablenListe;
                // Blocks are printed in the order they are appended to m_variantenListe.
                m_variantenListe.Add(_druckInfKopf);
            }
        }

        /// <summary>
        /// The block is skipped in three cases: the main insurance has an SBU change option, the
        /// product is an immediate annuity or a single premium, or the last transaction entry
        /// carries FachlicheNummer "301".
        /// </summary>
        public void AnhaengenBausteinBT000_300_A4_Neu(BT_Produkt _prod, BT_DruckInfo _druckInfFuss)
        {
            BT_Elementarprodukt _hauptVers = _prod.GetHauptVersicherung();

            if (_hauptVers.HatSBUWechseloption()) 
                return;
            if ((_hauptVers.IstSofortbeginnendeRente()) || (_prod.IstEinmalbeitrag()))
                return;

            // Only the last BT_BestandsaktionDaten entry is checked; if there is none, the pattern
            // does not match and processing continues.
            if (Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() is BT_BestandsaktionDaten _bestandsaktion && _bestandsaktion.FachlicheNummer == "301")
                return;

            BT_DruckInfo _druckInfKopf;
            // BT_DynamikHV evaluates the product against tariff limits, the current user, the
            // partner list and the TAA module.
            BT_DynamikHV _dynamik = new BT_DynamikHV(_prod, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA));

            // There are three outcomes. If dynamic tariffs and dynamics are both allowed, the
            // result is 0_A4.2 with variant 200. If the tariffs are allowed but dynamics are not,
            // it is 0_A4.3 with variant 201. If the tariffs are not allowed, it is 0_A4.4 with
            // variant 202.
            if (_dynamik.DynamikTarifeErlaubt())
            {
                if (_dynamik.DynamikErlaubt())
                    _druckInfKopf = new BT_DruckInfo("0_A4.2") { VariantenNrInReport = 200 };
                else
                    _druckInfKopf = new BT_DruckInfo("0_A4.3") { VariantenNrInReport = 201 };
            }
            else
                _druckInfKopf = new BT_DruckInfo("0_A4.4") { VariantenNrInReport = 202 };

            // Unlike the A2 block, this block carries the caller's footer block.
            _druckInfKopf.FussBaustein = _druckInfFuss;
            m_variantenListe.Add(_druckInfKopf);
        }

        /// <summary>
        /// Returns true exactly when a block was appended. _aktion301 is checked first, so when
        /// both conditions hold only 0_A8.3 is added.
        /// </summary>
        public bool AnhaengenBausteinBT000_300_A8_Neu(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, bool _anhaengen = false)
        {
            bool _gruppe = false;

            if (_aktion301)
            {
                BT_DruckInfoGruppen _druckInfKopf = new BT_DruckInfoGruppen("0_A8.3");
                _druckInfKopf.VariantenNrInReport = 451;
                _druckInfKopf.FussBaustein = _druckInfFuss;
                // With _anhaengen, the block closes the group it joins; otherwise both flags keep
                // their defaults.
                if (_anhaengen)
                {
                    _druckInfKopf.LetzterBausteinInGruppe = true;
                    _druckInfKopf.AnGruppeAnhaengen = true;
                }

                m_variantenListe.Add(_druckInfKopf);
                _gruppe = true;
            }
            else if (_prod.GetHauptVersicherung().IstFondsgebunden() && _prod.IstEinmalbeitrag())
            {
                // This is reached only when _aktion301 is false, and it needs both a fund-linked
                // main insurance and a single premium.
                BT_DruckInfoGruppen _druckInfKopf = new BT_DruckInfoGruppen("0_A8.2");
                _druckInfKopf.VariantenNrInReport = 450;
                _druckInfKopf.FussBaustein = _druckInfFuss;
                if (_anhaengen)
                {
                    // Same group handling as in the 0_A8.3 branch.
                    _druckInfKopf.LetzterBausteinInGruppe = true;
                    _druckInfKopf.AnGruppeAnhaengen = true;
                }

                m_variantenListe.Add(_druckInfKopf);
                _gruppe = true;
            }
            // false means m_variantenListe was not changed.
            return _gruppe;
        }
    }
}
