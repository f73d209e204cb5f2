/*
 * Builds print blocks (BT_DruckInfo) for one product and appends them to the shared
 * m_variantenListe, so the order of calls decides the order of the blocks. Each filled method
 * first checks the product or person and returns without appending anything when a check fails. It
 * then picks a block ID and report number by payment mode and fills a list of named values
 * (person, tariff, durations, payment mode, capital, surplus use, contribution). A caller-owned
 * ref flag, _gruppeBilden, controls whether a block joins the current group or starts a new one.
 * Each method that takes the flag clears it after appending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends either the A.SH.2.1a or the A.SH.2.1c block, then whatever
        /// AnhaengenBausteinBT000_A18 appends, then the closing A.SH.2.1b block. Nothing is
        /// appended when _person is null, SHJn is false or GetSchnellHilfeSH returns null.
        /// </summary>
        public void AnhaengenBaustein_ASh2(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden)
        {
            if (_person == null)
            {
                return;
            }
            if (!_prod.SHJn(_person))
            {
                return;
            }
            // Reaching this point means SHJn is true, so this returns exactly when
            // GetSchnellHilfeSH yields null.
            if (_prod.SHJn(_person) && _prod.GetSchnellHilfeSH(_person) == null)
            {
                return;
            }
            BT_DruckInfo varianteA = null;

            // Payment mode Sonstiges_5 selects variant c (report number 5102). Every other mode,
            // including null, selects variant a (5100).
            if (_prod.GetZahlweise() == BT_ST_Zahlungsweise.Sonstiges_5)
            {
                varianteA = new BT_DruckInfo("A.SH.2.1c")
                                {
                                    VariantenNrInReport = 5102,
                                    Abstand = BT_BausteinAbstand.Klein
                                };
            }
            else
            {
                varianteA = new BT_DruckInfo("A.SH.2.1a")
                                {
                                    VariantenNrInReport = 5100,
                                    Abstand = BT_BausteinAbstand.Klein
                                };
            }

            // Values are collected here first and only attached to the block further down, once
            // all of them exist.
            List<BT_DruckVarWert> liste = new List<BT_DruckVarWert>();

            BT_ArbeitskraftAbsicherung shMitVP = null;
            // shMitVP stays null when the call returns null, and the else branch then fills
            // placeholder texts instead of real values.
            if (_prod.GetSchnellHilfeSHOderSHR(_person) != null)
            {
                shMitVP = _prod.GetSchnellHilfeSHOderSHR(_person);
            }
            // Anrede
            StringBuilder builder = new StringBuilder();
            // The salutation is prepended only when Anrede and Berufstaetigkeit are set, Beruf is
            // not "Kind" and the salutation text is non-empty; otherwise the value is the bare
            // name from NamensString(true).
            if (_person.Anrede != null)
            {
                if (_person.Berufstaetigkeit != null)
                {
                    if (_person.Berufstaetigkeit.Beruf != "Kind")
                    {
                        if (!string.IsNullOrEmpty(BT_EnumToString.Anrede(_person.Anrede)))
                        {
                            builder.Append(BT_EnumToString.Anrede(_person.Anrede));
                            builder.Append(" ");
                        }
                    }
                }
            }
            builder.Append(_person.NamensString(true));
            liste.Add(new BT_DruckVarWert("VP", builder.ToString()));
            liste.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));


            decimal beitrag = 0;
            if (shMitVP != null)
            {
                string s = ZvsTarifStringProzentSH(_prod, _person);
                // Drops the first character of the tariff text. An empty string would make Remove
                // throw ArgumentOutOfRangeException.
                s = s.Remove(0, 1);
                liste.Add(new BT_DruckVarWert("TarifBez", s));
                // Both durations are printed only when an end date exists. The contribution end is
                // derived from the start date, so Beginn_DateTime must be set whenever
                // Ablauf_DateTime is, or .Value throws.
                if (shMitVP.Ablauf_DateTime != null)
                {
                    liste.Add(new BT_DruckVarWert("Dauer", "bis " + shMitVP.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\nEndalter " + shMitVP.Endalter));
                    DateTime tmp = shMitVP.Beginn_DateTime.Value;
                    // Missing year or month parts count as zero. Example: start 01.03.2020 plus 20
                    // years and 6 months gives "bis 01.09.2040", with the person's age on that
                    // date as Endalter.
                    tmp = tmp.AddYears(shMitVP.GetBeitragszahlungsdauerInJahren() ?? 0);
                    tmp = tmp.AddMonths(shMitVP.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                    liste.Add(new BT_DruckVarWert("BZDauer", "bis " + tmp.ToString("dd.MM.yyyy") + "/\nEndalter " + _person.Lebensalter(tmp)));
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("Dauer", ""));
                    liste.Add(new BT_DruckVarWert("BZDauer", ""));
                }
                liste.Add(shMitVP.GewuenschteZahlungsweise == null ? new BT_DruckVarWert("BT000_Z8", "<keine Zahlungsweise>") : new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(shMitVP.GewuenschteZahlungsweise)));

                // Sums only total-contribution entries (GesamtbeitragGemaessInkl_01) that have an
                // amount and match the desired payment mode. Example: monthly entries of 10.00 and
                // 5.50 plus an annual entry of 180.00, with monthly desired, give 15.50.
                if (shMitVP.Beitrag.Count > 0)
                {
                    foreach (BT_Beitrag item in shMitVP.Beitrag)
                    {
                        if (item.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)
                        {
                            if (item.Betrag != null)
                            {
                                if (item.Zahlungsweise == shMitVP.GewuenschteZahlungsweise)
                                {
                                    beitrag = beitrag + item.Betrag.Value;
                                }
                            }
                        }
                    }
                }
                // Only the first Sofortleistung entry counts. It is rounded to two places and
                // formatted with N2 in the current culture, so 12345.678 prints as "12.345,68 EUR"
                // under de-DE.
                BT_VersicherungssummeOderLeistung vs = shMitVP.VersicherungssummeOderLeistung.Where(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).FirstOrDefault();
                if (vs != null && vs.Wert != null)
                {
                    decimal kapital = Math.Round(vs.Wert.Value, 2);
                    liste.Add(new BT_DruckVarWert("Kapital",
                        kapital.ToString("N2") + " EUR"));
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                }
                // When UeberschussBonsurenteBeitragbsabzug holds, the fixed text replaces the
                // result of UeberschussVerwendungVorLeistungAsString.
                if (UeberschussBonsurenteBeitragbsabzug(_prod, _person))
                {
                    liste.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                }
                else
                {
                    liste.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(_prod, shMitVP)));
                }
            }
            else
            {
                // The placeholder branch adds no BZDauer value.
                liste.Add(new BT_DruckVarWert("TarifBez", "kein SH?"));
                liste.Add(new BT_DruckVarWert("Dauer", "<nicht vorhanden>"));
                liste.Add(new BT_DruckVarWert("BT000_Z8", "<nicht vorhanden>"));
                liste.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                liste.Add(new BT_DruckVarWert("ZVS.Z1", "<nicht vorhanden>"));
            }
            // The contribution is always added, so a missing or unmatched contribution prints as
            // "0,00 EUR" under de-DE.
            liste.Add(new BT_DruckVarWert("Beitrag", beitrag.ToString("N2") + " EUR"));

            // A caller flag of false marks this block as the start of a new group. Clearing the
            // flag afterwards means the next block appended with it also starts its own group.
            if (!_gruppeBilden)
            {
                varianteA.ErsterBausteinInGruppe = true;
            }
            varianteA.AnGruppeAnhaengen = true;
            _gruppeBilden = false;


            varianteA.VariablenListe = liste;

            // The block is appended before AnhaengenBausteinBT000_A18 runs, so the blocks added by
            // that call follow it.
            m_variantenListe.Add(varianteA);

            if (shMitVP != null)
            {
                AnhaengenBausteinBT000_A18(shMitVP, _person, true, false);
            }
            // Last() returns the final block appended by AnhaengenBausteinBT000_A18, or varianteA
            // itself when nothing was added. Clearing its end-of-group mark lets the group run on
            // into the closing block below.
            BT_DruckInfo varianteD = m_variantenListe.Last();
            if (varianteD.LetzterBausteinInGruppe == true)
            {
                varianteD.LetzterBausteinInGruppe = false;
            }
            // The closing block (5101) joins the group with no spacing and carries the
            // end-of-group mark.
            varianteA = new BT_DruckInfo("A.SH.2.1b")
                            {
                                VariantenNrInReport = 5101,
                                Abstand = BT_BausteinAbstand.KeinAbstand,
                                AnGruppeAnhaengen = true
                            };
            varianteA.LetzterBausteinInGruppe = true;
            _gruppeBilden = false;
            m_variantenListe.Add(varianteA);
        }
        public void AnhaengenBaustein_AShr2(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden)
        {

        }
        /// <summary>
        /// Appends one A.NESZ2 block for a product with NESZ. Its values come from the product's
        /// insured person and its first matching critical-illness component. vp must be non-null,
        /// because its members are read with no check.
        /// </summary>
        public void AnhaengenBaustein_ANESZ2(BT_Produkt _prod, ref bool _gruppeBilden)
        {
            if (!_prod.HatNESZ())
            {
                return;
            }
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            BT_DruckInfo varianteA = null;

            // The variant follows the product's own GewuenschteZahlungsweise: Sonstiges_5 gives
            // A.NESZ2.2 (5146), and any other value gives A.NESZ2.1 (5145).
            if (_prod.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Sonstiges_5)
            {
                varianteA = new BT_DruckInfo("A.NESZ2.2")
                                {
                                    VariantenNrInReport = 5146,
                                    Abstand = BT_BausteinAbstand.Klein
                                };
            }
            else
            {
                varianteA = new BT_DruckInfo("A.NESZ2.1")
                                {
                                    VariantenNrInReport = 5145,
                                    Abstand = BT_BausteinAbstand.Klein
                                };
            }

            // Picks the first BT_SchwereErkrankungAbsicherung that is explicitly not the main
            // insurance and has the Auspraegung Alleinige_Absicherung_im_Todesfall_0. It is null
            // when none exists.
            BT_SchwereErkrankungAbsicherung nesz = _prod.Elementarprodukt
                                            .OfType<BT_SchwereErkrankungAbsicherung>()
                                            .Where(_p =>
                                                    (_p.IstHauptversicherung != null && _p.IstHauptversicherung == false
                                                    && _p.Auspraegung != null && _p.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.Alleinige_Absicherung_im_Todesfall_0))
                                            .FirstOrDefault();

            // Anrede
            StringBuilder builder = new StringBuilder();
            if (vp.Anrede != null)
            {
                if (vp.Berufstaetigkeit != null)
                {
                    if (vp.Berufstaetigkeit.Beruf != "Kind")
                    {
                        if (!string.IsNullOrEmpty(BT_EnumToString.Anrede(vp.Anrede)))
                        {
                            builder.Append(BT_EnumToString.Anrede(vp.Anrede));
                            builder.Append(" ");
                        }
                    }
                }
            }
            builder.Append(vp.NamensString(true));

            // Values go straight into the block's own VariablenListe, so this relies on the
            // BT_DruckInfo constructor creating that list.
            varianteA.VariablenListe.Add(new BT_DruckVarWert("VP", builder.ToString()));
            varianteA.VariablenListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, vp)));

            decimal beitrag = 0;
            if (nesz != null)
            {
                string s = ZvsTarifStringProzentNESZ(_prod);
                // As with the SH block, the first character of the tariff text is dropped, and the
                // text must not be empty.
                s = s.Remove(0, 1);
                varianteA.VariablenListe.Add(new BT_DruckVarWert("TarifBez", s));

                if (nesz.Ablauf_DateTime != null)
                {
                    varianteA.VariablenListe.Add(new BT_DruckVarWert("Dauer", "bis " + nesz.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") + "/\nEndalter " + nesz.Endalter));
                    DateTime tmp = nesz.Beginn_DateTime.Value;
                    tmp = tmp.AddYears(nesz.GetBeitragszahlungsdauerInJahren() ?? 0);
                    tmp = tmp.AddMonths(nesz.GetBeitragszahlungsdauerLaufzeitMonate() ?? 0);
                    varianteA.VariablenListe.Add(new BT_DruckVarWert("BZDauer", "bis " + tmp.ToString("dd.MM.yyyy") + "/\nEndalter " + vp.Lebensalter(tmp)));
                }
                else
                {
                    varianteA.VariablenListe.Add(new BT_DruckVarWert("Dauer", ""));
                    varianteA.VariablenListe.Add(new BT_DruckVarWert("BZDauer", ""));
                }
                varianteA.VariablenListe.Add(nesz.GewuenschteZahlungsweise == null ? new BT_DruckVarWert("BT000_Z8", "Zahlungsweise ist null!") : new BT_DruckVarWert("BT000_Z8", BT_EnumToString.Zahlweise(nesz.GewuenschteZahlungsweise)));

                // Same contribution rule as the SH block: only total-contribution amounts in the
                // component's desired payment mode are added.
                if (nesz.Beitrag.Count > 0)
                {
                    foreach (BT_Beitrag item in nesz.Beitrag)
                    {
                        if (item.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01)
                        {
                            if (item.Betrag != null)
                            {
                                if (item.Zahlungsweise == nesz.GewuenschteZahlungsweise)
                                {
                                    beitrag = beitrag + item.Betrag.Value;
                                }
                            }
                        }
                    }
                }
                // Capital here sums every sum-insured entry with a value, unit Prozent_10 and
                // payout Sofortleistung_5, each rounded first. Example: 50.004 and 25.5 give 50.00
                // + 25.50 = 75.50. A non-empty list with no match prints "0,00 EUR" under de-DE,
                // while an empty list prints "<nicht vorhanden>".
                decimal kapital = 0M;
                if (nesz.VersicherungssummeOderLeistung.Count > 0)
                {
                    foreach (BT_VersicherungssummeOderLeistung item in nesz.VersicherungssummeOderLeistung)
                    {
                        if (item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme)
                        {
                            if (item.Wert != null)
                            {
                                if (item.Werteinheit != null)
                                {
                                    if (item.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                    {
                                        if (item.Auszahlungsweise == BT_ST_Zahlungsweise.Sofortleistung_5)
                                        {
                                            kapital += Math.Round(item.Wert.Value, 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    varianteA.VariablenListe.Add(new BT_DruckVarWert("Kapital", kapital.ToString("N2") + " EUR"));
                }
                else
                {
                    varianteA.VariablenListe.Add(new BT_DruckVarWert("Kapital",
                        "<nicht vorhanden>"));
                }
                // Unlike the SH block, no bonus-pension check is made, so the surplus text always
                // comes from UeberschussVerwendungVorLeistungAsString.
                varianteA.VariablenListe.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(_prod, nesz)));
            }
            else
            {
                varianteA.VariablenListe.Add(new BT_DruckVarWert("TarifBez", "kein SHR?"));
                varianteA.VariablenListe.Add(new BT_DruckVarWert("Dauer", "<nicht vorhanden>"));
                varianteA.VariablenListe.Add(new BT_DruckVarWert("BT000_Z8", "<nicht vorhanden>"));
                varianteA.VariablenListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                varianteA.VariablenListe.Add(new BT_DruckVarWert("ZVS.Z1", "<nicht vorhanden>"));
            }
            varianteA.VariablenListe.Add(new BT_DruckVarWert("Beitrag", beitrag.ToString("N2") + " EUR"));
            // BT304_Z3 is added in both branches and depends only on the insured person.
            varianteA.VariablenListe.Add(new BT_DruckVarWert("BT304_Z3", LiefereTextVariableBT304_Z3(vp)));

            // A false flag marks the block as the first of a group. No end-of-group mark is set
            // here, so the group stays open for later blocks.
            if (!_gruppeBilden)
            {
                varianteA.ErsterBausteinInGruppe = true;
            }
            varianteA.AnGruppeAnhaengen = true;
            m_variantenListe.Add(varianteA);
            _gruppeBilden = false;
        }
        /// <summary>
        /// Appends a single A.NESZ3.1 block (5550) holding only BT000_ZVS.Z2 and Kapital. It sets
        /// no grouping flags and does not touch _gruppeBilden.
        /// </summary>
        public void AnhaengenBaustein_ANESZ3(BT_Produkt _prod)
        {
            if (!_prod.HatNESZ())
            {
                return;
            }
            BT_Person vp = _prod.GetVersichertePersonHV(PartnerListe);
            // Uses the same selection as AnhaengenBaustein_ANESZ2, so both blocks describe the
            // same component.
            BT_SchwereErkrankungAbsicherung nesz = _prod.Elementarprodukt
                                            .OfType<BT_SchwereErkrankungAbsicherung>()
                                            .Where(_p =>
                                                    (_p.IstHauptversicherung != null && _p.IstHauptversicherung == false
                                                    && _p.Auspraegung != null && _p.Auspraegung == BT_ST_SchwereErkrankungAuspraegung.Alleinige_Absicherung_im_Todesfall_0))
                                            .FirstOrDefault();

            BT_DruckInfo variante = new BT_DruckInfo("A.NESZ3.1")
                                                                    {
                                                                        VariantenNrInReport = 5550,
                                                                        Abstand = BT_BausteinAbstand.Klein
                                                                    };

            variante.VariablenListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, vp)));
            if (nesz != null)
            {
                string s = ZvsTarifStringProzentNESZ(_prod);

                decimal kapital = 0M;
                // Same capital rule as AnhaengenBaustein_ANESZ2: percentage-based immediate-payout
                // sums, each rounded and then added.
                if (nesz.VersicherungssummeOderLeistung.Count > 0)
                {
                    foreach (BT_VersicherungssummeOderLeistung item in nesz.VersicherungssummeOderLeistung)
                    {
                        if (item.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme)
                        {
                            if (item.Wert != null)
                            {
                                if (item.Werteinheit != null)
                                {
                                    if (item.Werteinheit == BT_ST_Werteinheit.Prozent_10)
                                    {
                                        if (item.Auszahlungsweise == BT_ST_Zahlungsweise.Sofortleistung_5)
                                        {
                                            kapital += Math.Round(item.Wert.Value, 2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    variante.VariablenListe.Add(new BT_DruckVarWert("Kapital", kapital.ToString("N2") + " EUR"));
                }
                else
                {
                    variante.VariablenListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                }
            }
            else
            {
                // Without a matching component only the placeholder capital is printed, next to
                // the BT000_ZVS.Z2 text added above.
                variante.VariablenListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
            }

            // The block is appended last, after all its values are set.
            m_variantenListe.Add(variante);
        }
        public void AnhaengenBaustein_ATz2(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden)
        {

        }
        public void AnhaengenBaustein_ARz2(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden)
        {

        }
        public void AnhaengenBaustein_AUz2(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden)
        {

        }
    }
}
