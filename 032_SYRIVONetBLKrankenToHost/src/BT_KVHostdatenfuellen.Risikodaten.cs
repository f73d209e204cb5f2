/*
 * Builds the host risk records (BT_Risikodaten) for every person of the application and appends
 * them to the caller's list. For each person it draws on up to three sources in a fixed order: the
 * health-insurance application check results, the life-insurance pre-check results when
 * KennzeichenKombiAntrag is "A", and the diseases named in the health questions. The per-person
 * dictionary spezifischeDiag ties the sources together: the first two record under each diagnosis
 * key which tariff numbers already got a specific row. The health-question pass then emits a
 * generic "SA" row only for tariffs not yet covered. Most paths skip a new row when the list
 * already holds one with equal tariff, cost type, risk type and both diagnosis fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Tarifierung;

namespace SYRIVO.Net.BL.KrankenToHost
{
    public partial class BT_KVHostdatenfuellen : BT_Basis
    {
        /// <summary>
        /// Befüllt ein Risikodaten Liste als Basis für die PDI
        /// </summary>
        /// <param name="_risikodatenListe">der Liste zur Übernahme der Risikodaten</param>
        /// <param name="_hostGesundheitspruefung">wenn SYRIVO.Net online .false wird true übergeben, da die Daten für den Host in diesem Fall leicht abweichen</param>
        private void FuelleRisikodaten(List<BT_Risikodaten> _risikodatenListe, bool _hostGesundheitspruefung)
        {
            // With no target list or no application there is nothing to fill, so the method
            // returns without touching the caller's list.
            if (_risikodatenListe == null || this.Antrag == null)
                return;

            // Only partners that are BT_Person instances get risk rows; other partner types in the
            // list are ignored.
            List<BT_Person> personListe = base.Antrag.Partnerliste().OfType<BT_Person>().ToList();

            // The SantraxEmit check is preferred; the SantraxUMV check is used only when no
            // SantraxEmit check exists. If neither is found, this section is skipped and only the
            // LV and health-question sections can produce rows.
            SYRIVO.Net.DM.Zendelio.Kranken.BT_Antragspruefung pruefungAntrag = BT_BLAntragKranken.SucheAntragspruefung(base.Antrag, BT_ST_ArtAntragspruefung.SantraxEmit);
            if (pruefungAntrag == null)
                pruefungAntrag = BT_BLAntragKranken.SucheAntragspruefung(base.Antrag, BT_ST_ArtAntragspruefung.SantraxUMV);

            foreach (BT_Person person in personListe)
            {
                // Maps a diagnosis key (DiagnoseSL if set, else Diagnose) to the tariff numbers
                // that already carry a specific row for it. It is rebuilt per person, so coverage
                // never leaks from one person to the next. The health-question pass below reads it
                // to decide which tariffs still need an "SA" row.
                Dictionary<String, List<String>> spezifischeDiag = new Dictionary<string, List<string>>();  // für spezifische Diagnosen

                // Only the first entry of Pruefergebnis is evaluated; further entries are not
                // looked at.
                if (pruefungAntrag != null && pruefungAntrag.Pruefergebnis.Count > 0)
                {
                    SYRIVO.Net.DM.Zendelio.Kranken.BT_Pruefergebnis pruefung = pruefungAntrag.Pruefergebnis[0];
                    // This continue jumps to the next person, so a null first result also skips
                    // this person's LV and health-question rows, not just the check-result rows.
                    if (pruefung == null)
                        continue;

                    // The person's result block is found by comparing VersichertePerson with the
                    // person's PartnerID; without a match, no rows come from this check for the
                    // person.
                    BT_PruefergebnisJeVP pruefungVP = pruefung.PruefergebnisJeVP != null ? pruefung.PruefergebnisJeVP.FirstOrDefault(_p => _p.VersichertePerson == person.PartnerID) : null;
                    if (pruefungVP != null && pruefungVP.PruefergebnisJeTarif != null && pruefungVP.PruefergebnisJeTarif.Count > 0)
                    {
                        // Only tariffs with at least one Rückfragebestätigung entry among their
                        // cost-type results take part. From those, rows are built from all other
                        // cost-type entries of the same tariff.
                        foreach (BT_PruefergebnisJeTarif tarif in pruefungVP.PruefergebnisJeTarif.Where(_p => _p.PruefergebnisJeKostenart.Any(_k => _k.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Rückfragebestätigung)))
                        {
                            if (tarif.PruefergebnisJeKostenart.Any(_k => _k.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Rückfragebestätigung))
                            {
                                // Rückfragebestätigung entries are excluded, so they select the
                                // tariff but never become a row of their own.
                                foreach (BT_PruefergebnisJeKostenart kostenArt in tarif.PruefergebnisJeKostenart.Where(_k => _k.ArtIDintern != BT_ST_ArtPruefergebnisIntern.Rückfragebestätigung))
                                {
                                    BT_Risikodaten daten;
                                    // A tariff whose GetTarifID result is null or empty yields no
                                    // rows. The same call then supplies TarifNr, so both calls
                                    // must return the same value for a given tariff and person.
                                    if (!String.IsNullOrEmpty(GetTarifID(tarif, person)))
                                    {
                                        daten = new BT_Risikodaten("R");
                                        daten.PersonID = GetPartnerID(person);
                                        daten.TarifNr = GetTarifID(tarif, person);
                                        daten.Kostenart = kostenArt.Kostenart;

                                        // Without an internal type, Risikoart is left as the
                                        // constructor set it, because the switch is not entered.
                                        // Values not listed in the switch also leave it untouched.
                                        if (kostenArt.ArtIDintern.HasValue)
                                        {
                                            switch (kostenArt.ArtIDintern.Value)
                                            {
                                                // Application, other-insurer, Santrax and UmV
                                                // findings all map to the host risk type "U".
                                                case BT_ST_ArtPruefergebnisIntern.Antrag:
                                                case BT_ST_ArtPruefergebnisIntern.Fremdgesellschaft:
                                                case BT_ST_ArtPruefergebnisIntern.Santrax:
                                                case BT_ST_ArtPruefergebnisIntern.UmV:
                                                    daten.Risikoart = "U";
                                                    break;
                                                case BT_ST_ArtPruefergebnisIntern.Rueckfrage:
                                                    daten.Risikoart = "RZ";
                                                    break;
                                                case BT_ST_ArtPruefergebnisIntern.Leistungsausschluss:
                                                    daten.Risikoart = "LA";
                                                    break;
                                                case BT_ST_ArtPruefergebnisIntern.Tarifausschluss:
                                                    daten.Risikoart = "TA";
                                                    break;
                                                // These three types share risk type "V". Only the
                                                // practice-fee case also copies the hint and its
                                                // classification into the diagnosis fields. The
                                                // Kondition and Unterlage blocks below can still
                                                // overwrite them.
                                                case BT_ST_ArtPruefergebnisIntern.Nachversicherungsgarantie:
                                                case BT_ST_ArtPruefergebnisIntern.Anzeigepflicht:
                                                case BT_ST_ArtPruefergebnisIntern.Praxisgebühr:
                                                    daten.Risikoart = "V";
                                                    if (kostenArt.ArtIDintern == BT_ST_ArtPruefergebnisIntern.Praxisgebühr)
                                                    {
                                                        // darf nun doch gefüllt werden
                                                        daten.Diagnose = kostenArt.Hinweis;
                                                        daten.DiagnoseSL = kostenArt.KlassifizierungHinweis;

                                                    }

                                                    // This check includes the current entry. If any
                                                    // entry of the tariff with the same Kostenart has an
                                                    // Unterlage, the continue skips to the next
                                                    // kostenArt of the loop, and no row is built.
                                                    // Otherwise break proceeds to the Zuschlag and
                                                    // diagnosis steps.
                                                    if (!tarif.PruefergebnisJeKostenart.Any(_p => _p.Kostenart == kostenArt.Kostenart && _p.Unterlage != null))  // Sonst wird es evtl. doppelt gefüllt und zu Verwirrung im CG und IVA
                                                        break;
                                                    else
                                                        continue; // kein Hinzufügen, da als Unterlage schon vorhanden

                                                // For variable-dependent findings the diagnosis text
                                                // comes from the tariff's hint, not from the
                                                // cost-type entry.
                                                case BT_ST_ArtPruefergebnisIntern.VariabelAbhaengig:
                                                    daten.Risikoart = "VA";
                                                    daten.Diagnose = tarif.Hinweis;
                                                    break;
                                                // Doctor inquiries use the lowercase risk type "aa"
                                                // with the cost type's hint as diagnosis.
                                                case BT_ST_ArtPruefergebnisIntern.Arztanfrage:
                                                    daten.Risikoart = "aa";
                                                    daten.Diagnose = kostenArt.Hinweis;
                                                    break;
                                            }
                                        }

                                        // Only the first condition is used. When one exists, its
                                        // reason and classification replace any diagnosis set in
                                        // the switch above.
                                        if (kostenArt.Kondition != null && kostenArt.Kondition.Count > 0)
                                        {
                                            // A set Wert is formatted without decimal places. A
                                            // missing one becomes a zero string whose length is
                                            // read from the interface description for the Zuschlag
                                            // field. If that length were 3, the result would be
                                            // "000".
                                            daten.Zuschlag = kostenArt.Kondition[0].Wert.HasValue ? KonvertToStringOhneNachkommastellen(kostenArt.Kondition[0].Wert.Value) : String.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Risikodaten, "Zuschlag"), '0');
                                            daten.DiagnoseSL = kostenArt.Kondition[0].KlassifizierungGrund;  // das Strukturlevel ist Pflicht
                                            daten.Diagnose = kostenArt.Kondition[0].Grund;
                                        }
                                        else
                                        {
                                            // Without any condition the surcharge is still filled
                                            // with zeros, so the host field always has its full
                                            // width.
                                            daten.Zuschlag = String.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Risikodaten, "Zuschlag"), '0');
                                        }

                                        // An attached document wins over both the switch and the
                                        // condition. It sets the form number and replaces
                                        // diagnosis and classification with the document's first
                                        // reason and its classification. Steps must keep this
                                        // order for the document values to take precedence.
                                        if (kostenArt.Unterlage != null)
                                        {
                                            daten.FormularNummer = kostenArt.Unterlage.Druckstuecknummer;
                                            daten.Diagnose = kostenArt.Unterlage.Grund.FirstOrDefault();
                                            daten.DiagnoseSL = kostenArt.Unterlage.KlassifizierungGrund;
                                        }

                                        // The classification is the preferred key. Example:
                                        // DiagnoseSL "X1" on tariff "T2" stores "X1" → ["T2"]. A
                                        // later row with "X1" on tariff "T3" extends the list to
                                        // ["T2","T3"] without duplicates.
                                        if (daten.DiagnoseSL != null && daten.DiagnoseSL != "")
                                        {
                                            if (!spezifischeDiag.ContainsKey(daten.DiagnoseSL))
                                            {
                                                List<String> tarifgruppe = new List<String>();
                                                tarifgruppe.Add(daten.TarifNr);
                                                spezifischeDiag.Add(daten.DiagnoseSL, tarifgruppe);
                                            }
                                            else
                                            {
                                                List<String> tarifgruppe;
                                                spezifischeDiag.TryGetValue(daten.DiagnoseSL, out tarifgruppe);
                                                if (!tarifgruppe.Contains(daten.TarifNr))
                                                {
                                                    tarifgruppe.Add(daten.TarifNr);
                                                }
                                            }
                                        }
                                        else if (daten.Diagnose != null)
                                        {
                                            // Without a classification, the plain diagnosis text
                                            // becomes the key. A null Diagnose records nothing,
                                            // and then the later health-question pass cannot see
                                            // this tariff as covered.
                                            if (!spezifischeDiag.ContainsKey(daten.Diagnose))
                                            {
                                                List<String> tarifgruppe = new List<String>();
                                                tarifgruppe.Add(daten.TarifNr);
                                                spezifischeDiag.Add(daten.Diagnose, tarifgruppe);
                                            }
                                            else
                                            {
                                                List<String> tarifgruppe;
                                                spezifischeDiag.TryGetValue(daten.Diagnose, out tarifgruppe);
                                                if (!tarifgruppe.Contains(daten.TarifNr))
                                                {
                                                    tarifgruppe.Add(daten.TarifNr);
                                                }
                                            }
                                        }

                                        // The row is appended only if no existing row matches on
                                        // TarifNr, Kostenart, Risikoart, DiagnoseSL and Diagnose.
                                        // The spezifischeDiag entry above is recorded even when
                                        // the row itself is dropped as a duplicate.
                                        if (!_risikodatenListe.Any(_d => _d.TarifNr == daten.TarifNr && _d.Kostenart == daten.Kostenart && _d.Risikoart == daten.Risikoart && _d.DiagnoseSL == daten.DiagnoseSL && _d.Diagnose == daten.Diagnose))
                                        {
                                            _risikodatenListe.Add(daten);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The LV section reads LV check results stored among the additional application
                // data. All of its rows use tariff "1" and cost type "KT6_ZV" rather than a real
                // tariff of the person.
                if (KennzeichenKombiAntrag == "A")  // Vorabantrag LV:
                {
                    foreach (SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung pruefungLV in this.Antrag.ZusaetzlicheAntragsdaten.OfType<SYRIVO.Net.DM.Zendelio.Leben.BT_Antragspruefung>())
                    {
                        if (pruefungLV.Pruefergebnis != null)
                        {
                            // Each detail result is filtered four times, by Kondition, Formular,
                            // Weiterleitung and Arztbericht. A detail result with several of these
                            // set therefore yields one row per kind.
                            IEnumerable<BT_DetailPruefergebnis> pruefungListeLV = pruefungLV.Pruefergebnis.DetailPruefergebnis.Where(_p => _p.Person == person.PartnerID && _p.Kondition != null);
                            if (pruefungListeLV.Any()) // Person hin keine relevanten Prüfergebnisse beinhaltet, können weitere Prüfungen übergangen werden
                            {
                                foreach (BT_DetailPruefergebnis pruefung in pruefungListeLV)
                                {
                                    BT_Risikodaten daten = new BT_Risikodaten("R");
                                    daten.PersonID = GetPartnerID(person);
                                    daten.TarifNr = "1";
                                    daten.Kostenart = "KT6_ZV";
                                    // Risk surcharges become "RZ" with the condition value as
                                    // surcharge. Clauses become "LA" with a fixed "000". Any other
                                    // condition type leaves Risikoart and Zuschlag as the
                                    // constructor set them.
                                    if (pruefung.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                                    {
                                        daten.Risikoart = "RZ";
                                        daten.Zuschlag = pruefung.Kondition.Wert.HasValue ? KonvertToStringOhneNachkommastellen(pruefung.Kondition.Wert.Value) : String.Empty.PadLeft(GetLaengeEintrag(BT_BeschreibungKVHostSchnittstelle.Risikodaten, "Zuschlag"), '0');
                                    }
                                    else if (pruefung.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel)
                                    {
                                        daten.Risikoart = "LA";
                                        daten.Zuschlag = "000";
                                    }
                                    // The "LV_" prefix keeps LV classifications apart from
                                    // health-insurance keys in spezifischeDiag. A missing
                                    // classification becomes "LV_unbekannt", so DiagnoseSL is
                                    // never empty in this section.
                                    if (pruefung.Kondition.KlassifizierungGrund != null)
                                    {
                                        daten.DiagnoseSL = "LV_" + pruefung.Kondition.KlassifizierungGrund;
                                    }
                                    else
                                    {
                                        daten.DiagnoseSL = "LV_unbekannt";
                                    }
                                    daten.Diagnose = pruefung.Kondition.Grund;
                                    // Because DiagnoseSL was just set to a non-empty value, tariff
                                    // "1" is recorded under the LV classification key.
                                    if (daten.DiagnoseSL != null && daten.DiagnoseSL != "")
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.DiagnoseSL))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.DiagnoseSL, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.DiagnoseSL, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.Diagnose))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.Diagnose, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.Diagnose, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    // Uses the same five-field match as the health-insurance
                                    // section, so an identical LV finding reported twice produces
                                    // one row.
                                    if (!_risikodatenListe.Any(_d => _d.TarifNr == daten.TarifNr && _d.Kostenart == daten.Kostenart && _d.Risikoart == daten.Risikoart && _d.DiagnoseSL == daten.DiagnoseSL && _d.Diagnose == daten.Diagnose))
                                    {
                                        _risikodatenListe.Add(daten);
                                    }
                                }
                            }
                            // Form requests become "U" rows with a zero surcharge; their diagnosis
                            // comes from the form's reason.
                            IEnumerable<BT_DetailPruefergebnis> pruefungListeUVMLV = pruefungLV.Pruefergebnis.DetailPruefergebnis.Where(_p => _p.Person == person.PartnerID && _p.Formular != null);
                            if (pruefungListeUVMLV.Any()) // Person hin keine relevanten Prüfergebnisse beinhaltet, können weitere Prüfungen übergangen werden
                            {
                                foreach (BT_DetailPruefergebnis pruefung in pruefungListeUVMLV)
                                {
                                    BT_Risikodaten daten = new BT_Risikodaten("R");
                                    daten.PersonID = GetPartnerID(person);
                                    daten.TarifNr = "1";
                                    daten.Kostenart = "KT6_ZV";
                                    daten.Risikoart = "U";
                                    daten.Zuschlag = "000";
                                    // The form number is the file name up to the first " - ".
                                    // Example: "F12 - Fragebogen.pdf" gives "F12". Without that
                                    // separator FormularNummer stays unset.
                                    if (pruefung.Formular.Dateiname.IndexOf(" - ") >= 0)
                                        daten.FormularNummer = pruefung.Formular.Dateiname.Substring(0, pruefung.Formular.Dateiname.IndexOf(" - "));
                                    // Same "LV_" key scheme as for conditions, so form findings
                                    // with the same classification share one tariff list in
                                    // spezifischeDiag.
                                    if (pruefung.Formular.KlassifizierungGrund != null)
                                    {
                                        daten.DiagnoseSL = "LV_" + pruefung.Formular.KlassifizierungGrund;
                                    }
                                    else
                                    {
                                        daten.DiagnoseSL = "LV_unbekannt";
                                    }
                                    daten.Diagnose = pruefung.Formular.Grund;
                                    if (daten.DiagnoseSL != null && daten.DiagnoseSL != "")
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.DiagnoseSL))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.DiagnoseSL, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.DiagnoseSL, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.Diagnose))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.Diagnose, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.Diagnose, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    if (!_risikodatenListe.Any(_d => _d.TarifNr == daten.TarifNr && _d.Kostenart == daten.Kostenart && _d.Risikoart == daten.Risikoart && _d.DiagnoseSL == daten.DiagnoseSL && _d.Diagnose == daten.Diagnose))
                                    {
                                        _risikodatenListe.Add(daten);
                                    }
                                }
                            }
                            // Forwarded cases become "V" rows with a zero surcharge and the
                            // forwarding's reason as diagnosis.
                            IEnumerable<BT_DetailPruefergebnis> pruefungListeVA = pruefungLV.Pruefergebnis.DetailPruefergebnis.Where(_p => _p.Person == person.PartnerID && _p.Weiterleitung != null);
                            if (pruefungListeVA.Any()) // Person hin keine relevanten Prüfergebnisse beinhaltet, können weitere Prüfungen übergangen werden
                            {
                                foreach (BT_DetailPruefergebnis pruefung in pruefungListeVA)
                                {
                                    // Built like the form rows above except for risk type "V" and
                                    // no form number; the same dedup applies before adding.
                                    BT_Risikodaten daten = new BT_Risikodaten("R");
                                    daten.PersonID = GetPartnerID(person);
                                    daten.TarifNr = "1";
                                    daten.Kostenart = "KT6_ZV";
                                    daten.Risikoart = "V";
                                    daten.Zuschlag = "000";
                                    if (pruefung.Weiterleitung.KlassifizierungGrund != null)
                                    {
                                        daten.DiagnoseSL = "LV_" + pruefung.Weiterleitung.KlassifizierungGrund;
                                    }
                                    else
                                    {
                                        daten.DiagnoseSL = "LV_unbekannt";
                                    }
                                    daten.Diagnose = pruefung.Weiterleitung.Grund;
                                    if (daten.DiagnoseSL != null && daten.DiagnoseSL != "")
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.DiagnoseSL))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.DiagnoseSL, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.DiagnoseSL, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.Diagnose))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.Diagnose, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.Diagnose, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    if (!_risikodatenListe.Any(_d => _d.TarifNr == daten.TarifNr && _d.Kostenart == daten.Kostenart && _d.Risikoart == daten.Risikoart && _d.DiagnoseSL == daten.DiagnoseSL && _d.Diagnose == daten.Diagnose))
                                    {
                                        _risikodatenListe.Add(daten);
                                    }
                                }
                            }
                            // Doctor reports become "aa" rows, matching the risk type used for
                            // doctor inquiries in the health-insurance section.
                            IEnumerable<BT_DetailPruefergebnis> pruefungListeAV = pruefungLV.Pruefergebnis.DetailPruefergebnis.Where(_p => _p.Person == person.PartnerID && _p.Arztbericht != null);
                            if (pruefungListeAV.Any()) // Person hin keine relevanten Prüfergebnisse beinhaltet, können weitere Prüfungen übergangen werden
                            {
                                foreach (BT_DetailPruefergebnis pruefung in pruefungListeAV)
                                {
                                    // Built like the forwarding rows, with the report's
                                    // classification and reason; the same five-field dedup
                                    // applies.
                                    BT_Risikodaten daten = new BT_Risikodaten("R");
                                    daten.PersonID = GetPartnerID(person);
                                    daten.TarifNr = "1";
                                    daten.Kostenart = "KT6_ZV";
                                    daten.Risikoart = "aa";
                                    daten.Zuschlag = "000";
                                    if (pruefung.Arztbericht.KlassifizierungGrund != null)
                                    {
                                        daten.DiagnoseSL = "LV_" + pruefung.Arztbericht.KlassifizierungGrund;
                                    }
                                    else
                                    {
                                        daten.DiagnoseSL = "LV_unbekannt";
                                    }
                                    daten.Diagnose = pruefung.Arztbericht.Grund;
                                    if (daten.DiagnoseSL != null && daten.DiagnoseSL != "")
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.DiagnoseSL))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.DiagnoseSL, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.DiagnoseSL, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (!spezifischeDiag.ContainsKey(daten.Diagnose))
                                        {
                                            List<String> tarifgruppe = new List<String>();
                                            tarifgruppe.Add(daten.TarifNr);
                                            spezifischeDiag.Add(daten.Diagnose, tarifgruppe);
                                        }
                                        else
                                        {
                                            List<String> tarifgruppe;
                                            spezifischeDiag.TryGetValue(daten.Diagnose, out tarifgruppe);
                                            if (!tarifgruppe.Contains(daten.TarifNr))
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                    if (!_risikodatenListe.Any(_d => _d.TarifNr == daten.TarifNr && _d.Kostenart == daten.Kostenart && _d.Risikoart == daten.Risikoart && _d.DiagnoseSL == daten.DiagnoseSL && _d.Diagnose == daten.Diagnose))
                                    {
                                        _risikodatenListe.Add(daten);
                                    }
                                }
                            }
                        }
                    }
                }

                // Gesundheitsfragen:
                string ErkrankungenSL = "";
                // Maps a disease text to its classification code. ErkrankungenSL stays empty for
                // pure health-insurance applications and becomes "LV_" below for the LV
                // combination. This keeps the lookups into spezifischeDiag in line with the prefix
                // used in the LV section.
                Dictionary<String, String> lvErkrankungen = new Dictionary<string, string>();

                // The health-insurance risk questions are read first. The LV questions are added
                // after them, so for the same disease text the health-insurance entry is kept.
                List<BT_Risikopruefung> gesundheitsListe = person.GetKrankenRisikopruefung();   // für die Erkrankungen im Host Format
                if (gesundheitsListe != null)
                {
                    foreach (BT_Risikopruefung risiko in gesundheitsListe)
                    {
                        if (risiko.Fragenkomplex != null)
                        {
                            // Only the first health question block of each risk check is
                            // evaluated.
                            BT_Fragenkomplex gesProblem = risiko.Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit).FirstOrDefault();
                            if (gesProblem != null)
                            {
                                // Only elements that carry an "Erkrankung" technical info count as
                                // a named disease; its value becomes the dictionary key.
                                IEnumerable<BT_Element> erkrankungen = gesProblem.Element.Where(_g => _g.LiefereTechnischeInfo("Erkrankung") != null);
                                if (erkrankungen != null)
                                {
                                    foreach (BT_Element element in erkrankungen)
                                    {
                                        String erkrankung = element.LiefereTechnischeInfo("Erkrankung").Wert;
                                        // The first occurrence of a disease text wins; later
                                        // duplicates, even with another code, are ignored.
                                        if (!lvErkrankungen.ContainsKey(erkrankung))
                                        {
                                            // The code is taken from the first child element with
                                            // an "ICD9" technical info. Without one, the disease
                                            // is stored with an empty code, which switches the
                                            // matching below to the disease text.
                                            BT_Element sl = (element as BT_Gliederungspunkt).Element.Where(_e => _e.LiefereTechnischeInfo("ICD9") != null).FirstOrDefault();
                                            if (sl != null)
                                            {
                                                lvErkrankungen.Add(erkrankung, sl.LiefereTechnischeInfo("ICD9").Wert);
                                            }
                                            else
                                            {
                                                lvErkrankungen.Add(erkrankung, "");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (KennzeichenKombiAntrag == "A")
                {
                    // Setting the prefix here applies it to every disease in lvErkrankungen,
                    // including those already read from the health-insurance questions.
                    ErkrankungenSL = "LV_";

                    List<SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung> riskListe = person.GetRisikopruefung();   // für die Erkrankungen im Host Format
                    if (riskListe != null)
                    {
                        foreach (SYRIVO.Net.DM.Bipro.Leben.BT_Risikopruefung risiko in riskListe)
                        {
                            if (risiko.Fragenkomplex != null)
                            {
                                BT_Fragenkomplex gesProblem = risiko.Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtBasis.Gesundheit).FirstOrDefault();
                                if (gesProblem != null)
                                {
                                    // Only simple questions found by the search with the arguments
                                    // "8" and "115" are considered. Each one adds the free-text
                                    // answer as disease and its "dbKey" value as code.
                                    foreach (BT_EinfacheFrage frage in BT_BLAntrag.SucheAlleEinfachenFragenAusElementListeMitContains(gesProblem.Element, "8", "115"))
                                    {
                                        SYRIVO.Net.DM.Zendelio.Allgemein.BT_WertMitID tab = frage.LiefereTechnischeInfo("dbKey");

                                        // Questions without a "dbKey" info, non-text questions and
                                        // unanswered ones are skipped. The answer text must not
                                        // already be a key, since Dictionary.Add would throw on a
                                        // duplicate.
                                        if (tab != null && frage is BT_FrageText && ((frage as BT_FrageText).AntwortText != null) && (!lvErkrankungen.ContainsKey((frage as BT_FrageText).AntwortText.Freitext)))
                                        {
                                            lvErkrankungen.Add((frage as BT_FrageText).AntwortText.Freitext, tab.Wert);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The placeholder entry makes the loop below run once even without any disease.
                // The person's tariffs can then still receive a row with an empty diagnosis.
                if (lvErkrankungen.Count == 0)
                {
                    lvErkrankungen.Add("", "");
                }
                // Every disease is combined with every tariff of every health product insured for
                // this person. Each pair is checked against spezifischeDiag before an "SA" row is
                // written.
                foreach (KeyValuePair<string, string> erkrankung in lvErkrankungen)
                {
                    foreach (BT_Verkaufsprodukt verkaufsprodukt in Antrag.Verkaufsprodukt)
                    {
                        foreach (BT_KrankenProdukt krankenprodukt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                        {
                            // Only products whose insured person is the current person contribute
                            // tariffs.
                            if (krankenprodukt.GetVersichertePerson(this.Antrag.Partnerliste()).PartnerID == person.PartnerID)
                            {
                                foreach (BT_Tarif tarif in krankenprodukt.Elementarprodukt.OfType<BT_Tarif>())
                                {
                                    List<String> tarifgruppe;
                                    // With a code, the key is prefix plus code. Example without
                                    // LV: code "X1" and no entry yet adds "X1" → [] so the tariffs
                                    // written below are tracked under it.
                                    if (erkrankung.Value != "" && !spezifischeDiag.ContainsKey(ErkrankungenSL + erkrankung.Value))
                                    {
                                        tarifgruppe = new List<String>();
                                        spezifischeDiag.Add(ErkrankungenSL + erkrankung.Value, tarifgruppe);
                                    }
                                    else if ((ErkrankungenSL + erkrankung.Value == "") && (erkrankung.Key != "") && !spezifischeDiag.ContainsKey(erkrankung.Key))
                                    {
                                        // Without a code the disease text is the key. A new list
                                        // is created only if no existing key contains the text as
                                        // a substring. A specific row whose diagnosis text
                                        // includes the disease name therefore takes the place of a
                                        // new entry.
                                        bool firstFind = true;
                                        foreach (KeyValuePair<string, List<string>> schluessel in spezifischeDiag)
                                        {
                                            if (schluessel.Key.Contains(erkrankung.Key))
                                            {
                                                firstFind = false;
                                                break;
                                            }
                                        }
                                        if (firstFind)
                                        {
                                            tarifgruppe = new List<String>();
                                            spezifischeDiag.Add(erkrankung.Key, tarifgruppe);
                                        }
                                    }
                                    // TryGetValue sets tarifgruppe to null when the key is
                                    // missing. That happens in the LV mode for a disease without a
                                    // code, whose key "LV_" is usually absent.
                                    if (ErkrankungenSL + erkrankung.Value != "")
                                        spezifischeDiag.TryGetValue(ErkrankungenSL + erkrankung.Value, out tarifgruppe);
                                    else
                                    {
                                        // Looks up the disease text itself first. Failing that,
                                        // the first key containing the text supplies the list.
                                        // Example: disease "Asthma" with key "Asthma bronchiale" →
                                        // ["T2"] makes tariff T2 count as covered.
                                        spezifischeDiag.TryGetValue(erkrankung.Key, out tarifgruppe);
                                        if (tarifgruppe == null)
                                        {
                                            foreach (KeyValuePair<string, List<string>> schluessel in spezifischeDiag)
                                            {
                                                if (schluessel.Key.Contains(erkrankung.Key))
                                                {
                                                    tarifgruppe = schluessel.Value;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // A row is written only for tariffs not yet in the list. A
                                    // null list means nothing is tracked, and a row is always
                                    // considered.
                                    if (tarifgruppe == null || !tarifgruppe.Contains(GetTarifID(tarif, person)))
                                    {
                                        BT_Risikodaten daten = new BT_Risikodaten("R");
                                        daten.PersonID = GetPartnerID(person);
                                        daten.TarifNr = GetTarifID(tarif, person);
                                        // In the LV combination the health-question rows are
                                        // written against tariff "1", like the LV check results
                                        // above.
                                        if (!String.IsNullOrEmpty(ErkrankungenSL))      // Gesundheitsfragen von LV sind tarifübergreifend behandelt
                                        {
                                            daten.TarifNr = "1";
                                        }
                                        // "SA" marks a disease from the health questions. Its
                                        // classification is the prefix plus the code, e.g. "LV_" +
                                        // "X1" gives "LV_X1".
                                        daten.Risikoart = "SA";
                                        daten.Diagnose = erkrankung.Key;
                                        daten.DiagnoseSL = ErkrankungenSL + erkrankung.Value;
                                        // A row with a non-blank diagnosis is always added. A row
                                        // with a blank diagnosis, such as the placeholder, is
                                        // added only if no row exists yet for this tariff and
                                        // person. This bypasses the five-field dedup used
                                        // elsewhere.
                                        if (!String.IsNullOrEmpty(daten.Diagnose.Trim()) || !_risikodatenListe.Any(_r => _r.TarifNr == daten.TarifNr && _r.PersonID == daten.PersonID))
                                        {
                                            _risikodatenListe.Add(daten);
                                            // Recording the tariff in the list keeps the same
                                            // disease from producing a second "SA" row for this
                                            // tariff through a later product.
                                            if (tarifgruppe != null)
                                            {
                                                tarifgruppe.Add(daten.TarifNr);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
