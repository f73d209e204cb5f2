/*
 * Registers which pages of the consumer information, advice forms and special prints apply to a
 * product. Each page is registered by calling AktualisiereDokAnforderungen on a static
 * BT_SeitenAuswahlInfo entry, passing the product, a TAA and a print flag. A second part decides,
 * for a document type and a page identifier, whether the document comes from Starsign, from
 * Compass or from neither. A third part builds the list of attachments for an application in
 * several steps. It takes catalog entries, an occupation-criteria form and forms from the Compass
 * application check, then removes supplementary forms and, optionally, signable forms. The
 * overloads of GetAlleBenoetigtenAnlagenZumAntrag pass false for each flag left out and all end in
 * the five-parameter version. The code relies on instance state held elsewhere in the class: TAA,
 * LebenProdukt, KompassProdukt, IstBUkompass, ConsumerId, PartnerListe and the current
 * intermediary and user.
 */
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using static SYRIVO.Net.BL.Basis.BT_Enumerationen;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public partial class BT_LebenBasis : BT_Basis
    {
        [Obsolete("Sterbegeld ist weggefallen. Kann gelöscht werden!")]
        public void SetzeLebenVerbraucherinformationenFuerSterbegeld(BT_TAA _taa, bool _drucken, BT_Produkt _produkt)
        {
            // A null product registers nothing.
            if (_produkt == null)
            {
                return;
            }
            // The main insurance is read once and passed to the guaranteed death benefit check and
            // the guarantee values check.
            BT_Elementarprodukt hauptVersicherung = _produkt.GetHauptVersicherung();

            // The contents, product information sheet and general contract data pages are
            // registered without any condition. The contract conditions page is registered at the
            // end, also without a condition.
            BT_SeitenAuswahlInfo.VvgInhaltsverzeichnis.AktualisiereDokAnforderungen(_produkt, _taa, _drucken);
            BT_SeitenAuswahlInfo.Produktinformationsblatt.AktualisiereDokAnforderungen(_produkt, _taa, _drucken);
            BT_SeitenAuswahlInfo.AllgemeineVertragsdaten.AktualisiereDokAnforderungen(_produkt, _taa, _drucken);

            if (IstGarantierteTodesfallleistungenSeiteErlaubt(hauptVersicherung))
            {
                BT_SeitenAuswahlInfo.GarantierteTodesfallleistungen.AktualisiereDokAnforderungen(_produkt, _taa, _drucken);
            }

            if (IstGarantiewerteSeiteErlaubt(hauptVersicherung))
            {
                BT_SeitenAuswahlInfo.Garantiewerte.AktualisiereDokAnforderungen(_produkt, _taa, _drucken);
            }

            if (IstAllgemeineUndZusaetzlicheInformationenSeiteErlaubt(_produkt))
            {
                // Unlike the other pages, AllgemeineUndZusaetzlicheInformationenNLV is a method
                // that returns the entry to use for the given product.
                BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(_produkt).AktualisiereDokAnforderungen(_produkt, _taa, _drucken);
            }

            BT_SeitenAuswahlInfo.Vertragsbedingungen.AktualisiereDokAnforderungen(_produkt, _taa, _drucken);
        }

        /// <summary>
        /// Registers four health pages with the instance TAA and the print flag fixed to true. The
        /// inner braces only open scopes, and the product is passed on without a null check.
        /// </summary>
        public void SetzeKrankenVerbraucherinformationen(BT_KrankenProdukt _produkt)
        {
            {
                BT_SeitenAuswahlInfo.VvgInhaltsverzeichnisKranken.AktualisiereDokAnforderungen(_produkt, TAA, true);
            }
            {
                BT_SeitenAuswahlInfo.ProduktinformationsblattKranken.AktualisiereDokAnforderungen(_produkt, TAA, true);
            }
            {
                BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKranken.AktualisiereDokAnforderungen(_produkt, TAA, true);
            }
            {
                BT_SeitenAuswahlInfo.VertragsbedingungenKranken.AktualisiereDokAnforderungen(_produkt, TAA, true);
            }
        }

        public void SetzeUnfallVerbraucherinformationen(BT_SUHVersicherung _unfallProdukt)
        {
            // Produktinformationen
            BT_SeitenAuswahlInfo.VvgInhaltsverzeichnisUnfall.AktualisiereDokAnforderungen(_unfallProdukt, TAA, true);
            // Product information and contract conditions for accident insurance are registered as
            // one combined entry. Together with the contents page, that makes two registrations.
            BT_SeitenAuswahlInfo.ProduktinformationsblattUndVertragsbedingungenUnfall.AktualisiereDokAnforderungen(_unfallProdukt, TAA, true);
        }

        /// <summary>
        /// A null product registers nothing.
        /// </summary>
        public void SetzeBeratungsbogen(BT_TAA _taa, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            // The starting value comes from the TAA. For a bAV product it is forced to true when
            // IstBeratungsbogenVerpflichtend reports true for the current intermediary and user.
            // The code never turns a true value back to false.
            bool beratungsbogenAnzeigen = GetBeratungsbogenJn(_taa);
            if(_lebenProdukt.IstBav() && IstBeratungsbogenVerpflichtend(AktuellerVermittler,AktuellerBenutzer))
            {
                beratungsbogenAnzeigen = true;
            }
            
            if (beratungsbogenAnzeigen)
            {
                // For bAV, the employer and employee forms are checked independently, so a call
                // can register both, one or neither of them. Non-bAV products get the single form
                // chosen by Beratungsbogen(_taa).
                if (_lebenProdukt.IstBav())
                {
                    bool bavArbeitnehmer = IstBeratungsbogenBavArbeitnehmerErlaubt(_lebenProdukt);
                    if (IstBeratungsbogenBavArbeitgeberErlaubt(_lebenProdukt))
                    {
                        BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitgeber.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                    }
                    if (bavArbeitnehmer)
                    {
                        BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitnehmer.AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                    }
                }
                else
                {
                    BT_SeitenAuswahlInfo.Beratungsbogen(_taa).AktualisiereDokAnforderungen(_lebenProdukt, _taa, true);
                }
            }
        }

        public void SetzeWeltalorSonderseiten()
        {
            // IstBUkompass selects KompassProdukt, otherwise LebenProdukt. The same choice is made
            // in GetDokumentQuelle.
            BT_Produkt produkt = IstBUkompass ? KompassProdukt : LebenProdukt;

            // The three pages are registered for the selected product with the print flag true and
            // no further condition.
            BT_SeitenAuswahlInfo.Y652.AktualisiereDokAnforderungen(produkt, TAA, true);
            BT_SeitenAuswahlInfo.Y653.AktualisiereDokAnforderungen(produkt, TAA, true);
            BT_SeitenAuswahlInfo.LV005_511.AktualisiereDokAnforderungen(produkt, TAA, true);
        }

        private static readonly object synchronisationLockInstance = new object();
        #region Öffentliche Methoden


        /// <summary>
        /// Liefert die Quelle des Dokumentes zurück (StarSign oder Compass)
        /// </summary>
        /// <param name="_artDesDokuments">Art des Dokumentes</param>
        /// <param name="_zusatzBeiSonstigemDokument">Werte aus BT_Enumerationen.SeitenID, wenn als Dokumenteart SONSTIGES Dokument verwendet wird.</param>
        /// <returns>Quelle im StarSign-Bereich oder im Compass-Bereich zu finden</returns>
        public override BT_ST_Dokumentquelle GetDokumentQuelle(BT_ST_DokumentartID _artDesDokuments, string _zusatzBeiSonstigemDokument)
        {

            // The selected product is used only by the BT_SeitenAuswahlInfo.Create fallbacks
            // below.
            BT_Produkt _l = IstBUkompass ? KompassProdukt : LebenProdukt;


            switch (_artDesDokuments)
            {
                // Both application document types always come from Starsign, whatever identifier
                // is passed.
                case BT_ST_DokumentartID.AntragAllgemein:
                    return BT_ST_Dokumentquelle.Starsign;
                case BT_ST_DokumentartID.AntragProduktspezifisch:
                    return BT_ST_Dokumentquelle.Starsign;
                case BT_ST_DokumentartID.SonstigesDokument:
                    {

                        // For this case the identifier must not be null, because it is read with
                        // Contains and compared with ==. Part5_Infstelle matches as a substring,
                        // so longer identifiers that contain it also count. The other five
                        // identifiers in this group must match exactly.
                        if (
                             _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_Infstelle.ToString())
                        ||   _zusatzBeiSonstigemDokument == BT_Enumerationen.SeitenID.Sonstiges_MVTZverbSchaeden.ToString()
                        ||   _zusatzBeiSonstigemDokument == BT_Enumerationen.SeitenID.ZVAbfrage.ToString()
                        ||   _zusatzBeiSonstigemDokument == BT_Enumerationen.SeitenID.Absicherung.ToString()
                        ||   _zusatzBeiSonstigemDokument == BT_Enumerationen.SeitenID.Markenrechtbestaetigung.ToString()
                        ||   _zusatzBeiSonstigemDokument == BT_Enumerationen.SeitenID.FDSUnterlegen.ToString()

                        )
                        {
                            return BT_ST_Dokumentquelle.Starsign;
                        }
                        else if (
                             _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_PV.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_BU.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_Rente.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_KapitalLV.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_FLV.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_BUAbsicherung.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.ProdSpez_Basisrentendeckung.ToString())
                        
                        )
                        {
                            return BT_ST_Dokumentquelle.Starsign;
                        }
                        else if (
                             _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.VumaAntrag.ToString())
                        )
                        {
                            return BT_ST_Dokumentquelle.NichtVorhanden;
                        }


                        else if (
                           _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Anfragedokument.ToString())
                        )
                        {
                            return BT_ST_Dokumentquelle.Compass;
                        }

                        // Identifiers not matched above are looked up through
                        // BT_SeitenAuswahlInfo.Create, and the source stored on that entry is
                        // used. If Create returns null, break leads to the final return, so
                        // unknown identifiers here resolve to Starsign.
                        BT_SeitenAuswahlInfo seitenInfo = BT_SeitenAuswahlInfo.Create(_zusatzBeiSonstigemDokument, _l, TAA);
                        if (seitenInfo != null)
                        {
                            return seitenInfo.Dokumentenquelle;
                        }

                        break;
                    }
                case BT_ST_DokumentartID.Beratungsdokumentation:
                    {
                        // This group includes Part5_zumAntrag_RentenLV but not
                        // ProdSpez_Basisrentendeckung, unlike the SonstigesDokument case.
                        if (
                             _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_PV.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_BU.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_Rente.ToString())
                        ||   _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_KapitalLV.ToString())
                            || _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_RentenLV.ToString())
                            || _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_BUAbsicherung.ToString())
                            || _zusatzBeiSonstigemDokument.Contains(BT_Enumerationen.SeitenID.Part5_zumAntrag_FLV.ToString())
                        )
                        {
                            return BT_ST_Dokumentquelle.Starsign;
                        }

                        // Unlike SonstigesDokument, an identifier that Create does not resolve
                        // yields NichtVorhanden here rather than Starsign.
                        BT_SeitenAuswahlInfo seitenInfo = BT_SeitenAuswahlInfo.Create(_zusatzBeiSonstigemDokument, _l, TAA);
                        if (seitenInfo != null)
                        {
                            return seitenInfo.Dokumentenquelle;
                        }
                        return BT_ST_Dokumentquelle.NichtVorhanden;
                    }

                case BT_ST_DokumentartID.AngebotMitAllgBedingungen:
                    {
                        // Only these two exact identifiers come from Compass. Every other offer
                        // document comes from Starsign.
                        if (_zusatzBeiSonstigemDokument == "GN100_006" || _zusatzBeiSonstigemDokument == "GN100_021")
                        {
                            return BT_ST_Dokumentquelle.Compass;
                        }
                        return BT_ST_Dokumentquelle.Starsign;
                    }
                default:
                    return BT_ST_Dokumentquelle.Starsign;
            }

            // Reached only through the break in the SonstigesDokument case.
            return BT_ST_Dokumentquelle.Starsign;
        }


        /// <summary>
        /// Liste an einzureichenden Anlagen abholen in Abhängigkeit der einzureichenden
        /// Formulare aus Compass und der beantragten Produkte/Versicherungen
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_taa"></param>
        /// <returns></returns>
        public override List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _produkt, BT_TAA _taa)
        {
            // Entry point with Compass forms included, screen output off and signable forms kept.
            return GetAlleBenoetigtenAnlagenZumAntrag(_produkt, _taa, true);

        }

        /// <summary>
        /// Liste an einzureichenden Anlagen abholen in Abhängigkeit der einzureichenden
        /// Formulare aus Compass und der beantragten Produkte/Versicherungen
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_taa"></param>
        /// <returns></returns>
        public override List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _produkt, BT_TAA _taa, bool _inklFormulareAusCompass)
        {
            // Screen output defaults to false.
            return GetAlleBenoetigtenAnlagenZumAntrag(_produkt, _taa, _inklFormulareAusCompass, false);
        }

        /// <summary>
        /// Liefert die Liste der Anlagen (inkl. Formular aus Compass), abhängig davon,
        /// ob die Liste für die Bildschirmausgabe verwendet wird.
        /// </summary>
        /// <param name="_produkt"></param>
        /// <param name="_taa"></param>
        /// <param name="_inklFormulareAusCompass"></param>
        /// <param name="_bildschirmausgabe"></param>
        /// <returns></returns>
        public override List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _produkt, BT_TAA _taa, bool _inklFormulareAusCompass, bool _bildschirmausgabe)
        {
            // Signable forms are kept by default.
            return GetAlleBenoetigtenAnlagenZumAntrag(_produkt, _taa, _inklFormulareAusCompass, _bildschirmausgabe, false);
        }

        public List<BT_AnlagenZumAntragInfo> GetAlleBenoetigtenAnlagenZumAntrag(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt _produkt, BT_TAA _taa, bool _inklFormulareAusCompass, bool _bildschirmausgabe, bool _unterschreibbareFormulareAussteuern)
        {

            // A new list is built on each call. For a null or unsuitable product the caller gets
            // an empty list, never null.
            List<BT_AnlagenZumAntragInfo> anlagenZumAntrag = new List<BT_AnlagenZumAntragInfo>();

            if (_produkt == null)
            {
                return anlagenZumAntrag;
            }

            // A product that is not the life BT_Produkt yields an empty list.
            var lebenProdukt = _produkt as BT_Produkt;
            if (lebenProdukt == null)
            {
                return anlagenZumAntrag;
            }

            string consumerId = ConsumerId;

            // The catalog entries for product, TAA and consumer are taken over as they are.
            var anlagenZumAntragTest = BT_AnlagenZumAntragInfo.AlleBenoetigtenAnlagenZumAntrag(lebenProdukt, _taa, consumerId);
            if (anlagenZumAntragTest != null && anlagenZumAntragTest.Count() > 0)
            {
                anlagenZumAntrag.AddRange(anlagenZumAntragTest);
            }

            // Berufekatalog 2023/Art. II - 12. Begl. an Beratungsbögen BU und Risiko befüllen
            if (lebenProdukt.IstBUSelbstaendig() || lebenProdukt.HatBoderR())
            {
                // The insured person of the main insurance is looked up in the partner list. Their
                // occupation criteria give a form number, and that number is converted to a string
                // to find a matching entry in the full catalog Alle. The entry is appended
                // directly, because the duplicate check below applies only to Compass forms.
                var person = lebenProdukt.GetHauptVersicherung().GetVersichertePerson(base.PartnerListe);
                if (person != null)
                {
                    var berufkrit = BT_LebenBerufe.GetBerufkriterien(person);
                    if (berufkrit != null)
                    {
                        var anlagePos = BT_AnlagenZumAntragInfo.Alle(lebenProdukt, _taa, consumerId).FirstOrDefault(_anlage => _anlage.DruckstueckNummer == berufkrit.Formularnummer.ToString());
                        if (anlagePos != null)
                            anlagenZumAntrag.Add(anlagePos);
                    }
                }
            }


            if (_inklFormulareAusCompass)
            {
                // The forms to submit come from the life application check.
                List<BT_Datei> einzureichende = GetEinzureichendeFormulareAusLebenAntragspruefung(false);
                if (einzureichende != null && einzureichende.Count > 0)
                {
                    foreach (var formularEinzureichend in einzureichende)
                    {
                        if (formularEinzureichend != null && !string.IsNullOrWhiteSpace(formularEinzureichend.Dateiname))
                        {
                            // The form ID is the file name up to its first space. For example,
                            // "ABC_1 - Merkblatt.pdf" gives "ABC_1".
                            string formularIdEinzureichend = formularEinzureichend.Dateiname.Split(' ')[0];
                            if (!string.IsNullOrWhiteSpace(formularIdEinzureichend))
                            {
                                // A catalog entry with the same print number is added only if no
                                // entry with that number is in the list yet.
                                var anlageZumAntragPos = BT_AnlagenZumAntragInfo.Alle(lebenProdukt, _taa, consumerId).FirstOrDefault(_anlage => _anlage.DruckstueckNummer == formularIdEinzureichend);
                                if (anlageZumAntragPos != null)
                                {
                                    if (anlagenZumAntrag.TrueForAll(_anlage => _anlage.DruckstueckNummer != anlageZumAntragPos.DruckstueckNummer))
                                        anlagenZumAntrag.Add(anlageZumAntragPos);
                                }
                                else if (formularIdEinzureichend == "LV100_823")
                                {
                                    // LV100_823 has no catalog entry, so an entry is built
                                    // directly. Its ID is the form ID and its title is the file
                                    // name text after the first " - ".
                                    anlagenZumAntrag.Add(new BT_AnlagenZumAntragInfo(formularIdEinzureichend, formularEinzureichend.Dateiname.Substring(formularEinzureichend.Dateiname.IndexOf(" - ") + 3)));
                                }
                                else
                                {
                                    //Prüfung auf L854-Formulare, da hier die Dateinamen variieren
                                    formularIdEinzureichend = formularEinzureichend.Dateiname.Split('_')[0];
                                    // Here the ID is re-read as the text before the first
                                    // underscore, so "L854_xyz.pdf" gives "L854". Only L854 and
                                    // L857 produce an entry, with a fixed title. Any other
                                    // unmatched file adds nothing.
                                    if (formularIdEinzureichend == "L854" || formularIdEinzureichend == "L857")
                                    {
                                        anlagenZumAntrag.Add(new BT_AnlagenZumAntragInfo($"{formularIdEinzureichend}", "Merkblatt über ergänzende medizinische Untersuchungen"));
                                    }
                                }
                            }
                        }
                    }

                }

            }

            // Ergänzende Formulare (QuickWin 2) ermitteln, um diese aus AnlagenZumAntrag zu entfernen
            var ergaenzendeFormulareStrings = GetErfassbareFormulare(false, true);

            // Nicht bei Bildschirmausgabe: Hinweisseite ergänzen, um darüber die ergänzenden Formulare zur Verfügung zu stellen
            if (ergaenzendeFormulareStrings.Count > 0 && !_bildschirmausgabe)
            {
                // The notice page entry has an empty title. It is added for print output only, and
                // only when supplementary forms exist, because those forms are made available
                // through this page.
                anlagenZumAntrag.Add(new BT_AnlagenZumAntragInfo($"{BT_Enumerationen.BT_Hinweisseite.Hinweisseite}", ""));
            }

            // Bei beiden Ausgabeformularen die noch auszufüllenden Formulare ausblenden
            foreach (var formular in ergaenzendeFormulareStrings)
            {
                // Each supplementary form removes only the first entry with its print number. A
                // second entry with the same number stays in the list.
                var ergFormular = anlagenZumAntrag.FirstOrDefault(_a => _a.DruckstueckNummer == formular);
                if (ergFormular != null)
                {
                    anlagenZumAntrag.Remove(ergFormular);
                }
            }


            // When this flag is set, every signable entry is removed.
            if (_unterschreibbareFormulareAussteuern)
            {
                //Spezialfall : Wenn ein unterschreibbares Formular drin ist, dann alle unterschreibbaren (nur bei KA) aus Liste nehmen
                if (anlagenZumAntrag.Any(_a => _a.Unterschreibbar))
                {
                    // ToList takes a snapshot of the entries to remove. Removing items from the
                    // list while enumerating Where over that same list would throw an
                    // InvalidOperationException.
                    foreach (var bastelSchrott in anlagenZumAntrag.Where(_a => _a.Unterschreibbar).ToList())
                    {
                        anlagenZumAntrag.Remove(bastelSchrott);
                    }
                }
            }
            // The returned list is in insertion order: catalog entries, then the occupation form,
            // then Compass forms, then the notice page, minus any removed entries.
            return anlagenZumAntrag;
        }
        #endregion

    }
}
