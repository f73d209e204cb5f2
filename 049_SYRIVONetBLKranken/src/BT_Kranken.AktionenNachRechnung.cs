namespace SYRIVO.Net.BL.Kranken
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Kranken;

    /// <summary>
    /// Klasse für die Tarifierung von Produkten (kvv)
    /// </summary>
    public partial class BT_Kranken : BT_KrankenBasis
    {
        /// <summary>
        /// trägt die Berechnungsergebnisse in das GeschVorg ein. Aufruf erst nach dem Kopieren in DB
        /// </summary>
        /// <param name="_aufrufAusBerechnung">Flag, ob von Berechnung aufgerufen wird</param>
        public virtual void AktionenNachRechnung(bool _aufrufAusBerechnung = false)
        {
            // The tariff ID is converted for output only after a calculation and only when
            // TarifIDModifiziert is set. Calling this twice would convert an already converted ID
            // again.
            if (_aufrufAusBerechnung && TarifIDModifiziert)
            {
                // kv spezifisch: Umrechnung Tarifid für die Ausgabe
                foreach (BT_Verkaufsprodukt vkp in Verkaufsproduktlist)
                {
                    foreach (BT_KrankenProdukt product in vkp.Produkt.OfType<BT_KrankenProdukt>())
                    {
                        foreach (BT_Tarif tarif in product.Elementarprodukt.OfType<BT_Tarif>())
                        {
                            tarif.TarifID = TarifIdFuerAusgabe(KV_TarifID(tarif.TarifID));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setzen der GewuenschteZahlungsweise aller Tarife zur Gewünschten Zahlungsweise des Produktes
        /// </summary>
        /// <param name="_produkt">das Produkt bei dem die Zahlweise gesetzt wird</param>
        private static void SetzeZahlweiseInAlleTarife(BT_KrankenProdukt _produkt)
        {
            foreach (BT_Tarif tar in _produkt.Elementarprodukt.OfType<BT_Tarif>())
            {
                tar.GewuenschteZahlungsweise = _produkt.GewuenschteZahlungsweise;
            }
        }

        /// <summary>
        /// Übernahme des Zuschlags aus aus der erfassten Risikoprüfung auf das ungeprüfte Produkt
        /// </summary>
        /// <param name="_produkt">das Produkt welches tarifiert wird</param>
        /// <param name="_immerUebernehmen">übernimmt unabhängig vom Recht immer den Zuschlag, z.B.: wenn aus MDE aufgerufen</param>
        private void UebernehmeZuschlaegeAusRisikopruefung(BT_KrankenProdukt _produkt, bool _immerUebernehmen = false)
        {
            if (_immerUebernehmen || GesundheitspruefungErlaubt(AktuellerBenutzer))
            {
                // Surcharges are only taken over from an application (BT_Antrag) that has
                // additional data. For a quote, or when no risk check exists, existing conditions
                // stay untouched.
                if (TAA is BT_Antrag && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten != null && ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.Count > 0)
                {
                    BT_Antragspruefung oPruefung = ((BT_Antrag)TAA).ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault(_z => _z.ArtID == BT_ST_ArtAntragspruefung.Normrisikopruefung);

                    if (oPruefung != null && oPruefung.Pruefergebnis != null && oPruefung.Pruefergebnis.Count > 0)
                    {
                        // The result is cloned so that the capping below, which may change it
                        // through ref, does not alter the stored check result.
                        BT_Pruefergebnis oPruefergebnis = oPruefung.Pruefergebnis[0].Clone() as BT_Pruefergebnis;
                        BT_ST_ArtPruefergebnis pruefErg = BT_ST_ArtPruefergebnis.Nichts;

                        if (!_immerUebernehmen)
                        {
                            //// Der Pruefergebnise müssen angepasst werden um die Pruefung neu zu bestimmen
                            ErgebnisDeckelungWegenZahnangaben(ref oPruefergebnis); // hier wird ggf. noch das Ergebnis geändert wenn Zahnbefragung noch nicht gemacht wurde

                            // hier wird nicht wieder ein Abbruch des Verkaufsproduktes ausgelöst
                            pruefErg = ErgebnisdeckelungPruefergebnis(oPruefergebnis);
                        }

                        // With _immerUebernehmen the capping is skipped and pruefErg stays Nichts,
                        // so the surcharge is always taken over. Otherwise a capped result of
                        // Abbruch or Beratungsbedarf strips the risk surcharges from all tariffs
                        // instead.
                        if (_immerUebernehmen || (pruefErg != BT_ST_ArtPruefergebnis.Ablehnung && pruefErg != BT_ST_ArtPruefergebnis.Pruefung))
                        {
                            // The person is matched only against the first insured person of the
                            // product. If no result exists for that person, the tariffs keep their
                            // existing conditions unchanged.
                            BT_PruefergebnisJeVP oPruefergebnisJeVP = oPruefergebnis.PruefergebnisJeVP.Where(_p => _p.BetroffenePerson.PartnerID == _produkt.VersichertePerson[0].PartnerID).FirstOrDefault();
                            if (oPruefergebnisJeVP != null)
                            {
                                foreach (BT_Tarif tar in _produkt.Elementarprodukt.OfType<BT_Tarif>())
                                {
                                    // Entferne alle RisikoZuAbschlag, wenn keine der Prüfungen einen ergibt
                                    BT_Kondition alleAbschlaege = tar.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag).FirstOrDefault();
                                    if (alleAbschlaege != null)
                                    {
                                        // The old risk surcharge is removed before the new one is
                                        // added, so that repeated runs do not stack surcharges.
                                        // Only the first matching condition is removed.
                                        tar.Kondition.Remove(alleAbschlaege);
                                    }

                                    BT_PruefergebnisJeTarif oPruefergebnisJeTarif = oPruefergebnisJeVP.PruefergebnisJeTarif.Where(_pt => _pt.ProduktID == tar.ID).FirstOrDefault();

                                    // With _immerUebernehmen the branch is taken even without a
                                    // per-tariff result, but the null checks below then add
                                    // nothing. The surcharge has already been removed above, so
                                    // the tariff ends up without one.
                                    if (_immerUebernehmen || (oPruefergebnisJeTarif != null && oPruefergebnisJeTarif.ArtID != null && oPruefergebnisJeTarif.ArtID == BT_ST_ArtPruefergebnis.erhöhtes_Risiko_Angebot))
                                    {
                                        // Only the first two conditions of the per-tariff result
                                        // are examined, and each is taken over only if it is a
                                        // RisikoZuAbschlag. The condition objects themselves are
                                        // added to the tariff after ManuelleErfassung is set to
                                        // false, so a later run without permission can remove them
                                        // again.
                                        if (oPruefergebnisJeTarif != null && oPruefergebnisJeTarif.Kondition != null && oPruefergebnisJeTarif.Kondition.Count > 0 && oPruefergebnisJeTarif.Kondition[0].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                                        {
                                            oPruefergebnisJeTarif.Kondition[0].ManuelleErfassung = false;
                                            tar.Kondition.Add(oPruefergebnisJeTarif.Kondition[0]);
                                        }
                                        if (oPruefergebnisJeTarif != null && oPruefergebnisJeTarif.Kondition != null && oPruefergebnisJeTarif.Kondition.Count > 1 && oPruefergebnisJeTarif.Kondition[1].ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag)
                                        {
                                            oPruefergebnisJeTarif.Kondition[1].ManuelleErfassung = false;
                                            tar.Kondition.Add(oPruefergebnisJeTarif.Kondition[1]);
                                        }
                                    }
                                    else
                                    {
                                        // RisikoZuAbschlag nicht übernehmen
                                        BT_Kondition aufschlag = tar.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag).FirstOrDefault();

                                        if (aufschlag != null)
                                        {
                                            tar.Kondition.Remove(aufschlag);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (BT_Tarif tar in _produkt.Elementarprodukt.OfType<BT_Tarif>())
                            {
                                BT_Kondition oAlterZuschlag = tar.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag).FirstOrDefault();

                                if (oAlterZuschlag != null)
                                {
                                    tar.Kondition.Remove(oAlterZuschlag);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (BT_Tarif tar in _produkt.Elementarprodukt.OfType<BT_Tarif>())
                {
                    BT_Kondition zuschlagAlt = tar.Kondition.Where(_k => _k.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag).FirstOrDefault();

                    if (zuschlagAlt != null)
                    {
                        // Only surcharges with ManuelleErfassung explicitly false are removed,
                        // that is those taken over from a check. Manually entered ones and ones
                        // with ManuelleErfassung null stay on the tariff.
                        if (zuschlagAlt.ManuelleErfassung != null && zuschlagAlt.ManuelleErfassung == false)
                        {
                            tar.Kondition.Remove(zuschlagAlt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Setzen der Tarifgeneration
        /// </summary>
        /// <param name="_tarif">der zu berechnende Tarif</param>
        private static void SetzeTarifgeneration(BT_Tarif _tarif)
        {
            // Only the listed MediOpt tariff IDs get generation 2008; every other ID, including
            // unknown ones, falls back to 2012.
            if (_tarif.TarifID == BT_Tarif.KV_TARIFE.MediOptimKVLGAONL.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.UKMediOptimKVLGAONL.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.MediOptimMaxKVLGAONL.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.MediOptimSTKVLGAONL.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.MediOptimSTxKVLGAONL.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.MediOptimKVPremiumLGAONL.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.MediOptimKV.ToString()
                || _tarif.TarifID == BT_Tarif.KV_TARIFE.UKMediOptimKV.ToString())
            {
                _tarif.Tarifgeneration = BT_EnumTarifgenerationErweitert._2008;
            }
            else
            {
                _tarif.Tarifgeneration = BT_EnumTarifgenerationErweitert._2012;
            }
        }

        /// <summary>
        /// setzen des gesetzten Karenzzeitfeldes abhängig vom Tarif
        /// </summary>
        /// <param name="_tarif">der zu berechnende Tarif</param>
        private static void SetzeKarenzzeit(BT_Tarif _tarif)
        {
            _tarif.SetKarenzzeit(_tarif.GetKarenzzeitAusTarifID());
        }

        /// <summary>
        /// setzt das Beginndatum im VP und im Produkt (weil die Ausgabe dort die Beiträge holt)
        /// </summary>
        /// <param name="_vkp">das zu tarifierend Verkaufsprodukt</param>
        private static void SetzeBeginnDatum(BT_Verkaufsprodukt _vkp)
        {
            // das Beginndatum aus dem ersten oder einzigen Produkt in den VkP übernehmen wenn im VkP nicht vorhanden
            if (!_vkp.Beginn_DateTime.HasValue && _vkp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault() != null)
            {
                // The product start date is taken over only when the sales product has none. If
                // the first product has no date either, the sales product stays without one.
                _vkp.Beginn_DateTime = _vkp.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault().Beginn_DateTime;
            }

            foreach (BT_Produkt produkt in _vkp.Produkt)
            {
                // nur setzen, wenn noch kein Beginndatum vorhanden ist
                if (!produkt.Beginn_DateTime.HasValue)
                {
                    // The start date is passed down from sales product to product to elementary
                    // product. Existing dates are never overwritten, so values deeper down may
                    // differ from the sales product.
                    produkt.Beginn_DateTime = _vkp.Beginn_DateTime;
                }

                foreach (BT_Elementarprodukt ep in produkt.Elementarprodukt)
                {
                    // nur setzen, wenn noch kein Beginndatum vorhanden ist
                    if (!ep.Beginn_DateTime.HasValue)
                    {
                        ep.Beginn_DateTime = produkt.Beginn_DateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Methode zum Schreiben der NUR fehlerfreien XML Datei (Baustein 58)
        /// </summary>
        /// <param name="_dateiName">Die auszugebende Datei</param>
        /// <returns>Die Auszugebenden Fehlermeldungen</returns>
        private IEnumerable<SYRIVO.Net.Global.Meldung.IBT_Meldung> SchreibeXML(string _dateiName)
        {
            List<SYRIVO.Net.Global.Meldung.IBT_Meldung> fehlermeldungen = new List<Global.Meldung.IBT_Meldung>();
            return fehlermeldungen;
        }

        /// <summary>
        /// Die eigentlich Tarifierung gegen den Koko-Server
        /// </summary>
        /// <param name="_ohnePruefungMitZuschlagAusGP">wenn kein Ergebnis aus der Prüfung vorhanden ist, kann mit dem Zuschlag ohne Prüfung direkt berechnet werden, das Prüfergebnis. Mit dieser Methode wird der Zuschlag direkt übernommen</param>
        /// <param name="_ohnePruefungTarifKombi">Flag ob die Tarifkombiprüfung gemacht werden soll</param>
        /// <returns>eine Liste mit Meldungen oder Null, wenn alles in Ordnung ist.</returns>
        public IEnumerable<SYRIVO.Net.Global.Meldung.IBT_Meldung> Berechne(bool _ohnePruefungMitZuschlagAusGP = false, bool _ohnePruefungTarifKombi = false)
        {
            // Runs before the business-insurance check, so the preparatory actions also happen for
            // IstBKv, which returns null without producing messages.
            AktionenVorRechnung(_ohnePruefungMitZuschlagAusGP, true);

            if (TAA.IstBKv())
            {
                BerechneBetrieblicheDaten();
                return null;
            }

            if (Meldungen == null)
            {
                Meldungen = new BT_List<SYRIVO.Net.Global.Meldung.IBT_Meldung>();
            }

            // Existing error messages stop the calculation before any premium is deleted, so the
            // stored premiums stay as they were.
            if (FehlerMeldungen.Count() > 0)
            {
                AktionenNachRechnung(true);
                return FehlerMeldungen;
            }

            if (_ohnePruefungMitZuschlagAusGP || PruefeErfassung(_ohnePruefungTarifKombi))
            {
                try
                {
                    // Anzahl der Beitraege aufnehmen
                    BT_BTRG oBTRG = GetBeitraege();

                    // BTR_Blöcke ausleeren
                    EntferneBeitraege();

                    // wichtig!!! vor den Berechnungen neue Beiträge anlegen!
                    BestueckeTarifBeitraege(oBTRG);

                    // gesetzliche Zl-Kalkulation in Tarif setzen und Ergebnis holen
                    gesetzlZuschlag(oBTRG);

                    // Ges. Zl und Antibonus und Management-Malus  geht in Tarif-Brutto ein!
                    GenTarifBrutto();

                    // Beiträge aufsummieren
                    SumBeitraege();
                    // Antived(Teuerungsanteil) und Steuer auf das gesamte Produkt berechnen
                    berechneAPSumme();

                    BerechnungSteuerlichAbsetzbarenBetrag();
                }
                catch (Exception ex)
                {
                    // Any exception in the calculation steps is turned into an error message of
                    // kind _40 carrying the full exception text. The premiums may then be partly
                    // cleared or recalculated.
                    MeldungHinzufuegen(SYRIVO.Net.Global.BT_Singleton<SYRIVO.Net.Global.Meldung.BT_MeldungsFactory>.Instance.GetBT_Meldung(SYRIVO.Net.Global.Meldung.BT_ST_Meldungsart.Fehler, SYRIVO.Net.Global.Meldung.BT_ST_Meldung._40, ex.ToString()));

                    AktionenNachRechnung(true);
                    return Meldungen;
                }

                AktionenNachRechnung(true);
                return Meldungen;
            }
            else
            {
                AktionenNachRechnung(true);
                return Meldungen;
            }
        }

        /// <summary>
        /// Löscht die Beiträge und verschiedene Konditionen aus der Datenstruktur, so daß bei Wiederholung der Berechnung (erneute Erfassung)
        /// das Ergebnis nicht akkumuliert wird
        /// </summary>
        protected void EntferneBeitraege()
        {
            // Beiträge und Konditionen der Struktur löschen
            foreach (BT_Verkaufsprodukt vkp in Verkaufsproduktlist)
            {
                // The sales product loses all premiums and conditions, while products and
                // elementary products keep their Wunschbeitrag.
                vkp.Beitrag.Clear();
                vkp.Kondition.Clear();

                foreach (BT_KrankenProdukt oProdukt in vkp.Produkt.OfType<BT_KrankenProdukt>())
                {
                    // Wunschbeitrag vom Vertrieb darf nicht gelöscht werden
                    BT_Beitrag oWunschbeitrag = null;
                    if (oProdukt.VorgabeArt != null)
                    {
                        // The product's Wunschbeitrag is kept only when VorgabeArt is set;
                        // otherwise it is cleared with the rest. On elementary products it is
                        // always kept.
                        oWunschbeitrag = oProdukt.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                    }
                    oProdukt.Beitrag.Clear();
                    if (oWunschbeitrag != null)
                    {
                        oProdukt.Beitrag.Add(oWunschbeitrag);
                    }

                    oProdukt.Kondition.Clear();
                    foreach (BT_Elementarprodukt ep in oProdukt.Elementarprodukt)
                    {
                        // Wunschbeitrag vom Vertrieb darf nicht gelöscht werden
                        BT_Beitrag oWunschbeitrag2 = ep.Beitrag.FirstOrDefault(_beitrag => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                        ep.Beitrag.Clear();
                        if (oWunschbeitrag2 != null)
                        {
                            ep.Beitrag.Add(oWunschbeitrag2);
                        }

                        // alle Konditionen außer prozentualen Risikozuschlägen entfernen, der gesetzliche Zuschlag bleibt erhalten
                        BT_Kondition oZuschlagNeu = ep.Kondition.OfType<BT_Kondition>().FirstOrDefault(k => k.KategorieID == BT_EnumKategorieIDBasis.Zuschlag
                            && k.ArtID == BT_EnumKonditionBasis.GesetzlicherZuAbschlag
                            && k.Werteinheit == BT_ST_Werteinheit.Prozent_10);
                        // Removes every condition that is not a percentage RisikoZuAbschlag,
                        // including the GesetzlicherZuAbschlag captured above, which is why that
                        // one is re-added afterwards. Percentage risk surcharges survive so that a
                        // repeated calculation does not lose them, while all other conditions are
                        // rebuilt by the calculation.
                        ep.Kondition.RemoveAll(_kon => _kon.ArtID != BT_EnumKonditionBasis.RisikoZuAbschlag || _kon.Werteinheit != BT_ST_Werteinheit.Prozent_10);

                        if (oZuschlagNeu != null)
                        {
                            ep.Kondition.Add(oZuschlagNeu);
                        }
                    }
                }
            }
        }
    }
}
