/*
 * Builds blocks of screen output for a life-insurance offer by appending display rows from
 * BT_BildschirmausgabeFabrik to a list the caller passes in. The blocks cover profit and initial
 * pension rows, a value-growth line, the initial versus guaranteed monthly pension, the
 * dynamic-increase heading, pension-increase wording, the disability-cover heading, the survivor
 * pension and funeral provision. Each method reads the element product it is given, or members of
 * this partial class such as PartnerListe, MitVersichertePerson, LebenProdukt and
 * VersichertePerson. The order of the Add calls is the order on screen. Many blocks add nothing
 * when their condition fails. BausteinHinterbliebenenRente ends by calling
 * BausteinRentensteigerung, which builds its wording through
 * GetErhoehungJeweilsGueltigenUeberschusssatzText.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;
using SYRIVO.Net.BL.Druckausgabesteuerung;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.LebenOF;
using SYRIVO.Net.BL.LebenOF.Rechner.Bestattungsvorsorge;
using SYRIVO.Net.BL.CytaVio;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using Unfall;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Tarifierung = SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenOF
{
    /// <summary>variante zu BT_Leben, die auf die Oberflächenausgabe umgestellt ist</summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {

        protected void BausteinGewinnRente(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv)
        {
            // Only double-invest immediate pensions get rows here; for any other main insurance
            // the list is left unchanged.
            if (_hv.IstDoppelInvestSofortRente())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Gewinnrente jährlich", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungErweitert.Gewinnrente)));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Anfangsrente jährlich", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente)));
                // Same value as the previous row, but with the monthly payment mode passed in, so
                // the monthly amount is shown next to the annual one.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Anfangsrente monatlich", _hv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente, BT_ST_Zahlungsweise.Monatlich_8)));
            }
        }

        public string BausteinTextMitWertsteigerung(BT_Elementarprodukt _hv, int _fussNoteCount)
        {
            // Stays empty when there is no projection rate, so the caller then receives an empty
            // string rather than null.
            var text = string.Empty;
            var hochrechnungszins = _hv.Hochrechnungszins;
            if (hochrechnungszins != null)
            {
                // The rate goes through a cast to int?, so it is shown as a whole number. The
                // footnote marker built from _fussNoteCount is followed by ')', which gives text
                // like "mit Wertsteigerung 6 % ¹)".
                text = "mit Wertsteigerung " + (int?) _hv.Hochrechnungszins + " % " +
                       BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")";

                // For investment-oriented pensions the rate applies only to the accumulation
                // phase, so a suffix says so.
                if (_hv.IstInvestmentorientierteRente_R())
                {
                    text += " vor Rentenbeginn";
                }
            }
            return text;
        }


        /// <summary>
        /// Baut eine Zeile auf, die die Wertsteigerung ausweist (falls vorhanden)
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_hv"></param>
        public void BausteinMitWertsteigerung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv, int _fussNoteCount = 1)
        {
            // A row is added even when BausteinTextMitWertsteigerung returns an empty string, so a
            // product without a projection rate still gets an empty heading row.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("",
                BausteinTextMitWertsteigerung(_hv, _fussNoteCount)));
        }
        public void AnfangsrenteGarantierente(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, int _fussNoteCount)
        {
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();
            
            if (hv.IstInvestmentorientierteRente_R())
            {
                // A missing duration becomes 0 years and is passed as such to both monthly pension
                // calculations.
                int dauerInJahren = hv.DauerInJahren() ?? 0;

                // Products carrying this attribute get no rows at all. Both rows share one
                // footnote marker, so one footnote explains both values.
                if (!hv.Produktattribut.Contains(BT_ST_Produktattribut.RN_ProteoV03_RFB_1))
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Anfangsrente mtl." + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")", GesamteRenteMtlMitBwr(_produkt, dauerInJahren)));
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("davon Garantierente mtl." + BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount) + ")", GarantierteRenteMtl(_produkt, dauerInJahren)));
                }
            }
        }

        public void AnfangsrenteGarantierenteAbrufphase(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _produkt, int _fussNoteCount, bool _istBeginn)
        {
            BT_Elementarprodukt hv = _produkt.GetHauptVersicherung();

            // When _istBeginn is true, 0 years is used so the values refer to the start of the
            // drawdown phase. Otherwise the drawdown-phase years are used, and a missing value
            // becomes 0.
            int abrufphaseJahre = _istBeginn ? 0 : hv.GetAbrufphaseJahre() ?? 0;

            string fussnote = BT_AllgemeineFunktionen.KonvertToHochgestelltString(_fussNoteCount);

            // The same product checks as in AnfangsrenteGarantierente, here joined in one
            // condition. The values come from the drawdown-phase calculations instead of the
            // duration-based ones.
            if (hv.IstInvestmentorientierteRente_R() && !hv.Produktattribut.Contains(BT_ST_Produktattribut.RN_ProteoV03_RFB_1))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("Anfangsrente mtl." + fussnote + ")", GesamteRenteAbrufphaseMitBwr(_produkt, abrufphaseJahre)));
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("davon Garantierente mtl." + fussnote + ")", GarantierteRenteAbrufphase(_produkt, abrufphaseJahre)));
            }
        }

        /// <summary>
        /// Erstellt zum angegebenen Elementarprodukt den Text aufgrund der Dynamik
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_ep"></param>
        /// <param name="_zusatzText">darf NULL sein</param>
        /// <param name="_bisAlter"></param>
        public void BausteinDynamik(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _ep, string _zusatzText = "", bool _bisAlter = false)
        {
            string tmpText = "";
            // End age and percentage are fetched up front even though the end age is only printed
            // when _bisAlter is set.
            int? dyn_Endalter = BT_DynamikEndalterHV.GetDynamikEndalter(_ep, PartnerListe);
            var dynProzentwert = BT_DynamikProzentwertHV.GetDynamikProzent(_ep);

            // Needs at least one dynamic entry plus a percentage-based or
            // contribution-ceiling-based dynamic. An empty Dynamik list makes both branches fail,
            // so no text is produced.
            if ((_ep.Dynamik.Any(_dyn => _dyn.Hochrechnung != false)) && (_ep.HatDynamikProzent() || _ep.HatDynamikBbg()))
            {
                //Gibt es zu der Dynamik keine Bedingungen, dann gilt auch lange
                //  ein Produkt als Dynamisch, da hier ja "keine" Bedingung geknüpft ist
                var sb = new StringBuilder(_zusatzText);
                // The trailing space separates the percentage from the optional age clause. For
                // example, 3 and 65 give "... Plus 3 % bis Alter 65" after _zusatzText.
                sb.AppendFormat("NÜRNBERGER Plus {0} % ", dynProzentwert);
                if (_bisAlter)
                {
                    sb.AppendFormat("bis Alter {0}", dyn_Endalter);
                }
                tmpText = sb.ToString();
            }
            else if ((_ep.Dynamik.Any(_dyn => _dyn.Hochrechnung != false)) && _ep.HatDynamikAngestelltenversicherung())
            {
                //Gibt es zu der Dynamik keine Bedingungen, dann gilt auch lange
                //  ein Produkt als Dynamisch, da hier ja "keine" Bedingung geknüpft ist
                if (_bisAlter)
                {
                    tmpText = "NÜRNBERGER PLUS Angestelltenversicherung " + "(fiktiv " + dynProzentwert + " %) " + "bis Alter " + dyn_Endalter;
                }
                else
                {
                    tmpText = "NÜRNBERGER PLUS Angestelltenversicherung " + "(fiktiv " + dynProzentwert + " %)";
                }
            }

            // Empty when neither branch matched; in that case nothing, not even the blank line, is
            // added.
            if (!string.IsNullOrWhiteSpace(tmpText))
            {
                // With a co-insured person present, the text states that the dynamic refers to the
                // first insured person.
                if (MitVersichertePerson != null)
                {
                    tmpText += " der " + "1. VP";
                }
                // This overload puts a blank line before the heading; the out-parameter overload
                // does not.
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(tmpText));
            }
        }

        /// <summary>
        /// Erstellt zum angegebenen Elementarprodukt den Text aufgrund der Dynamik
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_ep"></param>
        /// <param name="_zusatzText">darf NULL sein</param>
        /// <param name="_bisAlter"></param>
        public void BausteinDynamik(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _ep, out bool _hinzugefuegt, string _zusatzText, bool _bisAlter = false)
        {
            string tmpText = "";
            // Stays false unless a heading row is actually added, so callers can tell whether the
            // block produced output.
            _hinzugefuegt = false;
            // The co-insured person is read once here and checked before output, as in the other
            // overload.
            BT_Person vp = MitVersichertePerson;
            var dynProzentwert = BT_DynamikProzentwertHV.GetDynamikProzent(_ep);

            if ((_ep.Dynamik.Any(_dyn => _dyn.Hochrechnung != false)) && ((_ep.HatDynamikProzent() || _ep.HatDynamikBbg())))
            {
                //Gibt es zu der Dynamik keine Bedingungen, dann gilt auch lange
                //  ein Produkt als Dynamisch, da hier ja "keine" Bedingung geknüpft ist
                var sb = new StringBuilder(_zusatzText);
                sb.AppendFormat("NÜRNBERGER Plus {0} % ", dynProzentwert);
                if (_bisAlter)
                {
                    // The end age is only looked up when it is printed. This format string begins
                    // with a space, unlike the other overload.
                    var dyn_Endalter = BT_DynamikEndalterHV.GetDynamikEndalter(_ep, PartnerListe);
                    sb.AppendFormat(" bis Alter {0}", dyn_Endalter);
                }
                tmpText = sb.ToString();
            }
            else if ((_ep.Dynamik.Any(_dyn => _dyn.Hochrechnung != false)) && (_ep.HatDynamikAngestelltenversicherung()))
            {
                //Gibt es zu der Dynamik keine Bedingungen, dann gilt auch lange
                //  ein Produkt als Dynamisch, da hier ja "keine" Bedingung geknüpft ist
                tmpText = "NÜRNBERGER PLUS Angestelltenversicherung " + "(fiktiv " + dynProzentwert + " %)";
            }

            if (!string.IsNullOrWhiteSpace(tmpText))
            {
                if (vp != null)
                {
                    tmpText += " der " + "1. VP";
                }
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(tmpText));
                // Set only after the heading is added, which keeps the flag in step with the list.
                _hinzugefuegt = true;
            }
        }

        public void BausteinRentensteigerung(BT_Elementarprodukt _lebenElementarProdukt, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            // Only dynamic surplus pensions and partially dynamic bonus pensions get increase
            // wording; other products add nothing.
            if (_lebenElementarProdukt.IstDynamischeUeberschussrente_H() || _lebenElementarProdukt.IstTeildynamischeBonusrente_I())
            {
                // The bracket opened here is closed either by the " %)" suffix of the second row
                // or by the explicit ")" below.
                string txt = "(" + GetErhoehungJeweilsGueltigenUeberschusssatzText(_lebenElementarProdukt);

                // With a guaranteed increase the sentence runs over two rows: the surplus wording,
                // then the guaranteed rate taken from BT_RentensteigerungInfo.
                if (TarifeGarRentensteigerung(_lebenElementarProdukt))
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(txt));
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.TextMitVariable("sowie um den gar. Rentensteigerungssatz von ", BT_RentensteigerungInfo.Create(_lebenElementarProdukt).ToString(), " %)"));
                }
                else
                {
                    txt += ")";
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(txt));
                }
            }
        }

        /// <summary>
        /// Gibt den Text für den erhöhung jeweils gültigen Überschusssatz dynamischer Überschussrenten zurück. 
        /// </summary>
        /// <param name="_lebenElementarProdukt"></param>
        /// <returns></returns>
        private string GetErhoehungJeweilsGueltigenUeberschusssatzText(BT_Elementarprodukt _lebenElementarProdukt)
        {
            // A null product gives empty wording, so a caller's text would then be just the
            // brackets.
            if (_lebenElementarProdukt == null)
            {
                return string.Empty;
            }

            string errhoehungJeweilsGueltigenUeberschusssatzText = "erhöht sich jährlich um den jeweils gültigen Überschusssatz";
            // Partially dynamic bonus pensions may also change, not only rise, so their wording is
            // weaker.
            if (_lebenElementarProdukt.IstTeildynamischeBonusrente_I())
            {
                errhoehungJeweilsGueltigenUeberschusssatzText = "kann sich jährlich durch den jeweils gültigen Überschusssatz ändern";
            }
            return errhoehungJeweilsGueltigenUeberschusssatzText;
        }

        public void BausteinGarantierteRentensteigerung(BT_Elementarprodukt _lebenElementarProdukt, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            var garantierterRentenStg = BT_RentensteigerungInfo.Create(_lebenElementarProdukt);
            // Only when a guaranteed rate exists is a row added; otherwise the list stays
            // unchanged.
            if (garantierterRentenStg.HasValue)
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.TextMitVariable("(erhöht sich jährl. um den gar. Rentensteigerungssatz von ", garantierterRentenStg.ToString(), " %)"));
            }
        }

        public void BausteinBuUeberschrift(List<BT_AusgabeObjekt> _ausgabeListe)
        {
            string txt = null;
            BT_Produkt prod = LebenProdukt;
            BT_Elementarprodukt ep = LebenElementarProduktHV;
            BT_Person vp = VersichertePerson;
            var p = ep as BT_ArbeitskraftAbsicherung;
            var karenzText = string.Empty;
            // The waiting period is computed for the whole product and the insured person. Only a
            // positive number of months produces text; for example, 3 gives "3 Monate Karenz".
            var buzKarenz = new BT_Karenzzeit(prod, TarifBegrenzungen, AktuellerBenutzer, PartnerListe, GetModul(TAA), AlleBuzAuspraegungen).GetBuzKarenzzeit(prod, vp);
            if (buzKarenz != null)
            {
                if (buzKarenz > 0)
                {
                    karenzText = buzKarenz.Value + " Monate Karenz";
                }
            }
            // The branches are tested in order and the first match wins, so earlier product types
            // take priority over later ones.
            if (prod.IstSgu())
            {
                txt = "bei Verlust von Grundfähigkeiten";
            }
            else if (prod.HatDienstU(PersonenListe))
            {
                if (vp.IstBeamter())
                {
                    txt = "bei Dienstunfähigkeit oder Pflegebedürftigkeit ";
                }
                else
                {
                    txt = "bei Berufs-/Dienstunfähigkeit oder Pflegebedürftigkeit ";
                }
            }
            else if (prod.HatSchuelerBU(PersonenListe) || prod.HatStudentBU(PersonenListe))
            {
                txt = "bei Schulunfähigkeit bzw. EU oder Pflege";
            }
            else if (prod.HatBaz())
            {
                txt = "bei Erwerbsausfall ";
            }
            else if (prod.HatEuz())
            {
                txt = "bei Erwerbsunfähigkeit ";
            }
            else if (prod.IstBasisRente() || (prod.IstSbuP() && string.IsNullOrEmpty(karenzText)) || prod.IstBav())
            {
                //Haben wir einen Tarif, dann muss gefiltert werden
                if (p != null)
                {
                    if (p.Dienstunfaehigkeit == true)
                    {
                        txt = "bei Berufs-/Dienstunfähigkeit ";
                    }
                    else
                    {
                        txt = "bei Berufsunfähigkeit ";
                    }
                }
            }
            else if (vp.IstBeamter() && prod.IstNbl() && p != null &&
               p.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
            {
                txt = "bei Berufs-/Dienstunfähigkeit oder Pflegebedürftigkeit ";
            }
            else
            {
                txt = "bei Berufsunfähigkeit oder Pflegebedürftigkeit ";
            }
            // The waiting period is appended directly; most texts above end with a space for this
            // reason.
            txt += karenzText;

            //Aus dem Business Plus - das Produktlabel (Comfort- bzw Standard - Schutz) wird komplett aus der HV ausgegeben.
            var sonderbedingung = prod.GetArbeitskraftAbsicherungen(AlleBuzAuspraegungen, vp).FirstOrDefault();
            // This block overwrites the heading built above, including the waiting period. The
            // waiting period reappears only inside the label bracket.
            if (sonderbedingung != null && ep.IstBieneMaja())
            {
                bool schueler = vp.IstSchuelerStudent();
                if (schueler)
                {
                    txt = "bei Schulunfähigkeit ";
                }
                else if (vp.IstBeamter() && prod.IstNbl() && prod.HatBuzC())
                {
                    txt = "bei Berufs-/Dienstunfähigkeit ";
                }
                else
                {
                    txt = "bei Berufsunfähigkeit ";
                }

                //unterscheide zwei BUZ(Standard), BUZ(C) bzw. Comfort und Standard und 
                if (!schueler)
                {
                    string tarifbezeichnung = null;
                    if (sonderbedingung.Auspraegung != null)
                    {
                        if (sonderbedingung.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                        {
                            tarifbezeichnung = "Comfort - Schutz";

                            // With this user right, comfort cover is shown under a different
                            // tariff label.
                            if (IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung))
                            {
                                tarifbezeichnung = "business plus";
                            }
                        }
                        else if (sonderbedingung.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                        {
                            tarifbezeichnung = "Standard - Schutz";
                        }
                    }
                    // For example, standard cover with a 3-month waiting period gives "bei
                    // Berufsunfähigkeit (Standard - Schutz, 3 Monate Karenz)". Without a label,
                    // the waiting period does not appear in this branch.
                    if (!string.IsNullOrWhiteSpace(tarifbezeichnung))
                    {
                        txt += "(" + tarifbezeichnung;
                        if (!string.IsNullOrEmpty(karenzText))
                        {
                            txt += ", " + karenzText;
                        }
                        txt += ")";
                    }
                }
                if (ep.IstJuniorSchutzBriefEinVersorger())
                {
                    txt += " bzw. im Pflegefall des Versorgers";
                }

            }

            // A blank line and a bold heading are always added. txt is non-null here because the
            // earlier concatenation or the override block has assigned it.
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(txt));
        }
        public void BausteinHinterbliebenenRente(List<BT_AusgabeObjekt> _ausgabeListe, BT_Produkt _lebenProdukt)
        {
            BT_Elementarprodukt ep = _lebenProdukt.GetHauptVersicherung();

            // Without a main insurance there is nothing to describe, so no rows are added.
            if (ep == null)
            {
                return;
            }

            if (ep.HatHinterbliebenenrente())
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // With a guaranteed pension period, the survivor pension starts only after that
                // period; otherwise the first-year value is shown.
                if (ep.GetRentengarantiezeitInJahren().HasValue)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Hinterbliebenenrente ", "nach Ablauf der Rentengarantiezeit"));
                }
                else
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Hinterbliebenenrente", " im 1. Jahr"));
                }

                // Index 0 is passed to every survivor-pension calculation below.
                int index = 0;
                //HinterbliebenenrenteMonatlichGarantiert
                BausteinRenteMonatlich(_ausgabeListe, HinterbliebenenrenteMonatlichGarantiert(_lebenProdukt, index));

                // Only concept tariffs, and partially dynamic bonus pensions on an NPFRI product,
                // show the surplus part and the total beneath the guaranteed amount.
                if (ep.IstKonzeptTarif() || (ep.IstTeildynamischeBonusrente_I() && _lebenProdukt.IstNPFRI()))
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Überschuss", HinterbliebenenrenteMonatlichAusUeberschuss(_lebenProdukt, null, index)));

                    string gesamteRenteText = GetGesamteRenteText(ep);

                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(gesamteRenteText, HinterbliebenenrenteMonatlichGesamt(_lebenProdukt, null, index)));
                }
                // The increase wording comes last and adds nothing for products that are not
                // dynamic.
                BausteinRentensteigerung(ep, _ausgabeListe);
            }
        }

        /// <summary>
        /// Baut den Text für den Bereich Bestattervorsorge zusammen.
        /// </summary>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_hv"></param>
        public void BausteinBestatterleistung(List<BT_AusgabeObjekt> _ausgabeListe, BT_Elementarprodukt _hv)
        {
            var bestattungsomdellInfo = BT_BestattungsgeldModellInfo.Create(_hv);
            // A missing funeral-model entry shows the placeholder "<fehlt>", so the heading is
            // always added.
            var schluessel = bestattungsomdellInfo == null ? "<fehlt>" : bestattungsomdellInfo.Schluessel;

            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett(string.Format("Bestattungsvorsorge {0}", schluessel)));
        }
    }
}
