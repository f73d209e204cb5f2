using System;
using System.Linq;
using System.Reflection;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Logging;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Klasse für die Ausgabemethoden an die VU-Schnittstelle
    /// </summary>
    public class BT_BestandsaktionLebenAusgabemethoden
    {
        public Boolean MitInhaltsverzeichnis(BT_Antrag antrag)
        {
            Boolean antwort = true;
            // Value throws if the action type is not set. A cancellation never gets a table of
            // contents; every other action type is decided by the COR special handling.
            if (antrag.BestandsaktionDaten().Aktionsart.Value == BT_ST_BestandsaktionAktionsArt.Storno)
            {
                antwort = false;
            }
            else
            {   // Prüfen ob Sonderbehandlung CoR
                antwort = BT_BestandsaktionLebenBasisFactory.AktionsspezifischeSonderbehandlungCOR().MitInhaltsverzeichnis(antrag);
            }
            return antwort;
        }


        readonly object synchronisationLockHatAktionsDokumentanforderungen = new object();

        /// <summary>
        /// Prüft, ob der Antrag Dokumentanforderungen enthält, deren DokumentID zur Aktion gehört.
        /// </summary>
        /// <param name="zielAntrag">zielAntrag</param>
        /// <returns>bool</returns>
        public bool HatAktionsDokumentanforderungen(BT_Antrag zielAntrag)
        {
            bool hatAktionsDokumentenanforderung = false;
            try
            {
                BT_ArgumentGuard.RequireNotNull(zielAntrag, "Zielantrag");
                // The lock is per instance, so it only serializes calls made on the same object.
                lock (synchronisationLockHatAktionsDokumentanforderungen)
                {
                    // A missing Dokumentanforderung list or a missing DokumentID counts as no match.
                    hatAktionsDokumentenanforderung = zielAntrag.Dokumentanforderung != null && zielAntrag.Dokumentanforderung.Any(item => item.DokumentID != null && item.DokumentID.Exists(BT_BestandsaktionLebenBasisPraedikatmethoden.StartedMitAktion));
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return hatAktionsDokumentenanforderung;
        }

        /// <summary>
        /// Löscht alle Dokumentanforderungen im Antragsobjekt, außer denen, deren erste DokumentID mit der übergebenen <paramref name="ausgeschlosseneSeitenId"/> identisch ist.
        /// </summary>
        /// <param name="antrag">Die Ausgabe Antrag.</param>
        /// <param name="ausgeschlosseneSeitenId">Die AusgeschlosseneSeitenID</param>
        public void LoescheDokumentanforderungenMitAusnahme(BT_Antrag antrag, string ausgeschlosseneSeitenId)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");

                // A null or empty id deletes nothing at all. Requests without a DokumentID are
                // always kept.
                if (!string.IsNullOrEmpty(ausgeschlosseneSeitenId))
                {
                    if (antrag.Dokumentanforderung != null)
                    {
                        
                        antrag.Dokumentanforderung.RemoveAll(anforderung =>
                        {
                            if (anforderung.DokumentID != null)
                            {
                                // An empty DokumentID list yields null from FirstOrDefault, which
                                // never matches, so such a request is deleted.
                                if (!string.Equals(anforderung.DokumentID.FirstOrDefault(), ausgeschlosseneSeitenId))
                                {
                                    return true;
                                }
                                else { return false; }
                            }
                            else { return false; }   
                        }
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BerechnungsFehler, ex,
                              "Fehler" + " " + MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }
    }
}
