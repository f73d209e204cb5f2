/*
 * Builds the entries of the selection lists for a life-insurance application as key/label pairs of
 * BT_AuswahlEintrag. Most lists come in pairs: a typed "...Liste" method builds the entries, and a
 * wrapper turns each key into its ToString() text, so both callers see the same order and labels.
 * The static methods return fixed lists that depend on nothing but their literals.
 * BezugsrechtListeTod reads the current application (Antrag and TAA) and chooses entries from the
 * main insurance's product kind and whether the policyholder is the first insured person.
 * AddVertragspartnerClientEV appends to a list the caller passes in instead of returning one,
 * gated by a user right and the product variant.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.AntragLeben
{
    using BL.Basis;

    /// <summary>
    /// Stellt Werte für die Auswahllisten bereit
    /// </summary>
    public partial class BT_BLAntragLeben : Antrag.BT_BLAntrag, System.IDisposable
    {
        /// <summary>
        /// Appends one fixed entry to the caller's list, whose label is also its key, or leaves the
        /// list untouched; it never clears or reorders existing entries, so the caller decides
        /// where the entry lands by when it calls this.
        /// </summary>
        private void AddVertragspartnerClientEV(List<BT_AuswahlEintrag<string>> _liste, BT_Produkt _produkt)
        {
            // The current user must hold this right; without it the list is not changed at all,
            // whatever the product variant is.
            if (AktuellerBenutzer.IstRechtVorhanden(Benutzerverwaltung.API.BT_Rechtezugriff.L_AntragsbegleitscheinFGFinanz))
            {
                // Uses the product's own variant first and falls back to the main insurance's
                // variant; if the product has neither a variant nor a main insurance, variante
                // stays null and nothing is added.
                BT_EnumVarianteBasis variante = _produkt.Variante ?? (_produkt.GetHauptVersicherung() != null ? _produkt.GetHauptVersicherung().Variante : null);
                if (variante != null)
                {
                    // Compares the Wert of the variant with the Wert of each of the three
                    // discounted-tariff variants, so a match on any one of them adds the entry.
                    if (variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K1.Wert)
                        || variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K2.Wert)
                        || variante.Wert.Equals(BT_EnumVarianteErweitert.RabattierterTarif_K3.Wert))
                    {
                        _liste.Add(new BT_AuswahlEintrag<string>("Client e.V.", "Client e.V."));
                    }                                    
                }
            }            
        }

        #region Beziehung Kontakt min. 1 VP Leben
        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BeziehungVertragspartner.
        /// </summary>        
        public static List<BT_AuswahlEintrag<string>> BeziehungVertragspartner()
        {
            // Wrapper that copies each entry of BeziehungVertragspartnerListe, taking the key's
            // ToString() text as the new key and keeping the label.
            return BeziehungVertragspartnerListe().Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BeziehungVertragspartner.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> BeziehungVertragspartnerListe()
        {
            // Fixed list of three membership relations; it reads no application state, so every
            // call returns the same keys in the same order.
            List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();
            liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Mitgliedsstatus.Versicherungsnehmer.ToString(), "Versicherungsnehmer ist Mitarbeiter/Mitglied"));
            liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Mitgliedsstatus.VersichertePerson.ToString(), "versicherte Person ist Mitarbeiter/Mitglied"));
            liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Mitgliedsstatus.Familienangehoeriger.ToString(), "versicherte Person ist Familienangehöriger eines Mitarbeiters/Mitglieds"));

            return liste;
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BeziehungVertragspartner.
        /// </summary>        
        public static List<BT_AuswahlEintrag<string>> BeziehungVertragspartnerBav(BT_TAA _taa)
        {
            // Same projection as BeziehungVertragspartner, but over the list built for the
            // company-pension case.
            return BeziehungVertragspartnerListeBav(_taa).Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BeziehungVertragspartner.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> BeziehungVertragspartnerListeBav(BT_TAA _taa)
        {
            // Offers two entries where BeziehungVertragspartnerListe offers three: there is no
            // family-member option, and the labels refer to the contract partner.
            List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();
            liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Mitgliedsstatus.Versicherungsnehmer.ToString(), "Versicherungsnehmer ist Mitarbeiter/Mitglied des Vertragspartners"));
            liste.Add(new BT_AuswahlEintrag<string>(BT_ST_Mitgliedsstatus.VersichertePerson.ToString(), "versicherte Person ist Mitarbeiter des Vertragspartners"));

            return liste;
        }

        #endregion

        #region Bezugsrechte BV Leben Tod

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BezugsrechtTod.
        /// </summary>
        /// <returns>Resultierende Auswahlliste</returns>
        public List<BT_AuswahlEintrag<string>> BezugsrechtTod()
        {
            // Turns the typed beneficiary list into string keys; the keys are the ToString() text
            // of each BT_ST_Bezugsrecht value, so the order and the conditions are the same as in
            // BezugsrechtListeTod.
            return BezugsrechtListeTod().Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BezugsrechtTod.
        /// </summary>
        /// <returns>Resultierende Auswahlliste</returns>
        public List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>> BezugsrechtListeTod()
        {
            // Stays empty when the application has no main insurance, so callers must handle an
            // empty list.
            List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>> Liste = new List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>>();

            // Only the first life elementary product whose IstHauptversicherung compares equal to
            // true drives the choice; further products are ignored.
            BT_Elementarprodukt element = Antrag.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true);

            if (element != null)
            {
                // This check comes before all product-kind checks, so a Riester or basic-pension
                // application never reaches the branches below, even if the element also matches
                // one of them.
                if (Antrag.HatRiesterOderBasis())
                {
                    // A basic pension offers a single entry, Individuell_9, with a label that
                    // refers to the tariff conditions instead of free input.
                    if (element.IstBasisRente())
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "Hinterbliebene gemäß §1 Tarifbedingungen"));
                    }
                    else
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.EhepartnerZumZeitpunkt_3, "Ehegatte der VP, mit dem sie bei ihrem Ableben verheiratet war"));
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                    }
                }
                else if (element.IstBieneMaja())
                {
                    // The three sub-kinds here each yield a fixed list; only the last else branch
                    // depends on who the policyholder is.
                    if (element.IstJuniorSchutzBriefOhneVersorger())
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.ElternDesVersicherten, "Eltern des Versicherten Kindes"));
                    }
                    else if (element.IstJuniorSchutzBriefEinVersorger())
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.UeberlebendeVersichertePerson, "Versicherter Versorger"));
                    }
                    else if (element.IstSchuelerSchutzBrief())
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.ElternDesVersicherten, "Eltern des Versicherten"));
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.GesetzlicheErbfolge_5, "nach gesetzlicher Erbfolge"));
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                    }
                    else
                    {
                        // The policyholder entry is offered only when the policyholder is not the
                        // first insured person. Example: if both are the same partner, this branch
                        // yields three entries (spouse, legal succession, individual); otherwise
                        // four, with the policyholder first.
                        if (!TAA.PersonIstErsteVP(TAA.Versicherungsnehmer.PartnerID))
                        {
                            Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                        }

                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.EhepartnerZumZeitpunkt_3, "Ehegatte der VP, mit dem sie bei ihrem Ableben verheiratet war"));
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.GesetzlicheErbfolge_5, "nach gesetzlicher Erbfolge"));
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                    }
                }
                else if (element.HatVerbundeneLeben())
                {
                    
                    // Same rule as for the other product kinds: the policyholder is offered as
                    // beneficiary only when not the first insured person.
                    if (!TAA.PersonIstErsteVP(TAA.Versicherungsnehmer.PartnerID))
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                    }

                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.EhepartnerZumZeitpunkt_3, "Ehegatte der VP, mit dem sie bei ihrem Ableben verheiratet war"));

                    // Looks up the main insurance again, this time through TAA instead of Antrag,
                    // and adds the surviving-insured-person entry only when a co-insured person is
                    // set. Example: policyholder is the first insured person and a co-insured
                    // person exists, which gives spouse, surviving insured person, legal
                    // succession and individual.
                    if (TAA.GetLebenElementarProdukte().FirstOrDefault(ep => ep.IstHauptversicherung == true).MitversichertePerson != null)
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.UeberlebendeVersichertePerson, "überlebende versicherte Person"));
                    }

                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.GesetzlicheErbfolge_5, "nach gesetzlicher Erbfolge"));
                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                }
                else if (element.IstSterbegeld())
                {
                    // Funeral-benefit products get only the free individual entry.
                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                }
                else if (element.IstWertkonto())
                {
                    // Uses the same key as the policyholder entry elsewhere but labels it as
                    // employer, so a stored Versicherungsnehmer_1 can carry either label depending
                    // on the product kind.
                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Arbeitgeber"));
                }
                else
                {
                    // Default for every other main insurance: the same rule and entries as the
                    // last else branch of the IstBieneMaja case.
                    if (!TAA.PersonIstErsteVP(TAA.Versicherungsnehmer.PartnerID))
                    {
                        Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Versicherungsnehmer_1, "Versicherungsnehmer"));
                    }

                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.EhepartnerZumZeitpunkt_3, "Ehegatte der VP, mit dem sie bei ihrem Ableben verheiratet war"));
                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.GesetzlicheErbfolge_5, "nach gesetzlicher Erbfolge"));
                    Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));
                }
            }

            return Liste;
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BezugsrechtTodBestattung.
        /// </summary>
        /// <returns>Resultierende Auswahlliste</returns>        
        public List<BT_AuswahlEintrag<string>> BezugsrechtTodBestattung()
        {
            // The keys here are plain string literals, not enum text, so code that evaluates the
            // selection has to match these exact strings.
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>("IndividuellKuraturium", "Kuratorium Deutsche Bestattungskultur e. V. unwiderruflich"),
                new BT_AuswahlEintrag<string>("IndividuellBestatter", "Zuletzt genannter Wunschbestatter unwiderruflich")
            };
        }
        #endregion

        #region BV Leben Bestattung
        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BezugsrechtTodRisikoBasisrente.
        /// </summary>
        /// <returns>Resultierende Auswahlliste</returns>
        public List<BT_AuswahlEintrag<string>> BezugsrechtTodRisikoBasisrente()
        {
            // String-keyed form of BezugsrechtListeTodRisikoBasisrente, built by the same
            // ToString() projection as the other wrappers.
            return BezugsrechtListeTodRisikoBasisrente().Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt BezugsrechtTodRisikoBasisrente.
        /// </summary>
        /// <returns>Resultierende Auswahlliste</returns>
        public List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>> BezugsrechtListeTodRisikoBasisrente()
        {
            // Reads no application state; it always returns the spouse entry followed by the
            // individual entry.
            List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>> Liste = new List<BT_AuswahlEintrag<BT_ST_Bezugsrecht>>();

            Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.EhepartnerZumZeitpunkt_3, "Ehegatte der versicherten Person"));
            Liste.Add(new BT_AuswahlEintrag<BT_ST_Bezugsrecht>(BT_ST_Bezugsrecht.Individuell_9, "individuelle Angabe"));

            return Liste;
        }
        #endregion

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt KindergeldberechtigterZulagenberechtigter.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Kindergeldberechtigter()
        {
            // Fixed two-entry list; the first entry uses the same text for key and label, the
            // second uses a key without a space.
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>("Zulagenberechtigter", "Zulagenberechtigter"),
                new BT_AuswahlEintrag<string>("anderePerson", "andere Person"),
            };
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt Waehrungliste.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Waehrungliste()
        {
            // Ten currency entries; each key is the ToString() text of a BT_ST_Waehrungsschluessel
            // value and each label comes from BT_EnumToString.WaehrungKomplettTexte for that same
            // value, so key and label always belong to one currency.
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.DeutscheMark_DEM.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.DeutscheMark_DEM)), //-- 5
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.Euro.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.Euro)), //-- 21
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.BritischesPfund_GBP.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.BritischesPfund_GBP)), //22
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.NorwegischeKrone_NOK.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.NorwegischeKrone_NOK)), //33
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.SchwedischeKrone_SEK.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.SchwedischeKrone_SEK)),//41
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.SchweizerFranken_CHF.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.SchweizerFranken_CHF)), //46
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.DaenischeKrone_DKK.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.DaenischeKrone_DKK)), //73
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.OesterreichischerSchilling_ATS.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.OesterreichischerSchilling_ATS)), //108
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.BelgischerFranc_BEF.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.BelgischerFranc_BEF)), //128
                new BT_AuswahlEintrag<string>(BT_ST_Waehrungsschluessel.FranzoesischeFranc_FRF.ToString(), BT_EnumToString.WaehrungKomplettTexte(BT_ST_Waehrungsschluessel.FranzoesischeFranc_FRF))  //149
            };
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt PauschleEinwilligungserklaerung.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> PauschleEinwilligungserklaerung()
        {
            // Offers a blanket consent, a case-by-case consent and no answer; the keys are the
            // ToString() text of BT_ST_Widerspruchsmoeglichkeit values.
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>(BT_ST_Widerspruchsmoeglichkeit.Pauschal.ToString(),
                    "pauschale Schweigepflichtentbindung (Möglichkeit 2.1.I.)"),
                new BT_AuswahlEintrag<string>(BT_ST_Widerspruchsmoeglichkeit.Einzelfall.ToString(),
                    "Einzelfalleinwilligung (Möglichkeit 2.1.II)"),
                new BT_AuswahlEintrag<string>(BT_ST_Widerspruchsmoeglichkeit.keineAngabe.ToString(), "keine Angabe")
            };
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt PauschleEinwilligungserklaerungTodesfall.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> PauschleEinwilligungserklaerungTodesfall()
        {
            // The death-case variant leaves out the case-by-case option, so only Pauschal and
            // keineAngabe can be chosen here.
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>(BT_ST_Widerspruchsmoeglichkeit.Pauschal.ToString(),
                    "pauschale Schweigepflichtentbindung (Möglichkeit 2.2)"),
                new BT_AuswahlEintrag<string>(BT_ST_Widerspruchsmoeglichkeit.keineAngabe.ToString(), "keine Angabe")
            };
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt Datenschutzerklärung.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Datenschutzerklaerung()
        {
             // String-keyed form of DatenschutzerklaerungKenntnisnahmeListe, built by the same
             // ToString() projection.
             return DatenschutzerklaerungKenntnisnahmeListe().Select(_eintrag => new BT_AuswahlEintrag<string>(_eintrag.Schluessel.ToString(), _eintrag.Wert)).ToList();
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für den Auswahlmenüpunkt Datenschutzerklärung.
        /// </summary>
        public static List<BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>> DatenschutzerklaerungKenntnisnahmeListe()
        {
            // Two fixed ways of taking note of the privacy statement, keyed by
            // BT_ST_DatenschutzerklaerungKenntnisnahme values.
            return new List<BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>>()
            {
                new BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>(BT_ST_DatenschutzerklaerungKenntnisnahme.Aushaendigung, "Aushändigung an Arbeitnehmer"),
                new BT_AuswahlEintrag<BT_ST_DatenschutzerklaerungKenntnisnahme>(BT_ST_DatenschutzerklaerungKenntnisnahme.Einsicht, "Einsichtnahme im Personalbüro"),
            };
        }
    }
}
