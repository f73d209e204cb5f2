/*
 * Builds the print selection for a life product's application documents by adding page entries,
 * notes-page checkboxes, attachments and conditions to one selection group. A few product flags
 * are computed once at the start. A series of independent blocks then runs in a fixed order, each
 * gated by product type, user rights or controller flags such as IstWertkonto and
 * IstSerienangebotBAV. Most pages go through SeitenAuswahlEfiHinzufuegen, which can return null.
 * The group's KindInfos list is the shared state: attachments are appended to it directly, and
 * later blocks read it back so that BA786 and BA874 are not added twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.BL.Versorgungsanalyse;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>
    /// Repräsentiert den Oberflächenkontroller Leben.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Private Methoden


        /// <summary>
        /// Fügt alle Auswahlmöglichkeiten für Antragsseiten (Antragsdruck) der Druckliste hinzu.
        /// </summary>
        /// <param name="_gruppe">Die Auswahlgruppe.</param>
        /// <param name="_lebenProdukt">Symbolisiert ein Lebenprodukt.</param>
        public void AddAntragDruckauswahl(BT_ErfassungsfeldInfo _gruppe, BT_Produkt _lebenProdukt)
        {
            // When IstBUkompass is set, no replacement product exists, so the Wertkonto
            // second-application block below is skipped and the second-application checks receive
            // null.
            var ersatzLebenprodukt = IstBUkompass ? null : LebenProduktMitZweiterHV;
            var hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            var istUk = _lebenProdukt.IstUnterstuetzungskasse();
            // True only when the product is both an outsourced pension commitment and a pension
            // fund. Such products get no notes-page checkboxes below, but they do get the
            // Dienstleisterliste page in the BAV part.
            var istAusgagerungPvTaldaza = _lebenProdukt.IstAuslagerungPensionszusage() && _lebenProdukt.IstPensionsfonds();

            // Unterstuetzungskasse products skip the standard application page here. The BAV block
            // adds their own application under the same "Antrag" key.
            if (!istUk)
            {
                SeitenAuswahlEfiHinzufuegen(_gruppe, "Antrag", BT_SeitenAuswahlInfo.Antrag(_lebenProdukt), _lebenProdukt);

                // For Wertkonto, the second application is added without a suffix or deactivation
                // exactly when the regular second-application check fails. The two blocks can then
                // both run only if IstZweiterAntragErlaubt returns different results for the same
                // argument.
                if (IstWertkonto && ersatzLebenprodukt != null && !IstZweiterAntragErlaubt(ersatzLebenprodukt))
                {
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "Antrag2HV", BT_SeitenAuswahlInfo.Antrag(ersatzLebenprodukt), ersatzLebenprodukt);
                }

                if (IstZweiterAntragErlaubt(ersatzLebenprodukt))
                {
                    // The helper may return null, so the label suffix and the deactivation are
                    // applied only to an entry that was actually created.
                    var antrag2HV = SeitenAuswahlEfiHinzufuegen(_gruppe, "Antrag2HV", BT_SeitenAuswahlInfo.Antrag(ersatzLebenprodukt), ersatzLebenprodukt);

                    if (antrag2HV != null)
                    {
                        // The entry's label is extended with the name of the replacement product's
                        // main insurance, separated by a space.
                        antrag2HV.AnzeigeText += " " + ersatzLebenprodukt.GetHauptVersicherung().Bezeichnung;

                        // im PT Modus ist der 2. HV Antr..  ausgeschaltet.
                        if (!IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            // Without the EntwicklerSicht right, the second application stays
                            // visible but is marked deactivated.
                            antrag2HV.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                        }
                    }
                }
            }

            // Notes-page checkboxes for non-UK products are built only when the product is not a
            // pension-fund outsourcing; UK products get their own handling further down.
            if (!istUk && !istAusgagerungPvTaldaza)
            {
                // A null result means no notes-page checkbox exists for this product. In that case
                // the else branch marks the notes pages of Antrag as unset for the product.
                var hinweisseitenCheckbox= GetHinweisseitenCheckbox(_lebenProdukt,"Hinweisseiten");

                if (hinweisseitenCheckbox != null)
                {
                    // Marked display-only, so the user cannot toggle it; its value comes from the
                    // condition registered below.
                    hinweisseitenCheckbox.AddKennzeichen(BT_Kennzeichen.NurAnzeige);



                    // The two tuple arrays carry a null key with the value for a match (true) and
                    // for a mismatch (false). The target key is passed separately as the
                    // checkbox's Schluessel, unlike the UK variant, which names the target inside
                    // the tuples.
                    var _temp = new Tuple<string, object>[]
                          {
                            new Tuple<string, object>(null, true)
                          };
                    var _onFalse = new Tuple<string, object>[]
                   {
                    new Tuple<string, object>(null, false)
                   };

                    // Ties the checkbox to the "Antrag" entry: the comparison is Gleich against
                    // true, with the true and false values above as the two outcomes.
                    BT_DMSchnittstelleErweiterungen.AddBedingung(_gruppe, BT_BedingungFabrik.Wert("Antrag", BT_Vergleich.Gleich, true, hinweisseitenCheckbox.Schluessel,
                                                                                                    _temp, _onFalse));

                    _gruppe.Add(hinweisseitenCheckbox);
                }
                else
                {
                    // Hinweisseiten ungültig.
                    SetzeHinweisseiten(Antrag, false, _lebenProdukt);
                }

                // The second notes checkbox depends on both the product and the replacement
                // product, and it is only considered inside this non-UK, non-pension-fund block.
                if ((IstZweiteHinweisseiteErlaubt(_lebenProdukt, ersatzLebenprodukt, Antrag)))
                {
                    var hinweisseiten2HV = GetHinweisseitenCheckbox(ersatzLebenprodukt,"Hinweisseiten2HV");

                    if (hinweisseiten2HV != null)
                    {
                        _gruppe.Add(hinweisseiten2HV);
                        // im PT-Modus ist der 2. HV Antr..  ausgeschaltet.
                        if (!IstRechtVorhanden(BT_Rechtezugriff.EntwicklerSicht))
                        {
                            // Same rule as for the second application: it is added to the group
                            // but deactivated for users without EntwicklerSicht.
                            hinweisseiten2HV.AddKennzeichen(BT_Kennzeichen.Deaktiviert);
                        }

                    }
                    else
                    {
                        // 2. Hinweisseiten ungültig.
                        SetzeHinweisseiten(Antrag, false, ersatzLebenprodukt);
                    }
                }
            }

            // Needs a logged-in user. This page is added for every product type, including UK,
            // whenever the right is present.
            if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_AntragsbegleitscheinTelviVia))
            {
                SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.AntragsbegleitscheinTelviVia.Schluessel, BT_SeitenAuswahlInfo.AntragsbegleitscheinTelviVia, _lebenProdukt);
            }

            // Non-UK products get their attachments here, directly after the application pages. UK
            // products get theirs inside the BAV block, after BA644 and the UK application.
            if (!istUk)
            {
                // Antrag / ANzlage x / Anlage y
                List<BT_ErfassungsfeldInfo> benoetigteAnlagen = GetBenoetigteAnlagenZumAntragEfis(TAA, _lebenProdukt);

                if (benoetigteAnlagen != null && benoetigteAnlagen.Count > 0)
                {
                    // Attachments bypass SeitenAuswahlEfiHinzufuegen and are appended to KindInfos
                    // directly. The checks for an existing key further down can therefore see
                    // them.
                    _gruppe.KindInfos.AddRange(benoetigteAnlagen);
                }
            }

            //beratung
            if (GetBeratungsbogenJn(Daten) && !_lebenProdukt.IstBav())
            {
                // The general advice form applies only to non-BAV products. BAV products choose
                // their advice forms in the BAV block below.
                SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.Beratungsbogen(TAA).Schluessel, BT_SeitenAuswahlInfo.Beratungsbogen(TAA), _lebenProdukt);

                if (AktuellerBenutzer != null && AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BeratungsprotokollTelviViaZusteuern))
                {
                    SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.BeratungsprotokollTelviVia.Schluessel, BT_SeitenAuswahlInfo.BeratungsprotokollTelviVia, _lebenProdukt);
                }
            }

            //DAZ
            if (hauptVersicherung.IstZulagenRente() && IstDauerzulagenantragErlaubt(_lebenProdukt))
            {
                // The Dauerzulagenantrag and its filling aid are always added as a pair. Both
                // require a Zulagenrente main insurance and the product-specific permission.
                SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.Dauerzulagenantrag.Schluessel, BT_SeitenAuswahlInfo.Dauerzulagenantrag, _lebenProdukt);
                SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.AusfuellhilfeZumDauerzulagenAntrag.Schluessel, BT_SeitenAuswahlInfo.AusfuellhilfeZumDauerzulagenAntrag, _lebenProdukt);
            }

            //EinwillgungserklärungTelefonEmail
            if (IstEinwilligungserklaerungTelefonSeiteErlaubt(_lebenProdukt, Antrag))
            {
                SeitenAuswahlEfiHinzufuegen(_gruppe, "EinwilligungserklaerungTelefonEmail", BT_SeitenAuswahlInfo.EinwilligungserklaerungTelefonEmail, _lebenProdukt);
            }

            if (_lebenProdukt.IstBav())
            {
                #region BAV

                // Employer-financed BAV suppresses the Verguetungsvereinbarung below; this flag is
                // not used anywhere else.
                var istAgAnteil = _lebenProdukt.IstArbeitgeberfinanzierteBav();

                //Uk
                if (istUk)
                {
                    //BA 644 Beitrittserklärung Raldator
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "BA644", BT_SeitenAuswahlInfo.BA644BeitrittserklaerungRaldator, _lebenProdukt);

                    //BA 650 Vorsorgekassenantrag
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "Antrag", BT_SeitenAuswahlInfo.UkAntrag, _lebenProdukt);

                    var benoetigteAnlagen = GetBenoetigteAnlagenZumAntragEfis(TAA, _lebenProdukt);

                    if (benoetigteAnlagen != null && benoetigteAnlagen.Count > 0)
                    {
                        _gruppe.KindInfos.AddRange(benoetigteAnlagen);
                    }

                    // Hinweisseiten
                    var hinweisseitenCheckboxUk = GetHinweisseitenCheckbox(_lebenProdukt, "Hinweisseiten");
                    if (hinweisseitenCheckboxUk != null)
                    {
                        // With the one-page-registration right, the checkbox is added as returned:
                        // no condition and no display-only mark.
                        if (IstRechtVorhanden(BT_Rechtezugriff.Bav_UKasse_AnmeldungEineSeite))
                        {
                            _gruppe.Add(hinweisseitenCheckboxUk);
                        }
                        else
                        {
                            //Regel für "2. Unterschift auf HW in Unterschriftenliste anzeigen"
                            var antrag = "Antrag";
                            var hinweisseiten = "Hinweisseiten";

                            //bei PvTaldaza die Nummerierung der Seite anpassen
                            if (_lebenProdukt.IstAuslagerungPensionszusage())
                            {
                                // Example: for a pension-commitment outsourcing the condition uses
                                // "AntragTaa2" and "HinweisseitenTaa2" instead of "Antrag" and
                                // "Hinweisseiten".
                                antrag += "Taa2";
                                hinweisseiten += "Taa2";
                            }
                            // When the application key equals true, the notes key is set to true,
                            // otherwise to false. Here the tuples carry the notes key themselves.
                            BT_DMSchnittstelleErweiterungen.AddBedingung(_gruppe, BT_BedingungFabrik.SetWert(antrag, BT_Vergleich.Gleich, true,
                                                                                                                 new[] { new Tuple<string, object>(hinweisseiten, true) }, new[] { new Tuple<string, object>(hinweisseiten, false) }));
                            //Checkbox immer einblenden (kaum andere sinnvolle Möglichkeit zur Hand) und readonly
                            hinweisseitenCheckboxUk.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                            // Added in both branches; only this branch also registers the
                            // condition and the display-only mark.
                            _gruppe.Add(hinweisseitenCheckboxUk);
                        }
                    }
                    else
                    {
                        // Hinweisseiten ungültig.
                        SetzeHinweisseiten(Antrag, false, _lebenProdukt);
                    }

                    //BA 642 Verpfändung
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "BA642", BT_SeitenAuswahlInfo.BA642VerpfaendungsvereinbarungRaldator, _lebenProdukt);
                }

                //Zuzahlung
                if (_lebenProdukt.HatZuzahlungen())
                {
                    // Only products that have additional payments get the Zuzahlung page.
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "ZuzahlungBav", BT_SeitenAuswahlInfo.ZuzahlungBav, _lebenProdukt);
                }

                //PvTALDAZA
                if (istAusgagerungPvTaldaza)
                {
                    // Uses the same combined flag as the notes-checkbox exclusion: outsourced
                    // pension commitment and pension fund together.
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "IS023_001", BT_SeitenAuswahlInfo.Dienstleisterliste, _lebenProdukt);
                }

                //keine Antragsunterlagen für Wertkonto-Freistellung im BAV-Modul
                if (!istAgAnteil && !IstWertkonto)
                {
                    //Verguetungsvereinbarung
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "Verguetungsvereinbarung", BT_SeitenAuswahlInfo.Verguetungsvereinbarung(TAA), _lebenProdukt);
                }

                //ZV
                if (_lebenProdukt.IstVervielfaeltigung40b())
                {
                    // The selection key is the enum member's name as a string, not a literal.
                    SeitenAuswahlEfiHinzufuegen(_gruppe, (BT_Enumerationen.SeitenID.AnwendungVervielfaeltigung40b).ToString(), BT_SeitenAuswahlInfo.ZusatzvereinbarungBav(_lebenProdukt), _lebenProdukt);
                }

                //UK + Zusatz
                if (istUk)
                {
                    //BA 651 Satzung Raldator
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "BA651", BT_SeitenAuswahlInfo.BA651SatzungRaldator, _lebenProdukt);

                    //BA 652 Gebührenordnung Raldator
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "BA652", BT_SeitenAuswahlInfo.BA652GebuehrenordnungRaldator, _lebenProdukt);

                    //TÜR
                    var berufstaetigkeit = VersichertePerson.Berufstaetigkeit;
                    // Without employment data, or for any position other than employee or
                    // self-employed, BA653 is not offered, even for a matching bonus pension.
                    if (berufstaetigkeit != null && (berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Angestellter || berufstaetigkeit.StellungImBetrieb == BT_ST_StellungImBetrieb.Selbststaendiger))
                    {
                        if (hauptVersicherung.IstTeildynamischeBonusrente_I())
                        {
                            SeitenAuswahlEfiHinzufuegen(_gruppe, "BA653", BT_SeitenAuswahlInfo.BA653BeantragungTeildynamischeUeberschussrente, _lebenProdukt);
                        }
                    }

                    //Leistungsplan
                    if (_lebenProdukt.HatBolz())
                    {
                        // Bolz takes precedence: when both flags are set only BA640 is added, so
                        // at most one benefit plan page appears.
                        SeitenAuswahlEfiHinzufuegen(_gruppe, "BA640", BT_SeitenAuswahlInfo.BA640AllgemeinerLeistungsplanBolz, _lebenProdukt);
                    }
                    else if (_lebenProdukt.HatLeistungszusage())
                    {
                        SeitenAuswahlEfiHinzufuegen(_gruppe, "BA641", BT_SeitenAuswahlInfo.BA641AllgemeinerLeistungsplanLz, _lebenProdukt);
                    }
                }

                // PVNPF
                if (_lebenProdukt.IstAuslagerungPensionszusage())
                {
                    //TALDAZA
                    if (_lebenProdukt.IstTaldazaVersicherungsfoermig())
                    {
                        // At most one pension plan: the insurance-type variant is checked first,
                        // the balance-sheet variant only otherwise.
                        SeitenAuswahlEfiHinzufuegen(_gruppe, (BT_Enumerationen.SeitenID.BA751PensionsplanL).ToString(), BT_SeitenAuswahlInfo.BA751PensionsplanL, _lebenProdukt);
                    }
                    else if (_lebenProdukt.IstTaldazaBilanzfoermig())
                    {
                        SeitenAuswahlEfiHinzufuegen(_gruppe, (BT_Enumerationen.SeitenID.BA747Pensionsplan2L).ToString(), BT_SeitenAuswahlInfo.BA747PensionsplanL2, _lebenProdukt);
                    }

                    //BA786 Vereinbarung zur Übernahme von Versorgungsverpflichtungen
                    if (!_gruppe.KindInfos.Any(x => x.Schluessel == "BA786"))
                    {
                        // The page is skipped if any child of the group already has the key BA786,
                        // for example from the attachments added earlier.
                        SeitenAuswahlEfiHinzufuegen(_gruppe, "BA786", BT_SeitenAuswahlInfo.BA786VereinbarungVersorgungsverpflichtungen, _lebenProdukt);
                    }
                }

                //BA818 - Grenzgänger- und Führungskräftevereinbarung
                if (IstBA818Erlaubt(_lebenProdukt))
                {
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "BA818", BT_SeitenAuswahlInfo.BA818_Grenzgaengervereinbarung, _lebenProdukt);
                }

                //Beratungsbogen
                if (IstSerienangebotBAV)
                {
                    // For series offers only the employee advice form is added. The employer form
                    // and the TelviVia protocol are then not considered.
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "BeratungsbogenBavArbeitnehmer", BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitnehmer, _lebenProdukt);
                }
                else if (GetBeratungsbogenJn(Daten) || BT_Basis.IstBeratungsbogenVerpflichtend(AktuellerVermittler, AktuellerBenutzer))
                {
                    // Both BAV advice forms can be added together; each has its own product check.
                    if (IstBeratungsbogenBavArbeitgeberErlaubt(_lebenProdukt))
                        SeitenAuswahlEfiHinzufuegen(_gruppe, "BeratungsbogenBavArbeitgeber", BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitgeber, _lebenProdukt);

                    if (IstBeratungsbogenBavArbeitnehmerErlaubt(_lebenProdukt))
                        SeitenAuswahlEfiHinzufuegen(_gruppe, "BeratungsbogenBavArbeitnehmer", BT_SeitenAuswahlInfo.BeratungsbogenBavArbeitnehmer, _lebenProdukt);

                    // The user is null-checked before the rights lookup, as in the other TelviVia
                    // checks.
                    if (AktuellerBenutzer != null)
                    {
                        if (AktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BeratungsprotokollTelviViaZusteuern))
                        {
                            SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.BeratungsprotokollTelviVia.Schluessel,
                                BT_SeitenAuswahlInfo.BeratungsprotokollTelviVia, _lebenProdukt);
                        }
                    }
                }

                //Wertkonto Unterlagen
                if (IstWertkonto)
                {
                    // Wertkonto always adds these six pages together, in this order, under fixed
                    // keys.
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "EinzelvereinbarungWertkonto", BT_SeitenAuswahlInfo.EinzelvereinbarungWertkonto, _lebenProdukt);
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "TreuhandvertragWertkonto", BT_SeitenAuswahlInfo.TreuhandvertragWertkonto, _lebenProdukt);
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "DatenmeldeblattWertkonto", BT_SeitenAuswahlInfo.BA880DatenmeldeblattWertkonto, _lebenProdukt);
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "Verwendungsantrag", BT_SeitenAuswahlInfo.Verwendungsantrag, _lebenProdukt);
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "Umwandlungsvereinbarung", BT_SeitenAuswahlInfo.Umwandlungsvereinbarung, _lebenProdukt);
                    SeitenAuswahlEfiHinzufuegen(_gruppe, "GebuehrenordnungWertkonto", BT_SeitenAuswahlInfo.BA859GebuehrenordnungWertkonto, _lebenProdukt);
                }

                //BA874 Versorgungsberechtigung im Todesfall
                if (IstBA874Erlaubt(_lebenProdukt))
                {
                    //nur einblenden, wenn die Seite noch nicht in der Liste ist
                    if (!_gruppe.KindInfos.Any(x => x.Schluessel == BT_Enumerationen.SeitenID.BA874VersorgungsberechtigungImTodesfall.ToString()))
                    {
                        // Same duplicate guard as for BA786, but the key is taken from the enum
                        // name.
                        SeitenAuswahlEfiHinzufuegen(_gruppe, BT_Enumerationen.SeitenID.BA874VersorgungsberechtigungImTodesfall.ToString(),
                                                    BT_SeitenAuswahlInfo.BA874VersorgungsberechtigungImTodesfall, _lebenProdukt);
                    }
                }

                #endregion
            }

            // Checkliste Verbraucherinformationen, bei PvTaldaza nicht mehr benötigt
            if (!_lebenProdukt.IstAuslagerungPensionszusage())
            {
                // The checklist is added to every product except pension-commitment outsourcing,
                // including non-BAV and UK products.
                SeitenAuswahlEfiHinzufuegen(_gruppe, BT_SeitenAuswahlInfo.ChecklisteVerbraucherinformationen.Schluessel, BT_SeitenAuswahlInfo.ChecklisteVerbraucherinformationen, _lebenProdukt);
            }

        }
        #endregion
    }
}
