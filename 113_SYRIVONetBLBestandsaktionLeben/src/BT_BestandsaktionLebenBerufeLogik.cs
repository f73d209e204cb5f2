/*
 * Decides, under a per-instance lock, whether the first partner of an application keeps its
 * occupation, takes the campaign's default occupation, or takes a fixed fallback occupation.
 * UeberschreibeBeruf first calls SichereUrsprungsTaetigkeit, so the delivered occupation is copied
 * into the campaign data before anything is overwritten. It then reads the campaign flags for the
 * occupation preset, replace-all and Evrador to pick exactly one branch. Both methods log any
 * exception and rethrow it to the caller.
 */
using System;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    public class BT_BestandsaktionLebenBerufeLogik
    {
        /// <summary>
        /// Fallback written only when the preset flag is set but false, Evrador is not true, and
        /// the person has no occupation at all.
        /// </summary>
        private const string StandardberufKonstante = "Kaufmann/Kauffrau, allgemein";

        /// <summary>
        /// Serializes calls on the same instance only; separate instances do not block each other.
        /// </summary>
        private object synchronisationLock = new object();

        public void UeberschreibeBeruf(BT_Antrag antrag)
        {
            try
            {
                lock (synchronisationLock)
                {
                    BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
                    // Must run before any overwrite below so the delivered occupation is kept; it
                    // only copies when nothing is stored yet, so repeated calls keep the first
                    // delivered value.
                    SichereUrsprungsTaetigkeit(antrag);
                    // First() throws on an empty partner list; that exception is logged and
                    // rethrown by the catch below.
                    var versichertePerson = antrag.Partner.First() as BT_Person;
                    if (versichertePerson != null)
                    {
                        BT_BestandsaktionDaten bestandsAktionsDaten = antrag.BestandsaktionDaten();
                        if (bestandsAktionsDaten != null)
                        {
                            // With no preset flag at all, the occupation is left untouched.
                            if (bestandsAktionsDaten.Berufsvorgabe.HasValue)
                            {
                                if (bestandsAktionsDaten.Berufsvorgabe.Value)
                                {
                                    // Replace-all wins over the replacement list and also applies
                                    // when the person has no occupation.
                                    if (bestandsAktionsDaten.AlleBerufeUeberschreiben.HasValue && bestandsAktionsDaten.AlleBerufeUeberschreiben.Value == true)
                                    {
                                        versichertePerson.Berufstaetigkeit = bestandsAktionsDaten.BerufsvorgabeStandardberuf;
                                        return;
                                    }

                                    if ((versichertePerson.Berufstaetigkeit != null) && (bestandsAktionsDaten.BerufsvorgabeZuErsetzenderBeruf != null))
                                    {
                                        // Entries with an empty Beruf are dropped so the
                                        // comparison below never calls Equals on a null string.
                                        var bestandsAktionsBerufsBerufe = bestandsAktionsDaten.BerufsvorgabeZuErsetzenderBeruf.FindAll(item => !string.IsNullOrEmpty(item.Beruf));
                                        // Berufsvorgabe gefüllt und realer Beruf gefüllt - Ersetzung prüfen
                                        if ((bestandsAktionsBerufsBerufe != null) && (bestandsAktionsBerufsBerufe.Find(item => item.Beruf.Equals(versichertePerson.Berufstaetigkeit.Beruf, StringComparison.InvariantCultureIgnoreCase)) != null))
                                        {
                                            // Example: the list holds "Student" and the person has
                                            // "STUDENT"; the case-insensitive match replaces it
                                            // with the default occupation.
                                            versichertePerson.Berufstaetigkeit = bestandsAktionsDaten.BerufsvorgabeStandardberuf;
                                            return;
                                        }
                                    }

                                    // Preset active but no match: the existing occupation stays,
                                    // and the fallback constant is not applied.
                                    return;
                                }

                                // Preset explicitly false on an Evrador campaign: the occupation
                                // is left as delivered.
                                if (bestandsAktionsDaten.EvradorBestandsaktion.HasValue && bestandsAktionsDaten.EvradorBestandsaktion.Value)
                                {
                                    return;
                                }

                                // Otherwise a missing occupation is filled in; an existing one is
                                // never replaced here.
                                if (versichertePerson.Berufstaetigkeit == null)
                                {
                                    versichertePerson.SetBeruf(StandardberufKonstante);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace after logging.
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Copies the first partner's occupation into the campaign data once; a value already
        /// stored there is never overwritten.
        /// </summary>
        private void SichereUrsprungsTaetigkeit(BT_Antrag antrag)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                var versichertePerson = antrag.Partner.First() as BT_Person;
                if (versichertePerson != null)
                {
                    // An application carrying an occupation but no campaign data has nowhere to
                    // keep the delivered occupation, so nothing is saved in that case.
                    if (versichertePerson.Berufstaetigkeit != null
                        && antrag.BestandsaktionDaten() != null
                        && antrag.BestandsaktionDaten().BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle == null)
                    {
                        antrag.BestandsaktionDaten().BerufstaetigkeitVersichertePersonAusUebergabeschnittstelle =
                            versichertePerson.Berufstaetigkeit;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BL_BestandsaktionLeben, ex, "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
    }
}
