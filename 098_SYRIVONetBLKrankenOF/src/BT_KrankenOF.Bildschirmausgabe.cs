/*
 * Builds the on-screen output of a health-insurance quote as ordered lists of BT_AusgabeObjekt: a
 * header that names the tariffs, a body with insurance kind, start date, monthly total, payment
 * mode and one block per product, and a closing part. Header and body both look for the first sale
 * product in Verkaufsproduktlist that holds a BT_KrankenProdukt, and both call SortiereTarife
 * before walking tariffs. The body runs Berechne(false) first and stops with an error block if any
 * message of kind Fehler comes back. It also clears Meldungen on every call. All rows come from
 * BT_BildschirmausgabeFabrik factory methods, and their order in the list is the display order.
 */
namespace SYRIVO.Net.BL.KrankenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using SYRIVO.Net.BL.AntragKranken;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Kranken;
    using SYRIVO.Net.BL.KrankenBasis;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Kranken;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Kranken;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
    using SYRIVO.Net.Global.Meldung;
    using Bildschirmausgabe = SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;

    public partial class BT_KrankenOF : BT_Kranken, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Erstellt den Kopf für die Bildschirmausgabe
        /// </summary>
        /// <returns>Bildschirmausgabe für Überschrift</returns>
        public List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKopf()
        {
            // The list is returned empty when no health product is found, so callers get nothing
            // for the header in that case.
            var list = new List<BT_AusgabeObjekt>();

            // Takes the first sale product whose Produkt list holds any BT_KrankenProdukt; later
            // sale products are not used for the right-side heading.
            BT_Verkaufsprodukt preisListe = (from _v in this.Verkaufsproduktlist
                                             where _v.Produkt.FirstOrDefault(_prod => _prod is BT_KrankenProdukt) != null
                                             select _v).FirstOrDefault();
            // Without a health product there is neither a right-side heading nor a tariff line.
            if (preisListe == null || preisListe.Produkt == null)
            {
                return list;
            }

            var krankenProdukt = preisListe.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault();

            if (krankenProdukt == null)
            {
                return list;
            }

            // The right-side heading is added before the insurance-kind check, so products that
            // are neither full, supplementary nor subsidy cover still get it.
            this.UeberschriftRechteSeite(list, krankenProdukt);

            // Only full cover, supplementary and Beihilfe products go on to the tariff line; any
            // other kind returns with the heading alone.
            if (!krankenProdukt.IstVollversicherung() && !krankenProdukt.IstZusatzversicherung() && !krankenProdukt.IstBeihilfe())
            {
                return list;
            }

            // SortiereTarife runs before the tariffs are gathered, so the header lists them in
            // whatever order it leaves.
            this.SortiereTarife();

            // This reads this.Verkaufsprodukt rather than the preisListe found above, so the
            // tariffs come from that property's products.
            IEnumerable<BT_KrankenProdukt> produkte = this.Verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>();
            var tarifListe = new List<BT_Tarif>();
            // i marks the first product, whose tariffs are taken as they are; later products add
            // only tariffs whose TarifID is not yet listed, e.g. products with tariffs [A, B] and
            // [B, C] give [A, B, C].
            int i = 0;
            foreach (BT_KrankenProdukt p in produkte)
            {
                i++;
                if (i == 1)
                {
                    tarifListe.AddRange(p.Elementarprodukt.OfType<BT_Tarif>());
                }
                else
                {
                    foreach (BT_Tarif t in
                        p.Elementarprodukt.OfType<BT_Tarif>().Where(_tar => tarifListe.All(_tarN => _tarN.TarifID != _tar.TarifID)))
                    {
                        tarifListe.Add(t);
                    }
                }
            }

            string strTarif = string.Empty;
            // Tariffs with no ID or with the 'unbekannt' ID are dropped so they never appear in
            // the text.
            tarifListe.RemoveAll(_tar => string.IsNullOrEmpty(_tar.TarifID) || _tar.TarifID == BT_Tarif.KV_TARIFE.unbekannt.ToString());

            // This and the next three removals share one rule for BCD2K, BCD2F, BCD2I and BCD2R:
            // such a tariff is removed when HoleTagegeld returns null or 0 and kept for any other
            // daily benefit, while all other tariff IDs pass unchanged.
            tarifListe.RemoveAll(delegate(BT_Tarif _tar)
            {
                if (_tar.TarifID == BT_Tarif.KV_TARIFE.BCD2K.ToString())
                {
                    if (!_tar.HoleTagegeld().HasValue || _tar.HoleTagegeld() == 0)
                    {
                        return true;
                    }

                    return false;
                }

                return false;
                });

            tarifListe.RemoveAll(delegate(BT_Tarif _tar)
                {
                    if (_tar.TarifID == BT_Tarif.KV_TARIFE.BCD2F.ToString())
                    {
                        if (!_tar.HoleTagegeld().HasValue || _tar.HoleTagegeld() == 0)
                        {
                            return true;
                        }

                        return false;
                    }

                    return false;
                });

            tarifListe.RemoveAll(delegate(BT_Tarif _tar)
                {
                    if (_tar.TarifID == BT_Tarif.KV_TARIFE.BCD2I.ToString())
                    {
                        if (!_tar.HoleTagegeld().HasValue || _tar.HoleTagegeld() == 0)
                        {
                            return true;
                        }

                        return false;
                    }

                    return false;
                });

            tarifListe.RemoveAll(delegate(BT_Tarif _tar)
                {
                    if (_tar.TarifID == BT_Tarif.KV_TARIFE.BCD2R.ToString())
                    {
                        if (!_tar.HoleTagegeld().HasValue || _tar.HoleTagegeld() == 0)
                        {
                            return true;
                        }

                        return false;
                    }

                    return false;
                });

            // The label is singular for one tariff and plural for more; with none left strTarif
            // stays empty.
            if (tarifListe.Count == 1)
            {
                strTarif = "Tarif: ";
            }
            else if (tarifListe.Count > 1)
            {
                strTarif = "Tarife: ";
            }

            // iCounter puts ", " between entries but not after the last, so tariffs A, B, C give
            // "Tarife: A, B, C", each ID first mapped through KV_TarifID and TarifIdFuerAusgabe.
            int iCounter = 0;
            foreach (BT_Tarif tarif in tarifListe)
            {
                iCounter++;
                strTarif += BT_KrankenBasis.TarifIdFuerAusgabe(BT_KrankenBasis.KV_TarifID(tarif.TarifID));
                if (iCounter < tarifListe.Count)
                {
                    strTarif += ", ";
                }
            }

            // The heading is added even when strTarif is empty.
            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift(strTarif));

            return list;
        }

        /// <summary>
        /// Erstellt das Ende der Bildschirmausgabe
        /// </summary>
        /// <returns>Bildschirmausgabe für das Ende einer Bildschirmausgabe</returns>
        public List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeEnde()
        {
            // Six blank lines are always returned; the partner heading and logo follow only for
            // glasses insurance.
            var list = new List<BT_AusgabeObjekt>
                {
                    Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile(),
                    Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile(),
                    Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile(),
                    Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile(),
                    Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile(),
                    Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile()
                };

            if (!this.Antrag.IstBrilleVersicherung())
            {
                return list;
            }

            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Ueberschrift("in Kooperation mit"));
            list.Add(new BT_GraphikObjekt("Res/RechteSeite/KV_LogoBrillenversicherung.png", HorizontaleAusrichtung.Zentriert, 5));
            return list;
        }

        public virtual List<BT_AusgabeObjekt> ErzeugeBildschirmausgabe()
        {
            // The body always starts with one blank line, even when it ends in the error block.
            List<BT_AusgabeObjekt> list = new List<BT_AusgabeObjekt>() { Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile() };

            // Meldungen is created if missing and cleared, so afterwards it holds only what this
            // run adds.
            if (this.Meldungen == null)
            {
                this.Meldungen = new BT_List<IBT_Meldung>();
            }

            this.Meldungen.Clear();
            // Only messages of kind Fehler from Berechne(false) are kept; if any exist, the output
            // is the leading blank line plus the block from BausteinFehlerBerechnung, and nothing
            // is sorted or listed.
            List<IBT_Meldung> meldungen = this.Berechne(false).Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler).ToList();

            if (meldungen.Any())
            {
                list.AddRange(BausteinFehlerBerechnung(meldungen));
                return list;
            }

            // Products and tariffs are sorted only after a calculation without errors, and before
            // the loops below, so the product blocks follow the sorted order.
            this.SortiereProdukte();
            this.SortiereTarife();

            var produkteSortiert = this.Verkaufsproduktlist;

            var vPreisliste = (from _v in this.Verkaufsproduktlist
                               where _v.Produkt.FirstOrDefault(_prod => _prod is BT_KrankenProdukt) != null
                               select _v).FirstOrDefault();

            if (vPreisliste == null)
            {
                return list;
            }

            // Unlike the header, this needs a health product with at least one elementary product;
            // when none exists krankenProdukt is null and the headline, start date and
            // payment-mode rows are skipped.
            var krankenProdukt =
                vPreisliste.Produkt.FirstOrDefault(_prod => _prod is BT_KrankenProdukt && _prod.Elementarprodukt.Count > 0) as
                BT_KrankenProdukt;

            if (krankenProdukt != null)
            {
                if (krankenProdukt.Versicherungsart != null)
                {
                    // A Versicherungsart other than the three listed adds no expander heading.
                    switch (krankenProdukt.Versicherungsart)
                    {
                        case BT_ST_KVVersicherungart.Zusatzversicherung:
                            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftExpander("Krankenzusatzversicherung",null));
                            break;
                        case BT_ST_KVVersicherungart.Vollversicherung:
                            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftExpander("Private Krankheitskostenvollversicherung",null));
                            break;
                        case BT_ST_KVVersicherungart.Beihilfe:
                            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.UeberschriftExpander("Beihilfeversicherung",null));
                            break;
                    }
                }

                list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());

                // For glasses insurance a blank line takes the place of the start-date row.
                if (this.Antrag.IstBrilleVersicherung())
                {
                    list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
                }
                else
                {
                    if (krankenProdukt.Beginn_DateTime.HasValue)
                    {
                        list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1Normal(
                            "Versicherungsbeginn",
                            string.Format("{0:dd.MM.yyyy}", krankenProdukt.Beginn_DateTime)));
                    }
                }
            }

            // Collects each insured person once across all health products that have elementary
            // products; List.Contains uses the type's equality to spot repeats.
            List<BT_VersichertePerson> vPersonen = new List<BT_VersichertePerson>();
            foreach (BT_Verkaufsprodukt verkaufsprodukt in this.Verkaufsproduktlist)
            {
                foreach (BT_KrankenProdukt produkt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                {
                    if (produkt.Elementarprodukt == null || produkt.Elementarprodukt.Count == 0)
                    {
                        continue;
                    }

                    foreach (BT_VersichertePerson person in produkt.VersichertePerson)
                    {
                        if (!vPersonen.Contains(person))
                        {
                            vPersonen.Add(person);
                        }
                    }
                }
            }

            BT_Verkaufsprodukt preisListe = this.Verkaufsproduktlist.FirstOrDefault();

            // The monthly total is shown only when an insured person exists and the first premium
            // of the first sale product is above zero; the inner conditional repeats that test, so
            // a zero amount is never printed.
            if (preisListe != null && vPersonen.Count > 0 && preisListe.Beitrag != null && preisListe.Beitrag.Count > 0
                && preisListe.Beitrag[0].Betrag > 0 && this.Verkaufsproduktlist != null)
            {
                BT_Verkaufsprodukt preisliste = this.Verkaufsproduktlist.FirstOrDefault();
                list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.Tabelle1Fett(
                    "Gesamtbeitrag monatlich",
                    (preisliste != null && preisliste.Beitrag.Count > 0 && preisliste.Beitrag[0].Betrag > 0) ? preisliste.Beitrag[0].Betrag : 0,
                    true));
            }

            // Monthly payment needs no extra row; any other chosen payment mode adds one from
            // ZahlweisenZeile.
            if (krankenProdukt != null && krankenProdukt.GewuenschteZahlungsweise.HasValue
                && krankenProdukt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
            {
                list.Add(this.ZahlweisenZeile(krankenProdukt));
            }

            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());

            // iProduktCounter runs across the products of all sale products and is passed to
            // ErzeugeAusgabeFuerPerson; products without elementary products are skipped and do
            // not advance it.
            int iProduktCounter = 0;
            foreach (BT_Verkaufsprodukt verkaufsprodukt in produkteSortiert)
            {
                // iPersonenCounter restarts for each sale product and rises for every insured
                // person who is child, foster child or stepchild of the partner VN_ID, so two such
                // children get 1 and 2 when GetKundenbezeichnung builds their names.
                int iPersonenCounter = 0;
                foreach (BT_KrankenProdukt produkt in verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>())
                {
                    if (produkt.Elementarprodukt == null || produkt.Elementarprodukt.Count == 0)
                    {
                        continue;
                    }

                    var strName = string.Empty;

                    if (!this.Antrag.IstBrilleVersicherung())
                    {
                        foreach (BT_VersichertePerson vPerson in produkt.VersichertePerson)
                        {
                            BT_Person partner = (BT_Person)this.HolePartner(vPerson.PartnerID);
                            if (partner.Partnerbeziehung != null &&
                                partner.Partnerbeziehung.Any(
                                    _bez =>
                                    (_bez.Art == BT_EnumPartnerbeziehungBasis.Kind_03 ||
                                     _bez.Art == BT_EnumPartnerbeziehungBasis.Pflegekind_05 ||
                                     _bez.Art == BT_EnumPartnerbeziehungBasis.Stiefkind_04) && _bez.PartnerID == this.VN_ID))
                            {
                                iPersonenCounter++;
                            }

                            // strName is overwritten for each person, so with several insured
                            // persons on one product the caption names the last one.
                            strName = this.GetKundenbezeichnung(partner, (!this.Antrag.IstBrilleVersicherung()), iPersonenCounter);
                        }

                        // Outside glasses insurance each product's output is wrapped in an
                        // expander titled "Angebot für" plus the name; for glasses insurance it is
                        // added to the list directly.
                        var krankenAnbieter = new BT_ExpanderObjekt { AnzeigeText = "Angebot für " + strName };
                        krankenAnbieter.KindAusgabeObjekte.AddRange(this.ErzeugeAusgabeFuerPerson(produkt, iProduktCounter));
                        list.Add(krankenAnbieter);
                    }
                    else
                    {
                        list.AddRange(this.ErzeugeAusgabeFuerPerson(produkt, iProduktCounter));
                    }

                    iProduktCounter++;
                }

                // When no health product was found above, one is looked up per collected person
                // through HoleKrankenProdukt; if that also fails an exception is thrown, which can
                // only happen while at least one sale product is iterated.
                if (krankenProdukt == null)
                {
                    foreach (BT_VersichertePerson vPerson in vPersonen)
                    {
                        krankenProdukt = this.HoleKrankenProdukt(vPerson.PartnerID, null);
                        if (krankenProdukt != null)
                        {
                            break;
                        }
                    }

                    if (krankenProdukt == null)
                    {
                        throw new NotImplementedException("ErzeugeBildschirmausgabe benötigt ein gültiges KrankenProdukt!");
                    }
                }
            }

            // Despite its name istAngestellter is true when any person in PartnerListe is
            // self-employed or freelance; it only steers the notice block below.
            bool istAngestellter = this.PartnerListe.OfType<BT_Person>().Any(_pers => _pers.Berufstaetigkeit != null &&
                                                                                     (_pers.Berufstaetigkeit.StellungImBeruf ==
                                                                                      BT_EnumStellungImBerufBasis.
                                                                                          Selbststaendiger_04 ||
                                                                                      _pers.Berufstaetigkeit.StellungImBeruf ==
                                                                                      BT_EnumStellungImBerufBasis.
                                                                                          Freiberufler_05)
                                );

            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());

            // The notice block writes its rows straight into list, between the two pairs of blank
            // lines.
            BausteinHinweisBuergerentlastungsgesetz(list, this.Verkaufsprodukt, istAngestellter);

            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());
            list.Add(Bildschirmausgabe.BT_BildschirmausgabeFabrik.LeerZeile());

            // The agent info expander is added only when a health product exists, its
            // WeitereBerechnungsgrundlage is not unbekannt_00, and the quote is not glasses
            // insurance.
            if (krankenProdukt != null && (krankenProdukt.WeitereBerechnungsgrundlage != BT_ST_WeitereBerechnungsgrundlage.unbekannt_00) && !this.Antrag.IstBrilleVersicherung())
            {
                this.ExpanderVermittlerInfo(this.TAA, list);

            }            

            return list;
        }
    }
}
