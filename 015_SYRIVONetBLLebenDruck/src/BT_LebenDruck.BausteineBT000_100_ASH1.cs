/*
 * Builds print blocks for an insurance product's quick-help coverages of one person: each method
 * looks up the coverage, returns early when it is absent, and otherwise creates a BT_DruckInfo
 * with a fixed block key and report variant number. It fills a list of named text variables from
 * the coverage's dates, durations, amounts and surplus usage, then appends the block to the shared
 * m_variantenListe, so call order sets block order. The ref _gruppeBilden flag is shared between
 * calls: the first block appended while it is true joins the open group as its last member and
 * clears the flag.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;

#endregion

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        /// <summary>
        /// Appends block A.SH1.1 (variant 520) only when GetSchnellHilfeSH finds a coverage for the
        /// person; the printed values come from the separate GetSchnellHilfeSHOderSHR lookup.
        /// </summary>
        public void AnhaengenBausteinBT000_100_ASH1(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden, BT_DruckInfo _infoFuss)
        {
            var prod = _prod;
            var person = _person;
          
            if (prod.GetSchnellHilfeSH(person) == null)
                return;

            var druckInfo = new BT_DruckInfo("A.SH1.1");

            druckInfo.VariantenNrInReport = 520;
            druckInfo.Abstand = BT_BausteinAbstand.IndividuelleKonfig;

            if (_infoFuss != null)
                druckInfo.FussBaustein = _infoFuss;

            // The block closes the caller's group; resetting the ref flag means the next block the
            // caller appends starts outside any group.
            if (_gruppeBilden == true)
            {
                druckInfo.AnGruppeAnhaengen = true;
                druckInfo.LetzterBausteinInGruppe = true;
                _gruppeBilden = false;
            }

            var alleVarListe = new List<BT_DruckVarWert>();

            // sh stays null when the lookup returns nothing, which selects the placeholder branch
            // below.
            var sh = (BT_ArbeitskraftAbsicherung) null;

            if (prod.GetSchnellHilfeSHOderSHR(person) != null)
                sh = prod.GetSchnellHilfeSHOderSHR(person);

            BT_EintrittsalterHV.Eintrittsalter(prod,person);

            if (sh != null)
            {
            
                string tarifString = ZvsTarifStringProzentSH(prod, person);
                // Drops the first character of the tariff string, so the helper must return at
                // least one character, otherwise Remove throws; e.g. "ab" becomes "b (SH2015)".
                tarifString = tarifString.Remove(0, 1);
                alleVarListe.Add(new BT_DruckVarWert("TarifBez", tarifString + " (SH2015)"));

                // Dauer is the expiry date as dd.MM.yyyy, or an empty string when no expiry date
                // is set.
                alleVarListe.Add(new BT_DruckVarWert("Dauer",
                                                     sh.Ablauf_DateTime.HasValue == false
                                                         ? ""
                                                         : sh.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                alleVarListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2",LiefereTextVariableBt000_ZvsZ2(prod,person)));

                // Vertragsdauer prints the end age whenever a duration in years exists, even if
                // that duration is zero.
                if (sh.DauerInJahren().HasValue == true)
                    alleVarListe.Add(
                        new BT_DruckVarWert("Vertragsdauer", "bis Endalter " + sh.Endalter));
                else
                    alleVarListe.Add(new BT_DruckVarWert("Vertragsdauer", ""));

                // End of premium payment = start date plus payment years plus payment months, with
                // missing parts counted as 0; e.g. start 01.03.2015, 20 years, 6 months gives
                // 01.09.2035. Beginn_DateTime must be set, or .Value throws.
                var bzEnde =
                    sh.Beginn_DateTime.Value.AddYears(
                        sh.GetBeitragszahlungsdauerInJahren().HasValue == true
                            ? sh.GetBeitragszahlungsdauerInJahren().GetValueOrDefault()
                            : 0).AddMonths(sh.GetBeitragszahlungsdauerLaufzeitMonate().HasValue == true
                                               ? sh.GetBeitragszahlungsdauerLaufzeitMonate().GetValueOrDefault()
                                               : 0);

                // BZDauer is the person's age on that computed end date.
                alleVarListe.Add(new BT_DruckVarWert("BZDauer",
                                                     "bis Endalter " + _person.Lebensalter(bzEnde)));



                alleVarListe.Add(new BT_DruckVarWert("EinschlussProz",
                    ZvsEinschlussProzentsatz(prod.GetHauptVersicherung(), sh)));

                // Only the first sum entry of type Sofortleistung is used; any later ones are
                // ignored.
                var sofortleistung =
                    sh.VersicherungssummeOderLeistung.Where(
                        _vs =>
                        _vs.ArtID ==
                        BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung).FirstOrDefault();

                if (sofortleistung != null)
                {
                    // Rounding to 2 places and then formatting with N0 prints no decimals and uses
                    // the current culture's group separator, so 12345.67 prints as 12,346 or
                    // 12.346 depending on culture.
                    if (sofortleistung.Wert.HasValue)
                        alleVarListe.Add(new BT_DruckVarWert("Kapital",
                                                             Math.Round(sofortleistung.Wert.Value, 2).ToString("N0") +
                                                             " EUR"));
                    else
                        alleVarListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                }
                else
                    alleVarListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));

                // ZVS.Z1 is the fixed bonus-pension text when the product-level check is true,
                // otherwise the coverage's own surplus usage text.
                if (UeberschussBonsurenteBeitragbsabzug(prod, person))
                    alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                else
                {
                    alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(prod, sh)));
                }
            }
            else
            {
                // Without a coverage, six variables get placeholder texts; Vertragsdauer, BZDauer
                // and BT000_ZVS.Z2 are not set in this branch, and BT000_Z8 is set only here.
                alleVarListe.Add(new BT_DruckVarWert("TarifBez", "kein SH?"));
                alleVarListe.Add(new BT_DruckVarWert("EinschlussProz", ""));
                alleVarListe.Add(new BT_DruckVarWert("Dauer", "<nicht vorhanden>"));
                alleVarListe.Add(new BT_DruckVarWert("BT000_Z8", "<nicht vorhanden>"));
                alleVarListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", "<nicht vorhanden>"));
            }

            druckInfo.VariablenListe = alleVarListe;

            // The block is added even in the placeholder case, so an SH block is printed whenever
            // the first guard passes.
            m_variantenListe.Add(druckInfo);
        }

        /// <summary>
        /// Appends block A.SHRZ1.1 (variant 525) when SHRJn is true for the person; the values come
        /// from GetSchnellHilfeRenteSHR.
        /// </summary>
        public void AnhaengenBausteinBT000_100_ASHRZ1(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden, BT_DruckInfo _infoFuss)
        {
            if (_prod.SHRJn(_person) == false)
                return;

            var druckInfo = new BT_DruckInfo("A.SHRZ1.1");

            druckInfo.VariantenNrInReport =525;
            druckInfo.Abstand = BT_BausteinAbstand.IndividuelleKonfig;

            if (_infoFuss != null)
                druckInfo.FussBaustein = _infoFuss;

            if (_gruppeBilden == true)
            {
                druckInfo.AnGruppeAnhaengen = true;
                druckInfo.LetzterBausteinInGruppe = true;
                _gruppeBilden = false;
            }

            var alleVarListe = new List<BT_DruckVarWert>();

            var shRZ = (BT_ArbeitskraftAbsicherung) null;

            if (_prod.GetSchnellHilfeRenteSHR(_person) != null)
                shRZ = _prod.GetSchnellHilfeRenteSHR(_person);

            BT_EintrittsalterHV.Eintrittsalter(_prod, _person);

            if (shRZ != null)
            {
                string tarifString = ZvsTarifStringProzentSHRZ(_prod, _person);
                // Same first-character removal as the SH block; an empty tariff string throws here
                // too.
                tarifString = tarifString.Remove(0, 1);
                alleVarListe.Add(new BT_DruckVarWert("TarifBez", tarifString + " (SHRZ2015)"));

                alleVarListe.Add(new BT_DruckVarWert("BT000_ZVS.Z2", LiefereTextVariableBt000_ZvsZ2(_prod, _person)));

                alleVarListe.Add(new BT_DruckVarWert("Dauer",
                                                     shRZ.Ablauf_DateTime == null
                                                         ? ""
                                                         : shRZ.Ablauf_DateTime.Value.ToString("dd.MM.yyyy")));

                // Unlike the SH block, the end age is printed only for a duration above zero; null
                // or 0 both give an empty Vertragsdauer.
                if (shRZ.DauerInJahren().GetValueOrDefault() > 0)
                    alleVarListe.Add(new BT_DruckVarWert("Vertragsdauer", "bis Endalter " + shRZ.Endalter));
                else
                    alleVarListe.Add(new BT_DruckVarWert("Vertragsdauer", ""));

                // Same end-date arithmetic as above; a missing start date throws when .Value is
                // read.
                var bzEnde =
                   shRZ.Beginn_DateTime.Value.AddYears(
                        shRZ.GetBeitragszahlungsdauerInJahren() == null
                            ? 0
                            : shRZ.GetBeitragszahlungsdauerInJahren().GetValueOrDefault()).AddMonths(shRZ.GetBeitragszahlungsdauerLaufzeitMonate() == null
                                                                                                         ? 0
                                                                                                         : shRZ.GetBeitragszahlungsdauerLaufzeitMonate().GetValueOrDefault());

                alleVarListe.Add(new BT_DruckVarWert("BZDauer",
                                                     "bis Endalter " + _person.Lebensalter(bzEnde)));

                // Kapital is the guaranteed pension value for the default payment mode, printed
                // with N0 and no rounding step beforehand.
                alleVarListe.Add(new BT_DruckVarWert("Kapital",
                                                     shRZ.GetVersicherungssummeOderLeistungWert(
                                                         BT_EnumVersicherungssummeOderLeistungBasis.
                                                             GarantierteRente, default(BT_ST_Zahlungsweise)).ToString("N0") +
                                                     " EUR"));
                alleVarListe.Add(new BT_DruckVarWert("EinschlussProz",
                    ZvsEinschlussProzentsatz(_prod.GetHauptVersicherung(), shRZ)));

                // With Bonusrente_10 as surplus usage and SHBJn true, the fixed text is used
                // directly; in every other case the product-level check decides between the fixed
                // text and the coverage's surplus usage text.
                if (shRZ.UeberschussverwendungVorLeistung != null &&
                    shRZ.UeberschussverwendungVorLeistung ==
                    BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                {
                    if (_prod.SHBJn(_person) == true)
                        alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                    else
                    {
                        if (UeberschussBonsurenteBeitragbsabzug(_prod, _person))
                            alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                        else
                        {
                            alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(_prod , shRZ)));
                        }
                    }
                }
                else
                {
                    if (UeberschussBonsurenteBeitragbsabzug(_prod, _person))
                        alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", "Bonusrente/Beitragsabzug"));
                    else
                    {
                        alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", UeberschussVerwendungVorLeistungAsString(_prod ,shRZ)));
                    }
                }
            }
            else
            {
                // Same placeholder set as the SH block, keyed identically.
                alleVarListe.Add(new BT_DruckVarWert("TarifBez", "kein SH?"));
                alleVarListe.Add(new BT_DruckVarWert("EinschlussProz", ""));
                alleVarListe.Add(new BT_DruckVarWert("Dauer", "<nicht vorhanden>"));
                alleVarListe.Add(new BT_DruckVarWert("BT000_Z8", "<nicht vorhanden>"));
                alleVarListe.Add(new BT_DruckVarWert("Kapital", "<nicht vorhanden>"));
                alleVarListe.Add(new BT_DruckVarWert("ZVS.Z1", "<nicht vorhanden>"));
            }

            druckInfo.VariablenListe = alleVarListe;

            m_variantenListe.Add(druckInfo);
        }

        public void AnhaengenBausteinBT000_100_AUZ1(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden, BT_DruckInfo _infoFuss)
        {
        }

        public void AnhaengenBausteinBT000_100_ARZ1(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden, BT_DruckInfo _infoFuss)
        {
        }

        public void AnhaengenBausteinBT000_100_ATZ1(BT_Produkt _prod, BT_Person _person, ref bool _gruppeBilden, BT_DruckInfo _infoFuss)
        {
        }
    }
}
