/*
 * Builds the input-field tree for the "RundumSchutzMobil" section, which holds three expanders for
 * motor (Kfz), accident (Unfall) and legal-protection (Rechtsschutz) contracts.
 * AddEfisRundumSchutzMobil calls each GetExpander method, and each one adds one group per contract
 * of the customer, or a single group that only asks whether a contract exists when there is none.
 * Every group passes a BT_Analyseparameter that pairs a person with the contract to the
 * BT_AnalyseEfiFactory fields, and these read their values through GetWertBestehenderVertragObj.
 * Quick-check mode cuts most groups down to a few fields. Only the last group of each expander
 * gets the "Weiteren Vertrag?" field, and that last group is passed to ExpanderAufklappen together
 * with the expander key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.AnalyseOF
{
    /// <summary>
    ///  Hier machen wir alles -> analyse
    /// </summary>
    public partial class BT_AnalyseOF : BT_Versorgungsanalyse, IBT_Oberflaechensteuerung, IBT_Druck
    {
        /// <summary>
        /// Erstellt die Eingabefelder für die ZeileStrasseHausnummer
        /// </summary>
        /// <param name="efiGruppePerson"> Das übergeordnete Container - Eingabefeld in welchem die Eingabefelder abgelegt werden</param>
        /// <param name="person">Die Person für welche die Personichen Daten geholt werden</param>
        private void CreateEfiStrasseHausnr(BT_ErfassungsfeldInfo efiGruppePerson, BT_Person person)
        {
            // Street and house number go into one shared row, and that row is attached to the
            // person group. Both fields read their value for the given person through
            // GetWertPersoenlicheDaten, not through the contract getter.
            var efiStrasseMhusnummerZeile = BT_AnalyseEfiFactory.ZeileStrasseHausnummer;
            efiStrasseMhusnummerZeile.AddTo(efiGruppePerson);
            BT_AnalyseEfiFactory.Strasse.AddTo(efiStrasseMhusnummerZeile, person, GetWertPersoenlicheDaten);
            BT_AnalyseEfiFactory.Hausnummer.AddTo(efiStrasseMhusnummerZeile, person, GetWertPersoenlicheDaten);
        }




        /// <summary>
        /// Builds a display-text condition for a person expander from four parts in list order: the
        /// given personString, the child keyed expanderSchluessel + ".Vorname", a single space, and
        /// the child keyed expanderSchluessel + ".Nachname". Literal parts carry a null key and
        /// field parts carry a null value, so reordering the list reorders the text. For
        /// expanderSchluessel "GrpX", the parts reference "GrpX.Vorname" and "GrpX.Nachname".
        /// </summary>
        private void AddBedigungenAnzeigeTextVornameNameZusatz(BT_ErfassungsfeldInfo efiExpanderPerson, string expanderSchluessel, string personString)
        {
            var enumerable = new List<Tuple<string, object>>();
            enumerable.Add(new Tuple<string, object>(null, personString));
            enumerable.Add(new Tuple<string, object>(expanderSchluessel + ".Vorname", null));
            enumerable.Add(new Tuple<string, object>(null, " "));
            enumerable.Add(new Tuple<string, object>(expanderSchluessel + ".Nachname", null));
            efiExpanderPerson.Bedingungen.Add(BT_BedingungFabrik.CreateAnzeigeText(expanderSchluessel, enumerable));
        }


        /// <summary>
        /// Erstellt die Eingabefelder für den Rundumschutz Mobil (Kfz, Unfall, Rechtsschutz)
        /// </summary>
        /// <param name="pruefen">Gibt an, ob die Eingaben geprüft werden sollen</param>
        /// <returns>Der Eingabefeldcontainer mit den Expandern</returns>
        internal BT_ErfassungsfeldInfo AddEfisRundumSchutzMobil(bool pruefen)
        {
            // The quick-check flag is read once here and passed to all three expanders, so Kfz,
            // Unfall and Rechtsschutz always build in the same mode.
            bool istSchnellCheck = AnalyseDaten.IstSchnellCheck(BT_ST_TeilanalyseArt.Versorgung);
            // This is the outer container returned to the caller. The three expanders are added in
            // the order Kfz, Unfall, Rechtsschutz, and the optional button row comes last.
            var efiRundumschutzMobil = new BT_ErfassungsfeldInfo("RundumSchutzMobil");

            //Kfz, Unfall, Rechtsschutz
            efiRundumschutzMobil.Add(GetExpanderKfz(pruefen, istSchnellCheck));
            efiRundumschutzMobil.Add(GetExpanderUnfall(pruefen, istSchnellCheck));
            efiRundumschutzMobil.Add(GetExpanderRechtschutz(pruefen, istSchnellCheck));


            // Only in quick check does the container get a trailing button row for further input.
            // It is told whether the user holds the developer-view right.
            if (istSchnellCheck)
            {
                var efiWeitereEingabe = BT_AnalyseEfiFactory.GetButtonZeileWeitereEingabe(IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht));
                efiRundumschutzMobil.Add(efiWeitereEingabe);
            }

            return efiRundumschutzMobil;
        }

        /// <summary>
        /// Builds the Kfz expander with one group per Kfz contract of the customer. The list index
        /// is passed down so each group gets a distinct key suffix and the last one can be
        /// recognised.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetExpanderKfz(bool pruefen, bool istSchnellCheck)
        {
            var efiExpanderKfz = new BT_ErfassungsfeldInfo("GrpKfz", "Kfz-Versicherung");
            // If the customer has no analysis partner data yet, an empty BT_AnalysePartnerDaten is
            // attached to Kunde before the contracts are read from AnalysePartnerDatenKunde.
            if (AnalysePartnerDatenKunde == null)
            {
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }
            List<BT_KfzVertrag> listeKfzVertraege = AnalysePartnerDatenKunde.GetKfzVertraege();
            //Nicht vorhanden
            if (listeKfzVertraege.Count == 0)
            {
                // With no Kfz contract, a single group for a null contract at index 0 is added.
                // GetGruppeKFZVersicherung then shows only the "contract exists" field.
                efiExpanderKfz.Add(GetGruppeKFZVersicherung(null, 0, pruefen, istSchnellCheck));
            }
            else
            {
                // The counter starts at 0 and follows list order. Three contracts therefore yield
                // groups keyed "GrpKundeVersorgungRisiko0", "1" and "2".
                int indexVon1 = 0;
                foreach (BT_KfzVertrag vertrag in listeKfzVertraege)
                {
                    efiExpanderKfz.Add(GetGruppeKFZVersicherung(vertrag, indexVon1, pruefen, istSchnellCheck));
                    indexVon1++;
                }
            }
            // The expander always holds at least one group at this point, so the last group and
            // the expander key are handed to ExpanderAufklappen.
            ExpanderAufklappen(efiExpanderKfz.KindInfos.LastOrDefault(), efiExpanderKfz.Schluessel);

            return efiExpanderKfz;
        }

        /// <summary>
        /// Fills one Kfz group. A null contract yields only the "contract exists" question. An
        /// existing contract yields a display text, the expander marker, the type, registration,
        /// kasko, company and policy-number fields, the mode-dependent detail fields and a
        /// resubmission field, and the last group also gets the "Weiteren Vertrag?" field.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeKFZVersicherung(BT_KfzVertrag vertrag, int index, bool pruefen, bool istSchnellCheck)
        {
            BT_Analyseparameter analyseparameter = new BT_Analyseparameter
                                                     {
                                                         Person = KundeAlsPerson,
                                                         Vertrag = vertrag,
                                                     };

            // The contract count is read again so this group can tell whether it is the last one
            // (index + 1 == count). For the null-contract case the count is 0, but that branch
            // never reaches the check.
            int anzahlKfzvertraege = AnalysePartnerDatenKunde.GetKfzVertraege().Count;
            var efiGrpKundeVersorgungRisiko = new BT_ErfassungsfeldInfo("GrpKundeVersorgungRisiko" + index, "Kfz-Versicherung");
            //Noch nicht vorhanden
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
            }
            //Vorhanden
            else
            {
                // The existing-contract group gets its display text from the contract before any
                // fields are added, and it is then marked as an expander.
                CreateEfiAnzeigeText(efiGrpKundeVersorgungRisiko, vertrag);
                efiGrpKundeVersorgungRisiko.AddKennzeichen(BT_Kennzeichen.Expander);

                BT_AnalyseEfiFactory.KfzVersicherungsart(vertrag).AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                BT_AnalyseEfiFactory.Kennzeichen.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                BT_AnalyseEfiFactory.Kasko.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                // The company query fields sit between the kasko field and the policy number, and
                // they use the same analysis parameter as the factory fields.
                AddEfiAbfrageEvradorUndGesellschaft(efiGrpKundeVersorgungRisiko, analyseparameter);

                BT_AnalyseEfiFactory.Vsnr.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);

                // Quick check adds only the end date. The full form adds begin and end dates,
                // manufacturer and type numbers, damage-free classes, mileage, first registration,
                // customer-since, deductibles, premium, payment mode and note.
                if (istSchnellCheck)
                {
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                }
                else
                {
                    BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.Herstellerschluesselnr.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.Typschluesselnr.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.SchadenfreiheitsklasseKh.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    // The damage-free class for Vollkasko appears only when the contract is
                    // Haftpflicht with Teilkasko and Vollkasko.
                    if (vertrag.IstHaftpflichtTeilkaskoVollkasko())
                    {
                        BT_AnalyseEfiFactory.SchadenfreiheitsklasseVk.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    }
                    BT_AnalyseEfiFactory.KmProJahr.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.Erstzulassung.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.VersicherungsnehmerSeit.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    // The Vollkasko deductible depends on the same Vollkasko check. A
                    // Haftpflicht-only contract gets none of the kasko-dependent fields.
                    if (vertrag.IstHaftpflichtTeilkaskoVollkasko())
                    {
                        BT_AnalyseEfiFactory.SbVollkasko.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    }

                    // The Teilkasko deductible appears for both kasko variants, Teilkasko alone or
                    // Teilkasko with Vollkasko.
                    if (vertrag.IstHaftpflichtTeilkasko() || vertrag.IstHaftpflichtTeilkaskoVollkasko())
                    {
                        BT_AnalyseEfiFactory.SbTeilkasko.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    }
                    // Gap cover is offered only with Vollkasko, like the Vollkasko deductible.
                    if (vertrag.IstHaftpflichtTeilkaskoVollkasko())
                    {
                        BT_AnalyseEfiFactory.GapDeckung.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    }
                    BT_AnalyseEfiFactory.Beitrag.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                    BT_AnalyseEfiFactory.Notiz.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);

                    //die Werte löschen die der Nutzer nicht sehen soll
                    efiGrpKundeVersorgungRisiko.Bedingungen.Add(BT_BedingungFabrik.SetWertNull("VtrgHsn"));
                    // These two null-setting conditions are added only in the full form. In quick
                    // check they are not registered, because the manufacturer and type number
                    // fields are not added there.
                    efiGrpKundeVersorgungRisiko.Bedingungen.Add(BT_BedingungFabrik.SetWertNull("VtrgTsn"));

                    if (vertrag != null)
                    {
                        // The date check runs only in the full form and only when pruefen is set,
                        // so quick check never validates Kfz dates.
                        if (pruefen)
                        {
                            if (IstAblaufdatumVorBeginndatum(vertrag))
                            {
                                // Fehlermeldung
                                IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.InhaltFelderFalsch, "Das Ablaufdatum muss nach dem Beginn liegen.");
                                // The error is attached to the child keyed "VtrgEnde" among the
                                // fields added above. The message therefore appears at the end
                                // date rather than at the group.
                                efiGrpKundeVersorgungRisiko.KindInfos.FirstOrDefault(x => x.Schluessel == "VtrgEnde").AddMeldung(meldung);
                            }
                        }
                    }
                }

                // The resubmission field is added for every existing contract in both modes, after
                // the mode-specific fields.
                BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);

                //ist letzter vertrag, bietet weitere Eingabe
                if (index + 1 == anzahlKfzvertraege)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                }
            }

            return efiGrpKundeVersorgungRisiko;
        }

        /// <summary>
        /// Builds the Unfall expander. Contracts come from GetUnfallvertraege and are sorted by
        /// their number in the insurance check before groups are created, so group order and the
        /// last group follow that number.
        /// </summary>
        internal BT_ErfassungsfeldInfo GetExpanderUnfall(bool pruefen, bool istSchnellCheck)
        {
            var efiExpanderUnfall = new BT_ErfassungsfeldInfo("GrpUnfall", "Unfallversicherung");


            List<BT_UnfallVertrag> listeUnfallVertraege = GetUnfallvertraege();
            // The list is sorted in place before the last element is taken. Without the sort, the
            // "Weiteren Vertrag?" field could land on a group other than the highest-numbered one.
            listeUnfallVertraege.Sort(BT_VersorgungBasis.CompareNummerImVersicherungscheck);
            BT_UnfallVertrag letzterUnfallvertrag = listeUnfallVertraege.LastOrDefault();

            //Nicht vorhanden
            if (listeUnfallVertraege.Count == 0)
            {
                efiExpanderUnfall.Add(GetGruppeUnfallabsicherung(null, true, pruefen, istSchnellCheck));
            }
            else
            {
                //nr im versicherungscheck ist in der Liste ab 0
                foreach (BT_UnfallVertrag vertrag in listeUnfallVertraege)
                {
                    // The last contract is identified by reference to the element taken after
                    // sorting, so exactly one group is flagged as last. With no contracts the loop
                    // never runs.
                    bool istLetzterVertrag = false;

                    if (letzterUnfallvertrag != null && vertrag == letzterUnfallvertrag)
                    {
                        //der letzte 
                        istLetzterVertrag = true;
                    }

                    //Liste ist ab 0
                    if (vertrag != null) efiExpanderUnfall.Add(GetGruppeUnfallabsicherung(vertrag, istLetzterVertrag, pruefen, istSchnellCheck));
                }
            }
            // The last Unfall group is opened in the same way as in the Kfz and Rechtsschutz
            // expanders.
            ExpanderAufklappen(efiExpanderUnfall.KindInfos.LastOrDefault(), efiExpanderUnfall.Schluessel);
            return efiExpanderUnfall;
        }


        /// <summary>
        /// Fills one Unfall group. Its key, title and person come from the contract's number in the
        /// insurance check and from the insured person found for it, rather than from the loop
        /// position.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeUnfallabsicherung(BT_UnfallVertrag vertrag, bool istLetzterVertrag, bool pruefen, bool istSchnellCheck)
        {
            // The insured person is looked up for the contract, and the null contract is passed as
            // well. Key and title are only adjusted below when a person is found.
            BT_Person person = GetVersichertePersonVersicherungscheck(vertrag);
            BT_Analyseparameter analyseparameter = new BT_Analyseparameter
                                                     {
                                                         Person = person,
                                                         Vertrag = vertrag
                                                     };

            // The key starts with suffix 0 and is replaced by "GrpUnfallAbsicherung" +
            // NummerImVersicherungscheck once contract and person are known. Contracts without a
            // found person keep suffix 0.
            var efiGrpUnfallAbsicherung = new BT_ErfassungsfeldInfo("GrpUnfallAbsicherung" + 0, "Unfallversicherung");
            //Noch nicht vorhanden
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
            }
            //Vorhanden
            else
            {
                if (person != null)
                {
                    efiGrpUnfallAbsicherung.Schluessel = "GrpUnfallAbsicherung" + vertrag.NummerImVersicherungscheck;
                    if (istSchnellCheck)
                    {
                        // The number is zero-based, so a contract with NummerImVersicherungscheck
                        // 0 is titled "Unfallabsicherung 1". The full form uses the person's
                        // display name instead.
                        efiGrpUnfallAbsicherung.AnzeigeText = "Unfallabsicherung " + (vertrag.NummerImVersicherungscheck + 1);
                    }
                    else
                    {
                        efiGrpUnfallAbsicherung.AnzeigeText = "Unfallabsicherung " + GetAnzeigenameDerPerson(person);
                    }
                }
                // The insured-person field is built from the customer. After it is added it is
                // shown without the Enabled marker and is not mandatory, so it is displayed but
                // not edited here.
                BT_ErfassungsfeldInfo<string> efiVersichertePerson = CreateEfiVersichertePerson(KundeAlsPerson, false);
                efiVersichertePerson.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                efiVersichertePerson.RemoveKennzeichen(BT_Kennzeichen.Enabled);
                efiVersichertePerson.PflichtFeld = false;

                // Company query fields and the policy number are added in both modes, before the
                // mode-specific part.
                AddEfiAbfrageEvradorUndGesellschaft(efiGrpUnfallAbsicherung, analyseparameter);

                //bei Unfall Die VsNr 
                BT_AnalyseEfiFactory.Vsnr.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);

                // Inside this branch the contract is already known to be non-null. The expander
                // marker and all following fields therefore apply to every existing Unfall
                // contract.
                if (vertrag != null)
                {
                    efiGrpUnfallAbsicherung.AddKennzeichen(BT_Kennzeichen.Expander);

                    // Quick check again adds only the end date. The full form adds dates, sums,
                    // pension, death benefit, transition benefit, daily allowances, cosmetic
                    // surgery, assistance, premium, payment mode and note.
                    if (istSchnellCheck)
                    {
                        BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                    }
                    else
                    {
                        BT_AnalyseEfiFactory.VertragBeginn().AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.VertragEnde.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);

                        BT_AnalyseEfiFactory.VertragGrundsumme.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.VertragHoechsstumme.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.UnfallRente.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.UnfallTod.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.UnfallUebergangsleistung.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.VertragKrankenhaustagegeld.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.VertragUnfalltagegeld.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.VertragUnfallAbTag.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.VertragKosmetischeOperationen.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);

                        BT_AnalyseEfiFactory.Assistance.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);

                        BT_AnalyseEfiFactory.Beitrag.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.Zahlweise.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                        BT_AnalyseEfiFactory.Notiz.AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);

                        if (vertrag != null)
                        {
                            // As with Kfz, the begin/end check runs only in the full form and only
                            // when pruefen is set.
                            if (pruefen)
                            {
                                if (IstAblaufdatumVorBeginndatum(vertrag))
                                {
                                    // Fehlermeldung
                                    IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.InhaltFelderFalsch, "Das Ablaufdatum muss nach dem Beginn liegen.");
                                    // The error goes onto the child keyed "VtrgEnde", the end-date
                                    // field added a few lines above.
                                    efiGrpUnfallAbsicherung.KindInfos.FirstOrDefault(x => x.Schluessel == "VtrgEnde").AddMeldung(meldung);
                                }
                            }
                        }
                    }

                    // The resubmission field follows the detail fields for every existing
                    // contract. The further-entry prompt appears only on the group flagged as last
                    // by the caller.
                    BT_AnalyseEfiFactory.Wiedervorlage(vertrag).AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                    if (istLetzterVertrag)
                    {
                        BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(efiGrpUnfallAbsicherung, analyseparameter, GetWertBestehenderVertragObj);
                    }
                }
            }

            return efiGrpUnfallAbsicherung;
        }


        /// <summary>
        /// Builds the Rechtsschutz expander the same way as the Kfz one: it ensures partner data
        /// exist, then adds one group per contract or a single "contract exists" group, and opens
        /// the last group.
        /// </summary>
        private BT_ErfassungsfeldInfo GetExpanderRechtschutz(bool pruefen, bool istSchnellCheck)
        {
            var efiExpanderRechtschutz = new BT_ErfassungsfeldInfo("GrpRechtschutz", "Rechtsschutzversicherung");
            if (AnalysePartnerDatenKunde == null)
            {
                // As in the Kfz expander, empty partner data are attached before
                // GetRechtsschutzVertraege is read.
                Kunde.SetAnalysePartnerDaten(new BT_AnalysePartnerDaten());
            }
            List<BT_RechtschutzVertrag> listeRechtschutzVetraege = AnalysePartnerDatenKunde.GetRechtsschutzVertraege();
            // Nicht vorhanden
            if (listeRechtschutzVetraege.Count == 0)
            {
                efiExpanderRechtschutz.Add(GetGruppeRechtschutz(null, 0, pruefen, istSchnellCheck));
            }
            else
            {
                // The counter starts at 0. The groups share the "GrpKundeVersorgungRisiko" + index
                // key pattern with the Kfz groups, but each set sits in its own expander.
                int indexVon1 = 0;
                foreach (var vertrag in listeRechtschutzVetraege)
                {
                    efiExpanderRechtschutz.Add(GetGruppeRechtschutz(vertrag, indexVon1, pruefen, istSchnellCheck));
                    indexVon1++;
                }
            }
            ExpanderAufklappen(efiExpanderRechtschutz.KindInfos.LastOrDefault(), efiExpanderRechtschutz.Schluessel);

            return efiExpanderRechtschutz;
        }


        /// <summary>
        /// Fills one Rechtsschutz group for a contract typed as BT_KompositVertrag. The contract
        /// fields themselves come from AddEfiRechtsschutzVertrag, which receives the quick-check
        /// flag.
        /// </summary>
        private BT_ErfassungsfeldInfo GetGruppeRechtschutz(BT_KompositVertrag vertrag, int idx, bool pruefen, bool istSchnellCheck)
        {
            BT_Analyseparameter analyseparameter = new BT_Analyseparameter
                                                     {
                                                         Person = KundeAlsPerson,
                                                         Vertrag = vertrag
                                                     };
            // The count is read again for the last-group test, in the same way as in the Kfz
            // group.
            int anzahlvertraege = AnalysePartnerDatenKunde.GetRechtsschutzVertraege().Count;
            var efiGrpKundeVersorgungRisiko = new BT_ErfassungsfeldInfo("GrpKundeVersorgungRisiko" + idx, "Rechtsschutzversicherung");

            //noch nicht vorhanden
            if (vertrag == null)
            {
                BT_AnalyseEfiFactory.VertragVorhanden.AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
            }
            //vorhanden
            else
            {
                efiGrpKundeVersorgungRisiko.AddKennzeichen(BT_Kennzeichen.Expander);
                // All mode-dependent contract fields are added by AddEfiRechtsschutzVertrag. This
                // method only adds the expander marker, the further-entry prompt and the sum
                // condition.
                AddEfiRechtsschutzVertrag(efiGrpKundeVersorgungRisiko, analyseparameter, istSchnellCheck);

                //rundumschutz weitere eingabe -> dann den letzten
                if (idx + 1 == anzahlvertraege)
                {
                    BT_AnalyseEfiFactory.WeitereEingabe("Weiteren Vertrag?").AddTo(efiGrpKundeVersorgungRisiko, analyseparameter, GetWertBestehenderVertragObj);
                }

                // The condition ties the Enabled marker of the "VtrgSumme" field to the
                // "VtrgSummeUnbegrenzt" field comparing equal to true.
                BT_BedingungGenerator cond = BT_BedingungFabrik.AddKennzeichen("VtrgSummeUnbegrenzt", BT_Vergleich.Gleich, true, "VtrgSumme", BT_Kennzeichen.Enabled);

                BT_DMSchnittstelleErweiterungen.AddBedingung(efiGrpKundeVersorgungRisiko, cond);
            }

            // Unlike in the Kfz and Unfall groups, this date check also runs in quick check
            // whenever pruefen is set.
            if (vertrag != null)
            {
                if (pruefen)
                {
                    if (IstAblaufdatumVorBeginndatum(vertrag))
                    {
                        // Fehlermeldung
                        IBT_Meldung meldung = BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.InhaltFelderFalsch, "Das Ablaufdatum muss nach dem Beginn liegen.");
                        // The error is attached to the child keyed "VtrgEnde" among the fields
                        // that AddEfiRechtsschutzVertrag added to this group.
                        efiGrpKundeVersorgungRisiko.KindInfos.FirstOrDefault(x => x.Schluessel == "VtrgEnde").AddMeldung(meldung);
                    }
                }
            }

            return efiGrpKundeVersorgungRisiko;
        }
    }
}
