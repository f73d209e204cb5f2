namespace SYRIVO.Net.BL.BestandsaktionLeben {
    using SYRIVO.Net.BL.BestandsaktionLebenBasis;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Transformation;
    using DM.Bipro.Partner;
    using DM.Bipro.Tarifierung;
    using System;
    using System.Linq;
    using System.Reflection;
    using SYRIVO.Net.DM.Bipro.Allgemein;

    /// <summary>
    /// The lock is per instance, so it only serializes calls made on the same object.
    /// </summary>
    public class BT_BestandsaktionLebenVermittlerLogik {
        private object synchronisationLock = new object();

        /// <summary>
        /// Die BestueckeVermittler() Methode befüllt die Vermittlerdaten des Zielantrags.
        /// </summary>
        /// <param name="zielAntrag">Der lebensversicherungsspezifische Zielantrag.</param>
        /// <param name="quellAntrag">Der lebensversicherungsspezifische Quellantrag.</param>
        public void BestueckeVermittler(BT_Antrag zielAntrag, BT_Antrag quellAntrag) {
            try {
                lock (synchronisationLock) {
                    // The names passed to the guard differ from the parameter names, so exception
                    // messages show "antragAusVorlage" and "antragAusCSVParser".
                    BT_ArgumentGuard.RequireNotNull(zielAntrag, "antragAusVorlage");
                    BT_ArgumentGuard.RequireNotNull(quellAntrag, "antragAusCSVParser");

                    // Vermittlerbestückung, wenn Bestandsparameter befüllt ist und kundenspezifische Bestandsaktion und AusgangsVermittler ist befüllt
                    if (quellAntrag.BestandsaktionDaten() != null && quellAntrag.IstEvradorBestandsaktion() && quellAntrag.BestandsaktionDaten().AusgangsVermittler != null) {

                        // Wenn bereits Vermittlerdaten im Ziel-Antrag vorhanden sind.
                        if (zielAntrag.Vermittler != null) {
                            // If Vermittler is null, the Add below throws; this is logged and
                            // rethrown.
                            zielAntrag.Vermittler.Clear();
                        }

                        // Ausgangsvermittler hinzufügen.
                        zielAntrag.Vermittler.Add(quellAntrag.BestandsaktionDaten().AusgangsVermittler);
                    } else {
                        // Generischer Vermittler, wenn BST-Parameter-Vermittler nicht versetzt ist.

                        BT_Vermittler vermittlerQuell = null;
                        BT_Partner partnerQuelle = null;

                        // A source without a broker list ends here like one with an empty list,
                        // leaving the target untouched.
                        if (quellAntrag.Vermittler != null) {
                            vermittlerQuell = quellAntrag.Vermittler.FirstOrDefault();
                        }
                        if (vermittlerQuell == null) {
                            // Daten existieren nicht, somit kann kein Vermittler gefunden werden.
                            return;
                        }

                        if (quellAntrag.Partnerliste() != null) {
                            // The partner is matched on the broker's PartnerID; if no partner
                            // matches, the method ends and the target's brokers stay unchanged.
                            partnerQuelle = quellAntrag.Partnerliste().Where(x => x.PartnerID == vermittlerQuell.PartnerID).FirstOrDefault();
                            if (partnerQuelle == null) {
                                // Daten existieren nicht, somit kann kein Vermittler gefunden  werden.
                                return;
                            }
                        }

                        // Wenn bereits Vermittlerdaten im Ziel-Antrag vorhanden sind.
                        if (zielAntrag.Vermittler != null) {
                            // The clear happens only after the source broker and partner have been
                            // found, so early returns leave the target untouched.
                            zielAntrag.Vermittler.Clear();
                        }

                        // If the source partner list is null, partnerQuelle stays null; the target
                        // brokers are then cleared but nothing is added.
                        if (vermittlerQuell != null && partnerQuelle != null) {
                            if (vermittlerQuell.PartnerID.Equals(partnerQuelle.PartnerID)) {
                                zielAntrag.Vermittler.Insert(0, vermittlerQuell);
                                // The partner is added only if absent, so repeated calls do not
                                // create duplicate partner entries for the same PartnerID.
                                if (!zielAntrag.Partnerliste().Any(partnerItem => partnerItem.PartnerID.Equals(partnerQuelle.PartnerID))) {
                                    zielAntrag.Partnerliste().Add(partnerQuelle);
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                Log4BT.Fehler(BT_LogBereich.AlleAnderen, ex, string.Concat("Fehler", " ", MethodBase.GetCurrentMethod().Name));
                throw ex;
            }
        }
    }
}
