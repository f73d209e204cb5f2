namespace SYRIVO.Net.BL.BestandsaktionLeben
{
    using SYRIVO.Net.BL.BestandsaktionLebenBasis;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.Global.Logging;
    using DM.Bipro.Tarifierung;
    using System;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The lock is per instance, and only HatAktionsDokumentanforderungen takes it.
    /// </summary>
    public class BT_BestandsaktionLebenAusgabemethoden
    {
        private object synchronisationLockHatAktionsDokumentanforderungen = new object();

        /// <summary>
        /// Prüft, ob die Anforderung einer Aktion vorliegt.
        /// </summary>
        /// <param name="zielAntrag">lebenzyklusspezifischer Zielantrag.</param>
        /// <returns>Die Methode gibt einen bool zurück.</returns>
        public bool HatAktionsDokumentanforderungen(BT_Antrag zielAntrag)
        {
            bool hatAktionsDokumentanforderung = false;
            try
            {
                BT_ArgumentGuard.RequireNotNull(zielAntrag, "Zielantrag");

                lock (synchronisationLockHatAktionsDokumentanforderungen)
                {
                    // True if any document ID of any request meets the action predicate; a null
                    // Dokumentanforderung or DokumentID list throws here.
                    hatAktionsDokumentanforderung = zielAntrag.Dokumentanforderung.Any(item => item.DokumentID.Exists(BT_BestandsaktionLebenBasisPraedikatmethoden.StartedMitAktion));
                }

                return hatAktionsDokumentanforderung;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                throw ex;
            }
        }

        /// <summary>
        /// Die Methode ist in der Lage, die Dokumentanforderungen zu löschen.
        /// </summary>
        /// <param name="antrag">Die Dokumentselector- und Dokumentanforderungen werden aus diesem Antrag gelöscht.</param>
        /// <param name="ausgeschlosseneSeitenId">Der id des ausgeschlosseneSeitenId-Objekts entspricht der Id der QuellAktion/Seite nach der Split().</param>
        public void LoescheDokumentanforderungenMitAusnahme(BT_Antrag antrag, string ausgeschlosseneSeitenId)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNull(antrag, "antrag");
                // With a null or empty ID, nothing is deleted at all, so this does not mean
                // "delete everything".
                if (!string.IsNullOrEmpty(ausgeschlosseneSeitenId) && antrag.Dokumentanforderung != null)
                {
                    // Dokumentanforderungen löschen.
                    antrag.Dokumentanforderung.RemoveAll(anforderung =>
                    {
                        if (anforderung.DokumentID != null)
                        {
                            // Only the first document ID is compared; requests whose first ID
                            // differs are removed. An empty ID list gives null here, and such
                            // requests are removed as well.
                            return !ausgeschlosseneSeitenId.Equals(anforderung.DokumentID.FirstOrDefault());
                        }
                        else
                        {
                            // Requests without a document ID list are always kept.
                            return false;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                throw ex;
            }
        }
    }
}
