/*
 * Builds the contract-overview tables (one list of strings per row) for the Rundum-Schutz and
 * Existenzsicherheit sections of the analysis print from a partner's BiPRO analysis data. Each
 * public method first resolves the partner's analysis data and throws if it is missing. Some
 * methods then walk the need recommendations from ErmittleBedarfRundumSchutzMobil or
 * ErmittleBedarfExistenzsicherheit and pair each risk line with matching existing composite
 * contracts; others select existing accident, PKV or BU contracts directly. Rows come from each
 * contract's VertragsSpiegel, and within one risk line a running number is used only when more
 * than one contract matches. Matched composite contracts are removed from a working list local to
 * the call, so a later recommendation cannot list them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Sach;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class
        BT_AnalyseDruck : BT_VersorgungBasis
    {
        #region RundumSchutzMobil

        /// <summary>
        /// Vertragsspiegel Rundum-Schutz Kfz
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public List<List<string>> VertragsSpiegelRundumSchutzKfz(BT_Partner partner)
        {
            // pdAn stays null when partner is null, so the check below covers both a missing
            // partner and a partner without analysis data.
            BT_AnalysePartnerDaten pdAn = null;

            var ret = new List<List<string>>();

            if (partner != null)
                pdAn = partner.GetAnalysePartnerDaten();

            // Fails with NullReferenceException instead of returning an empty table, so callers
            // must pass a partner whose GetAnalysePartnerDaten returns data.
            if (pdAn == null)
                throw new NullReferenceException(
                    "VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");

            // Recommendations for the mobile Rundum-Schutz need; only those carrying a
            // RisikoSparte are used below.
            var kes = ErmittleBedarfRundumSchutzMobil();

            // Working list of the partner's composite contracts not yet shown; it exists only for
            // this call and shrinks as contracts are matched.
            var noMatch = pdAn.BestehenderVertrag.OfType<BT_KompositVertrag>().ToList();

            //Es werden nur die Handlungsempfehlungen aufgelöst, die ein Risiko-Sparte zugeordnet haben
            foreach (var runEmpf in kes.Where(x => x.RisikoSparte.HasValue))
            {
                //Sparten ausblenden
                switch (runEmpf.RisikoSparte)
                {
                    // These four lines are left out of the Kfz table; continue inside the switch
                    // moves on to the next recommendation, not just out of the switch.
                    case BT_ST_RisikoSparte.Hausrat:
                        continue;
                    case BT_ST_RisikoSparte.Wohngebaeude:
                        continue;
                    case BT_ST_RisikoSparte.Sonstige_Sachversicherung:
                        continue;
                    case BT_ST_RisikoSparte.Sonstige:
                        continue;
                }

                // ToList fixes the match set before noMatch is changed inside the loop below.
                var matches =
                    BT_AnalyseTools.GleichartigeBestehendeVertraege(noMatch, runEmpf.RisikoSparte.Value).ToList();

                // Numbering rule: exactly one match gives null, so no running number is shown;
                // otherwise counting starts at 1, e.g. three matches are shown as 1, 2, 3. With
                // zero matches the loop body never runs.
                int? lfd = matches.Count != 1 ? (int?) 1 : null;

                foreach (var match in matches)
                {
                    // A null row is dropped, but the contract is still removed from noMatch below.
                    var res = match.VertragsSpiegel(lfd);

                    if (res != null)
                        ret.Add(res);

                    // Removing the contract keeps a later recommendation with a related
                    // RisikoSparte from listing it a second time.
                    noMatch.Remove(match);

                    if (lfd != null) lfd = lfd + 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Vertragsspiegel Rundum-Schutz Unfall
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public List<List<string>> VertragsSpiegelRundumSchutzUnfall(BT_Partner partner)
        {
            BT_AnalysePartnerDaten pdAn = null;

            var ret = new List<List<string>>();

            if (partner != null)
                pdAn = partner.GetAnalysePartnerDaten();

            if (pdAn == null)
                throw new NullReferenceException(
                    "VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");

            //Bestehende  Verträge abfragen
            var kes = pdAn.AbfrageBestehendeUnfallVertraege();

            // Every existing accident contract becomes one row, without the recommendation
            // matching used for the Kfz table; partner as BT_Person yields null for partners of
            // another type.
            ret.AddRange(kes.Select(uv => uv.VertragsSpiegel(partner as BT_Person)));

            return ret;
        }

        /// <summary>
        /// Vertragsspiegel Rundum-Schutz Rechtsschutz
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public List<List<string>> VertragsSpiegelRundumSchutzRechtsschutz(BT_Partner partner)
        {
            BT_AnalysePartnerDaten pdAn = null;

            var ret = new List<List<string>>();

            if (partner != null)
                pdAn = partner.GetAnalysePartnerDaten();

            if (pdAn == null)
                throw new NullReferenceException(
                    "VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");

            // Same recommendation source as the Kfz table; the switch below decides which lines
            // remain for the legal-expenses table.
            var kes = ErmittleBedarfRundumSchutzMobil();

            var noMatch = pdAn.BestehenderVertrag.OfType<BT_KompositVertrag>().ToList();

            //Es werden nur die Handlungsempfehlungen aufgelöst, die ein Risiko-Sparte zugeordnet haben
            foreach (var runEmpf in kes.Where(x => x.RisikoSparte.HasValue))
            {
                //Sparten ausblenden
                switch (runEmpf.RisikoSparte)
                {
                    // These lines are skipped; any other RisikoSparte from the recommendations
                    // goes on to contract matching.
                    case BT_ST_RisikoSparte.Hausrat_Rechtsschutz:
                    case BT_ST_RisikoSparte.Kasko:
                    case BT_ST_RisikoSparte.Kraftfahrtschutzbrief:
                    case BT_ST_RisikoSparte.Direkter_Rechtsschutz:
                    case BT_ST_RisikoSparte.Firmen_Rechtsschutz:
                    case BT_ST_RisikoSparte.Landwirtschafts_Rechtsschutz:
                    case BT_ST_RisikoSparte.Neugebaeude_Rechtsschutz:
                    case BT_ST_RisikoSparte.Neuwertversicherung:
                    case BT_ST_RisikoSparte.Praxis_Rechtsschutz:
                    case BT_ST_RisikoSparte.Pruefpapiere:
                    case BT_ST_RisikoSparte.Verkehrs_Rechtsschutz:
                    case BT_ST_RisikoSparte.Vermieter_Rechtsschutz:
                        continue;
                }

                var matches =
                    BT_AnalyseTools.GleichartigeBestehendeVertraege(noMatch, runEmpf.RisikoSparte.Value).ToList();

                int? lfd = matches.Count != 1 ? (int?) 1 : null;

                foreach (var match in matches)
                {
                    var res = match.VertragsSpiegel(lfd);

                    // Only legal-expenses contracts get their covered areas filled in; any other
                    // matched contract gets an empty last column.
                    var dr = match as BT_RechtschutzVertrag;

                    // Built as a comma-separated list in the fixed order Verkehr, Beruf, Privat,
                    // Grundstück/Miete, Strafrecht, adding the separator only once vers already
                    // holds text; e.g. Verkehr and Privat set to true give "Verkehr, Privat".
                    string vers = "";

                    if (dr != null)
                    {
                        if (dr.Verkehr == true)
                            vers += "Verkehr";

                        if (dr.Beruf == true)
                        {
                            if (!String.IsNullOrWhiteSpace(vers))
                                vers += ", ";

                            vers += "Beruf";
                        }

                        if (dr.Privat == true)
                        {
                            if (!String.IsNullOrWhiteSpace(vers))
                                vers += ", ";

                            vers += "Privat";
                        }

                        if (dr.GrundstueckMiete == true)
                        {
                            if (!String.IsNullOrWhiteSpace(vers))
                                vers += ", ";

                            vers += "Grundstück, Miete";
                        }

                        if (dr.Strafrechtsschutz == true)
                        {
                            if (!String.IsNullOrWhiteSpace(vers))
                                vers += ", ";

                            vers += "Strafrechtschutz";
                        }
                    }

                    if (res != null)
                    {
                        // The coverage text is appended as an extra final column, so rows in this
                        // table have one entry more than the row returned by VertragsSpiegel.
                        res.Add(vers);
                        ret.Add(res);
                    }

                    noMatch.Remove(match);

                    if (lfd != null) lfd = lfd + 1;
                }
            }

            return ret;
        }

        #endregion

        #region Existenzsicherheit

        /// <summary>
        /// Vertragsspiegel Existenzsicherheit Risiko-Sparte
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public List<List<string>> VertragsSpiegelExistenzsicherheitRisikoSparte(BT_Partner partner)
        {
            BT_AnalysePartnerDaten pdAn = null;

            var ret = new List<List<string>>();

            if (partner != null)
                pdAn = partner.GetAnalysePartnerDaten();

            if (pdAn == null)
                throw new NullReferenceException(
                    "VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");

            // Recommendations for the Existenzsicherheit need; each must carry a RisikoSparte and
            // pass the filter below.
            var kes = ErmittleBedarfExistenzsicherheit();

            var noMatch = pdAn.BestehenderVertrag.OfType<BT_KompositVertrag>().ToList();

            //Es werden nur die Handlungsempfehlungen aufgelöst, die ein Risiko-Sparte zugeordnet haben
            foreach (var runEmpf in kes.Where(x => x.RisikoSparte.HasValue))
            {
                //Sparten-Filter
                switch (runEmpf.RisikoSparte.Value)
                {
                    // Whitelist of property and liability lines: break leaves the switch and goes
                    // on to matching, while every other line hits default and skips the
                    // recommendation.
                    case BT_ST_RisikoSparte.Hausrat:
                    case BT_ST_RisikoSparte.Wohngebaeude:
                    case BT_ST_RisikoSparte.KFZHaftpflicht:
                    case BT_ST_RisikoSparte.PrivatHaftpflicht:
                    case BT_ST_RisikoSparte.Private_Haftpflicht:
                    case BT_ST_RisikoSparte.TierhalterHaftpflicht:
                    case BT_ST_RisikoSparte.Betriebshaftpflicht:
                    case BT_ST_RisikoSparte.Einbruchdiebstahl:
                    case BT_ST_RisikoSparte.HaushaltGlas:
                    case BT_ST_RisikoSparte.Feuer:
                        break;
                    default: 
                        continue;
                }

                var matches =
                    BT_AnalyseTools.GleichartigeBestehendeVertraege(noMatch, runEmpf.RisikoSparte.Value).ToList();

                // Same numbering rule as in the Kfz table: null for a single match, otherwise 1,
                // 2, 3 and so on.
                int? lfd = matches.Count != 1 ? (int?) 1 : null;

                foreach (var match in matches)
                {
                    var res = match.VertragsSpiegel(lfd);

                    if (res != null)
                        ret.Add(res);

                    // Matched contracts leave the working list, so overlapping lines such as
                    // PrivatHaftpflicht and Private_Haftpflicht cannot show the same contract
                    // twice.
                    noMatch.Remove(match);

                    if (lfd != null) lfd = lfd + 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Vertragsspiegel Existenzsicherheit KTG
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public List<List<string>> VertragsSpiegelExistenzsicherheitKTG(BT_Partner partner)
        {
            BT_AnalysePartnerDaten pdAn = null;

            var ret = new List<List<string>>();

            if (partner != null)
                pdAn = partner.GetAnalysePartnerDaten();

            if (pdAn == null)
                throw new NullReferenceException(
                    "VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");

            var kes = ErmittleBedarfExistenzsicherheit();

            // Only recommendations with a KV type are looked at, and only full coverage with the
            // Krankenhaustagegeld attribute counts.
            foreach (var runEmpf in kes.Where(x => x.KVVersicherungart.HasValue))
            {
                //Auswertung nur der Krankenhaustagegeld-relevanten Empfehlungen
                if (runEmpf.KVVersicherungart.Value != BT_ST_KVVersicherungart.Vollversicherung) continue;

                //Krankenhaustagegeld: KVZusatzProduktattribute müssen gefüllt sein
                if (runEmpf.KVZusatzProduktattribut == null || runEmpf.KVZusatzProduktattribut != BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld) continue;

                // The contract selection does not depend on runEmpf, so every qualifying
                // recommendation adds the full set of PKV contracts with Krankenhaustagegeld
                // again; with no qualifying recommendation the table stays empty.
                var pkvvertraege =
                                pdAn.BestehenderVertrag.OfType<BT_PkvVertrag>()
                                    .Where(p => p.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Krankenhaustagegeld));

                ret.AddRange(pkvvertraege.Select(p => p.VertragsSpiegel(partner as BT_Person)));
            }

            return ret;
        }

        /// <summary>
        /// Vertragsspiegel Existenzsicherheit Berufsunfähigkeitsversicherung
        /// </summary>
        /// <param name="partner"></param>
        /// <returns></returns>
        public List<List<string>> VertragsSpiegelExistenzsicherheitBU(BT_Partner partner)
        {
            BT_AnalysePartnerDaten pdAn = null;

            var ret = new List<List<string>>();

            if (partner != null)
                pdAn = partner.GetAnalysePartnerDaten();

            if (pdAn == null)
                throw new NullReferenceException(
                    "VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");

            //Ermittlung der relevanten BU-Verträge
            var bus = pdAn.BestehenderVertrag.OfType<BT_BuVertrag>()
                .Where(p => p.Leistung.FirstOrDefault().BuArtID == BT_ST_BuArtID.Berufsunfaehigkeit);
            // The BU kind is taken from the first Leistung entry only, and rows are grouped by
            // kind in the order of these queries. AddRange enumerates each query at once, so
            // reassigning bus afterwards does not change rows already added.
            ret.AddRange(bus.Select(bu => bu.VertragsSpiegel(partner as BT_Person)));

            bus = pdAn.BestehenderVertrag.OfType<BT_BuVertrag>()
                .Where(p => p.Leistung.FirstOrDefault().BuArtID == BT_ST_BuArtID.Dienstunfaehigkeit);
            ret.AddRange(bus.Select(bu => bu.VertragsSpiegel(partner as BT_Person)));

            bus = pdAn.BestehenderVertrag.OfType<BT_BuVertrag>()
                .Where(p => p.Leistung.FirstOrDefault().BuArtID == BT_ST_BuArtID.Erwerbsunfaehigkeit);
            ret.AddRange(bus.Select(bu => bu.VertragsSpiegel(partner as BT_Person)));

            bus = pdAn.BestehenderVertrag.OfType<BT_BuVertrag>()
                .Where(p => p.Leistung.FirstOrDefault().BuArtID == BT_ST_BuArtID.Erwerbsunfaehigkeit);
            ret.AddRange(bus.Select(bu => bu.VertragsSpiegel(partner as BT_Person)));

            bus = pdAn.BestehenderVertrag.OfType<BT_BuVertrag>()
                .Where(p => p.Leistung.FirstOrDefault().BuArtID == BT_ST_BuArtID.Grundunfaehigkeit);
            // Grundunfaehigkeit contracts come last; a contract whose first Leistung has any other
            // BuArtID appears in no group.
            ret.AddRange(bus.Select(bu => bu.VertragsSpiegel(partner as BT_Person)));

            return ret;
        }

        #endregion
    }
}
