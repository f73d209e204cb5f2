/*
 * Turns edits from the life-insurance entry form into changes on the product data model, mostly on
 * the main insurance returned by GetHauptVersicherung. The toggle methods add or remove attribute
 * values on an elementary product. SetBuzEingeschlossen creates or deletes the Buz and, when it is
 * removed, may add a UB instead. setWertInUeberschussInvest branches on the field key and hands
 * the value to Info helper classes that fill the surplus, fund and index settings. Several
 * branches act further only when the field reports IstAktualisiert, and then hide sibling fields
 * through ElternInfo.KindInfos, so the order in which fields are written matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;

using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Antrag;
using SYRIVO.Net.BL.AntragOF;
using SYRIVO.Net.BL.Leben;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.BL.BestandsaktionLebenBasis;

using SYRIVO.Net.BL.BasisOF;

using SYRIVO.Net.BL.Benutzerverwaltung.API;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenOF
{
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {

        /// <summary>
        /// Schaltet die SBU-Wechseloption um
        /// siehe Tickets STATUS-7515, BUG-7482, ..., BUG-145523
        /// </summary>
        /// <param name="_hv">Hauptversicherung (Produkt für SBU-Wechsel)</param>
        /// <param name="_wert">neuer Wert</param>
        public void SetSBUWechseloption(BT_Elementarprodukt _hv, bool? _wert)
        {
            // The comparison with true on a nullable bool sends both false and null to the else
            // branch, so a null value removes the attribute.
            if (_wert == true)
            {
                // Adding only when HatSBUWechseloption is false keeps a repeated true value from
                // adding the attribute a second time.
                if (!_hv.HatSBUWechseloption())
                {
                    SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut sbuAttribut = (SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut)18;
                    _hv.WeiteresProduktAttribut.Add(sbuAttribut);
                }
            }
            else
            {
                // When the attribute is not present, nothing is removed and no error is raised, so
                // switching off an option that was never on is harmless.
                _hv.WeiteresProduktAttribut.Remove((SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut)18);
            }
        }

        /// <summary>
        /// Schaltet die Pflegeoption um
        /// (analog SBU-Wechsel, siehe Ticket BUG-149401)
        /// </summary>
        /// <param name="_hv">Hauptversicherung (Produkt)</param>
        /// <param name="_wert">neuer Wert</param>
        public void SetPflegeOption(BT_Elementarprodukt _hv, bool? _wert)
        {
            if (_wert == true)
            {
                // As in SetSBUWechseloption, the attribute is added only if HatPflegeoption is
                // false, and only a true value takes this branch.
                if (!_hv.HatPflegeoption())
                {
                    SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut pflegeAttribut = (SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut)7;
                    _hv.WeiteresProduktAttribut.Add(pflegeAttribut);
                }
                //in der Maske eingeschaltet, das VorgabeAttribut entfernen
                _hv.Produktattribut.Remove((BT_ST_Produktattribut)22);
            }
            else
            {
                // Switching off removes only the attribute cast from 7; the Produktattribut value
                // 22 removed in the true branch is not put back.
                _hv.WeiteresProduktAttribut.Remove((SYRIVO.Net.DM.Zendelio.Leben.BT_ST_WeiteresProduktAttribut)7);
            }

            //im Antrag reicht es nicht, nur auf dem Produkt, was in der Maske sichtbar ist, zu arbeiten
            //es muss auch für den Antrag gesetzt werden
            if (Voreinstellungsdaten != null)
            {
                // Unlike the product attribute, where null acts like false, a null value is passed
                // through unchanged to Voreinstellungsdaten.PflegeOption.
                Voreinstellungsdaten.PflegeOption = _wert;
            }
        }

        /// <summary>
        /// Schalter in der Maske VWL als PP BUG-158077
        /// </summary>
        /// <param name="_hv"></param>
        /// <param name="_wert"></param>
        public void SetVWLProduktattribut(BT_Elementarprodukt _hv, bool? _wert)
        {
            //Prüfen, ob die PP. VWL enthält
            if (_wert == true)
            {
                //VWL hinzufügen
                if (!_hv.IstVWL())
                {
                    // IstVWL guards the Add, so a second true value does not add value 9 again.
                    _hv.Produktattribut.Add((BT_ST_Produktattribut)9);
                }
                //Vorgabe 15 ist Ausschlussergebnis von VWL, muss raus
                if (_hv.Produktattribut.Contains(BT_ST_Produktattribut.AttributVorgabe_VWLisolierbar_VWLF201702))
                {
                    // The Contains check limits the Remove to the case where the Vorgabe attribute
                    // is actually present.
                    _hv.Produktattribut.Remove(BT_ST_Produktattribut.AttributVorgabe_VWLisolierbar_VWLF201702);
                }
            }
            else
            {
                // Only value 9 is removed when switching off; an
                // AttributVorgabe_VWLisolierbar_VWLF201702 entry removed earlier is not restored.
                _hv.Produktattribut.Remove((BT_ST_Produktattribut)9);
            }
        }

        #region Methoden für die Setter setWertInBeitragInfo


        /// <summary>
        /// Schaltet die BuZ ein bzw. aus
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_produkt"></param>
        /// <param name="_person"></param>
        private void SetBuzEingeschlossen(ref BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _produkt, BT_Person _person)
        {
            //gleicher Kram, so wird es innerhalb des Wertsetter-Switch ausgelöst
            //setWertInBeitragInfo> Case ("Buz/AU") > Case ("BUZEingeschlossen") > If BoolWert(_erfassungInfo).GetValueOrDefault() ... 
            bool? _BuZJaNein = _erfassungInfo.WertBool();

            //3.2.20 Beim Produkt der Basisvorsorge ist die Eingabe der BU immer möglich (daher ist JaNeinBox dann nicht sichtbar)
            //BasisVorsorge läuft gesondert, immer mit Buz
            if (BT_VorgabeArtInfo.VorgabeArtSchluessel(LebenProdukt) == BT_VorgabeArtInfo.BURente.Schluessel)
            {
                // For the BURente preset type the field value is overridden, so the Buz is always
                // created whatever the user chose.
                _BuZJaNein = true;
            }
            // A null answer matches neither branch, so the Buz is neither created nor deleted.
            if (_BuZJaNein == true)
            {
                //BUZ + auch über Bipro Methode, analog zur Eintrittsalter-Initalisierung im Klassenkonstruktor
                if (_produkt.IstBasisRente() && !BT_ZVS_Buz.BuzbzwBuzCErlaubt(_person))
                {
                    //falls Buzb eingestellt war, wieder löschen, dann rein daktivieren ist nicht möglich
                    BT_ZVS_Buz.LoescheBuz(_produkt, _person);
                }
                // The deletion above runs first, so on a basic pension whose person does not pass
                // BuzbzwBuzCErlaubt an existing Buz is cleared and then created again through
                // ErzeugeBuz.
                BT_ZVS_Buz.ErzeugeBuz(_produkt, _person, null, null);
            }
            else if (_BuZJaNein == false)
            {
                //BUZ weg - in alle entfernen
                BT_ZVS_Buz.LoescheBuz(_produkt, _person);

                //und UBUZ in alle, wenn BUZ in allen entfernt wird und auch UR in allen ist -> BUG-7150 bzw. UR-Vertrag um UBUZ erweitern
                //und Vorbelegung "gleiches Endalter" wie UR-Vertrag (nur, wenn Beitragsbefreiung und nicht SBU)
                if (_produkt.HatUR(_person) && !_produkt.IstSbu())
                {
                    // The UB is created only when the product has a UR for this person and is not
                    // Sbu; otherwise removing the Buz leaves no replacement.
                    BT_ZVS_Ubuz_UB.ErzeugeUB(_produkt, _person);

                    // RentenElementarProdukt is called twice: the first call only checks for a
                    // non-null result, the second takes its first entry, so an empty result leaves
                    // uburente null.
                    BT_ArbeitskraftAbsicherung uburente = null;
                    if (_produkt.RentenElementarProdukt(new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU }, _person) != null)
                    {
                        uburente = _produkt.RentenElementarProdukt(new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU }, _person).FirstOrDefault();
                    }

                    if (uburente != null)
                    {
                        // The new UB gets the same end age as the first UnfallBU_UBU pension found
                        // for the person.
                        SetUBuzEndalterBeitragsbefreiung(uburente.Endalter, _produkt, _person);
                    }
                }

            }

            //als letztes Setzen, damit durch die UR/UBUZ die Information mit den Kindinfos nicht mehr überschrieben wird
            if (_erfassungInfo.IstAktualisiert() && _BuZJaNein == false)
            {
                // Only a changed field with value false suppresses the sibling setters; a true or
                // null value leaves them active.
                _erfassungInfo.ElternInfo.SetKindInfoSetterNichtAufrufen();
            }
        }

        
        #endregion Methoden für die Setter setWertInBeitragInfo

        /// <summary>
        /// Resets investment-related settings of the main insurance after a product-line change;
        /// setWertInUeberschussInvest calls it in the Portfolioart case right after clearing the
        /// investment. A null product returns at once.
        /// </summary>
        protected void SonderbehandlungBeiAenderungProduktlinie(BT_ErfassungsfeldInfo _erfassungInfo, BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return;
            }
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();
            if (_erfassungInfo.IstAktualisiert())
            {
                // When value protection is allowed, it is set to Keine and the Wertsicherung
                // sibling field is hidden, so the mask shows no stale choice.
                if (hv.IstWertsicherungErlaubt())
                {
                    var wertssicherung = _erfassungInfo.ElternInfo.KindInfos.Find(_info => _info.Schluessel == "Wertsicherung");
                    BT_WertsicherungInfo.FuelleBipro(BT_WertsicherungInfo.Keine.Schluessel, hv);
                    if (wertssicherung != null)
                    {
                        wertssicherung.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                    }
                }
                // The standard preset is written first and then overwritten with Auswahl6 if the
                // user holds the right, so the right takes precedence.
                BT_WertsteigerungInfo.FuelleBipro(BT_WertsteigerungInfo.GetStandardvorbelegung(hv), hv);
                if (BT_Basis.IstRechtVorhanden(BT_Rechtezugriff.L_BasisRenteInvestGarantMitPflegeoptionVorbelegen, AktuellerBenutzer))
                {
                    BT_WertsteigerungInfo.FuelleBipro(BT_WertsteigerungInfo.Auswahl6.Schluessel, hv);
                }                
                // Clearing the surplus use after benefit belongs to the same changed-field branch
                // as the resets above.
                hv.UeberschussverwendungNachLeistung = null;
            }
            // Runs regardless of IstAktualisiert: an immediately starting pension always has its
            // duration set through AktualisiereDauer with 0 and 0.
            if (hv.IstSofortbeginnendeRente())
            {
                AktualisiereDauer(0, 0, _lebenProdukt);
            }

            if (hv.IstBasisRente())
            {
                if (hv.IstKonzeptTarif())
                {
                    // For concept tariffs the surplus use before benefit is cleared as well.
                    hv.UeberschussverwendungVorLeistung = null;

                }
                if (!hv.IstFondsgebunden())
                {
                    // A basic pension that is not fund-linked loses its investment choice.
                    SetInvestmentanlage(null, hv);
                }

                // For a double-invest immediate pension the attribute is added once, non-guarantee
                // fund shares are stripped, and empty portfolios are dropped, in that order.
                if (hv.IstDoppelInvestSofortRente())
                {
                    if (!hv.Produktattribut.Contains(BT_ST_Produktattribut.AttributAbleitung_ImmerDurchgezahltWassersport))
                    {
                        hv.Produktattribut.Add(BT_ST_Produktattribut.AttributAbleitung_ImmerDurchgezahltWassersport);
                    }
                    // Example: a portfolio with one guarantee and one non-guarantee share keeps
                    // one share; a portfolio holding only non-guarantee shares is left empty here.
                    foreach (var fp in hv.FondsPortfolio)
                    {
                        if (fp.FondsAnteil.Any(_fda => _fda.Garantiefonds == false))
                        {
                            fp.FondsAnteil.RemoveAll(_fda => _fda.Garantiefonds == false);
                        }
                    }
                    // Runs after the stripping loop, so portfolios emptied by it, such as the
                    // second one in the example above, are removed.
                    hv.FondsPortfolio.RemoveAll(_fds => _fds.FondsAnteil.Count == 0);
                }
                //muss auch wieder entfernt werden können (z.B. beim Kopierschalter
                if (hv.IstKonventionell() && !hv.IstKonzeptTarif() && !_lebenProdukt.IstNlv())
                {
                    // RemoveAll clears every occurrence of both attribute variants; the following
                    // cast throws an InvalidCastException if hv is not a BT_Rente.
                    hv.Produktattribut.RemoveAll(_eintrag => _eintrag == BT_ST_Produktattribut.AttributAbleitung_ImmerDurchgezahltWassersport || _eintrag == BT_ST_Produktattribut.AttributAbleitung_ImmerDurchgezahltWassersport_VWL);
                    ((BT_Rente)hv).Garantiezeit = null;
                }
            }
        }

		/// <summary>
        /// setzt den Wert im UeberschussInvest Objekt
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_produkt"></param>
        public void setWertInUeberschussInvestObj(SYRIVO.Net.DM.Schnittstelle.BT_ErfassungsfeldInfo _erfassungInfo, object _produkt)
        {
            // The as-cast yields null for any object that is not a BT_Produkt, which is reported
            // as a NullReferenceException.
            var produkt = _produkt as Net.DM.Bipro.Leben.BT_Produkt;
            if (produkt == null)
            {
                throw new System.NullReferenceException("Das Setzen eines Wertes in setWertInUeberschussInvest benötigt ein gültiges LebenProdukt");
            }

            // The reference is passed to the local variable, so any reassignment inside
            // setWertInUeberschussInvest does not reach the caller's object.
            setWertInUeberschussInvest(_erfassungInfo, ref produkt);
        }

        /// <summary>
        /// setzt Werte in die Biprokomponenten
        /// </summary>
        /// <param name="_erfassungInfo"></param>
        /// <param name="_lebenProdukt"></param>
        public void setWertInUeberschussInvest(BT_ErfassungsfeldInfo _erfassungInfo, ref BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                throw new System.NullReferenceException("Das Setzen eines Wertes in setWertInUeberschussInvest benötigt ein gültiges LebenProdukt");
            }

            // For fields marked not to call their setter, GetWert is still called but its result
            // is discarded and the model stays unchanged.
            if (_erfassungInfo.IstSetterNichtAufrufen())
            {
                _erfassungInfo.GetWert();
                return;
            }
            // The main insurance is fetched once and shared by every case below.
            var hv = _lebenProdukt.GetHauptVersicherung();
            switch (_erfassungInfo.Schluessel)
            {
                // All four conditions must hold for the portfolio type to be left untouched; if
                // any one fails, processing continues.
                case "Portfolioart":
                    //Die Änderung der Wertsicherung muss VOR der Umstellung der Portfolioart erfolgen
                    //Die Wertsicherung in der Maske endet damit rücksetzen auf den Standardwert, ohne dass es angezeigt wird.
                    if (_erfassungInfo.IstPdfButton()
                        && _erfassungInfo.IstAktualisiert()
                        && _erfassungInfo.DatenPaare.Any()
                        && _erfassungInfo.IstOFSperren())
                    {
                        break;
                    }
                    // On a real change the investment is cleared and the product-line resets run
                    // before the new portfolio type is written, so those resets cannot overwrite
                    // it.
                    if (_erfassungInfo.IstAktualisiert())
                    {
                        this.SetInvestmentanlage(null , hv);
                        this.SonderbehandlungBeiAenderungProduktlinie(_erfassungInfo, _lebenProdukt);
                    }
                    string portfolioart = _erfassungInfo.WertText();
                    if (portfolioart != null)
                    {
                        if (portfolioart == BT_PortfolioartInfo.ProfiAuswahlDepot.Schluessel)
                        {
                            // ProfiAuswahlDepot also sets the investment to 999999 before the
                            // portfolio type is filled.
                            this.SetInvestmentanlage(999999, hv);
                        }
                        BT_PortfolioartInfo.FuelleBipro(portfolioart, hv);
                        break;
                    }
                    // With no portfolio type selected, an existing investment portfolio loses its
                    // type and the investment is cleared.
                    var portfolio = hv.GetInvestmentanlagePortfolio();
                    if (portfolio != null)
                    {
                        portfolio.Portfolioart = null;
                        this.SetInvestmentanlage(null, hv);
                    }
                    break;
                case "FondsAnlageIn":
                    // The investment is always set, including to null; the follow-up steps need a
                    // value and a tariff that is not a concept tariff.
                    var trifft = _erfassungInfo.WertZahl();
                    this.SetInvestmentanlage(trifft, hv);
                    if (trifft.HasValue && !hv.IstKonzeptTarif())                // VMD Produktlinien Einstieg nur bei Nicht Konzepttarifen; Produktfonds bekommen vorher bereits den VMDEinstieg
                    {
                        // On a real change, lifecycle and rebalancing are deleted where allowed,
                        // and for asset management the value increase is cleared.
                        if (_erfassungInfo.IstAktualisiert())
                        {
                            BT_FondsInfo fi = new BT_FondsInfo(_lebenProdukt, this.AktuellerBenutzer);
                            if (BT_AblaufmanagementInfo.LifeCycleErlaubt(_lebenProdukt, fi, this.AktuellerBenutzer))
                            {
                                BT_AblaufmanagementInfo.LoescheAblaufmanagement(_lebenProdukt);
                            }
                            if (BT_LebenBasis.RebalancingErlaubt(_lebenProdukt))
                            {
                                BT_AblaufmanagementInfo.LoescheRebalancing(_lebenProdukt);
                            }
                            if (hv.HatVermoegensverwaltung())
                            {
                                BT_WertsteigerungInfo.FuelleBipro(null, hv);
                            }
                        }
                        // Runs whether or not the field changed, so after a change the cleared
                        // value increase is immediately refilled with the standard preset.
                        if (hv.HatVermoegensverwaltung())
                        {
                            BT_WertsteigerungInfo.FuelleBipro(BT_WertsteigerungInfo.GetStandardvorbelegung(hv), hv);
                        }
                    }
                    break;
                case "EinzelfondsDepots":
                    // A fresh BT_FondsInfo is built from the product and the current user on each
                    // call.
                    BT_FondsInfo fi1 = new BT_FondsInfo(_lebenProdukt, this.AktuellerBenutzer);
                    SetzeFondsanteileEinzelFondsDepotFilter(_lebenProdukt, fi1, _erfassungInfo);
                    break;
                case "ProfiAuswahlDepots":
                    SetzeFondsanteilePADFilter(_lebenProdukt, _erfassungInfo);
                    break;
                case "RebalancingJN":
                    BT_AblaufmanagementInfo.SetzeRebalancingJN(_erfassungInfo.WertBool(), _lebenProdukt);
                    break;
                case "GarantieFonds":
                    // Unlike Wertsicherung, a null value is passed through to SetGarantieFonds.
                    BT_GarantiefondsInfo.SetGarantieFonds(_erfassungInfo.WertZahl(), hv);
                    break;
                case "Wertsicherung":
                    // A null value leaves the existing value protection unchanged.
                    var wertsicherunganteil = _erfassungInfo.WertZahl();
                    if (!wertsicherunganteil.HasValue)
                    {
                        break;
                    }
                    BT_WertsicherungInfo.FuelleBipro(wertsicherunganteil, hv); 
                    break;
                case "Wertsteigerung":
                    var wert = _erfassungInfo.WertDezimal();
                    if (!wert.HasValue)
                    {
                        break;
                    }
                    // The value is written only if it matches a key in the list allowed for this
                    // main insurance and user; e.g. a value missing from the list is ignored
                    // without an error.
                    var liste = BT_WertsteigerungInfo.Liste(hv, this.WebService_JN(this.ConsumerId), this.AktuellerBenutzer);                       
                    if (liste.Count() > 0 && liste.Any(_eintrag => _eintrag.Schluessel == wert))
                    {
                        BT_WertsteigerungInfo.FuelleBipro(wert, hv);
                    }
                    break;
                case "Ablaufmanagement":
                    string ablaufmanagement = _erfassungInfo.WertText();
                    // A null selection leaves the current setting as it is.
                    if (ablaufmanagement == null)
                    {
                        break;
                    }
                    BT_AblaufmanagementInfo.FuelleBipro(ablaufmanagement, _lebenProdukt);
                    break;
                case "UeberschussRente":
                    // The extra true argument separates pension surplus from the plain Ueberschuss
                    // case, which calls the overload without it.
                    BT_UeberschussInfo.FuelleBipro(_erfassungInfo.WertText(), hv, true);
                    break;
                case "Ueberschuss":
                    // For a BAV series offer the surplus is filled on the whole product instead of
                    // only on the main insurance.
                    if (base.IstSerienangebotBAV)
                    {
                        BT_UeberschussInfo.FuelleBiproSerienangebot(_erfassungInfo.WertText(), _lebenProdukt);
                    }
                    else
                    {
                        BT_UeberschussInfo.FuelleBipro(_erfassungInfo.WertText(), hv);
                    }
                    // After a real change, FondsAnlageIn (searched only among string-typed fields)
                    // and Portfolioart are hidden.
                    if (_erfassungInfo.IstAktualisiert())
                    {
                        if (_erfassungInfo.ElternInfo != null)
                        {
                            var fondsInfo = (from x in _erfassungInfo.ElternInfo.KindInfos.OfType<BT_ErfassungsfeldInfo<string>>() where x.Schluessel == "FondsAnlageIn" select x).FirstOrDefault();
                            if (fondsInfo != null)
                            {
                                fondsInfo.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            }
                            var p = (from x in _erfassungInfo.ElternInfo.KindInfos where x.Schluessel == "Portfolioart" select x).FirstOrDefault();
                            if (p != null)
                            {
                                p.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                            }

                        }
                    }
                    break;
                case "UeberschussAusBuz":
                    // The surplus goes to the first Arbeitskraftabsicherung of the insured person;
                    // if there is none, nothing is set.
                    var person = hv.GetVersichertePerson(PartnerListe);
                    var ap = _lebenProdukt.GetArbeitskraftAbsicherungen(this.AlleBuzAuspraegungen, person).FirstOrDefault();
                    if (ap == null)
                    {
                        break;
                    }
                    BT_UeberschussInfo.FuelleBipro(_erfassungInfo.WertText(), ap, null);
                    if (_erfassungInfo.IstAktualisiert())
                    {
                        // Here only FondsAnlageIn is hidden; Portfolioart stays visible, unlike in
                        // the Ueberschuss case.
                        var fondsInfo = (from x in _erfassungInfo.ElternInfo.KindInfos.OfType<BT_ErfassungsfeldInfo<string>>() where x.Schluessel == "FondsAnlageIn" select x).FirstOrDefault();
                        if (fondsInfo != null)
                        {
                            fondsInfo.AddKennzeichen(BT_Kennzeichen.Unsichtbar);
                        }
                    }
                    break;
                case "Index":
                    // The index settings pass the field value on unchecked, null included.
                    BT_IndexInfo.FuelleBipro(_erfassungInfo.WertText(), hv);
                    break;
                case "Indexbeteiligung":
                    BT_IndexbeteiligungInfo.FuelleBipro(_erfassungInfo.WertDezimal(), hv);
                    break;
                case "Indexstichtag":
                    BT_IndexstichtagInfo.FuelleBipro(_erfassungInfo.WertDezimal(), hv);
                    break;

			}
        }
    }
}
