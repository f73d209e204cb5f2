/*
 * Turns one page-selection checkbox, given as a string key and its tick state, into document
 * requests in Daten.Dokumentanforderung for the first sales product in Verkaufsproduktlist. Most
 * keys make a single SucheUndErzeugeDokAnf call with a page ID from BT_Enumerationen.SeitenID, the
 * tick state and the first product of that sales product. A few keys also pull in dependent pages.
 * "Angebot" and "Antrag" decide whether the transfer-value certificate stays requested by looking
 * for other requests already in Daten.Dokumentanforderung, so the result depends on which boxes
 * were handled earlier. Nothing happens while VN_ID is null or when the key matches no case.
 */
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.BL.Kranken;

namespace SYRIVO.Net.BL.KrankenOF
{
    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        // --------------------------------------------------------------------------------------
        // "Set-Methoden"
        // --------------------------------------------------------------------------------------

        /// <summary>
        /// setzt die Checkboxen der Seitenauswahlen.
        /// </summary>
        /// <param name="eintrag"></param>
        /// <param name="drucken"></param>
        public virtual void SetSeitenAuswahlEintrag(string eintrag, bool drucken, bool individuellAusgewaehlt = false)
        {
            // A null VN_ID skips the whole switch, so no request is created or changed and
            // m_indivAnschr keeps its old value.
            if (VN_ID != null)
            {
                // The key is compared case-sensitively with the literals below. An unknown key,
                // null included, matches no case and falls through with no effect. The
                // individuellAusgewaehlt argument is not read anywhere in this method.
                switch (eintrag)
                {
                    // The letter request is built from the whole first sales product
                    // (Verkaufsproduktlist.FirstOrDefault()), not from its first product. If the
                    // list is empty, that argument is null, because this case has no null guard.
                    case "Anschreiben":

                        // Dokumentenanforderung erzeugen ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045450000055669_Anschreiben, drucken, Verkaufsproduktlist.FirstOrDefault());
                        // m_indivAnschr follows the tick state of both letter keys. Ticking either
                        // "Anschreiben" or "AnschreibenIndividuell" sets it to true, and unticking
                        // either sets it to false.
                        this.m_indivAnschr = drucken;
                        break;
                    // This key only updates the flag and creates no document request. It relies on
                    // code elsewhere that reads m_indivAnschr.
                    case "AnschreibenIndividuell":
                        m_indivAnschr = drucken; // Damit die .. Liste aktualisiert wird
                        break;
                    // The offer and its application appendix always share one tick state. The
                    // certificate below is added only when
                    // BescheinigungUebertragungswerteVorhanden reports data for the customer
                    // returned by getKunde().
                    case "Angebot":
                        // Dokumentenanforderung erzeugen ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Angebot, drucken, Verkaufsproduktlist.FirstOrDefault());

                        // Wenn Angebot angedruckt wird, wird auch immer die Anlage zum Versicherungsantrag gedruckt.
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045450000055681_AnlageVersicherungsantrag, drucken, Verkaufsproduktlist.FirstOrDefault());

                        // Anlagen zum Angebot
                        if (BescheinigungUebertragungswerteVorhanden(getKunde()))
                        {
                            // On untick, the certificate is not simply dropped. It is requested
                            // again with true when an application request for the same product is
                            // still present, and with false otherwise. On tick it is always
                            // requested with true.
                            if (!drucken)
                            {
                                // Bescheinigung bleibt erhalten, solange der Antrag noch gedruckt werden soll.
                                bool antragVorhandenJn = Daten.Dokumentanforderung.Any(dok =>
                                {
                                    // The sales product and product are looked up again for each
                                    // request examined. An empty Verkaufsproduktlist or empty
                                    // Produkt list makes produktAngebot null, so the lambda
                                    // returns false and the certificate is released.
                                    var vkpAngebot = Verkaufsproduktlist.FirstOrDefault();
                                    var produktAngebot = vkpAngebot?.Produkt.FirstOrDefault();
                                    // Only the first ArtID and first DokumentID entry of each
                                    // request are compared. First() throws
                                    // InvalidOperationException if a request has an empty list
                                    // there, so every request must carry at least one entry in
                                    // each.
                                    return produktAngebot != null && dok.ProduktID == produktAngebot.ID && dok.ArtID.First() == BT_ST_DokumentartID.seite_01_Antrag &&
                                           dok.DokumentID.First() == BT_Enumerationen.SeitenID.seite_045460000057727_Antrag.ToString();
                                });

                                // Anlage zum Antrag ... Bescheinigung Übertragungswerte
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000054090_BescheinigungUebertragungswert, antragVorhandenJn, Verkaufsproduktlist.FirstOrDefault());
                            }
                            else
                            {
                                // Anlage zum Antrag ... Bescheinigung Übertragungswerte
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000054090_BescheinigungUebertragungswert, true, Verkaufsproduktlist.FirstOrDefault());
                            }
                        }

                        break;
                    // Both keys are labels for the same explanations page and behave identically.
                    case "Hinweise":
                    case "ErlaeuterungenHinweise":
                        // Erläuterungen zum Antrag -  Dokumentenanforderung erzeugen ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_20057140_, drucken, Verkaufsproduktlist.FirstOrDefault());
                        break;
                    // This is the richest case. Besides the application itself it may request a
                    // self-fill info or callback page, the provider list, the transfer-value
                    // certificate, the consultation form, the email consent page and the
                    // parametrised attachment notices. Every one of these except the certificate
                    // follows the tick state.
                    case "Antrag":
                        var vkpAntrag = Verkaufsproduktlist.FirstOrDefault();

                        // Without a sales product nothing from this case is requested. This guard
                        // also keeps vkpAntrag non-null for every later access to
                        // vkpAntrag.Produkt and vkpAntrag.ID.
                        if (vkpAntrag == null)
                            break;

                        // Antrag ...  Dokumentenanforderung erzeugen ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000057727_Antrag, drucken, vkpAntrag.Produkt.FirstOrDefault());


                        // This check reads TAA.Verkaufsprodukt, not Verkaufsproduktlist. When that
                        // list is null or empty, neither the self-fill page nor the callback page
                        // is requested.
                        if (TAA.Verkaufsprodukt !=null && TAA.Verkaufsprodukt.Count > 0)
                        {
                            // Every product of TAA's first sales product is cast to
                            // BT_KrankenProdukt, so a product of another type throws
                            // InvalidCastException. A single full-cover or Beihilfe product in the
                            // list picks the self-fill info page.
                            if(TAA.Verkaufsprodukt[0].Produkt.Any(p => ((BT_KrankenProdukt)p).IstVollversicherung() || ((BT_KrankenProdukt)p).IstVollversicherung()) ||
                                TAA.Verkaufsprodukt[0].Produkt.Any(p => ((BT_KrankenProdukt)p).IstBeihilfe() || ((BT_KrankenProdukt)p).IstBeihilfe()))
                            {
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.antrag_selbst_ausfuellen_infos_nach_verwaltung, drucken, vkpAntrag.Produkt.FirstOrDefault());
                            }
                            else
                            {
                                // The callback page is only for plans with no full-cover or
                                // Beihilfe product. It is also suppressed in the customer
                                // calculator and in telephone sales.
                                if (!TAA.IstKundenrechner() && !IstTelefonverkauf)
                                    SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.antrag_cb_nach_verwaltung, drucken, vkpAntrag.Produkt.FirstOrDefault());
                            }
                        }


                        // The provider list uses the same two exclusions, but it does not depend
                        // on the product mix above.
                        if (!TAA.IstKundenrechner() && !IstTelefonverkauf)
                            SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Dienstleisterliste, drucken, vkpAntrag.Produkt.FirstOrDefault());

                        // Anlagen zum Antrag
                        if (BescheinigungUebertragungswerteVorhanden(getKunde()))
                        {
                            // Here the certificate is kept on untick while the application
                            // appendix is still requested. That appendix is searched by the sales
                            // product's ID (vkpAntrag.ID) with ArtID seite_05_Sonstige. Unlike the
                            // "Angebot" case, this search does not use the first product's ID.
                            if (!drucken)
                            {
                                // Dann muß das Druckstück FÜR DIE KASSE nach wie vor offen bleiben (vorhanden sein), wenn
                                // noch ein anderes Druckstück des Dokumentes ausgedruckt werden soll.
                                bool drueckeKasseJn = Daten.Dokumentanforderung.Any(dok => dok.ProduktID == vkpAntrag.ID && dok.ArtID.First() == BT_ST_DokumentartID.seite_05_Sonstige &&
                                   dok.DokumentID.First() == BT_Enumerationen.SeitenID.seite_045450000055681_AnlageVersicherungsantrag.ToString());

                                // In this case the certificate request gets the sales product
                                // vkpAntrag itself as its third argument, while the "Angebot" and
                                // "UebertragungswertBescheinigung" cases pass other objects.
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000054090_BescheinigungUebertragungswert, drueckeKasseJn, vkpAntrag);
                            }
                            else
                            {
                                // "neu"
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000054090_BescheinigungUebertragungswert, true, vkpAntrag);
                            }
                        }
                        // The consultation form is tied to the application's tick state only when
                        // GetBeratungsbogenJn(TAA) agrees. Otherwise it can still be toggled on
                        // its own through the "Beratungsbogen" key.
                        if (GetBeratungsbogenJn(TAA))
                        {
                            // Anlage zum Antrag - Beratungsbogen
                            SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000048704_Beratungsbogen, drucken, Verkaufsproduktlist.FirstOrDefault());
                        }
                        // The consent page is added only when TAA is a BT_Antrag and its nullable
                        // EinwilligungInformationsanfrage is exactly true. Both null and false
                        // skip it, and unticking "Antrag" then leaves any earlier consent request
                        // alone.
                        if (TAA is BT_Antrag antrag)
                        {
                            // The null check is redundant with "== true" on a bool?, since null ==
                            // true is false. The condition reads the same either way.
                            if ((antrag.EinwilligungInformationsanfrage != null) && antrag.EinwilligungInformationsanfrage == true)
                            {
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.einwilligungsanfrage_email, drucken, Verkaufsproduktlist.FirstOrDefault());
                            }
                        }

                        // GetAlleBenoetigtenAnlagenZumAntrag receives the first product and TAA. A
                        // null result skips the loop, so no notice is added or removed.
                        var anlagenZumAntragsInfos = GetAlleBenoetigtenAnlagenZumAntrag(vkpAntrag.Produkt.FirstOrDefault(), TAA);
                        if (anlagenZumAntragsInfos != null)
                        {
                            // These attachment notices are added once on tick and removed again
                            // on untick.
                            var produktAnlage = vkpAntrag.Produkt.FirstOrDefault();
                            // Each attachment notice is matched by product ID, ArtID
                            // seite_23_Druckausgabe_ohne_Anrede and its DruckstueckNummer as text.
                            // For example, on tick with notices 7 and 9 where 7 already exists,
                            // only 9 is added. On untick both found requests are removed.
                            foreach (var anlageZumAntrag in anlagenZumAntragsInfos)
                            {
                                // When the sales product has no products, produktAnlage is null
                                // and no existing request is found. The add further down then
                                // receives a null product.
                                var vorhandeneAnf = Daten.Dokumentanforderung.FirstOrDefault(dok => produktAnlage != null && dok.ProduktID == produktAnlage.ID &&
                                    dok.ArtID.First() == BT_ST_DokumentartID.seite_23_Druckausgabe_ohne_Anrede &&
                                    dok.DokumentID.First() == anlageZumAntrag.DruckstueckNummer.ToString());
                                // Only the first matching request is removed. If the list somehow
                                // holds two equal notices, one stays after an untick.
                                if (vorhandeneAnf != null && !drucken)
                                    Daten.Dokumentanforderung.Remove(vorhandeneAnf);
                                // Ticking twice therefore never creates a duplicate, and unticking
                                // a notice that is not present does nothing.
                                if (vorhandeneAnf != null || !drucken)
                                    continue;
                                // Hinweis auch wenn nicht individuell ausgewählt
                                Daten.Dokumentanforderung.Add(
                                    BT_Basis.ErzeugeDokAnfFuerProdukt(BT_ST_DokumentartID.seite_23_Druckausgabe_ohne_Anrede,
                                                                      anlageZumAntrag.DruckstueckNummer,
                                                                      vkpAntrag.Produkt.FirstOrDefault(),
                                                                      BT_ST_Dokumentquelle.Parametrisierung  // 2
                                                                      )
                                    );
                            }
                        }

                        break;

                    // Toggles the consultation form by itself, whether or not GetBeratungsbogenJn
                    // holds. Unticking it also drops a form that was added through "Antrag".
                    case "Beratungsbogen":
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000048704_Beratungsbogen, drucken, Verkaufsproduktlist.FirstOrDefault());
                        break;
                    case "VerzichtetAufErklaerung":
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_06015450000053909_, drucken, Verkaufsproduktlist.FirstOrDefault());
                        break;
                    case "EinwilligungTelefonEmail":
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.einwilligungsanfrage_email, drucken, Verkaufsproduktlist.FirstOrDefault());
                        break;
                    // This case and the similar ones below share one pattern. They take the first
                    // sales product, stop if there is none, and pass its first product, which may
                    // be null for an empty Produkt list, together with the tick state.
                    case "VVGINhaltsverzeichnis":
                        var vkpVvgI = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVvgI == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0410_VVGInhaltsverzeichnis, drucken, vkpVvgI.Produkt.FirstOrDefault());
                        break;

                    case "Produktinformationsblatt":
                        var vkpPib = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpPib == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Produktinformationsblatt, drucken, vkpPib.Produkt.FirstOrDefault());
                        break;

                    case "VertragsspezifischeInformationen":
                        var vkpVvgIII = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVvgIII == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0430_Vertragsspezifische_Informationen, drucken, vkpVvgIII.Produkt.FirstOrDefault());
                        break;
                    case "AllgemeineUndZusaetzlicheInformationen":
                        var vkpVvgII = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVvgII == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0420_Allgemeine_und_Zusaetzliche_Informationen, drucken, vkpVvgII.Produkt.FirstOrDefault());
                        break;

                    case "Vertragsbedingungen":
                        var vkpBed = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpBed == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000048117_Vertragsbedingungen, drucken, vkpBed.Produkt.FirstOrDefault());
                        break;
                    case "VeraenderungsmeldungGruppenvertrag":
                        var vkpVgV = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVgV == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.veraenderungsmeldung_gruppenvert, drucken, vkpVgV.Produkt.FirstOrDefault());
                        break;

                    case "AufnahmeantragUfbUmu":
                        var vkpUfbUmu = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpUfbUmu == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.aufnahmeantrag_erw_bzw_umw_freiwv, drucken, vkpUfbUmu.Produkt.FirstOrDefault());
                        break;

                    // Customer information pages are chosen from the tariff components found
                    // across all products of the first sales product. Each match is passed on to
                    // SetzeKundenInformationen.
                    case "Kundeninformationsseiten":
                        var vkpKuI = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpKuI == null)
                            break;
                        // Only a BT_KrankenProdukt in first position enables this block, and every
                        // SetzeKundenInformationen call gets that first product. The other
                        // products are only tested for components. Note that drucken is not
                        // consulted here: each match is passed with true, so unticking this key
                        // removes nothing.
                        if (vkpKuI.Produkt.FirstOrDefault() is BT_KrankenProdukt krankenProduktKuI)
                        {
                            // Für die Erfordernis der jeweiligen kundeninfo
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatInform()))
                            {
                                // BT_Kundeninformation.KuI_ist
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_ist.ToString(), true, krankenProduktKuI);
                            }

                            // The checks are independent, so one sales product can trigger several
                            // information pages. For example, products with AMED and PEG
                            // components get both KuI_amed and KuI_bkpst.
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatAMED()))
                            {
                                // BT_Kundeninformation.KuI_amed
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_amed.ToString(), true, krankenProduktKuI);
                            }

                            // SUH or VORS on any product leads to the same KuI_bkvst page, and it
                            // is requested once even if both are present.
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatSUH()) ||
                                vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatVORS())
                               )
                            {
                                // BT_Kundeninformation.KuI_bkvst
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_bkvst.ToString(), true, krankenProduktKuI);
                            }

                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatPEG()))
                            {
                                // BT_Kundeninformation.KuI_bkpst
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_bkpst.ToString(), true, krankenProduktKuI);
                            }
                            // SG1, SG2 and SZU share KuI_bkdbt. Any one of them on any product is
                            // enough.
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatSG1()) ||
                                vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatSG2()) ||
                                vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatSZU())
                               )
                            {
                                // BT_Kundeninformation.KuI_bkdbt
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_bkdbt.ToString(), true, krankenProduktKuI);
                            }
                            // ZEP80, ZV and ZR share the Kui_BKST_ZEP800 page.
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatZEP80()) ||
                                vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatZV()) ||
                                vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatZR())
                               )
                            {
                                SetzeKundenInformationen(BT_Kundeninformation.Kui_BKST_ZEP800.ToString(), true, krankenProduktKuI);
                            }

                            // The two tests may be met by different products. For example, a TA
                            // product next to a full-cover product still gets Kui_Ts as long as
                            // any product in the list is not full cover.
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatTA()))
                            {
                                // Only a list in which every BT_KrankenProdukt is full cover
                                // suppresses Kui_Ts.
                                if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && !((BT_KrankenProdukt)p).IstVollversicherung()))
                                {
                                    //BT_Kundeninformation.Kui_Ts
                                    SetzeKundenInformationen(BT_Kundeninformation.Kui_Ts.ToString(), true, krankenProduktKuI);
                                }
                            }
                            // PTF components lead to KuI_pti, and NPV components lead to KuI_rei
                            // in the next check.
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatPTF()))
                            {
                                // BT_Kundeninformation.KuI_pti
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_pti.ToString(), true, krankenProduktKuI);
                            }
                            if (vkpKuI.Produkt.Any(p => p is BT_KrankenProdukt && ((BT_KrankenProdukt)p).HatNPV()))
                            {
                                // BT_Kundeninformation.KuI_rei
                                SetzeKundenInformationen(BT_Kundeninformation.KuI_rei.ToString(), true, krankenProduktKuI);
                            }
                        }
                        break;

                    case "AufnahmeantragBaf":
                        var vkpBaf = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpBaf == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.AufnahmeantragBaf, drucken, vkpBaf.Produkt.FirstOrDefault());
                        break;
                    case "Verbandsprofil":
                        var vkpVerband = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVerband == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Verbandsprofil, drucken, vkpVerband.Produkt.FirstOrDefault());
                        break;
                    case "Mitgliedserklaerung":
                        var vkpVepl = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVepl == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0680_Mitgliedserklaerung, drucken, vkpVepl.Produkt.FirstOrDefault());
                        break;
                    case "MitgliedserklaerungFreiwVers":
                        var vkpMitglKv = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpMitglKv == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0690_MitgliedserklaerungKV, drucken, vkpMitglKv.Produkt.FirstOrDefault());
                        break;

                    case "AngabenFeststellungFamilienvers":
                        var vkpAngabFam = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpAngabFam == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0700_Angaben_Feststellung_Familienver, drucken, vkpAngabFam.Produkt.FirstOrDefault());
                        break;
                    // This toggles the certificate directly with the tick state, passing the first
                    // product. The "Angebot" and "Antrag" cases compute a keep-or-release value
                    // for the same page instead.
                    case "UebertragungswertBescheinigung":
                        var vkpUe = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpUe == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_045460000054090_BescheinigungUebertragungswert, drucken, vkpUe.Produkt.FirstOrDefault());
                        break;
                    case "Dienstleisterliste":
                        var vkpDien = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpDien == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Dienstleisterliste, drucken, vkpDien.Produkt.FirstOrDefault());
                        break;
                    case "AusgabeKompassTabelle":
                        var vkpKompass = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpKompass == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Kompass_Tabelle, drucken, vkpKompass.Produkt.FirstOrDefault());
                        break;
                    case "BkvLeistungsbeschreibung":
                        var vkpBkvLeist = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpBkvLeist == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Leistungsbeschreibung_BKV, drucken, vkpBkvLeist.Produkt.FirstOrDefault());
                        break;
                    case "BkvErfassungsbogen":
                        var vkpBkvErf = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpBkvErf == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Erfassungsbogen_Bkv, drucken, vkpBkvErf.Produkt.FirstOrDefault());
                        break;
                    case "SepaLastschriftmandat":
                        var vkpSepa = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpSepa == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.sepa_lastschriftmandat, drucken, vkpSepa.Produkt.FirstOrDefault());
                        break;
                    // The case key and the SeitenID passed differ in name. The mapping shown here
                    // is what decides which page is requested.
                    case "Datenschutzerklaerung":
                        var vkpDatenschutz = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpDatenschutz == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Anschreiben_EKV, drucken, vkpDatenschutz.Produkt.FirstOrDefault());
                        break;

                    case "VereinbarungGehaltsumwandlung":
                        var vkpVereinbarung = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpVereinbarung == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.vereinbarungGehaltsumwandlung, drucken, vkpVereinbarung.Produkt.FirstOrDefault());
                        break;

                    case "AntragFamilienangehoerige":
                        var vkpFamilienangehoerige = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpFamilienangehoerige == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.antragFamilienangehoerige, drucken, vkpFamilienangehoerige.Produkt.FirstOrDefault());
                        break;

                    case "DatenmeldeblattMitarbeiter":
                        var vkpDatenmeldebatt = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpDatenmeldebatt == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.datenmeldebattMitarbeiter, drucken, vkpDatenmeldebatt.Produkt.FirstOrDefault());
                        break;

                    // The page requested for this key is SeitenID.Bonusplus.
                    case "PolicierungsCheckliste":
                        var vkpCheckliste = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpCheckliste == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Bonusplus, drucken, vkpCheckliste.Produkt.FirstOrDefault());
                        break;

                    case "ProspektBKV":
                        var vkpProspekt = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpProspekt == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Prospekt, drucken, vkpProspekt.Produkt.FirstOrDefault());
                        break;
                    case "KundeninfoBKV":
                        var vkpKundeninfoBkv = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpKundeninfoBkv == null)
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Kundeninfo_BKV, drucken, vkpKundeninfoBkv.Produkt.FirstOrDefault());
                        break;
                    // The three KV82x keys split by component of the first BT_KrankenProdukt.
                    // KV825 covers products with no Care, KOMP or KOMPZ, KV826 covers KOMP or
                    // KOMPZ, and KV827 covers Care.
                    case "KV825":
                        var vkpFzSchein = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpFzSchein == null)
                            break;
                        // The component test uses the first product of type BT_KrankenProdukt,
                        // while the request gets the first product of any type. The two are the
                        // same object only if that first product is a BT_KrankenProdukt.
                        var krankenProdukt = Verkaufsproduktlist.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                        // A sales product with no BT_KrankenProdukt, or one with Care, KOMP or
                        // KOMPZ, leaves the KV825 request untouched on both tick and untick.
                        if (krankenProdukt == null || krankenProdukt.HatCare() || krankenProdukt.HatKOMP() || krankenProdukt.HatKOMPZ())
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0825_FamiliezuschlagScheinselbst, drucken, vkpFzSchein.Produkt.FirstOrDefault());
                        break;
                    case "KV826":
                        var vkpFzScheinKomp = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpFzScheinKomp == null)
                            break;
                        var krankenProduktKomp = Verkaufsproduktlist.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                        // The && binds tighter than ||, so this stops when there is no product or
                        // when the product has neither KOMP nor KOMPZ. For example, a KOMPZ-only
                        // product passes and gets the KV826 page.
                        if (krankenProduktKomp == null || !krankenProduktKomp.HatKOMP() && !krankenProduktKomp.HatKOMPZ())
                            break;
                        // Anlage zum Antrag ...
                        SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0826_FamZuschlag_Anstellung_Komponent, drucken, vkpFzScheinKomp.Produkt.FirstOrDefault());
                        break;
                    // Unlike KV825 and KV826, this case nests its checks instead of breaking
                    // early. The effect is the same: the request is made only for a Care product.
                    case "KV827":
                        var vkpFzScheinAnstellung = Verkaufsproduktlist.FirstOrDefault();
                        if (vkpFzScheinAnstellung != null)
                        {
                            var krankenProduktAnstellung = Verkaufsproduktlist.FirstOrDefault().Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();
                            // A product that has both Care and KOMP qualifies for KV826 and KV827
                            // alike, so both pages can be selected for it.
                            if (krankenProduktAnstellung != null && krankenProduktAnstellung.HatCare())
                                SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.seite_0827_FamZuschlag_Anstellung_Care, drucken, vkpFzScheinAnstellung.Produkt.FirstOrDefault());
                        }
                        break;
                }
            }
        }
    }
}
