/*
 * Builds the preset group of input fields for the company-pension form and writes the user's
 * entries back into the model. GetVoreinstellungsEfis puts together the federal-state fields, the
 * output scope, the preset selection, the expanders for the active preset set and a reset button.
 * It attaches GetWertVoreinstellungen and SetWertVoreinstellungen as the getter and setter, so the
 * same group comes back later to be read out. SetWertAllgemein walks a whole tab and sends
 * program-setting fields to SetWertProgrammeinstellungen and the preset group to
 * SetWertVoreinstellungen. Voreinstellungen.VoreinstellungsBL is created lazily in several places,
 * and voreinstellungsBlMussNeuErzeugtWerden is set when the chosen preset changes, which makes
 * AddVoreinstellungsSetEfis rebuild it. In analysis-calculator mode, building and setting both
 * stop after the simple fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.BAV;
using SYRIVO.Net.BL.BAV.Auswahllisten;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BavOF.Auswahllisten;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BavOF
{
    public partial class BT_BavOF : BT_BAV, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Returns the filled "GruppeVoreinstellungen" group. _pruefen is passed through to
        /// AddVoreinstellungsSetEfis, which hands it to the insurance-cover and surplus sub-groups.
        /// </summary>
        private BT_ErfassungsfeldInfo GetVoreinstellungsEfis(bool _pruefen)
        {
            // The order of the first children matters: AddVoreinstellungsSetEfis reads the value
            // text of KindInfos[0] of this group. Adding a field before the work-state call would
            // change what it reads.
            var result = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeVoreinstellungen", "Voreinstellungen");

            AddEfiBundeslandArbeitsort(result);
            AddEfiBundeslandWohnort(result);

            //Auswahl der Entgeltumwandlung
            if (IstAnalyseRechner)
            {
                // Both filters are null, so the full list is used. The list must not be empty,
                // because auswahl[0] gives the preselected key.
                var auswahl = BT_VorgabeNeueBavInfo.Liste(null, null);
                var efiVorgabe = BT_ErfassungsfeldFabrik.InfoComboBoxMitVorbelegungPflichtUpdate("AnalyseNeuVorgabe",
                    "Vorgabe Entgeltumwandlung", auswahl, auswahl[0].Schluessel);
                // The field's own StandardWert is used as the fallback value. The preset setter
                // then reads the field back from the group's children under the key
                // "AnalyseNeuVorgabe".
                efiVorgabe.AddTo(result, GetWertVoreinstellungen, efiVorgabe.StandardWert,
                    SetWertVoreinstellungen, true);
            }

            // The shared output-scope field gets its choices replaced by the BAV offer-page list
            // for the current product, and it defaults to the short-output key.
            var efiUmfangAusgabe = BT_BasisEfiFactory.UmfangAusgabeEfi;
            efiUmfangAusgabe.AuswahlListe =
                BT_UmfangDerAusgabeReiterAusgabe.ListeFuerAngebotsseiteBav(true, BavProdukt(), false)
                    .ToList();
            efiUmfangAusgabe.AddTo(result, GetWertVoreinstellungen,
                BT_UmfangDerAusgabeReiterAusgabe.Kurzausgabe.Schluessel, SetWertVoreinstellungen, true);

            // The analysis calculator only gets the states, the conversion default and the output
            // scope. There is no preset selection and there are no expanders.
            if (IstAnalyseRechner)
            {
                return result;
            }

            // The choices depend on both the product and the current user, so different users can
            // see different presets.
            var kompaktVorbelegungAuswahlListe = BT_KompaktVorbelegungInfo.Liste(BavProdukt(), AktuellerBenutzer);

            // The key "KompaktVorbelegung" is also looked up by SetWertVoreinstellungen and
            // GetWertAktuelleVoreinstellung, so it must stay the same in all three places.
            var efiKompaktVorbelegung = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "KompaktVorbelegung",
                AnzeigeText = "Bisherige Vorbelegung",
                PflichtFeld = true,
                AuswahlListe = kompaktVorbelegungAuswahlListe,
            };

            #region SBU_neu_erstellt
            // Each "newly created" flag adds one hint to the selection field and is then cleared.
            // The hint therefore appears only on the next build after the preset was created.
            if (SBU_neu_erstellt)
            {
                efiKompaktVorbelegung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Die Voreinstellung SBU wurde neu erstellt"));
                SBU_neu_erstellt = false;
            }
            #endregion

            #region Daxrente_neu_erstellt
            if (Daxrente_neu_erstellt)
            {
                efiKompaktVorbelegung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Die Voreinstellung DAX®-Rente wurde neu erstellt"));
                Daxrente_neu_erstellt = false;
            }
            #endregion

            #region DaxVorteilsrente_neu_erstellt
            if (DaxVorteilsrente_neu_erstellt)
            {
                efiKompaktVorbelegung.AddMeldung(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, null, "Die Voreinstellung DAX®-Vorteilsrente wurde neu erstellt"));
                DaxVorteilsrente_neu_erstellt = false;
            }
            #endregion

            efiKompaktVorbelegung.UpdateNoetig = true;
            // The getter returns the current record key of VoreinstellungsInfos. The setter is
            // SetWertKompakt, not the group setter used by the other fields.
            efiKompaktVorbelegung.AddTo(result, GetWertAktuelleVoreinstellung, SetWertKompakt, true);

            // The preset-set expanders are appended after the selection field, directly into the
            // same group.
            AddVoreinstellungsSetEfis(result, _pruefen);

            var buttonZeile = BT_LebenOF.GetButtonzeileZuruecksetzen();
            // The reset button row is optional and is only added when one is supplied.
            if (buttonZeile != null)
            {
                result.Add(buttonZeile);
            }

            return result;
        }

        /// <summary>
        /// With a non-null expander this builds the three sub-groups and appends the expanders made
        /// from them. With a null expander, as called from SetWertVoreinstellungen, it only creates
        /// or rebuilds VoreinstellungsBL and adds no fields.
        /// </summary>
        private void AddVoreinstellungsSetEfis(BT_ErfassungsfeldInfo expander, bool pruefen)
        {
            if (IstAnalyseRechner)
            {
                return;
            }

            var subInfoList = new List<BT_ErfassungsfeldInfo>();

            // Versorgungszusage, Versicherungsschutz, Ueberschuss bearbeiten
            if (IstProduktBl)
            {
                // The BL object is recreated when it is missing, or when SetWertVoreinstellungen
                // has flagged a switch of the chosen preset.
                if (Voreinstellungen.VoreinstellungsBL == null || voreinstellungsBlMussNeuErzeugtWerden) //ist für Beratungsbogen nötig
                {
                    #region Dokumentenauswahl zwischenspeichern

                    // The document selection would be lost when the object is replaced, so it is
                    // saved first. It is restored only if it is not blank; otherwise the value
                    // from InitVoreinstellungsBl stays.
                    string dokumentenauswahl = null;

                    //Zwischenspeichern der aktuellen Dokumentenauswahl
                    if (Voreinstellungen.VoreinstellungsBL != null && Voreinstellungen.VoreinstellungsBL.Daten != null)
                    dokumentenauswahl = Voreinstellungen.VoreinstellungsBL.Daten.Dokumentenauswahl;

                    #endregion

                    Voreinstellungen.VoreinstellungsBL = CreateVoreinstellungsBl();

                    // The new object is initialised from the currently selected preset record and
                    // the implementation path.
                    Voreinstellungen.InitVoreinstellungsBl(VoreinstellungsInfos.AktuellerDatensatz, Durchfuehrungsweg);

                    if (!string.IsNullOrWhiteSpace(dokumentenauswahl))
                    {
                        Voreinstellungen.VoreinstellungsBL.Daten.Dokumentenauswahl = dokumentenauswahl;
                    }
                }
            }

            // If no BL object exists (for example a non-product BL that never created one), the
            // list stays empty and the expanders are built without sub-groups.
            if (Voreinstellungen.VoreinstellungsBL != null)
            {
                subInfoList.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersorgungszusage());
                subInfoList.Add(Voreinstellungen.VoreinstellungsBL.GetEfisVersicherungsschutz(pruefen, VoreinstellungsInfos.AktuellerDatensatzSchluessel));
                subInfoList.Add(Voreinstellungen.VoreinstellungsBL.GetEfisUeberschuss(VoreinstellungsInfos.GruppeUeberschuss, pruefen));
            }


            if (expander != null)
            {
                // A missing info object is only logged here, not thrown.
                if (VoreinstellungsInfos == null)
                {
                    var fehler = new BT_Fehler() { Nachricht = "Die Informationen zu den Voreinstellungen fehlen in 'AddVoreinstellungsSetEfis'" };
                    fehler.FehlerLoggen();
                }

                // Takes the value text of the group's first child together with the sub-groups,
                // and appends the returned fields in the order they come back.
                var efisExpander = VoreinstellungsInfos.AnzeigeExpanderErstellen(BT_DMSchnittstelleErweiterungen.WertText(expander.KindInfos[0]), subInfoList);

                foreach (var efi in efisExpander)
                {
                    expander.Add(efi);
                }
            }
        }

        /// <summary>
        /// Dispatches a tab's children by key. Module headers are walked recursively.
        /// Program-setting groups are handled one child at a time, and the preset group is handed
        /// over as a whole. Children with any other key are ignored.
        /// </summary>
        private void SetWertAllgemein(BT_ErfassungsfeldInfo tabEfi)
        {
            if (tabEfi == null)
            {
                throw new ArgumentNullException(nameof(tabEfi), "SetWertAllgemein benötigt EFI");
            }

            // Fields marked as "do not call the setter" are skipped together with all their
            // children.
            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(tabEfi) == true)
            {
                return;
            }

            foreach (var modulEfi in tabEfi.KindInfos)
            {
                switch (modulEfi.Schluessel)
                {
                    case "ExpanderModulUeberschrift":
                        SetWertAllgemein(modulEfi);
                        break;

                    case "nld_varx1":
                        // Under this key only a nested "GruppeProgrammeinstellungen" is processed.
                        // Its other children are ignored.
                        foreach (var nldEfi in modulEfi.KindInfos)
                        {
                            if (nldEfi.Schluessel == "GruppeProgrammeinstellungen")
                            {
                                nldEfi.KindInfos.ForEach(SetWertProgrammeinstellungen);
                            }
                        }
                        break;

                    case "GruppeProgrammeinstellungen":
                        modulEfi.KindInfos.ForEach(SetWertProgrammeinstellungen);
                        break;

                    case "GruppeVoreinstellungen":
                        SetWertVoreinstellungen(modulEfi);
                        break;
                }
            }
        }

        /// <summary>
        /// Eingaben aus den Efis an die entsprechenden Stellen im Modell übergeben
        /// </summary>
        /// <param name="efi"></param>
        protected void SetWertProgrammeinstellungen(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
            {
                throw new ArgumentNullException(nameof(efi));
            }

            if (BT_DMSchnittstelleErweiterungen.IstSetterNichtAufrufen(efi) == true)
            {
                return;
            }

            // Handles exactly one field by its key. Unknown keys change nothing.
            switch (efi.Schluessel)
            {
                case "EinstiegAngebotPlusJN":
                    BLLebenOF.SetProgrammeinstellungEinstiegAngebotPlusJN(BT_DMSchnittstelleErweiterungen.WertBool(efi), Programmeinstellung, TAA);
                    break;

                case "AnalyseBestehendeBavJN":
                    // When the value changes, the analysis copy is overwritten only if the program
                    // setting had a value before or the copy is still empty. Example: setting
                    // null, copy true, field false gives a copy that stays true and a setting that
                    // becomes false. Setting true, copy true, field false makes both false.
                    if (Programmeinstellung.SteuerlicheAnalyseMitBestehenderBav != BT_DMSchnittstelleErweiterungen.WertBool(efi))
                    {
                        //Der Wert in den AnalyseDaten wird nur übernommen, wenn die Programmeinstellung
                        //bereits gesetzt ist oder die AnalyseDaten noch keinen Wert haben
                        if (Programmeinstellung.SteuerlicheAnalyseMitBestehenderBav.HasValue 
                            || !AnalyseDaten.SteuerlicheAnalyseMitBestehenderBav.HasValue)
                        {
                            AnalyseDaten.SteuerlicheAnalyseMitBestehenderBav = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        }
                    }
                    // The program setting always takes the field value, whether it changed or not.
                    Programmeinstellung.SteuerlicheAnalyseMitBestehenderBav = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;

                case "AnalyseErfassungDetailliertJN":
                    // Same rule as for the existing-BAV flag: on a change, the analysis copy
                    // follows only if the setting was already set or the copy is empty.
                    if (Programmeinstellung.SteuerlicheAnalyseErfassungDetailliert != BT_DMSchnittstelleErweiterungen.WertBool(efi))
                    {
                        //Der Wert in den AnalyseDaten wird nur übernommen, wenn die Programmeinstellung
                        //bereits gesetzt ist oder die AnalyseDaten noch keinen Wert haben
                        if ((Programmeinstellung.SteuerlicheAnalyseErfassungDetailliert.HasValue)
                            || !AnalyseDaten.SteuerlicheAnalyseErfassungDetailliert.HasValue)
                        {
                            AnalyseDaten.SteuerlicheAnalyseErfassungDetailliert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        }
                    }
                    Programmeinstellung.SteuerlicheAnalyseErfassungDetailliert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;

                case "SteuerlicheAnalyseDetailliertJN":
                   
                     // Same rule again for the detailed tax analysis flag and its analysis copy.
                     if (Programmeinstellung.SteuerlicheAnalyseDetailliert != BT_DMSchnittstelleErweiterungen.WertBool(efi))
                    {
                        //Der Wert in den AnalyseDaten wird nur übernommen, wenn die Programmeinstellung
                        //bereits gesetzt ist oder die AnalyseDaten noch keinen Wert haben
                         if ((Programmeinstellung.SteuerlicheAnalyseDetailliert.HasValue)
                            || !AnalyseDaten.SteuerlicheAnalyseDetailliert.HasValue)
                        {
                            AnalyseDaten.SteuerlicheAnalyseDetailliert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        }
                    }
                    Programmeinstellung.SteuerlicheAnalyseDetailliert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;

                case "BeratungsbogenVoreinstellungTabAllgemein":
                    // A "yes" is turned into false when an analysis exists whose calculation is
                    // not done with a tariff offer.
                    bool? beratungsbogenWert = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    if (Analyse != null)
                    {
                        //Berechnung --> deaktivieren. Programmeinstellung wird deaktiviert und verschwindet in QS
                        if (Analyse.IsBerechnungMitTarifangebot() == false && beratungsbogenWert == true)
                        {
                            beratungsbogenWert = false;
                        }
                    }
                    // The first time the setting gets a value, the case data is filled only if it
                    // is still empty, so an existing case value is kept. Example: setting null,
                    // case data false, field true gives setting true and case false. Once the
                    // setting has a value, later entries overwrite both.
                    if (!Programmeinstellung.BeratungsbogenJN_TabAllgemein.HasValue) //Programmeinstellung noch nicht verfügbar
                    {
                        Programmeinstellung.BeratungsbogenJN_TabAllgemein = beratungsbogenWert;
                        if (!Daten.BeratungsbogenJN.HasValue)
                        {
                            Daten.BeratungsbogenJN = beratungsbogenWert;
                        }
                    }
                    else
                    {
                        Programmeinstellung.BeratungsbogenJN_TabAllgemein = beratungsbogenWert;
                        Daten.BeratungsbogenJN = beratungsbogenWert;
                    }
                    break;

                case "ScanAntraegeVoreinstellung":
                    // The preset data is updated only when the field gives a value. A null field
                    // clears the program setting but leaves the preset data unchanged.
                    Programmeinstellung.ScanAntrag = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    if (Programmeinstellung.ScanAntrag != null)
                    {
                        Voreinstellungsdaten.ScanAntrag = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    }
                    break;

                case "ManuellerRisikozuschlagVoreinstellung":
                    // Same rule as for the analysis flags, but the copy lives in
                    // Voreinstellungsdaten: on a change it follows only if the setting had a value
                    // or the copy is empty.
                    if (Programmeinstellung.ManuellerRisikozuschlag != BT_DMSchnittstelleErweiterungen.WertBool(efi))
                    {
                        if (Programmeinstellung.ManuellerRisikozuschlag != null || Voreinstellungsdaten.ManuellerRisikozuschlag == null)
                        {
                            Voreinstellungsdaten.ManuellerRisikozuschlag = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                        }
                    }
                    Programmeinstellung.ManuellerRisikozuschlag = BT_DMSchnittstelleErweiterungen.WertBool(efi);
                    break;
            }
        }

        #region Setter (Voreinstellungen, Versicherungsschutz, Leistungspeänderung)

        /// <summary>
        /// Eingaben in den Efis an die entsprechenden Stelle im Modell übergeben 
        /// </summary>
        /// <param name="efi">Efi des Expanders Voreinstellungen</param>
        internal void SetWertVoreinstellungen(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
            {
                throw new ArgumentNullException("_efi", "SetWerteVoreinstellungen benötigt EFI (Expander Voreinstellungen)");
            }

            // First pass: copies the direct children of the group into properties. The output
            // scope needs the BL data, so the BL object is created on demand.
            foreach (var kind in efi.KindInfos)
            {
                switch (kind.Schluessel)
                {
                    case "AnalyseBundeslandArbeit":
                        BundeslandArbeitsort = BT_DMSchnittstelleErweiterungen.WertText(kind);
                        break;

                    case "AnalyseBundeslandWohnort":
                        BundeslandWohnort = BT_DMSchnittstelleErweiterungen.WertText(kind);
                        break;

                    case "AnalyseNeuVorgabe":
                        VorgabeEntgeltumwandlung = BT_DMSchnittstelleErweiterungen.WertText(kind);
                        break;

                    case "UmfangAusgabe":
                        if (Voreinstellungen.VoreinstellungsBL == null)
                        {
                            Voreinstellungen.VoreinstellungsBL = CreateVoreinstellungsBl();
                        }
                        BT_UmfangDerAusgabeReiterAusgabe.SetUmfangDerAusgabeReiterAusgabe(BT_DMSchnittstelleErweiterungen.WertText(kind),
                            Voreinstellungen.VoreinstellungsBL.Daten);
                        break;
                }
            }

            // The analysis calculator takes no preset or insurance data, so it stops after the
            // simple fields.
            if (IstAnalyseRechner)
            {
                return;
            }

            // Groups keyed "Aktualisierung" skip this. The selection field is searched among all
            // descendants, and the cast yields null if the field is not a string field. A key that
            // differs from the current record means a preset switch: missing presets are created,
            // the BL object is flagged for rebuild, and the field tree is adjusted to the new key.
            if (IstProduktBl && efi.Schluessel != "Aktualisierung")
            {
                var kindInfo = BT_DMSchnittstelleErweiterungen.SucheEindeutigenNachkommen(efi, "KompaktVorbelegung") as BT_ErfassungsfeldInfo<string>;

                if (kindInfo != null && VoreinstellungsInfos.AktuellerDatensatzSchluessel != kindInfo.Wert)
                {
                    ErstelleFehlendeVoreinstellungen(kindInfo, efi);

                    voreinstellungsBlMussNeuErzeugtWerden = true;

                    VoreinstellungsInfos.EfiBaumAnpassen(kindInfo.WertText());

                }
            }

            // This check looks only at direct children, unlike the descendant search above, so
            // tariff handling runs only when the selection field sits directly in this group.
            if (efi.KindInfos.FirstOrDefault(kindInfo => kindInfo.Schluessel == "KompaktVorbelegung") != null)
            {
                if (Voreinstellungen != null)
                {
                    // TarifArt
                    var tarifArtEfi = VoreinstellungsInfos.GetEfiausVersicherungsschutz("TarifArt");

                    // TarifAuspraegung
                    var tarifAuspraegungEfi =
                            VoreinstellungsInfos.GetEfiausVersicherungsschutz("TarifAuspraegung");

                    #region Tarifart Änderung

                    // A changed tariff type is applied first. The tariff characteristic is then
                    // reset to the first entry valid for product, user and insured person, without
                    // marking it as updated. An empty list leaves the old characteristic in place.
                    if (tarifArtEfi != null && BT_DMSchnittstelleErweiterungen.IstAktualisiert(tarifArtEfi))
                    {
                        if (Voreinstellungen.VoreinstellungsBL == null)
                        {
                            Voreinstellungen.VoreinstellungsBL = CreateVoreinstellungsBl();
                        }

                        Voreinstellungen.VoreinstellungsBL.SetWertVersicherungsschutz(tarifArtEfi);

                        var tarifAuspraegungInfoListe =
                            BT_TarifAuspraegungInfo.Liste(Voreinstellungen.VoreinstellungsBL.LebenProdukt, AktuellerBenutzer, Voreinstellungen.VoreinstellungsBL.VersichertePerson, false);

                        if ((tarifAuspraegungEfi != null) && tarifAuspraegungInfoListe.Count() > 0)
                        {
                            // den Wert neu setzen, aber ohne Aktualisierung, da der Baum noch neu erzeugt werden muss
                            tarifAuspraegungEfi.SetWert(tarifAuspraegungInfoListe.First().Schluessel, false);
                        }
                    }

                    #endregion

                    #region TarifAuspraegung Änderung

                    // Runs after the tariff-type block. A characteristic change made by the user
                    // is applied on its own, separately from the reset above.
                    if (tarifAuspraegungEfi != null && BT_DMSchnittstelleErweiterungen.IstAktualisiert(tarifAuspraegungEfi))
                    {
                        if (Voreinstellungen.VoreinstellungsBL == null)
                        {
                            Voreinstellungen.VoreinstellungsBL = CreateVoreinstellungsBl();
                        }

                        Voreinstellungen.VoreinstellungsBL.SetWertVersicherungsschutz(tarifAuspraegungEfi); 
                    }

                    #endregion
                }

                // Called with a null expander, this only rebuilds the BL object when it is flagged
                // or missing. No fields are added.
                AddVoreinstellungsSetEfis(null, false);
            }

            #region Versicherungsdaten übernehmen

            // The BL object must exist before the whole group's insurance data is written into it.
            if (Voreinstellungen.VoreinstellungsBL == null)
            {
                Voreinstellungen.VoreinstellungsBL = CreateVoreinstellungsBl();
            }

            Voreinstellungen.VoreinstellungsBL.SetWertVersicherungen(efi);

            #endregion

            // Finally the preset infos take over the changes from the whole group.
            VoreinstellungsInfos.AenderungenUebernehmen(efi);
        }

        /// <summary>
        /// Maps a program-setting key to its nullable property. It returns null when
        /// Programmeinstellung is null or the key is unknown. "BeratungsbogenVoreinstellung" is
        /// readable here but has no case in SetWertProgrammeinstellungen.
        /// </summary>
        protected object GetWertProgrammeinstellungen(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
            {
                throw new ArgumentNullException(nameof(efi));
            }

            switch (efi.Schluessel)
            {
                case "EinstiegAngebotPlusJN":                    
                    return Programmeinstellung != null
                                ? Programmeinstellung.EinstiegAngebotPlus
                                : null;
                    

                case "AnalyseBestehendeBavJN":                    
                    return Programmeinstellung != null
                                ? Programmeinstellung.SteuerlicheAnalyseMitBestehenderBav
                                : null;                    

                case "AnalyseErfassungDetailliertJN":
                    return Programmeinstellung != null
                                ? Programmeinstellung.SteuerlicheAnalyseErfassungDetailliert
                                : null;
                    

                case "SteuerlicheAnalyseDetailliertJN":
                    return Programmeinstellung != null
                                ? Programmeinstellung.SteuerlicheAnalyseDetailliert
                                : null;
                    

                case "BeratungsbogenVoreinstellung":
                    return Programmeinstellung != null
                                ? Programmeinstellung.BeratungsbogenJN
                                : null;
                    

                case "BeratungsbogenVoreinstellungTabAllgemein":
                    return Programmeinstellung != null
                                ? Programmeinstellung.BeratungsbogenJN_TabAllgemein
                                : null;
                    

                case "ScanAntraegeVoreinstellung":
                    return Programmeinstellung != null
                                ? Programmeinstellung.ScanAntrag
                                : null;
                    

                case "ManuellerRisikozuschlagVoreinstellung":
                    return Programmeinstellung != null
                                ? Programmeinstellung.ManuellerRisikozuschlag
                                : null;
                   
                default:
                    return null;
            }
        }

        /// <summary>
        /// Liefert die Werte der Voreinstellungen - für die Bundesländer werden Standardwerte gesetzt, wenn nichts vorhanden ist
        /// </summary>
        /// <param name="efi">Efi der Voreinstellungen</param>
        /// <returns>Wert oder null</returns>
        private object GetWertVoreinstellungen(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
            {
                throw new ArgumentNullException(nameof(efi));
            }
            
            switch (efi.Schluessel)
            {
                // A blank state is shown as the name of KeinBundesland, so the field is never
                // empty. The setter then writes that name back into the property.
                case "AnalyseBundeslandArbeit":
                    return string.IsNullOrWhiteSpace(BundeslandArbeitsort)
                            ? BT_ST_Bundesland.KeinBundesland.ToString()
                            : BundeslandArbeitsort;

                case "AnalyseBundeslandWohnort":
                    return string.IsNullOrWhiteSpace(BundeslandWohnort)
                            ? BT_ST_Bundesland.KeinBundesland.ToString()
                            : BundeslandWohnort;

                case "AnalyseNeuVorgabe":
                    return VorgabeEntgeltumwandlung;
                // Null until the BL object exists. Create may also return null, which the
                // null-conditional access passes on as null.
                case "UmfangAusgabe":
                    return Voreinstellungen.VoreinstellungsBL != null
                        ? BT_UmfangDerAusgabeReiterAusgabe.Create(Voreinstellungen.VoreinstellungsBL.Daten)?.Schluessel
                        : null;
            }
            return null;
        }

        /// <summary>
        /// Only the preset selection key gets a value, namely the current record key. Any other
        /// key, or missing preset infos, gives null.
        /// </summary>
        private object GetWertAktuelleVoreinstellung(BT_ErfassungsfeldInfo efi)
        {
            if (efi == null)
            {
                throw new ArgumentNullException(nameof(efi));
            }

            if (efi.Schluessel == "KompaktVorbelegung" && VoreinstellungsInfos != null)
            {
                return VoreinstellungsInfos.AktuellerDatensatzSchluessel;
            }
            return null;
        }

        /// <summary>
        /// Gibt den aktuellen Wert für einen bestimmten Efi zurück
        /// </summary>
        /// <param name="_efiSchluessel">Schlüssel des Efis</param>
        /// <returns>Wert oder null</returns>
        public object GetVoreinstellungStandardwert(string _efiSchluessel)
        {
            // Returns the default for a preset field key, as a string, int, bool or decimal
            // depending on the field, so callers must handle object. Unknown keys give null.
            switch (_efiSchluessel)
            {
                case "KompaktVorbelegung":
                    return BT_KompaktVorbelegungInfo.Konzept.Schluessel;

                // Vorbelegungen Durchführungsweg
                case "Finanzierungsform":
                    return BT_ST_Finanzierungsform.LeistungsOrientiert.ToString();

                // Vorbelegung Grundvoreinstellungen
                case "BezugsrechtAGBeitrag":
                    return BT_WiderruflichInfo.Unwiderruflich.Text;
                case "ZusageArt":
                    return BT_ZusageArtInfo.BeitragsorientierteLeistungszusage.ZusageArt.ToString();
                case "Gesellschaft":
                    return BT_GesellschaftInfo.NLV.Schluessel;
                case "TarifStufe":
                    // The tariff level default depends on the implementation path: one level for a
                    // support fund, the single tariff otherwise.
                    if (IstUKasse)
                    {
                        return BT_TarifstufeInfo.K2.Schluessel;
                    }
                    return BT_TarifstufeInfo.Einzeltarif.Schluessel; ;
                case "EndAlter":
                    // Returned as an int, like the guarantee time and dynamic percentage below.
                    // Only "VorgabeWert" is returned as a decimal.
                    return 67;

                // Vorbelegungen Leistungsplan
                case "Rentenbeginn":
                    return BT_RentenbeginnInfo.Ganzjaehrig.Schluessel;
                case "Zahlweise":
                    return BT_ST_Zahlungsweise.Jaehrlich_1.ToString();
                case "Finanzierungsart":
                    return
                        BT_ZahlweiseFinanzierungsartInfo.Laufend12.Schluessel;
                case "Rentengarantiezeit":
                    return 10;
                case "Rentensteigerung":
                    return BT_RentensteigerungInfo.getRentensteigerungKeine().Schluessel;
                case "Dynamik":
                    return false;
                case "DynamikProzent":
                    return 5;

                // Vorbelegung Versicherungsdaten
                case "AnspruchAN":
                    return BT_VerfallbarkeitInfo.Gesetzlich.Schluessel;

                // Vorbelegungen Ueberschuss
                case "VorgabeArt":
                    return BT_VorgabeArtInfo.BruttoBeitrag.Schluessel;
                case "VorgabeWert":
                    // Created as a decimal explicitly, so unboxing it as decimal works. Unboxing
                    // an int as decimal would throw.
                    return new decimal(100);
            }
            return null;
        }

        #endregion Setter
    }
}
