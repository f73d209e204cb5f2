/*
 * Copies a single captured input value onto the contract held in the analysis parameter list, with
 * one method per line of business: buildings, household contents, motor, occupational pension,
 * capital assets and accident. Each method casts parameterliste.Vertrag to its own contract type
 * and returns unchanged if the cast fails, then switches on the field key and ignores keys it does
 * not know. Some values are written directly, and others are passed to helper Info classes that
 * translate the text into contract data. The motor coverage choice also clears dependent motor
 * values and marks sibling fields so that their setters are not run afterwards.
 */
#pragma warning disable 1591
namespace SYRIVO.Net.BL.AnalyseOF
{
    using System.Linq;
    using System.Xml.XPath;



    using SYRIVO.Net.DM;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Analyse;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Zendelio.Allgemein;
    using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
    using SYRIVO.Net.DM.Schnittstelle;

    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.Benutzerverwaltung;
    using SYRIVO.Net.BL.Druckausgabesteuerung;
    using SYRIVO.Net.BL.CytaVio;
    using SYRIVO.Net.BL.Versorgungsanalyse;
    using SYRIVO.Net.BL.VersorgungBasis;


    using SYRIVO.Net.BL.SteuerRechner;
    using BT_EnumBeitragErweitert = SYRIVO.Net.DM.Zendelio.Allgemein.BT_EnumBeitragErweitert;

    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region TL_Gebaeude
        /// <summary>
        /// <para>
        /// Setzt die Analysedaten im Vertrag
        /// </para>
        /// </summary>
        public void SetWertGebaeudeVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            // The cast gives null for any other contract type, so a field routed to the wrong
            // method changes nothing.
            BT_WohngebaeudeVertrag wgVertrag = parameterliste.Vertrag as BT_WohngebaeudeVertrag;
            if (wgVertrag == null) return;
            switch (efi.Schluessel)
            {
                case "VersicherteGefahrenFeuer":
                    // WertBool is compared with both true and false, so a value that is neither
                    // (no answer) leaves the existing flag as it is rather than resetting it.
                    if (efi.WertBool() == true) { wgVertrag.Feuer = true; break; }
                    if (efi.WertBool() == false) { wgVertrag.Feuer = false; break; }
                    break;
                case "VersicherteGefahrenLeitungswasser":
                    if (efi.WertBool() == true) { wgVertrag.Leitungswasser = true; break; }
                    if (efi.WertBool() == false) { wgVertrag.Leitungswasser = false; break; }
                    break;
                case "VersicherteGefahrenSturm":
                    if (efi.WertBool() == true) { wgVertrag.Sturm = true; break; }
                    if (efi.WertBool() == false) { wgVertrag.Sturm = false; break; }
                    break;
                case "VersicherteGefahrenElementar":
                    if (efi.WertBool() == true) { wgVertrag.Elementar = true; break; }
                    if (efi.WertBool() == false) { wgVertrag.Elementar = false; break; }
                    break;
            }
        }
        #endregion

        #region TL_Hausrat
        /// <summary>
        /// <para>
        /// Setzt die Analysedaten im Vertrag
        /// </para>
        /// </summary>
        public void SetWertHausratVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            BT_HausratVertrag hrVertrag = parameterliste.Vertrag as BT_HausratVertrag;
            if (hrVertrag == null) return;
            switch (efi.Schluessel)
            {
                case "VersicherteGefahrenElementarHausrat":
                    // As with the building perils, an unanswered field reaches neither branch and
                    // keeps the flag's previous state.
                    if (efi.WertBool() == true) { hrVertrag.Elementar = true; break; }
                    if (efi.WertBool() == false) { hrVertrag.Elementar = false; break; }
                    break;
                case "VersicherteGefahrenUeberspannung":
                    if (efi.WertBool() == true) { hrVertrag.Ueberspannung = true; break; }
                    if (efi.WertBool() == false) { hrVertrag.Ueberspannung = false; break; }
                    break;
                case "VersicherteGefahrenFahrrad":
                    if (efi.WertBool() == true) { hrVertrag.Fahrrad = true; break; }
                    if (efi.WertBool() == false) { hrVertrag.Fahrrad = false; break; }
                    break;
                case "VersicherteGefahrenRueckstau":
                    if (efi.WertBool() == true) { hrVertrag.Rueckstau = true; break; }
                    if (efi.WertBool() == false) { hrVertrag.Rueckstau = false; break; }
                    break;
                case "VersicherteGefahrenElektronik":
                    if (efi.WertBool() == true) { hrVertrag.Elektronik = true; break; }
                    if (efi.WertBool() == false) { hrVertrag.Elektronik = false; break; }
                    break;
            }
        }
        #endregion

        #region TL_Kfz
        /// <summary>
        /// <para>
        /// Setzt die Analysedaten im Vertrag
        /// </para>
        /// </summary>
        public void SetWertKfzVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            // Text, number and date values are copied straight from the field; the no-claims
            // classes go through helpers that parse the text into the contract.
            BT_KfzVertrag kfzVertrag = parameterliste.Vertrag as BT_KfzVertrag;
            if (kfzVertrag == null) return;
            switch (efi.Schluessel)
            {
                case "VtrgKfzKennzeichen": kfzVertrag.Kennzeichen = efi.WertText(); break;
                case "VtrgHsn": kfzVertrag.Herstellerschluessel = efi.WertText(); break;
                case "VtrgTsn": kfzVertrag.Typschluessel = efi.WertText(); break;
                case "VtrgSfKfzHaftpflicht": BT_SfkHaftpflichtInfo.FuelleBipro(efi.WertText(), kfzVertrag); break;
                case "VtrgSfVollkasko": BT_SfkKaskoInfo.FuelleBipro(efi.WertText(), kfzVertrag); break;
                case "VtrgKmProJahr": kfzVertrag.Jahresfahrleistung = efi.WertZahl(); break;
                case "VtrgErstzulassung": kfzVertrag.Erstzulassung_DateTime = efi.WertDatum(); break;
                case "VtrgErstzulassungVN": kfzVertrag.ErstzulassungDurchVN_DateTime = efi.WertDatum(); break;
                case "VertragGapDeckung":
                    {
                        // Gap-Deckung kann nur beim Vertrag der KFZ-Versicherung angegeben werden, da diese Faktoren abhängig von der SF-Klasse sind, ist das eine FIEGENAUE Angabe, die nur im Bep-Vertrag möglich ist, kein Produktbaustein!
                        if (efi.WertBool() == true)
                        {
                            // The Any check keeps at most one GAP entry, so answering "yes"
                            // repeatedly does not add duplicates.
                            if (!kfzVertrag.ZusatzVersicherung.Any(x => x == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung))
                                kfzVertrag.ZusatzVersicherung.Add(BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung);
                        }
                        // The matches are copied with ToList before removal because removing from
                        // the list while the Where query is still enumerating it would throw; an
                        // unanswered field skips both branches.
                        if (efi.WertBool() == false)
                        {
                            // Answering "no" removes only the GAP entry from the ZusatzVersicherung
                            // list, so any other supplementary cover on the contract is kept.
                            foreach (var gap in kfzVertrag.ZusatzVersicherung.Where(x => x == BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung).ToList())
                                kfzVertrag.ZusatzVersicherung.Remove(gap);
                        }
                        break;
                    }
                case "VtrgKasko":
                    // The risk line is derived from the text and the current contract but written
                    // through parameterliste, and the cleanup below reads parameterliste.Vertrag
                    // again instead of the local variable.
                    BT_RisikoSparteInfo.FuelleBipro(
                        BT_KaskoArtInfo.GetRisikoSparte(efi.WertText(), kfzVertrag), parameterliste);

                    // Wenn es sich bei KFZ-Vertrag festgestellt wurde, dass es sich nicht um eine Teilkasko/Vollkasko handelt, dann muss noch kontrolliert werden, ob noch Selbstbeteiligung
                    // Vollkasko, Gap-Deckung und SF-Klasse für Kasko vorhanden sind
                    // dies ist notwendig, um zu verhindern, dass es zu einer FALSC-ZusammenFALSCsung der VN-Eingaben (z.B. wenn die falsche Anbruchsparte bei einem Haftpflichtvertrag mit Kasko gewählt wurde) kommt
                    LoescheWerteUndSetterNichtAufrufen(efi, parameterliste.Vertrag as BT_KfzVertrag);
                    break;

            }
        }

        /// <summary>
        /// Clears Kasko-dependent values once the coverage type is known and tells the sibling
        /// input fields not to run their setters, so earlier answers cannot restore the cleared
        /// values. For liability plus partial cover, only the first block runs: the full-cover
        /// deductible, the Kasko no-claims class and the supplementary covers are cleared, and the
        /// partial-cover deductible is kept. For liability only, both blocks run and all four are
        /// cleared.
        /// </summary>
        private void LoescheWerteUndSetterNichtAufrufen(BT_ErfassungsfeldInfo efi, BT_KfzVertrag kfzVertrag)
        {
            if (kfzVertrag.IstHaftpflichtTeilkasko() || kfzVertrag.IstHaftpflicht())
            {
                kfzVertrag.SelbstbeteiligungVK = null;
                efi.SetGeschwisterInfoSetterNichtAufrufen("VtrgSelbstbeteiligungKfzVk");

                kfzVertrag.SFKlasseKasko = null;
                efi.SetGeschwisterInfoSetterNichtAufrufen("VtrgSfVollkasko");

                // Clear removes every supplementary cover on the contract, not only the GAP entry
                // tied to the GAP field.
                kfzVertrag.ZusatzVersicherung.Clear();
                efi.SetGeschwisterInfoSetterNichtAufrufen("VertragGapDeckung");

            }
            // Liability only is also matched by the first condition, so this block adds to the
            // first one.
            if (kfzVertrag.IstHaftpflicht())
            {
                kfzVertrag.SelbstbeteiligungTK = null;
                efi.SetGeschwisterInfoSetterNichtAufrufen("VtrgSelbstbeteiligungKfzTk");
            }
        }
        #endregion

        #region TL_LebenBav
        /// <summary>
        /// <para>
        /// Setzt die Analysedaten im Vertrag
        /// </para>
        /// </summary>
        public void SetWertLebenBavVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            BT_LebenVertrag bavVertrag = parameterliste.Vertrag as BT_LebenVertrag;
            if (bavVertrag == null) return;
            switch (efi.Schluessel)
            {
                // Tariff type and implementation path are both applied by the same helper and then
                // checked the same way.
                case "VtrgTarifArt":
                case "VtrgDurchfuehrungsweg":
                    BT_TarifartVersorgungInfo.FuelleBipro(efi.WertText(), bavVertrag);

                    //nach der Neuberechnung die Referenz neu holen
                    bavVertrag = parameterliste.Vertrag as BT_LebenVertrag;

                    // The info object is rebuilt from the updated contract so that the legal form
                    // can be checked against what FuelleBipro has just written.
                    var item = BT_TarifartVersorgungInfo.Create(bavVertrag);

                    // For direct commitments and support funds, every benefit of type
                    // BetrieblichAbsicherung is removed; in every other case, including a null
                    // item, the certification number is cleared and the benefits stay.
                    if (item != null && (item.Recht == BT_ST_RechtlicheGestaltung.Direktzusage || item.Recht == BT_ST_RechtlicheGestaltung.Unterstuetzungskasse))
                        // das das DM es inzwischen nicht mehr unterstützt, muss es hier die BP2 enthaltene Leistung händisch gelöscht werden
                        bavVertrag.Leistung.RemoveAll(x => x.ArtID == BT_ST_Versorgungsart.BetrieblichAbsicherung);
                    else
                    {
                        bavVertrag.ZertifizierungsNr = null;
                    }
                    break;
                case "VtrgFinanzForm":
                    BT_FinanzierungInfo.FuelleBipro(efi.WertText(), bavVertrag);
                    break;
                case "VtrgAGBeitrag":
                    // The employer contribution is stored as a contribution tagged
                    // Arbeitgeberbeitrag, separate from the other contribution kinds on the
                    // contract.
                    bavVertrag.SetBeitrag(efi.WertDezimal(), BT_EnumBeitragErweitert.Arbeitgeberbeitrag);
                    break;
            }
        }
        #endregion

        #region TL_Kapital
        /// <summary>
        /// <para>
        /// Setzt die Analysedaten im Vertrag
        /// </para>
        /// </summary>
        public void SetWertKapitalVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            var vertrag = parameterliste.Vertrag as BT_KapitalVertrag;
            // The partner data is read through parameterliste.Person before the contract type
            // check, so Person is dereferenced even when the contract is not a capital contract.
            var analysePartnerdaten = parameterliste.Person.GetAnalysePartnerDaten();
            if (vertrag == null) return;
            switch (efi.Schluessel)
            {
                case "VtrgVermoegenArt":
                    // Without partner data, the asset type is not applied and the contract is left
                    // as it is.
                    if (analysePartnerdaten != null) { BT_VermoegenArtInfo.FuelleBiPro(efi.WertText(), vertrag, analysePartnerdaten); break; }
                    break;
                case "SonstigeTxt": vertrag.Bezeichnung = efi.WertText(); break;
            }
        }
        #endregion

        #region TL_Unfall
        /// <summary>
        /// <para>
        /// Setzt die Analysedaten im Vertrag
        /// </para>
        /// </summary>
        public void SetWertUnfallVertrag(BT_ErfassungsfeldInfo efi, BT_Analyseparameter parameterliste)
        {
            BT_UnfallVertrag unfallVertrag = parameterliste.Vertrag as BT_UnfallVertrag;
            if (unfallVertrag == null) return;
            switch (efi.Schluessel)
            {
                case "VtrgGrundsumme":
                    // The base sum is stored as the invalidity capital benefit and the maximum sum
                    // as the death capital benefit, each through SetKapitalLeistung.
                    unfallVertrag.SetKapitalLeistung(BT_ST_Versorgungsart.Invaliditaet, efi.WertDezimal());
                    break;

                case "VtrgHoechsstumme":
                    unfallVertrag.SetKapitalLeistung(BT_ST_Versorgungsart.Tod, efi.WertDezimal());
                    break;

                case "VtrgRente":
                    decimal? wert = efi.WertDezimal();
                    // The pension is held as an invalidity benefit with payment mode Monatlich_8;
                    // the first such building block found is the one updated.
                    var bestehenderUUKrankentagesgeld = unfallVertrag.Leistung.Where(_leist => _leist.ArtID == BT_ST_Versorgungsart.Invaliditaet && _leist.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8)
                                            .FirstOrDefault();
                    // A block is only created for a positive value, and a null value compares as
                    // false. For example, 500 with no block adds a block with Wert 500 and EUR as
                    // its currency; 0 with no block does nothing.
                    if (bestehenderUUKrankentagesgeld == null && wert > 0)
                    {
                        var upBstKrankentagesgeld = new BT_Leistungsbaustein
                                                        {
                                                            ArtID = BT_ST_Versorgungsart.Invaliditaet,
                                                            Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8
                                                        };
                        unfallVertrag.Leistung.Add(upBstKrankentagesgeld);
                        bestehenderUUKrankentagesgeld = upBstKrankentagesgeld;
                    }
                    // An existing block always takes the new value, even 0 or null, but the
                    // currency is only set when the value is positive, so a zero keeps whatever
                    // currency was there before.
                    if (bestehenderUUKrankentagesgeld != null)
                    {
                        bestehenderUUKrankentagesgeld.Wert = wert;
                        if (bestehenderUUKrankentagesgeld.Wert > 0) bestehenderUUKrankentagesgeld.Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR;
                    }

                    break;

                case "VtrgAssistance":
                    // The assistance text is interpreted by the helper, which writes the result
                    // directly onto the accident contract.
                    BT_UnfallAssistanceInfo.FuelleBipro(efi.WertText(), unfallVertrag);
                    break;

                case "VtrgUnfalltagegeld":
                    unfallVertrag.Unfalltagegeld = efi.WertDezimal();
                    break;

                case "VtrgUnfallAbTag":
                    // The start day of the daily allowance is read as a whole number, while the
                    // money amounts around it are read as decimals.
                    unfallVertrag.TagegeldAb = efi.WertZahl();
                    break;

                case "VtrgKrankenhaustagegeld":
                    unfallVertrag.Krankenhaustagegeld = efi.WertDezimal();
                    break;
                case "VtrgKosmetischeOp":
                    unfallVertrag.KosmetischeOperationen = efi.WertDezimal();
                    break;
                case "VertragUebergangsleistung":
                    unfallVertrag.Uebergangsleistung = efi.WertDezimal();
                    break;
            }
        }
        #endregion
    }
}
