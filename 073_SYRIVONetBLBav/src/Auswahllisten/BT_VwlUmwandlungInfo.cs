/*
 * Defines a fixed set of seven options for turning VWL or AVWL into a company pension
 * contribution, each pairing a key with a VwlVerwenden value, a VorgabeAnalyse mode and an Avwl
 * flag. The Create overloads map a key string, a desired BAV contract or a life product's
 * contribution lines back to one of these options, and Alle fixes the order in which lookups test
 * them, so the first match wins. Liste and ListeProdukt build selection lists from the same
 * instances. The two FuelleBipro overloads take a chosen key and write it back into a person's
 * desired contract or a life product, moving amounts between contribution lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.BAV.Auswahllisten
{
    /// <summary>
    /// Instances exist only as the seven static fields, because the constructor is private; code
    /// elsewhere in this class compares them by Schluessel or reference.
    /// </summary>
    public class BT_VwlUmwandlungInfo : BT_InfoMitSchluessel
    {
        private BT_VwlUmwandlungInfo(string text, string schluessel, BT_ST_VwlVerwenden? vwl, BT_ST_VorgabeAnalyse? vorgabeAnalyse, bool avwl)
            : base(text, schluessel)
        {
            Vwl = vwl;
            VorgabeAnalyse = vorgabeAnalyse;
            Avwl = avwl;
        }

        /// <summary>
        /// Null only for Keine. The Netto and BruttoZzgl options carry Ja, and the BruttoInkl
        /// options carry Nein.
        /// </summary>
        public BT_ST_VwlVerwenden? Vwl { get; private set; }

        /// <summary>
        /// Null only for Keine. The Netto options use BeitragNachSteuerUndSV and the Brutto options
        /// use BruttoBeitrag.
        /// </summary>
        public BT_ST_VorgabeAnalyse? VorgabeAnalyse {get; private set; }

        /// <summary>
        /// Angabe, ob sich die Umwandlungsart auf die AVWL bezieht oder nicht
        /// </summary>
        public Boolean Avwl { get; private set; }

        public readonly static BT_VwlUmwandlungInfo Keine =
            new BT_VwlUmwandlungInfo("Keine", "keineVwl", null, null, false);

        public readonly static BT_VwlUmwandlungInfo NettoZzglVwlUmwandlung =
            new BT_VwlUmwandlungInfo("Nettobeitrag zuzüglich VWL", "NettoZzglVwl", BT_ST_VwlVerwenden.Ja, BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV, false);

        public readonly static BT_VwlUmwandlungInfo NettoZzglAvwl =
            new BT_VwlUmwandlungInfo("Nettobeitrag zuzüglich AVWL", "NettoZzglAvwl", BT_ST_VwlVerwenden.Ja, BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV, true);

        public readonly static BT_VwlUmwandlungInfo BruttoZzglVwlUmwandlung =
            new BT_VwlUmwandlungInfo("Bruttobeitrag zuzüglich VWL", "BruttoZzglVwl", BT_ST_VwlVerwenden.Ja, BT_ST_VorgabeAnalyse.BruttoBeitrag, false);

        public readonly static BT_VwlUmwandlungInfo BruttoZzglAvwl =
            new BT_VwlUmwandlungInfo("Bruttobeitrag zuzüglich AVWL", "BruttoZzglAvwl", BT_ST_VwlVerwenden.Ja, BT_ST_VorgabeAnalyse.BruttoBeitrag, true);

        public readonly static BT_VwlUmwandlungInfo BruttoInklVwlUmwandlung =
            new BT_VwlUmwandlungInfo("Bruttobeitrag einschließlich VWL", "BruttoInklVwl", BT_ST_VwlVerwenden.Nein, BT_ST_VorgabeAnalyse.BruttoBeitrag, false);

        public readonly static BT_VwlUmwandlungInfo BruttoInklAvwl =
            new BT_VwlUmwandlungInfo("Bruttobeitrag einschließlich AVWL", "BruttoInklAvwl", BT_ST_VwlVerwenden.Nein, BT_ST_VorgabeAnalyse.BruttoBeitrag, true);


        /// <summary>
        /// Each call yields a fresh sequence in this fixed order. Lookups with FirstOrDefault
        /// depend on it, because the earliest matching entry is returned.
        /// </summary>
        public static IEnumerable<BT_VwlUmwandlungInfo> Alle()
        {
            yield return Keine;
            yield return NettoZzglVwlUmwandlung;
            yield return NettoZzglAvwl;
            yield return BruttoZzglVwlUmwandlung;
            yield return BruttoZzglAvwl;
            yield return BruttoInklVwlUmwandlung;
            yield return BruttoInklAvwl;
        }


        /// <summary>
        /// Matches Schluessel exactly and case-sensitively. An unknown key or a null key returns
        /// null.
        /// </summary>
        public static BT_VwlUmwandlungInfo Create(String vwlTxt)
        {
            return Alle().FirstOrDefault(x => x.Schluessel == vwlTxt);
        }

        /// <summary>
        /// für bipro
        /// </summary>
        /// <param name="analysePartner"></param>
        /// <param name="stufe"></param>
        /// <returns></returns>
        public static BT_VwlUmwandlungInfo Create(BT_AnalysePartnerDaten analysePartner, int? stufe, out bool altfallWurdeKorrigiert)
        {
            // Set before any early return, so every null result leaves the flag false.
            altfallWurdeKorrigiert = false;
            if (analysePartner == null) return null;
            // Uses the BAV contract whose Stufe equals stufe. With nullable equality, a null stufe
            // matches a contract whose Stufe is null.
            BT_GewuenschterBavVertrag gewuenschterBavVertrag = analysePartner.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>()
                .FirstOrDefault(v => v.Stufe == stufe);
            if (gewuenschterBavVertrag == null) return null;
            var avwlBeitrag = gewuenschterBavVertrag.GetAvwlBeitragObjekt();
            // Only the presence of the AVWL contribution object counts, not its amount. An object
            // holding 0 still selects an AVWL option.
            Boolean avwlUmwandlungGewuenscht = avwlBeitrag != null;

            // im Normalfall wird der Schlüssel, der für VwlVerwenden und VorgabeArt belegt ist, gefunden
            var zusammengesetzterSchluessel = Alle()
                .FirstOrDefault(inf => inf.Vwl == gewuenschterBavVertrag.VwlVerwenden && inf.VorgabeAnalyse == gewuenschterBavVertrag.VorgabeArt &&
                    inf.Avwl == avwlUmwandlungGewuenscht);

            // Only the net options carry BeitragNachSteuerUndSV, and all of them carry Ja. A net
            // contract with VwlVerwenden Nein therefore fails the exact match and is handled here.
            if (zusammengesetzterSchluessel == null && gewuenschterBavVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV && gewuenschterBavVertrag.VwlVerwenden != null)
            {
                // Altfallklärung
                zusammengesetzterSchluessel = Alle().FirstOrDefault(inf => inf.Vwl != null && inf.VorgabeAnalyse == BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV &&
                    inf.Avwl == avwlUmwandlungGewuenscht);
                if (zusammengesetzterSchluessel != null)
                {
                    // Writes into the caller's contract object. For example, Nein with a net
                    // target and no AVWL becomes Ja, and NettoZzglVwlUmwandlung is returned with
                    // the flag set to true.
                    gewuenschterBavVertrag.VwlVerwenden = zusammengesetzterSchluessel.Vwl;    // zusammensetzung LZW wird am Ende wieder korrekt gesetzt
                    altfallWurdeKorrigiert = true;
                }
                else
                {
                    // ausschließlich VWL bzw. AVWL von Beitrag gewährt
                    zusammengesetzterSchluessel = Alle().FirstOrDefault(inf => inf.Vwl == gewuenschterBavVertrag.VwlVerwenden &&
                        inf.VorgabeAnalyse == null && inf.Avwl == avwlUmwandlungGewuenscht);
                }

            }

            // Null when there is no contract for the stage or no option matches, for example when
            // VorgabeArt is null but VwlVerwenden is set.
            return zusammengesetzterSchluessel;
        }

        /// <summary>
        /// für Lebenprodukt
        /// </summary>
        /// <param name="lebenProdukt"></param>
        /// <returns></returns>
        public static BT_VwlUmwandlungInfo Create(BT_Produkt lebenProdukt)
        {
            // Only the two inclusive options can be detected from a product. If both contribution
            // lines exist, the VWL line wins. A line is detected even with amount 0, which the
            // placeholders written by the product FuelleBipro rely on.
            if (lebenProdukt == null) return null;

            if (lebenProdukt.Beitrag.Any(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL))
                return BruttoInklVwlUmwandlung;

            if (lebenProdukt.Beitrag.Any(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL))
                return BruttoInklAvwl;

            return Keine;
        }

        /// <summary>
        /// Erzeuge die Liste der Umwandlungsarten, die für eine Person gültig ist
        /// personbezogen. Reine Produktauswahllisten müssen die Funktionalität noch auffangen
        /// </summary>
        /// <param name="person"></param>
        /// <param name="avwlAnzeigen">auch die sich auf AVWL beziehende Umwandlung anzeigen, abhängig vorgabeanalye = brutto</param>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<String>> Liste(BT_Person person, Boolean avwlAnzeigen)
        {
            List<BT_AuswahlEintrag<String>> ergebnis = new List<BT_AuswahlEintrag<string>>();

            // A null person gives an empty list, not null.
            if (person == null) return ergebnis;

            // Null when the person has no income tax data; it is passed on unchanged.
            int? steuerjahr = person.Einkommenssteuer?.SteuerJahr;

            // Vergleiche, ob neu gewährt
            BT_VwlZahlungInfo zahlgsArt = BT_VwlZahlungInfo.Create(person, steuerjahr);
            // Keine is offered when no payment info exists or the VWL is not newly granted. It is
            // left out only when VwlNeuGewaehrt is true.
            if (zahlgsArt == null || !zahlgsArt.VwlNeuGewaehrt)
                ergebnis.Add(Keine.AuswahlEintrag());

            BT_AnalysePartnerDaten analysePartner = person.GetAnalysePartnerDaten();
            // Without analysis partner data, the list holds at most Keine.
            if (analysePartner == null) return ergebnis;

            // Takes the first BAV contract regardless of Stufe, unlike Create and FuelleBipro,
            // which filter by stage.
            BT_GewuenschterVertrag gewuenschterVertrag = analysePartner.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault();
            if (gewuenschterVertrag == null) return ergebnis;

            bool vwl = false;
            // falls AG bereit ist, VWL zu zahlen, muss es eine Option anbieten
            if (person.Einkommen.Any(eink => eink.VermoegenswirksameLeistung != null && ((eink.VermoegenswirksameLeistung.Arbeitgeberanteil > 0) ||
                (eink.VermoegenswirksameLeistung.Arbeitnehmeranteil > 0))))
            {
                vwl = true;
            }

            if (vwl)
            {
                // für nicht vorgegebenen Beitrag und für Vorgabe Bruttoprognose
                if (gewuenschterVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.BruttoBeitrag || gewuenschterVertrag.VorgabeArt == null)
                {
                    ergebnis.Add(BruttoInklVwlUmwandlung.AuswahlEintrag());
                    ergebnis.Add(BruttoZzglVwlUmwandlung.AuswahlEintrag());
                }   // für Vorgabe Nettoprognose
                else if (gewuenschterVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV)
                {
                    ergebnis.Add(NettoZzglVwlUmwandlung.AuswahlEintrag());
                }
            }
                
            // The AVWL options depend only on the caller's flag and the contract's VorgabeArt, not
            // on income data. For example, with VWL income, VorgabeArt null, no new grant and the
            // flag true, the list has five entries: Keine, then four gross options.
            if (avwlAnzeigen)
            {
                // für nicht vorgegebenen Beitrag und für Vorgabe Bruttoprognose
                if (gewuenschterVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.BruttoBeitrag || gewuenschterVertrag.VorgabeArt == null)
                {
                    ergebnis.Add(BruttoInklAvwl.AuswahlEintrag());
                    ergebnis.Add(BruttoZzglAvwl.AuswahlEintrag());
                }   // für Vorgabe Nettoprognose
                else if (gewuenschterVertrag.VorgabeArt == BT_ST_VorgabeAnalyse.BeitragNachSteuerUndSV)
                {
                    ergebnis.Add(NettoZzglAvwl.AuswahlEintrag());
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// Erzeuge die Liste der Umwandlungsarten, die für den Lebenproduktvergleich gültig ist.
        /// Diese Funktion wird bei reinen Produktauswahllisten genutzt.
        /// </summary>
        /// <returns></returns>
        public static List<BT_AuswahlEintrag<String>> ListeProdukt()
        {
            // Matches the three results Create(BT_Produkt) can produce, so every product state has
            // an entry.
            return new List<BT_AuswahlEintrag<String>>
            {
                Keine.AuswahlEintrag(),
                BruttoInklVwlUmwandlung.AuswahlEintrag(),
                BruttoInklAvwl.AuswahlEintrag()
            };
        }

        /// <summary>
        /// personenbezogen
        /// </summary>
        /// <param name="vwl"></param>
        /// <param name="person"></param>
        public static void FuelleBipro(String vwl, BT_Person person, int? stufe)
        {
            // An unknown key or a missing person changes nothing.
            var vwlZusammengesetzt = Create(vwl);
            if (vwlZusammengesetzt == null || person == null) return;

            BT_AnalysePartnerDaten analysePartner = person.GetAnalysePartnerDaten();
            // Partner data and a contract are created only for keys that use VWL. Choosing Keine
            // when no data exists leaves the person untouched.
            if (analysePartner == null && vwlZusammengesetzt.Vwl != null)
            {
                analysePartner = new BT_AnalysePartnerDaten();
                person.ZusaetzlichePartnerdaten.Add(analysePartner);
            }
            if (analysePartner == null) return;

            // Same stage filter as Create, so the contract changed here is the one Create reads
            // back.
            BT_GewuenschterBavVertrag gewuenschterVertrag = analysePartner.GewuenschterVertrag.OfType<BT_GewuenschterBavVertrag>().FirstOrDefault(v => v.Stufe == stufe);
            if (gewuenschterVertrag == null && vwlZusammengesetzt.Vwl != null)
            {
                gewuenschterVertrag = new BT_GewuenschterBavVertrag();
                analysePartner.GewuenschterVertrag.Add(gewuenschterVertrag);
            }
            if (gewuenschterVertrag != null)
            {
                // The previous value decides below whether the employee contribution is raised or
                // lowered.
                var vorVwl = gewuenschterVertrag.VwlVerwenden;

                // For Keine this writes null.
                gewuenschterVertrag.VwlVerwenden = vwlZusammengesetzt.Vwl;  // zunächst unberührt lassen

                // im Fall einer Verwendung herstellen
                var avwlUmwandlung = gewuenschterVertrag.GetAvwlBeitragObjekt();
                // beitragavwl holds the person's VWL total for VWL keys. beitragavwlB holds an
                // existing AVWL amount, or stays 0 when the AVWL object is new.
                decimal? beitragavwl = null, beitragavwlB = 0;
                if (vwlZusammengesetzt.Avwl)
                {
                    if (avwlUmwandlung == null) 
                    {
                        // A zero AVWL object is enough for Create to detect the AVWL wish, since
                        // only its presence is tested.
                        gewuenschterVertrag.SetAvwlBeitrag(0, 0);
                        avwlUmwandlung = gewuenschterVertrag.GetAvwlBeitragObjekt();
                    }
                    else beitragavwlB = avwlUmwandlung.Betrag;

                    // AVWL and VWL lines exclude each other, so both VWL lines are cleared.
                    gewuenschterVertrag.SetBeitrag(null, BT_EnumBeitragErweitert.VwlAn);
                    gewuenschterVertrag.SetBeitrag(null, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                }
                else
                {
                    if (vwlZusammengesetzt.Vwl != null)
                    {
                        Decimal? vwlAn = SteuerRechner.BT_DMErweiterungen.GetVwlAG(person);
                        beitragavwl = SteuerRechner.BT_DMErweiterungen.GetVwl(person);
                        // Splits the VWL total between the two lines. For example, a total of 40
                        // and an employer share of 27 give VwlAn 13 and
                        // VWLAnteilVomBruttobeitrag_VWL 27. If either value is null, VwlAn becomes
                        // null.
                        gewuenschterVertrag.SetBeitrag(beitragavwl - vwlAn, BT_EnumBeitragErweitert.VwlAn);
                        gewuenschterVertrag.SetBeitrag(vwlAn, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                        gewuenschterVertrag.SetAvwlBeitrag(null, null);
                    }
                    else
                    {
                        // Keine clears every VWL and AVWL line.
                        gewuenschterVertrag.SetBeitrag(null, BT_EnumBeitragErweitert.VwlAn);
                        gewuenschterVertrag.SetBeitrag(null, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                        gewuenschterVertrag.SetAvwlBeitrag(null, null);
                    }
                }

                // Beitrag korrigieren ist problematisch, da steuerliche Berechnungen potenziell Gesamtbeitrag liefern.
                // Pauschal kann eine Erhöhung auf Gesamtbetrag vorgenommen werden. -
                if (vorVwl != BT_ST_VwlVerwenden.Nein && vwlZusammengesetzt.Vwl == BT_ST_VwlVerwenden.Nein)
                    gewuenschterVertrag.SetBeitrag(gewuenschterVertrag.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) - (beitragavwl ?? 0) - (beitragavwlB ?? 0), BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                else if (vorVwl == BT_ST_VwlVerwenden.Nein && vwlZusammengesetzt.Vwl != BT_ST_VwlVerwenden.Nein)
                    gewuenschterVertrag.SetBeitrag(gewuenschterVertrag.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag) + (beitragavwl ?? 0) + (beitragavwlB ?? 0), BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);

            }
        }


        /// <summary>
        /// für Lebenproduktvergleich
        /// </summary>
        /// <param name="vwl"></param>
        /// <param name="person"></param>
        /// <param name="lebenProdukt"></param>
        public static void FuelleBipro(string vwl, BT_Person person, BT_Produkt lebenProdukt)
        {
            var vwlZusammengesetzt = Create(vwl);
            // Needs a known key, a person and a product. Otherwise nothing happens.
            if (vwlZusammengesetzt == null || person == null || lebenProdukt == null) return;
            // Reads the current state from the product's contribution lines, so only None,
            // BruttoInkl VWL and BruttoInkl AVWL can occur.
            BT_VwlUmwandlungInfo vorVwl = Create(lebenProdukt);
            // From no conversion, only the inclusive targets write anything: a placeholder line of
            // 0, which Create(BT_Produkt) then detects. Other targets leave the product unchanged.
            if (vorVwl == null || vorVwl.Schluessel == Keine.Schluessel)
            {
                //neu setzen an Stelle im Bipro, an welcher der alte Zustand vorlag
                if (vwlZusammengesetzt.Schluessel == BruttoInklVwlUmwandlung.Schluessel)
                {
                    if (!lebenProdukt.Beitrag.Any(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL))
                        lebenProdukt.SetBeitrag(0, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                }
                else if (vwlZusammengesetzt.Schluessel == BruttoInklAvwl.Schluessel)
                {
                    if (!lebenProdukt.Beitrag.Any(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL))
                        lebenProdukt.SetBeitrag(0, BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
                }
            }
            else if (vorVwl.Schluessel == BruttoInklVwlUmwandlung.Schluessel)
            {
                // VWL to none. The employer VWL share is added to the employee contribution, and
                // the person's VWL values are cleared. For example, employee lines summing to 120
                // plus a share of 30 give 150.
                if (vwlZusammengesetzt.Schluessel == Keine.Schluessel)
                {
                    decimal bavAn = lebenProdukt.GetBavVwlAg();
                    person.SetVwlAG(null);
                    person.SetVwl(null);
                    Decimal gesamtBeitrag = lebenProdukt.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Sum();
                    lebenProdukt.Beitrag.RemoveAll(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                    lebenProdukt.SetBeitrag(gesamtBeitrag + bavAn, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                }
                else if (vwlZusammengesetzt.Schluessel == BruttoInklAvwl.Schluessel)
                {
                    // VWL to AVWL. The same amount moves from the VWL line to the AVWL line, and
                    // the person's VWL values are cleared.
                    decimal bavAn = lebenProdukt.GetBavVwlAg();
                    person.SetVwlAG(null);
                    person.SetVwl(null);
                    lebenProdukt.Beitrag.RemoveAll(btrg => btrg.ArtID == BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                    lebenProdukt.SetBeitrag(bavAn, BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
                }
            }
            else if (vorVwl.Schluessel == BruttoInklAvwl.Schluessel)
            {
                if (vwlZusammengesetzt.Schluessel == Keine.Schluessel)
                {
                    // AVWL to none. The AVWL amount is added to the summed employee contribution
                    // before the AVWL line is removed.
                    Decimal avwl = lebenProdukt.GetAvwlBeitrag();
                    Decimal gesamtBeitrag = lebenProdukt.GetBeitrag(BT_EnumBeitragErweitert.Arbeitnehmerbeitrag).Sum();
                    lebenProdukt.Beitrag.RemoveAll(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
                    lebenProdukt.SetBeitrag(gesamtBeitrag + avwl, BT_EnumBeitragErweitert.Arbeitnehmerbeitrag);
                }
                else if (vwlZusammengesetzt.Schluessel == BruttoInklVwlUmwandlung.Schluessel)
                {
                    // AVWL to VWL. The AVWL amount becomes both the person's VWL total and its
                    // employer share, so the employee share is 0. The amount then moves to the VWL
                    // line. Transitions to other keys change nothing.
                    decimal bavAn = lebenProdukt.GetAvwlBeitrag();
                    person.SetVwl(bavAn);
                    person.SetVwlAG(bavAn);
                    lebenProdukt.Beitrag.RemoveAll(btrg => btrg.ArtID == BT_EnumBeitragErweitert.AVWLAnteilVomBruttobeitrag_AVWL);
                    lebenProdukt.SetBeitrag(bavAn, BT_EnumBeitragErweitert.VWLAnteilVomBruttobeitrag_VWL);
                }
            }
        }

    }
}
