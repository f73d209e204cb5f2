/*
 * Builds the screen output of the risk check for a life application as a flat list of display
 * objects, taken from the first application check and its result. A green headline, an optional
 * hint and a status block come first. The status block is an icon plus wording chosen by the
 * result kind and by whether the first life product is a BAV registration. For results other than
 * Normal and Keine, the check details are sorted and listed per affected person when they carry
 * certain conditions, forms, doctor's reports or inquiries. They are listed either inline or, when
 * several persons are insured without a survivor's pension, in one expander per person.
 * PartnerMatcher holds the person being listed and filters that person's details, while
 * per-product details are gathered in a dictionary and passed to AusgabeTarifergebnisse, which can
 * also fill the closing calculation text appended at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections;





using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.BL.BasisOF;

using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.AntragOF;





using SYRIVO.Net.DM.Bipro.Datentypen;


using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;

using SYRIVO.Net.DM.Zendelio;





using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Compass;
using SYRIVO.Net.BL.AntragLeben;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;


namespace SYRIVO.Net.BL.AntragLebenOF
{
	public partial class BT_BLAntragLebenOF:BT_BLAntragLeben,IBT_Oberflaechensteuerung
	{
        /// <summary>
        /// Erzeugt die Ausgabe der Risikoprüfung.
        /// </summary>
        public List<BT_AusgabeObjekt> ErzeugeAusgabeRisikopruefung()
        {
            // Top-level output handed to the caller; expanders added to it carry their own child
            // lists, which are filled later in the method.
            List<BT_AusgabeObjekt> ausgabeObjekte = new List<BT_AusgabeObjekt>();
            // Written only through the ref argument of AusgabeTarifergebnisse; while it stays
            // empty, the closing "Abschließende Berechnung" heading is left out.
            string sAusgabeAbschlTarifergebnisse = "";
            BT_Antragspruefung _antragspruefung = Antrag.GetErsteAntragspruefung();

            // Without a check or without a result the whole block is skipped, and the method
            // returns only the blank line added near the end.
            if (_antragspruefung != null && _antragspruefung.Pruefergebnis != null)
            {
                // The method returns the still empty list at once only when both the default
                // settings and this check are marked as scanned applications, so not even the
                // trailing blank line is added.
                if (Voreinstellungsdaten.ScanAntrag != true || _antragspruefung.ScanAntrag != true)
                {
                    BT_Pruefergebnis ergebnis = _antragspruefung.Pruefergebnis;
                    string ueberschrift = "Ergebnis der Risikoprüfung";
                    // Example: with a desired product set, the headline reads "Ergebnis der
                    // Risikoprüfung für das gewünschte Produkt".
                    if (TAA.GewuenschtesKompassProdukt != null)
                    {
                        ueberschrift = ueberschrift + " für das gewünschte Produkt";
                    }

                    // The headline is always the first entry once a result exists; the later call
                    // to Last on ausgabeObjekte relies on the list not being empty.
                    ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(ueberschrift, BT_Hintergrundfarbe.Gruen, null));


                    if (!String.IsNullOrEmpty(ergebnis.Hinweis))
                    {
                        ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(ergebnis.Hinweis, BT_Hintergrundfarbe.KeineFarbe));
                    }
                    // istfbAnmeldung switches the status wording between registration and
                    // application, for example "Die Anmeldung" instead of "Der Antrag". It is true
                    // only when the first life product has BAV data whose Durchfuehrungsweg is
                    // Anmeldung.
                    bool istfbAnmeldung = false;
                    string sBuAntrag = "";
                    BT_Produkt produkt = TAA.GetErstesLebenProdukt();
                    if (produkt != null && produkt.BAV != null && produkt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Anmeldung) { istfbAnmeldung = true; }
                    // A second TAA is taken from a new BT_LebenBasis over Daten and is used for
                    // the supplementary health tariff checks; the TAA property serves the desired
                    // product and the accident add-on.
                    BT_TAA taa = new BT_LebenBasis(Daten).TAA;
                    if (ergebnis.ArtID == BT_ST_ArtPruefergebnis.Normal)
                    {
                        ausgabeObjekte.Add(new BT_GraphikObjekt("/Res/OK_20xp.png", HorizontaleAusrichtung.Linksbuendig));
                        // Example: for a registration the line reads "Die Anmeldung wird zu
                        // normalen Bedingungen angenommen."
                        if (istfbAnmeldung) { sBuAntrag = "Die Anmeldung"; } else { sBuAntrag = "Der Antrag"; }
                        ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(sBuAntrag + " wird zu normalen Bedingungen angenommen.", BT_Hintergrundfarbe.KeineFarbe));
                        // Because the chain is else-if, at most one tariff remark appears. TA6
                        // wins over TG6 and TG6 over TS6, and these three count only with a
                        // work-capacity cover; then come PEG and finally ZR.
                        if (Daten.HatArbeitskraftAbsicherung() && taa.KrankenZusatzEingeschlossen(KV_TARIFE.TA6.ToString()))
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Normalannahme gilt auch für den Tarif TA6.", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (Daten.HatArbeitskraftAbsicherung() && taa.KrankenZusatzEingeschlossen(KV_TARIFE.TG6.ToString()))
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Normalannahme gilt auch für den Tarif TG6.", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (Daten.HatArbeitskraftAbsicherung() && taa.KrankenZusatzEingeschlossen(KV_TARIFE.TS6.ToString()))
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Normalannahme gilt auch für den Tarif TS6.", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (taa.KrankenZusatzEingeschlossen("PEG"))
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Risikoprüfung für die Tarife PEG und SG1 erfolgt gesondert in der Generaldirektion", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (taa.KrankenZusatzEingeschlossen("ZR"))
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Risikoprüfung für den Tarif ZR erfolgt gesondert in der Generaldirektion.", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        // This accident add-on remark does not depend on the tariff chain above
                        // and can appear alongside one of its remarks.
                        if (TAA.GetUnfallZusatzProdukt() != null && ergebnis.ArtID == BT_ST_ArtPruefergebnis.Normal)
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Normalannahme gilt auch für die Unfallversicherung.", BT_Hintergrundfarbe.KeineFarbe));
                        }
                    }
                    else if (ergebnis.ArtID == BT_ST_ArtPruefergebnis.Keine)
                    {
                        // Result kind Keine means the check could not be carried out; the second
                        // line asks for an examination at the head office, worded "Prüfung" for a
                        // registration and "Antragsprüfung" otherwise.
                        ausgabeObjekte.Add(new BT_GraphikObjekt("/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig));
                        ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Leider ist die Risikoprüfung aus technischen Gründen nicht möglich.", BT_Hintergrundfarbe.KeineFarbe));
                        if (istfbAnmeldung) { sBuAntrag = "Prüfung"; } else { sBuAntrag = "Antragsprüfung"; }
                        ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Deshalb ist eine " + sBuAntrag + " in der Generaldirektion erforderlich.", BT_Hintergrundfarbe.KeineFarbe));
                    }
                    else
                    {
                        // Each flag scans every detail; Where is called directly on
                        // DetailPruefergebnis, so the list must not be null. A detail without
                        // Kondition counts only for the form, doctor's report and inquiry flags,
                        // and RisikoZuAbschlag and BerufsZuschlagAbschlag both count as a
                        // surcharge here.
                        bool isRisikoZuAbschlagTabelle = ergebnis.DetailPruefergebnis.Where(_d => ((_d.Kondition != null) && (_d.Kondition.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag || _d.Kondition.ArtID == BT_EnumKonditionErweitert.BerufsZuschlagAbschlag))).Any();
                        bool isKlausel = ergebnis.DetailPruefergebnis.Where(_d => (_d.Kondition != null) && (_d.Kondition.ArtID == BT_EnumKonditionErweitert.Klausel)).Any();
                        // The test for "Option" uses string.Contains, which is ordinal and
                        // case-sensitive, on the short clause text.
                        bool isKlauselOption = ergebnis.DetailPruefergebnis.Where(_d => ((_d.Kondition != null) && (_d.Kondition.KlauselTextKurz != null && _d.Kondition.KlauselTextKurz.Contains("Option")))).Any();
                        bool isAusschlDeckungselement = ergebnis.DetailPruefergebnis.Where(_d => (_d.Kondition != null) && (_d.Kondition.ArtID == BT_EnumKonditionErweitert.AusschlussDeckungselement)).Any();
                        bool isFormular = ergebnis.DetailPruefergebnis.Where(_d => (_d.Formular != null)).Any();
                        bool loadFormular = ergebnis.DetailPruefergebnis.Where(_d => (_d.Arztbericht != null)).Any();
                        bool loadFormularNachfrage = ergebnis.DetailPruefergebnis.Where(_d => (_d.Nachfrage != null)).Any();
                        // True for any condition kind other than RisikoZuAbschlag and Klausel, so
                        // it also matches BerufsZuschlagAbschlag and AusschlussDeckungselement. It
                        // only decides the text when none of the three flags checked before it in
                        // the chain below is set.
                        bool isRentenReduzierung = ergebnis.DetailPruefergebnis.Where(_d => (_d.Kondition != null) && (_d.Kondition.ArtID != BT_EnumKonditionBasis.RisikoZuAbschlag) && (_d.Kondition.ArtID != BT_EnumKonditionErweitert.Klausel)).Any();
                        string zusatzText = "";
                        // The surcharge text is built piece by piece. With surcharge, clause and
                        // exclusion it is "Der Antrag wird mit Zuschlag " + ", Klausel" + " und
                        // Ausschluss Deckungselement " + "angenommen."; with surcharge and clause
                        // only, the middle part is " und Klausel ".
                        if (ergebnis.ArtID == BT_ST_ArtPruefergebnis.AnnahmeMitZuschlag)
                        {
                            if (isRisikoZuAbschlagTabelle)
                            {
                                if (istfbAnmeldung) { sBuAntrag = "Die Anmeldung"; } else { sBuAntrag = "Der Antrag"; }
                                zusatzText = sBuAntrag + " wird mit Zuschlag ";
                                if (isKlausel)
                                {
                                    if (isAusschlDeckungselement)
                                        zusatzText = zusatzText + ", Klausel";
                                    else
                                        zusatzText = zusatzText + " und Klausel ";
                                }
                                if (isAusschlDeckungselement)
                                {
                                    zusatzText = zusatzText + " und Ausschluss Deckungselement ";
                                }
                                zusatzText = zusatzText + "angenommen.";
                                // An option clause replaces everything built before with the
                                // BU-option sentence.
                                if (isKlauselOption) { zusatzText = "Die BU-Option wird ausgeschlossen."; }
                            }
                            else if (isKlausel)
                            {
                                // In this branch and the next, the registration wording starts
                                // with a space, unlike the surcharge branch.
                                if (istfbAnmeldung) { sBuAntrag = " Die Anmeldung"; } else { sBuAntrag = "Der Antrag"; }
                                if (isAusschlDeckungselement)
                                {
                                    // zusatzText is still empty here, so the prefix adds nothing;
                                    // this sentence has no closing full stop.
                                    zusatzText = zusatzText + sBuAntrag + " wird mit Klausel und Ausschluss Deckungselement angenommen";
                                }
                                else
                                {
                                    zusatzText = sBuAntrag + " wird mit Klausel angenommen.";
                                }
                                if (isKlauselOption) { zusatzText = "Die BU-Option wird ausgeschlossen."; }
                            }
                            else if (isAusschlDeckungselement)
                            {
                                if (istfbAnmeldung) { sBuAntrag = " Die Anmeldung"; } else { sBuAntrag = "Der Antrag"; }
                                zusatzText = zusatzText + sBuAntrag + " wird mit Ausschluss Deckungselement angenommen. ";
                            }
                            else if (isRentenReduzierung)
                            {
                                zusatzText = "Die beantragte Rente muss reduziert werden.";
                            }
                            // The icon and text are added even when no flag matched; the text line
                            // is then empty.
                            ausgabeObjekte.Add(new BT_GraphikObjekt("/Res/OK_20xp.png", HorizontaleAusrichtung.Linksbuendig));
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(zusatzText, BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (ergebnis.ArtID == BT_ST_ArtPruefergebnis.Ablehnung)
                        {
                            ausgabeObjekte.Add(new BT_GraphikObjekt("/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig));
                            // Example: a rejected application reads "Zum Antrag sind
                            // weiterführende Informationen erforderlich."
                            if (istfbAnmeldung) { sBuAntrag = "Zur Anmeldung"; } else { sBuAntrag = "Zum Antrag"; }
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(sBuAntrag + " sind weiterführende Informationen erforderlich.", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (ergebnis.ArtID == BT_ST_ArtPruefergebnis.Pruefung)
                        {
                            ausgabeObjekte.Add(new BT_GraphikObjekt("/Res/AusfuehrenRot_20xp.png", HorizontaleAusrichtung.Linksbuendig));
                            string sTextAV = "";
                            // Same head-office wording as for Keine, without the preceding
                            // sentence about technical reasons.
                            if (istfbAnmeldung) { sBuAntrag = "Prüfung"; } else { sBuAntrag = "Antragsprüfung"; }
                            sTextAV = "Es ist eine " + sBuAntrag + " in der Generaldirektion erforderlich.";
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(sTextAV, BT_Hintergrundfarbe.KeineFarbe));
                        }
                        // These remarks follow for every result kind other than Normal and Keine,
                        // including kinds that produced no status text; PEG wins over ZR.
                        if (taa.KrankenZusatzEingeschlossen("PEG"))
                        {
                                ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Risikoprüfung für die Tarife PEG und SG1 erfolgt gesondert in der Generaldirektion", BT_Hintergrundfarbe.KeineFarbe));
                        }
                        else if (taa.KrankenZusatzEingeschlossen("ZR"))
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Risikoprüfung für den Tarif ZR erfolgt gesondert in der Generaldirektion", BT_Hintergrundfarbe.KeineFarbe));
                        }
                       
                        // Here the accident add-on is sent to the head office, whereas a Normal
                        // result extends the normal acceptance to it.
                        if (TAA.GetUnfallZusatzProdukt() != null)
                        {
                            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Die Risikoprüfung für die Unfallversicherung erfolgt gesondert in der Generaldirektion", BT_Hintergrundfarbe.KeineFarbe));
                        }
                      
                        // The detailed listing needs at least one detail with a surcharge, clause,
                        // exclusion, form, doctor's report or inquiry. An option clause or a
                        // pension reduction alone leads to the else branch, which shows the
                        // general forwarding reasons. The | operators evaluate every operand,
                        // which only reads the locals above.
                        if (ergebnis.DetailPruefergebnis.Count > 0 &&
                            (isRisikoZuAbschlagTabelle | isKlausel | isAusschlDeckungselement | isFormular | loadFormular | loadFormularNachfrage))
                        {
                            // One matcher serves the whole loop; its PartnerId marks the person
                            // whose section is open.
                            PartnerMatcher partnerMatcher = new PartnerMatcher();
                            // The "Prüfungsdetails" heading is left out for Pruefung and
                            // Ablehnung, whose status text already asks for more.
                            if (ergebnis.ArtID != BT_ST_ArtPruefergebnis.Pruefung && ergebnis.ArtID != BT_ST_ArtPruefergebnis.Ablehnung)
                            {
                                ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Prüfungsdetails", BT_Hintergrundfarbe.KeineFarbe));
                            }
                            // Reset before the loop so that the first detail carrying a person id
                            // opens that person's section.
                            partnerMatcher.PartnerId = "";
                            // test selects grouped mode: with more than one insured person and no
                            // survivor's pension in the main insurance, each person gets a green
                            // expander; otherwise all lines go inline into ausgabeObjekte.
                            bool test = GetVersichertePersonen().Count > 1 && !(lebenProdukt.GetHauptVersicherung().HatHinterbliebenenrente());
                            // Maps a product id to the details gathered for it; passed to
                            // AusgabeTarifergebnisse when a later person starts in grouped mode
                            // and once more after the loop.
                            Dictionary<string, List<BT_DetailPruefergebnis>> dictionaryProdFz = new Dictionary<string, List<BT_DetailPruefergebnis>>();
                            // Sorts the result's own list in place with CompareErgebnisse, so the
                            // new order stays on ergebnis. A person counts as new only when the id
                            // differs from the previous one, so a person's details must lie next
                            // to each other after this sort to share one section.
                            ergebnis.DetailPruefergebnis.Sort(CompareErgebnisse);
                            // Expander of the person being listed; it stays null until grouped
                            // mode creates the first one.
                            BT_ExpanderObjekt expanderVP = null;
                            List<BT_AusgabeObjekt> liste;
                            foreach (BT_DetailPruefergebnis detail in ergebnis.DetailPruefergebnis)
                            {
                                bool istNeueVP = false;
                                // Target for this detail. Inline mode writes to ausgabeObjekte.
                                // Grouped mode writes to the current person's expander or, before
                                // any expander exists, to a new list that is not added to the
                                // output.
                                List<BT_AusgabeObjekt> ausgabelisteDetailPruefung = (test) ? expanderVP ==null ? new List<BT_AusgabeObjekt>():expanderVP.KindAusgabeObjekte : ausgabeObjekte;
                                // A detail without a person or person id keeps the current target
                                // and person.
                                if (detail.BetroffenePerson != null && detail.BetroffenePerson.PartnerID != null && partnerMatcher.PartnerId != detail.BetroffenePerson.PartnerID)
                                {
                                    // The partner is used without a null check, so the id must
                                    // resolve through GetPartner.
                                    BT_Partner partner = GetPartner(detail.BetroffenePerson.PartnerID);
                                    string PartnerName = partner.NamensString(false);
                                    // A partner without a name string gets the expander heading as
                                    // its name. In grouped mode every person gets its own expander.
                                    if (PartnerName.Length == 0)
                                    {
                                        PartnerName = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(produkt.GetHauptVersicherung(), partner as BT_Person);
                                    }
                                    if (test)
                                    {
                                        // When a later insured person starts, the details gathered
                                        // for the previous person are first written to the
                                        // previous target by AusgabeTarifergebnisse, which may
                                        // replace that list through ref.
                                        if (!TAA.PersonIstErsteVP(detail.BetroffenePerson.PartnerID))
                                        {
                                            AusgabeTarifergebnisse(dictionaryProdFz, ref ausgabelisteDetailPruefung, ref sAusgabeAbschlTarifergebnisse);
                                            // If no detail names a person other than this one, the
                                            // first insured person of the main insurance had no
                                            // details and gets an open green expander reading
                                            // "Normalannahme" ahead of this person's expander.
                                            if (!ergebnis.DetailPruefergebnis.Any(dp => dp.BetroffenePerson != null && dp.BetroffenePerson.PartnerID != detail.BetroffenePerson.PartnerID))
                                            {
                                                BT_ExpanderObjekt expanderVPHV = new BT_ExpanderObjekt()
                                                {
                                                    AnzeigeText = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(produkt.GetHauptVersicherung(), produkt.GetVersichertePersonHV(PartnerListe)),
                                                    ExpanderZu = false,
                                                    FarbigHinterlegen = BT_Hintergrundfarbe.Gruen
                                                };
                                                expanderVPHV.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Normalannahme", BT_Hintergrundfarbe.KeineFarbe));
                                                ausgabeObjekte.Add(expanderVPHV);
                                            }
                                            // A blank line separates the new expander from a
                                            // preceding text line that has word groups; other
                                            // object types get no blank line.
                                            BT_Zeile letzteZeile = ausgabeObjekte.Last() as BT_Zeile;
                                            if (letzteZeile != null && letzteZeile.WortgruppenListe != null && letzteZeile.WortgruppenListe.Count > 0)
                                                ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.KeineFarbe));
                                        }

                                        // Person expanders are created with ExpanderZu true, and
                                        // the Normalannahme expanders with false. From here on,
                                        // this person's lines go into the expander's child list.
                                        BT_ExpanderObjekt expander = new BT_ExpanderObjekt() { AnzeigeText = PartnerName, ExpanderZu = true, FarbigHinterlegen = BT_Hintergrundfarbe.Gruen };
                                        ausgabeObjekte.Add(expander);
                                        ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                        ausgabelisteDetailPruefung = expander.KindAusgabeObjekte;
                                        expanderVP = expander;
                                    }
                                    // The id switches only after the section is set up, so the
                                    // matcher filters below select this person's details.
                                    istNeueVP = true;
                                    partnerMatcher.PartnerId = detail.BetroffenePerson.PartnerID;
                                }

                                if (istNeueVP)
                                {
                                    // Forwarding reasons are fetched for this person only; the
                                    // else branch further down uses the call without an id.
                                    List<string> gruendeWeiterleitung = new BT_LebenBasis(Daten).GrundWeiterleitung(partnerMatcher.PartnerId);
                                   
                                    // These Where queries are lazy and read
                                    // partnerMatcher.PartnerId each time they are enumerated. They
                                    // are consumed inside this block, before the next person
                                    // changes the id, and each scans the whole sorted list rather
                                    // than just the current detail.
                                    IEnumerable<BT_DetailPruefergebnis> listeNachfrageDetails = ergebnis.DetailPruefergebnis.Where(partnerMatcher.MatchesNachfragePartner);
                                    IEnumerable<BT_DetailPruefergebnis> listeFormularDetails = ergebnis.DetailPruefergebnis.Where(partnerMatcher.MatchesFormularPartner);
                                    IEnumerable<BT_DetailPruefergebnis> listeArztberichtDetails = ergebnis.DetailPruefergebnis.Where(partnerMatcher.MatchesArztberichtPartner);
                                    if (gruendeWeiterleitung.Count > 0)
                                    {
                                        ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Grund für die Weiterleitung", BT_Hintergrundfarbe.KeineFarbe));
                                        foreach (String sGrund in gruendeWeiterleitung)
                                        {
                                            ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(sGrund, BT_Hintergrundfarbe.KeineFarbe));
                                        }
                                    }
                                    List<string> gefordertesZiel = new List<string>();
                                    // The heading appears for inquiries or forms; doctor's reports
                                    // alone get no heading.
                                    if (listeNachfrageDetails.Any() || listeFormularDetails.Any())
                                    {
                                        ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruchRandLinks("Erforderliche Informationen", BT_Hintergrundfarbe.KeineFarbe));
                                    }
                                    if (listeNachfrageDetails.Any())
                                    {
                                        foreach (BT_DetailPruefergebnis detailMitNachfrage in listeNachfrageDetails)
                                        {
                                            // The line is the question, followed by ": " and the
                                            // inquiry text. Example: Frage "Blutdruck" and Text
                                            // "Werte" give "Blutdruck: Werte". A Frage of length
                                            // zero gives only the Text without a colon, a null
                                            // Frage gives the Text alone, and both null skip the
                                            // inquiry.
                                            String tmpFormular = detailMitNachfrage.Nachfrage.Frage != null ? detailMitNachfrage.Nachfrage.Frage : detailMitNachfrage.Nachfrage.Text;
                                            if (tmpFormular != null)
                                            {
                                                if (detailMitNachfrage.Nachfrage.Frage != null)
                                                {
                                                    if (tmpFormular.Length > 0) { tmpFormular = tmpFormular + ": "; }
                                                    tmpFormular = tmpFormular + detailMitNachfrage.Nachfrage.Text;
                                                }
                                                // gefordertesZiel drops repeated lines within this
                                                // person's section.
                                                if (!gefordertesZiel.Contains(tmpFormular))
                                                {
                                                    gefordertesZiel.Add(tmpFormular);
                                                    ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(tmpFormular, BT_Hintergrundfarbe.KeineFarbe));
                                                }

                                            }
                                        }
                                    }
                                    // Forms are listed once per Dateiname; a null Dateiname shows
                                    // as an empty line, and two null names count as duplicates.
                                    List<BT_DetailPruefergebnis> doppelterFormular = new List<BT_DetailPruefergebnis>();
                                    foreach (BT_DetailPruefergebnis detailMitFormular in listeFormularDetails)
                                    {
                                        if (detailMitFormular != null && !doppelterFormular.Where(_a => _a.Formular.Dateiname == detailMitFormular.Formular.Dateiname).Any())
                                        {

                                            ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(detailMitFormular.Formular.Dateiname != null ? detailMitFormular.Formular.Dateiname : "", BT_Hintergrundfarbe.KeineFarbe));
                                            doppelterFormular.Add(detailMitFormular);
                                        }
                                    }
                                    // The same list is reused, empty, to show each doctor's report
                                    // once per report file name.
                                    doppelterFormular.Clear();
                                    doppelterFormular = new List<BT_DetailPruefergebnis>();
                                    foreach (BT_DetailPruefergebnis detailMitArztbericht in listeArztberichtDetails)
                                    {
                                        if (detailMitArztbericht != null && !doppelterFormular.Where(_a => _a.Arztbericht.Datei.Dateiname == detailMitArztbericht.Arztbericht.Datei.Dateiname).Any())
                                        {
                                            string s;
                                            s = detailMitArztbericht.Arztbericht.Datei.Dateiname;
                                            ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(s != null ? s : "", BT_Hintergrundfarbe.KeineFarbe));
                                            // Each requested examination follows the report's file
                                            // name as a " - " line; Untersuchungen is enumerated
                                            // directly, so it must not be null.
                                            foreach (String sAnf in detailMitArztbericht.Arztbericht.Untersuchungen)
                                            {
                                                s = " - " + sAnf;
                                                ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(s != null ? s : "", BT_Hintergrundfarbe.KeineFarbe));
                                            }

                                            doppelterFormular.Add(detailMitArztbericht);
                                        }
                                    }
                                    // Product conditions are collected anew per person.
                                    dictionaryProdFz = new Dictionary<string, List<BT_DetailPruefergebnis>>();

                                }
                                // Details with a product id and no form are gathered per product.
                                // A product's first detail opens an entry only if it has a
                                // condition, inquiry or doctor's report; once the entry exists,
                                // later details of that product are added whatever they carry.
                                if (detail.Formular == null && !String.IsNullOrEmpty(detail.ProduktID))
                                {
                                    // konditionen der TAA vorbereiten zur Anzeige 
                                    if (dictionaryProdFz.ContainsKey(detail.ProduktID))
                                    {
                                        List<BT_DetailPruefergebnis> liOut;
                                        if (dictionaryProdFz.TryGetValue(detail.ProduktID, out liOut))
                                        {
                                            liOut.Add(detail);
                                        }
                                    }
                                    else if (detail.Kondition != null || detail.Nachfrage != null || detail.Arztbericht != null)
                                    {
                                        List<BT_DetailPruefergebnis> li = new List<BT_DetailPruefergebnis>();
                                        li.Add(detail);
                                        dictionaryProdFz.Add(detail.ProduktID, li);
                                    }
                                }
                                // Option clauses without a product are listed directly as "<short
                                // text> wegen <reason>". Conditions without a KlauselTextKurz are
                                // skipped here.
                                if (isKlauselOption && String.IsNullOrEmpty(detail.ProduktID))
                                {
                                    if (detail.Kondition != null && detail.Kondition.KlauselTextKurz != null && detail.Kondition.KlauselTextKurz.Contains("Option"))
                                    {
                                        // Grund is appended as it is; a null Grund leaves the text
                                        // ending in " wegen ".
                                        string textAusgabe = detail.Kondition.KlauselTextKurz + " wegen " + detail.Kondition.Grund;
                                        ausgabelisteDetailPruefung.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(textAusgabe, BT_Hintergrundfarbe.KeineFarbe));
                                    }
                                }
                            }
                            // After the loop in grouped mode, the co-insured person of the main
                            // insurance gets an open Normalannahme expander unless an expander
                            // with exactly that heading exists. A person expander named through
                            // NamensString matches only if both texts are equal.
                            if (test)
                            {
                                string vp2name = BT_BasisOF.GetExpanderUeberschriftFuerAnschriftEfi(produkt.GetHauptVersicherung(), produkt.GetMitVersichertePersonHV(PartnerListe));
                                if (!ausgabeObjekte.Any(a => a is BT_ExpanderObjekt && (a as BT_ExpanderObjekt).AnzeigeText == vp2name))
                                {
                                    BT_ExpanderObjekt expanderVPHV =  new BT_ExpanderObjekt()
                                    {
                                        AnzeigeText = vp2name,
                                        ExpanderZu = false,
                                        FarbigHinterlegen = BT_Hintergrundfarbe.Gruen
                                    };
                                    expanderVPHV.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks("Normalannahme", BT_Hintergrundfarbe.KeineFarbe));
                                    ausgabeObjekte.Add(expanderVPHV);
                                }
                            }
                            // Last hand-over of gathered details: into the current person's
                            // expander in grouped mode, otherwise inline.
                            liste = (expanderVP != null) ? expanderVP.KindAusgabeObjekte : ausgabeObjekte;
                            AusgabeTarifergebnisse(dictionaryProdFz, ref liste, ref sAusgabeAbschlTarifergebnisse);
                           
                        }
                        else
                        {
                            // Without listable details, the general forwarding reasons are shown,
                            // and only if at least one detail exists.
                            if (ergebnis.DetailPruefergebnis.Count > 0)
                            {
                                List<string> gruende = new BT_LebenBasis(Daten).GrundWeiterleitung();
                                if (gruende.Count > 0)
                                {
                                    ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe("Grund für die Weiterleitung", BT_Hintergrundfarbe.KeineFarbe));
                                    foreach (String sGrund in gruende)
                                    {
                                        ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruchRandLinks(sGrund, BT_Hintergrundfarbe.KeineFarbe));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    return ausgabeObjekte;
                }
            }
            // A trailing text line with "Zwischenergebnisse" in any word is dropped. LastOrDefault
            // gives null for an empty list, and the as cast gives null for other object types, so
            // nothing is removed in those cases.
            BT_Zeile letzterAusgabeObjekt = ausgabeObjekte.LastOrDefault() as BT_Zeile;  if (letzterAusgabeObjekt != null && letzterAusgabeObjekt.WortgruppenListe.Any(wg => wg.WortListe.Any(w => w.Text.Contains("Zwischenergebnisse")))) ausgabeObjekte.Remove(letzterAusgabeObjekt);
            // This blank line is added on every path that reaches here, including when there is no
            // check at all.
            ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            if (sAusgabeAbschlTarifergebnisse.Length > 0)
            {
                // The text from AusgabeTarifergebnisse is appended directly to the heading, so any
                // separator must come from that text.
                ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Abschließende Berechnung" + sAusgabeAbschlTarifergebnisse));
                ausgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
            return ausgabeObjekte;
        }

        /// <summary>
        /// Selects the check details of one insured person (PartnerId) that carry an inquiry, a form
        /// or a doctor's report. PartnerId is set before the lists are taken.
        /// </summary>
        private sealed class PartnerMatcher
        {
            /// <summary>
            /// Compared by string equality with each detail's person id; the filters read it at the
            /// moment they are called, not when they are passed to Where.
            /// </summary>
            public string PartnerId;

            private bool BetrifftPartner(BT_DetailPruefergebnis _detail)
            {
                // False for details without a person, so such details never pass any of the three
                // filters.
                return _detail.BetroffenePerson != null && _detail.BetroffenePerson.PartnerID == PartnerId;
            }

            internal bool MatchesNachfragePartner(BT_DetailPruefergebnis _detail)
            {
                // Selects inquiry details of the current person, as used for the "Erforderliche
                // Informationen" lines.
                return _detail.Nachfrage != null && BetrifftPartner(_detail);
            }

            internal bool MatchesFormularPartner(BT_DetailPruefergebnis _detail)
            {
                // Selects form details of the current person; the caller removes duplicates by
                // file name.
                return _detail.Formular != null && BetrifftPartner(_detail);
            }

            internal bool MatchesArztberichtPartner(BT_DetailPruefergebnis _detail)
            {
                // Selects doctor's report details of the current person; the caller removes
                // duplicates by the report file name.
                return _detail.Arztbericht != null && BetrifftPartner(_detail);
            }
        }
    }
}
