/*
 * Produces the German text values of the BT014 print variables for a product and its person, and
 * assembles some of them into print blocks. Most LiefereVariable methods read the product's
 * BAV.Zusage.Auslagerung data, its payment mode or a person's Berufsstatus, and map what they find
 * to a fixed label. Many missing levels give empty text. LiefereVariableBT014_Z21 picks a block
 * variant from the Auslagerung settings and the kind of benefit. It fills the block with Z18, and
 * with Z19 and Z20 only when Z18 gives "ja", then appends it to m_variantenListe. Besides that
 * list, only Z19 reads state outside its parameters, through _vp.
 */
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenDruck;

namespace SYRIVO.Net.BL.BavDruck
{
    public partial class BT_BavDruck : BT_BavBasis
    {
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z7(BT_Produkt _bav, bool _taldaza = true)
        {
            // Returns the label of the investment strategy of the Auslagerung financing. Each
            // missing level below _bav gives empty text instead of an exception, but _bav itself
            // is dereferenced unchecked, so a null product throws.
            if (null == _bav.BAV) return "";
            if (null == _bav.BAV.Zusage) return "";
            if (null == _bav.BAV.Zusage.Auslagerung) return "";
            BT_Auslagerung ausl = _bav.BAV.Zusage.Auslagerung;

            // _taldaza = false skips the pension fund financing even when it exists, so the support
            // fund financing is reported instead if present.
            if ((null != ausl.FinanzierungTaldaza) && _taldaza)
            {
                // A null Kapitalanlagestrategie, or a value the switch does not list, falls
                // through to the empty return below. Once this branch is entered, the Raldator
                // financing is never consulted, even if it exists.
                if (null != ausl.FinanzierungTaldaza.Kapitalanlagestrategie)
                    switch (ausl.FinanzierungTaldaza.Kapitalanlagestrategie.Value)
                    {
                        case BT_ST_Anlagestrategie.Sicherheit:
                            // For safety and yield strategies the label depends on AuslagerungTaldaza:
                            // Auslagerung_0 gives the short form ("S", "R"), any other value gives
                            // the combined form ("KS", "KR").
                            if (ausl.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Auslagerung_0)
                                return "S - Sicherheit";
                            return "KS - sicherheitsorientiert";
                        case BT_ST_Anlagestrategie.Rendite:
                            if (ausl.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Auslagerung_0)
                                return "R - Rendite";
                            return "KR - renditeorientiert";
                        case BT_ST_Anlagestrategie.Balance:
                            return "B - Balance";
                        // Kombipolice_03, Investment, Konzepttarif_04, RenditePlus and Wachstum
                        // each have one fixed label, whatever AuslagerungTaldaza holds; Balance
                        // likewise.
                        case BT_ST_Anlagestrategie.Kombipolice_03:
                            return "KRI - renditeorientiert mit Investmentanlage";
                        case BT_ST_Anlagestrategie.Investment:
                            return "KI - investmentorientiert";
                        case BT_ST_Anlagestrategie.Konzepttarif_04:
                            return "Rendite mit Konzepttarif";
                        case BT_ST_Anlagestrategie.RenditePlus:
                            return "R+ Rendite plus";
                        case BT_ST_Anlagestrategie.Wachstum:
                            return "W - Wachstum";
                    }

                return "";
            }
            else
                if (null != ausl.FinanzierungRaldator)
                {
                    // Only Sicherheit, Rendite, Balance and Konzepttarif_04 have their own label
                    // here. A null Rueckdeckungsvariante or any other value, e.g. Wachstum, yields
                    // "beitragsorientiert", whereas the Taldaza branch yields empty text in that
                    // situation.
                    if (null != ausl.FinanzierungRaldator.Rueckdeckungsvariante)
                        switch (ausl.FinanzierungRaldator.Rueckdeckungsvariante.Value)
                        {
                            case BT_ST_Anlagestrategie.Sicherheit:
                                return "S - Sicherheit";
                            case BT_ST_Anlagestrategie.Rendite:
                                return "R - Rendite";
                            case BT_ST_Anlagestrategie.Balance:
                                return "B - Balance";
                            case BT_ST_Anlagestrategie.Konzepttarif_04:
                                return "Rendite mit Konzepttarif";
                        }
                    return "beitragsorientiert";
                }

            // Reached when no financing applies. This includes FinanzierungTaldaza being present
            // with _taldaza false while FinanzierungRaldator is null.
            return "";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z8(BT_Produkt _produkt)
        {
            // The checks run in priority order: single premium on the requested mode first, then
            // the two instalment tests, and only then the regular mode from GetZahlweise. An
            // earlier match hides all later ones.
            if (_produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                return "einmalig";

            // IstTaldazaBilanzfoermig is taken to guarantee that BAV.Zusage.Auslagerung is set,
            // because the chain below is dereferenced without null checks.
            if (_produkt.IstTaldazaBilanzfoermig())
                if (null != _produkt.BAV.Zusage.Auslagerung.GetTaldazaBilanzfoermig(false).Ratenzahlung)
                    return "in Raten";

            // Instalments are also reported when the premium period is shorter than the contract
            // term, even without a Ratenzahlung object. Example: term 30 years, premium period 10
            // years gives "in Raten" before the payment mode is looked at.
            if (_produkt.GetBeitragszahlungsdauerInJahren() < _produkt.DauerInJahren())
                return "in Raten";

            // Only yearly, half-yearly and quarterly have their own word. Every other value
            // returned by GetZahlweise, not just monthly, falls to "monatlich". The single premium
            // test above uses GewuenschteZahlungsweise, not GetZahlweise.
            if (_produkt.GetZahlweise() == BT_ST_Zahlungsweise.Jaehrlich_1)
                return "jährlich";
            if (_produkt.GetZahlweise() == BT_ST_Zahlungsweise.Halbjaehrlich_2)
                return "halbjährlich";
            if (_produkt.GetZahlweise() == BT_ST_Zahlungsweise.Vierteljaehrlich_4)
                return "vierteljährlich";

            return "monatlich";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z8a(BT_Produkt _produkt)
        {
            // An amount is printed when the requested mode is single, or when the premium period
            // equals the contract term. A shorter premium period gets the reference text instead.
            if ((_produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6) ||
                (_produkt.GetBeitragszahlungsdauerInJahren() == _produkt.DauerInJahren()))
            {
                // A null result from GetEinmalbeitragTaldaza prints as "0 EUR", not as empty text.
                // "N2" formats with the current culture. Example: 1234.5 becomes "1,234.50 EUR" or
                // "1.234,50 EUR", depending on that culture.
                decimal? i = GetEinmalbeitragTaldaza(_produkt);
                if (null != i)
                    return i.Value.ToString("N2") + " EUR";
                return "0 EUR";
            }

            return "siehe nachfolgend";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z8b(BT_Produkt _produkt)
        {
            // Only the requested mode decides here, unlike Z8 and Z8a. A contract whose premium
            // period equals its term but whose mode is not Einmalig_6 still reads "Die erste
            // Rate".
            if (_produkt.GewuenschteZahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                return "Der Einlösebeitrag";

            return "Die erste Rate";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z9(BT_Produkt _produkt)
        {
            // _produkt and its BAV must be set, as they are read unchecked. Each deeper null level
            // gives empty text. Only AnrechenbarerWert Aktivwert gives "Aktivwert"; any other
            // value gives "Rückkaufswert".
            if (null == _produkt.BAV.Zusage) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung) return "";
            if (_produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Rueckdeckungsversicherung.AnrechenbarerWert == BT_ST_Anrechenbar.Aktivwert)
                return "Aktivwert";

            return "Rückkaufswert";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z10(BT_Produkt _produkt)
        {
            // Uses the same null chain as Z9. The mere presence of a Ratenzahlung object selects
            // the instalment wording, whatever its Anzahl, while Z19 also requires Anzahl > 0.
            if (null == _produkt.BAV.Zusage) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza) return "";
            if (null == _produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig) return "";
            if (null != _produkt.BAV.Zusage.Auslagerung.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung)
                return "Die ermittelte Beitragsrate";

            return "Der ermittelte Einlösebeitrag";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z15(SYRIVO.Net.DM.Bipro.Partner.BT_Person _person)
        {
            // Maps the person's Berufsstatus to a print label, calling GetBerufsstatus again for
            // each comparison. A null person gives empty text, and any status not listed falls to
            // "Aktive(r)".
            if (null == _person) return "";
            if (_person.GetBerufsstatus() == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus.ArbeitsVerdienstlosausgeschieden_4)
                return "Ausgeschiedene(r)";
            if (_person.GetBerufsstatus() == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus.Rentner_5)
                return "Altersrentner(in)";
            if (_person.GetBerufsstatus() == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus.ErwerbsunfaehigkeitInvaliditaetRentner_6)
                return "Invalidenrentner(in)";
            if (_person.GetBerufsstatus() == SYRIVO.Net.DM.Zendelio.Partner.BT_ST_Berufsstatus.TodInvaliditaetRentner_7)
                return "Witwenrentner(in)";

            return "Aktive(r)";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z18(BT_Produkt _prod, BT_ST_Versorgungsart _art)
        {
            // Answers "ja" or "nein" for whether a transfer exists for the given kind of benefit.
            // Empty text comes back for a null product, a null Auslagerung, a product of neither
            // type, or a Versorgungsart other than Tod, Berufsunfaehigkeit and Alter.
            if (null != _prod)
            {
                BT_Auslagerung pAusl = _prod.GetAuslagerung();
                // IstPensionsfonds is tested first. If both predicates hold, only the Taldaza
                // checks are used and the Raldator checks are never reached.
                if ((null != pAusl) && _prod.IstPensionsfonds())
                {
                    if (_art == BT_ST_Versorgungsart.Tod)
                    {
                        if (pAusl.HatUebertragungPsWitwenTaldaza())
                            return "ja";

                        return "nein";
                    }
                    else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                    {
                        if (pAusl.HatUebertragungPsInvalidenTaldaza())
                            return "ja";

                        return "nein";
                    }
                    else if (_art == BT_ST_Versorgungsart.Alter)
                    {
                        if (pAusl.HatUebertragungPsAlterTaldaza())
                            return "ja";

                        return "nein";
                    }
                }
                else
                    if ((null != pAusl) && _prod.IstUnterstuetzungskasse())
                    {
                        if (_art == BT_ST_Versorgungsart.Tod)
                        {
                            // For this product type, either the Fs or the Ps Raldator transfer is
                            // enough for "ja". The Pensionsfonds branch above checks only the Ps
                            // Taldaza variant.
                            if (pAusl.HatUebertragungFsWitwenRaldator() || pAusl.HatUebertragungPsWitwenRaldator())
                                return "ja";

                            return "nein";
                        }
                        else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                        {
                            if (pAusl.HatUebertragungFsInvalidenRaldator() || pAusl.HatUebertragungPsInvalidenRaldator())
                                return "ja";

                            return "nein";
                        }
                        else if (_art == BT_ST_Versorgungsart.Alter)
                        {
                            if (pAusl.HatUebertragungFsAlterRaldator() || pAusl.HatUebertragungPsAlterRaldator())
                                return "ja";

                            return "nein";
                        }
                    }
            }

            return "";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z19(BT_Produkt _prod)
        {
            // Names how a transfer is paid. A Pensionsfonds product gets instalments or a single
            // amount; an Unterstuetzungskasse product gets a single amount or a running
            // contribution.
            if (null != _prod)
            {
                BT_Auslagerung pAusl = _prod.GetAuslagerung();
                if ((null != pAusl) && _prod.IstPensionsfonds())
                {
                    // Auslagerung_1 yields empty text, as does a null AuslagerungTaldaza. For other
                    // values, instalments are reported only with at least one instalment (Anzahl >
                    // 0); otherwise "Einmalbetrag".
                    if (null != pAusl.AuslagerungTaldaza)
                        if (pAusl.AuslagerungTaldaza != BT_ST_FinanzierungTaldaza.Auslagerung_1)
                        {
                            // FinanzierungTaldaza is assumed to be set whenever AuslagerungTaldaza has a
                            // value; it is read without a null check.
                            if (null != pAusl.FinanzierungTaldaza.TaldazaBilanzfoermig)
                                if (null != pAusl.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung)
                                    if (pAusl.FinanzierungTaldaza.TaldazaBilanzfoermig.Ratenzahlung.Anzahl > 0)
                                        return "Ratenzahlung";

                            return "Einmalbetrag";
                        }
                }
                else
                    if ((null != pAusl) && _prod.IstUnterstuetzungskasse())
                    {
                        // The answer depends on _vp.HatStatusRentner() and not on _prod. Any
                        // Unterstuetzungskasse product passed in gets the same result.
                        if (_vp.HatStatusRentner())
                            return "Einmalbetrag";

                        return "lfd. Beitrag";
                    }
            }

            // Empty text also results for a Pensionsfonds product whose AuslagerungTaldaza is null
            // or Auslagerung_1, and for a product of neither type.
            return "";
        }
        /// ----------------------------------------------------------------------
        public string LiefereVariableBT014_Z20(BT_Produkt _prod, BT_ST_Versorgungsart _art)
        {
            // For a Pensionsfonds product, a present TaldazaBilanzfoermig alone decides "ja". This
            // check comes before AuslagerungTaldaza or _art are looked at.
            if (null != _prod)
            {
                BT_Auslagerung pAusl = _prod.GetAuslagerung();
                if ((null != pAusl) && _prod.IstPensionsfonds())
                {
                    if ((null != pAusl.FinanzierungTaldaza) && (null != pAusl.FinanzierungTaldaza.TaldazaBilanzfoermig))
                    {
                        return "ja";
                    }
                    else
                        if (null != pAusl.AuslagerungTaldaza)
                            if (pAusl.AuslagerungTaldaza == BT_ST_FinanzierungTaldaza.Auslagerung_2)
                            {
                                // Only Auslagerung_2 reaches the per-benefit answers. Tod and
                                // Berufsunfaehigkeit give "nein". Alter compares the nullable
                                // Kapitalanlagestrategie with Sicherheit, so a null strategy is
                                // unequal and gives "ja". Alter with a null FinanzierungTaldaza
                                // ends in the empty return at the bottom.
                                if (_art == BT_ST_Versorgungsart.Tod)
                                {
                                    return "nein";
                                }
                                else
                                    if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                                    {
                                        return "nein";
                                    }
                                    else
                                        if ((_art == BT_ST_Versorgungsart.Alter) && (null != pAusl.FinanzierungTaldaza))
                                            if (pAusl.FinanzierungTaldaza.Kapitalanlagestrategie == BT_ST_Anlagestrategie.Sicherheit)
                                            {
                                                return "nein";
                                            }
                                            else
                                                return "ja";
                            }
                }
                else if (_prod.IstUnterstuetzungskasse())
                {
                    // Unlike the Pensionsfonds branch, this one is entered even when pAusl is
                    // null. HatBolz is tested first and returns "nein" at once. A product without
                    // HatLeistungszusage gives empty text.
                    if (_prod.HatBolz())
                        return "nein";

                    if (_prod.HatLeistungszusage())
                    {
                        if (_art == BT_ST_Versorgungsart.Tod)
                        {
                            // GetHauptVersicherung() is dereferenced unchecked, so a main
                            // insurance must exist on this path. Only TeildynamischeBonusrente_15
                            // answers "ja".
                            if (_prod.GetHauptVersicherung().UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.TeildynamischeBonusrente_15)
                                return "ja";

                            return "nein";
                        }
                        else
                            if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                            {
                                return "nein";
                            }
                            else
                                if (_art == BT_ST_Versorgungsart.Alter)
                                {
                                    if ((null != pAusl) && (null != pAusl.FinanzierungRaldator))
                                        if (pAusl.FinanzierungRaldator.Rueckdeckungsvariante == BT_ST_Anlagestrategie.Sicherheit)
                                        {
                                            // With the safety variant, old age gives "nein" for
                                            // the dynamic bonus pension and empty text otherwise.
                                            // A missing Auslagerung or FinanzierungRaldator falls to
                                            // "ja".
                                            if (_prod.GetHauptVersicherung().UeberschussverwendungNachLeistung == BT_EnumUeberschussverwendungBasis.DynamischeBonusrente_14)
                                                return "nein";

                                            return "";
                                        }
                                        else
                                            return "ja";
                                    return "ja";
                                }
                    }
                }
            }

            // Empty text also results for a Pensionsfonds product without TaldazaBilanzfoermig
            // whose AuslagerungTaldaza is not Auslagerung_2, for a product of neither type, and
            // for an unlisted _art.
            return "";
        }
        /// ----------------------------------------------------------------------
        public void LiefereVariableBT014_Z21(BT_Produkt _prod, BT_Produkt _raldator, BT_ST_Versorgungsart _art)
        {
            // Adds at most one print block to m_variantenListe per call. Nothing is added when no
            // branch matches, when _art is not one of the three kinds, or when the transfer entry
            // for _art is null.
            BT_DruckInfo var = null;
            SYRIVO.Net.DM.Zendelio.Leben.BT_Auslagerung ausl = null;
            // ausl stays null when any level is missing. Every branch below then fails, and the
            // method adds nothing.
            if ((null != _prod.BAV) && (null != _prod.BAV.Zusage) && (null != _prod.BAV.Zusage.Auslagerung))
                ausl = _prod.BAV.Zusage.Auslagerung;

            // A null _prod throws here, as _prod.BAV is read without a check. Any AuslagerungTaldaza
            // other than Auslagerung_1, together with a support fund product, selects the combined
            // block that prints both sides.
            if ((null != ausl) && (null != ausl.AuslagerungTaldaza) && (ausl.AuslagerungTaldaza != SYRIVO.Net.DM.Zendelio.Leben.BT_ST_FinanzierungTaldaza.Auslagerung_1) && (null != _raldator))
            {
                // The three kinds map to keys 14_Z21.4 to 14_Z21.6, with VariantenNrInReport 5093
                // to 5095. Any other _art leaves var null, and no block is added.
                if (_art == BT_ST_Versorgungsart.Alter)
                    var = new BT_DruckInfo("14_Z21.4") { VariantenNrInReport = 5093, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                    var = new BT_DruckInfo("14_Z21.5") { VariantenNrInReport = 5094, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                else if (_art == BT_ST_Versorgungsart.Tod)
                    var = new BT_DruckInfo("14_Z21.6") { VariantenNrInReport = 5095, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };

                if (null != var)
                {
                    // The _prod values go under the plain names and the _raldator values under the
                    // names with a b suffix, so one block carries both sides. When Z18 is not
                    // "ja", the Z19 and Z20 slots are still added with empty text, so this block
                    // always holds all six variables.
                    var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z18", LiefereVariableBT014_Z18(_prod, _art)));
                    if (LiefereVariableBT014_Z18(_prod, _art) == "ja")
                    {
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", LiefereVariableBT014_Z19(_prod)));
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", LiefereVariableBT014_Z20(_prod, _art)));
                    }
                    else
                    {
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", ""));
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", ""));
                    }

                    var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z18b", LiefereVariableBT014_Z18(_raldator, _art)));
                    if (LiefereVariableBT014_Z18(_raldator, _art) == "ja")
                    {
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19b", LiefereVariableBT014_Z19(_raldator)));
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20b", LiefereVariableBT014_Z20(_raldator, _art)));
                    }
                    else
                    {
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19b", ""));
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20b", ""));
                    }

                    // AnGruppeAnhaengen is set on every block this method appends, in all three
                    // branches.
                    var.AnGruppeAnhaengen = true;
                    m_variantenListe.Add(var);
                }
            }
            else
                if ((null != ausl) && (null != ausl.UebertragungPastService))
                {
                    // Reached only when the combined condition failed: ausl, its
                    // AuslagerungTaldaza or _raldator is null, or AuslagerungTaldaza is
                    // Auslagerung_1. A past-service transfer then takes precedence over a
                    // future-service one. A null entry for _art returns without adding a block.
                    if (_art == BT_ST_Versorgungsart.Alter)
                    {
                        if (ausl.UebertragungPastService.Alter == null)
                            return;

                        // Keys 14_Z21.1 to 14_Z21.3, with VariantenNrInReport 5090 to 5092, are
                        // shared with the future-service branch below, so both branches fill the
                        // same block variants.
                        var = new BT_DruckInfo("14_Z21.1") { VariantenNrInReport = 5090, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                    }
                    else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                    {
                        if (ausl.UebertragungPastService.Invaliden == null)
                            return;

                        var = new BT_DruckInfo("14_Z21.2") { VariantenNrInReport = 5091, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                    }
                    else if (_art == BT_ST_Versorgungsart.Tod)
                    {
                        if (ausl.UebertragungPastService.Witwen == null)
                            return;

                        var = new BT_DruckInfo("14_Z21.3") { VariantenNrInReport = 5092, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                    }

                    if (null != var)
                    {
                        // With a support fund product present, the block is filled from _raldator alone
                        // and the early return skips the _prod values. _prod is used only when
                        // _raldator is null.
                        if (null != _raldator)
                        {
                            // With _raldator non-null here, ausl was set, so the combined branch
                            // was skipped only because AuslagerungTaldaza is null or
                            // Auslagerung_1. The block then uses the plain variable names for
                            // _raldator, with no b suffix.
                            var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z18", LiefereVariableBT014_Z18(_raldator, _art)));
                            if (LiefereVariableBT014_Z18(_raldator, _art) == "ja")
                            {
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", LiefereVariableBT014_Z19(_raldator)));
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", LiefereVariableBT014_Z20(_raldator, _art)));
                            }
                            else
                            {
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", ""));
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", ""));
                            }
                            var.AnGruppeAnhaengen = true;
                            m_variantenListe.Add(var);
                            return;
                        }
                        var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z18", LiefereVariableBT014_Z18(_prod, _art)));
                        if (LiefereVariableBT014_Z18(_prod, _art) == "ja")
                        {
                            var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", LiefereVariableBT014_Z19(_prod)));
                            var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", LiefereVariableBT014_Z20(_prod, _art)));
                        }
                        else
                        {
                            var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", ""));
                            var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", ""));
                        }
                        var.AnGruppeAnhaengen = true;
                        m_variantenListe.Add(var);
                    }
                }
                else
                    if ((null != ausl) && (null != ausl.UebertragungFutureService))
                    {
                        // Used only when UebertragungPastService is null. It mirrors the
                        // past-service branch: the same keys, the early return for a missing
                        // entry, and _raldator preferred over _prod.
                        if (_art == BT_ST_Versorgungsart.Alter)
                        {
                            if (ausl.UebertragungFutureService.Alter == null)
                                return;

                            var = new BT_DruckInfo("14_Z21.1") { VariantenNrInReport = 5090, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                        }
                        else if (_art == BT_ST_Versorgungsart.Berufsunfaehigkeit)
                        {
                            if (ausl.UebertragungFutureService.Invaliden == null)
                                return;

                            var = new BT_DruckInfo("14_Z21.2") { VariantenNrInReport = 5091, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                        }
                        else if (_art == BT_ST_Versorgungsart.Tod)
                        {
                            if (ausl.UebertragungFutureService.Witwen == null)
                                return;

                            var = new BT_DruckInfo("14_Z21.3") { VariantenNrInReport = 5092, Abstand = BT_BausteinAbstand.AbstandSelbstDefiniert_5 };
                        }

                        if (null != var)
                        {
                            if (null != _raldator)
                            {
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z18", LiefereVariableBT014_Z18(_raldator, _art)));
                                if (LiefereVariableBT014_Z18(_raldator, _art) == "ja")
                                {
                                    var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", LiefereVariableBT014_Z19(_raldator)));
                                    var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", LiefereVariableBT014_Z20(_raldator, _art)));
                                }
                                else
                                {
                                    var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", ""));
                                    var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", ""));
                                }
                                var.AnGruppeAnhaengen = true;
                                m_variantenListe.Add(var);
                                return;
                            }
                            // Reached only with a null _raldator. The three variables are filled
                            // from _prod under the plain names, with empty Z19 and Z20 unless Z18
                            // is "ja".
                            var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z18", LiefereVariableBT014_Z18(_prod, _art)));
                            if (LiefereVariableBT014_Z18(_prod, _art) == "ja")
                            {
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", LiefereVariableBT014_Z19(_prod)));
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", LiefereVariableBT014_Z20(_prod, _art)));
                            }
                            else
                            {
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z19", ""));
                                var.VariablenListe.Add(new BT_DruckVarWert("BT014_Z20", ""));
                            }
                            var.AnGruppeAnhaengen = true;
                            m_variantenListe.Add(var);
                        }
                    }
        }
    }
}
