/*
 * Turns the first stored application check result into per-person hint texts, flags and tariff
 * lists for an application. Each reader clones the first Pruefergebnis, runs the clone through
 * ErgebnisDeckelungWegenZahnangaben and then reads the entry whose BetroffenePerson matches the
 * given person's PartnerID. ErgebnisDeckelungWegenZahnangaben looks for cost-type conditions of
 * kind Klausel whose Grund contains "KV157". For each one it lowers acceptance states to
 * provisional cover, moves the condition into a "Heil- und Kostenplan" document and, when printing
 * the application, removes risk surcharges. HeilUndKostenplan depends on that step, because it
 * reads back the documents the step creates.
 */
namespace SYRIVO.Net.BL.KrankenBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Zendelio.Tarifierung;
    using SYRIVO.Net.Global;

    /// <content>
    ///   Beinhaltet sonstige Funktionen
    /// </content>
    public partial class BT_KrankenBasis : BT_Basis
    {
        /// <summary>
        /// HeilUndKostenplan
        /// </summary>
        /// <param name="_person">_person</param>
        /// <param name="_antragsDruck">_antragsDruck</param>
        /// <returns>Ergebnis</returns>
        public string HeilUndKostenplan(BT_Person _person, bool _antragsDruck)
        {
            // Hint lines are collected here; the result stays empty when there is no
            // VVGAbsicherung check, no result or no matching document.
            string rueckgabe = "";
            // Takes the first additional application entry that is a BT_Antragspruefung with ArtID
            // VVGAbsicherung; any other checks are ignored.
            BT_Antragspruefung pruefung =
                (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.VVGAbsicherung);
            if (pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0)
            {
                // Only the first Pruefergebnis is evaluated, and the clone is the object that the
                // adjustment below changes and that the rest of this method reads.
                BT_Pruefergebnis tmpPruefergebnis = pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;
                // Ergebnis bereinigen nach Bedarf und Antragsdruck
                this.ErgebnisDeckelungWegenZahnangaben(ref tmpPruefergebnis, _antragsDruck);

                var pruefergebnisjeVPperson = tmpPruefergebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();

                // Only this person's entries in state VorlaeufigeDeckung are scanned; the
                // adjustment sets that state whenever it adds a "Heil- und Kostenplan" document,
                // so the documents it creates are found here.
                IEnumerable<BT_PruefergebnisJeVP> uw = tmpPruefergebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _person.PartnerID && _p.ArtID == BT_ST_ArtPruefergebnis.VorlaeufigeDeckung);
                if (uw.Any())
                {
                    foreach (BT_PruefergebnisJeVP pruefergebnisJeVP in uw)
                    {
                        foreach (BT_Unterlage u in pruefergebnisJeVP.Unterlage)
                        {
                            // Exact name match against the literal that
                            // ErgebnisDeckelungWegenZahnangaben assigns to the documents it
                            // creates.
                            if (u.Name == "Heil- und Kostenplan")
                            {
                                string hinweistext = "";
                                // Hints are joined with "\n " and nothing precedes the first one.
                                if (rueckgabe.Length > 0)
                                {
                                    rueckgabe += "\n ";
                                }

                                // Only the first reason is used, and only the text after its first
                                // "=>"; for example a reason "A=>B" yields "Wegen Zahnangaben: B".
                                if (u.Grund.Any() && !string.IsNullOrEmpty(u.Grund[0]) && u.Grund[0].Contains("=>"))
                                {
                                    hinweistext = "Wegen Zahnangaben: " + u.Grund[0].Substring(u.Grund[0].IndexOf("=>") + 2);
                                    if (hinweistext.Contains("Zahn20ZV"))
                                    {
                                        // Cuts from the character just before the first "Zahn20ZV"
                                        // to the end, e.g. "Wegen Zahnangaben: B Zahn20ZV" becomes
                                        // "Wegen Zahnangaben: B"; the fixed prefix contains no
                                        // match, so the index minus one never falls below zero.
                                        hinweistext = hinweistext.Remove(hinweistext.IndexOf("Zahn20ZV") - 1);
                                    }
                                }
                                else
                                {
                                    // Fallback text when there is no reason or the first reason
                                    // has no "=>".
                                    hinweistext = "Ein Heil- und Kostenplan wegen Zahanangaben nachzureichen";
                                }
                                rueckgabe += hinweistext;
                            }
                        }
                    }
                }
            }

            return rueckgabe;
        }

        /// <summary>
        /// Attest
        /// </summary>
        /// <param name="_person">Person</param>
        /// <param name="_antragsDruck">Antragsdruck</param>
        /// <returns>String</returns>
        public string Attest(BT_Person _person, bool _antragsDruck)
        {
            string rueckgabe = "";
            // Reads the first additional application entry; if it is not a BT_Antragspruefung, the
            // cast yields null and an empty string is returned.
            BT_Antragspruefung pruefung = (this.TAA as BT_Antrag).ZusaetzlicheAntragsdaten[0] as BT_Antragspruefung;
            if (pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0)
            {
                BT_Pruefergebnis tmpPruefergebnis = pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;
                // Ergebnis bereinigen nach Bedarf und Antragsdruck
                this.ErgebnisDeckelungWegenZahnangaben(ref tmpPruefergebnis, _antragsDruck);

                // Uses the first entry for this person, whatever its state.
                var pruefergebnisjeVPperson = tmpPruefergebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();
                if (pruefergebnisjeVPperson != null && pruefergebnisjeVPperson.Unterlage != null && pruefergebnisjeVPperson.Unterlage.Count > 0)
                {
                    // Substring match, so every document whose name contains "Attest" produces a
                    // line.
                    var ur = pruefergebnisjeVPperson.Unterlage.Where(_u => _u.Name.Contains("Attest"));
                    if (ur.Any())
                    {
                        foreach (BT_Unterlage u in ur)
                        {
                            if (rueckgabe.Length > 0)
                            {
                                rueckgabe += "\n";
                            }

                            // With Grund ["Ruecken"] and Hinweis "Befund" the line reads
                            // "Ärztliches Attest wegen Ruecken: Befund"; an empty Grund gives
                            // null, which concatenates as nothing.
                            rueckgabe += "Ärztliches Attest wegen " + u.Grund.FirstOrDefault();
                            if (!string.IsNullOrEmpty(u.Hinweis))
                            {
                                rueckgabe += ": " + u.Hinweis;
                            }
                        }
                    }
                }
            }

            return rueckgabe;
        }
        
        /// <summary>
        /// OhneEinschraenkung
        /// </summary>
        /// <param name="_person">_person</param>
        /// <param name="_antragsDruck">_antragsDruck</param>
        /// <returns>Ergebnis</returns>
        public bool OhneEinschraenkung(BT_Person _person, bool _antragsDruck)
        {
            // Takes the first BT_Antragspruefung of any kind, without the VVGAbsicherung filter
            // used in HeilUndKostenplan; null when there is no Antrag.
            BT_Antragspruefung pruefung = this.Antrag != null ?
                this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() : null;

            BT_Pruefergebnis pruefergebnis = pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0 ?
                pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis : null;
            
            // Called even with null, since the adjustment then returns immediately.
            this.ErgebnisDeckelungWegenZahnangaben(ref pruefergebnis, _antragsDruck);

            if (pruefergebnis != null)
            {
                var personenResult = pruefergebnis.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().Where(p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();
                // Requires an entry for the person and a false result from Informationen for the
                // same person and flag.
                if (personenResult != null && !this.Informationen(_person, _antragsDruck))
                {
                    // The overall state is checked after the adjustment, so a single KV157 clause
                    // anywhere turns an accepted result into VorlaeufigeDeckung and makes this
                    // false for every person.
                    if (pruefergebnis.ArtID != BT_ST_ArtPruefergebnis.VorlaeufigeDeckung)
                    {
                        // True when at least one of the person's tariffs is Annahme; tariffs with
                        // only AnnahmeNachEntsprechung do not count.
                        return personenResult.PruefergebnisJeTarif.Any(p => p.ArtID == BT_ST_ArtPruefergebnis.Annahme);
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// TarifeOhneEinschraenkung
        /// </summary>
        /// <param name="_person">_person</param>
        /// <param name="_antragsDruck">_antragsDruck</param>
        /// <returns>Ergebnis</returns>
        public IEnumerable<string> TarifeOhneEinschraenkung(BT_Person _person, bool _antragsDruck)
        {
            // Collects output tariff IDs, one per accepted tariff, in result order.
            IList<string> rueckgabe = new List<string>();

            BT_Antragspruefung pruefung = this.Antrag != null ?
                this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() : null;
            BT_Pruefergebnis pruefergebnis = pruefung != null && pruefung.Pruefergebnis != null && pruefung.Pruefergebnis.Count > 0 ?
                pruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis : null;
            // The adjustment runs with _antragsDruck false whatever the parameter is, so risk
            // surcharges stay; the parameter here only feeds Informationen.
            this.ErgebnisDeckelungWegenZahnangaben(ref pruefergebnis, false);

            if (pruefergebnis != null)
            {
                var personenResult = pruefergebnis.PruefergebnisJeVP.OfType<BT_PruefergebnisJeVP>().Where(p => p.BetroffenePerson != null && p.BetroffenePerson.PartnerID == _person.PartnerID).FirstOrDefault();
                if (personenResult != null && !this.Informationen(_person, _antragsDruck))
                {
                    // Unlike OhneEinschraenkung, the overall state is not checked; only tariffs
                    // still in Annahme after the adjustment are listed.
                    IEnumerable<BT_PruefergebnisJeTarif> ergebnisTarife = personenResult.PruefergebnisJeTarif.Where(p => p.ArtID == BT_ST_ArtPruefergebnis.Annahme);
                    if (ergebnisTarife.Any())
                    {
                        foreach (BT_PruefergebnisJeTarif ergebnisTarif in ergebnisTarife)
                        {
                            // Finds the BT_Tarif in the person's health product whose ID equals
                            // the result's ProduktID and maps its TarifID through KV_TarifID and
                            // TarifIdFuerAusgabe; blank results are skipped.
                            string tarifID = TarifIdFuerAusgabe(KV_TarifID(HoleKrankenProdukt(_person.PartnerID).Elementarprodukt.OfType<BT_Tarif>().Where(t => t.ID == ergebnisTarif.ProduktID).FirstOrDefault().TarifID));
                            if (!string.IsNullOrWhiteSpace(tarifID))
                            {
                                rueckgabe.Add(tarifID);
                            }
                        }
                    }
                }
            }

            return rueckgabe;
        }

        /// <summary>
        /// ErgebnisDeckelungWegenZahnangaben
        /// </summary>
        /// <param name="_pruefergebnis">_pruefergebnis</param>
        /// <param name="_antragsDruck">_antragsDruck</param>
        public void ErgebnisDeckelungWegenZahnangaben(ref BT_Pruefergebnis _pruefergebnis, bool _antragsDruck = false)
        {
            // A null result is accepted, so callers can pass a possibly missing clone without
            // checking it first.
            if (_pruefergebnis == null)
            {
                return;
            }

            foreach (BT_PruefergebnisJeVP pruefergebnisJeVP in _pruefergebnis.PruefergebnisJeVP)
            {
                foreach (BT_PruefergebnisJeTarif pruefergebnisJeTarif in pruefergebnisJeVP.PruefergebnisJeTarif)
                {
                    if (pruefergebnisJeTarif.PruefergebnisJeKostenart != null)
                    {
                        foreach (BT_PruefergebnisJeKostenart ergebnisKA in pruefergebnisJeTarif.PruefergebnisJeKostenart)
                        {
                            if (ergebnisKA.Kondition != null)
                            {
                                // Only the first matching clause of each cost type is handled,
                                // because it is removed further below.
                                BT_Kondition klausel = ergebnisKA.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionErweitert.Klausel && _k.Grund != null && _k.Grund.Contains("KV157")).FirstOrDefault();
                                if (klausel != null)
                                {
                                    // The three levels (overall, person, tariff) are lowered only
                                    // from Annahme or AnnahmeNachEntsprechung; any other state,
                                    // such as rejection, is kept.
                                    if (_pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.Annahme || _pruefergebnis.ArtID == BT_ST_ArtPruefergebnis.AnnahmeNachEntsprechung)
                                    {
                                        _pruefergebnis.ArtID = BT_ST_ArtPruefergebnis.VorlaeufigeDeckung;
                                    }
                                    if (pruefergebnisJeVP.ArtID == BT_ST_ArtPruefergebnis.Annahme || pruefergebnisJeVP.ArtID == BT_ST_ArtPruefergebnis.AnnahmeNachEntsprechung)
                                    {
                                        pruefergebnisJeVP.ArtID = BT_ST_ArtPruefergebnis.VorlaeufigeDeckung;
                                    }
                                    if (pruefergebnisJeTarif.ArtID == BT_ST_ArtPruefergebnis.Annahme || pruefergebnisJeTarif.ArtID == BT_ST_ArtPruefergebnis.AnnahmeNachEntsprechung)
                                    {
                                        pruefergebnisJeTarif.ArtID = BT_ST_ArtPruefergebnis.VorlaeufigeDeckung;
                                    }
                                    // Kondition herausschmeissen (wegen doppelter Anzeige im Feld Zahnangaben
                                    ergebnisKA.Kondition.Remove(klausel);
                                    
                                    // The new document carries the clause's reason and
                                    // classification, and HeilUndKostenplan later parses that
                                    // reason for the text after "=>".
                                    BT_Unterlage u = new BT_Unterlage();
                                    u.Grund = new BT_List<string>();
                                    u.Grund.Add(klausel.Grund);
                                    u.KlassifizierungGrund = klausel.KlassifizierungGrund;
                                    u.Name = "Heil- und Kostenplan";
                                    if (pruefergebnisJeVP.Unterlage == null)
                                    {
                                        pruefergebnisJeVP.Unterlage = new BT_List<BT_Unterlage>();
                                    }
                                    // The document is added to the person's list and also linked
                                    // to the cost type, creating the list first when it is null.
                                    pruefergebnisJeVP.Unterlage.Add(u);
                                    ergebnisKA.Unterlage = u;
                                    // Only for application printing are risk surcharges of this
                                    // cost type and of its tariff removed.
                                    if (_antragsDruck)
                                    {
                                        // risikozuschlag herausschmeissen
                                        var ra = ergebnisKA.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
                                        if (ra.Any())
                                        {
                                            // ToList takes a snapshot first, because removing
                                            // items while enumerating the lazy Where over the same
                                            // list would break the enumeration.
                                            foreach (BT_Kondition _ra in ra.ToList())
                                            {
                                                ergebnisKA.Kondition.Remove(_ra);
                                            }
                                        }
                                        // Repeats the removal on the tariff-level conditions;
                                        // later matching cost types of the same tariff find
                                        // nothing more to remove.
                                        ra = pruefergebnisJeTarif.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
                                        if (ra.Any())
                                        {
                                            foreach (BT_Kondition _ra in ra.ToList())
                                            {
                                                pruefergebnisJeTarif.Kondition.Remove(_ra);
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
