/*
 * Applies one changed entry field of the compact supplementary-insurance form to a
 * health-insurance product, choosing what to do from the field's key. Plain checkbox keys only
 * pick a tariff kind; the tail of the method then adds or removes that tariff and resets its
 * per-person "set" flag. Other keys act at once. They add or remove tariffs and daily rates
 * through SetzeOderLoescheTarifUndTagegeld, and keep the per-person wish entries in
 * TechnischeDaten in step. The PTF care-rate keys also rewrite the product's first insured-sum
 * entry and its wish premium, and recompute the three PTF daily rates from it.
 */
using System;
using System.Linq;

using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.KrankenBasis.Plausibilitäten;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Kranken;
using KV_TARIFE = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif.KV_TARIFE;
using BT_EnumVorgabeBerechnungErweitert = SYRIVO.Net.DM.Zendelio.Kranken.BT_EnumVorgabeBerechnungErweitert;

namespace SYRIVO.Net.BL.KrankenOF.Rechner.VollZusatz.KompaktRechner
{
    public partial class BT_ZusatzKompaktOF : BT_VollZusatzOF
    {
        #region SetWertGesamtrechner

        /// <summary>
        /// Handles one field per call. Because _produkt is changed in place, the effect of a value
        /// such as PflegeGesamtbeitragPTF depends on the VorgabeArt that an earlier PflegeVorgabe
        /// call left behind.
        /// </summary>
        private void SetWertKompaktRechner(BT_ErfassungsfeldInfo _erfassungInfo, BT_KrankenProdukt _produkt)
        {
            // These two bounds are used in only two places. PflegeGesamtTagessatzPTF clamps the
            // entered value to them, and PflegeGesamtbeitragPTF uses them as the gate after
            // scaling.
            int alterMinGesetzt = 16;   // Annahme wenn Alter im Tarif nicht ermittelt werden kann.
            int alterMaxGesetzt = 80;   // Annahme wenn Alter im Tarif nicht ermittelt werden kann.
            // A missing product makes the whole call a no-op, so the form keeps the field value
            // but the model is left unchanged.
            if (_produkt == null)
            {
                return;
            }
            // Every case that builds a TechnischeDaten wish key, and the tariff tail, reads vp.
            // Those paths therefore need an insured person to be found for the product.
            BT_Person vp = _produkt.GetVersichertePerson(PartnerListe);

            // Werte holen
            BT_ErfassungsfeldInfo wert = _erfassungInfo;
            // All three typed readings are taken before the switch, and each case uses the one
            // that fits its field. PflegeGesamtTagessatzPTF is the one case that rereads the value
            // after changing it.
            bool? wert_bool = wert.WertBool();
            int? wert_int = wert.WertZahl();
            decimal? wert_decimal = wert.WertDezimal();

            // Angebotsart bzw. Leistungsart
            KV_TARIFE? tarifart = null;

            // Angebotskonfigurator

            switch (wert.Schluessel)
            {
                // ************** Krankenhaus *************************
                // Standard-Krankenhaus
                case "SUHCheckBox":
                    // Simple checkboxes only record the tariff kind and break out; the insert or
                    // delete happens after the switch.
                    tarifart = KV_TARIFE.SUH;
                    break;

                // Standard-Krankenhaus Inform
                case "INFORMCheckBox":
                    tarifart = KV_TARIFE.INFORM;
                    break;

                // AMED
                case "AMEDCheckBox":
                    tarifart = KV_TARIFE.AMED;
                    break;

                // Vorsorge
                case "VORSCheckBox":
                    tarifart = KV_TARIFE.VORS;
                    break;

                // Privates Pflegegeld Plus
                case "PEGCheckBox":
                    tarifart = KV_TARIFE.PEG;
                    break;
                // Sehhilfen Zahn UEL
                case "SZUCheckBox":
                    tarifart = KV_TARIFE.SZU;
                    break;

                // Selbstbehalt 1
                case "SG1CheckBox":
                    tarifart = KV_TARIFE.SG1;
                    break;
                // Selbstbehalt 2
                case "SG2CheckBox":
                    tarifart = KV_TARIFE.SG2;
                    break;

                // Krankenhaus-Tagegeld Ja/Nein
                case "KHTJNCheckBox":
                    // gesetzt
                    if (wert_bool == true)
                    {
                        // Tagegeld einsetzen wenn nötig
                        if (!_produkt.HatTarif(KV_TARIFE.KHT))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.KHT);

                        // Technische Daten soll muss
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.KHT.ToString(), vp.PartnerID), wert_bool.ToString());
                    }

                    // nicht gesetzt
                    else
                    {
                        // Tagegeld entfernen falls nötig
                        if (_produkt.HatTarif(KV_TARIFE.KHT))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.KHT);

                        // Technische Daten soll muss
                        TechnischeDaten.LoescheEintrag(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.KHT.ToString(), vp.PartnerID));
                    }
                    // The KHT checkbox and PtsJN cases reach the same two-argument call in both
                    // branches, and only the HatTarif guard decides whether it runs. This way a
                    // repeated true or false is ignored and does not flip the tariff again. The
                    // wish entry is written as "True" when checked and deleted when unchecked.
                    break;

                // Null and 0 are treated differently. Null writes "False" to the KHT wish key and
                // leaves the set flag alone. 0 writes "False" and also resets the set flag,
                // because the flag reset runs for any non-null value. A value such as 30 only
                // resets the flag.
                case "KrankenhausTagesatz":
                    // Tagesatz
                    SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.KHT, wert_int);

                    // Technische Daten soll muss
                    if (wert_int == null || wert_int == 0)
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.KHT.ToString(), vp.PartnerID), false.ToString());

                    // Tarif gesetzt
                    if (wert_int != null)
                        this.SetTarifGesetztFuerPerson(KV_TARIFE.KHT.ToString(), vp.PartnerID, false);

                    break;

                // ************** Zahngesundheit *************************
                // Zahn-Vorsorge
                case "ZVCheckBox":
                    tarifart = KV_TARIFE.ZV;
                    break;

                // Zähne ZA
                case "ZEP80CheckBox":
                    tarifart = KV_TARIFE.ZEP80;
                    break;

                // Zähne ZR80
                case "ZRCheckBox":
                    tarifart = KV_TARIFE.ZR;
                    break;

                // ************** Pflege ************************
                // Pflegegeld Ja/Nein
                case "NPVCheckBox":
                    // gesetzt
                    if (wert_bool == true)
                    {
                        // When checked, NPV is given the minimum daily rate from
                        // BT_KrankenBegrenzungen. When unchecked, the call without a rate is used
                        // instead.
                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.NPV, BT_KrankenBegrenzungen.MinTagessatzNPV);
                    }

                    // nicht gesetzt
                    else
                    {
                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.NPV);
                    }
                    break;

                // PTS Ja/Nein
                case "PtsJNCheckBox":
                    // gesetzt
                    if (wert_bool == true)
                    {
                        // Tarif einsetzen falls etwas fehlt
                        if (!_produkt.HatTarif(KV_TARIFE.PTS))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTS);

                        // Technische Daten muss
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTS.ToString(), vp.PartnerID), wert_bool.ToString());
                    }

                    // nicht gesetzt
                    else
                    {
                        // Tarif löschen falls etwas fehlt
                        if (_produkt.HatTarif(KV_TARIFE.PTS))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTS);

                        // Technische Daten muss
                        TechnischeDaten.LoescheEintrag(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTS.ToString(), vp.PartnerID));
                    }
                    // Unlike KHT, the PTS value case below writes the wish key but never touches
                    // the per-person set flag.
                    break;

                // Pts Wert
                case "PflegeTagegeldPTSWert":
                    // Tagesatz
                    SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTS, wert_int);

                    // Technische Daten soll muss
                    if (wert_int == null || wert_int == 0)
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTS.ToString(), vp.PartnerID), false.ToString());

                    break;

                // PTF Ja/Nein
                case "PtfJNCheckBox":
                    // gesetzt
                    if (wert_bool == true)
                    {
                        // Tarif einsetzen falls etwas fehlt
                        if (!_produkt.HatTarif(KV_TARIFE.PTF1))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF1);

                        // Each of the three PTF tariffs is checked on its own, so a product that
                        // has only some of them is completed. Unchecking does not remove PTF1 to
                        // PTF3; it only deletes the shared wish key, which uses the literal "PTF"
                        // rather than a tariff name.
                        if (!_produkt.HatTarif(KV_TARIFE.PTF2))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF2);

                        if (!_produkt.HatTarif(KV_TARIFE.PTF3))
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF3);

                        // Technische Daten muss
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", vp.PartnerID), wert_bool.ToString());
                    }

                    // nicht gesetzt
                    else
                    {
                        // Technische Daten muss
                        TechnischeDaten.LoescheEintrag(GetTechnischeDatenSchluesselTarifGewuenscht("PTF", vp.PartnerID));

                    }
                    // The three PTF value cases below follow the same pattern as the PTS value:
                    // they pass the rate, and write "False" to the wish key for that tariff on
                    // null or 0.
                    break;

                // PTF Wert 1
                case "PflegeTagegeldPTFWert1":
                    // Tagesatz
                    SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF1, wert_int);

                    // Technische Daten soll muss
                    if (wert_int == null || wert_int == 0)
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTF1.ToString(), vp.PartnerID), false.ToString());

                    break;

                // PTF Wert 2
                case "PflegeTagegeldPTFWert2":
                    // Tagesatz
                    SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF2, wert_int);

                    // Technische Daten soll muss
                    if (wert_int == null || wert_int == 0)
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTF2.ToString(), vp.PartnerID), false.ToString());

                    break;

                // PTF Wert 3
                case "PflegeTagegeldPTFWert3":
                    // Tagesatz
                    SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF3, wert_int);

                    // Technische Daten soll muss
                    if (wert_int == null || wert_int == 0)
                        TechnischeDaten.SetzeWertZuSchluessel(GetTechnischeDatenSchluesselTarifGewuenscht(KV_TARIFE.PTF3.ToString(), vp.PartnerID), false.ToString());
                    break;

                // The wish premium is read as the current basis, and the first insured-sum entry
                // is scaled by the ratio of the new total to the old premium. The product's list
                // must already hold at least one VersicherungssummeOderLeistung entry before this
                // case is reached.
                case "PflegeGesamtbeitragPTF":
                    decimal wunschbeitrag = 0;
                    decimal? wunschbeitrag_belegt = wunschbeitrag;
                    // Falls nicht vorhanden, Beitrag anlegen
                    if (!_produkt.Beitrag.Any((BT_Beitrag _beitrag) => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag))
                        _produkt.Beitrag.Add(new BT_Beitrag() { ArtID = BT_EnumBeitragErweitert.Wunschbeitrag, Waehrung = BT_ST_Waehrungsschluessel.Euro_EUR, Zahlungsweise = BT_ST_Zahlungsweise.Jaehrlich_1, Betrag = 0 });

                    // Beitrag holen und wunschbeitrag_belegt holen oder Betrag wird auf 0 gesetzt
                    BT_Beitrag beitrag = _produkt.Beitrag.FirstOrDefault((BT_Beitrag _beitrag) => _beitrag.ArtID == BT_EnumBeitragErweitert.Wunschbeitrag);
                    // The Any/Add step just above makes sure a Wunschbeitrag exists, so beitrag is
                    // never null here. A null amount becomes 0, which turns scaling off below.
                    if (beitrag.Betrag == null)
                        beitrag.Betrag = 0;
                    // The old amount must be captured before Betrag is overwritten with the new
                    // total. If it were taken afterwards, the ratio would always be 1. Example:
                    // old 50, new 60 gives a factor of 1.2, so an entry of 40 becomes 48. With an
                    // entry of 45 and a factor of 1.1, 49.5 rounds away from zero to 50. When the
                    // old amount is 0, nothing is scaled.
                    wunschbeitrag_belegt = beitrag.Betrag;

                    // Bei Bruttobeitrag wunschbeitrag gleich dem Gesamtbeitrag setzen
                    if (_produkt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                        beitrag.Betrag = wert_decimal;

                    // Stellschraube bestimmen, indem man den neuen Gesamtbeitrag durch den bislang belegten Beitrag teilt
                    if (wunschbeitrag_belegt > 0 && _produkt.VorgabeArt == BT_EnumVorgabeBerechnungBasis.Bruttobeitrag)
                    {
                        // Stellschraube
                        decimal? stellschraube = (wert_decimal ?? 0) / wunschbeitrag_belegt;

                        // neue Summe = belegte Summe * Stellschraube
                        _produkt.VersicherungssummeOderLeistung[0].Wert = Math.Round((_produkt.VersicherungssummeOderLeistung[0].Wert ?? 0) * (stellschraube ?? 0), 0, MidpointRounding.AwayFromZero);

                        // The scaled value is checked against the 16..80 bounds used for the entry
                        // age; inside them the three PTF daily rates are recomputed from the
                        // product.
                        if (_produkt.VersicherungssummeOderLeistung[0].Wert >= alterMinGesetzt && _produkt.VersicherungssummeOderLeistung[0].Wert <= alterMaxGesetzt)
                        {
                            // Tagessätze neu bestimmen
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF1, _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF1));

                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF2, _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF2));

                            // Outside the 16 to 80 band the scaled entry is still stored, but the
                            // three daily rates keep their previous values.
                            SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF3, _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF3));

                        }
                    }
                    break;

                // A value replaces the product's whole insured-sum list with one entry and then
                // derives all three PTF rates from it. Null removes the three rates and leaves the
                // list as it is.
                case "PflegeGesamtTagessatzPTF":
                    // Falls es schon eine Vorgabe gibt einfach ersetzen
                    if (wert_int != null)
                    {
                        BT_VersicherungssummeOderLeistung vsl = new BT_VersicherungssummeOderLeistung();

                        // Sicstellen dass der eingegebene Werte im Alter min 16 max 80 ist
                        if (wert_int < alterMinGesetzt)
                            wert.SetWert(alterMinGesetzt);
                        // wert_int still holds the original input, so at most one of the two
                        // clamps can fire. For example, 12 is written back to the field as 16.
                        if (wert_int > alterMaxGesetzt)
                            wert.SetWert(alterMaxGesetzt);
                        // Tarifparamter einsetzen
                        vsl.Wert = wert.WertZahl();
                        // The value is read again from the field, so the clamped number (16 for an
                        // input of 12) is stored, not the raw input.
                        vsl.Werteinheit = BT_ST_Werteinheit.Jahre_62;
                        // A fresh list is created, so any earlier entries, including the one
                        // PflegeGesamtbeitragPTF scales, are discarded.
                        _produkt.VersicherungssummeOderLeistung = new BT_List<BT_VersicherungssummeOderLeistung>();
                        _produkt.VersicherungssummeOderLeistung.Add(vsl);

                        // Tagessätze neu bestimmen                       
                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF1, _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF1));

                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF2, _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF2));

                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF3, _produkt.BerechneTagessatzPTF(KV_TARIFE.PTF3));
                    }
                    // Beiträge etc löschen
                    else
                    {
                        // Sonst Tagessätze löschen
                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF1);

                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF2);

                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.PTF3);
                    }
                    break;

                // Vorgabe
                case "PflegeVorgabe":
                    // Only the two known texts select a calculation mode. Any other text, and
                    // null, clears VorgabeArt, and with it the premium-based scaling in
                    // PflegeGesamtbeitragPTF.
                    if (wert.WertText() == null)
                        _produkt.VorgabeArt = null;
                    else if (wert.WertText() == "Tagessatz")
                        _produkt.VorgabeArt = BT_EnumVorgabeBerechnungErweitert.Tagessaetze;
                    else if (wert.WertText() == "Beitrag")
                        _produkt.VorgabeArt = BT_EnumVorgabeBerechnungBasis.Bruttobeitrag;
                    else
                        _produkt.VorgabeArt = null;
                    break;


                 // ************** Reiseschutz BT_TarifangebotOF ********************
                // TA6
                case "TA6CheckBox":
                    // gesetzt
                    if (wert_bool == true)
                    {
                        // Same pattern as NPV, using the minimum daily rate for TA.
                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.TA6, BT_KrankenBegrenzungen.MinTagessatzTA);             
                    }

                    // nicht gesetzt
                    else
                    {
                        SetzeOderLoescheTarifUndTagegeld(_produkt, KV_TARIFE.TA6);
                    }
                    break;

            }

            // Eigentliche Tarifeinfügung
            if (tarifart != null)
            {
                // Eingefügt werden darf er wenn er entweder noch nicht existiert ODER die grundlage für gesetzt wurde (und somit davor wieder rausgemacht wurde)
                if (wert_bool == true && !_produkt.HatTarif((KV_TARIFE)tarifart))
                {
                    // When the checkbox is true and the tariff is already present, neither branch
                    // runs, so the existing tariff and its data are kept.
                    _produkt.SetzeOderLoescheTarif((KV_TARIFE)tarifart, true);
                }

                else if (wert_bool == null || wert_bool == false)
                {
                    // A null checkbox value counts as unchecked and removes the tariff.
                    _produkt.SetzeOderLoescheTarif((KV_TARIFE)tarifart, false);
                }

                // The per-person set flag is reset to false for every checkbox-driven tariff kind,
                // whether it was added, removed or left as it was.
                this.SetTarifGesetztFuerPerson((KV_TARIFE)tarifart, vp, false);

            }
        }
        #endregion
    }
}
