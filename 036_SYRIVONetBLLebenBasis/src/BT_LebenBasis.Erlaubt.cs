using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.BL.BerufsgruppenScoring;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.BL.LebenBasis.Properties;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Enthält alle Lebensversicherungsspezifische Programmlogik
    /// </summary>
    public partial class BT_LebenBasis: BT_Basis
    {
        /// <summary>
        /// Prüfen, ob für das Produkt ein kostenloser JuniorSchutzBrief optional erlaubt ist. Gewisse NFCR-Tarife
        /// </summary>
        /// <param name="_person">Die aktuelle Versicherte Person (HV !)</param>
        /// <param name="_produkt">Das zu prüfende Produkt</param>
        /// <returns></returns>
        public static bool JuniorSchutzBriefErlaubt(BT_Person _person, BT_Produkt _produkt)
        {
            if (_person == null) return false;
            if (_produkt == null) return false;
            // Direct insurance never offers the brief, whatever the tariff.
            if (_produkt.IstDirektversicherung()) return false;

            if (_produkt.IstNFCR())
            {
                var hp = _produkt.GetHauptVersicherung();
                if (hp != null)
                {
                    // allt stays 0 when the head insurance's co-insured person is someone else or
                    // either date is missing, and 0 counts as under 18 in the check below.
                    int allt = 0;
                    if (hp.MitversichertePerson != null && hp.MitversichertePerson.PartnerID == _person.PartnerID)
                    {
                        if (_person.Geburtsdatum_DateTime != null)
                        {
                            if (_produkt.Beginn_DateTime != null)
                            {
                                allt = BT_AllgemeineFunktionen.Lebensalter(
                                    _person.Geburtsdatum_DateTime.Value,
                                    _produkt.Beginn_DateTime.Value);
                            }
                        }
                    }
                    // Only a head insurance with a co-insured person qualifies. With a birth date
                    // of 1 June 2010 and a start of 1 January 2025 the age is 14, so the brief is
                    // allowed.
                    if (allt < 18 && hp.MitversichertePerson != null)
                    {
                        //Ok. Hier soll nur für Kinder das Feld erlaubt sein.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// gibt an, ob für das Lebensversicherungs-/Berufsunfähigkeitsprodukt eine BUZ optional
        /// erlaubt ist.
        /// </summary>
        /// <param name="_lebenProdukt">das zu prüfende Lebensversicherungs-/Berufsunfähigkeitsprodukt</param>
        /// <param name="_person">die Versicherungsperson(?)</param>
        /// <param name="_meldungen"></param>
        /// <returns>true, falls für das Produkt eine BUZ optional erlaubt ist</returns>
        public bool BuzErlaubtFuerErfassung(BT_Produkt _lebenProdukt, BT_Person _person, List<IBT_Meldung> _meldungen = null)
        {
            if (_lebenProdukt == null) return false;
            if (_person == null) return false;

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null) return false;

            bool BuzGrundErlaubt =
                BT_ZVS_Buz.BUZErlaubt(
                    _lebenProdukt, _person, AktuellerBenutzer, 
                    TarifBegrenzungen, AufrufAusSerienangebot,
                    PartnerListe, _meldungen);

            // wenn die BU erlaubt ist und weitere Berufsangaben nötig sind,
            // dann muss für WBF/WBS geprüft werden, ob die weiteren Berufsangaben gewünscht werden
            if (BuzGrundErlaubt && SindWeitereBerufsangabenNoetig(hv, _person))
            {
                // WBF/WBS need the extra occupation details to be wanted. Without them, disability
                // cover is refused even though the base check allowed it.
                if (IstWeitereBerufsangabenGewuenscht(_person, _lebenProdukt) == false)
                {
                    if (_meldungen != null)
                    {
                        var str = "Ohne weitere Berufsangaben ist keine Arbeitskraft-Absicherung möglich.";
                        // The list is cleared first, so this warning is the only message the
                        // caller sees and it replaces any messages BUZErlaubt added.
                        _meldungen.Clear();
                        _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                                BT_ST_Meldungsart.Warnung, BT_ST_Meldung.HinweisGeschaeftsvorgangSetzen, str));
                    }
                    return false;
                }
            }
            // Reached when no extra occupation details are needed or they are wanted; the base
            // result then decides alone.
            return BuzGrundErlaubt;
        }

        /// <summary>
        /// gibt an, ob für das Lebensversicherungs-/Berufsunfähigkeitsprodukt eine Rentensteigerung
        /// erlaubt ist.
        /// </summary>
        /// <param name="_produkt">das zu prüfende Lebensversicherungs-/Berufsunfähigkeitsprodukt</param>
        /// <returns>true, falls für das Produkt eine Rentensteigerung erlaubt ist</returns>
        public bool RentensteigerungErlaubt(BT_Produkt _produkt)
        {
            if (_produkt == null) return false;

            var hv = _produkt.GetHauptVersicherung();
            if (hv == null) return false;

            //test ist produktart
            if (!_produkt.IstNlv()) return false;

            var v = hv.GetVersichertePerson(PartnerListe);
            // Pupils and students on a pupil BU never get a rising pension.
            if (v != null && v.IstBerufSchuelerStudentSchuelerBu())
            {
                return false;
            }

            // Alle Rentenversicherungen mit KU/E (Hauptversicherung RBN,NRN,LRN)
            // Nicht:  FRN,GRN,HRN,ARN,SRN,Sterbegeld,Waisenversorgung,
            //         Hinterbliebenenrente, Risikolebensversicherung,
            //         FondsRente, Vorteilsrente, DaxRente,
            //         comfort Renten
            if (hv.IstKonventionelleRente() && hv.HatVerteilteKosten())
            {
                if (!hv.IstKonzeptTarif())
                {
                    return false;
                }
                if (hv.IstEinmalbeitrag())
                {
                    return false;
                }
                if (_produkt.IstPensionskasse())
                {
                    return false;
                }
                if (!hv.HatRentengarantiezeit())
                {
                    return false;
                }
                if (hv.HatHinterbliebenenrente() || hv.IstVorteilsRente()
                    || hv.IstDaxRente())
                {
                    return false;
                }
                if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.FondskorbWithinRetire))
                {
                    return false;
                }
                if (hv.HatAbrufphase())
                {
                    return false;
                }
                // A null start setting counts as standard here.
                if (hv.VorgabeRentenbeginn != null)
                {
                    if (hv.VorgabeRentenbeginn != BT_ST_VorgabeRentenbeginn.Standard)
                    {
                        return false;
                    }
                }
                return true;
            }
            
            //alle BUs+Komfort die keine Einsteiger-BUs sind
            if (hv.IstIbu() || hv.IstSbu())
            {
                if (hv.IstComfortBU() && !hv.IstEinsteigerBU())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// gibt an, ob für das Lebensversicherungs-/Berufsunfähigkeitsprodukt ein Todesfallschutz
        /// erlaubt ist.
        /// </summary>
        /// <param name="_produkt">das zu prüfende Lebensversicherungs-/Berufsunfähigkeitsprodukt</param>
        /// <returns>true, falls für das Produkt ein Todesfallschutz erlaubt ist</returns>
        public bool TodesfallschutzErlaubt(BT_Produkt _produkt)
        {
            var hv = _produkt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }
            // Only pension head insurances offer death protection. Every pension path below
            // returns true, except a BieneMaja work-capacity cover.
            if (!(hv is BT_Rente))
            {
                return false;
            }
            if (hv.IstBieneMaja())
            {
                if (hv is BT_ArbeitskraftAbsicherung)
                    return false;
                if (hv.IstJuniorSchutzBriefEinVersorger())
                {
                    return true;
                }
                if (hv.IstJuniorSchutzBriefOhneVersorger())
                {
                    return true;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// gibt an, ob für das Personenversicherungsprodukt  ein Todesfallschutz
        /// erlaubt ist.
        /// </summary>
        /// <param name="_produkt">das zu prüfende Personenversicherungsprodukt</param>
        /// <returns>true, falls für das Produkt ein Todesfallschutz erlaubt ist</returns>
        protected bool TodesfallleistungErlaubt(BT_Produkt _produkt)
        {
            if (_produkt == null) return false;

            var hv = _produkt.GetHauptVersicherung();
            if (hv == null) return false;

            //nbl muss fondsgebunden oder ComfortRente sein.
            if (_produkt.IstNbl())
            {
                if (!(hv.IstFondsgebunden() || hv.IstComfortRente())) return false;
            }
            
            if (hv.Produktattribut.Contains(BT_ST_Produktattribut.BeLI) &&
                hv.Produktattribut.Contains(BT_ST_Produktattribut.BERZ))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// gibt an, ob für das LebenProdukt eine Flexible Auszahlphase optional erlaubt ist.
        /// </summary>
        /// <param name="_lebenProdukt">das zu prüfende Lebe LebenProdukt</param>
        /// <returns>true, falls für das Produkt eine Flexible Auszahlphase optional erlaubt ist</returns>
        protected bool FlexAuszahlphaseErlaubt(BT_Produkt _lebenProdukt)
        {
            // Unlike the other checks, a missing product or head insurance throws here instead of
            // returning false.
            if (_lebenProdukt == null)
            {
                throw ExceptionArgumentNullLeben("LebenProdukt", "FlexAuszahlphaseErlaubt benötigt ein gültiges BiPRO-Leben-Produkt");
            }

            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                throw ExceptionArgumentNullLeben("HV", "FlexAuszahlphaseErlaubt benötigt ein gültiges BiPRO-Elementar-Produkt");
            }
            // Darf nur für KP Produkte bei FV, B und 0-Zins uns AF 0,- ermöglicht werden
            if (!(hv is BT_KapitalbildendeVersicherung))
            {
                return false;
            }
            if (hv.IstVWL())
            {
                return false;
            }
            if (hv.HatFestenAblauftermin())
            {
                return false;
            }
            if (hv.IstKonventionell() && hv.IstOhneGesundheitsfragen())
            {
                return false;
            }
            if (hv.IstLebenslangerTarif())
            {
                return false;
            }
            if (hv.WeiteresProduktAttribut.Contains(BT_ST_WeiteresProduktAttribut.FondspolizzeOhneFA))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Liefert true wenn LebenProdukt die AdÜ-Auswahl zulässt.
        /// </summary>
        /// <param name="_lebenProdukt">Das zu prüfende LebenProdukt</param>
        /// <returns>True wenn AdU erlaubt</returns>
        public static bool AnlageDerUeberschuesseErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }
            // BieneMaja head insurances allow surplus use only for SbuS, conventional
            // single-premium pensions and Dax pensions. This takes priority over the SGU and BU
            // rules below.
            if (_lebenProdukt.IstHauptversicherungBieneMaja())
            {
                if (hv.IstSbuS() || hv.IstKonventionelleRenteEinmalbeitrag())
                {
                    return true;
                }
                if (hv.IstDaxRente())
                {
                    return true;
                }
                return false;
            }
            if (_lebenProdukt.IstSgu())
            {
                return true;
            }
            // Non-bAV BU products allow surplus use only on the four listed product lines,
            // compared by key.
            if (_lebenProdukt.IstBerufsunfaehigkeit() && !_lebenProdukt.IstBav())
            {
                var BU = BT_BUProduktlinieInfo.Create(_lebenProdukt, false);
                if (BU == BT_BUProduktlinieInfo.RisikoMitBU().Schluessel
                    || BU == BT_BUProduktlinieInfo.RisikoMitComfortBU(false, null).Schluessel
                    || BU == BT_BUProduktlinieInfo.RisikoMitUBUZ.Schluessel
                    || BU == BT_BUProduktlinieInfo.SBUFC(false).Schluessel)
                {
                    return true;
                }
                return false;
            }
            if (hv.IstNES())
            {
                return true;
            }
            // Fallback: conventional tariffs that are neither concept tariffs nor immediate
            // pensions.
            return (hv.IstKonventionell() && !hv.IstKonzeptTarif() && !hv.IstSofortbeginnendeRente());
        }

        /// <summary>
        /// Ermittelt, ob für das übergebene Produkt Vermögensverwaltungsdepots erlaubt sind.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <returns>True falls Vermögensverwaltungsdepots erlaubt sind.</returns>
        protected bool VermoegensverwaltungsdepotsErlaubt(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }
            var hv = _lebenProdukt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }
            // A user tariff lock blocks asset management deposits for every product.
            if (IstTarifVorhanden(BT_Tarifezugriff.L_VermögensverwaltungSperren, AktuellerBenutzer))
            {
                return false;
            }
            if (hv.IstVWL() && hv.IstFondsgebunden())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ermittelt, ob für den Benutzer im Tarif die Rückdatierung des Beginns auf den Tarifjahrsanfang erlaubt ist.
        /// </summary>
        public bool RueckdatierungAufBeginnTarifjahrErlaubt
        {
            get
            {
                if (IstRechtVorhanden(BT_Rechtezugriff.L_RueckdatierungErlaubt))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// ermittelt, ob für den Benutzer im Tarif die Rückdatierung des Beginns ohne Grenzen erlaubt ist.
        /// </summary>
        public bool RueckdatierungOhneGrenzenErlaubt
        {
            get
            {
                if (IstRechtVorhanden(BT_Rechtezugriff.L_RueckdatierungOhneGrenzen))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Ermittelt, ob ein Produkt auf ein Beitragsdepot erlaubt ist.
        /// </summary>
        /// <param name="_produkt">Produkt</param>
        /// <param name="_meldungsListe">Meldungsliste</param>
        /// <returns>True falls erlaubt.</returns>
        protected bool BeitragsdepotErlaubt(BT_Produkt _produkt, List<IBT_Meldung> _meldungsListe = null)
        {
            if (_produkt == null)
            {
                return false;
            }

            var hv = _produkt.GetHauptVersicherung();
            if (hv == null)
            {
                return false;
            }
            // Each refusal below adds one warning when a list is given and returns at the first
            // matching rule, so at most one message is added per call.
            var meldungsFac = BT_Singleton<BT_MeldungsFactory>.Instance;
            // Bei mehreren Produkten nicht erlaubt, weil es nur ein Beitragsdepot je VersichertePerson gibt ,
            // weil beim zweiten Produkt keine Rueckkaufswerte mehr und somit auch kein Beitrag mehr vorhanden waere.
            if (VerkaufsProdukt.Produkt.Count > 1)
            {
                if (_meldungsListe != null)
                {
                    _meldungsListe.Add(meldungsFac.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.HinweisGeschaeftsvorgangSetzen, Resources.HinweisBeitragsdepotMehrereProdukte));
                }
                return false;
            }
            // Bei diesen Tarif-Varianten nicht verfuegbar
            if (hv.IstZulagenRente() || _produkt.IstBav() || hv.IstSofortbeginnend() || hv.IstKapitalisierungstarif() || hv.IstVWL() || hv.IstBestattungsversorgung())
            {
                if (_meldungsListe != null)
                {
                    _meldungsListe.Add(meldungsFac.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.HinweisGeschaeftsvorgangSetzen, Resources.HinweisBeitragsdepotTarif));
                }
                return false;
            }
            // Ebenfalls sinnlos bei Einmalbeitragsprodukten
            if (hv.IstEinmalbeitrag())
            {
                if (_meldungsListe != null)
                {
                    _meldungsListe.Add(meldungsFac.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.HinweisGeschaeftsvorgangSetzen, Resources.HinweisBeitragsdepotEinmalbeitrag));
                }
                return false;
            }
            // Bei konventionellen Produkten und AKA keine unterjaehrliche Zahlweise
            // weil dort ja auch noch eine Beitragsgarantie geprueft wird
            if (hv.IstKonventionell() || hv is BT_ArbeitskraftAbsicherung)
            {
                if (hv.GewuenschteZahlungsweise != BT_ST_Zahlungsweise.Jaehrlich_1)
                {
                    if (_meldungsListe != null)
                    {
                        _meldungsListe.Add(meldungsFac.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.HinweisGeschaeftsvorgangSetzen, Resources.HinweisBeitragsdepotKonventionellUngleichJaehrlich));
                    }
                    return false;
                }
            }
            // Bei steuerfinanzierten Basisrentenvarianten keine Beitragsdepots
            if (hv.IstBasisRente() && BT_OptimierungBasisRenteInfo.IstSteuerfinanziert(hv))
            {
                if (_meldungsListe != null)
                {
                    _meldungsListe.Add(meldungsFac.GetBT_Meldung(BT_ST_Meldungsart.Warnung, BT_ST_Meldung.HinweisGeschaeftsvorgangSetzen, Resources.HinweisBeitragsdepotSteuerfinanziert));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ermittelt, ob für die Hauptversicherung die Pflegeoption erlaubt ist.
        /// </summary>
        /// <param name="_hv">Hauptversicherung</param>
        /// <returns>True falls erlaubt.</returns>
        public bool PflegeOptionErlaubt(BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return false;
            }
            // Basis pensions are refused only under the user tariff lock; Zulagen pensions are
            // always refused. Honorarium tariffs are refused before the product's own setting is
            // asked.
            if (_hv.IstBasisRente())
            {
                if (IstTarifVorhanden(BT_Tarifezugriff.L_KeineBasisRenteVorteilsrente))
                {
                    return false;
                }
            }
            else if (_hv.IstZulagenRente())
            {
                return false;
            }
            if (_hv.IstHonorartarif())
            {
                return false;
            }
            return _hv.IstPflegeOptionErlaubt();
        }

        /// <summary>
        /// Ermittelt, ob für das Produkt die BU-Wechseloption erlaubt ist.
        /// </summary>
        /// <param name="_lebenProdukt">Produkt</param>
        /// <param name="_vp">Versicherte Person</param>
        /// <returns>True falls erlaubt.</returns>
        public bool BuWechseloptionErlaubt(BT_Produkt _lebenProdukt, BT_Person _vp)
        {
            // All conditions must hold: the user right, both arguments set, entry age below 55 (54
            // passes, 55 fails), a Basis pension, and a BUZ or BUZ-C for this person.
            if (IstRechtVorhanden(BT_Rechtezugriff.L_BUWechseloption) && _lebenProdukt != null && _vp != null
                && BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, _vp) < 55 && _lebenProdukt.IstBasisRente())
            {
                if (_lebenProdukt.HatBuz(_vp) || _lebenProdukt.HatBuzC(_vp))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ermittelt, ob der garantierte Rentenfaktor in der Bildschirmausgabe angezeigt werden darf.
        /// </summary>
        /// <param name="_hv">Hauptversicherung</param>
        /// <returns>True falls erlaubt.</returns>
        public bool IstGarantierterRentenfaktorInBildschirmausgabeErlaubt(BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return false;
            }
            if (!(_hv.IstFondsgebunden() && _hv is BT_Rente
                  && (_hv.IstDynamischeUeberschussrente_H() || _hv.IstTeildynamischeBonusrente_I())))
            {
                return false;
            }
            if (_hv.IstPrivateRente() && (_hv.IstGTarif() || _hv.HatSicherungskonzept()))
            {
                return false;
            }
            if (_hv.IstDoppelInvestSofortRente())
            {
                return false;
            }
            if (_hv.IstBasisRente() && _hv.IstInvestGarant())
            {
                return false;
            }
            if ((_hv.IstJuniorSchutzBriefEinVersorger() || _hv.IstJuniorSchutzBriefOhneVersorger()) && _hv.HatSicherungskonzept())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ermittelt, ob der garantierte Rentenfaktor mit Abrufphase in der Bildschirmausgabe angezeigt werden darf.
        /// </summary>
        /// <param name="_hv">Hauptversicherung</param>
        /// <returns>True falls erlaubt.</returns>
        public bool IstGarantierterRentenfaktorMitAbrufphaseInBildschirmausgabeErlaubt(BT_Elementarprodukt _hv)
        {
            if (_hv == null)
            {
                return false;
            }
            // Builds on the plain screen rule, then also needs a call-off phase and a Zehner
            // tariff.
            if (!IstGarantierterRentenfaktorInBildschirmausgabeErlaubt(_hv))
            {
                return false;
            }
            if (!_hv.HatAbrufphase())
            {
                return false;
            }
            if (!_hv.IstZehnerTarif())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Datei der zuletzt erzeugten Druck-XML
        /// </summary>
        public string dateiLetzteErzeugteDruckXML { get; set; }

        public BT_LebenBasis()
        {
        }

        public BT_LebenBasis(BT_Geschaeftsvorgang _daten) : base(_daten)
        {
        }

        /// <summary>
        /// Aufruf aus einer Bestandsaktion
        /// </summary>
        public bool AufrufAusBestandsaktion
        {
            get { return aufrufAusBestandsaktion; }
            set { aufrufAusBestandsaktion = value; }
        }

        /// <summary>
        /// Aufruf aus einem Serienangebot (setzt auch den Aufruf aus Bestandsaktion)
        /// </summary>
        public bool AufrufAusSerienangebot
        {
            get { return aufrufAusSerienangebot; }
            set
            {
                // Setting the series-quote flag also overwrites the stock-action flag with the
                // same value, including resetting it to false.
                aufrufAusSerienangebot = value;
                AufrufAusBestandsaktion = value;
            }
        }

        /// <summary>
        /// Aufruf aus einer Bestandsaktion ohne Rechnung
        /// </summary>
        public bool AufrufAusBestandsaktionOhneRechnung
        {
            get { return aufrufAusBestandsaktionOhneRechnung; }
            set { aufrufAusBestandsaktionOhneRechnung = value; }
        }

        /// <summary>
        /// Die Bestandsaktionsdaten aus den zusätzlichen Geschäftsvorgangsdaten
        /// </summary>
        public BT_BestandsaktionDaten BestandsaktionDaten
        {
            get
            {
                // Returns the first entry, or null when none is stored.
                return Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().FirstOrDefault();
            }
            set
            {
                // ToList copies the matches first, so removing from the collection does not break
                // the loop. At most one entry remains afterwards, and none if value is null.
                foreach (var bestandsaktionDaten in Daten.ZusaetzlicheGeschaeftsvorgangDaten.OfType<BT_BestandsaktionDaten>().ToList())
                {
                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.Remove(bestandsaktionDaten);
                }
                if (value != null)
                {
                    Daten.ZusaetzlicheGeschaeftsvorgangDaten.Add(value);
                }
            }
        }

        #region TarifBegrenzungen

        /// <summary>
        /// Hole TarifBegrenzungen.
        /// </summary>
        public BT_TarifBegrenzungen TarifBegrenzungen
        {
            // Every read refreshes user, insured persons, partner list and limits on the one
            // cached instance, so holders of an earlier reference see the new values too.
            get
            {
                if (m_tarifBegrenzungen == null)
                {
                    m_tarifBegrenzungen = new BT_TarifBegrenzungen();
                }
                m_tarifBegrenzungen.AktuellerBenutzer = AktuellerBenutzer;
                m_tarifBegrenzungen.VP = VersichertePerson;
                m_tarifBegrenzungen.MVP = MitVersichertePerson;
                m_tarifBegrenzungen.Partnerliste = PartnerListe;
                var LP = LebenProdukt;
                if (LP != null)
                {
                    // Die Daten müssen noch im LP liegen, da die Geschäftsvorgangsdaten evtl. länger leben
                    // als der Geschäftsvorgang.
                    var tarifString = ErzeugeTarifStringMitGenXX(LP, PartnerListe);
                    // The NRxx41 tariff gets its own extended limits only when the user also holds
                    // the right to drop its limits; otherwise the general extended limits apply,
                    // chosen by bAV or not.
                    if (!string.IsNullOrWhiteSpace(tarifString) && tarifString.Contains("NRxx41")
                        && IstRechtVorhanden(BT_Rechtezugriff.L_NRxx41E_OhneGrenzen))
                    {
                        m_tarifBegrenzungen.ErweiterteGrenzen = ErweiterteTechnischeGrenzenNRxx41E();
                    }
                    else
                    {
                        m_tarifBegrenzungen.ErweiterteGrenzen = ErweiterteTechnischeGrenzen(LP.IstBav(), AktuellerBenutzer);
                    }
                    var hp = LP.GetHauptVersicherung();
                    if (hp != null)
                    {
                        m_tarifBegrenzungen.TarifGenerationKurzform = hp.TarifgenerationKurz();
                    }
                }

                // ZeroGrenzen is set on every read, outside the LebenProdukt check, so it follows
                // the current user's right even when no product exists yet.
                m_tarifBegrenzungen.ZeroGrenzen = IstRechtVorhanden(BT_Rechtezugriff.Bav_ZeroGrenzen);
                return m_tarifBegrenzungen;
            }
            set { m_tarifBegrenzungen = value; }
        }

        #endregion

        // Die AuspraegungenUnfaehigkeitsZusatz merken, um sie im LB-CS zu nutzen
        #region BuzAuspraegungen

        /// <summary>
        /// gibt alle erlaubten BUZ-Ausprägungen als Enum-Feld zurück
        /// </summary>
        public virtual List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzAuspraegungen
        {
            get {
                // A new list is built on each read, so callers may change it without affecting
                // others. The extended PremiumBU value is cast into the base enum.
                return new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>{
                       BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                       BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU,
                       BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU,
                       BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                       BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU
                };
            }
        }

        /// <summary>
        /// gibt alle erlaubten BUZ-Ausprägungen UND UBUZ-Ausprägungen als Enum-Feld zurück
        /// </summary>
        public List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleBuzUBuzAuspraegungen
        {
            get
            {
                // Same as AlleBuzAuspraegungen plus accident BU.
                return new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>{
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU, 
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                };
            }
        }

        /// <summary>
        /// gibt alle AuspraegungenUnfaehigkeitsZusatz für Arbeitskraft Absicherung zurück
        /// </summary>
        public static List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> AlleArbeitskraftAuspraegungen
        {
            get
            {
                // Adds dread disease to the BUZ and UBUZ set.
                return new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>{
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU, 
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU,
                    BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU
                };
            }
        }

        #endregion

        #region TarifKennzeichen

        /// <summary>
        /// Holt das (parallel von ALL und PV gesetzte) TarifKennzeichen-Dictionary
        /// </summary>
        public static BT_TarifKennzeichen TarifKennzeichen
        {
            get
            {
                // The static instance is shared, so creation and Init run under the lock and
                // happen only once across threads.
                lock (synchronisationLockInstance)
                {
                    if (m_tarifKennzeichen == null)
                    {
                        m_tarifKennzeichen = new BT_TarifKennzeichen();
                        m_tarifKennzeichen.Init();
                    }
                    return m_tarifKennzeichen;
                }
            }
        }

        #endregion

        #region Zeros&Hornets

        /// <summary>
        /// gibt einen für Zeros und Hornets "passenden" Pfad zu BTPlus zurück.
        /// Plan B für den BtPlusPfad
        /// </summary>
        public string BTPlusPfadAusConfig
        {
            get
            {
                var konfiguration = BT_Konfiguration.GetKonfiguration("LebenKonfiguration") as BT_LebenKonfiguration;
                // Returns the configured path only when the configuration exists and the path is
                // non-empty. A missing configuration or an empty path throws instead of returning
                // empty.
                if (konfiguration != null && konfiguration.BtPlusPfad.Length > 0)
                {
                    // A relative folder counts from the current folder: the engine is started with it as
                    // its working folder, where Mono would look for a relative program path again.
                    return System.IO.Path.GetFullPath(konfiguration.BtPlusPfad);
                }
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.DatenUngueltig,
                    string.Format("{0} {1}", "Die Konfiguration konnte nicht gelesen werden.", "BTPlus-Pfad konnte nicht automatisch gelesen werden.")));
            }
        }

        #endregion
    }
}
