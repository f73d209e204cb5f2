/*
 * Builds pre-inquiry results for a product from the first BT_Antragspruefung found in the
 * application's additional data: forwarding reasons, forms to submit, and follow-up questions.
 * Each method filters that check's DetailPruefergebnis entries by comparing ProduktID with a
 * product key and assembles a new list. The key is the first elementary product's Bezeichnung for
 * a Leben BT_Produkt, the literal "TG6" for any other BT_Produkt, and the Bezeichnung itself in
 * the elementary-product overloads. The methods store nothing; they only read TAA or Antrag and
 * call GetPartner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        /// <summary>
        /// Collects distinct forwarding reasons for the product as "Grund" or "Grund: Text"
        /// strings, and sets _ablehnung when any matching detail is a rejection.
        /// </summary>
        public List<string> GrundWeiterleitungVorabanfrage(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _produkt, ref bool _ablehnung)
        {
            // A ref argument keeps the caller's value, so it is reset here; a call with no
            // matching rejection therefore always reports false.
            _ablehnung = false;
            List<string> weiterleitung = new List<string>();

            // TAA is cast directly to BT_Antrag, so it has to be a non-null BT_Antrag for this
            // check to run at all.
            if (((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                //für alle Prüfungen
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                // Only the first check is read, even though the comment above mentions all checks;
                // any later BT_Antragspruefung entries are ignored.
                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis result = pruef.Pruefergebnis;
                    string sparte = "";
                    // Example: a Leben BT_Produkt whose first Elementarprodukt is named "BU"
                    // matches details with ProduktID "BU", while any other product type matches
                    // only ProduktID "TG6".
                    if (_produkt is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt)
                    {
                        // The Leben branch expects at least one Elementarprodukt; only index 0
                        // decides the key.
                        sparte = _produkt.Elementarprodukt[0].Bezeichnung;
                    }
                    else
                    {
                        sparte = "TG6";
                    }
                    //nur für die in Sparte enthaltenen Produkte
                    IEnumerable<BT_DetailPruefergebnis> detailpruefung = result.DetailPruefergebnis.Where(_d =>
                        _d.Weiterleitung != null &&
                        _d.ProduktID == sparte);
                    if (detailpruefung.Any())
                    {
                        foreach (BT_DetailPruefergebnis grund in detailpruefung)
                        {
                            // The rejection flag is set before the reason filters, so a rejected
                            // detail counts even if its reason text is dropped below.
                            if (grund.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Ablehnung)
                            {
                                _ablehnung = true;
                            }

                            // A Grund containing "Bedarf" is dropped completely, because the
                            // else-if branch requires Grund to be null and so does not take it
                            // either.
                            if (grund.Weiterleitung.Grund != null && !grund.Weiterleitung.Grund.Contains("Bedarf"))
                            {
                                // Duplicates are found by substring: after "A: x" has been added,
                                // a later detail with Grund "A" and a different text is skipped,
                                // as is any Grund contained in an earlier entry.
                                if (!weiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Grund)).Any())
                                {
                                    weiterleitung.Add(grund.Weiterleitung.Grund + (!string.IsNullOrEmpty(grund.Weiterleitung.Text) ? ": " + grund.Weiterleitung.Text : ""));
                                }
                            }
                            else if (grund.Weiterleitung.Grund == null && grund.Weiterleitung.Text != null
                                && !weiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Text)).Any() && !grund.Weiterleitung.Text.Contains("unbekanntes Ergebnis"))
                            {
                                // Details without Grund add their bare Text, unless it is null, is
                                // already contained in an entry, or contains "unbekanntes
                                // Ergebnis".
                                weiterleitung.Add(grund.Weiterleitung.Text);
                            }
                        }
                    }
                }
            }
            // An empty list comes back when there is no check, no result, or no matching detail.
            return weiterleitung;
        }

        /// <summary>
        /// Same reason collection for a single elementary product; with _istHV true, details with
        /// an empty or null ProduktID also match.
        /// </summary>
        public List<string> GrundWeiterleitungVorabanfrage(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _produkt, ref bool _ablehnung, bool _istHV)
        {
            _ablehnung = false;
            List<string> weiterleitung = new List<string>();

            if (((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                //für alle Prüfungen
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis result = pruef.Pruefergebnis;
                    string sparte = "";
                    string zusatztext = "";
                    // No "TG6" fallback here: the key is always the elementary product's own
                    // Bezeichnung.
                    sparte = _produkt.Bezeichnung;
                    //nur für die in Sparte enthaltenen Produkte
                    IEnumerable<BT_DetailPruefergebnis> detailpruefung = result.DetailPruefergebnis.Where(_d =>
                        _d.Weiterleitung != null &&
                        (_d.ProduktID == sparte || (string.IsNullOrEmpty(_d.ProduktID) && _istHV) ));
                    // Example: key "BU" with _istHV true matches ProduktID "BU" and ProduktID ""
                    // but not "RI"; with _istHV false only "BU" matches.
                    if (detailpruefung.Any())
                    {
                        foreach (BT_DetailPruefergebnis grund in detailpruefung)
                        {
                            if (grund.TarifergebnisArtID == BT_ST_ArtPruefergebnis.Ablehnung)
                            {
                                _ablehnung = true;
                            }

                            // As in the other overload, a Grund containing "Bedarf" adds nothing,
                            // and the Text of such a detail is not used.
                            if (grund.Weiterleitung.Grund != null && !grund.Weiterleitung.Grund.Contains("Bedarf"))
                            {
                                if (grund.Weiterleitung.Grund != null)
                                {
                                    if (!weiterleitung.Where(_w => _w.Contains(grund.Weiterleitung.Grund)).Any())
                                    {
                                        weiterleitung.Add(grund.Weiterleitung.Grund + (!string.IsNullOrEmpty(grund.Weiterleitung.Text) ? ": " + grund.Weiterleitung.Text : "") );
                                    }
                                }
                            }
                            else if (grund.Weiterleitung.Grund == null)
                            {
                                // A missing Grund yields a fixed notice instead of the detail's
                                // Text; zusatztext records that the notice was added, so it can be
                                // removed after the loop when other reasons exist, e.g. ["A: x",
                                // notice] becomes ["A: x"].
                                zusatztext = "Grund für die Weiterleitung wurde nicht geliefert";
                                // The notice is added once no matter how many details lack a
                                // Grund.
                                if (!weiterleitung.Contains(zusatztext))
                                    weiterleitung.Add(@"Grund für die Weiterleitung wurde nicht geliefert");
                            }
                        }
                        //wenn Grund für Weiterleitung nicht leifert und anderer Grunde da sind, dann soll er nicht reingehängt werden
                        if (!string.IsNullOrEmpty(zusatztext) && weiterleitung.Count > 1)
                            weiterleitung.Remove(zusatztext);
                    }
                }
            }
            // Returns an empty list when nothing matches, otherwise the reasons in detail order.
            return weiterleitung;
        }

        /// <summary>
        /// Lists the files to submit for the product: deduplicated forms from matching details,
        /// then every doctor's report in the check.
        /// </summary>
        public List<BT_Datei> GetEinzureichendeFormulareVorabanfrage(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _produkt, bool _mitErfassbarenFormularen = true)
        {
            List<BT_Datei> formulare = new List<BT_Datei>();

            // With no Antrag or no additional data there is nothing to read, so an empty list is
            // returned.
            if (Antrag == null || Antrag.ZusaetzlicheAntragsdaten == null || !Antrag.ZusaetzlicheAntragsdaten.Any())
            {
                return formulare;
            }

            #region Fromular
            // Only the first BT_Antragspruefung is used, as in the reason methods.
            BT_Antragspruefung pruef = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            if (pruef != null && pruef.Pruefergebnis != null)
            {
                //Vorabanfragen holen, da bei Vorabanfragen noch gültige Sparten berücksichtigt werden müssen
                string sparte = "";

                // Same product key rule as GrundWeiterleitungVorabanfrage for BT_Produkt,
                // including the "TG6" fallback.
                if (_produkt is SYRIVO.Net.DM.Bipro.Leben.BT_Produkt)
                {
                    sparte = _produkt.Elementarprodukt[0].Bezeichnung;
                }
                else
                {
                    sparte = "TG6";
                }

                BT_Pruefergebnis result = pruef.Pruefergebnis;
                // Details without a Formular are excluded here, so later steps can read
                // Formular.Dateiname without a null check.
                IEnumerable<BT_DetailPruefergebnis> detailpruefung = result.DetailPruefergebnis.Where(d => d.Formular != null && d.ProduktID == sparte);

                if (detailpruefung.Any())
                {
                    //erstmal doppelte Anlagen ausfiltern
                    List<BT_DetailPruefergebnis> anlagen = new List<BT_DetailPruefergebnis>();
                    foreach (BT_DetailPruefergebnis formular in detailpruefung)
                    {
                        // A form counts once per partner and file name: two details for partner 7
                        // with "Anlage.pdf" keep only the first, while the same file for partner 8
                        // is kept again. BetroffenePerson must be set on every matching detail.
                        if (anlagen.FirstOrDefault(d => d.Formular != null && d.BetroffenePerson.PartnerID == formular.BetroffenePerson.PartnerID && d.Formular.Dateiname == formular.Formular.Dateiname) == null)
                        {
                            anlagen.Add(formular);
                        }
                    }

                    //wenn die Partner nciht im Antrag vorhanden sind, soll die Anlage auch nicht reingepackt werden,
                    //allerdings hat der LVS für welche Produkt die Anlage gilt in der Anlaged nichts reingepackt
                    //Tritt nur auf, wenn GetEinzureichendeFormulareVorabanfrage von Ausgabeformulare.GetAusgabeFormular aufgerufen wird
                    //da bei  der Prüfung muss er rechainfach raus (erstmal, zur Not erst Antrag dann Formular rausholen und prüfen, ob Partner passt).
                    foreach (BT_DetailPruefergebnis detail in anlagen)
                    {

                        // When _mitErfassbarenFormularen is true, every deduplicated form is
                        // returned without looking at the partner.
                        if (_mitErfassbarenFormularen)
                        {
                            formulare.Add(detail.Formular);
                        }
                        else
                        {
                            // If GetPartner finds no partner for the ID, the form is still added
                            // in the else branch below.
                            BT_Partner antpartner = GetPartner(detail.BetroffenePerson.PartnerID);
                            if (antpartner != null)
                            {
                                // Only the partner's first BT_Risikopruefung is examined.
                                BT_ZusaetzlichePartnerdaten szusual = antpartner.ZusaetzlichePartnerdaten.Where(_zus => _zus is BT_Risikopruefung).FirstOrDefault();
                                if (szusual != null)
                                {
                                    // With a risk check present, the form is kept only if the
                                    // "Anlagen zum Antrag" complex of type Sonstige has a
                                    // BT_Gliederungspunkt whose Text contains the form's file
                                    // name; the code expects that complex to be present.
                                    if (((BT_Risikopruefung)szusual).Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige && _f.Bezeichnung == "Anlagen zum Antrag").FirstOrDefault()
                                           .Element.Where(_e => _e is BT_Gliederungspunkt && (_e as BT_Gliederungspunkt).Text.Contains(detail.Formular.Dateiname)).Any())
                                    {
                                        formulare.Add(detail.Formular);
                                    }
                                }
                                else
                                {
                                    // A partner without a risk check keeps the form, since there
                                    // is no attachment list to compare against.
                                    formulare.Add(detail.Formular);
                                }
                            }
                            else
                            {
                                // An unknown partner keeps the form, too; only a risk check that
                                // lacks the file name removes it.
                                formulare.Add(detail.Formular);
                            }
                        }
                    }
                }
                // Doctor's reports are taken from all details regardless of ProduktID and without
                // deduplication, and are appended after the forms.
                IEnumerable<BT_DetailPruefergebnis> arzt = result.DetailPruefergebnis.Where(_d => _d.Arztbericht != null && _d.Arztbericht.Datei != null);
                if (arzt.Any())
                {
                    foreach (BT_DetailPruefergebnis formular in arzt)
                    {
                        formulare.Add(formular.Arztbericht.Datei);
                    }
                }
            }

            #endregion
            // An empty list is returned when no check or result exists.
            return formulare;
        }

        /// <summary>
        /// Same form collection keyed by the elementary product's Bezeichnung, with no "TG6"
        /// fallback and no match on an empty ProduktID.
        /// </summary>
        public List<BT_Datei> GetEinzureichendeFormulareVorabanfrage(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _produkt, bool _mitErfassbarenFormularen = true)
        {
            List<BT_Datei> formulare = new List<BT_Datei>();

            if (Antrag == null || Antrag.ZusaetzlicheAntragsdaten == null || !Antrag.ZusaetzlicheAntragsdaten.Any())
            {
                return formulare;
            }

            #region Fromular
            BT_Antragspruefung pruef = Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
            if (pruef != null && pruef.Pruefergebnis != null)
            {
                // Vorabanfragen holen, da bei Vorabanfragen noch gültige Sparten berücksichtigt werden müssen
                string sparte = "";

                // Details match only when ProduktID equals this Bezeichnung exactly.
                sparte = _produkt.Bezeichnung;

                BT_Pruefergebnis result = pruef.Pruefergebnis;
                IEnumerable<BT_DetailPruefergebnis> detailpruefung = result.DetailPruefergebnis.Where(d => d.Formular != null && d.ProduktID == sparte);

                if (detailpruefung.Any())
                {
                    //erstmal doppelte Anlagen ausfiltern
                    List<BT_DetailPruefergebnis> anlagen = new List<BT_DetailPruefergebnis>();
                    foreach (BT_DetailPruefergebnis formular in detailpruefung)
                    {
                        // Deduplication by partner ID and file name, keeping the first occurrence,
                        // as in the BT_Produkt overload.
                        if (anlagen.FirstOrDefault(d => d.Formular != null && d.BetroffenePerson.PartnerID == formular.BetroffenePerson.PartnerID && d.Formular.Dateiname == formular.Formular.Dateiname) == null)
                        {
                            anlagen.Add(formular);
                        }
                    }

                    //wenn die Partner nciht im Antrag vorhanden sind, soll die Anlage auch nicht reingepackt werden,
                    //allerdings hat der LVS für welche Produkt die Anlage gilt in der Anlaged nichts reingepackt
                    //Tritt nur auf, wenn GetEinzureichendeFormulareVorabanfrage von Ausgabeformulare.GetAusgabeFormular aufgerufen wird
                    //da bei  der Prüfung muss er rechainfach raus (erstmal, zur Not erst Antrag dann Formular rausholen und prüfen, ob Partner passt).
                    foreach (BT_DetailPruefergebnis detail in anlagen)
                    {
                        // True returns every deduplicated form; false applies the partner
                        // attachment check below.
                        if (_mitErfassbarenFormularen)
                        {
                            formulare.Add(detail.Formular);
                        }
                        else
                        {
                            // A null partner leads to the form being added, as in the other
                            // overload.
                            BT_Partner antpartner = GetPartner( (detail.BetroffenePerson).PartnerID);
                            if (antpartner != null)
                            {
                                BT_ZusaetzlichePartnerdaten szusual = antpartner.ZusaetzlichePartnerdaten.Where(_zus => _zus is BT_Risikopruefung).FirstOrDefault();
                                if (szusual != null)
                                {
                                    // The form is kept only if a Gliederungspunkt text in the
                                    // "Anlagen zum Antrag" complex of type Sonstige contains its
                                    // file name.
                                    if (((BT_Risikopruefung)szusual).Fragenkomplex.Where(_f => _f.ArtID == BT_EnumFragenkomplexArtErweitert.Sonstige 
                                        && _f.Bezeichnung == "Anlagen zum Antrag")
                                        .FirstOrDefault().Element.Where(_e => _e is BT_Gliederungspunkt 
                                            && (_e as BT_Gliederungspunkt).Text.Contains(detail.Formular.Dateiname)).Any())
                                    {
                                        formulare.Add(detail.Formular);
                                    }
                                }
                                else
                                {
                                    formulare.Add(detail.Formular);
                                }
                            }
                            else
                            {
                                formulare.Add(detail.Formular);
                            }
                        }
                    }
                }
                //wird aufgerufen, da der LVS keine Ahnung hat, welche berechtigt sind, für die sparte, gespart im Formular die Ärzteberichte anzufügen
                IEnumerable<BT_DetailPruefergebnis> arzt = result.DetailPruefergebnis.Where(_d => _d.Arztbericht != null && _d.Arztbericht.Datei != null);
                // Doctor's reports of every detail are added whatever the product, after the
                // forms.
                if (arzt.Any())
                {
                    foreach (BT_DetailPruefergebnis formular in arzt)
                    {
                        formulare.Add(formular.Arztbericht.Datei);
                    }
                }
            }

            #endregion
            // The result may hold the same report file more than once if several details carry it.
            return formulare;
        }

        /// <summary>
        /// Builds the follow-up questions for an elementary product as "Frage: Text" strings from
        /// details that carry a Nachfrage.
        /// </summary>
        public List<string> ErforderlicheInfosVorabanfrage(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt _produkt)
        {
            List<string> list = new List<string>();

            // Unlike the reason methods, TAA is checked for null first, so a missing TAA returns
            // an empty list.
            if (TAA != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
            {
                BT_Antragspruefung pruef = (TAA as BT_Antrag).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                if (pruef != null && pruef.Pruefergebnis != null)
                {
                    BT_Pruefergebnis result = pruef.Pruefergebnis;
                    string bezeichnung = "";
                    bezeichnung = _produkt.Bezeichnung;

                    IEnumerable<BT_DetailPruefergebnis> nachfrage = result.DetailPruefergebnis.Where(_d => _d.Nachfrage != null && _d.ProduktID == bezeichnung);
                    if (nachfrage.Any())
                    {
                        foreach (BT_DetailPruefergebnis nach in nachfrage)
                        {
                            // Frage must not be null because its Length is read; example: Frage
                            // "Gewicht", Text "in kg" gives "Gewicht: in kg", while an empty Frage
                            // gives just "in kg".
                            string inphlkt = nach.Nachfrage.Frage;
                            if (inphlkt.Length > 0)
                            {
                                inphlkt += ": ";
                            }
                            inphlkt += nach.Nachfrage.Text;
                            // Deduplication uses exact string equality, so two questions differing
                            // only in Text are both kept.
                            if (!list.Contains(inphlkt))
                            {
                                list.Add(inphlkt);
                            }
                        }
                    }
                }
            }
            // Entries keep the order of the matching details.
            return list;
        }
    }
}
