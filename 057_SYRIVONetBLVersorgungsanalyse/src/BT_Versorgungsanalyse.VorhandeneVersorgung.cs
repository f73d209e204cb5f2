/*
 * Manages a customer's housing object and the statutory and existing provision entries held in
 * analysis partner data. GetWohnsituation returns the housing object and can create one, give it a
 * fresh GUID and register it with the analysis. BerechneGesetzlichesKrankenPflegeGeld uses the
 * person's insurance status to decide whether statutory sick pay and care benefits are computed
 * and stored or removed. The SetVorhandeneVersorgung overloads create, update or delete one
 * existing provision entry, found by type and legal form, where a value of zero means delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.SteuerRechner;

namespace SYRIVO.Net.BL.Versorgungsanalyse
{
    public partial class BT_Versorgungsanalyse : BT_VersorgungBasis
    {
        /// <summary>
        /// Returns null when no housing exists and neuWennNull is false, or when there is no
        /// Analyse to attach a new object to.
        /// </summary>
        public BT_Immobilie GetWohnsituation(bool neuWennNull) {
            BT_Immobilie i = Wohnsituation;

            if (i == null && neuWennNull) {
                BT_Analyse analyse = Analyse;

                if (analyse != null) {
                    i = new BT_Immobilie();

                    i.GegenstandID = Guid.NewGuid().ToString();

                    analyse.SetWohnsituation(i);
                }
            }

            return i;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null person; pflegeStufe null is treated as level 3
        /// throughout.
        /// </summary>
        private void BerechneGesetzlichesKrankenPflegeGeld(DM.Bipro.Partner.BT_Person person, DateTime termin, int? pflegeStufe)
        {
            if (person == null)
                throw new ArgumentNullException("person", "BerechneGesetzlichesKrankenPflegeGeld benötigt gültigte BiPRO-Person");

            

            BT_AnalysePartnerDaten apd = person.GetAnalysePartnerDaten();

            bool istMiniJob = person.IstMiniJob(termin.Year);

            bool? istGesetzlichKV = person.IstGesetzlichKrankenVersichert();

            bool istPrivatKV = person.IstPrivatKrankenVersichert();


            // Benefits are calculated only when the person has no mini job in the year of termin
            // and is either statutorily or privately insured. A null from
            // IstGesetzlichKrankenVersichert counts as not statutory. In every other case, any
            // stored sick pay and care entries are deleted.
            if (!istMiniJob && (true == istGesetzlichKV || istPrivatKV))
            {
                // Partner data is created on demand so the computed results have somewhere to be
                // stored.
                if (apd == null)
                {
                    apd = new BT_AnalysePartnerDaten();
                    person.SetAnalysePartnerDaten(apd);
                }

                if (true == istGesetzlichKV)
                {
                    // Gesetzliches Krankentagesgeld

                    decimal krankengeld = BT_SozVers.GesetzlichesKrankenTagegeld(termin, person, BT_ST_Zahlungsweise.Monatlich_8);

                    SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.Krankentagegeld, krankengeld);
                }
                else
                {
                    // Privates Krankentagesgeld wurde schon eigenständig an anderer Stelle berechnet
                    apd.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld);
                }

                // Example: level 2 gives an own share (true); level 3 or null gives false, and
                // null is passed on as level 3.
                bool hatEigenanteil = pflegeStufe.HasValue && pflegeStufe.Value < 3;

                decimal pflegeRente = BT_SozVers.GesetzlichePflegeRente(pflegeStufe ?? 3, hatEigenanteil, termin, BT_ST_Zahlungsweise.Monatlich_8);

                SetBerechneteGesetzlicheMonatlicheVersorgung(person, BT_ST_Versorgungsart.Pflege, pflegeRente);


                // After storing, the care entry records the level that was used; the null check
                // covers the case where no entry exists.
                BT_GesetzlicherVersorgungsbaustein gvbs = apd.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege);

                if (gvbs != null)
                {
                    gvbs.Pflegestufe = pflegeStufe ?? 3;
                }
            }
            else if (apd != null)
            {
                // Lösche den Krankenkassen Anteil

                apd.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Krankentagegeld);
                apd.LoescheGesetzlicheVersorgung(BT_ST_Versorgungsart.Pflege);
            }
        }


        /// <summary>
        /// Setzt eine vorhande Monatliche lebenslange Ventsorgung. Paludiert also automatisch
        /// </summary>
        public void SetVorhandeneVersorgung(decimal mtlRente, BT_ST_Versorgungsart versorgungsArt, BT_ST_RechtlicheGestaltung recht, BT_AnalysePartnerDaten _btAnalysePartnerDaten)
        {
            // Both branches delegate with Monatlich_8 as the payout mode.
            if (versorgungsArt == BT_ST_Versorgungsart.aupLebensversicherung ||
                versorgungsArt == BT_ST_Versorgungsart.npLebensversicherung)
            {
                // Standardmäßg im Monat ncht im Tag
                SetVorhandeneVersorgung(mtlRente, versorgungsArt, recht, BT_ST_Zahlungsweise.Monatlich_8, _btAnalysePartnerDaten);
            }
            else
            {
                SetVorhandeneVersorgung(mtlRente, versorgungsArt, recht, BT_ST_Zahlungsweise.Monatlich_8, _btAnalysePartnerDaten);
            }
        }

        /// <summary>
        /// Setzt eine vorhande Monatliche lebenslange Ventsorgung. Paludiert also automatisch
        /// </summary>
        public void SetVorhandeneVersorgung(decimal wert, BT_ST_Versorgungsart versorgungsArt, BT_ST_RechtlicheGestaltung recht, BT_ST_Zahlungsweise? zahlweise, BT_AnalysePartnerDaten _analyseParterDaten)
        {
            // A zero value with no partner data needs no action, so no empty partner data is
            // created.
            if (_analyseParterDaten == null && wert == 0) return;

            

            if (_analyseParterDaten == null)
            {
                _analyseParterDaten = new BT_AnalysePartnerDaten();

                // New partner data is attached to Kunde.
                Kunde.SetAnalysePartnerDaten(_analyseParterDaten);
            }

            List<BT_VorhandenerVersorgungsbaustein> lstV = _analyseParterDaten.GetVorhandenVersorgungen(versorgungsArt,recht);

            BT_VorhandenerVersorgungsbaustein v = null;

            // Only anbLebensversicherung entries are matched by payout mode. With a null zahlweise
            // nothing matches, so a non-zero value adds a new entry.
            if (versorgungsArt == BT_ST_Versorgungsart.anbLebensversicherung)
            {
                if (zahlweise != null)
                {
                    v = lstV.Where(x => x.Auszahlungsweise == zahlweise).FirstOrDefault();
                }
            }
            else
            {
                v = lstV.FirstOrDefault();
            }

            // A zero value with no existing entry means there is nothing to remove.
            if (v == null && wert == 0)
                return;

            // The lock is taken on the list itself, so adding and removing are serialized with any
            // other code that locks the same list.
            lock (_analyseParterDaten.VorhandeneVersorgung)
            {

                if (v == null)
                {
                    v = new BT_VorhandenerVersorgungsbaustein();

                    // A newly added entry always reaches the else branch below, because the case
                    // of a missing entry with a zero value has already returned.
                    _analyseParterDaten.VorhandeneVersorgung.Add(v);
                }

                if (wert == 0)
                {
                    // Entfernen

                    _analyseParterDaten.VorhandeneVersorgung.Remove(v);
                }
                else
                {
                    v.ArtID = versorgungsArt;

                    // The three life insurance types keep the zahlweise passed in, which may be
                    // null; all other types are forced to monthly.
                    if (versorgungsArt == BT_ST_Versorgungsart.anbLebensversicherung ||
                        versorgungsArt == BT_ST_Versorgungsart.aupLebensversicherung ||
                        versorgungsArt == BT_ST_Versorgungsart.npLebensversicherung)
                    {
                        // Auszahlenweise muss gesetzt bleiben

                        v.Auszahlungsweise = zahlweise;
                    }
                    else
                    {
                        v.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                    }

                    // The currency is always set to euro, whatever the input.
                    v.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    v.RechtlicheGestaltung = recht;
                    v.Wert = wert;
                }
            }
        }    
    }
}
