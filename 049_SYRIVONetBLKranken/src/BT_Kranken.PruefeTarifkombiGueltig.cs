/*
 * Checks whether the tariffs chosen in a health insurance product fit together and stay within
 * limits taken from the occupation criteria and entry-age tables. The checks cover the daily
 * allowance of a single tariff against a maximum and minimum, capped sums of daily allowances
 * across tariff groups, forbidden tariff pairs, a tariff that needs a partner tariff, the coupling
 * of one product to a life product, and entry-age bounds. Each failed check records an error
 * through MeldungHinzufuegen and makes the method return false. Most methods keep checking after a
 * failure, so one call can collect several messages for the caller to show together.
 */
#region Using

using System.Data.Common;
using System.Linq;
using SYRIVO.Net.BL.Kranken.Auswahllisten;
using SYRIVO.Net.BL.KrankenBasis.Berufskriterien;
using SYRIVO.Net.DB;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using System.Transactions;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using Properties = SYRIVO.Net.BL.KrankenBasis.Properties;
using System.Runtime.Serialization.Json;

#endregion

namespace SYRIVO.Net.BL.Kranken
{
    /// <summary>
    /// Class for tariff calculation of Kranken
    /// </summary>
    public partial class BT_Kranken :
        KrankenBasis.BT_KrankenBasis
    {
        #region Public Methods

        /// <summary>
        /// Checks one tariff's daily allowance against the highest and lowest rate that the
        /// occupation criteria allow for this tariff and coverage type. At most one message is
        /// added, because the method returns right after the first violation.
        /// </summary>
        private bool PruefeTagessatzBegrenzungen(BT_Tarif tarif, bool istVollversicherung, BT_Berufkriterien berufkriterien)
        {
            // Only tariffs for which IstTA, IstTF or IstTS holds have a daily allowance to limit,
            // so every other tariff passes.
            if (!tarif.IstTA() && !tarif.IstTF() && !tarif.IstTS())
            {
                return true;
            }
            
            var tagegeld = tarif.HoleTagegeld();
            // A missing or zero allowance means no daily allowance was chosen, so it is neither
            // capped nor held to the minimum.
            if (tagegeld == null || tagegeld == 0)
            {
                return true;
            }
            // The ceiling depends on the tariff and on whether the product is full coverage. For
            // example, an allowance of 120 against a ceiling of 100 adds an error that names the
            // tariff ID, the occupation label and 100.
            int hoechstTagessatz = berufkriterien.HoechstTagessatz(tarif, istVollversicherung);
            if (tagegeld > hoechstTagessatz)
            {
                this.MeldungHinzufuegen(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTagegeldHoechstsatz, tarif.TarifID, berufkriterien.BerufsbezeichnungKranken, hoechstTagessatz)));
                return false;
            }

            // The minimum is checked only after the ceiling has passed, so an allowance is never
            // reported as both too high and too low.
            int mindestTagessatz = berufkriterien.MindestTagessatz(tarif, istVollversicherung);
            if (tagegeld < mindestTagessatz)
            {
                
                this.MeldungHinzufuegen(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung), string.Format(KrankenBasis.Properties.Resources.FehlerTagegeldMindestsatz, tarif.TarifID, berufkriterien.BerufsbezeichnungKranken, mindestTagessatz)));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs every combination rule for one product and returns false if any rule recorded an
        /// error. retVal is cleared instead of returning early, so the user sees every conflict at
        /// once.
        /// </summary>
        protected bool PruefeTarifkombiGueltig(BT_KrankenProdukt produkt, BT_Berufkriterien berufkriterien)
        {
            bool retVal = true;
            // Products flagged to produce no offer skip all combination rules and count as valid.
            if (produkt.ErstelleKeinAngebot == true)
            {
                return true;
            }
            var meldFac = BT_Singleton<BT_MeldungsFactory>.Instance;
            // Collects the TS tariffs whose waiting period, read from the tariff ID, is at most 4.
            // Their daily allowances are capped together.
            var tarife = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => tar.IstTS() && tar.GetKarenzzeitAusTarifID() <= 4).ToList();
            if (tarife.Any())
            {
                // A null ceiling means the occupation criteria set no combined limit for this
                // group, and the sum is not checked.
                int? hoechsttageSatz = berufkriterien.TSKombi1Bis4Hoechst(produkt.IstVollversicherung());
                if (hoechsttageSatz != null)
                {
                    // A tariff without an allowance adds 0. For example, allowances of 50 and 30
                    // against a ceiling of 70 give a sum of 80, and an error is added.
                    int summeTageSatz = tarife.Sum(tar => tar.HoleTagegeld() ?? 0);
                    if (summeTageSatz > hoechsttageSatz)
                    {
                        MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                            string.Format(KrankenBasis.Properties.Resources.FehlerMaxSummeBeiKombiUeberschritten,
                                        BT_Tarif.KV_TARIFE.TS1,
                                        BT_Tarif.KV_TARIFE.TS4,
                                        hoechsttageSatz)));
                        retVal = false;
                    }
                }
            }

            // The second group uses waiting periods up to 6 and so includes every tariff of the
            // first group. A tariff with a short waiting period counts toward both sums, and both
            // errors can be reported.
            var tarife6 = produkt.Elementarprodukt.OfType<BT_Tarif>().Where(tar => tar.IstTS() && tar.GetKarenzzeitAusTarifID() <= 6).ToList();
            if (tarife6.Any())
            {
                int? hoechsttageSatz = berufkriterien.TSKombi1Bis6Hoechst(produkt.IstVollversicherung());
                if (hoechsttageSatz != null)
                {
                    int summeTageSatz = tarife6.Sum(tar => tar.HoleTagegeld() ?? 0);
                    if (summeTageSatz > hoechsttageSatz)
                    {
                        MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                            string.Format(KrankenBasis.Properties.Resources.FehlerMaxSummeBeiKombiUeberschritten,
                                        BT_Tarif.KV_TARIFE.TS1,
                                        BT_Tarif.KV_TARIFE.TS6,
                                        hoechsttageSatz)));
                        retVal = false;
                    }
                }
            }


            // The combined cap for TFA and TFS applies only when both tariffs are present in the
            // product.
            var tfamb = produkt.HoleTarif(BT_Tarif.KV_TARIFE.TFA);
            var tfstat = produkt.HoleTarif(BT_Tarif.KV_TARIFE.TFS);
            if (tfamb != null && tfstat != null)
            {
                int? hoechsttageSatz = berufkriterien.TFKombiHoechst(produkt.IstVollversicherung(), tfamb, tfstat);
                if (hoechsttageSatz != null)
                {
                    // Nullable addition gives null if either allowance is missing. A comparison
                    // with null is false, so no error is raised in that case.
                    int? summeTageSatz = tfamb.HoleTagegeld() + tfstat.HoleTagegeld();
                    if (summeTageSatz > hoechsttageSatz)
                    {
                        MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                            string.Format(KrankenBasis.Properties.Resources.FehlerMaxSummeBeiKombiUeberschritten,
                                        BT_Tarif.KV_TARIFE.TFA,
                                        BT_Tarif.KV_TARIFE.TFS,
                                        hoechsttageSatz)));
                        retVal = false;
                    }
                }
            }

            // Once AKE or AKF is present, every other tariff in the product, except entries whose
            // ID equals UNDEFINED, is a conflict. Tariff IDs are compared with the enum names as
            // strings.
            if (produkt.HatAKE() || produkt.HatAKF())
            {
                if (produkt.Elementarprodukt
                    .OfType<BT_Tarif>().Any(el => el.TarifID != BT_Tarif.KV_TARIFE.AKF.ToString() &&
                                                  el.TarifID != BT_Tarif.KV_TARIFE.AKE.ToString() &&
                                                  el.TarifID != BT_Tarif.KV_TARIFE.UNDEFINED.ToString()))
                {
                    MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                        KrankenBasis.Properties.Resources.FehlerKombinationAuslandsreise));
                    retVal = false;
                }
            }

            // Each forbidden pair is checked on its own. A product holding several conflicting
            // tariffs gets one message per pair, and each pair names its two tariffs in the same
            // message text.
            if (produkt.HatFit() && produkt.HatZEP80())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.FIT,
                                                    BT_Tarif.KV_TARIFE.ZEP80)));
                retVal = false;
            }
            if (produkt.HatZR() && produkt.HatZEP80())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.ZR,
                                                    BT_Tarif.KV_TARIFE.ZEP80)));
                retVal = false;
            }
            if (produkt.HatPEG() && produkt.HatZEP80())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.PEG,
                                                    BT_Tarif.KV_TARIFE.ZEP80)));
                retVal = false;
            }
            if (produkt.HatPEG() && produkt.HatZR())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.PEG,
                                                    BT_Tarif.KV_TARIFE.ZR)));
                retVal = false;
            }
            if (produkt.HatPEG() && produkt.HatSUH())
            {
                // Some IDs in these messages pass through TarifIdFuerAusgabe before formatting,
                // while others are written from the enum directly.
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.PEG,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH))));
                retVal = false;
            }
            if (produkt.HatPEG() && produkt.HatAMED())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.PEG,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED))));
                retVal = false;
            }
            if (produkt.HatPEG() && produkt.HatInform())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.PEG,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.INFORM))));
                retVal = false;
            }
            if (produkt.HatInform() && produkt.HatAMED())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.INFORM,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED))));
                retVal = false;
            }
            if (produkt.HatInform() && produkt.HatSG1())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.INFORM,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SG1))));
                retVal = false;
            }
            if (produkt.HatInform() && produkt.HatSG2())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.INFORM,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SG2))));
                retVal = false;
            }
            if (produkt.HatInform() && produkt.HatSZU())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.INFORM,
                                                    TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SZU))));
                retVal = false;
            }

            // ZV is accepted only with at least one of PEG, AMED, SUH, VORS, ZEP80 or ZR. The
            // message lists these alternatives, separated by commas.
            if (produkt.HatZV() && !produkt.HatPEG() && !produkt.HatAMED()  && !produkt.HatSUH()  && !produkt.HatVORS() &&
                !produkt.HatZEP80() && !produkt.HatZR())
            {
                    MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                            string.Format(Properties.Resources.FehlerTarifNurInKombi,
                                                        BT_Tarif.KV_TARIFE.ZV,
                                                        BT_Tarif.KV_TARIFE.PEG +
                                                        ", " + TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.AMED) + 
                                                        ", " + TarifIdFuerAusgabe(BT_Tarif.KV_TARIFE.SUH) +
                                                        ", " + BT_Tarif.KV_TARIFE.VORS +
                                                        ", " + BT_Tarif.KV_TARIFE.ZEP80 +
                                                        ", " + BT_Tarif.KV_TARIFE.ZR)));
                    retVal = false;
            }

            // When BET is present and any tariff of the product has HatAnwartschaft, an error
            // message with BET is added.
            if (produkt.HatBET())
            {
                if (produkt.Elementarprodukt.OfType<BT_Tarif>().Any(tarif => tarif.HatAnwartschaft()))
                {
                    MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(Properties.Resources.FehlerAnwartschaftMitTarif,
                                                    BT_Tarif.KV_TARIFE.BET)));
                }
            }

            // The three tariffs SZU, SG1 and SG2 rule each other out pairwise. Selecting all three
            // therefore yields three messages.
            if (produkt.HatSZU() && produkt.HatSG1())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.SZU,
                                                    BT_Tarif.KV_TARIFE.SG1)));
                retVal = false;
            }
            if (produkt.HatSZU() && produkt.HatSG2())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.SZU,
                                                    BT_Tarif.KV_TARIFE.SG2)));
                retVal = false;
            }
            if (produkt.HatSG1() && produkt.HatSG2())
            {
                MeldungHinzufuegen(meldFac.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifeNichtKombinierbar,
                                                    BT_Tarif.KV_TARIFE.SG1,
                                                    BT_Tarif.KV_TARIFE.SG2)));
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Checks whether a health insurance sale may stand without a life product. The only case
        /// that fails is a sale with no life product, at least one health product, a health product
        /// for which HatTG6 is true, and no BuComfort stock action in Daten.
        /// </summary>
        private bool PruefeKombiProdukte(BT_Verkaufsprodukt vkp)
        {
            // Any one of these conditions is enough to accept the sale. For example, a sale that
            // already holds a life product passes, whatever health tariffs it contains.
            if (vkp.HatLebenProdukt() || !vkp.HatKrankenProdukt() ||
                (!vkp.Produkt.OfType<BT_KrankenProdukt>().Any(prod => prod.HatTG6()) || Daten.HatBestandsaktion(BT_AktionInfo.BuComfort.Fachlichenummer)))
            {
                return true;
            }
            // The error names LV as the tariff that must be combined with the selected one.
            MeldungHinzufuegen(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, default(BT_ST_Meldung),
                        string.Format(KrankenBasis.Properties.Resources.FehlerTarifNurInKombiMitLV,
                                    BT_Tarif.KV_TARIFE.LV)));
            return false;
        }


        /// <summary>
        /// Checks the entry age against the tariff's minimum and maximum entry age. The maximum
        /// also depends on the current user, the coverage type, the supplementary flag and whether
        /// the contract is an occupational health plan.
        /// </summary>
        private bool PruefeAlter(BT_Tarif tarif, int? eintrittsAlter, bool istVollversicherung, bool istZusatzversicherung, bool istAnwaerter = false)
        {
            var retVal = true;
            var minAlter = KrankenEintrittsalter.GetMinEintrittsalter(tarif);
            var maxAlter = KrankenEintrittsalter.GetMaxEintrittsalter(AktuellerBenutzer, tarif, istVollversicherung, istZusatzversicherung, this.IstBetrieblicheKV());
            // Reaching the maximum already fails the check. For example, with a maximum of 50, an
            // entry age of 50 is rejected. A null entry age makes both comparisons false, so no
            // age message is produced.
            if (eintrittsAlter >= maxAlter)
            {
                // Applicants for the candidate tariffs get a fixed text telling them to calculate
                // as a civil servant. Everyone else gets the message that an inquiry is needed,
                // which names the maximum age.
                if (istAnwaerter)
                {
                    this.MeldungHinzufuegen(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                    BT_ST_Meldungsart.Fehler,
                    default(BT_ST_Meldung),
                    "Bitte führen Sie die Berechnung als Beamtin / Beamter durch, da für Personen nach vollendetem 34. Lebensjahr keine Anwärtertarife abgeschlossen werden können."));
                }
                else
                {
                    this.MeldungHinzufuegen(
                     BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                     BT_ST_Meldungsart.Fehler,
                     default(BT_ST_Meldung),
                     string.Format(KrankenBasis.Properties.Resources.HinweisAnfrageErforderlich, maxAlter, (tarif.TarifID == "INFORM" ? "inForm" : tarif.TarifID))));
                }
                retVal = false;
            }

            // A minimum of 0 or less means the tariff has no lower bound. For example, with a
            // minimum of 18, an entry age of 16 adds an error. This check runs independently of
            // the maximum check.
            if (minAlter > 0 && eintrittsAlter < minAlter)
            {
                this.MeldungHinzufuegen(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler,
                        default(BT_ST_Meldung),
                        string.Format(KrankenBasis.Properties.Resources.HinweisEintrittsalterZuKlein, (tarif.TarifID == "INFORM" ? "inForm" : tarif.TarifID), minAlter)));
                retVal = false;
            }

            return retVal;
        }

        #endregion
    }
}
