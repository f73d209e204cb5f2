/*
 * Routes page-selection entries onto document requirements of the current life or health product
 * and its proposal, marking each document for printing or removal according to a flag.
 * SetSeitenAuswahlEintrag maps each entry key to a call on BT_SeitenAuswahlInfo. It adds variants
 * for a product with a second main insured and for the first further TAA, and falls back to a
 * generic update that also handles keys naming a BT_AnlagenZumAntrag member. SetWert links
 * captured field infos into their parent-child structure and pushes their values into persons,
 * proposal data or broker data, with helpers for addresses, free text and address transfer.
 * Several obsolete wrappers forward to their replacements.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using System;
using System.Collections.Generic;
using System.Linq;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Methoden

        /// <summary>
        /// Handles one page-selection entry by its key. _drucken is passed unchanged to every
        /// update, so the same key serves both selecting and deselecting a page.
        /// </summary>
        public void SetSeitenAuswahlEintrag(string _eintrag, bool _drucken, BT_Produktbaustein _produktbaustein)
        {
            // A null product block ends the call without any change; the recursive call further
            // below relies on this when no further TAA product exists.
            if (_produktbaustein == null)
            {
                return;
            }

            // Each cast yields null when the block is not of that type. Several cases below pass
            // the life product on without testing it.
            BT_Produkt aktuellesLebenProdukt = _produktbaustein as BT_Produkt;
            BT_KrankenProdukt aktuellesKrankenProdukt = _produktbaustein as BT_KrankenProdukt;
            // When IstBUkompass holds there is no second-main-insured product, so every "...2HV"
            // case and the second update in the combined cases are skipped.
            BT_Produkt lebenProduktMitZweiterHV = IstBUkompass ? null : this.LebenProduktMitZweiterHV;

            switch (_eintrag)
            {
                    #region Hinweisseiten

                // The first product's notice pages are always set. The second product's follow in
                // the same call only for users without the EntwicklerSicht right; users with that
                // right select them separately through "Hinweisseiten2HV".
                case "Hinweisseiten":
                    SetzeHinweisseiten(Antrag, _drucken, aktuellesLebenProdukt);
                    if (IstZweiteHinweisseiteErlaubt(aktuellesLebenProdukt, lebenProduktMitZweiterHV, Antrag))
                    {
                        if (!IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            SetzeHinweisseiten(Antrag, _drucken, lebenProduktMitZweiterHV);
                        }
                    }
                    break;

                // Counterpart to the combined case above: the second product's notice pages are
                // set here only with EntwicklerSicht, so each user sets them by exactly one of the
                // two routes.
                case "Hinweisseiten2HV":
                    if (IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        SetzeHinweisseiten(Antrag, _drucken, lebenProduktMitZweiterHV);
                    }
                    break;
                #endregion

                    #region Vermittlerinformation

                // Broker information is written through BT_VermittlerinformationenInfo rather than
                // the page-selection info, and only when the product allows it.
                case "Vermittlerinformationenseiten":
                    if (IstVermittlerinformationenseitenErlaubt(aktuellesLebenProdukt))
                    {
                        BT_VermittlerinformationenInfo.SetzeVermittlerinformationen(TAA, _drucken, aktuellesLebenProdukt);
                    }
                    break;
                #endregion

                    #region Antragsbeilagen, Anlagen

                // These seven keys are used directly as the document key. The second product gets
                // the same key with the same EntwicklerSicht split as the notice pages, and is
                // skipped when the first product is missing or IstBieneMaja holds.
                case "Kurzbeschreibung":
                case "Berechnungsgrundlagen":
                case "ErgebnisVersorgungsberechtigter":
                case "Angebot":
                case "Verlaufswerte":
                case "ErlaeuterungenHinweise":
                case "Antrag":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, _eintrag, _drucken);
                    if (aktuellesLebenProdukt != null && !aktuellesLebenProdukt.IstBieneMaja() && lebenProduktMitZweiterHV != null)
                    {
                        if (!IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(lebenProduktMitZweiterHV, TAA, _eintrag, _drucken);
                        }
                    }
                    break;

                // The key for the second product is resolved from that product through
                // BT_SeitenAuswahlInfo.Angebot, so the stored document key is its own, not the
                // text "Angebot2HV".
                case "Angebot2HV":
                    if (aktuellesLebenProdukt != null && !aktuellesLebenProdukt.IstBieneMaja() && lebenProduktMitZweiterHV != null && IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(lebenProduktMitZweiterHV, TAA, BT_SeitenAuswahlInfo.Angebot(lebenProduktMitZweiterHV, TAA).Schluessel, _drucken);
                    }
                    break;

                case "Verlaufswerte2HV":
                    if (aktuellesLebenProdukt != null && !aktuellesLebenProdukt.IstBieneMaja() && lebenProduktMitZweiterHV != null && IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(lebenProduktMitZweiterHV, TAA, BT_SeitenAuswahlInfo.Verlaufswerte(lebenProduktMitZweiterHV, TAA).Schluessel, _drucken);
                    }
                    break;

                case "ErlaeuterungenHinweise2HV":
                    if (aktuellesLebenProdukt != null && !aktuellesLebenProdukt.IstBieneMaja() && lebenProduktMitZweiterHV != null && IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(lebenProduktMitZweiterHV, TAA, BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(lebenProduktMitZweiterHV, TAA).Schluessel, _drucken);
                    }
                    break;

                // Unlike the other "...2HV" cases, this one neither needs the first product nor
                // checks IstBieneMaja.
                case "Antrag2HV":
                    if (lebenProduktMitZweiterHV != null && IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                    {
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(lebenProduktMitZweiterHV, TAA, BT_SeitenAuswahlInfo.Antrag(lebenProduktMitZweiterHV).Schluessel, _drucken);
                    }
                    break;

                // Only the current life product is updated; there is no second-product or
                // further-TAA variant for this key.
                case "Beratungsbogen":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, _eintrag, _drucken);
                    break;

                // Both keys take their document from the first life product of the first further
                // TAA but record it on the current TAA. With no further TAA nothing happens.
                case "VersorgungsvorschlagRaldator":
                case "AngebotRaldator":
                    BT_TAA taaRaldator = TAA.WeitereTAAs.FirstOrDefault();
                    if (taaRaldator != null)
                    {
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(taaRaldator.GetErstesLebenProdukt(), TAA, _eintrag, _drucken);
                    }
                    break;

                // Same source as the Raldator keys, but the key is resolved through Verlaufswerte
                // for that product, as for the second product above.
                case "VerlaufswerteWeitererTaa":
                    BT_TAA weiterContainerTaa = TAA.WeitereTAAs.FirstOrDefault();
                    if (weiterContainerTaa != null)
                    {
                        var prodWeitererCont = weiterContainerTaa.GetErstesLebenProdukt();
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(prodWeitererCont, TAA, BT_SeitenAuswahlInfo.Verlaufswerte(prodWeitererCont, TAA).Schluessel, _drucken);
                    }
                    break;

                // Mirrors the case above with the key resolved through ErlaeuterungenHinweise.
                case "ErlaeuterungenHinweiseWeitererTaa":
                    BT_TAA container2 = TAA.WeitereTAAs.FirstOrDefault();
                    if (container2 != null)
                    {
                        var prodWeitererCont = container2.GetErstesLebenProdukt();
                        BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(prodWeitererCont, TAA, BT_SeitenAuswahlInfo.ErlaeuterungenHinweise(prodWeitererCont, TAA).Schluessel, _drucken);
                    }
                    break;

                // From here on the entry text differs from the stored document key, so each entry
                // maps to a fixed key constant of BT_SeitenAuswahlInfo.
                case "EinzelvereinbarungWertkonto":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, BT_SeitenAuswahlInfo.EinzelvereinbarungWertkonto.Schluessel, _drucken);
                    break;

                case "TreuhandvertragWertkonto":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, BT_SeitenAuswahlInfo.TreuhandvertragWertkonto.Schluessel, _drucken);
                    break;

                case "Verwendungsantrag":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, BT_SeitenAuswahlInfo.Verwendungsantrag.Schluessel, _drucken);
                    break;

                case "Umwandlungsvereinbarung":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, BT_SeitenAuswahlInfo.Umwandlungsvereinbarung.Schluessel, _drucken);
                    break;

                case "GebuehrenordnungWertkonto":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, BT_SeitenAuswahlInfo.BA859GebuehrenordnungWertkonto.Schluessel, _drucken);
                    break;

                case "DatenmeldeblattWertkonto":
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, BT_SeitenAuswahlInfo.BA880DatenmeldeblattWertkonto.Schluessel, _drucken);
                    break;

                // A life product can get up to three pages, each under its own permission check. A
                // health product gets one page built from the entry key itself. The NPK page is
                // updated directly from the returned info, the other two are first built through
                // Create from their key.
                case "AllgemeineUndZusaetzlicheInformationen":
                    if (aktuellesLebenProdukt != null)
                    {
                        if (IstAllgemeineUndZusaetzlicheInformationenSeiteErlaubt(aktuellesLebenProdukt))
                        {
                            BT_SeitenAuswahlInfo.Create(BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNLV(aktuellesLebenProdukt).Schluessel, aktuellesLebenProdukt, TAA).
                                                 AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, _drucken);
                        }
                        if (IstAllgemeineUndZusaetzlicheInformationenNPKSeiteErlaubt(aktuellesLebenProdukt))
                        {
                            BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenNPK(aktuellesLebenProdukt).
                                                 AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, _drucken);
                        }
                        if (IstAllgemeineUndZusaetzlicheInformationenSeiteKapitalisierungstarifErlaubt(aktuellesLebenProdukt))
                        {
                            BT_SeitenAuswahlInfo.Create(BT_SeitenAuswahlInfo.AllgemeineUndZusaetzlicheInformationenKapitalisierungstarifeNLV(aktuellesLebenProdukt).Schluessel, aktuellesLebenProdukt, TAA).
                                                 AktualisiereDokAnforderungen(aktuellesLebenProdukt, TAA, _drucken);
                        }
                    }

                    if (aktuellesKrankenProdukt != null)
                    {
                        BT_SeitenAuswahlInfo.Create(_eintrag, aktuellesKrankenProdukt, TAA).AktualisiereDokAnforderungen(aktuellesKrankenProdukt, TAA, _drucken);
                    }
                    break;
                

                #endregion

                // Any other key goes through the generic update below, after an optional remapping
                // for pension-commitment outsourcing.
                default:
                    #region Auslagerung Pensionszusage

                    // For such products an entry ending in "Taa2" refers to the first life product
                    // of the first further TAA. For example, the BA651SatzungRaldator key plus
                    // "Taa2" becomes the plain key with that product as the block, and then falls
                    // through to the generic update.
                    if (aktuellesLebenProdukt != null && aktuellesLebenProdukt.IstAuslagerungPensionszusage())
                    {
                        BT_Produkt produktNpk = null;
                        BT_TAA containerTaa = TAA.WeitereTAAs.FirstOrDefault();
                        if (containerTaa != null)
                        {
                            produktNpk = containerTaa.GetErstesLebenProdukt();
                        }

                        // The last element is a BT_AnlagenZumAntrag name, so after remapping that
                        // entry also passes the enum-name check further below and additionally
                        // gets an attachment request.
                        var pruefVorschriften = new[]
			{
				BT_SeitenAuswahlInfo.BA644BeitrittserklaerungRaldator.Schluessel,
				BT_SeitenAuswahlInfo.UkAntrag.Schluessel,
				BT_SeitenAuswahlInfo.BA651SatzungRaldator.Schluessel,
				BT_SeitenAuswahlInfo.BA652GebuehrenordnungRaldator.Schluessel,
				BT_SeitenAuswahlInfo.BA653BeantragungTeildynamischeUeberschussrente.Schluessel,
				BT_SeitenAuswahlInfo.BA640AllgemeinerLeistungsplanBolz.Schluessel,
				BT_SeitenAuswahlInfo.BA641AllgemeinerLeistungsplanLz.Schluessel,
				BT_SeitenAuswahlInfo.BA642VerpfaendungsvereinbarungRaldator.Schluessel,
                BT_SeitenAuswahlInfo.BA786VereinbarungVersorgungsverpflichtungen.Schluessel,
                BT_SeitenAuswahlInfo.BA874VersorgungsberechtigungImTodesfall.Schluessel,
                BT_AnlagenZumAntrag.BA981AngebotWithBiometrieKomponenten.ToString()
			};

                        var erfuellt = false;

                        foreach (string eintrag in pruefVorschriften)
                        {
                            if (_eintrag == eintrag + "Taa2")
                            {
                                erfuellt = true;
                                _eintrag = eintrag;
                                _produktbaustein = produktNpk;
                                break;
                            }
                        }

                        // Notice pages for the further TAA are handled by recursion under the
                        // plain "Hinweisseiten" key with the further product. The return skips the
                        // generic update, and the recursive call ends at the null check when no
                        // such product exists.
                        if (!erfuellt && _eintrag == "HinweisseitenTaa2")
                        {
                            _eintrag = "Hinweisseiten";
                            SetSeitenAuswahlEintrag(_eintrag, _drucken, produktNpk);
                            return;
                        }
                    }

                    #endregion

                    #region Antragsbeilagen, Anlagen

                    // Uses the possibly remapped key and block; for unmapped keys both are still
                    // the caller's values.
                    BT_SeitenAuswahlInfo.AktualisiereDokAnforderungen(_produktbaustein, TAA, _eintrag, _drucken);

                    if (_eintrag != null)
                    {
                        // Contains on the name array uses ordinary string equality, so only an
                        // exact, case-sensitive member name also creates an attachment request.
                        if (Enum.GetNames(typeof(BT_AnlagenZumAntrag)).Contains(_eintrag))
                        {
                            SetzeAnlageZumAntrag(_eintrag, _drucken, _produktbaustein);
                        }
                    }
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Forwards all three arguments unchanged.
        /// </summary>
        [System.Obsolete("Bitte Methode DokumentAnlageZumAntrag verwenden.", false)]
        protected void DokAnforderung(BT_Produktbaustein _produktbaustein, string _schluessel, bool _druckenOderLoeschen)
        {
            DokumentAnlageZumAntrag(_produktbaustein, _schluessel, _druckenOderLoeschen);
        }

        /// <summary>
        /// Forwards to another obsolete method below, which holds the actual role check.
        /// </summary>
        [Obsolete("Bitte Methode IstPerson_Nicht_In_Flow verwenden.", false)]
        protected bool IstPerson_VersicherterOderSonstVersicherter_nicht_In_TransactionFlow(BT_Person _person)
        {
            return IstPerson_Nicht_In_TransactionFlow(_person);
        }

        /// <summary>
        /// Returns false for the five listed roles, and true for any other role and for a null
        /// person.
        /// </summary>
        [Obsolete("Bitte Methode IstPerson_Nicht_In_Flow verwenden.", false)]
        protected bool IstPerson_Nicht_In_TransactionFlow(BT_Person _person)
        {
            if (_person != null)
            {
                switch (_person.Rolle)
                {
                    case BT_ST_VsPersonenrolle.Versicherter:
                    case BT_ST_VsPersonenrolle.VersichererE:
                    case BT_ST_VsPersonenrolle.Rechtsnachfolger:
                    case BT_ST_VsPersonenrolle.SonstigerVersicherter:
                    case BT_ST_VsPersonenrolle.Partner:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ends silently when the field info or person is null, or when the field says its setter
        /// must not be called.
        /// </summary>
        protected void setWertAnschrift(BT_ErfassungsfeldInfo _erfassungInfo, BT_Person _person)
        {
            if (_erfassungInfo == null)
            {
                return;
            }
            if (_person == null)
            {
                return;
            }
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            // Child infos get their values before the field info itself.
            if (_erfassungInfo.KindInfos != null && _erfassungInfo.KindInfos.Count() > 0)
            {
                foreach (var subErfInfo in _erfassungInfo.KindInfos)
                {
                    BT_BasisOF.SetWertFuerPerson(subErfInfo, _person);
                }
            }

            BT_BasisOF.SetWertFuerPerson(_erfassungInfo, _person);
            // After the values are set, every address still without a type gets type Vs, so no
            // address of this person stays untyped.
            foreach (var anschr in _person.Anschrift.Where(_anschrift => !_anschrift.Adresstyp.HasValue))
            {
                // dann im Dialog: Ansprechpartner         
                anschr.Adresstyp = BT_ST_Adresstyp.Vs;
            }

        }

        /// <summary>
        /// Wraps the single key in a one-element list to use the list-based
        /// DokAnfListeDruckenOderLoeschen. The method body is the same as SetzeAnlageZumAntrag
        /// below; only the visibility differs.
        /// </summary>
        public void SetzeKundenInformationen
            (string _kundeninfoEnum, bool _druckenOderLoeschen, BT_Produktbaustein _produktbaustein)
        {
            var dokAnForderungen =
                       new[] { _kundeninfoEnum }.Select(_schluessel => BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(_schluessel, _produktbaustein)).ToList();

            DokAnfListeDruckenOderLoeschen(TAA, dokAnForderungen, _druckenOderLoeschen);
        }
        /// <summary>
        /// Reached from the default case above when the entry names a BT_AnlagenZumAntrag member.
        /// </summary>
        protected void SetzeAnlageZumAntrag(string _anlageZumAntragEnum, bool _druckenOderLoeschen, BT_Produktbaustein _produktbaustein)
        {
            var dokAnForderungen =
                       new[] { _anlageZumAntragEnum }.Select(_schluessel => BT_Basis.ErzeugeKundenInfoDokAnfFuerProdukt(_schluessel, _produktbaustein)).ToList();

            DokAnfListeDruckenOderLoeschen(TAA, dokAnForderungen, _druckenOderLoeschen);
        }
        /// <summary>
        /// Eine IndividuellenFreitext für Anschreiben setzen (Anschreiben LV)
        /// </summary>
        protected void SetzeAnschreibenFreitext(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            // Null arguments or a field whose setter must not be called end the call without
            // change.
            if (_erfassungInfo == null || _lebenProdukt == null)
            {
                return;
            }
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                return;
            }

            // Only this one key is handled; any other field info leaves the cover letter
            // untouched.
            if (_erfassungInfo.Schluessel == "AnschreibenIndividuellFreitext")
            {
                var freitext = _erfassungInfo.WertText();
                // The text goes into the first document requirement of the cover-letter page. If
                // Create returns null or no requirement exists yet, the text is dropped.
                BT_SeitenAuswahlInfo selauswahlinfo = BT_SeitenAuswahlInfo.Create(BT_SeitenAuswahlInfo.Anschreiben.Schluessel, _lebenProdukt, TAA);
                if (selauswahlinfo != null)
                {
                    var DokAnfAnschreiben = selauswahlinfo.LiefereDokumentAnforderungen(TAA, _lebenProdukt).FirstOrDefault();
                    if (DokAnfAnschreiben != null)
                    {
                        DokAnfAnschreiben.Freitext = freitext;
                    }
                }
            }

        }

        /// <summary>
        /// Die Daten eines Ansprechpartners von einer Person in eine andere Person übernehmen.
        /// </summary>
        public void SetAdresseUebernehmen(BT_ErfassungsfeldInfo _efi, BT_Person _vonPerson, BT_Person _nachPerson)
        {
            // Searches the descendants of the given field for one unique field with this key.
            // Without it, or when its value isn't true or it isn't marked as updated, no address
            // is copied.
            var erfInfo = _efi.SucheEindeutigenNachkommen("ButtonAdresseUebernehmen");
            if (erfInfo != null)
            {
                // Erst aktualisieren wenn der Button-Button auch gedrückt wurde!
                var val = erfInfo.WertBool();
                if (val == true && erfInfo.IstAktualisiert())
                {
                    AdresseUebernehmen(_vonPerson, _nachPerson);

                }
            }
        }
        #endregion

        #region SetWert

        /// <summary>
        /// A null or empty list returns at once. Each item is dispatched by its key.
        /// </summary>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            if (_erfassungInfos == null || _erfassungInfos.Count < 1)
            {
                return;
            }

            foreach (BT_ErfassungsfeldInfo _erfassungInfo in _erfassungInfos)
            {
                // Links parents and children first, so the KindInfos read by the cases below
                // reflect the current structure.
                _erfassungInfo.SetElternKindBeziehung();
                switch (_erfassungInfo.Schluessel)
                {

                    #region Person

                    // Each child field sets a value on the customer. Afterwards any of the
                    // customer's addresses without a type gets type Vs.
                    case "GruppeAnschriftKunde":
                        foreach (var subErfInfo in _erfassungInfo.KindInfos)
                        {
                            BT_BasisOF.SetWertFuerPerson(subErfInfo, Kunde);
                        }
                        foreach (var anschr in Kunde.Anschrift.Where(_anschrift => !_anschrift.Adresstyp.HasValue))
                        {
                            // dann im Dialog: Ansprechpartner
                            anschr.Adresstyp = BT_ST_Adresstyp.Vs;
                        }
                        break;

                    // Same as the customer group, but for the spouse or life partner.
                    case "GruppeAnschriftEhepartner":
                        foreach (var subErfInfo in _erfassungInfo.KindInfos)
                        {
                            BT_BasisOF.SetWertFuerPerson(subErfInfo, EhegatteBzwLebenspartner);
                        }
                        foreach (var anschr in EhegatteBzwLebenspartner.Anschrift.Where(_anschrift => !_anschrift.Adresstyp.HasValue))
                        {
                            // dann im Dialog: Ansprechpartner
                            anschr.Adresstyp = BT_ST_Adresstyp.Vs;
                        }
                        break;
                    #endregion

                    #region Antrag

                    // The whole list is passed, not just this item. A list holding several of
                    // these groups therefore runs SetWertAntrag once per such group over the full
                    // list.
                    case "GruppeAntragAllgemein":
                    case "GruppeAntragGesundheit":
                    case "GuppeAntragLebenGesundheitErgaenzungPerson":
                    case "GruppeAntragAnlagen":
                    case "GruppeAntragAnzeigen":
                    case "GruppeAbschlussUnterschreiben":
                    case "GruppeAntragUmfang":
                        SetWertAntrag(_erfassungInfos);
                        break;

                    #endregion

                    // Unlike the groups above, only the children of this expander are passed on.
                    case "ExpanderModulUeberschrift":
                        SetWertAntrag(_erfassungInfo.KindInfos);
                        break;

                    default:
                        // Any other key is treated as broker data, with a new BT_BasisOF over
                        // Daten built for each such item.
                        BT_VermittlerBL.SetWertVermittler(new BT_BasisOF(Daten), _erfassungInfo);
                        break;
                }
            }
        }
        #endregion
    }
}
