/*
 * Fills print data for a life-insurance analysis report. One method builds a variable group for
 * the disability-needs block (template key "0_ABA6.2", report variant 740) and appends it to
 * m_variantenListe. The other methods return text snippets for mandatory text blocks. Those
 * snippets are chosen from the class-level _aktion flags and from product type checks, always in a
 * fixed order where the first match wins. Where the text methods test action flags, those tests
 * run before the product checks, so an active action outranks the product type.
 */
using SYRIVO.Net.BL.BasisDruck;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.VersorgungBasis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Druck;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global;
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM;
using SYRIVO.Net.BL.Benutzerverwaltung;

namespace SYRIVO.Net.BL.LebenDruck
{
    /// <summary>
    /// Klasse für den Druck des Leben REST Analyse
    /// </summary>
    public partial class BT_LebenDruck : BT_LebenBasis
    {
        #region Methoden
        /// <summary>
        /// Methode für den Baustein Versicherungsbedarf
        /// </summary>
        /// <param name="_prod">Das Produkt, zu dem dieser Baustein gehört</param>
        /// <param name="_druckInfFuss">Der Fuss zu diesem Baustein</param>
        /// <param name="_anhaengen">Gibt an ob diese Gruppe einer letzung hinzugefügt ist</param>
        public void AnhaengenBausteinBT000_300_EAB_A6(BT_Produkt _prod, BT_DruckInfo _druckInfFuss, Boolean _anhaengen)
        {
            BT_DruckInfoGruppen buzVarianten = null;
            // The insured person of the main insurance, looked up in PartnerListe. It is read only
            // in the data branch below; the blank-form branch never touches it.
            BT_Person pVP = _prod.GetVersichertePersonHV(PartnerListe);

            // The template key and VariantenNrInReport 740 together decide which report variant
            // these variables are merged into.
            buzVarianten =
                new BT_DruckInfoGruppen("0_ABA6.2")
                {
                    VariantenNrInReport = 740
                };
            // The footer passed in is attached to this group, so it prints with this block.
            buzVarianten.FussBaustein = _druckInfFuss;

            List<BT_DruckVarWert> buz6_variablenListe = new List<BT_DruckVarWert>();
            // The list is attached before it is filled. The group holds a reference to the same
            // list, so every Add below shows up in the group without being assigned again.
            buzVarianten.VariablenListe = buz6_variablenListe;
            // Only when _anhaengen is set is the group marked as last block and appended to the
            // previous group; otherwise both flags keep their defaults.
            if (_anhaengen)
            {
                buzVarianten.LetzterBausteinInGruppe = true; 
                buzVarianten.AnGruppeAnhaengen = true;
            }


            // Chooses the blank form when the analysis was done separately and no
            // BT_BestandsaktionDaten entry exists, when the analysis is not wanted, or when
            // _aktion301 is set. NichtGewuenscht != false is also true when
            // AnalysePartnerDatenKunde is null or NichtGewuenscht is null. So the else branch runs
            // only with a non-null AnalysePartnerDatenKunde whose NichtGewuenscht is false, which
            // is why it dereferences that object without checks.
            if ((this.AnalysePartnerDatenKunde?.SeparatDurchgefuehrt == true && this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() == null) || this.AnalysePartnerDatenKunde?.NichtGewuenscht != false || _aktion301)
            {
                // Blank branch: every variable stays an empty fillable form field, except
                // "vollhalb", which is fixed to "volle". Amount fields get width 550, source
                // fields 655, and the short fields narrower widths. The KBruttoBuz/KNettoBuz
                // checkboxes are not added here.
                buz6_variablenListe.Add(new BT_DruckVarWert("vollhalb", "volle"));
                buz6_variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("VWunschBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("GRVBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("BAVBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("OedBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("PrivatBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("LueckeBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("AlterBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("BAVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("PrivatQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("KTGabWoche", "") { FormularfeldBleiben = true, FeldBreite = 80 });
                buz6_variablenListe.Add(new BT_DruckVarWert("KTG", "") { FormularfeldBleiben = true, FeldBreite = 290 });
                buz6_variablenListe.Add(new BT_DruckVarWert("KVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("Kundenwunsch", "") { FormularfeldBleiben = true, FeldBreite = 240 });
                buz6_variablenListe.Add(new BT_DruckVarWert("Wunschalter", "") { FormularfeldBleiben = true, FeldBreite = 80 });
            }
            else
            {
                // Data branch: the two checkboxes are always set with the values 1 and 0, whatever
                // data follows.
                buz6_variablenListe.Add(new BT_DruckVarWert("KBruttoBuz", 1) { Checkbox = true });
                buz6_variablenListe.Add(new BT_DruckVarWert("KNettoBuz", 0) { Checkbox = true });

                // versBasis is used only in the public-service case to compute the statutory
                // reduced-earning-capacity pension.
                BT_VersorgungBasis versBasis = new BT_VersorgungBasis(base.Daten);
                // Statutory retirement provision, which may be null. Besides the Beamter and
                // default cases, it also feeds the emptiness tests for LueckeBuz and AlterBuz at
                // the end.
                BT_GesetzlicherVersorgungsbaustein gesetzlicheVersorgung = this.AnalysePartnerDatenKunde.GetGesetzlicheVersorgung(BT_ST_Versorgungsart.Alter);
                // Stays 0 unless a gross monthly income is found, which in turn makes the gap
                // below 0.
                Decimal einkommen = 0;
                BT_Versorgungsbaustein wunschVersorgung;
                // Weighting for the private pension sum; Gesamt unless the inflation view switches
                // it further down.
                BT_GewichteterWert mitInflation = BT_GewichteterWert.Gesamt;

                // Only the first Einkommen entry is read. Fallback pattern used throughout: no
                // partner analysis data for the person gives a fillable field, while existing data
                // with no value gives a plain empty text.
                if (pVP.Einkommen != null && pVP.Einkommen.Count > 0 && pVP.Einkommen[0].Bruttomonatseinkommen != null)
                {
                    // "N2" formats with two decimals and group separators of the current culture,
                    // e.g. 3500 becomes "3.500,00" under de-DE or "3,500.00" under en-US.
                    buz6_variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", pVP.Einkommen[0].Bruttomonatseinkommen.Value.ToString("N2")));
                    einkommen = pVP.Einkommen[0].Bruttomonatseinkommen ?? 0;
                }
                else if (pVP.GetAnalysePartnerDaten() == null)
                    buz6_variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                else
                    buz6_variablenListe.Add(new BT_DruckVarWert("EinkommenBuz", ""));


                // The wished retirement provision, formatted and with the same three-way fallback
                // as the income.
                wunschVersorgung = this.AnalysePartnerDatenKunde.GetGewuenschteVersorgung(BT_ST_Versorgungsart.Alter);
                if (wunschVersorgung != null && wunschVersorgung.Wert != null)
                    buz6_variablenListe.Add(new BT_DruckVarWert("VWunschBuz", wunschVersorgung.Wert.Value.ToString("N2")));
                else if (pVP.GetAnalysePartnerDaten() == null)
                    buz6_variablenListe.Add(new BT_DruckVarWert("VWunschBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                else
                    buz6_variablenListe.Add(new BT_DruckVarWert("VWunschBuz", "")); 

                // Three exclusive cases checked in this order: public service, civil servant,
                // everyone else. A person for whom both IstOeffentlicherDienst and IstBeamter hold
                // is treated as public service. Each case sets vollhalb and all six
                // GRV/Oed/Beamten value and source variables, so the variable set is the same
                // whichever case applies.
                if (pVP.IstOeffentlicherDienst())
                {
                    // With BUVorsorgeartVorgabe AltausBUHalbeRente the half statutory pension is
                    // printed, otherwise the full one. In both, GRVBuz comes from versBasis rather
                    // than from gesetzlicheVersorgung, and OedBuz is the monthly retirement
                    // provision with legal form AnspruchsgrundlageEKZugewiesen.
                    if (this.AnalysePartnerDatenKunde.BUVorsorgeartVorgabe == BT_ST_BUVorsorgeart.AltausBUHalbeRente)
                    {
                        buz6_variablenListe.Add(new BT_DruckVarWert("vollhalb", "halbe"));
                        buz6_variablenListe.Add(new BT_DruckVarWert("GRVBuz", versBasis.MtlGesetzlicheHalbeErwerbsminderungsRenteKunde().ToString("N2")));
                        buz6_variablenListe.Add(new BT_DruckVarWert("OedBuz", this.AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.AnspruchsgrundlageEKZugewiesen).ToString("N2")));
                        
                    }
                    else
                    {
                        buz6_variablenListe.Add(new BT_DruckVarWert("vollhalb", "volle"));
                        buz6_variablenListe.Add(new BT_DruckVarWert("GRVBuz", versBasis.MtlGesetzlicheVolleErwerbsminderungsRenteKunde().ToString("N2")));
                        buz6_variablenListe.Add(new BT_DruckVarWert("OedBuz", this.AnalysePartnerDatenKunde.GetMonatlicheVersorgung(BT_ST_Versorgungsart.Alter, BT_ST_RechtlicheGestaltung.AnspruchsgrundlageEKZugewiesen).ToString("N2")));
                    }

                    // The public-service source fields stay fillable, while the civil-servant
                    // fields print nothing.
                    buz6_variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                    buz6_variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                    buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenQuelleBuz", ""));
                }
                else if (pVP.IstBeamter())
                {
                    buz6_variablenListe.Add(new BT_DruckVarWert("vollhalb", "volle"));
                    // A statutory entry without Wert leaves a fillable field. Unlike the other
                    // amounts, this one carries an " EUR" suffix.
                    if (gesetzlicheVersorgung != null && gesetzlicheVersorgung.Wert != null)
                        buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenBuz", gesetzlicheVersorgung.Wert.Value.ToString("N2") + " EUR"));
                    else
                        buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });

                    // The source text is Beschreibung; a whitespace-only description counts as
                    // missing and leaves a fillable field.
                    if (gesetzlicheVersorgung == null || String.IsNullOrWhiteSpace(gesetzlicheVersorgung.Beschreibung))
                        buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                    else
                        buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenQuelleBuz", gesetzlicheVersorgung.Beschreibung));

                    // The statutory and public-service fields are set to plain empty so they print
                    // nothing for a civil servant.
                    buz6_variablenListe.Add(new BT_DruckVarWert("GRVBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("OedBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", ""));
                }
                else
                {
                    // Default case: the same logic as the civil-servant case, but writing into the
                    // GRV fields, again with the " EUR" suffix on the amount.
                    buz6_variablenListe.Add(new BT_DruckVarWert("vollhalb", "volle"));
                    if (gesetzlicheVersorgung != null && gesetzlicheVersorgung.Wert != null)
                        buz6_variablenListe.Add(new BT_DruckVarWert("GRVBuz", gesetzlicheVersorgung.Wert.Value.ToString("N2") + " EUR"));
                    else
                        buz6_variablenListe.Add(new BT_DruckVarWert("GRVBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });

                    if (gesetzlicheVersorgung == null || String.IsNullOrWhiteSpace(gesetzlicheVersorgung.Beschreibung))
                        buz6_variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                    else
                        buz6_variablenListe.Add(new BT_DruckVarWert("GRVQuelleBuz", gesetzlicheVersorgung.Beschreibung));
                    buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("BeamtenQuelleBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("OedBuz", ""));
                    buz6_variablenListe.Add(new BT_DruckVarWert("OedQuelleBuz", ""));
                }

                // Comparing with true covers a null setting, which keeps Gesamt. The choice
                // affects only the private pension sum below.
                if (Voreinstellungsdaten.Inflationsbetrachtung == true)
                    mitInflation = BT_GewichteterWert.MitInflation;

                // The company pension comes from the person's partner analysis data; BAVQuelleBuz
                // is always left fillable in this branch.
                if (pVP.GetAnalysePartnerDaten() != null)
                    buz6_variablenListe.Add(new BT_DruckVarWert("BAVBuz", pVP.GetAnalysePartnerDaten().GetMonatlicheBavVersorgung(BT_ST_Versorgungsart.Alter).ToString("N2")));
                else
                    buz6_variablenListe.Add(new BT_DruckVarWert("BAVBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                buz6_variablenListe.Add(new BT_DruckVarWert("BAVQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });

                // The private pension is the sum over three legal forms (Risikoversorgung,
                // Sparvertrag, Rentenvertrag) using the chosen weighting. For example, 200 + 150 +
                // 0 prints "350,00" under de-DE. The Add at the end of the last sum line writes
                // it.
                if (pVP.GetAnalysePartnerDaten() != null)
                {
                    Decimal privatPension;
                    privatPension = 0;
                    privatPension = BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(pVP.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.Risikoversorgung, mitInflation, BT_ST_Versorgungsart.Alter);
                    privatPension += BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(pVP.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.Sparvertrag, mitInflation, BT_ST_Versorgungsart.Alter);
                    privatPension += BT_DMErweiterungenAnalysePartnerDaten.GetWertVorhandeneVersorgung(pVP.GetAnalysePartnerDaten(), BT_ST_RechtlicheGestaltung.Rentenvertrag, mitInflation, BT_ST_Versorgungsart.Alter); buz6_variablenListe.Add(new BT_DruckVarWert("PrivatBuz", privatPension.ToString("N2")));
                }
                else
                    buz6_variablenListe.Add(new BT_DruckVarWert("PrivatBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });

                // Unlike the blank branch, the sick-pay and wish fields are printed plain empty
                // here, not as fillable fields.
                buz6_variablenListe.Add(new BT_DruckVarWert("PrivatQuelleBuz", "") { FormularfeldBleiben = true, FeldBreite = 655 });
                buz6_variablenListe.Add(new BT_DruckVarWert("KTGabWoche", ""));
                buz6_variablenListe.Add(new BT_DruckVarWert("KTG", ""));
                buz6_variablenListe.Add(new BT_DruckVarWert("KVQuelleBuz", ""));
                buz6_variablenListe.Add(new BT_DruckVarWert("Kundenwunsch", ""));
                buz6_variablenListe.Add(new BT_DruckVarWert("Wunschalter", ""));

                // Gap = income minus gross retirement provision total, clamped at 0. For example,
                // income 4000 and sum 2500 give 1500; income 2000 and sum 2500 give 0; with no
                // income found, einkommen is 0 and the gap is 0.
                Decimal summe = this.AnalysePartnerDatenKunde.GetBruttoVersorgungsSumme(BT_ST_Versorgungsart.Alter);
                Decimal offen = einkommen > summe ? einkommen - summe : 0;

                // The field is fillable only when both partner data and the statutory provision
                // are missing; otherwise the gap prints even when it is 0,00.
                if (pVP.GetAnalysePartnerDaten() == null && gesetzlicheVersorgung == null)
                    buz6_variablenListe.Add(new BT_DruckVarWert("LueckeBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                else
                    buz6_variablenListe.Add(new BT_DruckVarWert("LueckeBuz", offen.ToString("N2")));

                // Fillable only when partner data, statutory provision and wished retirement age
                // are all missing. Otherwise the wished age prints, or plain empty text if no age
                // is set.
                if (pVP.GetAnalysePartnerDaten() == null && gesetzlicheVersorgung == null && !this.AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.HasValue)
                    buz6_variablenListe.Add(new BT_DruckVarWert("AlterBuz", "") { FormularfeldBleiben = true, FeldBreite = 550 });
                else
                    buz6_variablenListe.Add(this.AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.HasValue == true ? new BT_DruckVarWert("AlterBuz", this.AnalysePartnerDatenKunde.GewuenschtesRentenbeginnAlter.Value.ToString()) : new BT_DruckVarWert("AlterBuz", ""));
            }
            // The group is appended in both branches and whatever _anhaengen is.
            m_variantenListe.Add(buzVarianten);
        }
        /// <summary>
        /// Methode für den Pflichttextbaustein Z0
        /// </summary>
        /// <param name="_prod">Das Produkt, zu dem dieser Baustein gehört</param>
        /// <returns>Ergebnis des Bausteins</returns>
        public String LiefereTextVariableBT000_300_Z0a_neu(BT_Produkt _prod)
        {
            // Action flags are tested first and the first match wins, so e.g. _aktion103 beats
            // _aktion301. Several actions map to the same phrase. Only if no flag is set are the
            // product checks run in this order, with "" when nothing matches.
            if (_aktion201)
            {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            else if (_aktion202 || _aktion206)
            {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            else if (_aktion104 || _aktion107 || _aktion208)
            {
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            else if (_aktion103)
            {
                return "zur Absicherung des Pflegefalls";
            }
            else if (_aktion301)
            {
                return "für eine Zuzahlung zum bestehenden BasisRenten-Vertrag";
            }
            else if (_aktion210)
            {
                // After the action flags, order decides for products matching several checks.
                // HatSBUWechseloption is tested before IstLebensversicherung, so such a product
                // yields "Risiko-Lebensversicherung", not "PrivatLeben".
                return "zur bedarfsgerechten Überprüfung des bestehenden Versicherungsschutzes";
            }
            else if (_prod.IstZulagenRente())
                return "ZulagenRente";

            else if (_prod.IstBasisRente())
                return "BasisRente";

            else if (_prod.IstBieneMaja())
                return "Biene Maja Schutz Brief";

            else if (_prod.IstRententarif())
                return "PrivatRente";

            else if (_prod.IstBestattungsvorsorge())
                return "Bestattungsvorsorge";

            else if (_prod.IstVWL())
                return "Vermögenswirksame Leistungen";

            else if (_prod.GetHauptVersicherung().HatSBUWechseloption())
                return "Risiko-Lebensversicherung";

            else if (_prod.IstLebensversicherung())
                return "PrivatLeben";

            else if (_prod.IstIbu() || _prod.IstSbu() || _prod.GetHauptVersicherung().IstSgu())
                return "Absicherung der Arbeitskraft";

            else if (_prod.IstPflegeRente())
                return "PflegeRente";

            else if (_prod.IstWertkonto())
                return "MUSTERVERSICHERUNG Wertkonto";

            else if (_prod.HatLeistungsdepot())
                return "Leistungsdepot";

            else if (_prod.IstNES())
                return "ErnstfallSchutz";
            else
                return "";
        }
        /// <summary>
        /// Methode für den Pflichttextbaustein Z0
        /// </summary>
        /// <param name="_produkt">Das Produkt, zu dem dieser Baustein gehört</param>
        /// <returns>Ergebnis des Bausteins</returns>
        public String LiefereTextVariableBT000_300_Z0b_neu(BT_Produkt _produkt)
        {
            // Only the existence of a BT_BestandsaktionDaten entry matters. Without one the result
            // is "" regardless of any action flag.
            if (this.Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().LastOrDefault() == null)
            {
                return "";
            }
            else
            {
                // Flags are tested in this order; _aktion103 and _aktion301 have no text here and
                // end in the final "".
                if (_aktion201)
                {
                    return "Absicherung der Altersrente und der Arbeitskraft";
                                       
                }
                else if (_aktion202 || _aktion206)
                {
                    return "Absicherung der Altersrente";
                    
                }
                else if (_aktion104 || _aktion107 || _aktion208)
                {
                    return "Absicherung von Berufsunfähigkeit, schwerer Erkrankung, im Krankheits- und Pflegefall";
                    
                }
                else if (_aktion210)
                {
                    return "Absicherung von Berufsunfähigkeit und im Pflegefall";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Methode für den Pflichttextbaustein Z1
        /// </summary>
        /// <param name="_prod">Das Produkt, zu dem dieser Baustein gehört</param>
        /// <param name="_vpTod">die versicherte Tod</param>
        /// <returns>Ergebnis des Bausteins</returns>
        public String LiefereTextVariableBT000_300_Z1_neu(BT_Produkt _prod, BT_Person _vpTod = null)
        {
            // Every branch below assigns text, so the initial value is never returned as is.
            String text = "";
            //auslesen des versorgten und 1. Versorgers
            BT_Person pVP = _prod.GetVersichertePersonHV(PartnerListe);
            // The co-insured person; only whether it is null matters, and only for non-BieneMaja
            // products.
            BT_Person pVP1 = _prod.GetMitVersichertePersonHV(PartnerListe);

            //Wenn bei kapital = "Vertragspartner"
            if (_prod.IstKapitalisierungsTarif())
            {
                // Capitalisation tariffs are checked first, so they get "Vertragspartner" even if
                // the BieneMaja check would also match.
                text = "Vertragspartner";
            }
            //Wenn BieneMaja
            else if (_prod.IstBieneMaja())
            {
                //wenn VP von der Hinterbliebenenversorgung gefunden wird
                if (_vpTod != null)
                {
                    //Wenn der Versicherungsnehmer gleich der versicherten Person ist
                    if (this.VersicherungsNehmer != null && this.VersicherungsNehmer.PartnerID == _vpTod.PartnerID)
                    {
                        // Compared by PartnerID; a missing VersicherungsNehmer counts as a
                        // different person and yields the shorter text.
                        text = "Versicherungsnehmer und versicherter 1. Versorger";
                    }
                    //ansonsten ist der Versicherungsnehmer nicht der Versorgter
                    else
                    {
                        text = "Versicherter 1.Versorger";
                    }
                }
                //ansonsten wird nach dem Versorger des Elementarproduktes gesucht
                else
                {
                    //Wenn Elementarprodukt des Endungen als Masterveträge sind 
                    if (this.TarifEndung(_elProdHv, 1) == 6)
                    {
                        //Wenn der Versicherungsnehmer gleich der versicherten Person ist
                        if (this.VersicherungsNehmer != null && this.VersicherungsNehmer.PartnerID == pVP.PartnerID)
                        {
                            // Same policyholder comparison as above, but against the insured
                            // person of the main insurance instead of _vpTod.
                            text = "Versicherungsnehmer und versicherter Versorger";
                        }
                        //ansonsten ist der Vertragspartner nicht der Versorger
                        else
                        {
                            text = "Versicherter Versorger";
                        }
                    }
                    //ansonsten ist des ein Tarif der nicht Masterversträge sind
                    else
                    {
                        //Wenn der Versicherungsnehmer gleich der versicherten Person ist
                        if (this.VersicherungsNehmer != null && this.VersicherungsNehmer.PartnerID == pVP.PartnerID)
                        {
                            text = "Versicherungsnehmer und versicherte Person";
                        }
                        //ansonsten ist der Vertragspartner nicht die versorgte Person
                        else
                        {
                            text = "Versicherte Person";
                        }
                    }
                }
            }
            //ansonsten ist es kein BieneMaja product
            else
            {
                //Wenn der Versicherungsnehmer gleich der versicherten Person ist
                if (this.VersicherungsNehmer != null && this.VersicherungsNehmer.PartnerID == pVP.PartnerID)
                {
                    //haben wirauch eine 1. versicherte Person
                    if (pVP1 != null)
                    {
                        // The numbered "1." wording appears only when a co-insured person exists.
                        text = "Versicherungsnehmer und 1. versicherte Person";
                    }
                    //ansonsten ist nur der Versicherungsnehmer vorhanden
                    else
                    {
                        text = "Versicherungsnehmer und versicherte Person";
                    }
                }
                //ansonsten ist der Versicherungsnehmer nicht die versorgte Person
                else
                {
                    //wenn es ein weiteren versicherten Person gibt
                    if (pVP1 != null)
                    {
                        // Policyholder differs from the insured person, but a co-insured person
                        // exists, so the insured one is called the first.
                        text = "1. versicherte Person";
                    }
                    //ansonsten haben wir nur einen VP
                    else
                    {
                        text = "Versicherte Person";
                    }
                }
            }
            return text;
        }
        /// <summary>
        /// Methode für den Pflichttextbaustein Z2
        /// </summary>
        /// <param name="_prod">Das Produkt, zu dem dieser Baustein gehört</param>
        /// <returns>Ergebnis des Bausteins</returns>
        public String LiefereTextVariableBT000_300_Z2_neu(BT_Produkt _prod)
        {
            // Any of these eight action flags gives the same phrase. _aktion301 is not among them,
            // so it falls through to the product checks.
            if (_aktion103 || _aktion104 || _aktion107 || _aktion201 || _aktion208 || _aktion202 || _aktion206 || _aktion210)
                return "Optimierung des Versicherungsschutzes";

            else if (_prod.IstBieneMaja())
                return "Kinderversorgung";

            else if (_prod.IstVWL())
                return "Anlage vermögenswirksamer Beiträge";

            else if (_prod.IstBestattungsvorsorge())
                return "Bestattungsvorsorge";

            else if (_prod.IstRententarif())
                return "Private Altersvorsorge";

            else if (_prod.IstLebensversicherung())
                return "Absicherung von Hinterbliebenen";

            else if (_prod.IstIbu() || _prod.IstSbu() || _prod.GetHauptVersicherung().IstSgu())
                return "Absicherung der Arbeitskraft";

            else if (_prod.IstPflegeRente())
                return "Absicherung für den Pflegefall";

            else if (_prod.IstWertkonto())
                return "Wertkonto";

            else if (_prod.IstKapitalisierungsTarif())
                return "Geldanlage";

            else if (_prod.IstNES())
                return "Absicherung bei schweren Erkrankungen";

            else
                return "";
        }

        /// <summary>
        /// Methode für den Pflichttextbaustein Z19
        /// </summary>
        /// <param name="_krankenProd">Das Krankenprodukt</param>
        /// <returns>Ergebnis des Bausteins</returns>
        public String LiefereTextVariableBT000_300_Z19_neu(BT_KrankenProdukt _krankenProd)
        {
            // A null product yields "".
            if (_krankenProd != null)
            {
                // Tariffs are found by TarifID. TG6 is tested first, then TA6, then TS6; if
                // several are present, the earliest in that order wins.
                BT_Tarif TA = _krankenProd.Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TA6").FirstOrDefault();
                BT_Tarif TS = _krankenProd.Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TS6").FirstOrDefault();

                if (_krankenProd.Elementarprodukt.OfType<BT_Tarif>().Where(p => p.TarifID == "TG6").FirstOrDefault() != null)
                    return "Krankentagegeld-Versicherung";

                else if (TA != null)
                    return "Zusätzliche Krankentagegeldversicherung für Arbeitnehmer";

                else if (TS != null)
                    return "Zusätzliche Krankentagegeldversicherung für Selbstständige";
            }
            // Also reached when none of the three tariffs is present.
            return "";
        }
        #endregion
    }
}
