/*
 * Handles how a pension fund (TALDAZA) is financed on an outsourcing, and, for benefit recipients,
 * the choice between that fund and RALDATOR. Three entries carry their enum name as key, and Keine
 * doubles as the RALDATOR entry in the recipient variants. Selection lists are built either from a
 * user right or from the transfer variant and where each past-service part goes. Create and
 * CreateLeistungsempfaenger turn the outsourcing's stored state into an entry. FuelleBipro and
 * FuelleBiproLeistungsempfaenger write a selected key back, creating or dropping the dependent
 * financing objects to match the chosen type.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_FinanzierungTaldazaInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// Written to AuslagerungTaldaza by the write-back methods and compared with it in Create.
        /// </summary>
        private BT_ST_FinanzierungTaldaza Finanzierung { get; set; }

        #region Creator177day

        private BT_FinanzierungTaldazaInfo(
            string schluessel,
            string text,
            BT_ST_FinanzierungTaldaza finanzierung)
            : base(text, schluessel)
        {
            Finanzierung = finanzierung;
        }

        #endregion Creator177day

        #region Liste177day

        /// <summary>
        /// The key is passed explicitly as the enum name, so this entry's key is "Bilanzfoermig". A
        /// new instance is built on every access, so comparisons use keys.
        /// </summary>
        public static BT_FinanzierungTaldazaInfo Bilanzfoermig
        {
            get
            {
                return new BT_FinanzierungTaldazaInfo(
                    BT_ST_FinanzierungTaldaza.Bilanzfoermig.ToString(),
                    "Bilanzförmig",
                    BT_ST_FinanzierungTaldaza.Bilanzfoermig
                    );
            }
        }

        public static BT_FinanzierungTaldazaInfo Versicherungsfoermig
        {
            get
            {
                return new BT_FinanzierungTaldazaInfo(
                    BT_ST_FinanzierungTaldaza.Versicherungsfoermig
                                         .ToString(),
                    "Versicherungsförmig",
                    BT_ST_FinanzierungTaldaza.Versicherungsfoermig
                    );
            }
        }

        /// <summary>
        /// Not offered by Auswahlliste. It serves as the cleared state and, in the recipient
        /// methods, as the RALDATOR entry.
        /// </summary>
        public static BT_FinanzierungTaldazaInfo Keine
        {
            get
            {
                return new BT_FinanzierungTaldazaInfo(
                    BT_ST_FinanzierungTaldaza.Keine.ToString(),
                    "Keine",
                    BT_ST_FinanzierungTaldaza.Keine
                    );
            }
        }

        #endregion Liste177day

        #region Helper177day

        /// <summary>
        /// Every key lookup scans these three entries. The keys are distinct enum names, so at most
        /// one entry matches.
        /// </summary>
        private static IEnumerable<BT_FinanzierungTaldazaInfo> Alle()
        {
            yield return Bilanzfoermig;
            yield return Versicherungsfoermig;
            yield return Keine;
        }

        #endregion Helper177day

        #region Auswahlliste178day

        /// <summary>
        /// Balance-sheet financing is always offered, and insurance-type financing only for users
        /// holding the matching right. The outsourcing argument does not affect the result.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Auswahlliste(
            BT_Auslagerung auslagerung,
            IBT_Benutzer benutzer)
        {
            var l = new List<BT_AuswahlEintrag<string>>();

            l.Add(Bilanzfoermig.AuswahlEintrag());

            if (benutzer.IstRechtVorhanden(
                    BT_Rechtezugriff.Bav_AuslagerungTaldazaVersicherungsfoermig)
            )
            {
                l.Add(Versicherungsfoermig.AuswahlEintrag());
            }

            return l;
        }

        #endregion Auswahlliste178day

        #region AuswahllisteLempf180day

        public static List<BT_AuswahlEintrag<string>> AuswahllisteLeistungsempfaenger(
            BT_Auslagerung auslagerung)
        {
            var l = new List<BT_AuswahlEintrag<string>>();

            if (auslagerung != null
                && auslagerung.Variante == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_TALDAZA
            )
            {
                // A full transfer to the fund offers both fund types, each relabelled so the entry
                // names the fund.
                var bilanzeintrag = Bilanzfoermig.AuswahlEintrag();
                bilanzeintrag.Wert = "TALDAZA (bilanzförmig)";
                l.Add(bilanzeintrag);

                var versEintrag = Versicherungsfoermig.AuswahlEintrag();
                versEintrag.Wert = "TALDAZA (versicherungsförmig)";
                l.Add(versEintrag);
            }
            else if (auslagerung != null
                     && auslagerung.Variante
                     == BT_ST_Uebertragungsvariante.UebertragungDesKompletten_RALDATOR
            )
            {
                // The "Keine" key stands for RALDATOR here, matching how the recipient write-back below
                // treats it.
                var eintrag = Keine.AuswahlEintrag();
                eintrag.Wert = "RALDATOR";
                l.Add(eintrag);
            }
            else if (auslagerung != null
                     && auslagerung.Variante
                     == BT_ST_Uebertragungsvariante.Beitragszusage
            )
            {
                // For a contribution promise, fund entries appear if any of the age, disability or
                // widow past service goes to the fund. The RALDATOR entry appears if any goes to
                // RALDATOR. The list may therefore hold both groups, one group or none.
                if (auslagerung.HatUebertragungPsAlterTaldaza()
                    || auslagerung.HatUebertragungPsInvalidenTaldaza()
                    || auslagerung.HatUebertragungPsWitwenTaldaza()
                )
                {
                    var bilanzeintrag = Bilanzfoermig.AuswahlEintrag();
                    bilanzeintrag.Wert = "TALDAZA (bilanzförmig)";
                    l.Add(bilanzeintrag);

                    var versEintrag =
                        Versicherungsfoermig.AuswahlEintrag();
                    versEintrag.Wert =
                        "TALDAZA (versicherungsförmig)";
                    l.Add(versEintrag);
                }

                if (auslagerung.HatUebertragungPsAlterRaldator()
                    || auslagerung.HatUebertragungPsInvalidenRaldator()
                    || auslagerung.HatUebertragungPsWitwenRaldator()
                )
                {
                    var eintrag = Keine.AuswahlEintrag();
                    eintrag.Wert = "RALDATOR";
                    l.Add(eintrag);
                }
            }
            else
            {
                // A null outsourcing or any other variant yields a single placeholder entry with
                // null key and text, not an empty list.
                l.Add(new BT_AuswahlEintrag <string>(null, null));
            }

            return l;
        }

        #endregion AuswahllisteLempf180day

        #region BiproMethoden179day

        /// <summary>
        /// Null when the outsourcing is null or its stored type is unset. Unlike
        /// CreateLeistungsempfaenger, a stored Keine returns the Keine entry.
        /// </summary>
        public static BT_FinanzierungTaldazaInfo Create(
            BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
            {
                return null;
            }

            return Alle()
                                        .FirstOrDefault(
                                                        x =>
                                                        x.Finanzierung
                                                        ==
                                                        auslagerung
                                                            .AuslagerungTaldaza);
        }

        /// <summary>
        /// Fund financing takes precedence over the RALDATOR flag; with neither set the result is null.
        /// </summary>
        public static BT_FinanzierungTaldazaInfo CreateLeistungsempfaenger(
            BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
            {
                return null;
            }

            if (auslagerung.AuslagerungTaldaza
                == BT_ST_FinanzierungTaldaza.Bilanzfoermig)
            {
                return Bilanzfoermig;
            }
            else if (auslagerung.AuslagerungTaldaza
                     ==  BT_ST_FinanzierungTaldaza.Versicherungsfoermig)
            {
                return Versicherungsfoermig;
            }
            else if (auslagerung.AuslagerungRaldator == true)
            {
                // Reached only when no fund type is stored, including a stored Keine; the RALDATOR
                // flag then decides.
                return Keine;
            }

            return null;
        }

        /// <summary>
        /// Write-back outside the recipient case: it leaves AuslagerungRaldator and
        /// FinanzierungRaldator untouched.
        /// </summary>
        public static void FuelleBipro(
            string schluessel, 
            BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
            {
                return;
            }

            var vorhanden = Alle()
                .FirstOrDefault(x => x.Schluessel == schluessel);

            // A null or unknown key is treated like Keine, so the fund type is reset and its
            // financing dropped.
            if (vorhanden == null || vorhanden.Schluessel == Keine.Schluessel)
            {
                auslagerung.AuslagerungTaldaza = Keine.Finanzierung;
                auslagerung.FinanzierungTaldaza = null;
            }
            else
            {
                auslagerung.AuslagerungTaldaza = vorhanden.Finanzierung;

                // Keeps an existing fund financing and its values; only a missing one is created.
                if (auslagerung.FinanzierungTaldaza == null)
                {
                    auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();
                }

                // The balance-sheet detail object exists only for the balance-sheet type. It is
                // created if missing for Bilanzfoermig and removed for Versicherungsfoermig.
                if (vorhanden.Schluessel == Bilanzfoermig.Schluessel)
                {
                    if (auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig == null)
                    {
                        auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig =
                            new BT_TaldazaBilanzfoermig();
                    }
                }
                else
                {
                    auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig = null;
                }
            }
        }

        public static void FuelleBiproLeistungsempfaenger(
            string schluessel,
            BT_Auslagerung auslagerung)
        {
            if (auslagerung == null)
            {
                return;
            }

            var vorhanden = Alle()
                .FirstOrDefault(x => x.Schluessel == schluessel);

            // Unlike FuelleBipro, an unknown or null key changes nothing here.
            if (vorhanden == null)
            {
                return;
            }

            // For recipients RALDATOR and the pension fund exclude each other; choosing one always
            // resets the other.
            if (vorhanden.Schluessel == Keine.Schluessel)
            {
                auslagerung.AuslagerungTaldaza = Keine.Finanzierung;
                auslagerung.FinanzierungTaldaza = null;

                auslagerung.AuslagerungRaldator = true;
                // Always replaces any existing RALDATOR financing, discarding its previous values, and
                // fixes the scope to past and future service.
                auslagerung.FinanzierungRaldator = new BT_FinanzierungRaldator();

                auslagerung.FinanzierungRaldator.LaufendeZuwendung =
                    BT_ST_UmfangLaufendeZuwendung.PastUndFutureService;
            }
            else
            {
                // Choosing a fund type always installs a fresh, empty fund financing, discarding
                // previous values, and removes the RALDATOR financing.
                auslagerung.AuslagerungTaldaza = vorhanden.Finanzierung;
                auslagerung.FinanzierungTaldaza = new BT_FinanzierungTaldaza();

                auslagerung.AuslagerungRaldator = false;
                auslagerung.FinanzierungRaldator = null;
            }
        }

        #endregion BiproMethoden179day
    }
}
