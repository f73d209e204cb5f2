/*
 * Builds the input fields of the General, Output and Closing tabs of an editor for life-insurance
 * portfolio actions, and writes the values entered in them back. Getter and setter pairs link each
 * field to the BiPRO transaction in base.Daten or to AktuelleBestandsaktionDaten, often through
 * the Create and FuelleBiPro helpers of the selection lists. SetWertReiterAllgemein and
 * SetWertReiterFreigabe walk a tab's field tree and pick a setter by each field's Schluessel.
 * ReiterAusgabeGeneric and ReiterAbschluss assemble the field lists for the Output and Closing
 * tabs. Every try block here logs through Log4BT under BestandsaktionLeben and then rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.BestandsaktionLeben;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.Benutzerverwaltung;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.Global.Logging;
using System.IO;

namespace SYRIVO.Net.BL.BestandsaktionLebenOF
{
    /// <summary>
    /// Klasse für Rechneroberfläche Dokumentenausgabe
    /// </summary>
    public partial class BT_BestandsaktionenLebenOF : BT_BestandsaktionLeben, IBT_Oberflaechensteuerung, IBT_BestandsaktionenLebenOF
    {
        #region HilfsmethodenReiterAllgemein

        /// <summary>
        /// get true =  EvradorBestandsaktionListenEinschraenkung
        /// </summary>
        private bool GetWertEvradorBestandsaktionListenEinschraenkungnAusBiPRO(BT_Geschaeftsvorgang daten)
        {
            // Reads the list-restriction flag from the first additional transaction entry of type
            // BT_BestandsaktionDaten, not from AktuelleBestandsaktionDaten, and collapses every
            // missing piece to false.
            try
            {
                //nicht mehr per Klasse und sondern dafür gedachte Erweiterung in Klasse BT_Geschaeftsvorgangsdaten
                if (daten != null)
                {
                    // FirstOrDefault returns null when no entry of that type is present, and the
                    // check below then falls through to false. If several entries qualify, only
                    // the first one counts.
                    BT_ZusaetzlicheGeschaeftsvorgangDaten item = daten.ZusaetzlicheGeschaeftsvorgangDaten.Where(
                            (BT_ZusaetzlicheGeschaeftsvorgangDaten zusaetzlicheDaten) =>
                            {
                                return zusaetzlicheDaten is BT_BestandsaktionDaten;
                            }
                        ).FirstOrDefault();

                    if (item != null)
                    {
                        // The type filter above already guarantees the cast succeeds for a
                        // non-null item, so this check never rejects anything that got this far.
                        BT_BestandsaktionDaten bestandsaktionDaten = item as BT_BestandsaktionDaten;
                        if (bestandsaktionDaten != null)
                        {
                            // A nullable flag that was never set counts as not restricted, the
                            // same as an explicit false.
                            if (bestandsaktionDaten.BestandslisteEinschraenken.HasValue)
                            {
                                return bestandsaktionDaten.BestandslisteEinschraenken.Value;
                            }
                        }
                    }

                }
                // Reached when daten is null, when there is no BT_BestandsaktionDaten entry, or
                // when BestandslisteEinschraenken has no value.
                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                // Logging happens before the exception leaves, so the failure is recorded even if
                // the caller swallows it.
                throw ex;
            }
        }
           
        /// <summary>
        /// get Wert für Bestandsaktion aus BiPRO
        /// </summary>
        private string GetWertEvradorBestandsaktionListenEinschraenkungnAusBiPROString(BT_Geschaeftsvorgang daten)
        {
            // Getter side of the list-restriction field. The displayed value comes from the filter
            // helper, which builds it from the whole transaction rather than from the single flag.
            try
            {
                if (daten != null)
                {
                    // The text returned here is what the setter below compares with
                    // AktionsArtFilterAnzeigeTextZentral, so the getter and the setter have to
                    // agree on that text.
                    return BT_BestandsaktionLebenAuswahllisteAktionsArtFilter.Create(daten);
                }
                // With no transaction the field shows an empty value instead of throwing.
                return String.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setter for the list-restriction field. It always writes the entered text into the
        /// transaction, and it clears the chosen reference action unless the entered value provably
        /// matches the flag already stored.
        /// </summary>
        private void SetWertEvradorBestandsaktionListenEinschraenkung(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    // Starts as true, so the reference action is cleared by default. The check
                    // below can only lift that reset when the stored flag and the GUI value can be
                    // compared and are equal.
                    bool istInBiproGetEingeschraenktNeugesetztWorden = true;
                    // The transaction is taken from the base class and passed to the write step.
                    // The comparison itself reads AktuelleBestandsaktionDaten.
                    BT_Geschaeftsvorgang daten = base.Daten;

                    #region prüfung ob in GUI etwas neu gesetzt wurde
                    if (AktuelleBestandsaktionDaten != null)
                    {
                        // Both conditions must hold for a comparison: a stored flag that has a
                        // value, and a non-empty field text. If either is missing, the reset stays
                        // armed.
                        if (AktuelleBestandsaktionDaten.BestandslisteEinschraenken.HasValue &&
                            !String.IsNullOrEmpty(erfassungsfeldInfo.WertText()))
                        {
                            bool bestStandsListeEingeSchraenktInGui=false;

                            // Only the exact text AktionsArtFilterAnzeigeTextZentral means
                            // restricted. Any other non-empty text counts as not restricted.
                            if (erfassungsfeldInfo.WertText().Equals(BT_BestandsaktionLebenAuswahllisteAktionsArtFilter.AktionsArtFilterAnzeigeTextZentral))
                            {
                                bestStandsListeEingeSchraenktInGui = true;
                            }

                            // Example: the stored flag is true and the field text equals
                            // AktionsArtFilterAnzeigeTextZentral, so both sides are true and the
                            // reference survives. With the stored flag true and any other text,
                            // the sides differ and the reference is cleared.
                            if(AktuelleBestandsaktionDaten.BestandslisteEinschraenken.Value == bestStandsListeEingeSchraenktInGui)
                            {
                                //wenn sich beide nicht unterscheiden dann ruhig bleiben bzw. nicht zu sehr in Daten einmischen
                                //die was bereits in BiPRO abgelegt bringen ggf nachfolgende Rechner bereits durcheinander 
                                istInBiproGetEingeschraenktNeugesetztWorden = false;
                            }
                        }
                    } 
                    #endregion

                    // The comparison above reads the stored flag before this write, so it sees the
                    // state from before the GUI edit. Moving the write ahead of the comparison
                    // would change what is compared. The value is written whether or not it
                    // changed.
                    SetEvradorBestandsaktionListenEinschraenkungBiPRO(erfassungsfeldInfo.WertText(), daten);

                    
                    //wenn in BiPRO from current GUI getAuswählenNeugesetztWurde dann diese Felder zurücksetzen
                    if (istInBiproGetEingeschraenktNeugesetztWorden)
                    {
                        // The empty string clears the reference action in the transaction, which
                        // is the reset the flag above allows.
                        SetWertReferenzBiPRO(String.Empty, daten);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setze den Wert in BiPRO
        /// </summary>
        private void SetEvradorBestandsaktionListenEinschraenkungBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // Turning the field text into transaction data is left entirely to the filter
                    // helper. When the transaction is null nothing happens.
                    BT_BestandsaktionLebenAuswahllisteAktionsArtFilter.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }



        /// <summary>
        /// Adds the Evrador action field to parent, bound to GetWertEvradorBestandsaktion and
        /// SetWertEvradorBestandsaktion. hinzugefuegt reports whether the field was actually added.
        /// </summary>
        private void AddEvradorBestandsaktionEfi(ref BT_ErfassungsfeldInfo parent, out bool hinzugefuegt)
        {
            try
            {
                // Assigned before any check, so the early return below leaves hinzugefuegt set to
                // false.
                hinzugefuegt = false;
                if (parent != null)
                {
                    // pruefe ob Haken ins Angebot, Empfehlungssystem starten, Antrag erzeugen etc nicht prüfen in der Referenzaktion nicht gesetzt wird, dann zeige es nicht an
                    if (this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.BearbeitungBestehenderAktion ||
                        this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.NeuerstellungAusReferenzAktion ||
                        this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion
                        )
                    {
                        if (AktuelleBestandsaktionDaten != null)
                        {
                            // In the three listed contexts an action with no reference action gets
                            // no field at all. If AktuelleBestandsaktionDaten is null, this test
                            // is skipped and the field is still added.
                            if (String.IsNullOrEmpty(AktuelleBestandsaktionDaten.Referenzaktion))
                            {
                                return;
                            }
                        }
                    }

                    BT_ErfassungsfeldInfo<String> efiNurnbergerBestandsaktion = BT_BestandsaktionLebenEFIFactory.EvradorBestandsaktion();
                    if (efiNurnbergerBestandsaktion != null)
                    {
                        // In the removal context the field is still shown, but only for display.
                        if (this.BearbeitungsKontextAusBiPRO == BT_ST_BestandsaktionBearbeitungskontext.EntfernungBestehenderAktion)
                        {
                            //Erfassungsfeld ist nur für Angebot, kann nicht geändert werden daher Read Only
                            efiNurnbergerBestandsaktion.Kennzeichen = BT_Kennzeichen.NurAnzeige;
                        }
                        // After this call, the editor reads the field through the Create helper of
                        // the action-type list and writes it through the setter, which may reset
                        // the Vorvertragsdatenübernahme.
                        efiNurnbergerBestandsaktion.AddTo(parent, this.GetWertEvradorBestandsaktion, this.SetWertEvradorBestandsaktion, true);
                        hinzugefuegt = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }


        /// <summary>
        /// Get Wert Evrador Bestandsaktion
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        /// <returns></returns>
        private Object GetWertEvradorBestandsaktion(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                // The value comes from the shared transaction on each read, so the field reflects
                // any change made there since the last read.
                BT_Geschaeftsvorgang daten = base.Daten;
                // The field value is the display text of the action type, not the boolean from
                // GetWertEvradorBestandsaktionAusBiPRO.
                return this.GetWertEvradorBestandsaktionAusBiPROString(daten);
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// get Wert für Bestandsaktion aus BiPRO
        /// </summary>
        private string GetWertEvradorBestandsaktionAusBiPROString(BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // The action-type selection helper builds the value from the whole
                    // transaction. It is the counterpart of FuelleBiPro in
                    // SetWertEvradorBestandsaktionBiPRO.
                    return BT_BestandsaktionLebenAuswahllisteAktionsArt.Create(daten);
                }
                return String.Empty;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// get Wert für Bestandsaktion aus BiPRO
        /// </summary>
        private bool GetWertEvradorBestandsaktionAusBiPRO(BT_Geschaeftsvorgang daten)
        {
            // daten only serves as a null guard here. The flag itself is read from
            // AktuelleBestandsaktionDaten.EvradorBestandsaktion.
            try
            {
                if (daten != null)
                {
                    if (AktuelleBestandsaktionDaten != null)
                    {
                        if (AktuelleBestandsaktionDaten.EvradorBestandsaktion.HasValue)
                        {
                            return AktuelleBestandsaktionDaten.EvradorBestandsaktion.Value;
                        }
                    }
                }
                // A null transaction, missing action data and an unset flag all give false.
                return false;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setze Wert Evrador Bestandsaktion
        /// </summary>
        /// <param name="erfassungsfeldInfo"></param>
        private void SetWertEvradorBestandsaktion(BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            try
            {
                if (erfassungsfeldInfo != null)
                {
                    BT_Geschaeftsvorgang daten = base.Daten;
                    // The write comes first and the flag check follows, so the decision about
                    // resetting the Vorvertragsdatenübernahme is made on the state after this
                    // edit.
                    this.SetWertEvradorBestandsaktionBiPRO(erfassungsfeldInfo.WertText(), daten);

                    //wenn Aktion nicht auf evrador Produkte mehr gesetz ist, dann setze die Vorvertragsdatenübernahme
                    //zurück 
                    if (AktuelleBestandsaktionDaten.EvradorBestandsaktion.HasValue)
                    {
                        // Only an explicit false triggers the reset. An unset flag or true leaves
                        // the Vorvertragsdatenübernahme untouched.
                        if (!AktuelleBestandsaktionDaten.EvradorBestandsaktion.Value)
                        {
                            ResetVorvertragsdatenUebernahme();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Setze den Wert in BiPRO
        /// </summary>
        private void SetWertEvradorBestandsaktionBiPRO(string wert, BT_Geschaeftsvorgang daten)
        {
            try
            {
                if (daten != null)
                {
                    // With a null transaction the entered text is dropped without error.
                    BT_BestandsaktionLebenAuswahllisteAktionsArt.FuelleBiPro(wert, daten);
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }
        
        #endregion

        #region Hilfsmethoden Reiter Allgemein/Angebot

        /// <summary>
        /// Sends each field of one group to its setter by Schluessel. Keys that match no case are
        /// ignored. Only the fields in the given list are handled: their KindInfos are not
        /// descended into, so a field nested deeper is not reached here.
        /// </summary>
        private void SetWerteGruppenAllgemein(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            try
            {
                // A null or empty group is skipped, so groups without children cost nothing.
                if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
                {
                    return;
                }
                else
                {
                    foreach (BT_ErfassungsfeldInfo efi in erfassungsfeldInfoListe)
                    {
                        // Runs for every field before the switch, including fields whose key
                        // matches no case.
                        efi.SetElternKindBeziehung();
                        switch (efi.Schluessel)
                        {
                            // Fields are handled in list order. Setters with side effects, such as
                            // the restriction setter that clears the reference action, can
                            // override a value written earlier in the same pass.
                            case "FlexiblerAktionsterminSpaetesterVersicherungsbeginnSchluessel":
                                SetFlexiblenBeginnSpaetesterTermin(efi);
                                break;
                            case "FlexiblerAktionsterminVorgebenSchluessel":
                                SetFlexiblenBeginnTerminvorgeben(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAktionsName":
                                SetWertAktionsName(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinFachlicheAktionsNummer":
                                SetWertFachlicheAktionsNummer(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinKBMAVAktionsNummer":
                                SetWertKBMAVAktionsNummer(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinBestellungFuer":
                                SetWertBestellungFuer(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinBeschreibung":
                                SetWertBeschreibung(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAuswahllisteAktionsTyp":
                                SetWertAktionsTyp(efi); 
                                break;
                            case "BestandsaktionLebenAllgemeinAuswahllisteBestehendeAktion":
                                SetWertBestehendeAktion(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAuswahllisteRechnerZuordnung":
                                SetWertZuordnung(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAuswahllisteReferenzaktion":
                                SetWertReferenz(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinCalneDexDateiAnfuegen":
                                SetWertCalneDexDateiAnfuegen(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinSichtbarNurMitBerechtigungSchluessel":
                                SetWertAktionNurMitPasswortSichtbar(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinEvradorBestandsaktion":
                                SetWertEvradorBestandsaktion(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAuswahllistenEinschraenkung":
                                // This setter can clear the reference action through
                                // SetWertReferenzBiPRO. If the reference field comes before this
                                // one in the list, a reference stored earlier in this pass may be
                                // reset.
                                SetWertEvradorBestandsaktionListenEinschraenkung(efi);
                                break;    
                            case "AusgabeDateiNamenskonventionSchluessel":
                                SetWertAusgabeDateiNameVorgabe(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAktionFreischaltenProduktiv":
                                // The same two release keys are also handled by
                                // SetWertGruppeFreischalten for the Closing tab, so both tabs
                                // write the release flags through the same setters.
                                SetWertAktionFreigeschaltet(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAktionFreischaltenTest":
                                SetWertAktionFreigeschaltetTest(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinBerufFestVorgeben":
                                SetBerufvorgeben(efi);
                                break;
                            case "BestandsaktionLebenAllgemeinAlleBerufeUeberschreiben":
                                SetAlleBerufeUeberschreiben(efi);
                                break;
                            case "AuswahlSummeUndBeitragsVorgabe":
                                // These three keys share one setter, which gets only the field and
                                // must tell them apart by the field itself.
                                SetWertSummenUndBeitragsVorgabe(efi);
                                break;
                            case "VorgabewertErhoehungsbeitragSchluessel":
                                SetWertSummenUndBeitrag(efi);
                                break;
                            case "VorgabewerterhoehungsSummeProzentualSchluessel":
                                SetWertSummenUndBeitrag(efi);
                                break;
                            case "VorgabewertMindestbeitragSchluessel":
                                SetWertSummenUndBeitrag(efi);
                                break;
                            case "FreitextErfassungsfeld1Schluessel": //Feld A
                                // All five free-text keys go to one setter, which gets only the
                                // field.
                                SetFreitexte(efi);
                                break;
                            case "FreitextErfassungsfeld2Schluessel": //Feld B
                                SetFreitexte(efi);
                                break;
                            case "FreitextErfassungsfeld3Schluessel": //Feld C
                                SetFreitexte(efi);
                                break;
                            case "FreitextErfassungsfeld4Schluessel": //Feld D
                                SetFreitexte(efi);
                                break;
                            case "FreitextErfassungsfeld5Schluessel": //Feld E
                                SetFreitexte(efi);
                                break;
                            case "VorvertragsdatenUebernahmeUebernahmeBUAuspraegung":
                                SetUebernahmeBUAuspraegung(efi);
                                break;
                            case "VorvertragsdatenUebernahmeUebernahmeBUEndalter":
                                SetUebernahmeBUEndalter(efi);
                                break;
                            case "VorvertragsdatenUebernahmeUebernahmeBUSumme":
                                SetUebernahmeBUSumme(efi);
                                break;
                            case "VorvertragsdatenUebernahmeUebernahmeDynamikSatz":
                                SetUebernahmeDynamikSatz(efi);
                                break;
                            case "Beruf":
                                SetStandardBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf1":
                                // All ten keys for occupations to overwrite go to one setter,
                                // which gets only the field.
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf2":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf3":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf4":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf5":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf6":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf7":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf8":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf9":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "BerufsvorgabeZuUeberschreibenderBeruf10":
                                SetZuUeberschreibenderBeruf(efi);
                                break;
                            case "EndalteranpassungHauptversicherungSchluessel":
                                SetWertEndalteranpassungHauptversicherung(efi);
                                break;
                            case "EndalteranpassungZusatzversicherungenSchluessel":
                                SetWertEndalteranpassungZusatzversicherungen(efi);
                                break;
                        }
                    }
                }                               
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }

        /// <summary>
        /// Walks the General tab one level deep. Each top-level entry is treated as a group, and
        /// only its children are sent to SetWerteGruppenAllgemein. Example: a group holding the
        /// action name and description fields gives one call with those two fields. The group's own
        /// key is never looked up.
        /// </summary>
        private void SetWertReiterAllgemein(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            try
            {
                if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
                {
                    return;
                }
                else
                {
                    foreach (BT_ErfassungsfeldInfo efi in erfassungsfeldInfoListe)
                    {
                        efi.SetElternKindBeziehung();
                        // A null or empty KindInfos is stopped by the guard in the called method.
                        this.SetWerteGruppenAllgemein(efi.KindInfos);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex);
                throw ex;
            }
        }
        #endregion

        #region Hilfsmethoden Reiter Ausgabe

        /// <summary>
        /// Hier befindet sich der Inhalt des Reiters 'Ausgabe'
        /// </summary>
        private List<BT_ErfassungsfeldInfo> ReiterAusgabeGeneric()
        {
            // Builds the Output tab. For an Ausgabe action it returns only the data-sheet group;
            // otherwise it returns the full document group plus the calculator's offer groups. The
            // list is empty when no calculator instance exists.
            try
            {
                List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe = new List<BT_ErfassungsfeldInfo>();
                // Must run before the checks on aktuelleRechnerInstanz below, which decide what
                // can be added.
                ErstelleRechner();
                if (this.AktuelleBestandsaktionDaten != null)
                {
                    if (this.AktuelleBestandsaktionDaten.Aktionsart.HasValue)
                    {
                        // nur beim Antrag keine Buttons zulassen
                        if (this.AktuelleBestandsaktionDaten.Aktionsart.Value == BT_ST_BestandsaktionAktionsArt.Ausgabe)
                        {
                            if (aktuelleRechnerInstanz != null)
                            {
                                // true limits the group to the Vertragsdatenblatt checkbox, with
                                // no Beratungsbogen and no sales group.
                                BT_ErfassungsfeldInfo userControl = this.GetGruppeAktionsunterlagen(true);
                                userControl.AddKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);
                                erfassungsfeldInfoListe.Add(userControl);
                                return erfassungsfeldInfoListe;
                            }
                            // For an Ausgabe action without a calculator instance, the tab is
                            // empty.
                            return erfassungsfeldInfoListe;
                        }
                    }
                }

                // Reached for every action type except Ausgabe, and also when there is no action
                // data or no Aktionsart.
                if (aktuelleRechnerInstanz != null)
                {
                    BT_ErfassungsfeldInfo gruppeAktionsunterlagen = this.GetGruppeAktionsunterlagen(false);
                    erfassungsfeldInfoListe.Add(gruppeAktionsunterlagen);

                    //Angebot mit Beratungsbogen
                    BT_ErfassungsfeldInfo angebotsausgabe = aktuelleRechnerInstanz.GetAngebotMitBeratungsbogenErfassungsfelder(base.VersichertePerson, false, false);
                    if (angebotsausgabe != null)
                    {
                        erfassungsfeldInfoListe.Add(angebotsausgabe);
                    }
                    
                    //Ggf. aktionsspezifische Optionen
                    BT_ErfassungsfeldInfo ggfAktionsspeziObtionen = aktuelleRechnerInstanz.GetAngebotsausgabeErfassungsfelder(false, false);                    
                    if (ggfAktionsspeziObtionen != null)
                    {
                        erfassungsfeldInfoListe.Add(ggfAktionsspeziObtionen);
                    }

                    //entfernen der Button Zeile aufgrund der UserControle auf dem User ggf inkl. Vorangebotsbutton sämtlich weg
                    TryEntferneEfi(erfassungsfeldInfoListe, "GruppeButtonZeile");

                    return erfassungsfeldInfoListe;
                }
                // Without a calculator instance nothing is added, whatever the action type.
                return erfassungsfeldInfoListe;
            }
            catch (Exception ex)
            {
                // The log text joins FehlerHinweis and the method name. The exception itself is
                // rethrown unchanged.
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex, BT_BestandsaktionenLebenOF.FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        
        /// <summary>
        /// Gruppe Aktionsunterlagen
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeAktionsunterlagen(bool nurDatenBlatt)
        {
            try
            {
                // The group key and title are fixed. AddAktionsUnterlagenAuswahl fills the group
                // with checkboxes whose keys SetSeitenAuswahlEintrag recognises.
                BT_ErfassungsfeldInfo aktionsunterlagenGruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt("GruppeAktionsunterlagen", "Aktionsunterlagen");
                aktionsunterlagenGruppe.AddKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);
                AddAktionsUnterlagenAuswahl(aktionsunterlagenGruppe, nurDatenBlatt);
                return aktionsunterlagenGruppe;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex, BT_BestandsaktionenLebenOF.FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        
        /// <summary>
        /// Fügt der Gruppe Aktionsunterlagen die Auswahl der Unterlagen hinzu, die Gruppe wird über GetGruppeAktionsunterlagen erzeugt
        /// </summary>
        /// <param name="gruppeAktionsunterlagen"></param>
        /// <param name="nurDatenblatt"></param>
        public void AddAktionsUnterlagenAuswahl(BT_ErfassungsfeldInfo gruppeAktionsunterlagen, bool nurDatenblatt)
        {
            // With no group there is nowhere to add the checkboxes, so the method returns without
            // error.
            if (gruppeAktionsunterlagen == null)
            {
                return;
            }
            
            //Vertragsdatenblatt
            IEnumerable<BT_Dokumentanforderung> dokAnforderungen = null;
            // Each checkbox is pre-checked only when the transaction already holds a document
            // request for its page ID under LebenProdukt.ID. Example: one
            // Aktionsvertragsdatenblatt request is present, so Any() is true and the box opens
            // checked.
            BT_ErfassungsfeldInfo<bool?> ef = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("Vertragsdatenblatt", "Vertragsdatenblatt", false);

            // The key Vertragsdatenblatt matches a case in SetSeitenAuswahlEintrag, which creates
            // the request for this same page ID when the box is chosen.
            dokAnforderungen = base.Daten.Dokumentanforderungen(BT_Enumerationen.SeitenID.Aktionsvertragsdatenblatt.ToString(), LebenProdukt.ID).ToList();
            base.SortiereDokumente(dokAnforderungen);
            ef.Wert = dokAnforderungen.Any();
            gruppeAktionsunterlagen.Add(ef);

            // With nurDatenblatt true the group stops after the data sheet. Both the
            // Beratungsbogen and the sales group are skipped.
            if (nurDatenblatt)
            {
                return;
            }

             // Beratungsbogen
            BT_ErfassungsfeldInfo<bool?> efBeratungsbogen = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("AktionenBeratungsbogen", "Beratungsbogen", false);
            // Same pre-check rule as for the data sheet, here for the Aktionsberatungsbogen page
            // ID.
            dokAnforderungen = base.Daten.Dokumentanforderungen(BT_Enumerationen.SeitenID.Aktionsberatungsbogen.ToString(), LebenProdukt.ID).ToList();
            base.SortiereDokumente(dokAnforderungen);
            efBeratungsbogen.Wert = dokAnforderungen.Any();
            gruppeAktionsunterlagen.Add(efBeratungsbogen);

            // The sales-aid group is added unless only the data sheet is requested.
            BT_ErfassungsfeldInfo gruppeVerkaufsunterlagen = this.GetGruppeVerkaufsunterlagenSeitenauswahl();
            
            // A null sales group from the factory is simply not added.
            if (gruppeVerkaufsunterlagen != null)
            {
                gruppeAktionsunterlagen.Add(gruppeVerkaufsunterlagen);
            }
        }

        /// <summary>
        /// erzeugt die Gruppe der Verkaufsunterlagen
        /// </summary>
        public BT_ErfassungsfeldInfo GetGruppeVerkaufsunterlagenSeitenauswahl()
        {
            // The group instance comes from a factory property. When it is null, the caller
            // receives null and adds no sales group.
            BT_ErfassungsfeldInfo verkaufsunterlagenGruppe = BT_BestandsaktionLebenEFIFactory.GruppeVerkaufsunterlagen;
            if (verkaufsunterlagenGruppe != null)
            {
                IEnumerable<BT_Dokumentanforderung> dokAnforderungen = null;
            
                // Vai100
                BT_ErfassungsfeldInfo<bool?> efVai100 = BT_ErfassungsfeldFabrik.InfoBoolCheckboxLabelMitVorbelegungKeineLinie("BestandsaktionLebenAusgabeVerkaufsunterlagenVB720_100Schluessel", "VB720_100 Verkaufshilfe", false);
                // The checkbox key BestandsaktionLebenAusgabeVerkaufsunterlagenVB720_100Schluessel
                // matches the case that creates the VB720_100 request in SetSeitenAuswahlEintrag,
                // and is checked when such a request already exists.
                dokAnforderungen = base.Daten.Dokumentanforderungen(BT_Enumerationen.SeitenID.VB720_100.ToString(), LebenProdukt.ID).ToList();
                base.SortiereDokumente(dokAnforderungen);
                efVai100.Wert = dokAnforderungen.Any();
                verkaufsunterlagenGruppe.Add(efVai100);
              
                return verkaufsunterlagenGruppe;
            }
            return null;
        }

        /// <summary>
        /// Erzeugt die Dokumentanforderung zu einem Eintrag aus dem Erfassungsfenster.
        /// Entspricht den Schlüsseln aus GetGruppeAktionsunterlagen
        /// </summary>
        /// <param name="eintrag"></param>
        /// <param name="drucken"></param>
        /// <param name="produktbaustein"></param>
        public void SetSeitenAuswahlEintrag(string eintrag, bool drucken, BT_Produktbaustein produktbaustein, BT_ErfassungsfeldInfo erfassungsfeldInfo)
        {
            // Turns a checkbox key from the document groups into a page ID and passes it, with
            // drucken and produktbaustein, to SucheUndErzeugeDokAnf. Callers must pass the key,
            // not the label: "Beratungsbogen" would fail, while "AktionenBeratungsbogen" works.
            try
            {
                // Both arguments are checked before the switch runs.
                BT_ArgumentGuard.RequireNotNull(eintrag,"eintrag");
                BT_ArgumentGuard.RequireNotNull(produktbaustein,"produktbaustein");
                
                switch (eintrag)
                {
                    // None of the groups built in this class has a checkbox with this key, so it
                    // only comes from other callers.
                    case "Aktionsantrag":
                        base.SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Aktionsantrag, drucken, produktbaustein);
                        break;
                    case "BestandsaktionLebenAusgabeVerkaufsunterlagenVB720_100Schluessel":
                        base.SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.VB720_100, drucken, produktbaustein);
                        break;
                    case "Vertragsdatenblatt":
                        base.SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Aktionsvertragsdatenblatt, drucken, produktbaustein);
                        break;
                    case "AktionenBeratungsbogen":
                        base.SucheUndErzeugeDokAnf(BT_Enumerationen.SeitenID.Aktionsberatungsbogen, drucken, produktbaustein);
                        break;
                    // Any key not listed ends here. The ArgumentException is logged by the catch
                    // below and rethrown.
                    default:
                        throw new ArgumentException("SetSeitenAuswahlEintrag " + eintrag + " wird nicht unterstützt!");
                }
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex, BT_BestandsaktionenLebenOF.FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        #region Hilfsmethoden Reiter Abschluss
        /// <summary>
        /// Hier befindet sich der Inhalt des Reiters 'Abschluss'
        /// </summary>
        private List<BT_ErfassungsfeldInfo> ReiterAbschluss()
        {
            // Builds the Closing tab from two groups: status information first, then release. Both
            // groups are added even when their add methods put no field into them.
            try
            {
                List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe = new List<BT_ErfassungsfeldInfo>();

                bool hinzugefuegt = false;
                BT_ErfassungsfeldInfo gruppeStatusInfo = BT_BestandsaktionLebenEFIFactory.GruppeStatusEfI();
                // hinzugefuegt is overwritten by each add call in this method.
                this.AddStatusinformationen(ref gruppeStatusInfo, out hinzugefuegt);
                // Only the status group is flagged VorschauOhnePruefung. The release group below
                // does not get this flag.
                gruppeStatusInfo.AddKennzeichen(BT_Kennzeichen.VorschauOhnePruefung);
                erfassungsfeldInfoListe.Add(gruppeStatusInfo);

                //Gruppe Aktion 'Freischalten'
                BT_ErfassungsfeldInfo gruppeAktionFreischaltenUebersiche = BT_BestandsaktionLebenEFIFactory.GruppeFreigabeEfI();
                // The test release field is added before the productive one, which fixes their
                // order within the group.
                this.AddAktionFreischaltenTestEfi(ref gruppeAktionFreischaltenUebersiche, out hinzugefuegt);
                this.AddAktionFreischaltenProduktivEfi(ref gruppeAktionFreischaltenUebersiche, out hinzugefuegt);

                erfassungsfeldInfoListe.Add(gruppeAktionFreischaltenUebersiche);
               
                return erfassungsfeldInfoListe;
            }
            catch (Exception ex)
            {
                Log4BT.Fehler(BT_LogBereich.BestandsaktionLeben, ex, BT_BestandsaktionenLebenOF.FehlerHinweis + " " + MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// Only the release group, keyed BestandsaktionLebenAktionGruppeFreigabe, is descended
        /// into. Other groups on this tab are linked but not written. There is no try block, so
        /// failures are not logged at this level.
        /// </summary>
        private void SetWertReiterFreigabe(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
            {
                return;
            }
            else
            {
                foreach (BT_ErfassungsfeldInfo efi in erfassungsfeldInfoListe)
                {
                    efi.SetElternKindBeziehung();
                    switch (efi.Schluessel)
                    {
                        case "BestandsaktionLebenAktionGruppeFreigabe":
                            this.SetWertGruppeFreischalten(efi.KindInfos);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles only the two release keys, using the same setters as SetWerteGruppenAllgemein.
        /// Other fields in the group are linked but otherwise ignored.
        /// </summary>
        private void SetWertGruppeFreischalten(List<BT_ErfassungsfeldInfo> erfassungsfeldInfoListe)
        {
            if (erfassungsfeldInfoListe == null || erfassungsfeldInfoListe.Count < 1)
            {
                return;
            }
            else
            {
                foreach (BT_ErfassungsfeldInfo efi in erfassungsfeldInfoListe)
                {
                    efi.SetElternKindBeziehung();
                    switch (efi.Schluessel)
                    {
                        case "BestandsaktionLebenAllgemeinAktionFreischaltenProduktiv":
                            this.SetWertAktionFreigeschaltet(efi);
                            break;
                        case "BestandsaktionLebenAllgemeinAktionFreischaltenTest":
                            this.SetWertAktionFreigeschaltetTest(efi);
                            break;
                    }
                }
            }
        }

        #endregion  
    }
}
