/*
 * Builds, reads and writes the income-analysis input fields of a pension analysis form.
 * AddKistBundeslandEfis registers a church-tax field and a state-of-residence field, with a
 * condition that ties the second field's visibility to the first. Both fields use
 * GetWertAnalyseEinkommen as getter and SetWertAnalyseEinkommen as setter. SetWertAnalyse walks a
 * tab's child groups and dispatches each group by key, adding, removing or updating existing
 * contracts by their position. SetWertAnalyseJaNein stores the tax-analysis flag and, when that
 * flag is switched off, clears the stored tax data and contracts and flags the sibling groups so
 * their setters are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis.Auswahllisten;
using SYRIVO.Net.DM.Zendelio.Partner;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Einstiegsseite und Eingabe 

        /// <summary>
        /// Adds two fields to the given group: a nullable Boolean church-tax field and a mandatory
        /// state-of-residence field offered from the Bundeslaender list. A condition then ties the
        /// second field to the value of the first.
        /// </summary>
        protected void AddKistBundeslandEfis(BT_ErfassungsfeldInfo gruppe)
        {
            BT_ErfassungsfeldInfo<bool?> efiSteuerlicheBetrachtungKiSt = new BT_ErfassungsfeldInfo<bool?>()
            {
                Schluessel = "AnalyseKiSt",
                AnzeigeText = "Kirchensteuerpflichtig",
            };
            // Registers the church-tax field with the shared income getter and setter, so its
            // value comes from the AnalyseKiSt case of GetWertAnalyseEinkommen.
            efiSteuerlicheBetrachtungKiSt.AddTo(gruppe, GetWertAnalyseEinkommen, false, SetWertAnalyseEinkommen, true);

            BT_ErfassungsfeldInfo<string> efiBundeslandWohnortEinkommensGruppe = new BT_ErfassungsfeldInfo<string>()
            {
                Schluessel = "AnalyseBundeslandWohnort",
                AnzeigeText = "Bundesland Wohnort",
                AuswahlListe = BT_Auswahllisten.Bundeslaender,
                PflichtFeld = true,
            };
            // Voreinstellung muss vor AddTo erfolgen, da von BT_Basis.Global aufgerufen wir, wenn Wert ist und nicht sonst
            String voreinstellung = GetWertVoreinstellungen(efiBundeslandWohnortEinkommensGruppe) as String;
            // The preset fetched just above is passed in with the getter. For this key the getter
            // returns the name of the stored state enum, or null when no state is set.
            efiBundeslandWohnortEinkommensGruppe.AddTo(gruppe, GetWertAnalyseEinkommen, voreinstellung, SetWertAnalyseEinkommen, true);
            // The condition compares the church-tax field with true and targets only the state
            // field, carrying the Unsichtbar and UnbewerteterFehler flags.
            BT_BedingungGenerator efiBundeslandWohnOrt = BT_BedingungFabrik.AddKennzeichen(efiSteuerlicheBetrachtungKiSt.Schluessel, BT_Vergleich.Gleich, true, new[] { efiBundeslandWohnortEinkommensGruppe.Schluessel },
                new[] { BT_Kennzeichen.Unsichtbar, BT_Kennzeichen.UnbewerteterFehler });
            // The true and false branches issue the same Anzeigen instruction on the state field
            // with opposite Boolean arguments, so its visible-and-mandatory dynamic switches
            // whenever the church-tax value changes.
            efiBundeslandWohnOrt.AnweisungenTrue.Add(new BT_Anweisung(efiBundeslandWohnortEinkommensGruppe.Schluessel, BT_Zugriff.Dynamik_SichtbarUndPflichtfeld, BT_Methode.Anzeigen, false));
            efiBundeslandWohnOrt.AnweisungenFalse.Add(new BT_Anweisung(efiBundeslandWohnortEinkommensGruppe.Schluessel, BT_Zugriff.Dynamik_SichtbarUndPflichtfeld, BT_Methode.Anzeigen, true));
            // Without this call the group would hold the two fields but would never evaluate the
            // condition between them.
            gruppe.AddBedingung(efiBundeslandWohnOrt);
            // Wenn Kisteuer auf nein gestellt ist, dann Bundesland Wohnort nie wieder aktivieren 
            if (efiSteuerlicheBetrachtungKiSt.Wert != true)
                efiBundeslandWohnortEinkommensGruppe.AddUnsichtbarUndKeinSetterUndKeinPflichtfeld();

        }

        #endregion

        #region SetWert

        /// <summary>
        /// Writes the values of a tab's fields back into the data. Throws ArgumentNullException for
        /// a null tab and returns early when the tab itself is flagged to skip setters.
        /// </summary>
        public void SetWertAnalyse(BT_ErfassungsfeldInfo tabEfi)
        {
            if (tabEfi == null)
                throw new ArgumentNullException("tabEfi");

            if (tabEfi.IstSetterNichtAufrufen())
                return;
            tabEfi.SetElternKindBeziehung();
            // Fetched once for the whole tab; only the existing-contract group checks it, and that
            // group is ignored completely when it is null.
            var pAnalyseKundePerson = VP1(BavElementarProdukt());
            foreach (BT_ErfassungsfeldInfo kindInfo in tabEfi.KindInfos)
            {
                if (kindInfo.IstSetterNichtAufrufen())
                    continue;
                // Child groups are handled in the order of KindInfos; keys not listed here are
                // passed over without any action.
                switch (kindInfo.Schluessel)
                {
                    case "SteuerlicheBetrachtungJN":
                        // This setter can flag the income, new and existing groups so that their
                        // setters are skipped; see SetWertAnalyseJaNein.
                        SetWertAnalyseJaNein(kindInfo);
                        break;
                    case "AnalyseEinkommenGruppe":
                        // Every field of the group goes to SetWertAnalyseEinkommen; no skip flag
                        // is checked at this level.
                        foreach (BT_ErfassungsfeldInfo enkelInfo in kindInfo.KindInfos)
                            SetWertAnalyseEinkommen(enkelInfo);
                        break;
                    case "AnalyseNeuGruppe":
                        foreach (BT_ErfassungsfeldInfo enkelInfo in kindInfo.KindInfos)
                            SetWertAnalyseNeueBav(enkelInfo);
                        break;

                    case "AnalyseBestehendGruppe":
                        if (pAnalyseKundePerson != null)
                        {
                            // Position in the current list of existing contracts that matches the
                            // current field entry. It advances only for entries that are kept, so
                            // deletions do not shift the pairing.
                            Int32 index = 0;
                            foreach (BT_ErfassungsfeldInfo enkelInfo in kindInfo.KindInfos)
                            {
                                // Hier besteht die Anforderung, dass nach dem eintragen alle Felder des eben eingetragenen leer daliegen  
                                // Desweiteren darf vorher nichts geloescht werden
                                // d.h. nur erst einmal die Bav"SZ" hinzufügen, danach aktualisieren
                                if (enkelInfo.Schluessel == "AnalyseWeitereBestehendeBav")
                                {
                                    // Contracts are added only when the checkbox was just changed
                                    // and is now true.
                                    if (enkelInfo.IstAktualisiert())
                                        if (enkelInfo.WertBool() == true)
                                        {
                                            // wenn neuer Vertrag in den Vertraegen dann zwei hinzufügen sonst nur einen
                                            NeueBestehendeBavFuerKunde();
                                            // After one add, a list that holds exactly one
                                            // contract gets a second one. For example, an empty
                                            // list grows 0 to 1 to 2, while a list of three grows
                                            // only to four.
                                            if (AnalysePartnerDatenKunde.AbfrageBestehendeBavVertraege().Count() == 1)
                                                NeueBestehendeBavFuerKunde();
                                        }
                                    // The checkbox field consumes no index, so the contract
                                    // positions stay aligned with the remaining entries.
                                    continue;
                                }
                                // ElementAtOrDefault yields null past the end, for example index 2
                                // on a two-contract list, and that case is handled below.
                                BT_LebenVertrag vertrag = AnalysePartnerDatenKunde.AbfrageBestehendeBavVertraege().ElementAtOrDefault(index);
                                // An entry marked for deletion removes the contract at its
                                // position instead of writing values into it.
                                if (enkelInfo.IstDatenLoeschen())
                                {
                                    AnalysePartnerDatenKunde.BestehenderVertrag.Remove(vertrag);
                                    // The later contracts move up one position, so the index stays.
                                    continue;
                                }
                                else
                                {
                                    foreach (BT_ErfassungsfeldInfo urEnkelInfo in enkelInfo.KindInfos)
                                    {
                                        // A missing contract is created on the first child field
                                        // and reused for the rest of that entry. An entry with no
                                        // child fields creates no contract.
                                        if (vertrag == null)
                                            vertrag = NeueBestehendeBavFuerKunde();
                                        SetWertAnalyseBestehendeBav(urEnkelInfo, vertrag);
                                    }
                                }
                                index++;
                            }
                        }
                        break;
                }

            }
        }


        #endregion

        #region GetWert

        /// <summary>
        /// Getter shared by the income fields, which returns a value for each key. Nullable enums
        /// come back as their name string or null, amounts and counts are returned as computed, and
        /// unknown keys give null.
        /// </summary>
        protected object GetWertAnalyseEinkommen(BT_ErfassungsfeldInfo efi)
        {
            // Most cases read from this object directly; only the three monthly premium cases
            // return null when it is null.
            var kunde = VP1(BavElementarProdukt());
            switch (efi.Schluessel)
            {
                case "SteuerlicheBetrachtungJN":
                    return AnalyseDaten.SteuerlicheAnalyse;
                case "AnalyseZeitraum":
                    BT_AnalyseZeitraumInfo analyseZeitraumInfo = BT_AnalyseZeitraumInfo.Create(kunde);
                    if (analyseZeitraumInfo == null || analyseZeitraumInfo.Zeitpunkt == null)
                        return null;
                    DateTime zeitpunkt = analyseZeitraumInfo.Zeitpunkt.Value;
                    // Formatted with ToShortDateString, so the text follows the current culture's
                    // short date pattern.
                    return zeitpunkt.ToShortDateString();
                case "AnalyseRechnungsweise":
                    var art = kunde.GetSteuerBetrachtungsweise();
                    if (art == null)
                        return null;
                    return art.Value.ToString();
                case "LstKl":
                    var lstKl = kunde.GetSteuerklasse();
                    if (lstKl == null)
                        return null;
                    return lstKl.Value.ToString();
                case "AnalyseSteuerTabelle":
                    var veranlagung = kunde.GetVeranlagung();
                    if (veranlagung == null)
                        return null;
                    return veranlagung.Value.ToString();
                case "LstFaktor":
                    if (kunde.Einkommenssteuer != null)
                        return kunde.Einkommenssteuer.LohnsteuerFaktor;
                    return null;
                case "AnalyseKiSt":
                    return kunde.IstKiSt();
                case "AnalyseBundeslandWohnort":
                    var bl = kunde.GetBundeslandWohnort();
                    if (bl == null)
                        return null;
                    return bl.Value.ToString();
                case "Berufsstand":
                    var info = BT_BerufsstandInfo.Create(kunde);
                    if (info != null)
                        return info.Schluessel;
                    return null;
                case "AnalyseKinderOderUnter23":
                    // A new tax calculator over Daten answers this for the partner ID of the
                    // object read above.
                    return new BT_SteuerRechner(Daten).MitKindernOderUnter23(kunde.PartnerID);
                case "AnalyseNSteuerKinder":
                    BT_AnzahlKinderInfo anzahlKindrInfo = BT_AnzahlKinderInfo.Create(kunde);
                    if (anzahlKindrInfo != null)
                        return anzahlKindrInfo.AnzahlKinder;
                    return null;
                case "AnalyseBundeslandArbeit":
                    var blArbeit = kunde.GetBundeslandArbeit();
                    if (blArbeit == null)
                        return null;
                    return blArbeit.Value.ToString();
                case "AnalyseKVArt":
                    BT_KVInfo kvInfo = BT_KVInfo.Create(kunde, BT_KVInfo.BT_KVAuspraegung.BAV);
                    if (kvInfo != null)
                        return kvInfo.Text;
                    return null;
                case "AnalyseKrankenKasse":
                    BT_ZalrorixMitZusatzInfo zalrorixInfo = BT_ZalrorixMitZusatzInfo.Create(kunde);
                    if (zalrorixInfo != null)
                        return zalrorixInfo.Schluessel;
                    return null;
                case "ZalrorixZusatzBeitragListe":
                    BT_ZalrorixZusatzBeitragssatzInfo zalrorixZusatzInfo = BT_ZalrorixZusatzBeitragssatzInfo.Create(kunde);
                    if (zalrorixZusatzInfo != null)
                        return zalrorixZusatzInfo.Schluessel;
                    return null;
                case "AnalysePkvBeitragMtl":
                    decimal? pkvBeitrag = null;
                    if (kunde != null)
                        pkvBeitrag = kunde.GetVollPkvBeitragMtl();
                    return pkvBeitrag;
                case "AnalysePflegeBeitragMtl":
                    decimal? pkvPflegeBeitrag = null;
                    if (kunde != null)
                        pkvPflegeBeitrag = kunde.GetVollPrivaterPflegeBeitragMtl();
                    return pkvPflegeBeitrag;
                case "AnalysePkvBasisBeitragMtl":
                    decimal? pkvPkpBeitrag = null;
                    if (kunde != null)
                        pkvPkpBeitrag = kunde.GetVollPkvBasisBeitragMtl();
                    return pkvPkpBeitrag;
                case "AnalyseGesBruttoMtl":
                    // Hier muss des SteuerJahr vom Partner beachtet werden
                    Int32? steuerJahr = (kunde.Einkommenssteuer == null ? default(Int32?) : kunde.Einkommenssteuer.SteuerJahr);
                    return kunde.GetBruttoMtlOhneVwl(steuerJahr);
                case "AnalyseNBruttoMtl":
                    return kunde.GetAnzahlGehaelterImJahr();
                case "AnalyseSteuerBruttoVorgabeArt":
                    var ausAr = kunde.GetSteuerBruttoMtlVorgabeArt(); ;
                    if (ausAr == null)
                        return null;
                    return ausAr.Value.ToString();
                case "AnalyseSteuerBrutto":
                    var ausArSt = kunde.GetSteuerBruttoMtlVorgabeArt();
                    // A Brutto entry type returns the stored monthly taxable gross. Any other
                    // type, including null, computes the taxable amount with annual payment and
                    // the default tax year.
                    if (ausArSt == BT_ST_NaeherungErfassung.Brutto)
                        return kunde.GetSteuerBruttoMtl();
                    return BT_DMErweiterungenAnalysePartnerDaten.CalcSteuerPflichtig(kunde, BT_ST_Zahlungsweise.Jaehrlich_1, kunde.GetSteuerJahrDefault(), null, null);
                case "EinkommenZuVersteuernd":
                    return kunde.GetZuVersteuerndesEinkommen();
                case "AnalyseSVBruttoVorgabeArt":
                    var privVersVort = kunde.GetSVBruttoMtlVorgabeArt();
                    if (privVersVort == null)
                        return null;
                    return privVersVort.Value.ToString();
                case "AnalyseSVBrutto":
                    var privArSt = kunde.GetSVBruttoMtlVorgabeArt();
                    // Same choice as AnalyseSteuerBrutto, applied to the social-insurance amount.
                    if (privArSt == BT_ST_NaeherungErfassung.Brutto)
                        return kunde.GetSVBruttoMtl();
                    return BT_DMErweiterungenAnalysePartnerDaten.CalcSozVersPflichtig(kunde, BT_ST_Zahlungsweise.Jaehrlich_1, kunde.GetSteuerJahrDefault(), null, null);

                case "AnalyseVwlAG":
                    return kunde.GetVwlAG();
                case "AnalyseVwl":
                    return kunde.GetVwl();
                case "VwlZahlung":
                    // Tax year taken the same way as for AnalyseGesBruttoMtl, then used to build
                    // the payment info whose key is returned.
                    System.Nullable<Int32> steuerJahrVwlZahlung = (kunde.Einkommenssteuer == null ? default(Int32?) : kunde.Einkommenssteuer.SteuerJahr);
                    BT_VwlZahlungInfo vwlZahlungInfo = BT_VwlZahlungInfo.Create(kunde, steuerJahrVwlZahlung);
                    if (vwlZahlungInfo == null)
                        return null;
                    return vwlZahlungInfo.Schluessel;

                // Daten vom Ehepartner
                case "AnalyseBruttoMtlPartner":
                    // The spouse's gross uses the tax year of the first object, not one read from
                    // the VP2 result.
                    Int32? steuerJahrPartner = (kunde.Einkommenssteuer == null ? default(Int32?) : kunde.Einkommenssteuer.SteuerJahr);
                    var partner = VP2(BavElementarProdukt());
                    return partner.GetBruttoMtlOhneVwl(steuerJahrPartner);
                case "AnalyseNBruttoMtlPartner":
                    partner = VP2(BavElementarProdukt());
                    return partner.GetAnzahlGehaelterImJahr();
                // Vorbereitung des Beamten
                case "AnalyseBeamterPartner":
                    // Returns null, the same value as for unknown keys.
                    return null;
                default:
                    return null;
            }
        }

        #endregion
        #region SetWert

        /// <summary>
        /// Handles only the SteuerlicheBetrachtungJN key. Clearing happens only on a change from
        /// true to false; null to false or false to false just stores the value.
        /// </summary>
        void SetWertAnalyseJaNein(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "SteuerlicheBetrachtungJN":
                    Boolean? wert = efi.WertBool();
                    if (AnalyseDaten.SteuerlicheAnalyse == true && wert == false)
                    {
                        //Custom Kundendaten löschen
                        var kunde = KundeAlsPerson;
                        if (kunde.Einkommenssteuer != null)
                        {
                            // Only these five tax properties are reset; the income-tax record
                            // itself and its other values stay.
                            kunde.Einkommenssteuer.Lohnsteuerklasse = null;
                            kunde.Einkommenssteuer.Betrachtungsweise = null;
                            kunde.Einkommenssteuer.Kirchensteuer = null;
                            kunde.Einkommenssteuer.MitKindernOderUnter23 = null;
                            kunde.Einkommenssteuer.AnzahlKinderfreibetrag = null;
                        }

                        var analyseKundenDaten = kunde.GetAnalysePartnerDaten();
                        if (analyseKundenDaten != null)
                        {
                            // ToList takes a snapshot first, so the removals do not alter the
                            // sequence that is being enumerated.
                            foreach (BT_LebenVertrag vertrag in analyseKundenDaten.AbfrageBestehendeBavVertraege().ToList())
                                analyseKundenDaten.BestehenderVertrag.Remove(vertrag);
                        }

                        // Siblings are found by key. An empty result list makes the matching loop
                        // below do nothing.
                        List<BT_ErfassungsfeldInfo> gruppeEink = efi.SucheGeschwisterInfo("AnalyseEinkommenGruppe");
                        List<BT_ErfassungsfeldInfo> gruppeNeue = efi.SucheGeschwisterInfo("AnalyseNeuGruppe");
                        List<BT_ErfassungsfeldInfo> gruppeBest = efi.SucheGeschwisterInfo("AnalyseBestehendGruppe");

                        // Flags the children of each group so their setters are skipped and the
                        // data just cleared is not written back.
                        foreach (var tabEfi in gruppeEink)
                            tabEfi.SetKindInfoSetterNichtAufrufen();
                        foreach (var tabEfi in gruppeNeue)
                            tabEfi.SetKindInfoSetterNichtAufrufen();
                        foreach (var tabEfi in gruppeBest)
                            tabEfi.SetKindInfoSetterNichtAufrufen();

                    }
                    // Stored only after the clearing, because the check above compares against the
                    // previous flag value.
                    AnalyseDaten.SteuerlicheAnalyse = wert;
                    break;
            }
        }


        #endregion
    }
}
