/*
 * Moves the values captured in the form-driven life insurance application view into the business
 * data objects. SetWert walks a two-level list of capture field infos. For each top-level group it
 * first dispatches the child groups by key: to the beneficiary setter, to the allowance
 * application setters for customer and spouse, to the spouse address, or to the general
 * application logic in allgAntragOF. It then handles the group itself by its own key, covering
 * risk checks, the address groups of policyholder and insured persons, further questions and
 * question complexes. Before the loop a send-button lookup sets a flag, and after it a
 * print-button lookup triggers IBAN/BIC generation.
 */
namespace SYRIVO.Net.BL.AntragLebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.AntragLeben;
    using SYRIVO.Net.BL.AntragOF;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Allgemein;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Bipro.Tarifierung;
    using SYRIVO.Net.DM.Bipro.Vertrag;
    using SYRIVO.Net.DM.Zendelio.Leben;
    using SYRIVO.Net.DM.Schnittstelle;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.Global.Logging;
    using SYRIVO.Net.Global.Meldung;

    /// <summary>
    /// Geschäftslogik Oberflächengeführter Antrag Leben
    /// </summary>
    public partial class BT_BLAntragLebenOF : BT_BLAntragLeben, IBT_Oberflaechensteuerung
    {
        #region set

        /// <summary>
        /// Setzt Fachdaten aus View bzw. Erfassungsabhängigkeiten in Datenobjekte
        /// </summary>
        /// <param name="_erfassungInfos">Erfassungsfelder mit Abhängigkeiten</param>
        public virtual void SetWert(List<BT_ErfassungsfeldInfo> _erfassungInfos)
        {
            // An empty list returns before anything is touched, so voranfrageSendeButtonGedrueckt
            // keeps the value from the previous call in that case only.
            if (_erfassungInfos.Count < 1)
            {
                return;
            }

            // prüfen, ob Voranfrage-Button gedrückt wurde
            BT_ErfassungsfeldInfo tmpFieldInfoVoranfrageSendeButton = BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(_erfassungInfos, "ButtonSenden", false);

            // The flag is reset on every non-empty call and set only when the lookup for
            // "ButtonSenden" returns a field info, so it reflects just the current request.
            this.voranfrageSendeButtonGedrueckt = false;
            if (tmpFieldInfoVoranfrageSendeButton != null)
            {
                this.voranfrageSendeButtonGedrueckt = true;
            }

            // Each top-level group passes through two stages in order: its children are dispatched
            // by key in the inner loop, then the group itself is handled by its own key in the
            // switch below.
            foreach (BT_ErfassungsfeldInfo groupV1 in _erfassungInfos)
            {
                BT_DMSchnittstelleErweiterungen.SetElternKindBeziehung(groupV1);

                foreach (BT_ErfassungsfeldInfo fieldInfo in groupV1.KindInfos)
                {
                    if (fieldInfo.Schluessel == "GruppeAntragLebenBezug")
                    {
                        // Only the children of the beneficiary group are passed on, not the group
                        // info itself.
                        SetWertBezugsrecht(fieldInfo.KindInfos);
                    }
                    else if (fieldInfo.Schluessel == "GruppeDauerantragKunde")
                    {
                        foreach (BT_ErfassungsfeldInfo lastFieldInfo in fieldInfo.KindInfos)
                        {
                            // Every child of the customer group is written against the main TAA
                            // with the customer's partner ID.
                            SetWertZulagenantragsdaten(lastFieldInfo, this.TAA, this.Kunde.PartnerID);
                        }
                    }
                    else if (fieldInfo.Schluessel == "GruppeDauerantragEhegatte")
                    {
                        foreach (BT_ErfassungsfeldInfo lastFieldInfo in fieldInfo.KindInfos)
                        {
                            // Inside the spouse group the child with this key still belongs to the
                            // main TAA and the customer; every other child goes to the spouse's
                            // data.
                            if (lastFieldInfo.Schluessel == "GruppeDauerantragsteller_Partner")
                            {
                                this.SetWertZulagenantragsdaten(lastFieldInfo, this.TAA, this.Kunde.PartnerID);
                            }
                            else
                            {
                                // FirstOrDefault yields null when there is no further TAA, and the
                                // partner ID is null when no spouse or partner is set; both are
                                // handed to SetWertZulagenantragsdaten as they are.
                                BT_TAA tmpTAA = this.TAA.WeitereTAAs.FirstOrDefault();
                                this.SetWertZulagenantragsdaten(lastFieldInfo, tmpTAA, this.EhegatteBzwLebenspartner == null ? null : this.EhegatteBzwLebenspartner.PartnerID);
                            }
                        }
                    }
                    else if (fieldInfo.Schluessel == "GruppeAnschriftEhepartner")
                    {
                        // The spouse person is fetched once per group and reused for each child
                        // field.
                        BT_Person tmpPerson = TAA.GetKundeAusWeiterenTAA();
                        foreach (BT_ErfassungsfeldInfo lastFieldInfo in fieldInfo.KindInfos)
                        {
                            SetWertPerson(lastFieldInfo, tmpPerson);
                        }
                    }
                    else
                    {
                        // Daten is handed to the general logic before the call and read back after
                        // it, so whatever SetWertAllgAntragsdaten leaves in allgAntragOF.Daten
                        // becomes this instance's data; reversing or dropping either assignment
                        // would lose or skip the shared state.
                        this.allgAntragOF.Daten = this.Daten;
                        this.allgAntragOF.SetWertAllgAntragsdaten(fieldInfo);
                        this.Daten = this.allgAntragOF.Daten;
                    }
                }

                // Every case ends with continue, which moves on to the next top-level group once
                // the group's own handling is done.
                switch (groupV1.Schluessel)
                {
                    // Both keys share one path: risk check values are written only if the
                    // application holds a BT_Antragspruefung and either fragenAmPOS or Voranfrage
                    // is true. A null flag counts as false, so fragenAmPOS null with Voranfrage
                    // true writes the values, while both false or null skips them.
                    case "GruppeAntragGesundheit":
                    case "GruppeAntragAnlagen":
                        if (this.Antrag.ZusaetzlicheAntragsdaten == null || this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() <= 0)
                        {
                            continue;
                        }

                        BT_Antragspruefung tmpAP = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                        if (tmpAP == null)
                        {
                            continue;
                        }

                        if (!(tmpAP.fragenAmPOS.HasValue && tmpAP.fragenAmPOS.Value) && !(tmpAP.Voranfrage.HasValue && tmpAP.Voranfrage.Value))
                        {
                            continue;
                        }

                        // The second argument is false here and true for the question complexes in
                        // the default case.
                        this.SetWertRisikopruefungAusEfi(groupV1, false);
                        continue;
                    // This group holds supplementary person data for the risk check; each child is
                    // first checked for updates and then handled by its key.
                    case "GuppeAntragLebenGesundheitErgaenzungPerson":
                        foreach (BT_ErfassungsfeldInfo tmpRiskInfo in groupV1.KindInfos)
                        {
                            if (tmpRiskInfo.Schluessel == "GruppeAnschrift")
                            {
                                // If any field of the policyholder address child is updated, the
                                // stored risk check result of the application is cleared before
                                // the new values are written below.
                                if (tmpRiskInfo.KindInfos.Any(g => g.IstAktualisiert()))
                                {
                                    BT_LebenBasis.LoescheErgebnisRisikopruefung(this.Antrag);
                                }
                            }

                            switch (tmpRiskInfo.Schluessel)
                            {
                                case "GruppeAnschrift":
                                    // Nationality and the first address country are captured
                                    // before writing, with Unbekannt_999 and an empty string as
                                    // defaults, so they can be compared with the values after
                                    // SetWertPerson. For example, a stored nationality A changed
                                    // to B in the form makes the comparison differ and clears the
                                    // check results.
                                    BT_Partner tmpVN = this.GetPartner(this.TAA.Versicherungsnehmer.PartnerID);
                                    BT_ST_Laenderkennzeichen tmpStaatsangehoerigkeit = BT_ST_Laenderkennzeichen.Unbekannt_999;
                                    string tmpAnschriftLkz = string.Empty;
                                    BT_Person tmpVNPerson = tmpVN as BT_Person;
                                    if (tmpVNPerson != null)
                                    {
                                        if (tmpVNPerson.Staatsangehoerigkeit.HasValue)
                                        {
                                            tmpStaatsangehoerigkeit = tmpVNPerson.Staatsangehoerigkeit.Value;
                                        }

                                        if (tmpVN.Anschrift != null && tmpVN.Anschrift.Count > 0)
                                        {
                                            if (tmpVN.Anschrift[0].Land.HasValue)
                                            {
                                                tmpAnschriftLkz = tmpVN.Anschrift[0].Land.ToString();
                                            }
                                        }
                                    }

                                    // The write happens after the snapshot and before the
                                    // comparison; moving it would make the before and after values
                                    // identical.
                                    this.SetWertPerson(tmpRiskInfo, tmpVN as BT_Person);

                                    // Löschen der Prüfergebnisse, wenn Staatsangehörigkeit oder Land der Anschrift geändert wurde
                                    if ((tmpVNPerson != null && tmpStaatsangehoerigkeit != tmpVNPerson.Staatsangehoerigkeit) || (tmpVN.Anschrift != null && tmpVN.Anschrift.Count > 0 && tmpVN.Anschrift[0].Land.HasValue && tmpVN.Anschrift[0].Land.ToString() != tmpAnschriftLkz))
                                    {
                                        this.LoeschePruefergebnisse();
                                    }

                                    // Technical data for the check is set after the write and any
                                    // clearing, from the same person.
                                    this.SetztTechnischeDatenFuerPruefung(tmpRiskInfo, tmpVN as BT_Person);
                                    break;
                                case "GruppeAnschriftEhepartner":
                                    // For the spouse only the nationality takes part in the
                                    // comparison after the write. SetWertPerson is skipped when no
                                    // spouse person exists, but SetztTechnischeDatenFuerPruefung
                                    // is still called, with null in that case.
                                    BT_Person tmpPerson = this.TAA.GetKundeAusWeiterenTAA();
                                    BT_ST_Laenderkennzeichen tmpEPStaatsangehoerigkeit = BT_ST_Laenderkennzeichen.Unbekannt_999;
                                    if (tmpPerson != null)
                                    {
                                        if (tmpPerson.Staatsangehoerigkeit.HasValue)
                                        {
                                            tmpEPStaatsangehoerigkeit = tmpPerson.Staatsangehoerigkeit.Value;
                                        }

                                        if (tmpPerson.Anschrift != null && tmpPerson.Anschrift.Count > 0)
                                        {
                                            if (tmpPerson.Anschrift[0].Land.HasValue)
                                            {
                                                tmpPerson.Anschrift[0].Land.ToString();
                                            }
                                        }

                                        SetWertPerson(tmpRiskInfo, tmpPerson);
                                    }

                                    if (tmpPerson != null && tmpEPStaatsangehoerigkeit != tmpPerson.Staatsangehoerigkeit)
                                    {
                                        this.LoeschePruefergebnisse();
                                    }

                                    this.SetztTechnischeDatenFuerPruefung(tmpRiskInfo, tmpPerson);
                                    break;
                                case "GruppeAnschriftVP":
                                    // As for the policyholder, any updated field clears the risk
                                    // check result before the values are written.
                                    if (tmpRiskInfo.KindInfos.Any(g => g.IstAktualisiert()))
                                    {
                                        BT_LebenBasis.LoescheErgebnisRisikopruefung(this.Antrag);
                                    }

                                    // Only the first insured person is used; with an empty list
                                    // nothing beyond the clearing above happens for this group.
                                    List<BT_Person> tmpVPs1 = this.GetVersichertePersonen();
                                    if (tmpVPs1.Count > 0)
                                    {
                                        BT_Person tmpVP1 = tmpVPs1[0];
                                        BT_ST_Laenderkennzeichen tmpStaatsangehoerigkeitVP1 = BT_ST_Laenderkennzeichen.Unbekannt_999;
                                        string tmpAnschriftLkzVP1 = string.Empty;
                                        if (tmpVP1 != null)
                                        {
                                            if (tmpVP1.Staatsangehoerigkeit.HasValue)
                                            {
                                                tmpStaatsangehoerigkeitVP1 = tmpVP1.Staatsangehoerigkeit.Value;
                                            }

                                            if (tmpVP1.Anschrift != null && tmpVP1.Anschrift.Count > 0)
                                            {
                                                if (tmpVP1.Anschrift[0].Land.HasValue)
                                                {
                                                    tmpAnschriftLkzVP1 = tmpVP1.Anschrift[0].Land.ToString();
                                                }
                                            }

                                            SetWertPerson(tmpRiskInfo, tmpVP1);
                                        }

                                        // Check results are cleared when the first insured
                                        // person's nationality or first address country differs
                                        // from the captured value, compared through
                                        // Land.ToString().
                                        if ((tmpVP1 != null && tmpStaatsangehoerigkeitVP1 != tmpVP1.Staatsangehoerigkeit) || (tmpVP1 != null && tmpVP1.Anschrift != null && tmpVP1.Anschrift.Count > 0 && tmpVP1.Anschrift[0].Land.HasValue && tmpVP1.Anschrift[0].Land.ToString() != tmpAnschriftLkzVP1))
                                        {
                                            this.LoeschePruefergebnisse();
                                        }

                                        this.SetztTechnischeDatenFuerPruefung(tmpRiskInfo, tmpVP1);
                                    }

                                    break;
                                case "GruppeAnschriftVP2":
                                    // The second insured person's address group clears the risk
                                    // check result on any updated field, like the other address
                                    // groups.
                                    if (tmpRiskInfo.KindInfos.Any(g => g.IstAktualisiert()))
                                    {
                                        BT_LebenBasis.LoescheErgebnisRisikopruefung(this.Antrag);
                                    }

                                    List<BT_Person> tmpVPs = this.GetVersichertePersonen();
                                    if (tmpVPs.Count > 0)
                                    {
                                        // With two or more insured persons the second one is
                                        // written; with exactly one the first is used. So the
                                        // lists [A] and [A, B] lead to A and B respectively, and
                                        // an empty list writes nothing.
                                        if (tmpVPs.Count > 1)
                                        {
                                            BT_Person tmpVP2 = tmpVPs[1];
                                            BT_ST_Laenderkennzeichen tmpStaatsangehoerigkeitVP2 = BT_ST_Laenderkennzeichen.Unbekannt_999;
                                            string tmpAnschriftLkzVP2 = string.Empty;
                                            if (tmpVP2 != null)
                                            {
                                                if (tmpVP2.Staatsangehoerigkeit.HasValue)
                                                {
                                                    tmpStaatsangehoerigkeitVP2 = tmpVP2.Staatsangehoerigkeit.Value;
                                                }

                                                if (tmpVP2.Anschrift != null && tmpVP2.Anschrift.Count > 0)
                                                {
                                                    if (tmpVP2.Anschrift[0].Land.HasValue)
                                                    {
                                                        tmpAnschriftLkzVP2 = tmpVP2.Anschrift[0].Land.ToString();
                                                    }
                                                }
                                            }

                                            SetWertPerson(tmpRiskInfo, tmpVP2);

                                            // The same before and after comparison as for the
                                            // first insured person decides whether the check
                                            // results are cleared.
                                            if ((tmpVP2 != null && tmpStaatsangehoerigkeitVP2 != tmpVP2.Staatsangehoerigkeit) || (tmpVP2 != null && tmpVP2.Anschrift != null && tmpVP2.Anschrift.Count > 0 && tmpVP2.Anschrift[0].Land.HasValue && tmpVP2.Anschrift[0].Land.ToString() != tmpAnschriftLkzVP2))
                                            {
                                                this.LoeschePruefergebnisse();
                                            }

                                            this.SetztTechnischeDatenFuerPruefung(tmpRiskInfo, tmpVP2);
                                        }
                                        else
                                        {
                                            BT_Person tmpVP2 = tmpVPs[0];
                                            BT_ST_Laenderkennzeichen tmpStaatsangehoerigkeitVP2 = BT_ST_Laenderkennzeichen.Unbekannt_999;
                                            string tmpAnschriftLkzVP2 = string.Empty;
                                            if (tmpVP2 != null)
                                            {
                                                if (tmpVP2.Staatsangehoerigkeit.HasValue)
                                                {
                                                    tmpStaatsangehoerigkeitVP2 = tmpVP2.Staatsangehoerigkeit.Value;
                                                }

                                                if (tmpVP2.Anschrift != null && tmpVP2.Anschrift.Count > 0)
                                                {
                                                    if (tmpVP2.Anschrift[0].Land.HasValue)
                                                    {
                                                        tmpAnschriftLkzVP2 = tmpVP2.Anschrift[0].Land.ToString();
                                                    }
                                                }
                                            }

                                            SetWertPerson(tmpRiskInfo, tmpVP2);

                                            // This branch repeats the comparison for the single
                                            // insured person, who then receives values from both
                                            // the VP and VP2 address groups.
                                            if ((tmpVP2 != null && tmpStaatsangehoerigkeitVP2 != tmpVP2.Staatsangehoerigkeit) || (tmpVP2 != null && tmpVP2.Anschrift != null && tmpVP2.Anschrift.Count > 0 && tmpVP2.Anschrift[0].Land.HasValue && tmpVP2.Anschrift[0].Land.ToString() != tmpAnschriftLkzVP2))
                                            {
                                                this.LoeschePruefergebnisse();
                                            }

                                            this.SetztTechnischeDatenFuerPruefung(tmpRiskInfo, tmpVP2);
                                        }
                                    }

                                    break;

                                case "PosFrageListe":
                                    if (this.Antrag.ZusaetzlicheAntragsdaten != null && this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0)
                                    {
                                        BT_Antragspruefung tmpPosAP = this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault();
                                        if (tmpPosAP != null)
                                        {
                                            var x = tmpPosAP.ScanAntrag;
                                        }
                                    }

                                    // Daten as BT_Antrag yields null when Daten is another type.
                                    // SetWertAntragObj then passes that null on without throwing,
                                    // because its guard reacts only to a non-null object of the
                                    // wrong type.
                                    SetWertAntragObj(tmpRiskInfo, this.Daten as BT_Antrag);
                                    break;
                            }
                        }

                        // The group's own key needs no further handling once all its children are
                        // processed.
                        continue;
                    // At top level the policyholder address is written directly, without the
                    // snapshot, comparison or clearing done in the nested address case.
                    case "GruppeAnschrift":
                        BT_Partner vn = this.GetPartner(this.TAA.Versicherungsnehmer.PartnerID);
                        this.SetWertPerson(groupV1, vn as BT_Person);
                        this.SetztTechnischeDatenFuerPruefung(groupV1, vn as BT_Person);
                        continue;
                    case "GruppeAnschriftVP":
                        // Values are written only when there is exactly one insured person; with
                        // none or several, this group is ignored at top level.
                        if (this.GetVersichertePersonen().Count == 1)
                        {
                            BT_Person vp1 = this.GetVersichertePersonen()[0];
                            this.SetWertPerson(groupV1, vp1);
                            this.SetztTechnischeDatenFuerPruefung(groupV1, vp1);
                        }

                        continue;
                    case "WeiteresVorgehen":
                        foreach (var fragengruppe in groupV1.KindInfos)
                        {
                            // Each child question group is written through SetWertAntrag directly,
                            // without the type guard of SetWertAntragObj, so a Daten of another
                            // type reaches it as null.
                            SetWertAntrag(fragengruppe, this.Daten as BT_Antrag);
                        }

                        continue;
                    default:
                        // Any key containing "Fragenkomplex" (ordinal, case-sensitive) goes to the
                        // risk check when a BT_Antragspruefung exists, with no fragenAmPOS or
                        // Voranfrage condition as in the first case. All other keys use the same
                        // general hand-off as the inner loop, so unrecognised groups reach the
                        // general logic with both their children and themselves.
                        if (groupV1.Schluessel.Contains("Fragenkomplex"))
                        {
                            if (this.Antrag.ZusaetzlicheAntragsdaten != null && this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().Count() > 0 && this.Antrag.ZusaetzlicheAntragsdaten.OfType<BT_Antragspruefung>().FirstOrDefault() != null)
                            {
                                this.SetWertRisikopruefungAusEfi(groupV1, true);
                            }
                        }
                        else
                        {
                            this.allgAntragOF.Daten = this.Daten;
                            this.allgAntragOF.SetWertAllgAntragsdaten(groupV1);
                            this.Daten = this.allgAntragOF.Daten;
                        }

                        continue;
                }
            }

            // The print-button lookup runs after every group has been written, so ErzeugeIbanBic
            // works on the updated data from this call.
            BT_ErfassungsfeldInfo tmpFieldInfoSenden = BT_DMSchnittstelleErweiterungen.SucheEfiMitAktualisiertenKindInfos(_erfassungInfos, "ButtonDrucken", true);

            if (tmpFieldInfoSenden != null)
            {
                this.ErzeugeIbanBic();
            }
        }
        #endregion

        /// <summary>
        /// Setzt Werte ins Antragsobjekt
        /// </summary>
        /// <param name="_info">Gruppen-Erfassungsfeld</param>
        /// <param name="_antrag">Antragsobjekt</param>
        private static void SetWertAntragObj(BT_ErfassungsfeldInfo _info, object _antrag)
        {
            // A null argument passes through as null, a BT_Antrag is used as is, and any other
            // object is reported as a system error.
            BT_Antrag tmpAntrag = _antrag as BT_Antrag;
            if (_antrag != null && tmpAntrag == null)
            {
                // The exception is logged before it is thrown, so the fault is recorded even if a
                // caller catches it.
                BT_Exception tmpException = new BT_Exception(BT_MeldungsFactory.Instance.GetBT_Meldung(BT_ST_Meldungsart.Systemfehler, null, "setWertAntrag benötigt BT_Antrag"));
                Log4BT.Fehler(BT_LogBereich.Gesamt, tmpException, "setWertAntrag benötigt BT_Antrag");
                throw tmpException;
            }

            // The general application setter receives the checked application, which may be null
            // when the argument was null.
            SetWertAntrag(_info, tmpAntrag);
        }
    }
}
