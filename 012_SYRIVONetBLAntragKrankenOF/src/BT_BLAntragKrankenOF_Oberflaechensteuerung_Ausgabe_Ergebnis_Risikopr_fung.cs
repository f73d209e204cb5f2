/*
 * Builds the screen output for the outcome of an application's normal risk check. The first stored
 * check result is copied, capped for dental information, and turned into a list of output objects.
 * The flags choose between a customer view (result image, result text and, for some outcomes,
 * per-person details) and a forms view listing documents still to be handed in; an internal free
 * text decoded from Base64 can be appended. A single insured person yields a flat list, while
 * other cases nest each person under an expander. ErgebnisText maps a result kind to its sentence,
 * and SortiereErgebnisse orders per-tariff results by tariff display order.
 */
#region using
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragKranken;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion

namespace SYRIVO.Net.BL.AntragKrankenOF
{
    public partial class BT_BLAntragKrankenOF : BT_BLAntragKranken, IBT_Oberflaechensteuerung
    {
        /// <summary>
        /// Erzeugt die Ausgabe für das Ergebnis der Risikoprüfung
        /// </summary>
        /// <param name="_anzeigePruefergbnisseKundeErlaubt">Anzeige der Prüfergebnisse für den Kunden erlaubt</param>
        /// <param name="_anzeigePruefergbnisseInnendienstErlaubt">Anzeige der Prüfergebnisse für den Innendienst erlaubt</param>
        /// <returns>Liste der Ausgabeobjekte</returns>
        public List<BT_AusgabeObjekt> ErzeugeAusgabeRisikopruefung(
            bool _anzeigePruefergbnisseKundeErlaubt = false,
            bool _anzeigePruefergbnisseInnendienstErlaubt = true)
        {
            var _rv = new List<BT_AusgabeObjekt>();

            // Das Ergebnis der Risikoprüfung anzeigen
            var antragsprüfung = SucheAntragspruefung(TAA as BT_Antrag, BT_ST_ArtAntragspruefung.Normrisikopruefung);
            // Without a normal risk check or with an empty result list the method returns an empty
            // list; otherwise only the first result entry is evaluated.
            if ((antragsprüfung != null) && (antragsprüfung.Pruefergebnis != null) && (antragsprüfung.Pruefergebnis.Count > 0))
            {
                var krankenBasis = new BT_KrankenBasis(this.Daten);

                // The capping call takes its argument by ref and may replace it, so every later
                // step reads only _pgbTmp and never the entry stored in the check.
                var _pgbTmp = antragsprüfung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;
                krankenBasis.ErgebnisDeckelungWegenZahnangaben(ref _pgbTmp, false);
                // The flat layout is used only for exactly one insured person; a null list, an
                // empty list or several persons go to the nested layout below.
                if ((_pgbTmp.PruefergebnisJeVP != null) && (_pgbTmp.PruefergebnisJeVP.Count == 1))
                {
                    if (_anzeigePruefergbnisseKundeErlaubt)
                    {
                        var Ausgabe_Ergebnis_Risikopruefung = BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                           "Ergebnis der Risikoprüfung",
                            BT_Hintergrundfarbe.KeineFarbe);
                        _rv.Add(BT_BildschirmausgabeFabrik.LeerZeile());

                        _rv.Add(Ausgabe_Ergebnis_Risikopruefung);
                        // The capped overall kind decides the image, the result sentence and
                        // whether per-person details are shown.
                        var ergebnis_Deckelung = krankenBasis.ErgebnisdeckelungPruefergebnis(_pgbTmp, false);
                        _rv.Add(new BT_GraphikObjekt(
                            ErgebnisBild(ergebnis_Deckelung),
                            HorizontaleAusrichtung.Zentriert));
                        _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                            ErgebnisText(ergebnis_Deckelung),
                            BT_Hintergrundfarbe.Rahmen));
                        _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(" ", BT_Hintergrundfarbe.Rahmen));

                        // Details are added only for outcomes other than these two. For example,
                        // Annahme or gutachterliche_Pruefung_notwendig show details, while
                        // kein_erhöhtes_Risiko ends the customer part after the result sentence.
                        if (ergebnis_Deckelung != BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung
                            && ergebnis_Deckelung != BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko)
                        {
                            _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(" ",
                            BT_Hintergrundfarbe.Rahmen));
                            _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(" Prüfungsdetails", BT_Hintergrundfarbe.Rahmen));
                            for (var indexPruefProVP = 0; indexPruefProVP < _pgbTmp.PruefergebnisJeVP.Count; indexPruefProVP++)
                            {
                                var pruefProVP = _pgbTmp.PruefergebnisJeVP[indexPruefProVP];
                                _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbe(GetUeberschriftPerson(pruefProVP, indexPruefProVP, true), BT_Hintergrundfarbe.Rahmen));
                                _rv.AddRange(ErzeugeAusgabeDetailsPruefergebnis(pruefProVP));
                            }
                        }
                    }
                    else
                    {
                        // The heading is built here but placed in the list only once at least one
                        // missing form has been found.
                        var _ausgabeFormulare = BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                           "Erforderliche Formulare",
                            BT_Hintergrundfarbe.KeineFarbe);

                        // Set as soon as any person has a form to hand in; it then controls the
                        // heading and the closing blank line.
                        bool _hinweisFormulare = false;
                        for (var indexPruefProVP = 0; indexPruefProVP < _pgbTmp.PruefergebnisJeVP.Count; indexPruefProVP++)
                        {
                            var pruefProVP = _pgbTmp.PruefergebnisJeVP[indexPruefProVP];
                            _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(GetUeberschriftPerson(pruefProVP, indexPruefProVP, false)));

                            // A person's forms are listed only if the list is non-empty and no
                            // document name contains "Arzt". One such name suppresses all of that
                            // person's documents, although the person heading above is still
                            // added.
                            if ((pruefProVP.Unterlage != null) && (pruefProVP.Unterlage.Count > 0) &&
                                (!pruefProVP.Unterlage.Where(_u => _u.Name.Contains("Arzt")).Any()))
                            {
                                _rv.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.Rahmen));
                                foreach (var unterlage in pruefProVP.Unterlage)
                                {
                                    // With Name "Fragebogen" and Druckstuecknummer "100" this
                                    // gives "Die Fragebogen (100)  ist nachzureichen.", including
                                    // the double space before "ist".
                                    var stueckNr = "Die " + unterlage.Name + " (" + unterlage.Druckstuecknummer + ")  ist nachzureichen.";
                                    _hinweisFormulare = true;
                                    _rv.Add(BT_BildschirmausgabeFabrik.Ueberschrift(stueckNr));
                                }
                                _rv.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.Rahmen));
                            }
                        }

                        if (_hinweisFormulare)
                        {
                            _rv.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.Rahmen));
                            // Inserting at index 0 puts the heading in front of the person
                            // headings that were already added, so it comes first in the returned
                            // list.
                            _rv.Insert(0, _ausgabeFormulare);
                        }
                    }

                    // In the single-person layout the internal text does not depend on the
                    // customer flag. Its default of true means it is shown unless a caller turns
                    // it off.
                    if (_anzeigePruefergbnisseInnendienstErlaubt)
                    {
                        var Ausgabe_Hinweisinformation = new BT_ExpanderObjekt();
                        Ausgabe_Hinweisinformation.AnzeigeText = "Textliche Details aus Risikoprüfung - zur internen Verwendung";
                        _rv.Add(Ausgabe_Hinweisinformation);
                        // Ergebnistext is read as Base64 holding UTF-8 text. Invalid Base64 makes
                        // Convert.FromBase64String throw a FormatException, and a null value makes
                        // it throw an ArgumentNullException; neither is caught here.
                        byte[] data = Convert.FromBase64String(_pgbTmp.Ergebnistext);
                        string decodedString = Encoding.UTF8.GetString(data);
                        Ausgabe_Hinweisinformation.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                            decodedString,
                        BT_Hintergrundfarbe.Rahmen, null));
                    }
                }
                else
                {
                    // Same customer view as above, except that each person's details sit in their
                    // own expander instead of following one shared details heading.
                    if (_anzeigePruefergbnisseKundeErlaubt)
                    {
                        // Ergebnis der Risikoprüfung anzeigen
                        var Ausgabe_Ergebnis_Risikopruefung = BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                           "Ergebnis der Risikoprüfung",
                            BT_Hintergrundfarbe.KeineFarbe);
                        _rv.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _rv.Add(Ausgabe_Ergebnis_Risikopruefung);

                        krankenBasis = new BT_KrankenBasis(this.Daten);
                        var ergebnis_Deckelung = krankenBasis.ErgebnisdeckelungPruefergebnis(_pgbTmp, false);
                        _rv.Add(new BT_GraphikObjekt(
                            ErgebnisBild(ergebnis_Deckelung),
                            HorizontaleAusrichtung.Zentriert));
                        _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                            ErgebnisText(ergebnis_Deckelung),
                            BT_Hintergrundfarbe.Rahmen));
                        _rv.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(" ",
                            BT_Hintergrundfarbe.Rahmen));


                        // The null check is needed here because this branch is also reached when
                        // PruefergebnisJeVP is null.
                        if ((_pgbTmp.PruefergebnisJeVP != null) && (ergebnis_Deckelung != BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung
                            && ergebnis_Deckelung != BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko))
                        {
                            for (var indexPruefProVP = 0; indexPruefProVP < _pgbTmp.PruefergebnisJeVP.Count; indexPruefProVP++)
                            {
                                var pruefProVP = _pgbTmp.PruefergebnisJeVP[indexPruefProVP];
                                // Each person gets a collapsible block headed by
                                // GetUeberschriftPerson, and the block's content is filled in
                                // after it has been added to the list.
                                var ausgabePruefDetails = new BT_ExpanderObjekt() { AnzeigeText = GetUeberschriftPerson(pruefProVP, indexPruefProVP, true), FarbigHinterlegen = BT_Hintergrundfarbe.KeineFarbe };
                                _rv.Add(ausgabePruefDetails);
                                // This shows the person's own ArtID, while the sentence above it
                                // uses the capped overall kind, so the two can differ.
                                ausgabePruefDetails.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(ErgebnisText(_pgbTmp.PruefergebnisJeVP[indexPruefProVP].ArtID),
                                BT_Hintergrundfarbe.Rahmen));
                                ausgabePruefDetails.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(" ",
                                    BT_Hintergrundfarbe.Rahmen));
                                ausgabePruefDetails.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch("Prüfungsdetails", BT_Hintergrundfarbe.Rahmen));
                                ausgabePruefDetails.KindAusgabeObjekte.AddRange(ErzeugeAusgabeDetailsPruefergebnis(pruefProVP));
                            }
                        }

                        // Unlike the single-person layout, the internal text is reached here only
                        // when the customer view is also enabled.
                        if (_anzeigePruefergbnisseInnendienstErlaubt)
                        {
                            var Ausgabe_Hinweisinformation = new BT_ExpanderObjekt();
                            Ausgabe_Hinweisinformation.AnzeigeText = "Textliche Details aus Risikoprüfung - zur internen Verwendung";
                            _rv.Add(Ausgabe_Hinweisinformation);
                            byte[] data = Convert.FromBase64String(_pgbTmp.Ergebnistext);
                            string decodedString = Encoding.UTF8.GetString(data);
                            Ausgabe_Hinweisinformation.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpanderMitFarbeUndUmbruch(
                                decodedString,
                            BT_Hintergrundfarbe.Rahmen, null));
                        }
                    }
                    else
                    {
                        var _ausgabeBerechnung = BT_BildschirmausgabeFabrik.UeberschriftExpanderFettMitFarbeUndUmbruch(
                           "Erforderliche Formulare",
                            BT_Hintergrundfarbe.KeineFarbe);

                        bool _hinweisFormulare = false;
                        // Putting the null check into the loop condition means that a null person
                        // list runs no iterations and leaves the result empty.
                        for (var indexPruefProVP = 0; _pgbTmp.PruefergebnisJeVP != null && indexPruefProVP < _pgbTmp.PruefergebnisJeVP.Count; indexPruefProVP++)
                        {
                            var pruefProVP = _pgbTmp.PruefergebnisJeVP[indexPruefProVP];
                            var _ausgabeBerechnungDetails = new BT_ExpanderObjekt() { AnzeigeText = GetUeberschriftPerson(pruefProVP, indexPruefProVP, false), FarbigHinterlegen = BT_Hintergrundfarbe.KeineFarbe };
                            if ((pruefProVP.Unterlage != null) && (pruefProVP.Unterlage.Count > 0) &&
                                (!pruefProVP.Unterlage.Where(_u => _u.Name.Contains("Arzt")).Any()))
                            {
                                _ausgabeBerechnungDetails.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.Rahmen));
                                foreach (var unterlage in pruefProVP.Unterlage)
                                {
                                    var stueckNr = "Die " + unterlage.Name + " (" + unterlage.Druckstuecknummer + ")  ist nachzureichen.";
                                    _hinweisFormulare = true;
                                    _ausgabeBerechnungDetails.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift(stueckNr));
                                }
                                _ausgabeBerechnungDetails.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.Rahmen));
                            }
                            // The flag is not reset for each person. After the first person with
                            // forms, every later person's block is added as well, even when that
                            // block has no content.
                            if (_hinweisFormulare)
                            {
                                _rv.Add(_ausgabeBerechnungDetails);
                            }
                        }

                        if (_hinweisFormulare)
                        {
                            _rv.Add(BT_BildschirmausgabeFabrik.LeereZeileMitFarbe(BT_Hintergrundfarbe.Rahmen));
                            // The heading goes in front of all person blocks; if no forms were
                            // found, the result contains no entries from this branch.
                            _rv.Insert(0, _ausgabeBerechnung);
                        }
                    }
                }
            }

            return _rv;
        }

        /// <summary>
        /// Returns null when there is no product or the product has no BT_Tarif elements. It
        /// returns an empty list when no result matches one of the product's tariffs, and otherwise
        /// returns the results in tariff display order.
        /// </summary>
        private List<BT_PruefergebnisJeTarif> SortiereErgebnisse(IEnumerable<BT_PruefergebnisJeTarif> _pruefErgebnisse, BT_KrankenProdukt _produkt)
        {
            if (_produkt == null || _produkt.Elementarprodukt.OfType<BT_Tarif>().Count() == 0)
            {
                return null;
            }
            var _ergBasis = new List<BT_PruefergebnisJeTarif>();

            // Keeps only results whose ProduktID equals the ID of one of the product's tariffs and
            // maps each of them to that tariff. Results that match no tariff are dropped.
            var listeTarife = _pruefErgebnisse.Where(pruefergebnisJeTarif => _produkt.Elementarprodukt.OfType<BT_Tarif>().Any(_tar => _tar.ID == pruefergebnisJeTarif.ProduktID))
                .Select(pruefergebnisJeTarif => _produkt.Elementarprodukt.OfType<BT_Tarif>().FirstOrDefault(_tar => _tar.ID == pruefergebnisJeTarif.ProduktID)).ToList();
            if (listeTarife.Count > 0)
            {
                // The display order is requested with true only when the runtime type is named
                // BT_ZusatzKompaktOF. Order entries are kept if their ToString matches a found
                // TarifID, mapped back through HoleTarif, and then replaced by the first result
                // with that tariff's ID. If two results share a ProduktID, only the first of them
                // appears.
                _ergBasis = BT_KrankenBasis.AnzeigereihenfolgeTarife(GetType().Name == "BT_ZusatzKompaktOF").Where(
                    tarif => listeTarife.Any(
                        _tar => _tar.TarifID == tarif.ToString())).Select(tarif => _produkt.HoleTarif(tarif)).ToList()
                                                                .Select(tarif => _pruefErgebnisse.FirstOrDefault(_erg =>
                                                                                                                 _erg.ProduktID == tarif.ID)).ToList();
            }

            return _ergBasis;
        }


        /// <summary>
        /// Erzeugt einen Text für das Pruefergebnis
        /// </summary>
        /// <param name="_art">Art des Ergebnisses</param>
        /// <returns>Ergebnistext</returns>
        private string ErgebnisText(BT_ST_ArtPruefergebnis? _art)
        {
            // Ergebnistext erzeugen
            var _ergebnisText = string.Empty;

            // The argument is nullable. A null value, or any kind not listed, falls to the default
            // branch and yields the "not insurable" sentence.
            switch (_art)
            {
                // Ablehnung and default share one body, so an unknown kind reads the same as an
                // explicit rejection.
                case BT_ST_ArtPruefergebnis.Ablehnung:
                default:
                    {
                        _ergebnisText = "Die gewünschte Absicherung ist nicht versicherbar.";
                    }
                    break;
                case BT_ST_ArtPruefergebnis.kein_erhöhtes_Risiko:
                    {
                        _ergebnisText = "Der Antrag wird ohne Erschwernis angenommen.";
                    }
                    break;
                case BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Ablehnung:
                    {
                        _ergebnisText = "Es ist eine Antragsprüfung in der Generaldirektion erforderlich.";
                    }
                    break;
                case BT_ST_ArtPruefergebnis.Annahme:
                    {
                        _ergebnisText = "Der Antrag wird mit Einschränkungen angenommen.";
                    }
                    break;
                case BT_ST_ArtPruefergebnis.gutachterliche_Pruefung_notwendig:
                    {
                        _ergebnisText = "Zum Antrag sind weiterführende Informationen erforderlich";
                    }
                    break;
            }

            return _ergebnisText;
        }
    }
}
