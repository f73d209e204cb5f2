/*
 * Builds the ordered list of print blocks for one insured person: an optional product header, a
 * person row, one row per tariff and optional footnote blocks. Each block is a BT_DruckInfo made
 * from a report block ID and a list of named print values. The class-level fields werteListe,
 * varWert and druckInf are reused and overwritten for every block, and the caller receives the
 * collected list. The result of IstAktionTG6 switches the block IDs and variant numbers and leaves
 * out several columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.KrankenBasis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Kranken;

namespace SYRIVO.Net.BL.KrankenDruck
{
    public partial class BT_KrankenDruck : BT_KrankenBasis
    {
        /// <summary>
        ///     Erzeugt Informationen zu versicherten Personen inkl. Tarifdaten.
        /// </summary>
        private IEnumerable<BT_DruckInfo> ErzeugeVersichertePersonTarifdaten(BT_DruckInfo tabK,
            BT_KrankenProdukt krankenProdukt, BT_Person person, int vpNr, string vpNrText, string nameVP)
        {
            // Collects the blocks in print order; this list is what the method returns.
            List<BT_DruckInfo> druckInfs = new List<BT_DruckInfo>();

            // Evaluated once and used throughout, so the header, every tariff row and the block
            // IDs all follow the same layout variant.
            bool istAktionTG6 = IstAktionTG6();

            // Bei VP > 1 individueller Tabellenkopf
            if (vpNr == 1)
            {
                // Each block gets a fresh value list, so values from an earlier block are never
                // added to a later one.
                werteListe = new List<BT_DruckVarWert>();

                // Stays empty when the product has no start date; "{0:d}" gives the short date
                // pattern of the current culture.
                string beginnDatum = string.Empty;
                if (Verkaufsprodukt.Beginn_DateTime != null)
                    beginnDatum = string.Format("{0:d}", Verkaufsprodukt.Beginn_DateTime.Value);

                // Takes the first non-null of the two enum texts and falls back to an empty
                // string; the discount level is not printed at all in the TG6 variant.
                if (!istAktionTG6)
                    werteListe.Add(new BT_DruckVarWert("rabattstufe",
                        BT_EnumToString.Berechnungsgrundlage(krankenProdukt.Berechnungsgrundlage) ??
                        BT_EnumToString.WeitereBerechnungsgrundlage(krankenProdukt.WeitereBerechnungsgrundlage) ??
                        string.Empty));

                werteListe.Add(new BT_DruckVarWert("beginn", beginnDatum));
                werteListe.Add(new BT_DruckVarWert("zahlweise",
                    BT_EnumToString.Zahlweise(Verkaufsprodukt.GetZahlweise()) ?? string.Empty));

                // This header block is created only for the first person and opens the group with
                // ErsterBausteinInGruppe.
                druckInf = new BT_DruckInfo(istAktionTG6 ? "BT008T003" : "BT008T000", werteListe)
                {
                    VariantenNrInReport = istAktionTG6 ? 83 : 80,
                    Abstand = BT_BausteinAbstand.UnteresProduktkindelement,
                    ErsterBausteinInGruppe = true,
                    AnGruppeAnhaengen = true
                };
                druckInfs.Add(druckInf);
            }

            werteListe = new List<BT_DruckVarWert>
            {
                new BT_DruckVarWert("Nr", vpNrText),
                new BT_DruckVarWert("Name", nameVP)
            };

            // Foreign travel takes precedence over long-term care, and the care case picks its
            // text from IstPflegeversicherungNurNPV. Any other product gets an empty suffix.
            varWert = new BT_DruckVarWert("Produkt",
                krankenProdukt.IstAuslandsreise()
                    ? " - Auslandsreise-Krankenversicherung"
                    : IstPflegeversicherung(krankenProdukt)
                        ? IstPflegeversicherungNurNPV(krankenProdukt) ? " - Pflegjalvenex" : " - Pflegeversicherung"
                        : string.Empty);
            werteListe.Add(varWert);

            druckInf = new BT_DruckInfo("BT009T000", werteListe)
            {
                VariantenNrInReport = 90,
                Abstand = BT_BausteinAbstand.Aussenabstand,
                AnGruppeAnhaengen = true
            };
            // Later persons have no product header, so their person row opens the group itself and
            // carries the table header tabK passed in by the caller.
            if (vpNr > 1)
            {
                druckInf.ErsterBausteinInGruppe = true;
                druckInf.TabellenKopf = tabK;
            }
            druckInfs.Add(druckInf);

            bool istNPV = krankenProdukt.HatNPV() ;
            // The surcharge check runs only when PrüfergebnisseJeVpJn equals true; otherwise no
            // footnote mark is used.
            bool brTarifMitRZ = PrüfergebnisseJeVpJn == true ? Beitragszuschlag(person, true) : false;
            // Example: with a surcharge and an NPV tariff the mark is " ³)", without NPV it is "
            // ¹)". The mark is appended to each printed risk surcharge and, trimmed, printed again
            // in block BT010T003.
            string zuschlagNote = brTarifMitRZ ? istNPV ? " ³)" : " ¹)" : string.Empty;
            string zuschlagGrund = string.Empty;

            // Tariffs with a blank ID are skipped, and each remaining tariff yields one row block
            // unless one of the two checks below skips it.
            IEnumerable<BT_Tarif> tarife = krankenProdukt.Elementarprodukt.OfType<BT_Tarif>()
                .Where(t => !string.IsNullOrWhiteSpace(t.TarifID));
            foreach (BT_Tarif tarif in tarife)
            {
                // Reiseversicherung nicht anzeigen, wenn eine Auslandsreise-Krankenversicherung enthalten ist
                if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Reiseversicherung) &&
                       krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.Auslandsreise_KV)
                       )
                    continue;
                // The basic bonus tariff is hidden when the Plus variant is also part of the
                // product.
                if (tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.KH_Bonusversicherung) 
                    && krankenProdukt.HatTarif(BT_Tarif.KV_TARIFE.KH_BonusversicherungPlus)
                    )
                    continue;

                // This depends only on the product, so it is the same for every tariff. Co-insured
                // rows are prefixed "mitversichert " and their amounts are left empty.
                bool istZuschlag = krankenProdukt.Versichertengruppe ==
                                    BT_ST_KVEinzelFamilie.MitversicherungInFamilienversicherung;

                werteListe = new List<BT_DruckVarWert>();

                varWert = new BT_DruckVarWert("Tarif",
                    $"{(istZuschlag ? "mitversichert " : string.Empty)}{TarifIdFuerAusgabe(KV_TarifID(tarif.TarifID))}");
                werteListe.Add(varWert);

                // Empty for co-insured rows and travel products, and a missing contribution prints
                // as zero. Example: 45.6 for the compulsory care tariff gives "45,60 brutto" under
                // German culture settings; the literal suffix is part of the format string.
                varWert = new BT_DruckVarWert("BeitragMtl",
                    !istZuschlag && !krankenProdukt.IstAuslandsreise()
                        ? tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Pflegepflichtversicherung)
                            ? (tarif.Tarifbeitrag() ?? 0m).ToString("#,##0.00 brutto")
                            : (tarif.Tarifbeitrag() ?? 0m).ToString("#,##0.00")
                        : string.Empty);
                werteListe.Add(varWert);
                // Unlike BeitragMtl, this column is also filled for travel products; the
                // compulsory care tariff gets the literal suffix "netto ²)".
                varWert = new BT_DruckVarWert("GesamtMtl",
                    istZuschlag
                        ? string.Empty
                        : tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Pflegepflichtversicherung)
                            ? tarif.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00 netto ²)")
                            : tarif.Get_BruttobeitragGemaessZahlweise().ToString("#,##0.00"));
                werteListe.Add(varWert);

                // BET tariffs put their monthly relief into the Tagessatz column together with a
                // label; all other tariffs put their daily allowance there.
                if (tarif.IstBET())
                {
                    varWert = new BT_DruckVarWert("MtlEntlastung", "monatliche Entlastung");
                    werteListe.Add(varWert);
                    int? ent = tarif.HoleMonatlicheEntlastung();
                    // A missing or zero relief prints nothing. Example: 1500 gives "1.500" under
                    // German culture settings.
                    varWert = new BT_DruckVarWert("Tagessatz", ent.HasValue && ent.Value > 0 ? ent.Value.ToString("#,##") : string.Empty);
                    werteListe.Add(varWert);
                }
                else
                {
                    varWert = new BT_DruckVarWert("MtlEntlastung", string.Empty);
                    werteListe.Add(varWert);
                    int? tage = tarif.HoleTagegeld();
                    varWert = new BT_DruckVarWert("Tagessatz", tage.HasValue && tage.Value > 0
                        ? tarif.TarifID == KV_TarifID(BT_Tarif.KV_TARIFE.Pflegepflichtversicherung)
                            ? $"{tage.Value:#,##} ¹)"
                            : tage.Value.ToString("#,##")
                        : string.Empty);
                    werteListe.Add(varWert);
                }

                // The TG6 variant omits the waiting period, conversion discount and both surcharge
                // columns.
                if (!istAktionTG6)                        
                {
                    varWert = new BT_DruckVarWert("AWV", ErzeugeAnwartschaftText(tarif));
                    werteListe.Add(varWert);                    

                    decimal umrabatt = 0m;
                    // Uses the first discount condition of this kind that has a value; if there is
                    // none, or its value is zero, the column stays empty.
                    BT_Kondition umstRabKond = tarif.Kondition.Where(k =>
                            k.ArtID == BT_EnumKonditionBasis.Beitragsvorteil &&
                            k.KategorieID == BT_EnumKategorieIDBasis.Abschlag)
                        .FirstOrDefault(k => k.Wert.HasValue);
                    if (umstRabKond != null)
                        umrabatt = umstRabKond.Wert ?? 0.0m;
                    varWert = new BT_DruckVarWert("UmstellRabatt",
                        umrabatt > 0.0m ? umrabatt.ToString("#,##0.00") : string.Empty);
                    werteListe.Add(varWert);

                    decimal gesZuschlag = tarif.GesetzlZuschlag();
                    varWert = new BT_DruckVarWert("GesZuschlag",
                        gesZuschlag > 0.0m ? gesZuschlag.ToString("#,##0.00") : string.Empty);
                    werteListe.Add(varWert);

                    decimal risZuschlag = tarif.GetMonatlichenRisikozuschlagEuro() ?? 0.0m;
                    // Only the first positive risk surcharge supplies the reason text, and only
                    // when no footnote mark is in use.
                    if (risZuschlag > 0.0m && !brTarifMitRZ && string.IsNullOrWhiteSpace(zuschlagGrund))
                        zuschlagGrund = tarif.GetRisikozuschlagGrund();
                    varWert = new BT_DruckVarWert("RisZuschlag",
                        risZuschlag > 0.0m ? risZuschlag.ToString("#,##0.00") + zuschlagNote : string.Empty);
                    werteListe.Add(varWert);
                }

                druckInf = new BT_DruckInfo(istAktionTG6 ? "BT010T005" : "BT010T000", werteListe)
                {
                    VariantenNrInReport = istAktionTG6 ? 105 : 100,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Aussenabstand,
                };
                druckInfs.Add(druckInf);
            }

            // The reason is printed once, after all tariff rows.
            if (!string.IsNullOrWhiteSpace(zuschlagGrund))
            {
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("ZuschlagGrund", zuschlagGrund)
                };
                druckInf = new BT_DruckInfo("BT010T002", werteListe)
                {
                    VariantenNrInReport = 102,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Aussenabstand,
                };
                druckInfs.Add(druckInf);
            }

            if (istNPV)
            {
                // The monthly benefit of the compulsory care tariff is printed without decimals,
                // and "0" is used when none is found.
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("leistung_mtl", krankenProdukt.HoleTagegeldImMonat(KV_TarifID(BT_Tarif.KV_TARIFE.Pflegepflichtversicherung))?.ToString("#,##0") ?? "0")
                };
                druckInf = new BT_DruckInfo("BT010T001", werteListe)
                {
                    VariantenNrInReport = 101,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Aussenabstand,
                };
                druckInfs.Add(druckInf);
            }

            if (brTarifMitRZ)
            {
                werteListe = new List<BT_DruckVarWert>
                {
                    new BT_DruckVarWert("note", zuschlagNote.Trim())
                };
                druckInf = new BT_DruckInfo("BT010T003", werteListe)
                {
                    VariantenNrInReport = 103,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Aussenabstand,
                };
                druckInfs.Add(druckInf);
            }

            // A shared closing block follows whenever either footnote block above was added.
            if (istNPV || brTarifMitRZ)
            {
                druckInf = new BT_DruckInfo("BT010T004")
                {
                    VariantenNrInReport = 104,
                    AnGruppeAnhaengen = true,
                    Abstand = BT_BausteinAbstand.Aussenabstand,
                };
                druckInfs.Add(druckInf);
            }

            // druckInf now holds the last block built: a footnote block, the last tariff row, or
            // the person row if no tariff was printed. That block closes the group.
            druckInf.LetzterBausteinInGruppe = true;

            return druckInfs;
        }
    }
}
