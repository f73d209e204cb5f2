/*
 * Builds the print variants for a summary of a ZulagenRente contract and appends them in sequence
 * to m_variantenListe. The blocks are: a header with names and prior-year incomes, the children
 * two per block, tariff and contribution data, monthly pension projections, surplus usage and, in
 * some cases, a subsidy overview with a graphic. Each block carries BT_DruckVarWert name/value
 * pairs read from insuredPerson, the partner from EhegatteBzwLebenspartner, _hvProd and _elProdHv.
 * Missing data yields placeholder text or a BT_DruckInfoErweitert that deletes table rows or
 * columns. The locals druckInfo, variablenListe and textBlockKopf are reused and are reset before
 * each new block is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Leben;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.SteuerRechner;

using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Druck;

namespace SYRIVO.Net.BL.LebenDruck
{
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Produkt-Übergreifende Zusammenfassung

        /// <summary>
        /// Takes no parameters and returns nothing; everything goes into m_variantenListe.
        /// _elProdHv must be a BT_ZulagenRente, because the children list further down is read
        /// through a hard cast that throws otherwise.
        /// </summary>
        public void zusammenfassungZulgenRente()
        {


            // These six values are out targets of BT_ZulagenRechner.GetZulagenWerte. They are zero
            // or null until that call, which only runs in the subsidy section near the end.
            Decimal quellenSteuerProzent = 0;
            Decimal eAnlOhneKG = 0;
            Decimal zulagenSumme = 0;
            Decimal eigenBeitrag = 0;
            Decimal? spar_satz = null;
            Decimal? foerderSatz = null;
            // Runs before any summary block is added, so whatever it appends to the shared variant
            // list comes ahead of the blocks below.
            AllgemeinDruckFormulare.AnhaengenLogos(this._hvProd, ref this.m_variantenListe, this.Daten.Vermittler, false, false, false, false);
            // Grows into the "für ..." line of the subsidy block: the insured person's name, then
            // " und " plus the partner's name. If nobody has a name it stays at its four
            // characters, and that later drops the header row.
            string zuZurzeit = "für ";
            StringBuilder textBlockKopf = new StringBuilder();
            // Header block 0_Z0001, report variant 100. Its variables are collected in
            // variablenListe and attached just before the block is added.
            BT_DruckInfoGruppen druckInfo = new BT_DruckInfoGruppen("0_Z0001")
            {
                VariantenNrInReport = 100,
                ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneKopfFuss,
                ElmevexName = "BT_Leben_W.elmevex"
            };
            List<BT_DruckVarWert> variablenListe = new List<BT_DruckVarWert>();
            // NameVP and BruttoVP are always set, empty when there is no insured person, so the
            // template never sees an undefined variable.
            if (this.insuredPerson != null)
            {
                // The salutation is prepended only when the enum has a value and maps to a
                // non-empty text. For example, a salutation "Herr" and the name "Max Muster" give
                // "Herr Max Muster".
                if (!string.IsNullOrWhiteSpace(this.insuredPerson.NamensString(true)))
                {
                    if (this.insuredPerson.Anrede.HasValue && !string.IsNullOrEmpty(BT_EnumToString.Anrede(this.insuredPerson.Anrede)))
                    {
                        textBlockKopf.Append(BT_EnumToString.Anrede(this.insuredPerson.Anrede));
                        textBlockKopf.Append(" ");
                    }
                    textBlockKopf.Append(this.insuredPerson.NamensString(true));
                    zuZurzeit += textBlockKopf.ToString();
                }
                // Outside the name check on purpose: when NamensString is blank, NameVP is still
                // set, to the empty builder text.
                variablenListe.Add(new BT_DruckVarWert("NameVP", textBlockKopf.ToString()));
                // The prior-year gross income is taken relative to the contract start date. When
                // there is no Einkommen or no value, BruttoVP is empty, and the ?? 0 cannot be
                // reached because HasValue was checked.
                if (this.insuredPerson.Einkommen != null && this.insuredPerson.GetVorjahresEinkommenBruttoJahr(this._elProdHv.Beginn_DateTime).HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("BruttoVP", (this.insuredPerson.GetVorjahresEinkommenBruttoJahr( this._elProdHv.Beginn_DateTime) ?? 0.0M).ToString("N2")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BruttoVP", ""));
                }
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("NameVP", ""));
                variablenListe.Add(new BT_DruckVarWert("BruttoVP", ""));
            }
            // The partner is the second insured person in the header, the benefit tables and the
            // "für" line. When it is null, the second-person columns are removed.
            BT_Person vpUeberstimmtVpPartner = EhegatteBzwLebenspartner;
            if (vpUeberstimmtVpPartner != null)
            {
                // A new builder, so the insured person's salutation and name do not carry over
                // into NameVP2.
                textBlockKopf = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(vpUeberstimmtVpPartner.NamensString(true)))
                {
                    if (vpUeberstimmtVpPartner.Anrede.HasValue && !string.IsNullOrEmpty(BT_EnumToString.Anrede(vpUeberstimmtVpPartner.Anrede)))
                    {
                        textBlockKopf.Append(BT_EnumToString.Anrede(vpUeberstimmtVpPartner.Anrede));
                        textBlockKopf.Append(" ");
                    }
                    textBlockKopf.Append(vpUeberstimmtVpPartner.NamensString(true));
                    // " und " is added only when the partner has a name, so a partner without a
                    // name leaves the "für" line unchanged.
                    zuZurzeit += " und ";
                    zuZurzeit += textBlockKopf.ToString();
                }
                variablenListe.Add(new BT_DruckVarWert("NameVP2", textBlockKopf.ToString()));
                if (vpUeberstimmtVpPartner.Einkommen != null && vpUeberstimmtVpPartner.GetVorjahresEinkommenBruttoJahr(this._elProdHv.Beginn_DateTime).HasValue)
                {
                    variablenListe.Add(new BT_DruckVarWert("BruttoVP2", (vpUeberstimmtVpPartner.GetVorjahresEinkommenBruttoJahr(this._elProdHv.Beginn_DateTime) ?? 0.0M).ToString("N2")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BruttoVP2", ""));
                }
            }
            else
            {
                // Without a partner no VP2 variables are set. Instead the TabPersDaten table loses
                // column 2 and column 1 is widened to 1200.
                BT_DruckInfoErweitert tdp = new BT_DruckInfoErweitert("TabPersDaten")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneFuss
                };
                tdp.AddDeleteSpalte(2, 1);
                tdp.SpaltenSetzen = true;
                tdp.SpaltenBreiteSetzen(1, 1200);
                druckInfo.AddGruppeelemente(tdp);
            }
            // Attached only here, after both persons are done, because each branch above adds to
            // the same list.
            druckInfo.VariablenListe = variablenListe;
            this.m_variantenListe.Add(druckInfo);
            // Hard cast: throws InvalidCastException if the elementary product is not a
            // BT_ZulagenRente. The list is used again in the subsidy graphic at the end.
            List<BT_Kind> kinderlist = ((BT_ZulagenRente)this._elProdHv).ZulagenDaten.Kinder;
            // zykl counts the children that are printed, not the loop position. Children with no
            // Zuordnung, or one belonging to someone else, do not advance it.
            int zykl = 0;
            // From here on druckInfo holds the open child block. Null means no child block has
            // been opened yet.
            druckInfo = null;
            foreach (BT_Kind child in kinderlist)
            {
                if (child.Zuordnung != null)
                {
                    // The partner's ID is only compared when a partner exists.
                    if (child.Zuordnung.PartnerID == this.Kunde.PartnerID || (vpUeberstimmtVpPartner != null && child.Zuordnung.PartnerID == vpUeberstimmtVpPartner.PartnerID))
                    {
                        // Single throws unless exactly one entry in PartnerListe has the child's
                        // PartnerID, so every assigned child must be present there once.
                        BT_Person kind = this.PartnerListe.Where(person => person.PartnerID.Equals(child.PartnerID)).Single() as BT_Person;
                        // Children are printed two per block: an even count opens a new 0_Z0002
                        // block with Kind1, and an odd count fills Kind2 of the open block. With
                        // three children, block one gets children one and two and is added when
                        // the third arrives. Block two gets child three as Kind1 and is completed
                        // after the loop.
                        if ((zykl % 2) == 0)
                        {
                            if (druckInfo != null)
                            {
                                this.m_variantenListe.Add(druckInfo);
                            }
                            druckInfo = new BT_DruckInfoGruppen("0_Z0002")
                            {
                                VariantenNrInReport = 101,
                                ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneKopfFuss,
                                Abstand = BT_BausteinAbstand.Baustein_vor_minimal
                            };
                            // Only the first child block carries the heading text "Kinder"; later
                            // blocks leave it empty so the heading appears once.
                            if (zykl == 0)
                            {
                                druckInfo.VariablenListe.Add(new BT_DruckVarWert("KinderTxt", "Kinder"));
                            }
                            else
                            {
                                druckInfo.VariablenListe.Add(new BT_DruckVarWert("KinderTxt", ""));
                            }
                            // A child without a birth date is printed with its name only.
                            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Kind1", kind.NamensString(false) + (kind.Geburtsdatum_DateTime.HasValue ? ", " + kind.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy") : "")));
                        }
                        else
                        {
                            druckInfo.VariablenListe.Add(new BT_DruckVarWert("Kind2", kind.NamensString(false) + (kind.Geburtsdatum_DateTime.HasValue ? ", " + kind.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy") : "")));
                        }
                        zykl++;
                    }
                }
            }
            // Closes the last open child block. It adds an empty Kind2 so that, with an odd number
            // of children, the right column is not left unset. With no matching children no block
            // is added.
            if (druckInfo != null)
            {
                druckInfo.VariablenListe.Add(new BT_DruckVarWert("Kind2", ""));
                this.m_variantenListe.Add(druckInfo);
            }
            // Tariff block 0_Z0003, report variant 102, preceded by a large gap. It later also
            // gets the deletions for TabLeistung.
            druckInfo = new BT_DruckInfoGruppen("0_Z0003")
            {
                VariantenNrInReport = 102,
                ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneKopfFuss,
                Abstand = BT_BausteinAbstand.Baustein_vor_gross
            };
            variablenListe = new List<BT_DruckVarWert>();
            textBlockKopf = new StringBuilder();
            // Tariff name built from fixed parts. For example, a fund-linked product that is not
            // InvestGarant or VorteilsRente, has a Pflegeoption and has no Sicherungskonzept gives
            // "MUSTERVERSICHERUNG Fondsgebundene Vorteils-ZulagenRente ".
            textBlockKopf.Append("MUSTERVERSICHERUNG ");
            if (this._hvProd.IstNbl())
            {
                textBlockKopf.Append("Beamten ");
            }
            if (this._elProdHv.IstFondsgebunden() && !this._elProdHv.IstInvestGarant() && !this._elProdHv.IstVorteilsRente())
            {
                textBlockKopf.Append("Fondsgebundene ");
            }
            if (this._elProdHv.HatPflegeoption())
            {
                textBlockKopf.Append("Vorteils-");

            }
            textBlockKopf.Append("ZulagenRente ");
            // InvestGarant is checked first, so a product that is both InvestGarant and has a
            // Sicherungskonzept gets only "OptimumGarant".
            if (this._elProdHv.IstInvestGarant())
            {
                textBlockKopf.Append("OptimumGarant");
            }
            else if (this._elProdHv.HatSicherungskonzept())
            {
                textBlockKopf.Append("Doppel-Invest");
            }
            variablenListe.Add(new BT_DruckVarWert("Tariftext", textBlockKopf.ToString()));
            variablenListe.Add(new BT_DruckVarWert("TarifBez", this.HVTarifBez( _hvProd)));
            // A missing start date prints "<nicht vorhanden>" instead of an empty field.
            variablenListe.Add(new BT_DruckVarWert("VersBeg", this._elProdHv.Beginn_DateTime == null? "<nicht vorhanden>": this._elProdHv.Beginn_DateTime.Value.ToString("dd.MM.yyyy")));
            if (this.insuredPerson != null)
            {
                // A missing birth date prints as an empty field.
                variablenListe.Add(new BT_DruckVarWert("GebdatVP", this.insuredPerson.Geburtsdatum_DateTime.HasValue ? this.insuredPerson.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy") : ""));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("GebdatVP", ""));
            }
            int alterVPbeiRsBegin = 67;
            // A missing insured person keeps the fallback age, as with the null check above.
            if (this.insuredPerson != null && this.insuredPerson.Geburtsdatum_DateTime != null && this._hvProd.Ablauf_DateTime != null)
            {
                // Computed with the Lebensalter extension from the birth date up to the expiry
                // date of _hvProd. The result replaces the fallback of 67 only when all three
                // values exist.
                alterVPbeiRsBegin = this.insuredPerson.Geburtsdatum_DateTime.Value.Lebensalter(this._hvProd.Ablauf_DateTime.Value);
            }
            variablenListe.Add(new BT_DruckVarWert("RenBegAlter", alterVPbeiRsBegin.ToString()));
            // A missing expiry date prints as an empty field, as the age above allows for it.
            variablenListe.Add(new BT_DruckVarWert("RenBegVP", this._hvProd.Ablauf_DateTime.HasValue ? this._hvProd.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") : ""));
            // Fund-linked products show the contribution total, the others the guaranteed annual
            // pension. A value of zero or below prints a "fehlt" placeholder instead of "0 EUR".
            if (this._elProdHv.IstFondsgebunden())
            {
                variablenListe.Add(new BT_DruckVarWert("SumText", "Beitragssumme"));
                Decimal beitragssumme = this._elProdHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                // Rounded to two places, then printed by N0 with no decimals under the current
                // culture. For example, 12345.678 prints as "12,346 EUR" or "12.346 EUR".
                variablenListe.Add(new BT_DruckVarWert("SummeVP", beitragssumme > 0 ? Math.Round(beitragssumme, 2).ToString("N0") + " EUR" : "<Beitragssumme fehlt>"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("SumText", "Jahresrente"));
                Decimal summe = this._elProdHv.GetVersicherungssummeOderLeistungWert( BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                variablenListe.Add(summe > 0 ? new BT_DruckVarWert("SummeVP", summe.ToString("N0") + " EUR") : new BT_DruckVarWert("SummeVP", "<Jahresrente fehlt>"));
            }

            // Takes the first contribution entry whose payment mode matches the product's and
            // whose type is GesamtbeitragGemaessInkl_01. If there is none, or it has no Betrag,
            // "<kein Beitrag>" is printed.
            BT_Beitrag beitr = this._elProdHv.Beitrag.FirstOrDefault(beitrag => beitrag.Zahlungsweise == this._hvProd.GetZahlweise() && beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
            if (beitr != null && beitr.Betrag != null)
            {
                variablenListe.Add(new BT_DruckVarWert("BtrgVP", beitr.Betrag.Value.ToString("N2") + " EUR"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("BtrgVP", "<kein Beitrag>"));
            }
            // The payment mode text comes from the same GetZahlweise value that selected the
            // contribution above.
            variablenListe.Add(new BT_DruckVarWert("zw", BT_EnumToString.Zahlweise(this._hvProd.GetZahlweise())));

            // Only InvestGarant products fill ErlebVP and RenteVP. With an Abrufphase, both come
            // from the Abrufphase helpers at offset 0; otherwise from the contract duration in
            // years, with 0 if it is unknown.
            if (this._elProdHv.IstInvestGarant())
            {
                string erlebensleistung;
                string kdOderRente;

                if (this._elProdHv.HatAbrufphase())
                {
                    erlebensleistung = this.GarantierteKapitalabfindungAbrufphase( _hvProd, 0);
                    kdOderRente = this.GarantierteRenteAbrufphase( _hvProd, 0);
                }
                else
                {
                    erlebensleistung = this.GarantierteKapitalabfindung( _hvProd, this._elProdHv.DauerInJahren() ?? 0);
                    kdOderRente = BT_AllgemeineFunktionen.KonvertToString(this.GarantierteRenteMonatlich(this._elProdHv), 2);
                }
                variablenListe.Add(new BT_DruckVarWert("ErlebVP", erlebensleistung + " EUR"));
                variablenListe.Add(new BT_DruckVarWert("RenteVP", kdOderRente + " EUR"));
            }
            else
            {
                // For other products the template rows for these benefits are removed: three rows
                // from row 8 of TabLeistung.
                BT_DruckInfoErweitert tabLeistung = new BT_DruckInfoErweitert("TabLeistung")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneFuss
                };
                tabLeistung.AddDeleteZeile(8, 3);
                druckInfo.AddGruppeelemente(tabLeistung);
            }
            if (vpUeberstimmtVpPartner != null)
            {
                // The VP2 values are read through these local aliases, which point to the same
                // product and elementary product used for the insured person.
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt secondProduct = this._hvProd;
                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt zweitesEP = this._elProdHv;
                if (vpUeberstimmtVpPartner.Geburtsdatum_DateTime != null)
                {
                    // A partner without a birth date prints an empty field.
                    variablenListe.Add(new BT_DruckVarWert("GebdatVP2", vpUeberstimmtVpPartner.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy")));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("GebdatVP2", ""));
                }
                variablenListe.Add(new BT_DruckVarWert("RenBegVP2", secondProduct.Ablauf_DateTime.HasValue ? secondProduct.Ablauf_DateTime.Value.ToString("dd.MM.yyyy") : ""));
                // Same rule as for the insured person: contribution total for fund-linked
                // products, guaranteed annual pension otherwise, and a placeholder when zero or
                // below.
                if (this._elProdHv.IstFondsgebunden())
                {
                    decimal beitragssumme = zweitesEP.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Beitragssumme);
                    variablenListe.Add(new BT_DruckVarWert("SummeVP2", beitragssumme > 0 ? Math.Round(beitragssumme, 2).ToString("N0") + " EUR" : "<Beitragssumme fehlt>"));
                }
                else
                {
                    decimal summe = zweitesEP.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente);
                    variablenListe.Add(summe > 0 ? new BT_DruckVarWert("SummeVP2", summe.ToString("N0") + " EUR") : new BT_DruckVarWert("SummeVP2", "<Jahresrente fehlt>"));
                }
                // Reuses beitr; the lookup matches the payment mode of secondProduct, not of the
                // insured person's product.
                beitr = zweitesEP.Beitrag.FirstOrDefault(beitrag => beitrag.Zahlungsweise == secondProduct.GetZahlweise() && beitrag.ArtID == BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01);
                if (beitr != null && beitr.Betrag != null)
                {
                    variablenListe.Add(new BT_DruckVarWert("BtrgVP2", beitr.Betrag.Value.ToString("N2") + " EUR"));
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BtrgVP2", "<kein Beitrag>"));
                }
                if (this._elProdHv.IstInvestGarant())
                {
                    string erlebensleistung2;
                    string kdOderRente2;
                    if (zweitesEP.HatAbrufphase())
                    {
                        erlebensleistung2 = this.GarantierteKapitalabfindungAbrufphase( secondProduct, 0);
                        kdOderRente2 = this.GarantierteRenteAbrufphase(secondProduct, 0);
                    }
                    else
                    {
                        erlebensleistung2 = this.GarantierteKapitalabfindung( secondProduct, zweitesEP.DauerInJahren() ?? 0);
                        kdOderRente2 = BT_AllgemeineFunktionen.KonvertToString(this.GarantierteRenteMonatlich(zweitesEP), 2);
                    }
                    variablenListe.Add(new BT_DruckVarWert("ErlebVP2", erlebensleistung2 + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("RenteVP2", kdOderRente2 + " EUR"));
                }
                else
                {
                    // Outside InvestGarant the VP2 benefit fields are set empty instead of being
                    // left undefined.
                    variablenListe.Add(new BT_DruckVarWert("ErlebVP2", ""));
                    variablenListe.Add(new BT_DruckVarWert("RenteVP2", ""));
                }
            }
            else
            {
                // Without a partner, TabLeistung loses row 0 and column 2 and column 1 gets width
                // 850. If the product is also not InvestGarant, this is the second TabLeistung
                // element on the same block.
                BT_DruckInfoErweitert tabLeistung = new BT_DruckInfoErweitert("TabLeistung")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneFuss
                };
                tabLeistung.AddDeleteZeile(0, 1);
                tabLeistung.AddDeleteSpalte(2, 1);
                tabLeistung.SpaltenSetzen = true;
                tabLeistung.SpaltenBreiteSetzen(1, 850);
                druckInfo.AddGruppeelemente(tabLeistung);
            }
            // Set only now, because both the insured person and the partner write VP and VP2
            // variables into the same list.
            druckInfo.VariablenListe = variablenListe;
            this.m_variantenListe.Add(druckInfo);
            // Projection block 0_Z0004, report variant 103. A new list is created for it, so none
            // of the tariff block variables carry over.
            druckInfo = new BT_DruckInfoGruppen("0_Z0004")
            {
                VariantenNrInReport = 103,
                ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneKopfFuss,
                Abstand = BT_BausteinAbstand.Baustein_vor_klein
            };
            variablenListe = new List<BT_DruckVarWert>();
            if (this._elProdHv.IstFondsgebunden())
            {
                // Only one of the two variants carries the footnote marker "1)" and the rate text;
                // the other is blanked. The cast to int? drops any fraction, so 2.5 prints as "2",
                // and a null contributes nothing to the string.
                variablenListe.Add(new BT_DruckVarWert("Wertsteigerung", "mit Wertsteigerung " + (int?)this._elProdHv.Hochrechnungszins + " %"));
                variablenListe.Add(new BT_DruckVarWert("hoch1", "1)"));
                variablenListe.Add(new BT_DruckVarWert("hoch2", ""));
                variablenListe.Add(new BT_DruckVarWert("Wertsteigerung2", ""));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("Wertsteigerung", ""));
                variablenListe.Add(new BT_DruckVarWert("hoch1", ""));
                variablenListe.Add(new BT_DruckVarWert("hoch2", "1)"));
                variablenListe.Add(new BT_DruckVarWert("Wertsteigerung2", "bei " + (int?)this._elProdHv.Hochrechnungszins + " %"));
            }
            // The same duration feeds both the guaranteed and the fund-based monthly pension. An
            // unknown duration becomes 0.
            int renteDauer = this._elProdHv.DauerInJahren() ?? 0;
            string mehrmaligeVal;
            if (this._elProdHv.IstFondsgebunden())
            {
                variablenListe.Add(new BT_DruckVarWert("MonRenText", "mögliche monatliche Rente"));
                // The fund-based pension also depends on the scenario from GetSzenario, while the
                // guaranteed one uses only product and duration.
                mehrmaligeVal = this.RenteMtlAusFondsguthaben(this._hvProd, renteDauer, this.GetSzenario());
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("MonRenText", "Rente monatlkich"));
                mehrmaligeVal = this.GarantierteRenteMtl(this._hvProd, renteDauer);
            }
            variablenListe.Add(new BT_DruckVarWert("MRenteVP", mehrmaligeVal + " EUR"));
            variablenListe.Add(new BT_DruckVarWert("UebRenteVP", this.RenteMtlAusGesamtenUeberschuessen(_hvProd, this.GetSzenario()) + " EUR"));
            // The literal string "NULL" from RenteMtlAusBewertungsreserven means there is no
            // valuation-reserve pension. Row 3 of TabLeistung is then deleted and BwrRenteVP is
            // not set; otherwise the value is fetched a second time and printed.
            if (this.RenteMtlAusBewertungsreserven(_hvProd, this.GetSzenario()) == "NULL")
            {
                BT_DruckInfoErweitert tabLeistung = new BT_DruckInfoErweitert("TabLeistung")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneFuss
                };
                tabLeistung.AddDeleteZeile(3, 1);
                druckInfo.AddGruppeelemente(tabLeistung);
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("BwrRenteVP", this.RenteMtlAusBewertungsreserven(_hvProd, this.GetSzenario()) + " EUR"));
            }
            // The total monthly pension is requested with 2 as its last argument, under the same
            // scenario and duration as the single parts.
            variablenListe.Add(new BT_DruckVarWert("GRenteVP", this.GesamteRenteMtlMitBwr(_hvProd, renteDauer, this.GetSzenario(), 2) + " EUR"));
            if (vpUeberstimmtVpPartner != null)
            {
                SYRIVO.Net.DM.Bipro.Leben.BT_Produkt secondProduct = this._hvProd;
                SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt zweitesEP = this._elProdHv;
                // The duration is recomputed from the partner's elementary product before the VP2
                // projections, and it overwrites renteDauer.
                renteDauer = zweitesEP.DauerInJahren() ?? 0;
                if (zweitesEP.IstFondsgebunden())
                {
                    mehrmaligeVal = this.RenteMtlAusFondsguthaben(secondProduct, renteDauer, this.GetSzenario());
                }
                else
                {
                    mehrmaligeVal = this.GarantierteRenteMtl(secondProduct, renteDauer);
                }
                variablenListe.Add(new BT_DruckVarWert("MRenteVP2", mehrmaligeVal + " EUR"));
                variablenListe.Add(new BT_DruckVarWert("UebRenteVP2", this.RenteMtlAusGesamtenUeberschuessen( secondProduct, this.GetSzenario()) + " EUR"));
                // For the partner the "NULL" case blanks BwrRenteVP2 instead of deleting a row,
                // since the row is shared with the insured person.
                if (this.RenteMtlAusBewertungsreserven( secondProduct, this.GetSzenario()) == "NULL")
                {
                    variablenListe.Add(new BT_DruckVarWert("BwrRenteVP2", ""));
                    
                }
                else
                {
                    variablenListe.Add(new BT_DruckVarWert("BwrRenteVP2", this.RenteMtlAusBewertungsreserven(secondProduct, this.GetSzenario()) + " EUR"));
                }
                variablenListe.Add(new BT_DruckVarWert("GRenteVP2", this.GesamteRenteMtlMitBwr( secondProduct, renteDauer, this.GetSzenario(), 2) + " EUR"));
                
            }
            else
            {
                // Same column and row removal as in the tariff block, so the projection table
                // drops the partner column when there is no partner.
                BT_DruckInfoErweitert tabLeistung = new BT_DruckInfoErweitert("TabLeistung")
                {
                    ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneFuss
                };
                tabLeistung.AddDeleteZeile(0, 1);
                tabLeistung.AddDeleteSpalte(2, 1);
                tabLeistung.SpaltenSetzen = true;
                tabLeistung.SpaltenBreiteSetzen(1, 850);
                druckInfo.AddGruppeelemente(tabLeistung);
            }
            druckInfo.VariablenListe = variablenListe;
            this.m_variantenListe.Add(druckInfo);
            // Surplus block 0_Z0005, report variant 104, with a small gap before it.
            druckInfo = new BT_DruckInfoGruppen("0_Z0005")
            {
                VariantenNrInReport = 104,
                ZusatzInfo = BT_BausteinZusatzInfo.BaustOhneKopfFuss,
                Abstand = BT_BausteinAbstand.Baustein_vor_klein
            };
            variablenListe = new List<BT_DruckVarWert>();
            // An InvestBonus also brings the longer heading, even on products that are not
            // fund-linked.
            if (this._elProdHv.IstFondsgebunden() || this._elProdHv.HatInvestBonus())
            {
                variablenListe.Add(new BT_DruckVarWert("UeberText", "Überschussverwendung/Investmentanlage"));
            }
            else
            {
                variablenListe.Add(new BT_DruckVarWert("UeberText", "Überschussverwendung"));
            }
            // If Create returns null, UebVor is printed empty. An Investbonus entry is replaced by
            // the portfolio's name; any other entry uses its Text.
            BT_UeberschussInfo ueberschussInfoVorRentenbeginn = BT_UeberschussInfo.Create(this._elProdHv);
            string texteUeberschussInfoVorRentenbeginn = "";
            if (ueberschussInfoVorRentenbeginn != null)
            {
                if (ueberschussInfoVorRentenbeginn.Schluessel == BT_UeberschussInfo.Investbonus.Schluessel)
                {
                    BT_FondsPortfolio investPortfolio = this._elProdHv.GetInvestmentanlagePortfolio();
                    if (investPortfolio != null)
                    {

                        // Called before the portfolio's Bezeichnung is read below. If there is no
                        // investment portfolio, the text stays empty.
                        this.SetzeFondsBezeichnungen( this._hvProd, this._elProdHv, null, this.AktuellerBenutzer);
                        // When surplus investment is allowed, the screen text and the portfolio
                        // name are combined, for example "<text> mit Anlage im <Bezeichnung>".
                        // Otherwise only the portfolio name is printed.
                        if (BT_LebenBasis.AnlageDerUeberschuesseErlaubt(this._hvProd))
                        {
                            texteUeberschussInfoVorRentenbeginn = String.Format("{0} mit Anlage im {1}", ueberschussInfoVorRentenbeginn.TextFuerBildschirmausgabe, investPortfolio.Bezeichnung);
                        }
                        else
                        {
                            texteUeberschussInfoVorRentenbeginn = investPortfolio.Bezeichnung;
                        }

                    }
                }
                else
                {
                    texteUeberschussInfoVorRentenbeginn = ueberschussInfoVorRentenbeginn.Text;
                }
                // A guarantee-fund text goes on a new line after the surplus text. It is only
                // added when a surplus info exists at all.
                if (BT_GarantiefondsInfo.Create(this._elProdHv) != null)
                {
                    texteUeberschussInfoVorRentenbeginn += " \n";
                    texteUeberschussInfoVorRentenbeginn += BT_GarantiefondsInfo.Create(this._elProdHv).GuiText;
                }
            }
            variablenListe.Add(new BT_DruckVarWert("UebVor", texteUeberschussInfoVorRentenbeginn));
            BT_UeberschussInfo ueberschussInfoNachRentenbeginn = BT_UeberschussInfo.CreateNachRentenbeginn(this._elProdHv);
            // The surplus use after pension start always prints the screen text, without the
            // portfolio handling used before start.
            variablenListe.Add(new BT_DruckVarWert("UebNach", ueberschussInfoNachRentenbeginn.TextFuerBildschirmausgabe));
            druckInfo.VariablenListe = variablenListe;
            this.m_variantenListe.Add(druckInfo);
            // The subsidy page is built only when there are no Bestandsaktionsdaten, and then only
            // if a tax view was requested or this is the compact calculator.
            if (!this.TAA.HatBestandsaktionsdaten())
            {
                if (this.IstSteuerlicheBetrachtungGewuenscht || this.TAA.IstKompaktRechner())
                {
                    // Subsidy block 0_Z0006, report variant 4050. It starts on a new page.
                    druckInfo = new BT_DruckInfoGruppen("0_Z0006")
                    {
                        VariantenNrInReport = 4050,
                        Abstand = BT_BausteinAbstand.Baustein_vor_gross,
                        BausteinAufNeuerSeite = true
                    };
                    // The year of the contract start. It stays null without a start date, and then
                    // the "Heute" field prints empty because a null int? gives "" in ToString.
                    int? finYear;
                    finYear = null;
                    if (this._elProdHv.Beginn_DateTime != null)
                    {
                        finYear = _elProdHv.Beginn_DateTime.Value.Year;
                    }
                    BT_ZulagenRente provElprodHV = this._elProdHv as BT_ZulagenRente;
                    // Defaults to "Zulagenmodell". Only a ZulagenDaten.Verrechnungsmodell of
                    // exactly true switches it, so false and null both keep the default.
                    string zulage = "Zulagenmodell";
                    if (provElprodHV != null && provElprodHV.ZulagenDaten != null)
                    {
                        zulage = provElprodHV.ZulagenDaten.Verrechnungsmodell == true ? "Verrechnungsmodell" : "Zulagenmodell";
                    }

                    BT_ZulagenRechner zulagenRechner = new BT_ZulagenRechner(this.TAA);
                    // The first call, with a null year, fills the totals (the "Ges" variables).
                    // The second call, with finYear, fills the values for the start year and
                    // overwrites the same locals. The graphic and the table choice below therefore
                    // use the start-year values.
                    zulagenRechner.GetZulagenWerte(null, this._hvProd.ID, out quellenSteuerProzent, out zulagenSumme, out eAnlOhneKG, out eigenBeitrag, out spar_satz, out foerderSatz);
                    variablenListe = new List<BT_DruckVarWert>();
                    variablenListe.Add(new BT_DruckVarWert("EigenBGes", (eAnlOhneKG + eigenBeitrag).ToString("N2") + " EUR"));
                    // The subsidy figure is the sum of the first two out values. For example,
                    // 100.50 and 50 print as "150.50 EUR" under an English culture.
                    variablenListe.Add(new BT_DruckVarWert("ZulagenGes", (quellenSteuerProzent + zulagenSumme).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("SparGes", (spar_satz ?? 0).ToString("N2") + " EUR"));
                    // The total support adds the tax saving on top; a null spar_satz counts as 0,
                    // so 150.50 and no saving give "150.50 EUR".
                    variablenListe.Add(new BT_DruckVarWert("FoerderGes", (quellenSteuerProzent + zulagenSumme + (spar_satz ?? 0)).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("FoerderProzGes", (foerderSatz ?? 0).ToString("N2") + " %"));

                    zulagenRechner.GetZulagenWerte(finYear, this._hvProd.ID, out quellenSteuerProzent, out zulagenSumme, out eAnlOhneKG, out eigenBeitrag, out spar_satz, out foerderSatz);
                    variablenListe.Add(new BT_DruckVarWert("Heute", finYear.ToString()));
                    variablenListe.Add(new BT_DruckVarWert("EigenBJahr", (eAnlOhneKG + eigenBeitrag).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("ZulagenJahr", (quellenSteuerProzent + zulagenSumme).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("SparJahr", (spar_satz ?? 0).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("FoerderJahr", (quellenSteuerProzent + zulagenSumme + (spar_satz ?? 0)).ToString("N2") + " EUR"));
                    variablenListe.Add(new BT_DruckVarWert("FoerderProzJahr", (foerderSatz ?? 0).ToString("N2") + " %"));

                    // "für " alone has four characters. Any appended name makes it longer, and
                    // then the line is printed; otherwise row 1 of BlockKopf is deleted.
                    if (zuZurzeit.Length > 5)
                    {
                        variablenListe.Add(new BT_DruckVarWert("fuerText", zuZurzeit));
                    }
                    else
                    {
                        BT_DruckInfoErweitert tdp = new BT_DruckInfoErweitert("BlockKopf")
                        {
                            ZusatzInfo = BT_BausteinZusatzInfo.RandYNullBaustein
                        };
                        tdp.AddDeleteZeile(1, 1);
                        druckInfo.AddGruppeelemente(tdp);
                    }
                    druckInfo.VariablenListe = variablenListe;
                    this.m_variantenListe.Add(druckInfo);
                    BT_DruckInfoGruppen druckInfoTabelle = null;
                    // A lifted comparison: a null spar_satz is not greater than 0, so the table
                    // variant 0_Z0008 is chosen. Only a positive start-year saving selects
                    // 0_Z0007.
                    if (spar_satz > 0)
                    {
                        druckInfoTabelle = new BT_DruckInfoGruppen("0_Z0007")
                        {
                            VariantenNrInReport = 106
                        };
                    }
                    else
                    {
                        druckInfoTabelle = new BT_DruckInfoGruppen("0_Z0008")
                        {
                            VariantenNrInReport = 107
                        };
                    }
                    // The graphic collects bars in parallel lists: YWert for amounts and YText for
                    // labels, added in matching order.
                    BT_DruckInfoGrafik grafik = new BT_DruckInfoGrafik("1_A5.1")
                    {
                        ZusatzInfo = BT_BausteinZusatzInfo.BlattOhneFuss,
                        GrafikName = "A5Grafik"
                    };
                    // With a tax saving, the own contribution and the saving are two separate
                    // bars; without one, there is a single own-contribution bar.
                    if ((spar_satz ?? 0) > 0)
                    {
                        grafik.YWert.Add(eAnlOhneKG);
                        grafik.YText.Add("Eigenbeitrag durch Steuerersparnis");
                        grafik.YWert.Add(spar_satz ?? 0);
                        grafik.YText.Add("Steuerersparnis");
                    }
                    else
                    {
                        grafik.YWert.Add(eAnlOhneKG);
                        grafik.YText.Add("Eigenbeitrag");
                    }
                    BT_AnalyseDaten analyseDat = this.AnalyseDaten;
                    if (analyseDat != null)
                    {
                        // The basic allowance bar comes from the first entry of the net history
                        // for this product. It appears only when analysis data, a history, an
                        // entry and its Zulage all exist.
                        BT_NettoVerlauf nettoVlf = analyseDat.GetNettoVerlauf(this._hvProd.ID, null);
                        if (nettoVlf != null)
                        {
                            BT_Verlaufseintrag nettoEink = nettoVlf.Verlaufseintrag.FirstOrDefault();
                            if ((nettoEink != null) && (nettoEink.Zulage != null))
                            {
                                grafik.YWert.Add(nettoEink.Zulage.Grundzulage.Value);
                                grafik.YText.Add("Grundzulage");
                            }
                        }
                    }
                    // Child allowance bars only appear in the Zulagenmodell. Unlike the header
                    // loop, only children assigned to the customer are counted, not the partner's.
                    // zykl is reset and used as the list index.
                    if (zulage.Contains("Zulagenmodell") && kinderlist.Count > 0)
                    {
                        zykl = 0;
                        int kindCnt = kinderlist.Count;
                        while (kindCnt > 0)
                        {
                            BT_Kind _kind = kinderlist[zykl];
                            if ((_kind.Zuordnung != null) && _kind.Zuordnung.PartnerID == this.Kunde.PartnerID)
                            {
                                BT_Person kind = this.PartnerListe.Where(person => person.PartnerID.Equals(_kind.PartnerID)).Single() as BT_Person;

                                if (kind != null)
                                {
                                    if (kind.Geburtsdatum_DateTime != null)
                                    {
                                        // A bar is added only when the child has a birth date, a
                                        // maximum funding age is set and ZulageProKindWert returns
                                        // a value. The value is looked up a second time to fill
                                        // the bar.
                                        if (_kind.Foerderungshoechstalter != null)
                                        {
                                            if (ZulageProKindWert(kind.PartnerID, this._hvProd).HasValue)
                                            {
                                                grafik.YWert.Add(ZulageProKindWert(kind.PartnerID, this._hvProd) ?? 0);
                                                grafik.YText.Add("Kinderzulage (Geb. " + kind.Geburtsdatum_DateTime.Value.ToString("dd.MM.yyyy") + ")");
                                            }
                                        }
                                    }
                                }
                            }
                            // Both counters advance for every child, whether or not a bar was
                            // added, so the loop visits each list entry once.
                            kindCnt--;
                            zykl++;
                        }
                    }
                    // The table block receives only the year. The graphic is attached to it, and
                    // the block is added last, after the 0_Z0006 block.
                    druckInfoTabelle.VariablenListe.Add(new BT_DruckVarWert("Heute", finYear.ToString()));
                    druckInfoTabelle.AddGruppeelemente(grafik);
                    this.m_variantenListe.Add(druckInfoTabelle);
                }
            }

        }

        #endregion
    }
}
