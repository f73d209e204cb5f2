/*
 * Builds traffic-light entries (Statusampel) for household, liability, legal-protection and
 * vehicle risks and appends them to a list the caller passes in. Each method reads the customer's
 * contracts for one risk class from AnalysePartnerDatenKunde and, for some risks, declared
 * circumstances from AnalyseDaten. Depending on the outcome, it adds no entry, one entry, or, for
 * Haus- und Grundbesitzer, one entry per contract. The shown methods only append to the list and
 * assign no fields, so the order in which they are called decides the order of the entries. The
 * three legal-protection methods filter contracts by a flag and pass the result to
 * AddStatusampelRechtsschutz.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;

namespace SYRIVO.Net.BL.VersorgungBasis
{
    public partial class BT_VersorgungBasis : BT_Basis
    {
        /// <summary>
        /// Adds at most one entry, and only when BenoetigtGewaesserhaftpflicht returns true;
        /// otherwise nothing is added, even if liability contracts exist.
        /// </summary>
        private void AddStatusampelGewaesserschaden(List<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            // Water-damage cover is judged from private liability contracts, not from a separate
            // risk class, so any PrivatHaftpflicht contract counts here.
            var vertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.PrivatHaftpflicht);
            var benoetigtGewaesserhaftpflicht = BenoetigtGewaesserhaftpflicht();

            // With no private liability contract, the light is yellow rather than red, and the
            // note asks the customer to check whether the risk is included in their private
            // liability cover.
            if (benoetigtGewaesserhaftpflicht && !vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PrivatHaftpflicht,
                                                            "Gewässerschaden-Haftpflicht",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Gelb,
                                                            "Überprüft werden sollte, ob das Gewässerschadenrisiko bereits in Ihrer Privat-Haftpflichtversicherung enthalten ist.");

                handlungsEmpfehlungen.Add(empfehlung);
            }

            else if (benoetigtGewaesserhaftpflicht && vertraege.Any())
            {
                // Any private liability contract turns the light green, with no note attached.
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.PrivatHaftpflicht, "Gewässerschaden-Haftpflicht", true, BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// The deferred Where keeps only contracts whose GrundstueckMiete flag is exactly true, so
        /// contracts with false or null are dropped; the filter runs when the helper enumerates the
        /// sequence.
        /// </summary>
        private void AddStatusampelGrundstueckMietRechtsschutz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var vertraege = AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Where(x => x.GrundstueckMiete == true);

            AddStatusampelRechtsschutz(handlungsEmpfehlungen, "Grundstück-/Miet-Rechtsschutz", vertraege);
        }

        private void AddStatusampelStrafrechtsschutz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            // As with Grundstück/Miete, only contracts with Strafrechtsschutz equal to true count;
            // false and null are both excluded.
            var vertraege = AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Where(x => x.Strafrechtsschutz == true);
            AddStatusampelRechtsschutz(handlungsEmpfehlungen, "Strafrechtsschutz", vertraege);
        }

        /// <summary>
        /// Always adds exactly one entry: red with the third argument false when there is no
        /// HaushaltGlas contract, and green with it true otherwise.
        /// </summary>
        private void AddStatusampelHaushaltGlas(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var vertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.HaushaltGlas);

            if (!vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.HaushaltGlas,
                                                            "Haushalt-Glas",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Rot);

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.HaushaltGlas,
                                                            "Haushalt-Glas",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Always adds exactly one entry. Red means either no household contract at all, or at
        /// least one contract that lacks natural-hazard (Elementar) cover. Green only when
        /// contracts exist and every one of them has Elementar set to true.
        /// </summary>
        private void AddStatusampelHausrat(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var vertraege = AnalysePartnerDatenKunde.GetHausratVertraege();

            if (!vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Hausrat,
                                                            "Hausrat",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Rot);

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if (vertraege.Any(x => x.Elementar != true))
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Hausrat,
                                                            "Hausrat",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Rot);

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.Hausrat,
                                                            "Hausrat",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// The yellow hint and the per-contract loop exclude each other. The hint needs an empty
        /// contract list, and an empty list leaves the loop without iterations.
        /// </summary>
        private void AddStatusampelHausUndGrundbesitzer(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var analyseDaten = AnalyseDaten;
            var vertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht);

            // Counter for the title prefix; it starts at 1 and is incremented after each contract,
            // so the prefixes follow the order of the contracts in the list.
            int nummerierung = 1;

            // A missing Eigentum block, or a VermieteteImmobilieVorhanden value that is false or
            // null, gives no hint. Without contracts, nothing is added in that case.
            if (analyseDaten.Eigentum != null && analyseDaten.Eigentum.VermieteteImmobilieVorhanden == true && !vertraege.Any())
            {
                var empfehlung =
                    new BT_Handlungsempfehlung(BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht,
                                               "Haus- und Grundbesitzer-Haftpflicht",
                                               false,
                                               BT_Enumerationen.Statusampel.Gelb,
                                               "Hinweis: Eventuell ist Ihre vermietete Immobilie schon über eine private Haftpflichtversicherung " +
                                               "mitversichert. Dies muss geprüft werden.");

                handlungsEmpfehlungen.Add(empfehlung);
            }

            foreach (var vertrag in vertraege)
            {
                string titel;

                // The prefix is used only when there are two or more contracts. Example: two
                // contracts give "1. Haus- und Grundbesitzer-Haftpflicht" and "2. Haus- und
                // Grundbesitzer-Haftpflicht"; a single contract keeps the plain title.
                if (vertraege != null && vertraege.Count > 1)
                {
                    titel = string.Format("{0}. {1}", nummerierung, "Haus- und Grundbesitzer-Haftpflicht");
                }
                else
                {
                    titel = "Haus- und Grundbesitzer-Haftpflicht";
                }

                // Each contract gets its own light. BeiEvradorDranetra equal to true gives green,
                // while false or null gives red, even though a contract exists; both cases pass
                // true as the third argument.
                if (vertrag.BeiEvradorDranetra == true)
                {
                    var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht,
                                                                titel,
                                                                true,
                                                                BT_Enumerationen.Statusampel.Gruen);

                    handlungsEmpfehlungen.Add(empfehlung);
                }
                else
                {
                    var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.HausundGrundbesitzerHaftpflicht,
                                                                titel,
                                                                true,
                                                                BT_Enumerationen.Statusampel.Rot);

                    handlungsEmpfehlungen.Add(empfehlung);
                }

                nummerierung++;
            }
        }

        /// <summary>
        /// Adds an entry only when Freizeit is present and Jagd is exactly true; otherwise nothing
        /// is added, whether or not hunting liability contracts exist.
        /// </summary>
        private void AddStatusampelJagdhaftpflicht(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var vertraege = AnalysePartnerDatenKunde.GetKompositVertraege(BT_ST_RisikoSparte.JagdHaftpflicht);
            var analyseDaten = AnalyseDaten;

            var isVorhanden = analyseDaten.Freizeit != null && analyseDaten.Freizeit.Jagd == true;

            // Declared hunting without a matching contract is yellow, not red.
            if (isVorhanden && !vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.JagdHaftpflicht,
                                                            "Jagd-Haftpflicht",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Gelb);

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if (isVorhanden && vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.JagdHaftpflicht,
                                                            "Jagd-Haftpflicht",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Adds at most one entry; every entry uses KFZHaftpflicht as its risk class, whichever
        /// contract type triggered it.
        /// </summary>
        private void AddStatusampelKfz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var analyseDaten = AnalyseDaten;
            var vertraege = AnalysePartnerDatenKunde.GetAutoVertraege();

            // A liability-only contract turns the light red, with the note that no Kasko cover
            // exists; this check runs before the Teilkasko/Vollkasko check, so a customer holding
            // both types gets red, not green.
            if (vertraege.Any(x => x.ArtID == BT_ST_RisikoSparte.KFZHaftpflicht))
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.KFZHaftpflicht,
                                                            "Kfz",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Rot,
                                                            "Es ist keine Kasko-Absicherung vorhanden.");

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if (vertraege.Any(x => x.ArtID == BT_ST_RisikoSparte.KFZHaftpflichtTeilkasko || x.ArtID == BT_ST_RisikoSparte.KFZHaftpflichtVollkasko))
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.KFZHaftpflicht,
                                                            "Kfz",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }


            else if (analyseDaten.Eigentum != null && analyseDaten.Eigentum.KfzVorhanden == true && !vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.KFZHaftpflicht,
                                                            "Kfz",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Gelb);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Unlike Kfz, a declared moped without a contract is red, not yellow.
        /// </summary>
        private void AddStatusampelMoped(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var analyseDaten = AnalyseDaten;
            var vertraege = AnalysePartnerDatenKunde.GetMopedVertraege();

            if (analyseDaten.Eigentum != null && analyseDaten.Eigentum.MopedVorhanden == true && !vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.MopedHaftpflicht,
                                                            "Moped",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Rot);

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if (vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.MopedHaftpflicht,
                                                            "Moped",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        /// <summary>
        /// Same pattern as Moped: a declared motorcycle without a contract is red, and any contract
        /// is green. Eigentum null with no contracts adds nothing.
        /// </summary>
        private void AddStatusampelMotorrad(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var analyseDaten = AnalyseDaten;
            var vertraege = AnalysePartnerDatenKunde.GetMotorradVertraege();

            if (analyseDaten.Eigentum != null && analyseDaten.Eigentum.MotorradVorhanden == true && !vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.MotorradHaftpflicht,
                                                            "Motorrad",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Rot);

                handlungsEmpfehlungen.Add(empfehlung);
            }
            else if (vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.MotorradHaftpflicht,
                                                            "Motorrad",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        private void AddStatusampelOldtimer(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            var analyseDaten = AnalyseDaten;
            var vertraege = AnalysePartnerDatenKunde.GetOldtimerVertraege();

            // The check only counts when OldtimerVorhanden is exactly true; a null Eigentum or a
            // false or null flag skips this branch.
            if (analyseDaten.Eigentum != null && analyseDaten.Eigentum.OldtimerVorhanden == true && !vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.OldtimerHaftpflicht,
                                                            "Oldtimer",
                                                            false,
                                                            BT_Enumerationen.Statusampel.Rot);

                handlungsEmpfehlungen.Add(empfehlung);
            }

            else if (vertraege.Any())
            {
                var empfehlung = new BT_Handlungsempfehlung(BT_ST_RisikoSparte.OldtimerHaftpflicht,
                                                            "Oldtimer",
                                                            true,
                                                            BT_Enumerationen.Statusampel.Gruen);

                handlungsEmpfehlungen.Add(empfehlung);
            }
        }

        private void AddStatusampelPrivatRechtsschutz(ICollection<BT_Handlungsempfehlung> handlungsEmpfehlungen)
        {
            // Only contracts whose Privat flag is exactly true reach the shared Rechtsschutz
            // helper, under the title "Privat-Rechtsschutz".
            var vertraege = AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Where(x => x.Privat == true);
            AddStatusampelRechtsschutz(handlungsEmpfehlungen, "Privat-Rechtsschutz", vertraege);
        }
    }
}
