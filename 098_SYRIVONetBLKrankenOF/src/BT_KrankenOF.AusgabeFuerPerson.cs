/*
 * Builds the screen rows that show one health-insurance product, with one block for each insured
 * person on it. For each person, the method walks the product's tariffs in stored order. Each
 * shown tariff gets a row with its contribution, followed by optional lines for surcharges,
 * discounts, reimbursement share, daily allowance and description. Daily rates of the BZ-family
 * tariffs are carried from one tariff to the next, so a later tariff's amount includes the earlier
 * ones. After the tariffs, each person block closes with the total contribution and forecast lines
 * for the transfer value, the PVN contribution and the contribution after discounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace SYRIVO.Net.BL.KrankenOF
{
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    /// <summary>
    /// Oberflächensteuerung für die Kranken
    /// </summary>
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Ausgabe für eine Person (Person und Versicherte Personen)
        /// </summary>
        /// <param name="p">Kranken-Produkt</param>
        /// <param name="count">Nummer des Produktes</param>
        protected List<BT_AusgabeObjekt> ErzeugeAusgabeFuerPerson(BT_KrankenProdukt p, int count)
        {
            // Collects the rows in display order. Rows are added only inside the person loop, so a
            // product with no insured persons returns an empty list.
            List<BT_AusgabeObjekt> _return = new List<BT_AusgabeObjekt>();
            foreach (BT_VersichertePerson vp in p.VersichertePerson)
            {
                // count never changes inside the loop, so when count is above zero every person
                // block, including the first, starts with a blank line. When count is zero, the
                // first block starts directly.
                if (count > 0)
                    _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // The direct cast throws if the partner is not a BT_Person. The person's birth
                // date, employment, PVN contribution and extra partner data are read further down.
                BT_Person person = (BT_Person)this.HolePartner(vp.PartnerID);
                // Überschrift Tarif, nur beim ersten Mal
                bool erstesMal = true;
                // bztvIndex and bztvImKH keep the daily rates of the BZ and BZ2 tariffs across
                // tariff iterations for the StA running sums. They are reset for each person and
                // start at 0, so a tariff that has not appeared adds nothing.
                int? bztvIndex = 0;
                int? bztvImKH = 0;

                // The typed foreach variable casts each element of Elementarprodukt to BT_Tarif.
                foreach (BT_Tarif tarif in p.Elementarprodukt)
                {
                    // A tariff without an ID produces no output at all, not even its trailing
                    // blank line.
                    if (tarif.TarifID != null)
                    {
                        // Beihilfetarif berücksichtigen
                        if (tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif_Beihilfe_ErgaenzungsTarif_EBZ.ToString()
                            && p.HatTarif(BT_Tarif.KV_TARIFE.BT_Beihilfe__AnschlussTarif_BST))
                        {
                            // The EBZ supplement is left out entirely when the same product also
                            // holds the BST follow-up tariff.
                            continue;
                        }
                        else if (tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif2_Beihilfe_ErgaenzungsTarif_EB2.ToString()
                            && p.HatTarif(BT_Tarif.KV_TARIFE.BT_Beihilfe_ZAus2_AnschlussTarif_BZ2))
                        {
                            // The same rule applies to the second pair: EB2 is skipped when the
                            // product holds BZ2 follow-up.
                            continue;
                        }
                        // The ID is converted to the enum with KV_TarifID and then to its display
                        // form with TarifIdFuerAusgabe.
                        string basisTarif = BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(tarif.TarifID));

                        // facharzt1 is the bold left label of the tariff row. facharzt2 is an
                        // optional line below the row. facharzt3 collects the suffixes appended to
                        // the row's middle column.
                        string facharzt1 = "Tarif " + basisTarif;
                        string facharzt2 = String.Empty;

                        string facharzt3 = string.Empty;

                        // The contribution is formatted with two decimals. For the Basistarif it
                        // is replaced further down.
                        string betrag = tarif.Tarifbeitrag().KonvertToString(2);
                        // Hinweis zu Tagegeld, falls vorhanden
                        int? tagegeld = tarif.HoleTagegeld();
                        // The lifted comparison is false for null, so a missing daily allowance is
                        // treated like zero here.
                        if (tagegeld > 0)
                        {
                            if (tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif.ToString())
                            {
                                // Also a lifted comparison: the care-level line is only written
                                // for a positive monthly value, formatted with N0.
                                int? tagegeldMonatlich = tarif.HoleTagegeldMonatlich();
                                if (tagegeldMonatlich > 0)
                                    facharzt2 = "mtl. Leistung Pflegestufe III " + ((int)tagegeldMonatlich).ToString("N0") + " EUR";

                                // For the Basistarif the shown amount becomes the gross monthly
                                // contribution, converted with plain ToString instead of the
                                // two-decimal format.
                                betrag = tarif.BruttobeitragBeiMonatlicherZahlweise().ToString();
                            }
                            else
                            {
                                // "zzgl." marks a rate that is added on top of a lower tier. That
                                // is the case for BZ2 or BZ2_25 when BZ exists, and for BZ2_25
                                // when BZ is absent but BZ2 exists. Example: tariffs BZ2 and
                                // BZ2_25 without BZ give "Tagessatz" for BZ2 and "Tagessatz zzgl."
                                // for BZ2_25.
                                if ((p.Elementarprodukt.OfType<BT_Tarif>().Any(ep => ep.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif_BZ.ToString())
                                     && (tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2.ToString()
                                         || tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2_25.ToString()))
                                    || (p.Elementarprodukt.OfType<BT_Tarif>().All(ep => ep.TarifID != BT_Tarif.KV_TARIFE.BT_Basistarif_BZ.ToString())
                                     && tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2_25.ToString()
                                     && p.Elementarprodukt.OfType<BT_Tarif>().Any(ep => ep.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2.ToString())))
                                {
                                    facharzt2 = "Tagessatz zzgl. " + tarif.HoleTagegeld() + " EUR";
                                }
                                else
                                {
                                    // In every other case the daily rate is shown without "zzgl.",
                                    // for example a lone BZ2_25.
                                    facharzt2 = "Tagessatz " + tarif.HoleTagegeld() + " EUR";
                                }
                            }
                        }

                        // Kein Tagegeld
                        if (!tarif.IstTagegeld() ||
                            tarif.HoleTagegeld() != 0)
                        {
                            // This block runs for tariffs that are not daily-allowance tariffs,
                            // and for daily-allowance tariffs whose rate is not 0. A null rate
                            // passes because null != 0 is true. erstesMal makes sure the leading
                            // blank line and the optional BET heading appear once, before the
                            // first shown tariff.
                            if (erstesMal)
                            {
                                _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                erstesMal = false;

                                // BET Text   
                                if (person.Berufstaetigkeit != null
                                    && person.Berufstaetigkeit.StellungImBeruf == BT_EnumStellungImBerufBasis.Angestellter_01
                                    && !p.IstBeihilfe()
                                    && p.HatTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_BET))
                                {
                                    // The BET heading is only added for employees
                                    // (Angestellter_01) in a product without Beihilfe that holds
                                    // the BET tariff. An empty or null text from BausteinBET adds
                                    // nothing.
                                    string abschnittBET = BausteinBET(p);
                                    if (!String.IsNullOrEmpty(abschnittBET))
                                    {
                                        _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(abschnittBET));
                                        _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                    }
                                }
                            }

                            // Only the large and the small Anwartschaft add a suffix. A value
                            // without text is ignored, and a leading space separates the suffix
                            // from any earlier text.
                            if (tarif.AnwartschaftID != null 
                                && tarif.AnwartschaftID != BT_ST_Anwartschaft.KeineAnwartschaft_0 )
                            {
                                if (tarif.AnwartschaftID == BT_ST_Anwartschaft.GrosseAnwartschaft_2)
                                {
                                    facharzt3 += " gr. AwV";
                                }
                                if (tarif.AnwartschaftID == BT_ST_Anwartschaft.KleineAnwartschaft_1)
                                {
                                    facharzt3 += " kl. AwV";
                                }
                            }

                            // For Beihilfe products, a reimbursement note is appended according to
                            // the tariff. Tariffs not listed in the switch get no note.
                            if (p.IstBeihilfe())
                            {
                                // The switch works on the enum value from KV_TarifID, while the
                                // comparisons above and below use the string ID.
                                switch (BT_KrankenBasis.KV_TarifID(tarif.TarifID))
                                {
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_50_020_15:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31_Beihilfe:
                                        // For example, the Beihilfe tariff 50_020_15 gives the
                                        // middle-column text " (15% Erstattung)", plus any
                                        // Anwartschaft suffix already in front of it.
                                        facharzt3 += " (15% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif2_50_040_20:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_72_81_88:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_BET_Beihilfe:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_BET30_Beihilfe:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R82_BZR82:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R88_BZR88:
                                        facharzt3 += " (20% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_25_050_25:
                                        facharzt3 += " (25% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_30_060_15_5:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31_R30_Beihilfe:
                                        // Cases with two percentages, such as "(30%/15%
                                        // Erstattung)", show a single fixed text that names both
                                        // values.
                                        facharzt3 += " (30%/15% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_30_060_30:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R38_BZR38:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R75_BZ75:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R89_BZR89:
                                        facharzt3 += " (30% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_35_070_20:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R82_BZR82_R81:
                                        facharzt3 += " (35%/20% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_35_070_35:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R72_BZ72:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R85_BZR85:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R88_BZR88_R87:
                                        facharzt3 += " (35% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R75_BZ75_R74:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif1_1000:
                                        facharzt3 += " (40%/25% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_40_080_40:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R85_BZR85_R84:
                                        facharzt3 += " (40% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R38_BZR38_R37:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif2_50_040_20_25:
                                        facharzt3 += " (45%/30% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_45_090_45:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R84_BZR84:
                                        facharzt3 += " (45% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_R89_BZR89_R88:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif2_50_040_20_30:
                                        facharzt3 += " (50%/35% Erstattung)";
                                        break;

                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_2_5PLUS:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_BET2plus:
                                    case BT_Tarif.KV_TARIFE.BT_Basisterif_Beihilfe_BasisBET_R84_BZR84:
                                    case BT_Tarif.KV_TARIFE.BT_Basistarif_BET_R83_BZR83:
                                        facharzt3 += " (50% Erstattung)";
                                        break;
                                    default:
                                        break;
                                }
                            }

                            if (tarif.TarifID == BT_Tarif.KV_TARIFE.BT_Basistarif.ToString())
                            {
                                // Only the Basistarif row passes the three extra true flags. All
                                // other tariffs use the factory's defaults.
                                _return.Add(BT_BildschirmausgabeFabrik.Tabelle1FettNormal(facharzt1, facharzt3, betrag, true, true, true));
                            }
                            else
                            {
                                // Every other shown tariff uses the factory's default row layout.
                                _return.Add(BT_BildschirmausgabeFabrik.Tabelle1FettNormal(facharzt1, facharzt3, betrag));
                            }

                            // The daily-allowance or care-level line from above goes right under
                            // the tariff row.
                            if (!string.IsNullOrEmpty(facharzt2))
                            {
                                _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(facharzt2));
                            }

                            // Alter bei Versicherunsbeginn
                            int alter = BT_Kranken.BerechneAlter(person.Geburtsdatum_DateTime, p.Beginn_DateTime, tarif.TarifID);

                            // Abschläge
                            if (tarif.Kondition.Any(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil
                                                               && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag))
                            {
                                // The Any check above guarantees that FirstOrDefault finds the
                                // same entry here. Its Wert may still be null, and then counts as
                                // 0 and no line is written.
                                decimal? umstellungsrabatt = tarif.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil
                                                                           && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert;
                                decimal umstellung = umstellungsrabatt != null ? (decimal)umstellungsrabatt : 0;
                                if (umstellung > 0)
                                {
                                    // The discount row shows the discount's stored Wert as its
                                    // amount.
                                    _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("- Umstellungsrabatt", umstellung));
                                }
                            }

                            // Gesetzliche Zuschläge prüfen
                            if (BT_Kranken.IstZuschlagspflichtig(tarif.TarifID, alter))
                            {
                                // Gesetzliche Zuschläge
                                decimal? gesetzlicherZuschlag = tarif.Kondition.FirstOrDefault(_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                  && _kondition.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag) == null
                                                  ? 0
                                                  : tarif.Kondition.FirstOrDefault(_kondition => _kondition.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                                                  && _kondition.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag).Wert;

                                // The surcharge is only looked for when IstZuschlagspflichtig
                                // accepts the tariff and the age at start of cover. A missing
                                // condition gives 0, a null Wert fails the lifted comparison, and
                                // either way no line is written.
                                if (gesetzlicherZuschlag > 0)
                                {
                                    _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ gesetzlicher Zuschlag", gesetzlicherZuschlag));
                                }
                            }

                            // Versicherungsvertragliche Zuschlag
                            decimal? zuschlagsProzent = tarif.GetRisikozuschlagProzent();
                            // The risk surcharge is read as a percent and as a monthly euro
                            // amount. The percent takes precedence.
                            decimal? zuschlagsEuro = tarif.GetMonatlichenRisikozuschlagEuro();
                            // The reason text, if any, is added to the label, for example "
                            // aufgrund X".
                            string grundVZ = !String.IsNullOrEmpty(tarif.GetRisikozuschlagGrund()) ? " aufgrund " + tarif.GetRisikozuschlagGrund() : String.Empty;

                            if (zuschlagsProzent != null
                                && zuschlagsProzent > 0)
                            {
                                // With a percent, the label holds the percent and reason and the
                                // value column holds the euro amount, for example "+ Zuschlag (10
                                // % aufgrund X)".
                                _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Zuschlag (" + zuschlagsProzent + " %" + grundVZ + ")", zuschlagsEuro));
                            }
                            else if (zuschlagsEuro != null
                                    && zuschlagsEuro > 0)
                            {
                                // With only a euro amount, the amount appears in the label and the
                                // value column holds the literal text "<fehlt>".
                                _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Zuschlag (" + zuschlagsEuro + " EUR" + grundVZ + ")", "<fehlt>", true));
                            }

                            // The deductible text depends on the age at the start of cover: under
                            // 21 it shows 300 EUR, from 21 on it shows 600 EUR.
                            if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif2_Hausarztmodell))
                            {
                                if (alter < 21)
                                {
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Hausarzttarif mit 300 EUR Selbstbeteiligung p.a."));
                                }
                                else
                                {
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Hausarzttarif mit 600 EUR Selbstbeteiligung p.a."));
                                }
                            }

                            if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BET))
                            {

                                // For BET, the tariff description is a format template that is
                                // filled with the monthly relief value, written without decimals.
                                // If that value is missing, no description line is added.
                                BT_VersicherungssummeOderLeistung vs = tarif.VersicherungssummeOderLeistung.FirstOrDefault(_vs => _vs.ArtID == BT_EnumVersicherungssummeOderLeistungErweitert.MonatlicheEntlastung);
                                if (vs != null && vs.Wert != null)
                                {
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID)),
                                                  vs.Wert.KonvertToString(0))));
                                }
                            }
                            else if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BET30) ||
                                    tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31) ||
                                    tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R30) ||
                                    tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31_R30)
                                    )
                            {
                                // The same templates are filled by age and tariff. Under 21, BET30
                                // and R31_BZR31 get 150 and the two R30 variants get 300. From 21
                                // on, BET30 and R31_BZR31 get 300 and the R30 variants get 600.
                                if (alter < 21)
                                {
                                    if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BET30) ||
                                        tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31))
                                    {
                                        _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID)),
                                                      150)));
                                    }
                                    else
                                    {
                                        _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID)),
                                                      300)));
                                    }
                                }
                                else
                                {
                                    if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BET30) ||
                                        tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31))
                                    {
                                        _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID)),
                                                      300)));
                                    }
                                    else
                                    {
                                        _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(string.Format(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID)),
                                                      600)));
                                    }
                                }
                            }
                            else
                            {
                                // All other tariffs show their description as it is, without
                                // formatting.
                                _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift(BT_KrankenBasis.Tarifbeschreibung(BT_KrankenBasis.KV_TarifID(tarif.TarifID))));
                            }

                            #region Hinweis Mehrbettzimmer
                            // The same four tariffs get the multi-bed room note, unless the
                            // product holds the EBZ or EB2 supplement.
                            if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BET30) ||
                                    tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31) ||
                                    tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R30) ||
                                    tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_R31_BZR31_R30)
                                    )
                            {

                                if (!p.HatTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_Beihilfe_ErgaenzungsTarif_EBZ)
                                    && !p.HatTarif(BT_Tarif.KV_TARIFE.BT_Basistarif2_Beihilfe_ErgaenzungsTarif_EB2))
                                {
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("stationäre Unterbringung im Mehrbettzimmer\nmit Behandlung durch den Belegarzt"));
                                }
                            }
                            #endregion
                        }

                        #region StA
                        // The StA region is outside the display block above, so it also runs for
                        // daily-allowance tariffs with a zero rate. The running rates are stored
                        // even then.
                        if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ) ||
                            tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2) ||
                            tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2_25) ||
                            tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2_50))
                        {
                            if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ))
                            {
                                // The BZ rate is stored even when it is 0 or null, so later sums
                                // always read what BZ held. A null rate stays null, and the ?? 0
                                // below turns it into 0.
                                bztvIndex = tarif.HoleTagegeld();
                                if (bztvIndex > 0)
                                {
                                    int tt1 = (int)bztvIndex;
                                    // The line shows the daily rate times 30, formatted with N0.
                                    // Example: a rate of 20 gives "600 EUR".
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift((tt1 * 30).ToString("N0") + " EUR"));
                                }
                            }
                            else if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2))
                            {
                                bztvImKH = tarif.HoleTagegeld();
                                if (bztvImKH > 0)
                                {
                                    // The sum counts BZ only if BZ came earlier in
                                    // Elementarprodukt. Example: BZ 20 and BZ2 30 give (30+20)*30
                                    // = "1,500 EUR" (group separator by culture).
                                    int tt2 = (bztvImKH ?? 0) + (bztvIndex ?? 0);
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift((tt2 * 30).ToString("N0") + " EUR"));
                                }
                            }
                            else if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2_25))
                            {
                                int? tttest3 = tarif.HoleTagegeld();
                                if (tttest3 > 0)
                                {
                                    // All three rates are added. Example: BZ 20, BZ2 30 and BZ2_25
                                    // 10 give 60*30 = "1,800 EUR".
                                    int tt3 = (tttest3 ?? 0) + (bztvImKH ?? 0) + (bztvIndex ?? 0);
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift((tt3 * 30).ToString("N0") + " EUR"));
                                }
                            }
                            else if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif_BZ2_50))
                            {
                                int? tttest4 = tarif.HoleTagegeld();
                                if (tttest4 > 0)
                                {
                                    // BZ2_50 shows only its own rate and takes no part in the
                                    // running sum.
                                    int tt4 = (int)tttest4;
                                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift((tt4 * 30).ToString("N0") + " EUR"));
                                }
                            }
                        }
                        #endregion

                        if (tarif.TarifID == BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.BT_Basistarif))
                        {
                            // The Basistarif footnote uses superscript 1 to point to the note on
                            // the fixed state allowance.
                            _return.Add(BT_BildschirmausgabeFabrik.Fussnote(BT_AllgemeineFunktionen.KonvertToHochgestelltString(1) + ") nach Abzug der staatlichen Zulage in Höhe von 5 EUR"));
                        }

                        // A daily-allowance tariff with a zero rate leaves no gap, matching its
                        // hidden row. Every other tariff ends with a blank line.
                        if (tarif.IstTagegeld() && (tarif.HoleTagegeld() == 0))
                        {
                            // KEIN ABSTAND
                        }
                        else
                        {
                            _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        }
                    }
                }

                // The total is the first entry of the product's Beitrag list. A null Betrag fails
                // the lifted comparison, so no line is shown.
                if (p.Beitrag.Count > 0 
                    && p.Beitrag[0].Betrag > 0 )
                {
                    _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("monatlicher Gesamtbeitrag ", p.Beitrag[0].Betrag, true));
                }

                // Umstellungsrabatt vorberechnen
                decimal? umstellungsrabattVor = p.Kondition != null ? p.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil
                                                               && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag) != null ? p.Kondition.FirstOrDefault(_kondition => _kondition.ArtID == BT_EnumKonditionBasis.Beitragsvorteil
                                                               && _kondition.KategorieID == BT_EnumKategorieIDBasis.Abschlag).Wert : 0 : 0;

                // The product-level discount is 0 when Kondition is null or holds no
                // Beitragsvorteil/Abschlag entry. A null Wert stays null and fails this test.
                if (umstellungsrabattVor > 0)
                {
                    _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Prognose Übertragungswert"));

                    // The transfer value comes from the first BT_Partnerdaten entry. A null
                    // Uebertragungswerte or Kranken gives null.
                    decimal? ueW = person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().Any() ? person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Uebertragungswerte == null ? null
                                                  : person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Uebertragungswerte.Kranken == null ? null
                                                  : person.ZusaetzlichePartnerdaten.OfType<BT_Partnerdaten>().FirstOrDefault().Uebertragungswerte.Kranken.SubstitutiveKVAusNeubestand : null;

                    // Concatenating a null value adds nothing, so a missing transfer value shows
                    // as "ca. EUR".
                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ca. " + ueW + "EUR"));
                    // The product-level discount found above is shown again as an approximate
                    // deduction.
                    _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("- Umstellungsrabatt ca.", umstellungsrabattVor));
                }

                // Beitrag PVN prüfen
                decimal? pvn = person.PrivatePflegepflichtversicherung != null ? person.PrivatePflegepflichtversicherung.Beitrag != null ? person.PrivatePflegepflichtversicherung.Beitrag.Betrag : 0 : 0;
                // compareSingle2, compareFirst2 and compareSecond2 hold the PVN tariff
                // contribution and the discount used for the forecast lines below.
                decimal? compareSingle2 = null;
                decimal? compareFirst2 = null;
                decimal? compareSecond2 = null;
               
                // The PVN forecast needs a positive PVN contribution on the person, taken as 0
                // when any part of the chain is null, and a PVN tariff in the product.
                if (pvn > 0
                    && p.HatTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN))
                {
                    // The PVN tariff's contribution without the statutory part
                    // (TarifbeitragOhneGesetzlichen_04). It is 0 when the tariff or that entry is
                    // missing.
                    compareSingle2 = p.HoleTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN) != null ? p.HoleTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN).Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04) != null ? p.HoleTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN).Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Betrag : 0 : 0;

                    _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Prognose Beitrag PVN"));
                    _return.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ca. " + pvn + "EUR"));
                    // The value is the tariff contribution minus the person's PVN contribution.
                    // Example: 40 - 55 shows -15.
                    _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("-Umstellungsrabatt PVN ca.", compareSingle2 - pvn));
                }

                // RABATTE insgesamt
                compareSecond2 = umstellungsrabattVor;

                // The closing forecast appears when there is a product discount or when the PVN
                // condition above holds.
                if (compareSecond2 > 0
                    || (pvn > 0 && p.HatTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN)))
                {
                    if (!p.HatTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN))
                    {
                        // Without a PVN tariff, the PVN difference must not enter the sum below,
                        // so pvn is set to 0.
                        pvn = 0;
                    }
                    _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    // This repeats the lookup from compareSingle2. Without a PVN tariff it gives
                    // 0, which is unused because pvn is then 0.
                    compareFirst2 = p.HoleTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN) != null ? p.HoleTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN).Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04) != null ? p.HoleTarif(BT_Tarif.KV_TARIFE.BT_Basistarif_PVN).Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragBasis.TarifbeitragOhneGesetzlichen_04).Betrag : 0 : 0;

                    if (p.Beitrag.Count  > 0 
                        && p.Beitrag[0].Betrag > 0)
                    {
                        // Convert.ToDecimal on a null nullable goes through the object overload
                        // and gives 0.
                        decimal compareFirstOrdered2 = Convert.ToDecimal(umstellungsrabattVor);

                        if (pvn > 0)
                        {
                            // Example: discount 30, PVN tariff 40 and pvn 55 give 30 + (40 - 55) =
                            // 15.
                            compareFirstOrdered2 = Convert.ToDecimal(umstellungsrabattVor) + Convert.ToDecimal(compareFirst2 - pvn);
                        }

                        // The discount sum is subtracted from the first total, with null counted
                        // as 0. Example: 500 - 15 shows 485.
                        _return.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Beitrag nach Abzug der prognostizierten Umstellungsrabatte ca.", (p.Beitrag[0].Betrag ?? 0) - compareFirstOrdered2, true));
                    }
                }
                // Every person block ends with a blank line, whichever sections appeared.
                _return.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }

            // The list holds the blocks of all insured persons in order.
            return _return;
        }
    }
}
