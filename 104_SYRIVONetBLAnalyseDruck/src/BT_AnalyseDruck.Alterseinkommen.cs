/*
 * Assembles the "Versorgungsanalyse" chapter of a printed analysis report as an ordered sequence
 * of print blocks. Each block is a BT_DruckInfoErweitert or BT_DruckInfoGrafik: a named template
 * carrying a list of BT_DruckVarWert name/value pairs. Blocks are appended to m_variantenListe in
 * print order, and each section header also adds a table-of-contents entry to
 * m_inhaltsverzeichnis. Amounts come from the customer's BT_AnalysePartnerDaten, contract lists
 * and tax helpers, and are formatted as text with " EUR". The sections are: the current old-age
 * entitlement, the statutory pension or civil-servant provision, an optional public-service
 * supplementary section, one chapter per product recommendation, then one chapter per death and
 * per work-incapacity recommendation. Three counters, __kapNr, __nummer and __variantenZaehler,
 * build the "4.2.3"-style numbers and are shared by all of these sections.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Partner;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SYRIVO.Net.BL.AnalyseDruck
{
    public partial class BT_AnalyseDruck : BT_VersorgungBasis
    {

        #region "Druck-Spezifisch"

        #region "Alterseinkommen"

        /// <summary>
        /// Runs in one pass and only appends to m_variantenListe and m_inhaltsverzeichnis. It never
        /// removes or reorders entries, so the order of the Add calls below is the order of the
        /// printed report. m_inhaltsverzeichnis must already hold at least one entry, because the
        /// chapter number is derived from its last element. Every recommendation returned by
        /// Statusampeln must have Versorungsart set, since each loop reads .Value without a check.
        /// </summary>
        private void btAnalyseAlterseinkommen()
        {
            // These four values are only filled by BasisSteuerWerteAnno in the BasisRente case of
            // the product loop. They stay zero unless such a recommendation exists.
            Decimal __MaxBasisSingle = default(Decimal);
            Decimal __MaxBasis1 = default(Decimal);
            Decimal __MaxBasis2 = default(Decimal);
            Decimal __FaktorRentenWert = default(Decimal);

            // Enumerable.Last throws InvalidOperationException on an empty list. Example: if the
            // last existing entry has Nummer1 = 3, this chapter becomes 4, and every number
            // printed below starts with "4.".
            var _lastInhalt = m_inhaltsverzeichnis.Last();
            int __kapNr = _lastInhalt.Nummer1 + 1;
            // __nummer is the second level (4.1, 4.2, …) and __variantenZaehler the third (4.1.1,
            // 4.1.2, …). Each new section increments __nummer and resets __variantenZaehler to 1;
            // each numbered block inside the section then pre-increments it.
            int __variantenZaehler = 0;
            int __nummer = 0;

            // Chapter banner: it starts a new page, shows "4." and the title, and its TOC entry
            // carries only Nummer1, so it sits one level above the section entries.
            BT_DruckInfoErweitert __neueVarianteParent = new BT_DruckInfoErweitert("Banner");
            __neueVarianteParent.VariantenNrInReport = 20;
            __neueVarianteParent.BausteinAufNeuerSeite = true;
            __neueVarianteParent.VariablenListe = new List<BT_DruckVarWert>
            {
                  new BT_DruckVarWert("Nummer", __kapNr + "."),
                  new BT_DruckVarWert("Text", "Versorgungsanalyse")
            };
            __neueVarianteParent.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
            {
                Nummer1 = __kapNr,
                Inhalt = "Versorgungsanalyse"
            };
            // The TOC entry and the block are appended together, so the TOC order matches the
            // print order.
            m_inhaltsverzeichnis.Add(__neueVarianteParent.Inhaltsverzeichnis);
            m_variantenListe.Add(__neueVarianteParent);

            BT_AnalysePartnerDaten analysePartner = this.AnalysePartnerDatenKunde;
            BT_AnalyseDaten analyseDaten = this.AnalyseDaten;

            // Called once. The same recommendation list is walked by four separate loops further
            // down, each filtering by Versorungsart and, for old age, by whether
            // RechtlicheGestaltung is set.
            List<BT_Handlungsempfehlung> __handlungsEmpfehlungen = Statusampeln();

            // Both counters become 1 here, giving the first section number 4.1 and its first
            // sub-number 4.1.1.
            __nummer++;
            __variantenZaehler++;

            BT_DruckInfoErweitert __neueVarianteKapitel;
            // IstBeamter is tested before IstOeffentlicherDienst, so a customer for whom both
            // return true gets the civil-servant template. The same order is used for every
            // three-way template choice in this method.
            if (base.KundeAlsPerson.IstBeamter())
            {
                __neueVarianteKapitel = new BT_DruckInfoErweitert("AlterSicB");
                __neueVarianteKapitel.VariantenNrInReport = 74;
                __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
            }
            else if (base.KundeAlsPerson.IstOeffentlicherDienst())
            {
                __neueVarianteKapitel = new BT_DruckInfoErweitert("AlterSicÖ");
                __neueVarianteKapitel.VariantenNrInReport = 73;
                __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
            }
            else
            {
                __neueVarianteKapitel = new BT_DruckInfoErweitert("AlterSic1");
                __neueVarianteKapitel.VariantenNrInReport = 65;
                __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
            }

            // Stays 0 when no gross income is recorded. In that case LueckeBrutto below becomes
            // the negated gross provision sum: for example, 0 − 2,500 gives -2,500.00 EUR.
            Decimal __einkommenMonatBrutto = 0;

            BT_Versorgungsbaustein __gewVS;
            BT_GesetzlicherVersorgungsbaustein __gesetzlicheVS;

            int __maxCount;
            bool ___privateV = false;
            List<BT_LebenVertrag> ___bavVertraege;
            bool ___bav = false;
            BT_DruckInfoGrafik __neueVarianteGrafik;
            StringBuilder Fussnote;
            StringBuilder Fussnote2;
            StringBuilder Fussnote4;
            bool __kundenvorgabe;

            Decimal __einkommenRente;
            Decimal __einkommenRenteBG;
            bool __bavAbsicherung = false;
            bool __privatAbsicherung = false;

            BT_DruckInfoErweitert __neueVariante;
            List<BT_DruckVarWert> _varianteAktion;

            // With kapNr 4 and __nummer 1 this yields Nummer1 "4.1" and Nummer2 "4.1.1". After the
            // increment, Nummer3 is "4.1.2". The first status light added later therefore gets
            // "4.1.3".
            _varianteAktion = new List<BT_DruckVarWert>();
            _varianteAktion.Add(new BT_DruckVarWert("Nummer1", __kapNr + "." + __nummer));
            _varianteAktion.Add(new BT_DruckVarWert("Nummer2", __kapNr + "." + __nummer + "." + __variantenZaehler));

            __variantenZaehler++;
            _varianteAktion.Add(new BT_DruckVarWert("Nummer3", __kapNr + "." + __nummer + "." + __variantenZaehler));

            __einkommenMonatBrutto = 0;
            // Only Einkommen[0] is read. A missing list, an empty list or a null amount produces
            // an empty string, so the template prints a blank cell rather than "0.00 EUR".
            if (KundeAlsPerson.Einkommen != null && KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen != null)
            {
                _varianteAktion.Add(new BT_DruckVarWert("EinkVS", KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.Value.ToString("N2") + " EUR"));
                __einkommenMonatBrutto = KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.Value;
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("EinkVS", ""));
            }
            // The net income is shown only as text. Unlike the gross amount, it is not kept for
            // any later calculation.
            if (KundeAlsPerson.Einkommen != null && KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].Nettomonatseinkommen != null)
            {
                _varianteAktion.Add(new BT_DruckVarWert("EinkNS", KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.Value.ToString("N2") + " EUR"));
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("EinkNS", ""));
            }

            // The desired retirement age is printed as a bare integer, with no unit; it is empty
            // when not entered.
            _varianteAktion.Add(new BT_DruckVarWert("RenAlt", analysePartner.GewuenschtesRentenbeginnAlter != null ? analysePartner.GewuenschtesRentenbeginnAlter.Value.ToString() : ""));

            // Gesetzliche Alterssicherung
            __gewVS = analysePartner.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
            // The desired old-age provision amount. The guard also covers a building block that
            // exists but has no value.
            if (__gewVS != null && __gewVS.Wert != null)
            {
                _varianteAktion.Add(new BT_DruckVarWert("Wunsch", __gewVS.Wert.Value.ToString("N2") + " EUR"));
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("Wunsch", ""));
            }
            // __maxCount starts at 2 and is the number later written into "drei"/"dreia" for the
            // private and bAV items. An approximated statutory pension raises it to 3.
            __gesetzlicheVS = analysePartner.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
            __maxCount = 2;
            // When a statutory block exists but VorgabeArt is null, neither branch runs, and
            // "wie", "zwei" and "GRenteVS" are not added at all. Only a missing block produces
            // explicit empty values for them.
            if (__gesetzlicheVS != null)
            {
                if (__gesetzlicheVS.VorgabeArt.HasValue)
                {
                    // Both approximation kinds are handled identically here. "zwei" is set to "2",
                    // the source text to "Näherungsrechnung", and __maxCount becomes 3.
                    if (__gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung || __gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.NaeherungBrainForce)
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("zwei", "2"));
                        _varianteAktion.Add(new BT_DruckVarWert("wie", "Näherungsrechnung"));
                        __maxCount++;
                    }
                    else
                    {
                        // For any other VorgabeArt, "zwei" is filled only when the retirement
                        // start is brought forward, and the source text reads "Kundenvorgabe".
                        // __maxCount stays 2.
                        if (this.KundeAlsPerson.IstRentenbeginnVorgezogen())
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("zwei", "2"));
                        }
                        else
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("zwei", ""));
                        }
                        _varianteAktion.Add(new BT_DruckVarWert("wie", "Kundenvorgabe"));

                    }
                    // Only reached when VorgabeArt has a value. A null Wert prints as an empty
                    // cell.
                    _varianteAktion.Add(new BT_DruckVarWert("GRenteVS", __gesetzlicheVS.Wert == null ? "" : __gesetzlicheVS.Wert.Value.ToString("N2") + " EUR"));
                }
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("wie", ""));
                _varianteAktion.Add(new BT_DruckVarWert("zwei", ""));
                _varianteAktion.Add(new BT_DruckVarWert("GRenteVS", ""));
            }

            // Zusätzliche Alterseinkommen
            _varianteAktion.Add(new BT_DruckVarWert("ZusatzOedVS", analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD).ToString("N2") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("ZusatzOedNS", ""));

            _varianteAktion.Add(new BT_DruckVarWert("bAVVS", analysePartner.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Alter).ToString("N2") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("bAVNS", ""));
            _varianteAktion.Add(new BT_DruckVarWert("GRenteNS", ""));
            // RVVS covers private insurance only. Riester (ZulagenRente) and Basis have their own
            // rows here, whereas the graphic below sums all three.
            _varianteAktion.Add(new BT_DruckVarWert("RVVS", analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.PrivateVersicherung, true).ToString("N2") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("RVNS", ""));
            _varianteAktion.Add(new BT_DruckVarWert("RiesterVS", analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZulagenRente).ToString("N2") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("RiesterNS", ""));
            _varianteAktion.Add(new BT_DruckVarWert("BasisVS", analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.BasisRente).ToString("N2") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("BasisNS", ""));
            // Gross and net totals come from separate summary calls, so they need not equal the
            // sum of the rows listed above.
            _varianteAktion.Add(new BT_DruckVarWert("SummeRenteVS", analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Alter).ToString("N2") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("SummeRenteNS", analysePartner.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Alter).ToString("N2") + " EUR"));

            // Private Alterssicherung
            List<BT_LebenVertrag> __privateVertraege = BT_VersorgungBasis.PrivateVersicherungen(base.Kunde);
            ___privateV = false;
            ___bavVertraege = BT_VersorgungBasis.BavVersorgungen(base.Kunde);
            ___bav = false;

            // Nur Bausteine mit Auszahlung als Rente
            var __privateRenten =
                from _pvertrag in __privateVertraege
                select _pvertrag.Leistung into _bStein
                where _bStein != null
                from _bs in _bStein
                where _bs != null && _bs.ArtID.HasValue
                where _bs.ArtID.Value == BT_ST_Versorgungsart.Alter
                where _bs.Auszahlungsweise.HasValue && _bs.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Rente
                select _bs;
            // The query flattens each contract's Leistung list, skips null lists, null blocks and
            // blocks without ArtID, and keeps old-age blocks whose payment mode is Rente. It runs
            // lazily inside this foreach, and the loop only sets the flag, so the effect is the
            // same as Any(): true if at least one such block exists.
            foreach (var _bs in __privateRenten)
            {
                ___privateV = true;
            }

            // Same filter as above, applied to the bAV contracts. Lump-sum-only bAV contracts
            // therefore leave ___bav false.
            var __bavRenten =
                from _pvertrag in ___bavVertraege
                select _pvertrag.Leistung into _bStein
                where _bStein != null
                from _bs in _bStein
                where _bs != null && _bs.ArtID.HasValue
                where _bs.ArtID.Value == BT_ST_Versorgungsart.Alter
                where _bs.Auszahlungsweise.HasValue && _bs.Auszahlungsweise.Value == BT_ST_Zahlungsweise.Rente
                select _bs;
            foreach (var _bs in __bavRenten)
            {
                ___bav = true;
            }

            // "dreia" (bAV) and "drei" (private) both receive the same __maxCount. For example,
            // with an approximated statutory pension and both kinds of contract present, each
            // shows "3".
            if (___bav)
            {
                _varianteAktion.Add(new BT_DruckVarWert("dreia", __maxCount.ToString()));
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("dreia", ""));
            }
            if (___privateV)
            {
                _varianteAktion.Add(new BT_DruckVarWert("drei", __maxCount.ToString()));
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("drei", ""));
            }

            // The variable list is attached only after every old-age variable has been collected.
            // The TOC wording differs only between civil servants ("Pension") and everyone else.
            __neueVarianteKapitel.VariablenListe = _varianteAktion;
            if (base.KundeAlsPerson.IstBeamter())
            {
                __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = __kapNr,
                    Nummer2 = __nummer,
                    Inhalt = "Pension – Ihr heutiger Anspruch"
                };
            }
            else
            {
                __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = __kapNr,
                    Nummer2 = __nummer,
                    Inhalt = "Altersrente – Ihr heutiger Anspruch"
                };
            }
            // This section entry has Nummer1 = kapNr and Nummer2 = __nummer, placing it under the
            // chapter banner in the TOC.
            m_inhaltsverzeichnis.Add(__neueVarianteKapitel.Inhaltsverzeichnis);
            m_variantenListe.Add(__neueVarianteKapitel);

            // Grafik_09
            if (BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analysePartner, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8) <= 0)
            {
                // A monthly gap of zero or less selects the "no gap" block. It carries only the
                // wording of the gap: "Versorgungslücke" for civil servants, "Rentenlücke"
                // otherwise.
                __neueVariante = new BT_DruckInfoErweitert("AlterSic3");
                __neueVariante.VariantenNrInReport = 67;
                __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;

                // Blocks inside a section reuse the header's TOC object instead of creating their
                // own. Only headers are added to m_inhaltsverzeichnis, so the TOC has one line per
                // section.
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                if (base.KundeAlsPerson.IstBeamter())
                {
                    // This block adds to its existing VariablenListe instead of assigning a new
                    // list, unlike the gap branch below.
                    __neueVariante.VariablenListe.Add(new BT_DruckVarWert("Lueckentext", "Versorgungslücke"));
                }
                else
                {
                    __neueVariante.VariablenListe.Add(new BT_DruckVarWert("Lueckentext", "Rentenlücke"));
                }
                m_variantenListe.Add(__neueVariante);
            }
            else
            {
                // A positive monthly gap selects the block that prints both gap figures.
                __neueVariante = new BT_DruckInfoErweitert("AlterSic2");
                __neueVariante.VariantenNrInReport = 66;
                __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                _varianteAktion = new List<BT_DruckVarWert>();

                // Gross gap = recorded gross monthly income − gross old-age provision sum.
                // Example: 4,000 − 2,500 gives 1,500.00 EUR.
                _varianteAktion.Add(new BT_DruckVarWert("LueckeBrutto", (__einkommenMonatBrutto - analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Alter)).ToString("N2") + " EUR"));
                // The net gap is the same GetVersorgungsLuecke value that selected this branch, so
                // it is always positive here.
                _varianteAktion.Add(new BT_DruckVarWert("LueckeNetto", BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analysePartner, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
                if (base.KundeAlsPerson.IstBeamter())
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Lueckentext", "Versorgungslücke"));
                }
                else
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Lueckentext", "Rentenlücke"));
                }

                __neueVariante.VariablenListe = _varianteAktion;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }

            // Grafik_10
            __neueVariante = new BT_DruckInfoErweitert("AlterSic4");
            // Always added. Its only variable states what the tax calculation was based on.
            __neueVariante.VariantenNrInReport = 68;
            __neueVariante.Abstand = BT_BausteinAbstand.KeinAbstand;

            _varianteAktion = new List<BT_DruckVarWert>();
            // Only an approximated net income (NettoBerechnungsArt = Naeherungsrechnung) leads to
            // the taxable-income wording. Any other value, or missing data, prints "Eingabe
            // Kunde".
            if (KundeAlsPerson != null && KundeAlsPerson.Einkommen != null && KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].NettoBerechnungsArt != null
                    && KundeAlsPerson.Einkommen[0].NettoBerechnungsArt.Value == BT_ST_NaeherungErfassung.Naeherungsrechnung)
            {
                // The figure is taken from the first entry of the first net-income history. If any
                // link in that chain is missing, the wording is printed without an amount.
                if (analyseDaten.NettoVerlauf.Count > 0 && analyseDaten.NettoVerlauf[0].Verlaufseintrag.Count > 0
                        && analyseDaten.NettoVerlauf[0].Verlaufseintrag[0].GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen) != null
                        && analyseDaten.NettoVerlauf[0].Verlaufseintrag[0].GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen).Wert != null)
                {
                    // "N0" prints whole euros. For example, a taxable income of 45,000.40 appears
                    // as 45,000 with culture-dependent grouping.
                    _varianteAktion.Add(new BT_DruckVarWert("Grundlage", "Grundlage für die Steuerberechnung: zu versteuerndes Einkommen " +
                        analyseDaten.NettoVerlauf[0].Verlaufseintrag[0].GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.ZuVersteuerndesEinkommen).Wert.Value.ToString("N0") + " EUR"));
                }
                else
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Grundlage", "Grundlage für die Steuerberechnung: zu versteuerndes Einkommen"));
                }
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("Grundlage", "Eingabe Kunde"));
            }

            __neueVariante.VariablenListe = _varianteAktion;
            __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
            m_variantenListe.Add(__neueVariante);

            // The explanatory block after the table depends on how the statutory pension was
            // obtained. If there is no statutory block, or no VorgabeArt, none of these blocks is
            // added.
            if (__gesetzlicheVS != null && __gesetzlicheVS.VorgabeArt.HasValue)
            {
                if (__gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung || __gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.NaeherungBrainForce)
                {
                    // For approximations, civil servants get their own footnote template and
                    // everyone else gets AlterSic5. Both receive the tax year as "Stand".
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AltFussB");
                        __neueVariante.VariantenNrInReport = 540;
                        __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    }
                    else
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AlterSic5");
                        __neueVariante.VariantenNrInReport = 69;
                        __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    }

                    _varianteAktion = new List<BT_DruckVarWert>();
                    // Only the year of SteuerJahr is printed, for example "Stand" = "2024" for any
                    // date in that year.
                    _varianteAktion.Add(new BT_DruckVarWert("Stand", this.SteuerJahr.Year.ToString()));

                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
                else
                {
                    // Any other VorgabeArt yields a block only when the retirement start is
                    // brought forward, which matches the "zwei" = "2" case set in the old-age
                    // table.
                    if (this.KundeAlsPerson.IstRentenbeginnVorgezogen())
                    {
                        // Grafik_11
                        __neueVariante = new BT_DruckInfoErweitert("AlterSic8");
                        __neueVariante.VariantenNrInReport = 72;
                        __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                        m_variantenListe.Add(__neueVariante);
                    }
                }
            }

            // The private/bAV note appears when at least one old-age pension block was found in
            // either contract list. It repeats the same __maxCount value as "drei".
            if (___privateV || ___bav)
            {
                __neueVariante = new BT_DruckInfoErweitert("AlterSic7");
                __neueVariante.VariantenNrInReport = 71;
                __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                _varianteAktion = new List<BT_DruckVarWert>();
                _varianteAktion.Add(new BT_DruckVarWert("drei", __maxCount.ToString()));

                Decimal __mtlRente = 0;
                // Without a desired retirement date the monthly pension is printed as "0".
                // MtlRente is called only when a date exists.
                if (analysePartner.GewuenschterRentenbeginn_DateTime.HasValue)
                {
                    __mtlRente = BT_KapitalRente.MtlRente(base.KundeAlsPerson, analysePartner.GewuenschterRentenbeginn_DateTime);
                }
                _varianteAktion.Add(new BT_DruckVarWert("Rente", __mtlRente.ToString("N0")));

                __neueVariante.VariablenListe = _varianteAktion;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }

            // Grafik_12
            __neueVarianteGrafik = new BT_DruckInfoGrafik("AlterSic6");
            // Grafik_12 is a chart block. It is marked with ZusatzInfo Grafik and carries its data
            // in YWert rather than in template variables.
            __neueVarianteGrafik.VariantenNrInReport = 70;
            __neueVarianteGrafik.Abstand = BT_BausteinAbstand.VollerAbstand;
            __neueVarianteGrafik.ZusatzInfo = BT_BausteinZusatzInfo.Grafik;
            __neueVarianteGrafik.GrafikName = "Grafik_12";
            _varianteAktion = new List<BT_DruckVarWert>();
            // The four Y values are added in a fixed order: net statutory, bAV, the combined
            // private figure and the net gap. The chart receives them by position. The third value
            // is the sum of three net amounts: for example, 200 private + 50 Riester + 100 Basis
            // gives 350.
            __neueVarianteGrafik.YWert.Add(analysePartner.GetNettoGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter));
            __neueVarianteGrafik.YWert.Add(analysePartner.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Alter));
            __neueVarianteGrafik.YWert.Add(analysePartner.GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.PrivateVersicherung, true)
                    + analysePartner.GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZulagenRente)
                    + analysePartner.GetMonatlicheNettoVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.BasisRente));
            __neueVarianteGrafik.YWert.Add(BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analysePartner, BT_ST_Versorgungsart.Alter, BT_ST_Zahlungsweise.Monatlich_8));
            // The chart gets an empty variable list; all of its data is in YWert.
            __neueVarianteGrafik.VariablenListe = _varianteAktion;
            __neueVarianteGrafik.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
            m_variantenListe.Add(__neueVarianteGrafik);

            // Statusampeln ohne rechtliche Gestaltung
            foreach (BT_Handlungsempfehlung _handlungsempfehlung in __handlungsEmpfehlungen)
            {
                // This loop takes only old-age recommendations without a legal form. Those with a
                // legal form are handled in the product loop further down, which skips them the
                // other way round.
                if (_handlungsempfehlung.Versorungsart.Value == BT_ST_Versorgungsart.Alter)
                {
                    if (_handlungsempfehlung.RechtlicheGestaltung.HasValue)
                        continue;

                    // Statusampel returns its block and variables through out parameters. A null
                    // block is skipped without advancing the counter, so the numbering stays
                    // gap-free. The first block that is added here becomes 4.1.3.
                    Statusampel(out __neueVariante, out _varianteAktion, _handlungsempfehlung, 0, BT_BausteinAbstand.VollerAbstand);
                    if (__neueVariante != null)
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                        __neueVariante.VariablenListe = _varianteAktion;
                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                        m_variantenListe.Add(__neueVariante);
                    }
                }
            }

            // Gesetzliche Rentenversicherung / Beamtenversorgung
            __nummer++;
            // Second section. The header shows "4.2" and "4.2.1", and the increment after the
            // header makes the first content block "4.2.2".
            __variantenZaehler = 1;
            if (base.KundeAlsPerson.IstBeamter())
            {
                __neueVarianteKapitel = new BT_DruckInfoErweitert("Pension");
                __neueVarianteKapitel.VariantenNrInReport = 500;
                __neueVarianteKapitel.BausteinAufNeuerSeite = true;
            }
            else
            {
                __neueVarianteKapitel = new BT_DruckInfoErweitert("GesetzRen");
                __neueVarianteKapitel.VariantenNrInReport = 75;
                __neueVarianteKapitel.BausteinAufNeuerSeite = true;
            }
            _varianteAktion = new List<BT_DruckVarWert>();
            _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer));
            _varianteAktion.Add(new BT_DruckVarWert("Nummer1", __kapNr + "." + __nummer + "." + __variantenZaehler));
            __neueVarianteKapitel.VariablenListe = _varianteAktion;
            if (base.KundeAlsPerson.IstBeamter())
            {
                __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = __kapNr,
                    Nummer2 = __nummer,
                    Inhalt = "Beamtenversorgung"
                };
            }
            else
            {
                __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = __kapNr,
                    Nummer2 = __nummer,
                    Inhalt = "Gesetzliche Rentenversicherung"
                };
            }
            m_inhaltsverzeichnis.Add(__neueVarianteKapitel.Inhaltsverzeichnis);
            m_variantenListe.Add(__neueVarianteKapitel);
            // Called right after the section header is queued, so anything it appends is printed
            // directly under the header and before the table.
            ErzeugeHinweisFürZeitsoldat(BT_BausteinAbstand.EineZeile);
            __variantenZaehler++;

            // Footnote markers for the statutory tables. If there is no statutory block or no
            // VorgabeArt, all three stay empty and __kundenvorgabe stays false.
            Fussnote = new StringBuilder();
            Fussnote2 = new StringBuilder();
            Fussnote4 = new StringBuilder();
            __kundenvorgabe = false;
            if (__gesetzlicheVS != null && __gesetzlicheVS.VorgabeArt.HasValue)
            {
                // Customer input marks only the survivor rows (Fussnote4 = "*"). The old-age and
                // disability stars stay empty.
                if (__gesetzlicheVS.VorgabeArt.Value == BT_ST_NaeherungErfassung.Kundeneingabe)
                {
                    Fussnote.Append("");
                    Fussnote2.Append("");
                    Fussnote4.Append("*");
                    __kundenvorgabe = true;
                }
                else
                {
                    // Calculated values mark old age with "*" and disability with "**". The
                    // survivor marker is "***" for civil servants and "**" for everyone else.
                    Fussnote.Append("*");
                    Fussnote2.Append("**");
                    if (base.KundeAlsPerson.IstBeamter())
                        Fussnote4.Append("***");
                    else
                        Fussnote4.Append("**");
                }
            }

            // Civil servants get their own table without the Tabelle flag. The AbsicGRV1 template
            // chosen for everyone else is reused later for the public-service supplementary table.
            if (base.KundeAlsPerson.IstBeamter())
            {
                __neueVariante = new BT_DruckInfoErweitert("AbsGRVB1");
                __neueVariante.VariantenNrInReport = 550;
                __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
            }
            else
            {
                __neueVariante = new BT_DruckInfoErweitert("AbsicGRV1");
                __neueVariante.VariantenNrInReport = 76;
                __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
            }
            _varianteAktion = new List<BT_DruckVarWert>();
            _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + __variantenZaehler));
            // Empty in the statutory table. The public-service section fills "zusaetzliche" and
            // "Stern0" with " zusätzliche" and "*".
            _varianteAktion.Add(new BT_DruckVarWert("zusaetzliche", string.Empty));
            _varianteAktion.Add(new BT_DruckVarWert("Stern0", string.Empty));
            if (__gesetzlicheVS != null && __gesetzlicheVS.Wert.HasValue)
            {
                // "#,##0" prints the amount without decimals, unlike the "N2" amounts in the
                // old-age table.
                _varianteAktion.Add(new BT_DruckVarWert("KAltRente", __gesetzlicheVS.Wert.Value.ToString("#,##0") + " EUR"));
                // Only Naeherungsrechnung adds the " ab <date>" suffix. A NaeherungBrainForce
                // value leaves "Datum" empty, even though the two are treated alike elsewhere.
                if (__gesetzlicheVS.VorgabeArt.HasValue && __gesetzlicheVS.VorgabeArt.Value == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Datum", " ab " + analysePartner.GewuenschterRentenbeginn_Datum));
                }
                else
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Datum", ""));
                }
            }
            else
            {
                _varianteAktion.Add(new BT_DruckVarWert("KAltRente", ""));
                _varianteAktion.Add(new BT_DruckVarWert("Datum", ""));
            }

            // The previous entitlement is shown only for non-civil-servants with customer input
            // and a recorded value. In every other case the block calls AddDeleteZeile(5, 2)
            // instead of supplying KAnwRente.
            if (!base.KundeAlsPerson.IstBeamter() && __kundenvorgabe && __gesetzlicheVS != null && __gesetzlicheVS.BisherigeRentenanwartschaft.HasValue)
            {
                _varianteAktion.Add(new BT_DruckVarWert("KAnwRente", __gesetzlicheVS.BisherigeRentenanwartschaft.Value.ToString("N0") + " EUR"));
            }
            else
            {
                __neueVariante.AddDeleteZeile(5, 2);
            }

            // These are the gross statutory amounts for full and reduced earning capacity. Both
            // use the second argument false, as do all GetBruttoGesetzlicheVersorgung calls in
            // this method.
            _varianteAktion.Add(new BT_DruckVarWert("KVErwRente", analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, false).ToString("#,##0") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("KHErwRente", analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, false).ToString("#,##0") + " EUR"));
            _varianteAktion.Add(new BT_DruckVarWert("Stern", Fussnote.ToString()));
            _varianteAktion.Add(new BT_DruckVarWert("Stern2", Fussnote2.ToString()));
            __neueVariante.VariablenListe = _varianteAktion;
            __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
            m_variantenListe.Add(__neueVariante);

            // For civil servants, the widow amount is the gross death provision minus the
            // half-orphan amount. For example, 1,800 − 300 gives 1,500. This value is kept and
            // reused as "GRenteVS" in the death chapter.
            if (base.KundeAlsPerson.IstBeamter())
            {
                __einkommenRente = analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod, false) - analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld, false);
            }
            else
            {
                __einkommenRente = MtlGesetzlicheGrosseWitwenRenteKunde();
            }
            // Zero or negative amounts suppress the widow row block entirely.
            if (__einkommenRente > 0)
            {
                __neueVariante = new BT_DruckInfoErweitert("AbsicGRV2");
                __neueVariante.VariantenNrInReport = 77;
                __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                _varianteAktion = new List<BT_DruckVarWert>();
                _varianteAktion.Add(new BT_DruckVarWert("KGWiRente", __einkommenRente.ToString("#,##0") + " EUR"));
                if (base.KundeAlsPerson.IstBeamter())
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Wtext", "Witwenversorgung"));
                    // Civil servants mark this row with Fussnote2, everyone else with Fussnote4.
                    // With customer input this gives "" and "*" respectively.
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote2.ToString()));
                }
                else
                {
                    _varianteAktion.Add(new BT_DruckVarWert("Wtext", "Große Witwenrente"));
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote4.ToString()));
                }
                __neueVariante.VariablenListe = _varianteAktion;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }

            // The small widow's pension row exists only for non-civil-servants with a positive
            // amount.
            if (analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.KleineWitwenrente, false) > 0 && !base.KundeAlsPerson.IstBeamter())
            {
                __neueVariante = new BT_DruckInfoErweitert("AbsicGRV3");
                __neueVariante.VariantenNrInReport = 78;
                __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                _varianteAktion = new List<BT_DruckVarWert>();
                _varianteAktion.Add(new BT_DruckVarWert("KKWiRente", analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.KleineWitwenrente, false).ToString("#,##0") + " EUR"));
                _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote4.ToString()));
                __neueVariante.VariablenListe = _varianteAktion;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }

            // __einkommenRenteBG holds the half-orphan amount. It is kept for the orphan
            // explanation below and for "GRenteVS2" and the row removal in the death chapter.
            if (base.KundeAlsPerson.IstBeamter())
            {
                __einkommenRenteBG = analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld, false);
                if (__einkommenRenteBG > 0)
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV4");
                    __neueVariante.VariantenNrInReport = 79;
                    __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("KHWRente", __einkommenRenteBG.ToString("#,##0") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote4.ToString()));
                    _varianteAktion.Add(new BT_DruckVarWert("Htext", "Halbwaisenversorgung"));
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
            }
            else
            {
                // Non-civil-servants take the half-orphan pension from
                // MtlGesetzlicheHalbWaisenRente instead of the Halbwaisengeld lookup used for
                // civil servants.
                __einkommenRenteBG = MtlGesetzlicheHalbWaisenRente();
                if (__einkommenRenteBG > 0)
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV4");
                    __neueVariante.VariantenNrInReport = 79;
                    __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("KHWRente", __einkommenRenteBG.ToString("#,##0") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote4.ToString()));
                    _varianteAktion.Add(new BT_DruckVarWert("Htext", "Halbwaisenrente"));
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
            }

            // Closing blocks. Civil servants without customer input get AbsGRVB2, which is flagged
            // as a footnote. Every other case, including civil servants with customer input, falls
            // into the else branch.
            if (base.KundeAlsPerson.IstBeamter() && !__kundenvorgabe)
            {
                __neueVariante = new BT_DruckInfoErweitert("AbsGRVB2");
                __neueVariante.VariantenNrInReport = 551;
                __neueVariante.Abstand = BT_BausteinAbstand.KeinAbstand;
                __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Fussnote;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                // The two removals depend on the half-orphan and death amounts. The call for
                // position 2 is registered before the call for position 1.
                if (!(analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld, false) > 0))
                {
                    __neueVariante.AddDeleteZeile(2, 1);
                }
                if (!(analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod, false) > 0))
                {
                    __neueVariante.AddDeleteZeile(1, 1);
                }
                m_variantenListe.Add(__neueVariante);
            }
            else
            {
                // AbsicGRV5 with the tax year is added whenever the statutory values were not
                // customer input. For a civil servant this branch is only reached with customer
                // input, so AbsicGRV5 is never added for them.
                if (!__kundenvorgabe)
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV5");
                    __neueVariante.VariantenNrInReport = 80;
                    __neueVariante.Abstand = BT_BausteinAbstand.KeinAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("Stand", this.SteuerJahr.Year.ToString()));
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
                // AbsicGRV6 is added for calculated values, where Fussnote2 is "**". With customer
                // input it is added only if Fussnote4 is "*" and a small widow's or half-orphan
                // amount is positive. Without any VorgabeArt all markers are empty and the block
                // is skipped.
                if (!string.IsNullOrEmpty(Fussnote2.ToString())
                        || (!string.IsNullOrEmpty(Fussnote4.ToString())
                            && (analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.KleineWitwenrente, false) > 0
                                || analysePartner.GetBruttoGesetzlicheVersorgung(BT_ST_Versorgungsart.Halbwaisengeld, false) > 0)))
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV6");
                    __neueVariante.VariantenNrInReport = 81;
                    // Full spacing when it follows AbsicGRV5. With customer input no AbsicGRV5
                    // precedes it, so no spacing is used.
                    __neueVariante.Abstand = !__kundenvorgabe ? BT_BausteinAbstand.VollerAbstand : BT_BausteinAbstand.KeinAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2b", Fussnote4.ToString()));
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
            }

            // The orphan explanation follows only when __einkommenRenteBG is positive. The
            // template differs for civil servants.
            if (base.KundeAlsPerson.IstBeamter() && __einkommenRenteBG > 0)
            {
                __neueVariante = new BT_DruckInfoErweitert("EWaisenB");
                __neueVariante.VariantenNrInReport = 501;
                __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }
            else if (__einkommenRenteBG > 0)
            {
                __neueVariante = new BT_DruckInfoErweitert("ErlWaisen");
                __neueVariante.VariantenNrInReport = 83;
                __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }

            // Zusatzversorgung Öffentlicher Dienst
            if (base.KundeAlsPerson.IstOeffentlicherDienst())
            {
                // Public-service section. It takes the next __nummer and, like the statutory
                // section, uses ".1" for the header and ".2" for the table.
                __nummer++;
                __variantenZaehler = 1;
                __neueVarianteKapitel = new BT_DruckInfoErweitert("ZusatzÖd1");
                __neueVarianteKapitel.VariantenNrInReport = 510;
                __neueVarianteKapitel.BausteinAufNeuerSeite = true;
                _varianteAktion = new List<BT_DruckVarWert>();
                _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer));
                _varianteAktion.Add(new BT_DruckVarWert("Nummer1", __kapNr + "." + __nummer + "." + __variantenZaehler));
                __neueVarianteKapitel.VariablenListe = _varianteAktion;
                __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                {
                    Nummer1 = __kapNr,
                    Nummer2 = __nummer,
                    Inhalt = "Zusatzversorgung Öffentlicher Dienst"
                };
                m_inhaltsverzeichnis.Add(__neueVarianteKapitel.Inhaltsverzeichnis);
                m_variantenListe.Add(__neueVarianteKapitel);
                __variantenZaehler++;

                // A fresh, empty Fussnote makes every star variable in this section empty:
                // "Stern", "Stern2" and each "Stern2a".
                Fussnote = new StringBuilder();
                BT_VorhandenerVersorgungsbaustein __versVS = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                // Reuses the statutory table template (AbsicGRV1, 76), filled with values from the
                // ZusatzversorgungOeD building blocks.
                __neueVariante = new BT_DruckInfoErweitert("AbsicGRV1");
                __neueVariante.VariantenNrInReport = 76;
                __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                _varianteAktion = new List<BT_DruckVarWert>();
                _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + __variantenZaehler));
                _varianteAktion.Add(new BT_DruckVarWert("zusaetzliche", " zusätzliche"));
                _varianteAktion.Add(new BT_DruckVarWert("Stern0", "*"));
                if (__versVS != null && __versVS.Wert.HasValue)
                {
                    _varianteAktion.Add(new BT_DruckVarWert("KAltRente", __versVS.Wert.Value.ToString("#,##0") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Datum", " ab " + analysePartner.GewuenschterRentenbeginn_Datum));
                }
                else
                {
                    _varianteAktion.Add(new BT_DruckVarWert("KAltRente", ""));
                    _varianteAktion.Add(new BT_DruckVarWert("Datum", ""));
                }
                // Called unconditionally, because this table never supplies "KAnwRente".
                __neueVariante.AddDeleteZeile(5, 2);

                BT_VorhandenerVersorgungsbaustein __versVSEu = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                // A missing building block prints an empty cell, while a block with a null Wert
                // prints "0 EUR".
                _varianteAktion.Add(new BT_DruckVarWert("KVErwRente", __versVSEu == null ? string.Empty : (__versVSEu.Wert ?? 0).ToString("#,##0") + " EUR"));
                BT_VorhandenerVersorgungsbaustein __versVSHalbEu = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.HalbeErwerbsminderungsrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                _varianteAktion.Add(new BT_DruckVarWert("KHErwRente", __versVSHalbEu == null ? string.Empty : (__versVSHalbEu.Wert ?? 0).ToString("#,##0") + " EUR"));
                _varianteAktion.Add(new BT_DruckVarWert("Stern", Fussnote.ToString()));
                _varianteAktion.Add(new BT_DruckVarWert("Stern2", Fussnote.ToString()));
                __neueVariante.VariablenListe = _varianteAktion;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);

                // MtlZusatzOeDeGrosseWitwenRenteKunde is called twice, once for the test and once
                // for the printed value.
                if (MtlZusatzOeDeGrosseWitwenRenteKunde() > 0)
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV2");
                    __neueVariante.VariantenNrInReport = 77;
                    __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("KGWiRente", MtlZusatzOeDeGrosseWitwenRenteKunde().ToString("#,##0") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Wtext", "Große Witwenrente"));
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote.ToString()));
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }

                BT_VorhandenerVersorgungsbaustein __versVSKleineWitwe = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.KleineWitwenrente, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD);
                // The small widow row is added only for a block with a positive value. A null Wert
                // counts as 0 and suppresses it.
                if (__versVSKleineWitwe != null && (__versVSKleineWitwe.Wert ?? 0) > 0)
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV3");
                    __neueVariante.VariantenNrInReport = 78;
                    __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("KKWiRente", (__versVSKleineWitwe.Wert ?? 0).ToString("#,##0") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote.ToString()));
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }

                // The label follows the civil-servant check even inside this public-service
                // branch.
                if (MtlZusatzOeDeHalbWaisenRente() > 0)
                {
                    __neueVariante = new BT_DruckInfoErweitert("AbsicGRV4");
                    __neueVariante.VariantenNrInReport = 79;
                    __neueVariante.Abstand = BT_BausteinAbstand.VollerAbstand;
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("KHWRente", MtlZusatzOeDeHalbWaisenRente().ToString("#,##0") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Stern2a", Fussnote.ToString()));
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("Htext", "Halbwaisenversorgung"));
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("Htext", "Halbwaisenrente"));
                    }
                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }

                // Always closes the public-service section, after whichever rows were added.
                __neueVariante = new BT_DruckInfoErweitert("AbsicGRV7");
                __neueVariante.VariantenNrInReport = 84;
                __neueVariante.Abstand = BT_BausteinAbstand.KeinAbstand;
                __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                m_variantenListe.Add(__neueVariante);
            }

            // The product-chapter loop. The two flags are set inside the switch and decide which
            // contract source fills the "existing coverage" blocks. Each flag is reset once it has
            // been used.
            __bavAbsicherung = false;
            __privatAbsicherung = false;
            __neueVarianteKapitel = null;
            __neueVariante = null;
            foreach (BT_Handlungsempfehlung _handlungsempfehlung in __handlungsEmpfehlungen)
            {
                StringBuilder __inhalt = new StringBuilder();
                // Reset on every iteration, so a recommendation only produces a chapter if the
                // switch assigns a header. Other legal forms, and the bAV forms for civil
                // servants, are skipped entirely, including their status light.
                __neueVarianteKapitel = null;
                if (_handlungsempfehlung.Versorungsart.Value == BT_ST_Versorgungsart.Alter)
                {
                    if (_handlungsempfehlung.RechtlicheGestaltung.HasValue)
                    {
                        switch (_handlungsempfehlung.RechtlicheGestaltung.Value)
                        {
                            // All six bAV legal forms share one chapter template. Each matching
                            // recommendation opens its own chapter and lists all bAV contracts
                            // again.
                            case BT_ST_RechtlicheGestaltung.BetrieblicheAltersversorgung:
                            case BT_ST_RechtlicheGestaltung.Direktversicherung3_63:
                            case BT_ST_RechtlicheGestaltung.Pensionskasse:
                            case BT_ST_RechtlicheGestaltung.Pensionsfonds:
                            case BT_ST_RechtlicheGestaltung.Pensionszusage:
                            case BT_ST_RechtlicheGestaltung.Unterstuetzungskasse:
                                if (!base.KundeAlsPerson.IstBeamter())
                                {
                                    __inhalt.Append("Betriebliche Altersversorgung");
                                    __neueVarianteKapitel = new BT_DruckInfoErweitert("bAV");
                                    __neueVarianteKapitel.VariantenNrInReport = 86;
                                    __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
                                    _varianteAktion = new List<BT_DruckVarWert>();
                                    _varianteAktion.Add(new BT_DruckVarWert("Stand", this.SteuerJahr.Year.ToString()));
                                    // The maximum bAV contribution for the tax year, shown as a
                                    // yearly amount without decimals.
                                    _varianteAktion.Add(new BT_DruckVarWert("BBG1", BT_Steuergroessen.MaxBavBeitrag(this.SteuerJahr, BT_ST_Zahlungsweise.Jaehrlich_1).ToString("N0")));
                                    __bavAbsicherung = true;
                                }
                                break;

                            case BT_ST_RechtlicheGestaltung.BasisRente:
                                __inhalt.Append("BasisRente");
                                __neueVarianteKapitel = new BT_DruckInfoErweitert("Basis");
                                __neueVarianteKapitel.VariantenNrInReport = 87;
                                __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
                                _varianteAktion = new List<BT_DruckVarWert>();
                                // The married maximum is twice the single maximum. For example, a
                                // single value of 20,000 prints "Max" as 40,000.
                                var _maxBasisSingle = BT_Steuergroessen.MaxBasisBeitragSingle(this.SteuerJahr.Year, BT_ST_Zahlungsweise.Jaehrlich_1);
                                var _maxBasis = _maxBasisSingle * 2;
                                _varianteAktion.Add(new BT_DruckVarWert("Max", _maxBasis.ToString("N0")));
                                _varianteAktion.Add(new BT_DruckVarWert("MaxSingle", _maxBasisSingle.ToString("N0")));

                                // Fills the four method-level variables through out parameters,
                                // using the tax-year number.
                                BT_Steuergroessen.BasisSteuerWerteAnno(this.SteuerJahr.Year, out __MaxBasisSingle, out __MaxBasis1, out __MaxBasis2, out __FaktorRentenWert);
                                _varianteAktion.Add(new BT_DruckVarWert("BasisJahr", this.SteuerJahr.Year + ":"));
                                _varianteAktion.Add(new BT_DruckVarWert("BasisProz", __MaxBasisSingle.ToString("N0")));
                                _varianteAktion.Add(new BT_DruckVarWert("MaxBasis1", __MaxBasis1.ToString("N0")));
                                _varianteAktion.Add(new BT_DruckVarWert("MaxBasis2", __MaxBasis2.ToString("N0")));
                                _varianteAktion.Add(new BT_DruckVarWert("BasisProzRente", __FaktorRentenWert.ToString("N0")));
                                // Both "Hoechst" texts repeat the single and married maximums.
                                // Only the deduction sentence differs between civil servants and
                                // others.
                                if (base.KundeAlsPerson.IstBeamter())
                                {
                                    _varianteAktion.Add(new BT_DruckVarWert("Hoechst", "Höchstbeitrag " + _maxBasisSingle.ToString("N0") + " EUR (Verheiratete " + _maxBasis.ToString("N0") + " EUR), abzüglich des fiktiven Gesamtbeitrags zur Gesetzlichen Rentenversicherung."));
                                }
                                else
                                {
                                    _varianteAktion.Add(new BT_DruckVarWert("Hoechst", "Höchstbeitrag " + _maxBasisSingle.ToString("N0") + " EUR (Verheiratete " + _maxBasis.ToString("N0") + " EUR), abzüglich des Gesamtbeitrags zur GRV, der Beiträge zu Versorungswerken oder zur Alterskasse der Landwirte. Bei Beamten wird der Höchstbeitrag gekürzt."));
                                }
                                break;

                            case BT_ST_RechtlicheGestaltung.ZulagenRente:
                                __inhalt.Append("Riester-Rente");
                                __neueVarianteKapitel = new BT_DruckInfoErweitert("Riester");
                                __neueVarianteKapitel.VariantenNrInReport = 85;
                                __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
                                _varianteAktion = new List<BT_DruckVarWert>();
                                // Riester chapter: the desired duration and the total maximum
                                // allowances over that duration.
                                _varianteAktion.Add(new BT_DruckVarWert("LDauer", this.GewuenschteLVDauer().ToString()));
                                _varianteAktion.Add(new BT_DruckVarWert("Zulagen", this.MaxZulagenGesamteDauer().ToString("N0")));
                                if (base.KundeAlsPerson.IstBeamter())
                                {
                                    _varianteAktion.Add(new BT_DruckVarWert("GRVPension", "Vorjahresbruttoeinkommens"));
                                }
                                else
                                {
                                    _varianteAktion.Add(new BT_DruckVarWert("GRVPension", "GRV-pflichtigen Vorjahreseinkommens"));
                                }
                                break;

                            case BT_ST_RechtlicheGestaltung.PrivateVersicherung:
                                __inhalt.Append("Renten- und Kapitalversicherungen");
                                // The private chapter gets an empty variable list here; only
                                // "Nummer" and "Nummer1" are added below.
                                __neueVarianteKapitel = new BT_DruckInfoErweitert("PrivateV");
                                __neueVarianteKapitel.VariantenNrInReport = 88;
                                __neueVarianteKapitel.Abstand = BT_BausteinAbstand.ZweiZeilen;
                                _varianteAktion = new List<BT_DruckVarWert>();
                                __privatAbsicherung = true;
                                break;
                        }
                    }

                    // Only a recommendation that produced a header gets a new section number. Its
                    // header uses ".1", so the first coverage block becomes ".2".
                    if (__neueVarianteKapitel != null)
                    {
                        __nummer = __nummer + 1;
                        __variantenZaehler = 1;
                        _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer));
                        _varianteAktion.Add(new BT_DruckVarWert("Nummer1", __kapNr + "." + __nummer + "." + __variantenZaehler));

                        // Overrides the ZweiZeilen spacing that each switch case set.
                        __neueVarianteKapitel.Abstand = BT_BausteinAbstand.DreiZeilen;
                        __neueVarianteKapitel.VariablenListe = _varianteAktion;
                        __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                        {
                            Nummer1 = __kapNr,
                            Nummer2 = __nummer,
                            Inhalt = __inhalt.ToString()
                        };
                        m_inhaltsverzeichnis.Add(__neueVarianteKapitel.Inhaltsverzeichnis);
                        m_variantenListe.Add(__neueVarianteKapitel);

                        // Informationen über Vorhandene Produkte
                        if (__bavAbsicherung)
                        {
                            // One block per bAV contract. Only the first added block receives a
                            // "Nummer". Later ones call AddDeleteZeile(0, 2) instead. z counts
                            // added blocks only, so a null result does not stop the next block
                            // from becoming the numbered one.
                            var _bavVers = BavVersorgungen(base.Kunde);
                            int z = 0;
                            if (_bavVers != null && _bavVers.Count > 0)
                            {
                                foreach (var _vertrag in _bavVers)
                                {
                                    FuelleDerzeitigeAbsicherungBav(out __neueVariante, out _varianteAktion, _vertrag);
                                    if (__neueVariante != null)
                                    {
                                        if (z > 0)
                                        {
                                            __neueVariante.AddDeleteZeile(0, 2);
                                        }
                                        else
                                        {
                                            _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                        }
                                        __neueVariante.VariablenListe = _varianteAktion;
                                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                        m_variantenListe.Add(__neueVariante);

                                        z++;
                                    }
                                }
                            }
                            else
                            {
                                // With no bAV contracts, the generic old-age coverage block is
                                // filled without a building block or contract, using only the
                                // legal form.
                                FuelleDerzeitigeAbsicherungAlter(out __neueVariante, out _varianteAktion, null, null, _handlungsempfehlung.RechtlicheGestaltung.Value);
                                if (__neueVariante != null)
                                {
                                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                    __neueVariante.VariablenListe = _varianteAktion;
                                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                    m_variantenListe.Add(__neueVariante);
                                }
                            }
                            // Cleared after use so that the next recommendation does not take the
                            // bAV path by mistake.
                            __bavAbsicherung = false;
                        }
                        else if (__privatAbsicherung)
                        {
                            // Same pattern for private contracts. With none,
                            // FuelleDerzeitigeAbsicherungPrivat is called with null.
                            var _privateVers = PrivateVersicherungen(base.Kunde);
                            if (_privateVers != null && _privateVers.Count > 0)
                            {
                                int z = 0;
                                foreach (var _vertrag in _privateVers)
                                {
                                    FuelleDerzeitigeAbsicherungPrivat(out __neueVariante, out _varianteAktion, _vertrag);
                                    if (__neueVariante != null)
                                    {
                                        if (z > 0)
                                        {
                                            __neueVariante.AddDeleteZeile(0, 2);
                                        }
                                        else
                                        {
                                            _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                        }
                                        __neueVariante.VariablenListe = _varianteAktion;
                                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                        m_variantenListe.Add(__neueVariante);

                                        z++;
                                    }
                                }
                            }
                            else
                            {
                                FuelleDerzeitigeAbsicherungPrivat(out __neueVariante, out _varianteAktion, null);
                                if (__neueVariante != null)
                                {
                                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                    __neueVariante.VariablenListe = _varianteAktion;
                                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                    m_variantenListe.Add(__neueVariante);
                                }
                            }
                            __privatAbsicherung = false;
                        }
                        else
                        {
                            // "Derzeitige Absicherung" einfügen

                            var _versVS = analysePartner.GetVorhandenVersorgung(BT_ST_Versorgungsart.Alter, _handlungsempfehlung.RechtlicheGestaltung.Value);
                            // Other legal forms (Basis, Riester) prefer the existing contracts of
                            // that form. Without any, they fall back to the existing old-age
                            // building block, and without that to an unfilled coverage block.
                            var _bestehendeVertraege = BT_AnalysePartnerDaten.BestehendeVertraege(analysePartner.GetBestehenderLebenVertrag(_handlungsempfehlung.RechtlicheGestaltung.Value));
                            if (_bestehendeVertraege != null && _bestehendeVertraege.Count > 0)
                            {
                                int z = 0;
                                foreach (BT_BestehenderVertrag _vertrag in _bestehendeVertraege)
                                {
                                    FuelleDerzeitigeAbsicherungAlter(out __neueVariante, out _varianteAktion, null, _vertrag, _handlungsempfehlung.RechtlicheGestaltung.Value);
                                    if (__neueVariante != null)
                                    {
                                        if (z > 0)
                                        {
                                            __neueVariante.AddDeleteZeile(0, 2);
                                        }
                                        else
                                        {
                                            _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                        }
                                        __neueVariante.VariablenListe = _varianteAktion;
                                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                        m_variantenListe.Add(__neueVariante);

                                        z++;
                                    }
                                }
                            }
                            else
                            {
                                // One coverage block from the building block. It is always
                                // numbered, because only one can appear here.
                                if (_versVS != null)
                                {
                                    FuelleDerzeitigeAbsicherungAlter(out __neueVariante, out _varianteAktion, _versVS, null, _handlungsempfehlung.RechtlicheGestaltung.Value);
                                    if (__neueVariante != null)
                                    {
                                        _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                        __neueVariante.VariablenListe = _varianteAktion;
                                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                        m_variantenListe.Add(__neueVariante);
                                    }
                                }
                                else
                                {
                                    FuelleDerzeitigeAbsicherungAlter(out __neueVariante, out _varianteAktion, null, null, _handlungsempfehlung.RechtlicheGestaltung.Value);
                                    if (__neueVariante != null)
                                    {
                                        _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                                        __neueVariante.VariablenListe = _varianteAktion;
                                        __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                                        m_variantenListe.Add(__neueVariante);
                                    }
                                }
                            }
                        }

                        // Statusampeln
                        Statusampel(out __neueVariante, out _varianteAktion, _handlungsempfehlung, 0, BT_BausteinAbstand.ZweiZeilen);
                        // The status light for the recommendation follows its coverage blocks and
                        // takes the next sub-number.
                        if (__neueVariante != null)
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                            __neueVariante.VariablenListe = _varianteAktion;
                            __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                            m_variantenListe.Add(__neueVariante);
                        }
                    }
                }
            }

            // Tod-Kapitel
            foreach (BT_Handlungsempfehlung _handlungsempfehlung in __handlungsEmpfehlungen)
            {
                // Every death recommendation opens its own "Witwen-/Witwerabsicherung" section,
                // with ".1" for the header, ".2" for the table and ".3" for the status light.
                if (_handlungsempfehlung.Versorungsart.Value == BT_ST_Versorgungsart.Tod)
                {
                    __nummer = __nummer + 1;
                    __variantenZaehler = 1;
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        __neueVarianteKapitel = new BT_DruckInfoErweitert("TodBeam");
                        __neueVarianteKapitel.VariantenNrInReport = 520;
                        __neueVarianteKapitel.Abstand = BT_BausteinAbstand.DreiZeilen;
                    }
                    else
                    {
                        __neueVarianteKapitel = new BT_DruckInfoErweitert("Tod");
                        __neueVarianteKapitel.VariantenNrInReport = 100;
                        __neueVarianteKapitel.Abstand = BT_BausteinAbstand.DreiZeilen;
                    }
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer));
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer1", __kapNr + "." + __nummer + "." + __variantenZaehler));
                    __neueVarianteKapitel.VariablenListe = _varianteAktion;
                    __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Nummer1 = __kapNr,
                        Nummer2 = __nummer,
                        Inhalt = "Witwen-/Witwerabsicherung"
                    };
                    m_inhaltsverzeichnis.Add(__neueVarianteKapitel.Inhaltsverzeichnis);
                    m_variantenListe.Add(__neueVarianteKapitel);

                    // Grafik_01
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        // Three table templates by status. Every AddDeleteZeile call below uses
                        // different arguments for each template, so each branch must match its own
                        // template.
                        __neueVariante = new BT_DruckInfoErweitert("AbsTodB1");
                        __neueVariante.VariantenNrInReport = 560;
                        __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                        __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                    }
                    else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AbsTodOed");
                        __neueVariante.VariantenNrInReport = 561;
                        __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                        __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                    }
                    else
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AbsichTod");
                        __neueVariante.VariantenNrInReport = 95;
                        __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                        __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                    }
                    _varianteAktion = new List<BT_DruckVarWert>();

                    // __gewVS is reassigned to the desired death provision. The old-age value is
                    // no longer needed at this point.
                    __gewVS = analysePartner.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Tod);
                    if (__gewVS != null && __gewVS.Wert != null)
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkVS", __gewVS.Wert.Value.ToString("N2") + " EUR"));
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkVS", ""));
                    }

                    BT_GewuenschterVersorgungsbaustein __gewVS2 = null;
                    // VorgabeArt and VorgeschlagenerWert exist only on the derived
                    // BT_GewuenschterVersorgungsbaustein. Any other type leaves __gewVS2 null and
                    // takes the else branch.
                    if (__gewVS is BT_GewuenschterVersorgungsbaustein)
                    {
                        __gewVS2 = (BT_GewuenschterVersorgungsbaustein)__gewVS;
                    }

                    // For customer input, the suggested value is printed next to the entered one,
                    // with "***" and "****" markers. VorgeschlagenerWert must be set in that case,
                    // because .Value is read directly.
                    if (__gewVS2 != null && __gewVS2.VorgabeArt != null && __gewVS2.VorgabeArt == BT_ST_NaeherungErfassung.Kundeneingabe)
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkVS2", __gewVS2.VorgeschlagenerWert.Value.ToString("N2") + " EUR"));
                        _varianteAktion.Add(new BT_DruckVarWert("Stern3", "***"));
                        _varianteAktion.Add(new BT_DruckVarWert("Stern4", "****"));
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("Stern3", ""));
                        _varianteAktion.Add(new BT_DruckVarWert("Stern4", ""));
                        _varianteAktion.Add(new BT_DruckVarWert("EinkVS2", ""));

                        // Without customer input the markers and the suggested value are empty,
                        // and the block calls AddDeleteZeile with the template's own arguments:
                        // 17, 21 or 19, each with count 2.
                        if (base.KundeAlsPerson.IstBeamter())
                        {
                            __neueVariante.AddDeleteZeile(17, 2);
                        }
                        else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                        {
                            __neueVariante.AddDeleteZeile(21, 2);
                        }
                        else
                        {
                            __neueVariante.AddDeleteZeile(19, 2);
                        }
                    }


                    // __gesetzlicheVS is reassigned to the statutory death provision, replacing
                    // the old-age block read earlier.
                    __gesetzlicheVS = analysePartner.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Tod);
                    bool __delWieZeile = false;
                    if (__gesetzlicheVS != null && __gesetzlicheVS.VorgabeArt.HasValue)
                    {
                        // Approximated values get starred labels ("*" and "**"), and the table is
                        // printed unchanged.
                        if ((__gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                                || (__gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.NaeherungBrainForce))
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("wie", "Näherungsrechnung*"));
                            _varianteAktion.Add(new BT_DruckVarWert("wie2", "Näherungsrechnung**"));
                            _varianteAktion.Add(new BT_DruckVarWert("bei", "bei großer Witwenrente"));
                        }
                        else
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("wie", "Näherungerechnung"));
                            _varianteAktion.Add(new BT_DruckVarWert("wie2", "Näherungsrechnung"));
                            _varianteAktion.Add(new BT_DruckVarWert("bei", "bei großer Witwenrente"));
                            // Any other VorgabeArt registers two removals per template, and sets
                            // __delWieZeile so that the half-orphan removal further down is not
                            // added as well.
                            if (base.KundeAlsPerson.IstBeamter())
                            {
                                __neueVariante.AddDeleteZeile(14, 3);
                                __neueVariante.AddDeleteZeile(7, 1);
                            }
                            else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                            {
                                __neueVariante.AddDeleteZeile(18, 3);
                                __neueVariante.AddDeleteZeile(9, 1);
                            }
                            else
                            {
                                __neueVariante.AddDeleteZeile(16, 3);
                                __neueVariante.AddDeleteZeile(7, 1);
                            }
                            __delWieZeile = true;
                        }
                    }
                    else
                    {
                        // Without a statutory block or VorgabeArt the plain labels are used and
                        // nothing is removed.
                        _varianteAktion.Add(new BT_DruckVarWert("wie", "Näherungerechnung"));
                        _varianteAktion.Add(new BT_DruckVarWert("wie2", "Näherungsrechnung"));
                        _varianteAktion.Add(new BT_DruckVarWert("bei", "bei großer Witwenrente"));
                    }

                    // These amounts were computed in the statutory section. "GRenteVS" is the
                    // widow amount from __einkommenRente, and "GRenteVS2" is the half-orphan
                    // amount from __einkommenRenteBG. Both use "N2" here instead of "#,##0".
                    _varianteAktion.Add(new BT_DruckVarWert("GRenteVS", __einkommenRente.ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("GRenteVSOed", analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("GRenteVS2", __einkommenRenteBG.ToString("N2") + " EUR"));
                    // Private, Basis and Riester death benefits share the single "RVVS" cell as
                    // one sum.
                    _varianteAktion.Add(new BT_DruckVarWert("RVVS", (analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.PrivateVersicherung, true)
                            + analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.BasisRente)
                            + analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Tod, BT_ST_RechtlicheGestaltung.ZulagenRente)).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("BAVVS", analysePartner.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Tod).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("SummeVS", analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Tod).ToString("N2") + " EUR"));
                    // A positive gap prints the amount. Zero or below prints "Keine
                    // Versorgungslücke vorhanden".
                    _varianteAktion.Add(analysePartner.GetVersorgungsLuecke(BT_ST_Versorgungsart.Tod, BT_ST_Zahlungsweise.Monatlich_8) > 0 ? new BT_DruckVarWert("Luecke", analysePartner.GetVersorgungsLuecke(BT_ST_Versorgungsart.Tod, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR") : new BT_DruckVarWert("Luecke", "Keine Versorgungslücke vorhanden"));
                    // Pre-increment: the header carried ".1", so the table is ".2".
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));

                    // When there is no half-orphan amount and no removal was registered above, two
                    // further removals are added, again with arguments specific to each template.
                    if (__einkommenRenteBG == 0 && !__delWieZeile)
                    {
                        if (base.KundeAlsPerson.IstBeamter())
                        {
                            __neueVariante.AddDeleteZeile(16, 1);
                            __neueVariante.AddDeleteZeile(7, 1);
                        }
                        else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                        {
                            __neueVariante.AddDeleteZeile(20, 1);
                            __neueVariante.AddDeleteZeile(9, 1);
                        }
                        else
                        {
                            __neueVariante.AddDeleteZeile(18, 1);
                            __neueVariante.AddDeleteZeile(7, 1);
                        }
                    }

                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;

                    m_variantenListe.Add(__neueVariante);

                    // Statusampeln
                    Statusampel(out __neueVariante, out _varianteAktion, _handlungsempfehlung, 0, BT_BausteinAbstand.ZweiZeilen);
                    // The status light takes the next sub-number, ".3" in this section.
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + (++__variantenZaehler)));
                    __neueVariante.VariablenListe = _varianteAktion;

                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
            }

            // EU-Kapitel
            foreach (BT_Handlungsempfehlung _handlungsempfehlung in __handlungsEmpfehlungen)
            {
                // Each work-incapacity recommendation opens its own "Absicherung der Arbeitskraft"
                // section with the same ".1"/".2"/".3" numbering as the death section.
                if (_handlungsempfehlung.Versorungsart.Value == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                {
                    __nummer = __nummer + 1;
                    __variantenZaehler = 1;
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        __neueVarianteKapitel = new BT_DruckInfoErweitert("BU-EU_B");
                        __neueVarianteKapitel.VariantenNrInReport = 530;
                        __neueVarianteKapitel.Abstand = BT_BausteinAbstand.DreiZeilen;
                    }
                    else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                    {
                        __neueVarianteKapitel = new BT_DruckInfoErweitert("BU-EU_Ö");
                        __neueVarianteKapitel.VariantenNrInReport = 531;
                        __neueVarianteKapitel.Abstand = BT_BausteinAbstand.DreiZeilen;
                    }
                    else
                    {
                        __neueVarianteKapitel = new BT_DruckInfoErweitert("BU-EU");
                        __neueVarianteKapitel.VariantenNrInReport = 101;
                        __neueVarianteKapitel.Abstand = BT_BausteinAbstand.DreiZeilen;
                    }
                    _varianteAktion = new List<BT_DruckVarWert>();
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer));
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer1", __kapNr + "." + __nummer + "." + __variantenZaehler));
                    __neueVarianteKapitel.VariablenListe = _varianteAktion;
                    __neueVarianteKapitel.Inhaltsverzeichnis = new BT_Inhaltsverzeichnis()
                    {
                        Nummer1 = __kapNr,
                        Nummer2 = __nummer,
                        Inhalt = "Absicherung der Arbeitskraft"
                    };
                    m_inhaltsverzeichnis.Add(__neueVarianteKapitel.Inhaltsverzeichnis);
                    m_variantenListe.Add(__neueVarianteKapitel);

                    // Advanced once here, so the table below is numbered ".2" without a
                    // pre-increment.
                    __variantenZaehler = __variantenZaehler + 1;

                    // Grafik_02
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AbsBUB1");
                        __neueVariante.VariantenNrInReport = 565;
                        __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                        __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                    }
                    else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AbsBUOed");
                        __neueVariante.VariantenNrInReport = 566;
                        __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                        __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                    }
                    else
                    {
                        __neueVariante = new BT_DruckInfoErweitert("AbsichBU");
                        __neueVariante.VariantenNrInReport = 94;
                        __neueVariante.Abstand = BT_BausteinAbstand.ZweiZeilen;
                        __neueVariante.ZusatzInfo = BT_BausteinZusatzInfo.Tabelle;
                    }

                    // The net columns of the three provision rows are empty, as in the old-age
                    // table.
                    _varianteAktion = new List<BT_DruckVarWert>();

                    _varianteAktion.Add(new BT_DruckVarWert("GRenteNS", ""));
                    _varianteAktion.Add(new BT_DruckVarWert("RVNS", ""));
                    _varianteAktion.Add(new BT_DruckVarWert("BAVNS", ""));

                    // Unlike the old-age section, this does not check Einkommen for null. The
                    // gross amount is kept for "Bruttoluecke".
                    Decimal __einkommenBrutto = 0;
                    if (KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen != null)
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkVS", KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.Value.ToString("N2") + " EUR"));
                        __einkommenBrutto = KundeAlsPerson.Einkommen[0].Bruttomonatseinkommen.Value;
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkVS", ""));
                    }
                    if (KundeAlsPerson.Einkommen.Count > 0 && KundeAlsPerson.Einkommen[0].Nettomonatseinkommen != null)
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkNS", KundeAlsPerson.Einkommen[0].Nettomonatseinkommen.Value.ToString("N2") + " EUR"));
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("EinkNS", ""));
                    }

                    // __gesetzlicheVS is reassigned again, now to the statutory disability
                    // provision.
                    __gesetzlicheVS = analysePartner.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit);
                    if (__gesetzlicheVS != null && __gesetzlicheVS.VorgabeArt.HasValue)
                    {
                        // Only Naeherungsrechnung counts as an approximation here. A
                        // NaeherungBrainForce value takes the else branch, prints "Kundenvorgabe",
                        // and for non-civil-servants registers AddDeleteZeile(16, 2).
                        if (__gesetzlicheVS.VorgabeArt == BT_ST_NaeherungErfassung.Naeherungsrechnung)
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("wie", "Näherungsrechnung*"));
                        }
                        else
                        {
                            _varianteAktion.Add(new BT_DruckVarWert("wie", "Kundenvorgabe"));
                            if (!base.KundeAlsPerson.IstBeamter())
                            {
                                __neueVariante.AddDeleteZeile(16, 2);
                            }
                        }
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("wie", ""));
                    }

                    // Exactly one of two positions is removed, depending on the sign of the
                    // monthly gap. For example, for the general template a gap of 0 removes 14 and
                    // a positive gap removes 15.
                    if (base.KundeAlsPerson.IstBeamter())
                    {
                        __neueVariante.AddDeleteZeile(BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analysePartner, BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8) <= 0 ? 12 : 13, 1);

                    }
                    else if (base.KundeAlsPerson.IstOeffentlicherDienst())
                    {
                        __neueVariante.AddDeleteZeile(BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analysePartner, BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8) <= 0 ? 16 : 17, 1);
                    }
                    else
                    {
                        __neueVariante.AddDeleteZeile(BT_DMErweiterungenAnalysePartnerDaten.GetVersorgungsLuecke(analysePartner, BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8) <= 0 ? 14 : 15, 1);
                    }

                    // The statutory amount is printed only when both the block and its value
                    // exist.
                    if (__gesetzlicheVS != null)
                    {
                        _varianteAktion.Add(__gesetzlicheVS.Wert != null ? new BT_DruckVarWert("GRenteVS", __gesetzlicheVS.Wert.Value.ToString("N2") + " EUR") : new BT_DruckVarWert("GRenteVS", ""));
                    }
                    else
                    {
                        _varianteAktion.Add(new BT_DruckVarWert("GRenteVS", ""));
                    }

                    // The public-service supplementary disability amount is always filled, even
                    // for customers outside the public service.
                    _varianteAktion.Add(new BT_DruckVarWert("GRenteVSOed", analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZusatzversorgungOeD).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("GRenteNSOed", ""));

                    _varianteAktion.Add(new BT_DruckVarWert("RVVS", (analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.PrivateVersicherung, true)
                            + analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.ZulagenRente)
                            + analysePartner.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_RechtlicheGestaltung.BasisRente)).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("RVNS", ""));
                    _varianteAktion.Add(new BT_DruckVarWert("BAVVS", analysePartner.GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Berufsunfaehigkeit).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("BAVNS", ""));

                    // Gross and net totals come from separate summary calls. "Luecke" is the net
                    // monthly gap, and the same value decides the removal above.
                    _varianteAktion.Add(new BT_DruckVarWert("SummeVS", analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("SummeNS", analysePartner.GetNettoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit).ToString("N2") + " EUR"));
                    // Gross gap = gross monthly income − gross disability provision. Example:
                    // 3,000 − 1,200 gives 1,800.00 EUR; without a recorded income the result is
                    // negative.
                    _varianteAktion.Add(new BT_DruckVarWert("Bruttoluecke", (__einkommenBrutto - analysePartner.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Berufsunfaehigkeit)).ToString("N2") + " EUR"));
                    _varianteAktion.Add(new BT_DruckVarWert("Luecke", analysePartner.GetVersorgungsLuecke(BT_ST_Versorgungsart.Berufsunfaehigkeit, BT_ST_Zahlungsweise.Monatlich_8).ToString("N2") + " EUR"));
                    // Uses the counter as already advanced after the header, so the table is ".2".
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + __variantenZaehler));

                    __neueVariante.VariablenListe = _varianteAktion;
                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);

                    // Statusampeln
                    Statusampel(out __neueVariante, out _varianteAktion, _handlungsempfehlung, 0, BT_BausteinAbstand.ZweiZeilen);
                    // Advanced before use, so the status light is ".3".
                    ++__variantenZaehler;
                    _varianteAktion.Add(new BT_DruckVarWert("Nummer", __kapNr + "." + __nummer + "." + __variantenZaehler));
                    __neueVariante.VariablenListe = _varianteAktion;

                    __neueVariante.Inhaltsverzeichnis = __neueVarianteKapitel.Inhaltsverzeichnis;
                    m_variantenListe.Add(__neueVariante);
                }
            }
        }

        #endregion

        #endregion

    }
}
