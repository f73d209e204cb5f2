/*
 * Builds the screen output of the care calculator as lists of display objects, in two views. The
 * private calculator view works on one person. It checks the input, works out the care gap for
 * levels 1 to 3 and turns it into a tariff proposal. It shows the summed proposal, rebuilds the
 * product's tariffs from the proposal when a daily-allowance tariff is present, and recalculates
 * before it reads the contribution and the capital need. The compass view recalculates, sorts the
 * tariffs and compares up to three product variants, or else shows the first pending message. The
 * calculator view stores the first non-zero contribution on the person's care data, and the
 * compass view sets BildschirmausgabeWurdeErzeugt when it succeeds.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global.Meldung;

#endregion

namespace SYRIVO.Net.BL.KrankenOF.Rechner.Pflege
{
    /// <summary>
    /// Konkrete Klasse für Krankenversicherung für Firma OF.
    /// </summary>
    public partial class BT_PflegeRechnerOF
        : BT_KrankenOF
    {
        /// <summary>
        /// Erstellt die Ausgabe für den Rechner und steuert die einzelnen Bausteine.
        /// </summary>
        /// <returns>Eine Liste von Objekten.</returns>
        private IEnumerable<BT_AusgabeObjekt> ErzeugeBildschirmausgabeRechner(BT_Person _person)
        {
            // Objects at this level are top-level entries; almost everything else goes into the
            // expander's children.
            var objekte = new List<BT_AusgabeObjekt>();

            // If validation fails, the caller gets an empty list and nothing is calculated.
            if (!PruefeDaten(_person))
            {
                return objekte;
            }

            BT_KrankenProdukt krankenProdukt = HoleKrankenProdukt(_person);

            BT_ExpanderObjekt expanderPflegeaufwendungen =
                new BT_ExpanderObjekt { AnzeigeText = "Pflegeaufwendungen für " + GetKundenbezeichnung(_person, true) };
            objekte.Add(expanderPflegeaufwendungen);

            // The full-inpatient block goes in before the recommendation, so it appears first
            // inside the expander.
            BausteinVollstationaerePflege(expanderPflegeaufwendungen, _person);

            // Care levels 1 to 3 are queried separately; each gap may be null.
            decimal? pflegeluecke1 = BerechnePflegeLuecke(_person, 1);
            decimal? pflegeluecke2 = BerechnePflegeLuecke(_person, 2);
            decimal? pflegeluecke3 = BerechnePflegeLuecke(_person, 3);

            // Convert.ToDecimal on a null nullable yields 0, so a missing gap counts as no gap
            // when the proposal is built.
            Dictionary<BT_Tarif.KV_TARIFE, int> vorschlag = berechnePflegeVorschlag(Convert.ToDecimal(pflegeluecke1),
                                                                                    Convert.ToDecimal(pflegeluecke2),
                                                                                    Convert.ToDecimal(pflegeluecke3));

            // The age is taken at the product's begin date, or at the next first of a month if no
            // begin is set, using the child care tariff's rules.
            int bdt = BT_Kranken.BerechneAlter(_person.Geburtsdatum_DateTime,
                                               krankenProdukt.Beginn_DateTime ?? BT_AllgemeineFunktionen.NaechsterMonatsErster(),
                                               BT_KrankenBasis.KV_TarifID(BT_Tarif.KV_TARIFE.PGE_KIND));

            // At or below the transition age (16 when PflegeDaten gives none), the whole proposal
            // is replaced by PV_VZ with 50 and every other tariff is dropped.
            if (bdt <= (PflegeDaten.UebergangsalterKind ?? 16))
            {
                vorschlag.Clear(); // alle bleiben stationaer, da unter 16
                vorschlag.Add(BT_Tarif.KV_TARIFE.PV_VZ, 50);
            }
            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(
                BT_BildschirmausgabeFabrik.UeberschriftExpander("Unsere Empfehlung zur Absicherung der monatlichen Pflegelücke in EUR")
                );
            expanderPflegeaufwendungen.KindAusgabeObjekte.Last().FarbigHinterlegen = BT_Hintergrundfarbe.Blau;

            #region PTF Tabelle Vollstationär/Ambulant/Vollstationär und Ambulant

            // The three columns are cumulative: care allowance is PV_VZ, the inpatient column adds
            // PKT_100 to it, and the combined column also adds PKT_200. A tariff missing from the
            // proposal counts as 0.
            decimal pflegegeldB = 0;
            decimal vsB = 0;
            decimal vsambB = 0;
            // PGE_PF goes only into the inpatient row below, not into the outpatient row.
            decimal ptfB = vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PGE_PF) ? vorschlag[BT_Tarif.KV_TARIFE.PGE_PF] : 0;

            if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PV_VZ))
            {
                pflegegeldB = vorschlag[BT_Tarif.KV_TARIFE.PV_VZ]; // bei VS ist Pflegegeld komplett enthalten
                if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_100))
                {
                    vsB = pflegegeldB + vorschlag[BT_Tarif.KV_TARIFE.PKT_100];
                    if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_200))
                    {
                        vsambB = vsB + vorschlag[BT_Tarif.KV_TARIFE.PKT_200];
                    }
                    else
                    {
                        vsambB = vsB;
                    }
                }
                else
                {
                    vsB = pflegegeldB;
                    vsambB = pflegegeldB;
                }
            }
            else if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_100))
            {
                vsB = pflegegeldB + vorschlag[BT_Tarif.KV_TARIFE.PKT_100];
                if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_200))
                {
                    vsambB = vsB + vorschlag[BT_Tarif.KV_TARIFE.PKT_200];
                }
                else
                {
                    vsambB = vsB;
                }
            }
            else if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_200))
            {
                vsambB = vsB + vorschlag[BT_Tarif.KV_TARIFE.PKT_200];
            }
            else
            {
                vsambB = vsB;
            }

            // Example: PV_VZ 50, PKT_100 20, PKT_200 10 and PGE_PF 5 give 55, 75 and 85, which
            // times 30 print as 1,650, 2,250 and 2,550 with culture grouping.
            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(
                BT_BildschirmausgabeFabrik.TabellePTF("Stationäre Absicherung",
                    ((pflegegeldB + ptfB) * 30).ToString("##,0"),
                    ((vsB + ptfB) * 30).ToString("##,0"),
                    ((vsambB + ptfB) * 30).ToString("##,0")
                    ));


            // Same sums without PGE_PF; the example above gives 1,500, 2,100 and 2,400.
            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(
                BT_BildschirmausgabeFabrik.TabellePTF("Ambulante Absicherung",
                    (pflegegeldB * 30).ToString("##,0"),
                    (vsB * 30).ToString("##,0"),
                    (vsambB * 30).ToString("##,0")
                    ));

            expanderPflegeaufwendungen.KindAusgabeObjekte.Last().HorizontalTrenner = true;
            #endregion

            // This calls the same lookup as krankenProdukt; the tariff changes below are made on
            // the object it returns.
            BT_KrankenProdukt PGEProdukt = HoleKrankenProdukt(_person);

            // Only if the product holds a daily-allowance tariff are all its elementary products
            // removed and rebuilt from the proposal; otherwise the existing tariffs are calculated
            // unchanged.
            if (PGEProdukt.Elementarprodukt.OfType<BT_Tarif>().Any(_ep => _ep.IstTagegeld()))
            {
                PGEProdukt.Elementarprodukt.Clear();

                // Each proposed tariff is added only when its amount is non-zero, and it takes the
                // product's begin date. The order is PGE_PF, PV_VZ, PKT_100, PKT_200.
                if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PGE_PF) && vorschlag[BT_Tarif.KV_TARIFE.PGE_PF] != 0)
                {
                    var tarif_PGE_PF = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PGE_PF, vorschlag[BT_Tarif.KV_TARIFE.PGE_PF]);
                    tarif_PGE_PF.Beginn_DateTime = PGEProdukt.Beginn_DateTime;
                    PGEProdukt.Elementarprodukt.Add(tarif_PGE_PF);
                }

                if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PV_VZ) && vorschlag[BT_Tarif.KV_TARIFE.PV_VZ] != 0)
                {
                    var tarif_PV_VZ = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PV_VZ, vorschlag[BT_Tarif.KV_TARIFE.PV_VZ]);
                    tarif_PV_VZ.Beginn_DateTime = PGEProdukt.Beginn_DateTime;
                    PGEProdukt.Elementarprodukt.Add(tarif_PV_VZ);
                }

                if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_100) &&
                    vorschlag[BT_Tarif.KV_TARIFE.PKT_100] != 0)
                {
                    var tarif_PKT_100 = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PKT_100, vorschlag[BT_Tarif.KV_TARIFE.PKT_100]);
                    tarif_PKT_100.Beginn_DateTime = PGEProdukt.Beginn_DateTime;
                    PGEProdukt.Elementarprodukt.Add(tarif_PKT_100);
                }

                if (vorschlag.ContainsKey(BT_Tarif.KV_TARIFE.PKT_200) &&
                    vorschlag[BT_Tarif.KV_TARIFE.PKT_200] != 0)
                {
                    var tarif_PKT_200 = BT_Kranken.Neuer_Tarif(BT_Tarif.KV_TARIFE.PKT_200, vorschlag[BT_Tarif.KV_TARIFE.PKT_200]);
                    tarif_PKT_200.Beginn_DateTime = PGEProdukt.Beginn_DateTime;
                    PGEProdukt.Elementarprodukt.Add(tarif_PKT_200);
                }
            }

            // The calculation has to run after the tariffs are rebuilt so that GetBeitrag reads
            // current values; only messages of kind error stop the output.
            List<IBT_Meldung> fehlermeldungen = Berechne(false, false).Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler).ToList();
            if (fehlermeldungen.Any())
            {

                // The error block goes inside the expander, which is already in objekte, so the
                // caller still gets the heading and the tables built so far.
                expanderPflegeaufwendungen.KindAusgabeObjekte.AddRange(BausteinFehlerBerechnung(fehlermeldungen));
                return objekte;
            }

            // If the product has no payment mode, monthly is used. Only the first value of the
            // total contribution is taken, and an empty result gives 0.
            decimal monatlicherBeitrag = PGEProdukt.GetBeitrag(PGEProdukt.GetZahlweise() ?? BT_ST_Zahlungsweise.Monatlich_8,
                BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01).FirstOrDefault();

            // The recommended contribution is written only while it is null or 0, so the first
            // calculated value is kept on later passes even if the tariffs change.
            if (_person.GetPflegeBedarfDaten().EmpfohlenerBeitrag == null || _person.GetPflegeBedarfDaten().EmpfohlenerBeitrag == 0)
            {
                _person.GetPflegeBedarfDaten().EmpfohlenerBeitrag = monatlicherBeitrag;
            }


            // The label uses the payment mode's text when one is set; the amount shown is the
            // stored recommended contribution in both branches.
            if (PGEProdukt.GetZahlweise() != null)
            {
                expanderPflegeaufwendungen.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Fett(PGEProdukt.GetZahlweise() + " Beitrag",
                        _person.GetPflegeBedarfDaten().EmpfohlenerBeitrag ?? 0, true));
            }
            else
            {
                expanderPflegeaufwendungen.KindAusgabeObjekte.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1Fett("monatlicher Beitrag",
                        _person.GetPflegeBedarfDaten().EmpfohlenerBeitrag ?? 0, true));
            }

            expanderPflegeaufwendungen.KindAusgabeObjekte.Last().HorizontalTrenner = true;

            #region ZusatzTexteBausteine


            // This looks for the first sales product that contains any health product; the loop
            // itself does not compare it with PGEProdukt.
            BT_Verkaufsprodukt verkaufsProdukt = Verkaufsproduktlist.FirstOrDefault(_v =>
                                                                                    _v.Produkt.FirstOrDefault(_prod =>
                                                                                                              _prod is BT_KrankenProdukt) !=
                                                                                    null);

            if (verkaufsProdukt != null)
            {
                var produkt = verkaufsProdukt.Produkt.FirstOrDefault(_prod => _prod is BT_KrankenProdukt) as BT_KrankenProdukt;
                if (produkt != null)
                {
                    if (produkt.GewuenschteZahlungsweise != null)
                    {
                        // An extra payment-mode line appears only for a requested mode other than
                        // monthly; no request or monthly adds nothing.
                        if (produkt.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Monatlich_8)
                        {
                            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(ZahlweisenZeile(produkt));
                        }
                    }
                }
            }
            #endregion

            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // The capital need for levels 1 to 3 is formatted with zero decimal places.
            var kapitalbedarfKey1 = BT_AllgemeineFunktionen.KonvertToString(BerechneKapitalBedarf(_person, 1), 0);
            var kapitalbedarfKey2 = BT_AllgemeineFunktionen.KonvertToString(BerechneKapitalBedarf(_person, 2), 0);
            var kapitalbedarfKey3 = BT_AllgemeineFunktionen.KonvertToString(BerechneKapitalBedarf(_person, 3), 0);
            var wertPflegeBedarfDauer = GetWertPflegeBedarfDauer(_person);
            // The year count comes from the person's care need data; with exactly 1 the heading
            // reads "Jahr" without the currency suffix.
            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.TabellePTF("benötigter Kapitalbedarf bei einer Pflegedauer von " + wertPflegeBedarfDauer + ((wertPflegeBedarfDauer == 1) ? " Jahr" : " Jahren in EUR"),
                                                                                            kapitalbedarfKey1,
                                                                                            kapitalbedarfKey2,
                                                                                            kapitalbedarfKey3));

            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Unlike the stored recommended value above, this row shows the contribution just
            // calculated.
            expanderPflegeaufwendungen.KindAusgabeObjekte.Add(
                BT_BildschirmausgabeFabrik.Tabelle1Fett("individueller Beitrag für " + GetKundenbezeichnung(_person), monatlicherBeitrag, true));
            // The tags let this row and its amount be found again later by name, so the row must
            // stay the last child.
            expanderPflegeaufwendungen.KindAusgabeObjekte.Last().Tag = "Monatsbeitrag" + GetKundenbezeichnung(_person, true);
            // This assumes the last BT_Zeile has at least two word groups and the second has a
            // word; otherwise the access throws or the result is null.
            expanderPflegeaufwendungen.KindAusgabeObjekte.OfType<BT_Zeile>().Last().WortgruppenListe[1].WortListe.FirstOrDefault().Tag = "Beitrag";

            // Two blank lines follow the expander on the top level.
            objekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());


            objekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());


            return objekte;
        }

        /// <summary>
        /// Erstellt die Bildschirmausgabe für den Kompass mit jeweils drei Produkten.
        /// </summary>
        /// <returns>Eine Liste von Objekten.</returns>
        public override List<BT_AusgabeObjekt> ErzeugeBildschirmausgabeKompass()
        {
            // The customer is read first because the heading and inpatient blocks below need it.
            var person = getKunde();
            var objekte = new List<BT_AusgabeObjekt>();


            // The picture block is added before the error check, so it appears even when the
            // calculation fails.
            BausteinPflegeBild(objekte);


            // Prüfe Fehler
            var fehlermeldungenList = Berechne(false, false).Where(_meldung => _meldung.ArtID == BT_ST_Meldungsart.Fehler).ToList();
            if (fehlermeldungenList.Any())
            {
                // On calculation errors the list holds only the picture and the error block.
                objekte.AddRange(BausteinFehlerBerechnung(fehlermeldungenList));
                return objekte;
            }


            // Produkte sortieren
            SortiereTarife();

            // Only when the input check passes is the comparison built; otherwise the first
            // pending message is shown further down.
            if (PruefeErfassung(false))
            {
                // Only the first sales product is looked at; without one the list holds only the
                // picture.
                var verkaufsprodukt = TAA.Verkaufsprodukt.FirstOrDefault();
                if (verkaufsprodukt == null)
                {
                    return objekte;
                }
                // Each variant is found by comparing Produktvariante with the enum name, so a
                // product with another or no variant name is ignored.
                var produkt_1 = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(_pro => _pro.Produktvariante != null && _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Komfort.ToString());
                var produkt_2 = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(_pro => _pro.Produktvariante != null && _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Premium.ToString());
                var produkt_3 = verkaufsprodukt.Produkt.OfType<BT_KrankenProdukt>().FirstOrDefault(_pro => _pro.Produktvariante != null && _pro.Produktvariante == BT_KrankenBasis.BT_KompassVarianteEnum.Vitalpremium.ToString());
                // The print table and the comparison are built only if at least one of the three
                // variants exists.
                if (produkt_1 == null && produkt_2 == null && produkt_3 == null)
                {
                    return objekte;
                }

                // Fülle Tabellen für den Druck
                var kompassTabelle = new BT_KompassTabelleFuerDruck(TAA);
                // The print table gets all three slots, including null ones, and is filled before
                // the screen blocks.
                kompassTabelle.Schreibe(produkt_1, produkt_2, produkt_3);

                BausteinUeberschriftMtlPflegeaufwendungenFuer(objekte, person);

                BausteinVollstationaerePflegeFuerKompass(objekte, person);

                // The count of variant products decides the layout. With two, the first and last
                // entries fill a two-column table. With three, the fixed Komfort, Premium and
                // Vitalpremium order is used, and any other count falls back to the plain product
                // table.
                var produktListe = GetVariantenProduktliste(produkt_1, produkt_2, produkt_3);

                switch (produktListe.Count)
                {
                    case 2:
                        BausteinKompassTabelle(objekte, produktListe.First(), produktListe.Last());
                        break;
                    case 3:
                        BausteinKompassTabelle(objekte, produkt_1, produkt_2, produkt_3);
                        break;
                    default:
                        BausteinProduktTabelle(objekte);
                        break;
                }

                // The chosen-variant block always gets all three slots, whatever layout was used.
                BausteinGewaehlteVariante(objekte, produkt_1, produkt_2, produkt_3);
                // The flag is set only on this successful path; the error and early-return paths
                // leave it unchanged.
                BildschirmausgabeWurdeErzeugt = true;
                return objekte;
            }
            // Three blank lines push the first message down, and only that message's text is
            // shown, as a heading.
            if (Meldungen != null && Meldungen.Count > 0)
            {
                objekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                objekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                objekte.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                IBT_Meldung meldung = Meldungen.FirstOrDefault();
                if (meldung != null)
                {
                    objekte.Add(BT_BildschirmausgabeFabrik.Ueberschrift(meldung.Text));
                }
            }
            return objekte;
        }
    }
}
