/*
 * Builds screen output objects that break an offer's premium into its parts and, in debug builds,
 * list the current user's details. ExpanderBeitragszusammensetzung first asks
 * ExpanderBeitragszusammensetzungAnzeigen whether a breakdown is worth showing. If so, it fills a
 * collapsed expander with a table from ErzeugtBeitragszusammensetzungTabelle for the given TAA,
 * plus a second table headed for the spouse when the class's own TAA has further TAAs. The table
 * builder writes life, health and accident sections in that order. Each section has a heading
 * naming the payment mode, a header row, rows from per-product helpers and, when there is more
 * than one row, a sum row. All methods append to, or return, lists of BT_AusgabeObjekt that the
 * caller places on screen.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;


namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    ///  @ingroup Nstart
    ///  @brief Vorhandene Beratungsarten: Panorama, Panorama Kompakt, Panorama unter Einbeziehung von Ehegatten, BU-kompass
    /// 
    ///  Diese Klasse implementiert den Interface-Contract IBT_Oberflaechensteuerung, der die vorhandene Steuerungslogik 
    ///  fuer die verschiedenen Beratungsarten bereitsellt.
    /// </summary>
    /// 

    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {

        /// <summary>
        /// Erstellt Debugausgabe für den aktuellen Benutzer
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_aktuellerBenutzer"></param>
        [Conditional("DEBUG")]
        public void DebugBildschirmausgabeAktuellerBenutzer(List<BT_AusgabeObjekt> _ausgabeListe, Benutzerverwaltung.Contracts.IBT_Benutzer _aktuellerBenutzer)
        {
            // When BT_BasisOF.NoDebugShit() returns true the method adds nothing, even in a debug
            // build; the Conditional attribute only removes calls from builds compiled without the
            // DEBUG symbol.
            if (BT_BasisOF.NoDebugShit())
                return;

            // A null user leaves the list unchanged, so no empty debug expander appears.
            if (_aktuellerBenutzer == null)
                return;

            //#102 User Info
            BT_ExpanderObjekt ki = new BT_ExpanderObjekt();
            ki.AnzeigeText = "Infos zum Aktuellen Benutzer (DEBUG)";
            // The debug expander starts collapsed so it does not push the regular output down.
            ki.ExpanderZu = true;
            _ausgabeListe.Add(ki);

            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Vorname: ", _aktuellerBenutzer.Vorname,true,true));
            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Nachname: ", _aktuellerBenutzer.Nachname, true, true));
            // Agenturnummer is an object whose own Agenturnummer member holds the text; its row is
            // skipped when the object is null, while the name and Fremdnummer rows are written
            // whatever their values.
            if (_aktuellerBenutzer.Agenturnummer != null)
            {
                ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Agenturnummer: ", _aktuellerBenutzer.Agenturnummer.Agenturnummer, true, true));
            }
            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Fremdnummer: ", _aktuellerBenutzer.Fremdnummer, true, true));
            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            #region Rechte
            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Rechte:"));
            
                // Each right gives a Name row, an Id row only when Id is not null, and a blank
                // separator line; with no rights a single "Keine Rechte!" row with a dash is
                // written instead, so the heading always has content below it.
                if (_aktuellerBenutzer.Rechte.Count > 0)
                {
                    foreach (var element in _aktuellerBenutzer.Rechte)
                    {
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Name: ", element.Name, true, true));
                        if(element.Id != null)
                        {
                            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Id: ", element.Id.ToString(), true, true));
                        }
                        
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }
                }
                else
                {
                    ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Keine Rechte!", "-",true,true));
                    ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            #endregion

            #region Tarife
            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Tarife:"));
                // Tariffs follow the same pattern as rights, with Name and Beschreibung rows per
                // tariff and the "Keine Tarife!" placeholder for an empty collection.
                if (_aktuellerBenutzer.Tarife.Count > 0)
                {
                    foreach (var element in _aktuellerBenutzer.Tarife)
                    {
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Name: ", element.Name, true, true));
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Beschreibung: ", element.Beschreibung, true, true));
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }
                }
                else
                {
                    ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Keine Tarife!", "-", true, true));
                    ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            #endregion

            #region Depots
            ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Depots:"));
                // Depots add three rows each, with Depotnummer turned into text via ToString, and
                // use the same placeholder pattern when there are none.
                if (_aktuellerBenutzer.Depots.Count > 0)
                {
                    foreach (var element in _aktuellerBenutzer.Depots)
                    {
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Depot-Nr: ", element.Depotnummer.ToString(), true, true));
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Depottext: ", element.Depottext, true, true));
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Beschreibung: ", element.Beschreibung, true, true));
                        ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }
                }
                else
                {
                    ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TextTabelleSchmal23("Keine Depots!", "-", true, true));
                    ki.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
            #endregion

        }

        // gemeinsame Txtausgabe

        #region Expander Beitragszussammensetzung - Allgemeine Methoden
        private bool ExpanderBeitragszusammensetzungAnzeigen(BT_TAA _taa)
        {

            //Prüfen, ob Werte da sind
            List<BT_Produkt> lebenprodukte = _taa.GetLebenProdukte();
            // All three product lists come from the given TAA; the checks below only use Count and
            // Any, so an empty list simply fails its test.
            List<BT_SUHVersicherung> unfallprodukte = _taa.GetUnfallProdukte();
            List<BT_KrankenProdukt> krankenprodukte = _taa.GetKrankenProdukte();

            //Ablaufplan 1
            bool hatZusatzversicherungen = lebenprodukte.Any(_produkt => _produkt.HatZusatzversicherungen());

            //Ablaufplan 2
            bool mehrerehauptversicherung = lebenprodukte.Count(_produkt => _produkt.HatHauptversicherung()) > 1;

            #region Ergebnis-Switch
            //Es gibt nur Rente / Kapital in erster Rate -> kein Expander anzeigen
            if (unfallprodukte.Count > 0) { return true; }
            // Like accident products on the line above, any health product on its own is enough to
            // show the breakdown, whatever the life products look like.
            if (krankenprodukte.Count > 0) { return true; }
            // Life products only count when at least one has riders or more than one has a main
            // insurance. Example: one life product with a main insurance, no riders and no health
            // or accident products gives false, and no expander is shown.
            if (lebenprodukte.Count > 0 && (hatZusatzversicherungen || mehrerehauptversicherung)) { return true; }

            // Also reached when all three lists are empty.
            return false;
            #endregion
        }


        /// <summary>
        /// Adds nothing to _kurzAusgabe when ExpanderBeitragszusammensetzungAnzeigen returns false
        /// for _taa.
        /// </summary>
        public void ExpanderBeitragszusammensetzung(BT_TAA _taa, List<BT_AusgabeObjekt> _kurzAusgabe)
        {
            if (ExpanderBeitragszusammensetzungAnzeigen(_taa))
            {
                BT_ExpanderObjekt kurz = new BT_ExpanderObjekt();
                kurz.AnzeigeText = "Beitragszusammensetzung";
                kurz.ExpanderZu = true;
                string ueberschriftBeitragsaufteilung = "Teilbeiträge in EUR";
                //, was kommt in die Aufsplittung
                BT_TAA gefundenetaa = base.TAA.WeitereTAAs.FirstOrDefault();
                // The spouse check uses the first entry of base.TAA.WeitereTAAs, not of _taa; when
                // one exists the first heading gets " (Kunde)" and a second table is built from
                // that TAA.
                if (gefundenetaa != null)
                {
                    ueberschriftBeitragsaufteilung = ueberschriftBeitragsaufteilung + " (Kunde)";
                }
                kurz.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(ueberschriftBeitragsaufteilung));
                kurz.KindAusgabeObjekte.AddRange(ErzeugtBeitragszusammensetzungTabelle(_taa));

                // The spouse table follows the customer table, separated by a blank line and its
                // own bold heading.
                if (gefundenetaa != null)
                {
                    ueberschriftBeitragsaufteilung = "Teilbeiträge in EUR (Ehegatte)";
                    kurz.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    kurz.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(ueberschriftBeitragsaufteilung));
                    kurz.KindAusgabeObjekte.AddRange(ErzeugtBeitragszusammensetzungTabelle(gefundenetaa));
                }
                // The expander is added to _kurzAusgabe only after both tables are in place.
                _kurzAusgabe.Add(kurz);
            }
        }

        /// <summary>
        /// Returns a flat row list for one TAA: life, then health, then accident, each section only
        /// when its list is not empty, always closed by a blank line. A TAA with no products
        /// therefore yields just that blank line.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugtBeitragszusammensetzungTabelle(BT_TAA _taa)
        {
            #region Lebenprodukte
            List<BT_AusgabeObjekt> result = new List<BT_AusgabeObjekt>();
            List<BT_Produkt> lebenprodukte = _taa.GetLebenProdukte();
            if (lebenprodukte.Count > 0)
            {
                // Products are grouped by requested payment mode and each group key's text is
                // appended without a separator, so with two modes in use both texts appear run
                // together in the heading.
                var prodGruppiertNachZahlungsweise = lebenprodukte.GroupBy(z => z.GewuenschteZahlungsweise);
                StringBuilder zahlWeisen = new StringBuilder();
                if (prodGruppiertNachZahlungsweise.Count() > 0)
                {
                    foreach (var gruppe in prodGruppiertNachZahlungsweise)
                    {
                        zahlWeisen.Append(gruppe.Key.Zahlweise());
                    }

                    string imErstenVersicherungsjahr = string.Empty;
                    // The heading gets " (im ersten Versicherungsjahr)" when any life product has
                    // a main insurance with dynamics including calculation; products without a
                    // main insurance are skipped by the null check.
                    if (lebenprodukte.Any(_lp => _lp.GetHauptVersicherung() != null && _lp.GetHauptVersicherung().HatDynamikMitBerechnung()))
                    {
                        imErstenVersicherungsjahr = " (im ersten Versicherungsjahr)";
                    }
                    
                    result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Leben-Beitrag " + zahlWeisen.ToString() + imErstenVersicherungsjahr));
                }
                else
                {
                    result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Leben-Beitrag"));
                }
                List<BT_AusgabeObjekt> aus = new List<BT_AusgabeObjekt>();

                // die Ausgabe einzeln
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt1 = base.LebenProdukt;
                // produkt1 and produkt2 come from the class's own state rather than from _taa, and
                // are of the tariff-level BT_Produkt type, not the life BT_Produkt alias used for
                // the list.
                SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt2 = base.LebenProduktMitZweiterHV;
                bool nurDasEinzigeProukt = false;
                // When EinzelProdukt finds both with the same non-empty Bezeichnung, only the
                // first life product of the list is rendered, even if the list holds more.
                if (EinzelProdukt(produkt1, produkt2))
                {
                    nurDasEinzigeProukt = true;
                }


                // If any life product has a premium deduction, the table gets a third column for
                // the premium actually payable and every product is rendered with net values;
                // otherwise only gross values are shown.
                bool eintragErzeugen = lebenprodukte.Any(_produkt => _produkt.HatBeitragsabzug());



                if (eintragErzeugen)
                {
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle3Normal("Tarif", "Bruttobeitrag", "zu zahlender Beitrag"));

                    if (nurDasEinzigeProukt)
                    {
                        BT_Produkt eshauptprodukt = lebenprodukte.FirstOrDefault();
                        aus.AddRange(ErzeugtBeitragszusammensetzungTabelleAusLebenProdukt(eshauptprodukt, true));
                    }
                    else
                    {
                        foreach (BT_Produkt produkt in lebenprodukte)
                        {
                            aus.AddRange(ErzeugtBeitragszusammensetzungTabelleAusLebenProdukt(produkt, true));

                        }
                    }
                }
                else
                {
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif", "Bruttobeitrag"));
                    if (nurDasEinzigeProukt)
                    {
                        BT_Produkt eshauptprodukt = lebenprodukte.FirstOrDefault();
                        aus.AddRange(ErzeugtBeitragszusammensetzungTabelleAusLebenProdukt(eshauptprodukt, false));
                    }
                    else
                    {
                        foreach (BT_Produkt produkt in lebenprodukte)
                        {
                            aus.AddRange(ErzeugtBeitragszusammensetzungTabelleAusLebenProdukt(produkt, false));
                        }
                    }
                }

                result.AddRange(aus);

                

                // aus counts rows, one per elementary product, not products, so a single product
                // with a main insurance and one rider (2 rows) already gets a sum row. In
                // BU-kompass mode the life sum row is never added.
                if (aus.Count > 1 && !base.IstBUkompass)
                {
                    // The sums come from the TAA's own getters, not from adding up the rows built
                    // here; the column layout of the sum row matches the header chosen above.
                    decimal? leben1erstebeitrag = _taa.GetLebenSummeBruttobeitrag();
                    if (eintragErzeugen)
                    {
                        decimal? leben1zweitebeitrag = _taa.GetLebenSummeNettobeitrag();
                        result.Add(BT_BildschirmausgabeFabrik.Tabelle3Normal("Summe", leben1erstebeitrag, leben1zweitebeitrag, 2));
                    }
                    else
                    {
                        result.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("Summe", leben1erstebeitrag));
                    }

                }

            }
            #endregion

            #region Krankenzeugs
            List<BT_KrankenProdukt> krankenprodukte = _taa.GetKrankenProdukte();
            List<BT_AusgabeObjekt> bausKrankenprodukte = new List<BT_AusgabeObjekt>();
            if (krankenprodukte.Count > 0)
            {
                // A blank line separates the health section from the rows before it.
                result.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                var prodGruppiertNachZahlungsweise = krankenprodukte.GroupBy(z => z.GewuenschteZahlungsweise);
                StringBuilder zahlWeisen = new StringBuilder();
                if (prodGruppiertNachZahlungsweise.Count() > 0)
                {
                    foreach (var gruppe in prodGruppiertNachZahlungsweise)
                    {
                        zahlWeisen.Append(gruppe.Key.Zahlweise());
                    }
                    result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kranken-Beitrag " + zahlWeisen.ToString()));
                }
                else
                {
                    result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Kranken-Beitrag"));
                }
                // Health rows always use the two-column Tarif and Bruttobeitrag layout, whatever
                // the life section chose.
                result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif", "Bruttobeitrag"));
                foreach (BT_KrankenProdukt kk in krankenprodukte)
                {
                    bausKrankenprodukte.AddRange(ErzeugtBeitragszusammensetzungTabelleAusKrankenProdukt(kk, false));
                }
                result.AddRange(bausKrankenprodukte);

                if (bausKrankenprodukte.Count > 1)
                {
                    // The payment-mode text built for the heading is parsed back into a
                    // BT_ST_Zahlungsweise and passed to the health sum getter, so the sum depends
                    // on which modes the health products request.
                    BT_ST_Zahlungsweise? zahlweise = BT_EnumToString.Zahlweise(zahlWeisen.ToString());

                    decimal? krank = _taa.GetKrankenSummeBruttobeitrag(zahlweise);

                        result.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("Summe", krank));
                }
            }
            #endregion
            #region Unfallzeugs
            List<BT_SUHVersicherung> unfallprodukte = _taa.GetUnfallProdukte();
            List<BT_AusgabeObjekt> bausUnfallprodukte = new List<BT_AusgabeObjekt>();
            if (unfallprodukte.Count > 0)
            {
                result.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                var prodGruppiertNachZahlungsweise = unfallprodukte.GroupBy(z => z.GewuenschteZahlungsweise);
                string imErstenVersicherungsjahrUnfall = string.Empty;
                // Whether the accident heading mentions the first insurance year depends on the
                // life products' main insurances, not on the accident products.
                if (lebenprodukte.Any(_lp => _lp.GetHauptVersicherung() != null && _lp.GetHauptVersicherung().HatDynamikMitBerechnung()))
                {
                    imErstenVersicherungsjahrUnfall = " (im ersten Versicherungsjahr)";
                }

                if (prodGruppiertNachZahlungsweise.Count() > 0)
                {
                    // The accident heading always names the yearly payment mode, whatever modes
                    // the accident products request; the grouping only decides whether any mode
                    // text is written.
                    result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Unfall-Beitrag " + ((BT_ST_Zahlungsweise?)BT_ST_Zahlungsweise.Jaehrlich_1).Zahlweise() + imErstenVersicherungsjahrUnfall));
                }
                else
                {
                    result.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Unfall-Beitrag" + imErstenVersicherungsjahrUnfall));
                }
                result.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Tarif", "Bruttobeitrag"));
                foreach (BT_SUHVersicherung unfall in unfallprodukte)
                {
                    bausUnfallprodukte.AddRange(ErzeugtBeitragszusammensetzungTabelleAusUnfallProdukt(unfall, false));
                }
                result.AddRange(bausUnfallprodukte);

                // As with health, the accident sum row needs more than one accident row.
                if (bausUnfallprodukte.Count > 1)
                {
                    decimal? unfall = _taa.GetUnfallSummeBruttobeitrag();
                    result.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur("Summe", unfall));
                }
                }
            #endregion
            // Closing blank line, added in every case, even when no section was written.
            result.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            return result;
        }

        /// <summary>
        /// True only when both products exist and share the same non-empty Bezeichnung; two null or
        /// two empty names give false.
        /// </summary>
        private bool EinzelProdukt(SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt1, SYRIVO.Net.DM.Bipro.Tarifierung.BT_Produkt produkt2)
        {
            return produkt1 != null &&
                       produkt2 != null &&
                       string.IsNullOrEmpty(produkt1.Bezeichnung) == false &&
                       string.IsNullOrEmpty(produkt2.Bezeichnung) == false &&
                       produkt1.Bezeichnung == produkt2.Bezeichnung;
        }

        /// <summary>
        /// Yields one table row per elementary product of the given life product, in the order of
        /// its Elementarprodukt collection.
        /// </summary>
        public IEnumerable<BT_AusgabeObjekt> ErzeugtBeitragszusammensetzungTabelleAusLebenProdukt(BT_Produkt _lebenprodukt, bool _nettobeitragAusgeben)
        {
            List<BT_AusgabeObjekt> ba = new List<BT_AusgabeObjekt>();
            foreach (BT_Elementarprodukt element in _lebenprodukt.Elementarprodukt.ToList())
            {
                decimal? eibrutto = element.GetBruttobeitragWert();
                if (_nettobeitragAusgeben)
                {
                    // Fall 7059: Das Nettobeitragsattribut an den Elementarprodukten wird mit 0 gefüllt, wenn es von Cube1 kommt, daher wird in diesem Fall der Bruttobeitrag verwendet.
                    decimal? nettobeitrag = element.GetNettobeitragWert();
                    // Only a net value of exactly 0 is replaced; for example gross 42.50 with net
                    // 0 shows 42.50 in both columns. A null net value stays null, since null == 0
                    // is false for a nullable decimal.
                    if (nettobeitrag == 0) { nettobeitrag = eibrutto; }


                    ba.Add(BT_BildschirmausgabeFabrik.Tabelle3Normal(element.Bezeichnung, eibrutto, nettobeitrag, 2));
                }
                else
                {
                    // Without net output each row holds only the elementary product's name and its
                    // gross value.
                    ba.Add(BT_BildschirmausgabeFabrik.Tabelle1NormalOhneEur(element.Bezeichnung, eibrutto));
                }

            }
            return ba;
        }
        #endregion Allgemeine Methoden
    }
}
