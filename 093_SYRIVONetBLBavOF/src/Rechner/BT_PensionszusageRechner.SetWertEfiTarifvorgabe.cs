/*
 * Maps single input fields, keyed by efi.Schluessel, to and from the product, commitment and
 * person data of a pension commitment calculation, and builds the field groups for the commitment
 * tab. SetWertEfiTarifvorgabe sends each write to the insurance protection setter, the surplus and
 * investment helper or the person helpers. The GetWertEfi readers each fetch one source object
 * (commitment, previous reinsurance, new reinsurance, tariff optimisation or tariff specification)
 * and return null when that object is missing or the key has no case.
 * GetVersorgungszusageErfassungsfelder puts the groups together in a fixed order: general data,
 * then benefit commitment or the contribution group, then tax data, then debug buttons. Building
 * the tax group also sets AnalyseDaten.SteuerlicheAnalyse, so assembling the groups changes
 * analysis state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Bav.Auswahllisten;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.BavOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.BL.BavBasis.Auswahllisten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_PensionszusageRechner : BT_PensionszusageBasisOF
    {
        /// <summary>
        /// Writes one field value into the model, chosen by efi.Schluessel; a key with no case
        /// falls through the switch and nothing is written.
        /// </summary>
        private void SetWertEfiTarifvorgabe(BT_ErfassungsfeldInfo efi)
        {
            // Fetched once before the switch; the TarifAuspraegung branch reads its main
            // insurance, and the surplus branch hands it over by ref, so that helper may replace
            // the local reference.
            BT_Produkt produkt = BavProdukt();
            switch (efi.Schluessel)
            {
                case "Gesellschaft":
                case "MitarbeiterTarif":
                case "Pflegeoption":
                case "TarifArt":
                case "TarifStufe":
                case "Rentensteigerung":
                case "Versicherungsbeginn":
                case "Rentenbeginn":
                case "EndAlter":
                case "Abrufphase":
                case "VorgabeArt":
                case "VorgabeWert":
                case "BeitragDauerJaNein":
                case "BeitragDauer":
                case "Zahlweise":
                case "Dynamik":
                case "DynamikProzent":
                case "DynamikEndAlter":
                case "HinterbliebenenRenteArt":
                case "HinterbliebenenRenteWert":
                case "Rentengarantiezeit":
                case "BeitragsgarantieStufe":
                case "VorgabeGarantierteErlebensfallleistung":
                case "BuBedingungen":
                    // The last three keys in this list can be written here, but
                    // GetWertEfiTarifvorgabe has no case for them, so reading them back through
                    // that method yields null.
                    SetWertVersicherungsschutz(efi);
                    break;
                case "TarifAuspraegung":
                    // The tariff expression is stored before the main insurance is read, so the
                    // attribute check below sees the product as it is after this write.
                    SetWertVersicherungsschutz(efi);
                    BT_Elementarprodukt optierung = produkt.GetHauptVersicherung();
                    // With the spouse attribute the spouse or life partner becomes the co-insured
                    // person; without it the co-insured person is cleared by passing an empty
                    // string.
                    if (optierung.Produktattribut.Contains(BT_ST_Produktattribut.ehegatte))
                    {
                        #region EP Ehegatte versicherte Person setzen
                        //mitversicherte Person fuers BT_Produkt normalerweise nicht gesetzt, deshalb Ehegatte richtig setzen
                        BT_Person espartner = EhegatteBzwLebenspartner;
                        // A new GUID is made only when the partner exists and has a blank ID; an
                        // ID that is already set is kept unchanged.
                        if (espartner != null && string.IsNullOrWhiteSpace(espartner.PartnerID))
                        {
                            //der Ehegatte oder Lebenspartner hat keine Partner-ID, dann generieren, denn dies wird an diversen Stellen vorrausgesetzt.
                            espartner.PartnerID = Guid.NewGuid().ToString();
                            // Every relationship of every partner in TAA with a blank PartnerID
                            // gets the new ID, not just the spouse's own entries. For example, two
                            // partners with one blank relationship each both end up pointing at
                            // the same GUID.
                            foreach (BT_Partner par in TAA.Partner)
                            {
                                //bei allen schon vorhandenen Partnerbeziehungen die leere PartnerID in der Rolle, auf die gerade angelegte PartnerID des Ehegatten / Lebenspartners setzen.
                                foreach (BT_Partnerbeziehung bez in
                                    par.Partnerbeziehung.Where(bez
                                    => string.IsNullOrWhiteSpace(bez.PartnerID)))
                                {
                                    bez.PartnerID = espartner.PartnerID;
                                }
                            }
                        }
                        // Reads the property again instead of using espartner, so it passes
                        // whatever EhegatteBzwLebenspartner returns at this point.
                        optierung.SetMitVersichertePerson(EhegatteBzwLebenspartner);
                        #endregion
                    }
                    else
                    {
                        optierung.SetMitVersichertePerson(string.Empty);
                    }
                    //Tarifgeneration
                    produkt.Tarifgeneration = AktuelleTarifgeneration;
                    break;
                case "Ueberschuss":
                case "UeberschussRente":
                case "Portfolioart":
                case "FondsAnlageIn":
                case "Wertsteigerung":
                case "EinzelfondsDepots":
                case "ProfiAuswahlDepots":
                case "Index":
                case "Indexbeteiligung":
                case "Wertsicherung":
                case "GarantieFonds":
                case "Ablaufmanagement":
                    // Passed by ref, so produkt can refer to a different object after the call;
                    // nothing later in this method uses it.
                    BLLebenOF.setWertInUeberschussInvest(efi, ref produkt);
                    break;
                case "Berufsstand":
                    // The field's text value is written into the insured person's data through the
                    // occupational status info.
                    BT_BerufsstandInfo.FuelleBipro(efi.WertText(), VersichertePerson);
                    break;
                case "HoechsteBerufsausbildung":
                case "HoechsterBildungsabschluss":
                case "AnteilBuerotaetigkeit":
                case "Leitungsfunktion":
                case "Nikotinkonsum":
                case "Beruf":
                    // These personal attributes are written directly onto the insured person
                    // object.
                    BLLebenOF.setWertPersonObj(efi,VersichertePerson);
                    break;
            }
        }

        /// <summary>
        /// Returns the funding degree of the benefit type that matches the key. It returns null
        /// when there is no commitment, when the commitment has no benefit of that type, or when
        /// the key is unknown.
        /// </summary>
        private object GetWertEfiGewuenschteAusfinanzierung(BT_ErfassungsfeldInfo efi)
        {
            // Called with false here, as in the other readers, and the result is checked for null
            // before any use.
            BT_Zusage zusage = GetZusage(false);
            if (zusage == null) return null;

            switch (efi.Schluessel)
            {
                case "Altersleistung":
                    {
                        BT_AltersVersorgung versorgung = zusage.GetVersorgung<BT_AltersVersorgung>(false);
                        // When the benefit is missing, break leaves the switch and the method ends
                        // in the final return null.
                        if (versorgung != null) return versorgung.Ausfinanzierungsgrad; break;
                    }
                case "Invalidenleistung":
                    {
                        BT_InvalidenVersorgung versorgung = zusage.GetVersorgung<BT_InvalidenVersorgung>(false);
                        if (versorgung != null) return versorgung.Ausfinanzierungsgrad; break;
                    }
                case "Hinterbliebenenleistung":
                    {
                        BT_WitwenVersorgung versorgung = zusage.GetVersorgung<BT_WitwenVersorgung>(false);
                        if (versorgung != null) return versorgung.Ausfinanzierungsgrad; break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Reads the fields that describe the previous reinsurance from the product's BAV
        /// commitment; each missing link on the way returns null.
        /// </summary>
        private object GetWertEfiBisherigeRueckdeckung(BT_ErfassungsfeldInfo efi)
        {
            BT_Produkt produkt = BavProdukt();
            if (produkt == null || produkt.BAV == null || produkt.BAV.Zusage == null)
                return null;

            // The list is used without a null check, so the cases that read it expect it to exist
            // whenever Zusage does.
            List<BT_Versorgung> bisherigeRuecklage = produkt.BAV.Zusage.BisherigeRueckdeckung;
            switch (efi.Schluessel)
            {
                case "BisherigeRueckdeckungVorhanden":
                    // One entry of any benefit type is enough to answer true.
                    if (bisherigeRuecklage.Count > 0) return true;
                    return false;
                case "Altersleistung":
                    // The answer comes from payment mode info built from the whole product as a
                    // benefit commitment, not from the previous reinsurance list.
                    BT_ZahlungsweiseZugesagtLeistungInfo zwsi = BT_ZahlungsweiseZugesagtLeistungInfo.Create<BT_AltersVersorgung>(produkt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    if (zwsi != null) return zwsi.Schluessel; break;
                case "AlterVorgabe":
                    // Uses the first old-age entry; the ?. operator gives null when there is none.
                    return bisherigeRuecklage.OfType<BT_AltersVersorgung>().FirstOrDefault()?.Betrag;
                case "EndalterBisherigeRueckdeckung":
                    return bisherigeRuecklage.OfType<BT_AltersVersorgung>().FirstOrDefault()?.Endalter;
                case "BuRente":
                    BT_InvalidenVersorgung iv = bisherigeRuecklage.OfType<BT_InvalidenVersorgung>().FirstOrDefault();
                    if (iv != null)
                    {
                        // Reading has a side effect: when the first invalidity entry has no
                        // payment mode, it gets Monatlich_8 before the amount is returned.
                        if (iv.Auszahlungsweise == null) iv.Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8;
                        return iv.Betrag;
                    }
                    break;
                case "Hinterbliebenen":
                    BT_ZahlungsweiseZugesagtLeistungInfo zwsw = BT_ZahlungsweiseZugesagtLeistungInfo.Create<BT_WitwenVersorgung>(produkt, BT_ZahlungsweiseZugesagtLeistungInfo.Art.Leistungszusage);
                    // Same pattern as the old-age case, using survivor benefits.
                    if (zwsw != null) return zwsw.Schluessel; break;
                case "HinterbliebenenVorgabe":
                    return bisherigeRuecklage.OfType<BT_WitwenVersorgung>().FirstOrDefault()?.Betrag;
                case "BisherigeRueckdeckungBilanz":
                    // The balance check is done by the commitment itself; the cases below read the
                    // balance object directly.
                    return produkt.BAV.Zusage.HatBilanzBisherigeRueckdeckung();
                case "Aktivwert":
                    if (produkt.BAV.Zusage.BilanzBisherigeRueckdeckung != null) return produkt.BAV.Zusage.BilanzBisherigeRueckdeckung.LetzterAktivwert; break;
                case "Ablaufleistung":
                    if (produkt.BAV.Zusage.BilanzBisherigeRueckdeckung != null) return produkt.BAV.Zusage.BilanzBisherigeRueckdeckung.Ablaufleistung; break;
                case "Jahresbeitrag":
                    // Both the balance and its contribution must be present; otherwise break leads
                    // to null.
                    if (produkt.BAV.Zusage.BilanzBisherigeRueckdeckung != null && produkt.BAV.Zusage.BilanzBisherigeRueckdeckung.Beitrag != null) return produkt.BAV.Zusage.BilanzBisherigeRueckdeckung.Beitrag.Betrag; break;
                case "Beitragsende":
                    if (produkt.BAV.Zusage.BilanzBisherigeRueckdeckung != null && produkt.BAV.Zusage.BilanzBisherigeRueckdeckung.Beitrag != null) return produkt.BAV.Zusage.BilanzBisherigeRueckdeckung.Beitrag.Ablauf_DateTime; break;
            }
            return null;
        }

        /// <summary>
        /// Only the desired reinsurance key has a case; it returns the display text of the
        /// reinsurance type info, not a key.
        /// </summary>
        private object GetWertEfiNeueRueckdeckung(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "GewuenschteRueckdeckung":
                    {
                        BT_RueckdeckungsartInfo rueckdeckungInfo = BT_RueckdeckungsartInfo.Create(BavProdukt());
                        if (rueckdeckungInfo != null) return rueckdeckungInfo.Text; break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Reads tariff optimisation values; when there is no optimisation, every key returns null.
        /// </summary>
        private object GetWertEfiTarifoptimierung(BT_ErfassungsfeldInfo efi)
        {
            BT_TarifOptimierung optZusage = GetTarifOptimierung(false);
            if (optZusage == null) return null;

            switch (efi.Schluessel)
            {
                case "TarifArt":
                    BT_TarifArtInfo taInfo = BT_TarifArtInfo.Create(optZusage);
                    if (taInfo != null) return taInfo.Schluessel; break;
                case "TarifStufe":
                    BT_TarifstufeInfo tisInfo = BT_TarifstufeInfo.Create(optZusage);
                    // The key comes from the info's selection entry, unlike TarifArt, which uses
                    // the info's own key.
                    if (tisInfo != null) return tisInfo.AuswahlEintrag().Schluessel;
                    break;
                case "Versicherungsbeginn":
                    return optZusage.Beginn_DateTime;
                case "Zahlweise":
                    // The payment mode is turned into text with ToString, so callers get a string,
                    // not the enum value.
                    if (optZusage.Beitrag != null) return optZusage.Beitrag.Zahlungsweise.ToString(); break;
                case "BeitragDauerJaNein":
                    // Does not depend on optZusage, but it is reached only when optZusage exists,
                    // because of the early return above.
                    return BeitragszahldauerGewuenscht;
                case "Beitragszahlungsdauer":
                    // The duration in years is returned only when both the contribution and its
                    // duration exist.
                    if (optZusage.Beitrag != null && optZusage.Beitrag.Dauer != null) return optZusage.Beitrag.Dauer.LaufzeitJahre; break;
            }
            return null;
        }

        private object GetWertEfiAusgestaltungOptimierung(BT_ErfassungsfeldInfo efi)
        {
            BT_Zusage zusage = GetZusage(false);
            // The commitment may be null here; the optimisation is then null as well, like in
            // the other readers in this class.
            BT_TarifOptimierung optZusage = zusage?.GetTarifOptimierung(false);
            switch (efi.Schluessel)
            {
                case "AusfinanzierungsArt":
                    {
                        if (optZusage != null)
                        {
                            // A missing insured person gives a null occupational status, and that
                            // null is passed on to Create.
                            var ba = VersichertePerson?.GetBerufsstatus();
                            BT_AusfinanzierungArtInfo aiInfo = BT_AusfinanzierungArtInfo.Create(optZusage, ba);
                            if (aiInfo != null) return aiInfo.Schluessel;
                        }
                        break;
                    }
                case "ArtderRueckdeckung":
                    {
                        if (optZusage != null)
                        {
                            BT_ArtDerRueckdeckungInfo artRueckInfo = BT_ArtDerRueckdeckungInfo.Create(optZusage);
                            if (artRueckInfo != null)
                            return artRueckInfo.Schluessel;
                        }
                        break;
                    }
                case "EndeRueckdeckung":
                    // Unlike its neighbours, this case has no null check and passes optZusage to
                    // GetSchluessel even when it is null.
                    return BT_AblaufRueckdeckungInfo.GetSchluessel(optZusage);
                case "KalkVersinzung":
                    // The three present-value keys depend only on the commitment and its company
                    // present value, not on the optimisation.
                    if (zusage != null && zusage.BarwertFirma != null) return zusage.BarwertFirma.Zins;
                    break;
                case "DynAnwartschaftsphase":
                    if (zusage != null && zusage.BarwertFirma != null) return zusage.BarwertFirma.DynamikAnwartschaft;
                    break;
                case "Rentendyn":
                    if (zusage != null && zusage.BarwertFirma != null) return zusage.BarwertFirma.DynamikRente;
                    break;
            }
            return null;
        }

        /// <summary>
        /// Sends each read to the shared insurance protection reader or to the surplus and
        /// investment reader; any other key gives null.
        /// </summary>
        private object GetWertEfiTarifvorgabe(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "Gesellschaft":
                case "MitarbeiterTarif":
                case "Pflegeoption":
                case "TarifArt":
                case "TarifAuspraegung":
                case "TarifStufe":
                case "Rentensteigerung":
                case "Versicherungsbeginn":
                case "Rentenbeginn":
                case "EndAlter":
                case "Abrufphase":
                case "VorgabeArt":
                case "VorgabeWert":
                case "BeitragDauerJaNein":
                case "BeitragDauer":
                case "Zahlweise":
                case "Dynamik":
                case "DynamikProzent":
                case "DynamikEndAlter":
                case "HinterbliebenenRenteArt":
                case "HinterbliebenenRenteWert":
                case "Rentengarantiezeit":
                    return GetWertVersicherungsschutz(efi);
                case "Ueberschuss":
                case "UeberschussRente":
                case "Portfolioart":
                case "FondsAnlageIn":
                case "Wertsteigerung":
                case "Index":
                case "Indexbeteiligung":
                case "Wertsicherung":
                case "GarantieFonds":
                case "Ablaufmanagement":
                    // The product is fetched again on every read and passed by value, unlike the
                    // by-ref call in the setter.
                    return BLLebenOF.GetWertVersicherungsschutz(efi, BavProdukt());
            }
            return null;
        }

        /// <summary>
        /// Builds the top-level groups in a fixed order; pruefen is passed on to the benefit
        /// commitment sub-builders.
        /// </summary>
        private List<BT_ErfassungsfeldInfo> GetVersorgungszusageErfassungsfelder(bool pruefen)
        {
            List<BT_ErfassungsfeldInfo> gruppe = new List<BT_ErfassungsfeldInfo>();
            BT_Produkt produkt = LebenProdukt;
            gruppe.Add(GetEfisAllgemeineDaten(produkt));
            // A benefit commitment and the contribution group exclude each other; a product that
            // is neither gets only general data, tax data and debug buttons.
            if (BT_ZusageArtInfo.IstLeistungszusage(produkt))
            {
                BT_ErfassungsfeldInfo leistungszusage = GetEfisLeistungszusage(pruefen);
                gruppe.Add(leistungszusage);

                #region Invalidenleistung
                var bs = VersichertePerson.GetBerufsstatus();
                // Any one condition is enough. For example, a pensioner with no invalidity benefit
                // still gets the invalidity fields.
                if (HatInvalidenversorgung()
                    || bs == BT_ST_Berufsstatus.Rentner_5
                    || IstAuslagerung)
                {
                    // Added as a child of the benefit commitment group, not to the top-level list.
                    leistungszusage.Add(GetEfisInvalidenleistung(pruefen));
                }
                #endregion

                #region Witwenleistung
                // Same rule as for invalidity, with widow pensioner status as the status
                // condition.
                if (HatWitwenversorgung()
                    || bs == BT_ST_Berufsstatus.Witwenrentner
                    || IstAuslagerung)
                {
                    leistungszusage.Add(GetEfisHinterbliebenenleistung(pruefen));
                }
                #endregion
            }
            else if (BT_ZusageArtInfo.IstBolz(produkt))
            {
                gruppe.Add(GetEfisBolz(produkt));
            }

            // Null unless the financing form is gross conversion, and then no tax group is added.
            BT_ErfassungsfeldInfo steuer = GetEfisSteuer();
            if (steuer != null)
            {
                gruppe.Add(steuer);
            }
            // The debug buttons always come last.
            AddDebugButtonsTabVersorgung(gruppe);
            return gruppe;
        }

        /// <summary>
        /// Builds the group shown under the title "Beitragsorientierte Leistungszusage". Its fields
        /// are read through GetWertEfiBolz, except for the reduction-on-leaving field.
        /// </summary>
        private BT_ErfassungsfeldInfo GetEfisBolz(BT_Produkt produkt)
        {
            BT_Person versPerson = VersichertePerson;

            BT_ErfassungsfeldInfo gruppe = new BT_ErfassungsfeldInfo("GruppeBolz", "Beitragsorientierte Leistungszusage");
            BT_LebenEfiFactory.BeitragReglerEfi.AddTo(gruppe, GetWertEfiBolz);
            BT_BavEFIs.Zahlweise(BT_ZahlweiseInfo.ListeStandard()).AddTo(gruppe, GetWertEfiBolz);
            BT_BavEFIs.Hauptleistung().AddTo(gruppe, GetWertEfiBolz);
            // The only field in this group with a setter: it is read through
            // GetWertEfiZusageAllgemein and written through SetWertEfiBolz, and the final true is
            // passed to AddTo.
            BT_BavEFIs.KuerzungBeiAusscheiden(versPerson,produkt, AktuellerBenutzer).AddTo(gruppe, GetWertEfiZusageAllgemein, SetWertEfiBolz, true);
            BT_ErfassungsfeldInfo hinweisAltersgrenze = new BT_ErfassungsfeldInfo("HinweisAltersgrenze", "Altersleistungsbeginn mit Ablauf Rückdeckungsversicherung");
            // The note on the age limit depends on whether the insured person is a controlling
            // managing director.
            AddHinweisAltersgrenze(hinweisAltersgrenze, versPerson.IstBeherrschenderGgf(), false);
            hinweisAltersgrenze.AddTo(gruppe);
            return gruppe;
        }

        private BT_ErfassungsfeldInfo GetEfisSteuer()
        {
            BT_ErfassungsfeldInfo gruppe = null;
            // Only gross conversion produces a tax group; the flag is set on both paths, so it
            // follows the most recent build.
            if (Finanzierungsform == BT_ST_Finanzierungsform.BAV_Bruttoumwandlung)
            {
                AnalyseDaten.SteuerlicheAnalyse = true;

                BT_Person vp = VersichertePerson;

                gruppe = new BT_ErfassungsfeldInfo("GruppeSteuer", "Steuerdaten");
                // The income tax object is created if missing. Its viewing period and
                // approximation setting are then overwritten on every build, so earlier values do
                // not survive.
                if (vp.Einkommenssteuer == null) vp.Einkommenssteuer = new BT_Einkommenssteuer();

                vp.Einkommenssteuer.Betrachtungsweise = BT_ST_Zahlungsweise.Jaehrlich_1;
                vp.Einkommenssteuer.NaeherungsrechnungDurchZVE = true;

                BT_ErfassungsfeldInfo<string> steuertabelleInfo = BT_BavEFIs.Steuertabelle(vp, false);
                if (steuertabelleInfo != null)
                {
                    // The table field gets its own default value plus a setter, while taxable
                    // income below is read-only.
                    steuertabelleInfo.AddTo(gruppe, GetWertAnalyseEinkommen, steuertabelleInfo.StandardWert, SetWertAnalyseEinkommen, true);
                }
                BT_BavEFIs.ZuVersteuerndesEinkommen().AddTo(gruppe, GetWertAnalyseEinkommen);
                AddKistBundeslandEfis(gruppe);
            }
            else
            {
                AnalyseDaten.SteuerlicheAnalyse = false;
            }
            return gruppe;
        }

        private void AddDebugButtonsTabVersorgung(List<BT_ErfassungsfeldInfo> gruppe)
        {
            BT_ErfassungsfeldInfo debugButtons = BLLebenOF.GetDebugButtonsFuerEinstellungenAngebotPlus();
            if (debugButtons != null)
            {
                gruppe.Add(debugButtons);
                // Whether the product has already been visited is passed to the report button as
                // its click-handler flag.
                bool inClickHandler = BLLebenOF.WarSchonAufProdukt;
                AddGutachtenButton(debugButtons, inClickHandler);
            }
            else if (BLLebenOF.WarSchonAufProdukt)
            {
                BT_ErfassungsfeldInfo debugButtonsLebenBav = BT_BasisOF.GetButtonZeile();
                // In this branch the button row is added only when AddGutachtenButton returns
                // true. In the first branch the debug row is added no matter what it returns.
                if (AddGutachtenButton(debugButtonsLebenBav, true)) gruppe.Add(debugButtonsLebenBav);
            }
        }


    }
}
