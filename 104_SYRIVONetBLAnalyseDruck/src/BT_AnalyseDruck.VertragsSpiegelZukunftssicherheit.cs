#region using
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.VersorgungBasis;
#endregion

namespace SYRIVO.Net.BL.AnalyseDruck
{
    /// <summary>
    /// Diese BL-Klasse unterstützt Empfehlungsdrucke der Analysephase
    /// </summary>
    public partial class BT_AnalyseDruck : VersorgungBasis.BT_VersorgungBasis
    {
        #region public methods
        /// <summary>
        /// Vertragsspiegel: Zunächst wird abgängig, ob PV-Versicherungsschutz durch Versicherung oder durch Kapitalanlage 
        /// besteht, im ersten Fall wird der betreffende Direktl-Vertrag im Vertragsspiegel mit dargestellt.
        /// Im anderen Fall bleibt hier der Vertragsspiegel leer (die Kapitalanlage wird dann im Vermögensspiegel mit dargestellt)
        /// </summary>
        /// <param name="partner">der zu überprüfende Partner mit ggfs. vorhandenen Analysedaten wie BestehendeVertraege und KundenAttribute</param>
        /// <returns>Datenstruktur für Vertragsspiegel in Drucksteuerung: eine Liste von Inhaltslisten</returns>
        public List<List<string>> VertragsSpiegeExistenzsicherheitPflege(BT_Partner partner)
        {

            BT_AnalysePartnerDaten analysePartnerDaten = null;

            List<List<string>> listeGesamtInhalt = new List<List<string>>();

            if (partner != null)
            {
                analysePartnerDaten = partner.GetAnalysePartnerDaten();
            }

            // A null partner and a partner without analysis data both end up here, so callers get
            // the same exception for either.
            if (analysePartnerDaten == null)
            {
                throw new NullReferenceException("VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");
            }

            // The Existenzsicherheit recommendations only decide whether the PKV contracts are
            // shown at all. The rows themselves always come from the partner's existing contracts.
            List<BT_Handlungsempfehlung> HEs = this.ErmittleBedarfExistenzsicherheit();

            // PV zunächst: Vertragsspiegelliste nur bei fehlendem PV-Schutz
            // Fehlender PV-Schutz: KV-Zusatzprodukt: 11 (PfB (keine für Analyse relevanten Merkmale)) und zugleich
            // KV-Versicherungsart: 1 (VVaG/AG-KV):
            foreach (BT_Handlungsempfehlung eineEmpfehlung in HEs.Where(x => x.KVVersicherungart != null))
            {

                // Only VVaG/AG health insurance combined with the PflEvntl product attribute
                // triggers the list. Every other recommendation leaves the table empty, for
                // example when care cover comes from investments.
                if (eineEmpfehlung.KVVersicherungart == BT_ST_KVVersicherungart.VVaGAGKV)
                {
                    if (eineEmpfehlung.KVZusatzProduktattribut != null && eineEmpfehlung.KVZusatzProduktattribut == BT_ST_KVZusatzProduktattribut.Pflegerentenversicherung)
                    {

                        // The PKV contracts are added once, at the first matching recommendation.
                        IEnumerable<BT_PkvVertrag> pkvEvntl = analysePartnerDaten.BestehenderVertrag.OfType<BT_PkvVertrag>().Where(p => p.ArtID == BT_ST_KVVersicherungart.Vollversicherung);

                        listeGesamtInhalt.AddRange(pkvEvntl.Select(p => p.VertragsSpiegel(partner as BT_Person)));
                        break;
                    }
                }
            }

            return listeGesamtInhalt;
        }
        /// <summary>
        /// Vertragsspiegel für Analyse Existenzsicherheit Tod (Risikobasis)
        /// </summary>
        /// <param name="partner">der zu überprüfende Partner mit ggfs. vorhandenen Analysedaten wie BestehendeVertraege und KundenAttribute</param>
        /// <returns>Datenstruktur für Vertragsspiegel in Drucksteuerung: eine Liste von Inhaltslisten</returns>
        public List<List<string>> VertragsSpiegelExistenzsicherheitTod(BT_Partner partner)
        {

            BT_AnalysePartnerDaten analysePartnerDaten = null;

            List<List<string>> listeGesamtInhalt = new List<List<string>>();

            if (partner != null)
            {
                analysePartnerDaten = partner.GetAnalysePartnerDaten();
            }

            if (analysePartnerDaten == null)
            {
                throw new NullReferenceException("VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");
            }

            //Da alle TOD-Daten immer dargestellt werden, ist es egal, ob der Risiko-koll-Vertrag auch einer HE zuzuordnen ist
            GetRisikoVertaegeKunde();

            // typenspezifische TOD-Verträge (9.7):

            // Typ RisikoArt  Risiko:

            IEnumerable<BT_RisikoVertrag> todRisiko = analysePartnerDaten.BestehenderVertrag.OfType<BT_RisikoVertrag>().Where(p => p.RisikoArt == BT_ST_RisikoArt.RisikoVersicherung);
            // The three passes fix the print order as Risiko first, then BU, then UU. Contracts of
            // any other RisikoArt are not listed. partner as BT_Person yields null for partners
            // that are not persons, and that null is passed on to VertragsSpiegel.
            listeGesamtInhalt.AddRange(todRisiko.Select(tod => tod.VertragsSpiegel(partner as BT_Person)));

            // Typ RisikoArt  BU:
            todRisiko = analysePartnerDaten.BestehenderVertrag.OfType<BT_RisikoVertrag>().Where(p => p.RisikoArt == BT_ST_RisikoArt.BU);
            listeGesamtInhalt.AddRange(todRisiko.Select(tod => tod.VertragsSpiegel(partner as BT_Person)));

            // Typ RisikoArt  UU:
            todRisiko = analysePartnerDaten.BestehenderVertrag.OfType<BT_RisikoVertrag>().Where(p => p.RisikoArt == BT_ST_RisikoArt.UU);
            listeGesamtInhalt.AddRange(todRisiko.Select(tod => tod.VertragsSpiegel(partner as BT_Person)));

            return listeGesamtInhalt;
        }

        /// <summary>
        /// Vertragsspiegel für Analyse Habhaftigkeit und Gutachten des Risikobasis
        /// </summary>
        /// <param name="partner">der zu überprüfende Partner mit ggfs. vorhandenen Analysedaten wie BestehendeVertraege und KundenAttribute</param>
        /// <returns>Datenstruktur für Vertragsspiegel in Drucksteuerung: eine Liste von Inhaltslisten</returns>
        public List<List<string>> VertragsSpiegelHabUndGutRisikoSparte(BT_Partner partner)
        {

            BT_AnalysePartnerDaten analysePartnerDaten = null;

            List<List<string>> listeGesamtInhalt = new List<List<string>>();

            if (partner != null)
            {
                analysePartnerDaten = partner.GetAnalysePartnerDaten();
            }

            if (analysePartnerDaten == null)
            {
                throw new NullReferenceException("VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");
            }

            List<BT_Handlungsempfehlung> HEs = this.ErmittleBedarfHabUndGut();

            // This is a working copy that the loop shrinks, so the order of recommendations
            // decides which one claims a shared contract.
            List<BT_KompositVertrag> risikoKoll = analysePartnerDaten.BestehenderVertrag.OfType<BT_KompositVertrag>().ToList();

            // Recommendations without a Sparte, and Sparten outside the listed property and
            // liability kinds, add nothing.
            foreach (BT_Handlungsempfehlung eineH in HEs.Where(x => x.RisikoSparte != null))
            {
                switch (eineH.RisikoSparte)
                {
                    case (BT_ST_RisikoSparte.DrittesRisiko):
                    case (BT_ST_RisikoSparte.Einbruchdiebstahl):
                    case (BT_ST_RisikoSparte.Feuer):
                    case (BT_ST_RisikoSparte.PrivatHaftpflicht):
                    case (BT_ST_RisikoSparte.Hausrat):
                    case (BT_ST_RisikoSparte.Sturm):
                    case (BT_ST_RisikoSparte.Wohngebaeude):
                    case (BT_ST_RisikoSparte.Hausrat_InventarUndGebaeudeversicherung):
                    case (BT_ST_RisikoSparte.Reisegepaeck):
                    case (BT_ST_RisikoSparte.GewaesserschadenHaftpflicht):
                    case (BT_ST_RisikoSparte.HaushaltGlas):
                        {
                            // Materialising with ToList is required because the inner loop removes
                            // these contracts from risikoKoll while iterating.
                            IEnumerable<BT_KompositVertrag> gleichartigeRisikoKoll = BT_AnalyseTools.GleichartigeBestehendeVertraege(risikoKoll, (BT_ST_RisikoSparte) eineH.RisikoSparte).ToList();

                            int? dadNr;

                            // A single matching contract gets no sequence number (dadNr null). Two
                            // or more are numbered 1, 2, 3 and so on in enumeration order, for
                            // example three household contracts give 1, 2 and 3.
                            if (gleichartigeRisikoKoll.Count() == 1)
                            {
                                dadNr = null;
                            }
                            else
                            {
                                dadNr = 1;
                            }

                            foreach (var koll in gleichartigeRisikoKoll)
                            {
                                var drVertragsspiegel = BT_AnalyseTools.VertragsSpiegel(koll, dadNr);

                                // A null mirror is skipped, but the contract is still removed
                                // below, so it does not reappear under a later recommendation.
                                if (drVertragsspiegel != null)
                                    listeGesamtInhalt.Add(drVertragsspiegel);

                                // Removing each shown contract from risikoKoll means that a later
                                // recommendation with the same or an overlapping Sparte never
                                // lists it again. Every contract is printed at most once, under
                                // the first matching recommendation. This relies on
                                // gleichartigeRisikoKoll being materialised with ToList above, so
                                // the loop does not enumerate the list it is removing from.
                                risikoKoll.Remove(koll);

                                // nur bei Kollektivverträgen:
                                if (dadNr != null)
                                {
                                    // Only numbered entries are incremented. Adding to a null int?
                                    // would stay null anyway, so the check only makes the
                                    // single-contract case explicit.
                                    dadNr += 1;
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            return listeGesamtInhalt;
        }

        /// <summary> Vertragsspiegel für Absicherung Zukunfssicherheit KV (nachhaltige Gesundheit):
        /// </summary>
        /// <param name="partner">der zu überprüfende Partner mit ggfs. vorhandenen Analysedaten wie BestehendeVertraege und KundenAttribute</param>
        /// <returns>Datenstruktur für Vertragsspiegel in Drucksteuerung: eine Liste von Inhaltslisten</returns>
        public List<List<string>> VertragsSpiegelZukunftssicherheitKV(BT_Partner partner)
        {
            BT_AnalysePartnerDaten analysePartnerDaten = null;

            List<List<string>> listeGesamtInhalt = new List<List<string>>();

            if (partner != null)
            {
                analysePartnerDaten = partner.GetAnalysePartnerDaten();
            }

            if (analysePartnerDaten == null)
            {
                throw new NullReferenceException("VertragsSpiegelRisikoAnalyse benötigt gültige BiPRO-Analyse-Daten des Partners");
            }

            // nur Krankenversicherungen ohne Leistungsart Pflege/Pflegetag:

            IEnumerable<BT_PkvVertrag> krankenVersVertraegeOhnePflegeart = analysePartnerDaten.BestehenderVertrag.OfType<BT_PkvVertrag>().Where(p => p.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Pflegetagegeld) == false &&
                                                                                                                          p.HatKVZusatzProduktAttribut(BT_ST_KVZusatzProduktattribut.Pflegerentenversicherung) == false);

            // Health contracts with either care attribute (PflTg or PflEvntl) are left out here.
            // They are the ones considered in the care mirror instead.
            listeGesamtInhalt.AddRange(krankenVersVertraegeOhnePflegeart.Select(kv => kv.VertragsSpiegel(partner as BT_Person)));

            return listeGesamtInhalt;

        }

        /// <summary> Vertragsspiegel für Absicherung Zukunftssicherheit Vermögen (Zukunft):
        /// </summary>
        /// <param name="partner">der zu überprüfende Partner mit ggfs. vorhandenen Analysedaten wie BestehendeVertraege und KundenAttribute</param>
        /// <returns>Datenstruktur für Vertragsspiegel in Drucksteuerung: eine Liste von Inhaltslisten</returns>
        /// 
        public List<List<string>> VertragsSpiegelZukunftssicherheitVermoegen(BT_Partner partner)
        {
            BT_AnalysePartnerDaten analysePartnerDaten = null;

            List<List<string>> listeGesamtInhalt = new List<List<string>>();

            if (partner != null)
            {
                analysePartnerDaten = partner.GetAnalysePartnerDaten();
            }

            if (analysePartnerDaten == null)
            {
                // Unlike the other mirrors, missing analysis data here gives an empty table
                // instead of an exception, so the wealth section can print without data.
                return listeGesamtInhalt;
            }

            // Zukunft-HE KapLebWithKapVertrag (non D):
            IEnumerable<BT_KapitalVertrag> vermoegensVertraege = analysePartnerDaten.AbfrageBestehendeKapitalVertraegeOhneSonstigeVersicherungen();

            // Any() enumerates the query once and Select enumerates it again. If the query is lazy
            // its source is read twice.
            if (vermoegensVertraege.Any())
            {
                listeGesamtInhalt.AddRange(vermoegensVertraege.Select(vv => vv.VertragsSpiegel()));
            }

            // Zukunft-HE SonstVersWithKapVertrag (non D):
            IEnumerable<BT_KapitalVertrag> sonstigeVertraege = analysePartnerDaten.AbfrageBestehendeSonstigeVersicherungen();

            if (sonstigeVertraege.Any())
            {
                listeGesamtInhalt.AddRange(sonstigeVertraege.Select(sv => sv.VertragsSpiegel()));
            }

            return listeGesamtInhalt;
        }
        #endregion
    }
}
