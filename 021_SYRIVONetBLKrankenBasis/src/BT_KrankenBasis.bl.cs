/*
 * Answers questions about one insured person from the check results attached to the application:
 * whether and where risk surcharges apply, the reasons given for them, and whether further
 * documents are needed. Each method copies the first stored check result with Clone and passes the
 * copy through ErgebnisDeckelungWegenZahnangaben before reading it. It then picks the person's
 * entry by PartnerID. The first three methods read Antrag and take the first check of any art. The
 * last two read TAA and take only the check of art IstKrankenantrag. No state is shared beyond
 * those properties, and the methods need no call order.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Logging;


using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Zendelio;

#endregion

namespace SYRIVO.Net.BL.KrankenBasis
{
	public partial class BT_KrankenBasis : BT_Basis
    {
        /// <summary>
        /// Returns true when the person's tariff results contain a surcharge result. A null Antrag,
        /// a missing check, an empty result list, a rejection or partial rejection verdict, or no
        /// entry for the person each give false.
        /// </summary>
        public bool Beitragszuschlag(BT_Person _person, bool _antragsDruck)
        {
            // Only the first BT_Antragspruefung of any art is used; a null Antrag yields null
            // here, so the method falls through to false.
            BT_Antragspruefung pruefung = Antrag == null ? null : Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

            // The capping steps below get this clone, not the entry stored in the check; a missing
            // or empty result list leaves it null.
            BT_Pruefergebnis pruefErgebnis = pruefung == null || pruefung.Pruefergebnis == null || pruefung.Pruefergebnis.Count <= 0 ?
            null : pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;

            if (pruefErgebnis != null)
            {
                // The result is passed by ref, so the call may replace pruefErgebnis; every later
                // step reads whatever reference it leaves.
                ErgebnisDeckelungWegenZahnangaben(ref pruefErgebnis, _antragsDruck);
                // The verdict is taken from the already capped result, so the dental capping has
                // to run first.
                BT_ST_ArtPruefergebnis artPruefergebnis = ErgebnisdeckelungPruefergebnis(pruefErgebnis, _antragsDruck);
                if (artPruefergebnis != BT_ST_ArtPruefergebnis.IstAblehnung && artPruefergebnis != BT_ST_ArtPruefergebnis.IstAblehnungVonEinzelleistungen)
                {
                    // Persons are matched by PartnerID only; entries without BetroffenePerson are
                    // skipped, and of several matches only the first is used.
                    BT_PruefergebnisJeVP pruefErgebnisJeVP = pruefErgebnis.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().
                        Where(p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();

                    if (pruefErgebnisJeVP != null)
                    {
                        // Only the first two conditions of a tariff result are looked at, so a
                        // surcharge in a third or later condition is not seen.
                        return pruefErgebnisJeVP.PruefergebnisJeTarif.OfType<BT_PruefergebnisJeTarif>().
                            Where(p => p.ArtID == BT_ST_ArtPruefergebnis.IstVertragsaenderung && p.Kondition != null &&
                                p.Kondition.Count > 0 && p.Kondition[0].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag || p.Kondition != null && p.Kondition.Count > 1 &&
                                p.Kondition[1].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag).Any();
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Maps each tariff with a surcharge result to its monthly risk surcharge in euros. No
        /// rejection verdict is checked here, unlike Beitragszuschlag, so a rejected application
        /// can still yield entries.
        /// </summary>
        public Dictionary<string, decimal> ListeZuschlaege(BT_Person _person, bool _antragsDruck)
        {
            Dictionary<string, decimal> liste = new Dictionary<string, decimal>();

            BT_Antragspruefung pruefung = Antrag == null ? null : Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

            BT_Pruefergebnis pruefErgebnis = pruefung == null || pruefung.Pruefergebnis == null || pruefung.Pruefergebnis.Count <= 0 ?
                null : pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;

            if (pruefErgebnis != null)
            {
                ErgebnisDeckelungWegenZahnangaben(ref pruefErgebnis, _antragsDruck);

                BT_PruefergebnisJeVP pruefErgebnisJeVP = pruefErgebnis.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().
                    Where(p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();

                if (pruefErgebnisJeVP != null)
                {
                    // This is the same filter as in Beitragszuschlag; the query is lazy and is
                    // evaluated again by Any and by the loop.
                    IEnumerable<BT_PruefergebnisJeTarif> ausschluesse = pruefErgebnisJeVP.PruefergebnisJeTarif.OfType<BT_PruefergebnisJeTarif>().
                        Where(p => p.ArtID == BT_ST_ArtPruefergebnis.IstVertragsaenderung && p.Kondition != null &&
                            p.Kondition.Count > 0 && p.Kondition[0].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag || p.Kondition != null && p.Kondition.Count > 1 &&
                            p.Kondition[1].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);

                    if (ausschluesse.Any())
                    {
                        // With no product the tariff list is empty, so every result later falls to
                        // the empty key with 0.
                        IEnumerable<BT_Tarif> tarife = HoleKrankenProdukt(_person) == null ? new List<BT_Tarif>() :
                            HoleKrankenProdukt(_person).Elementarprodukt.OfType<BT_Tarif>();

                        foreach (BT_PruefergebnisJeTarif ausschluss in ausschluesse)
                        {
                            // Tariff results are tied to tariffs by comparing ProduktID with the
                            // tariff's ID.
                            BT_Tarif tarif = tarife.Where(t => t.ID == ausschluss.ProduktID).FirstOrDefault();

                            // A result with no matching tariff, or with a null output id, gets the
                            // empty string as key.
                            string tarifId = tarif == null ? string.Empty : TarifIdFuerAusgabe(KV_TarifID(tarif.TarifID)) ?? string.Empty;
                            decimal? gesamtPreis = tarif == null ? 0 : tarif.GetMonatlichenRisikozuschlagEuro();

                            // The first amount per key wins, and a null amount becomes 0. For
                            // example, two unmatched results give a single entry: the empty key
                            // with 0.
                            if (!liste.ContainsKey(tarifId))
                                liste.Add(tarifId, gesamtPreis ?? 0);
                        }
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Builds a comma-separated text of the reasons given on the person's surcharge conditions,
        /// each reason once, in the order the tariff results are read.
        /// </summary>
        public string ErkrankungenMitZuschlaegen(BT_Person _person, bool _antragsDruck)
        {
            string fehlene = string.Empty;

            // Holds the reasons already taken, so a repeated reason is written only once.
            HashSet<string> grueende = new HashSet<string>();

            BT_Antragspruefung pruefung = Antrag == null ? null : Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();

            BT_Pruefergebnis pruefErgebnis = pruefung == null || pruefung.Pruefergebnis == null || pruefung.Pruefergebnis.Count <= 0 ?
                null : pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;

            if (pruefErgebnis != null)
            {
                ErgebnisDeckelungWegenZahnangaben(ref pruefErgebnis, _antragsDruck);

                BT_PruefergebnisJeVP pruefErgebnisJeVP = pruefErgebnis.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().
                    Where(p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();

                if (pruefErgebnisJeVP != null)
                {
                    // Unlike the other two filters, this one also requires the surcharge condition
                    // to carry a non-blank Grund.
                    IEnumerable<BT_PruefergebnisJeTarif> ausschluesse = pruefErgebnisJeVP.PruefergebnisJeTarif.OfType<BT_PruefergebnisJeTarif>().
                        Where(p => p.ArtID == BT_ST_ArtPruefergebnis.IstVertragsaenderung && p.Kondition != null &&
                            p.Kondition.Count > 0 && p.Kondition[0].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && !string.IsNullOrWhiteSpace(p.Kondition[0].Grund) || p.Kondition != null && p.Kondition.Count > 1 &&
                            p.Kondition[1].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && !string.IsNullOrWhiteSpace(p.Kondition[1].Grund));

                    if (ausschluesse.Any())
                    {
                        foreach (BT_PruefergebnisJeTarif ausschluss in ausschluesse)
                        {
                            // The surcharge check runs first, so a reason is recorded as seen
                            // only when its condition is a surcharge.
                            if (ausschluss.Kondition[0].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                grueende.Add(ausschluss.Kondition[0].Grund) && !fehlene.Contains(ausschluss.Kondition[0].Grund))
                            {
                                // A separator goes before every reason but the first; reasons X,
                                // Y, X from three results give "X, Y".
                                if (!string.IsNullOrWhiteSpace(fehlene))
                                {
                                    fehlene += ", ";
                                }
                                fehlene += ausschluss.Kondition[0].Grund;
                            }
                            else if (ausschluss.Kondition.Count > 1 && ausschluss.Kondition[1].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag &&
                                grueende.Add(ausschluss.Kondition[1].Grund) && !fehlene.Contains(ausschluss.Kondition[1].Grund))
                            {
                                if (!string.IsNullOrWhiteSpace(fehlene))
                                {
                                    fehlene += ", ";
                                }
                                fehlene += ausschluss.Kondition[1].Grund;
                            }
                        }
                    }
                }
            }

            return fehlene;
        }

        /// <summary>
        /// Returns true when any of the person's result entries has the art
        /// IstInformationMitBearbeitung; no matching check or an empty result list gives false.
        /// </summary>
        public bool Informationen(BT_Person _person, bool _antragsDruck)
        {
            // Reads TAA as BT_Antrag and takes only the check of art IstKrankenantrag, not simply
            // the first check as the first three methods do.
            BT_Antragspruefung pruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().
                FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.IstKrankenantrag);

            if (pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0)
            {
                BT_Pruefergebnis pruefErgebnis = pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;
                // Here the dental capping always runs with false as its print flag.
                ErgebnisDeckelungWegenZahnangaben(ref pruefErgebnis, false);
                return pruefErgebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _person.PartnerID && _p.ArtID == BT_ST_ArtPruefergebnis.IstInformationMitBearbeitung).Any();
            }

            return false;
        }
        /// <summary>
        /// Lists the documents of the person's information results as "Name (Druckstuecknummer)
        /// wegen Grund", separated by commas. For example, document A with number N1 and reason R,
        /// then B with neither, give "A (N1) wegen R, B".
        /// </summary>
        public string Formulare(BT_Person _person, bool _antragsDruck)
        {
            string fehlene = "";

            BT_Antragspruefung pruefung = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().
                FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.IstKrankenantrag);

            if (pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0)
            {
                BT_Pruefergebnis pruefErgebnis = pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;
                ErgebnisDeckelungWegenZahnangaben(ref pruefErgebnis, _antragsDruck);
                BT_PruefergebnisJeVP pruefErgebnisJeVP = pruefErgebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();

                // Several of the person's entries may carry this art; the documents of all of them
                // are appended in order, without removing duplicates.
                IEnumerable<BT_PruefergebnisJeVP> vpMitInformation = pruefErgebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _person.PartnerID && _p.ArtID == BT_ST_ArtPruefergebnis.IstInformationMitBearbeitung);

                if (vpMitInformation.Any())
                {
                    foreach (BT_PruefergebnisJeVP vp in vpMitInformation)
                    {
                        foreach (BT_Unterlage unterlage in vp.Unterlage)
                        {
                            // Heil- und Kostenplan nicht mit ausweisen
                            if (unterlage.Name == "Heil- und Kostenplan")
                            {
                                continue;
                            }

                            // Checking the length places the separator before every document but
                            // the first, including after a skipped Heil- und Kostenplan.
                            if (fehlene.Length > 0)
                            {
                                fehlene += ", ";
                            }

                            fehlene += unterlage.Name;
                            
                            // The number in brackets is added only when it is present; an empty
                            // number leaves just the name.
                            if (!string.IsNullOrEmpty(unterlage.Druckstuecknummer))
                            {
                                fehlene += " (" + unterlage.Druckstuecknummer + ")";
                            }
                            // Only the first reason is shown, and only when Grund has at least
                            // one element.
                            if (unterlage.Grund.Any() && !string.IsNullOrEmpty(unterlage.Grund[0]))
                            {
                                fehlene += " wegen " + unterlage.Grund[0];
                            }
                        }
                    }
                }
            }


            return fehlene;
        }
	}
}
