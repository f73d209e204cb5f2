/*
 * Rebuilds a person's existing-provision entries from their accident insurance contracts. The
 * public method ensures analysis data exists and returns if there is no accident contract.
 * Otherwise it clears the accident entries through
 * LoescheVorhandeneUnfallVersorgungAusUnfallVertraegen and then sums each positive benefit into an
 * entry keyed by type and payout mode, creating that entry when none matches. Both methods change
 * VorhandeneVersorgung only under a lock on the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        /// <summary>
        /// Ermitteln zu der gegebenen Person im Datenbereich die dazu gehörenden Objekte
        /// für bestehende Unfallverträge
        /// </summary>
        /// <param name="person">BiPRO-Person, bei der die Verträge gesucht werden sollen</param>
        public void VorhandeneVersorgungAusBestehendenUnfallVertraegen(BT_Person person)
        {
            // Unlike the life-contract pass, a null person throws here.
            if (person == null)
                throw new ArgumentNullException("person",
                    "interner Fehler: VorhandeneVersorgungAusBestehendenUnfallVerträgen benötigt gültige Person");

            BT_AnalysePartnerDaten analysePartnerDaten = person.GetAnalysePartnerDaten();
            
            // A missing data set is replaced by a new empty one and attached.
            if (analysePartnerDaten == null)
            {
                analysePartnerDaten = new BT_AnalysePartnerDaten();
                person.SetAnalysePartnerDaten(analysePartnerDaten);
            }

            // The check runs before deletion, so without an accident contract earlier entries
            // remain.
            bool hatUnfallVertrag = analysePartnerDaten.BestehenderVertrag.Any(
                x => x is BT_UnfallVertrag);

            if (!hatUnfallVertrag)
                return;

            // noetigt, da currentversorgung auf null gesetzt.
            LoescheVorhandeneUnfallVersorgungAusUnfallVertraegen(person);

            // The lock is taken once per contract, covering the lookup and the update of that
            // contract's benefits together.
            foreach (BT_UnfallVertrag bestandenerUnfallVertrag in analysePartnerDaten.BestehenderVertrag.OfType<BT_UnfallVertrag>())
            {
                // give locker to use the client thread
                lock (analysePartnerDaten.VorhandeneVersorgung)
                {
                    // Benefits with a null or non-positive value fail the comparison and are
                    // skipped, so Wert.Value below always has a value.
                    foreach (BT_Leistungsbaustein leistung in bestandenerUnfallVertrag.Leistung.Where(
                                x => x.ArtID != null && x.Wert > 0))
                    {
                        // existierenden Versorgungsbaustein nach gleicher Versorgungsart suchen

                        // fundet man schon schon existierende versorgung dann also wert ergänzen
                        BT_VorhandenerVersorgungsbaustein existingVestKind =
                            analysePartnerDaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>().
                                               FirstOrDefault(
                                                   x =>
                                                   x.ArtID == leistung.ArtID &&
                                                   x.Auszahlungsweise == leistung.Auszahlungsweise);

                        // falls nicht nue einfige VSB dann erstmal eine einfüge
                        if (existingVestKind == null)
                        {
                            // The new entry is keyed by the benefit's type and payout mode. Its
                            // Wert is left unset here and filled just below.
                            existingVestKind = new BT_VorhandenerVersorgungsbaustein
                            {
                                ArtID = leistung.ArtID,
                                RechtlicheGestaltung = BT_ST_RechtlicheGestaltung.PrivateVersicherung,
                                Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR,
                                Auszahlungsweise = leistung.Auszahlungsweise
                            };
                            // Benefits of the same type and mode add up in one entry. For example,
                            // 100 and 50 from two contracts give one entry of 150.
                            analysePartnerDaten.VorhandeneVersorgung.Add(existingVestKind);
                        }

                        // die Version vor BiPRO wurde der existingVestKind-Wert neugesetzt, jetzt
                        // aber nur dazu gezählt
                        if (existingVestKind.Wert != null)
                            existingVestKind.Wert = existingVestKind.Wert + leistung.Wert.Value;
                        else
                            existingVestKind.Wert = leistung.Wert;
                    }
                }
            }
        }

        private static void LoescheVorhandeneUnfallVersorgungAusUnfallVertraegen(BT_Partner person)
        {
            // The data set is fetched through a helper that receives this method's name as
            // context.
            BT_AnalysePartnerDaten analysePartnerDaten = BT_Basis.GetAnalysePartnerDatenMitException(person,
                "LöscheVorhandenUnfallVersorgungAusUnfallVerträgen");

            // Without an accident contract nothing is removed.
            if (analysePartnerDaten.BestehenderVertrag.Any(_vtrg => _vtrg is BT_UnfallVertrag) == false)
                return;

            // erst noch alle alten bestehenden Vertrags-VSB entfernen!
            // give locker to use the client thread
            lock (analysePartnerDaten.VorhandeneVersorgung)
            {
                // Which entries count as accident entries is decided by IstUnfallBaustein. The
                // matches are copied into a list before removal.
                foreach (BT_VorhandenerVersorgungsbaustein vorhandBaust in analysePartnerDaten.VorhandeneVersorgung.OfType<BT_VorhandenerVersorgungsbaustein>()
                                                                                               .Where(x => x.IstUnfallBaustein()).ToList())
                {
                    analysePartnerDaten.VorhandeneVersorgung.Remove(vorhandBaust);
                }
            }
        }
    }
}
