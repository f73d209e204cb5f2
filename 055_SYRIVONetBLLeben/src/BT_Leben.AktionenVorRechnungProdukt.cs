/*
 * Prepares a life product for calculation by correcting it and its elementary products in place.
 * The main insurance, insured person and co-insured person are resolved once and passed to a fixed
 * sequence of correction steps on the main insurance: tariff generation, payment mode,
 * contribution objects, durations, interest, risk group, occupation data and expiry. Each
 * supplementary insurance (ZVS) is then walked to set its clauses, label, payment mode and tariff
 * generation. Risk surcharges are mirrored between the B and the pension ZVS. Finally the code
 * aligns dynamics start dates, tariff codes, short names, manual surcharges on a TG6 tariff,
 * guarantee levels and default values. The order of the steps matters, because later steps read
 * what earlier ones wrote; for example, the expiry is derived only after every duration correction
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.XPath;
using SYRIVO.Helper.Common;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global.Meldung;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

#pragma warning disable 1591
namespace SYRIVO.Net.BL.Leben
{
    /// <summary>
    /// Diese Klasse dient nur zur bessren Gruppierung der Methoden in Bezug auf die BT_Leben_BiproWebservice.cs Section Minimieren Funktion
    /// </summary>
    public partial class BT_Leben : BT_LebenBasis
    {

        #region Nach Berechnung
        /// <summary>
        /// Returns nothing and changes _lebenProdukt, its elementary products, the partner list and
        /// the policyholder held by TAA. The only message it can add is the ZVS-duration message,
        /// and that happens only for web-service consumers.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected void AktionenVorRechnung(BT_Produkt _lebenProdukt)
        {
            // The method name is passed as context for the lookup of the main insurance, and every
            // later step depends on the main insurance it returns.
            var _hauptversicherung = GetHauptversicherungMitException(_lebenProdukt, "AktionenVorRechnung");

            // The insured person comes from PartnerListe and may be null. Some later checks test
            // for null (for example the soldier checks), while other calls receive vp unchecked.
            var vp = _hauptversicherung.GetVersichertePerson(PartnerListe);

            // The co-insured person is looked up once and reused for every co-insured step below.
            // It is null when the main insurance has none, so the per-person setters at 111 and
            // 202 are guarded by a null check.
            BT_Person _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden = _hauptversicherung.GetMitVersichertePerson(PartnerListe);

            // When the main insurance requires it, the insured person also becomes the
            // policyholder, before any later step reads the partners.
            if (MussVPGleichVNsein(_hauptversicherung))
            {
                TAA.SetVersicherungsNehmer(vp);
            }

            // Must run before the ZVS loop, because that loop copies the main insurance's
            // Tarifgeneration to each ZVS.
            KorrigiereTarifgeneration();
           
            // Filled through the out parameter at 74, but added to the messages only at 79 for
            // web-service consumers. In every other case it is discarded.
            IBT_Meldung korrigiereZVSZuZVSDauernMeldung;
            foreach (var _zvsAV in _lebenProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung())
            {
                // The overwrite-intent attribute is removed from each work-capacity ZVS before the
                // corrections below run.
                _zvsAV.WeiteresProduktAttribut.Remove(BT_ST_WeiteresProduktAttribut._15_Ueberschreibungsabsicht);
            }

            SetBezeichungHV(_lebenProdukt);

            // Capitalisation tariffs keep their current payment mode. All other products take the
            // desired payment mode.
            if (!_hauptversicherung.IstKapitalisierungstarif())
            {
                _lebenProdukt.SetZahlweise(_lebenProdukt.GewuenschteZahlungsweise);
            }

            // Contribution objects are corrected on the product and on each elementary product,
            // except when the main insurance is a care pension.
            if (!_hauptversicherung.IstPflegeRente())
            {
                KorrigiereBeitragsobjekte(_lebenProdukt);
                foreach (var _ep in _lebenProdukt.Elementarprodukt)
                {
                    KorrigiereBeitragsobjekte(_ep);
                }
            }
            // Duration corrections run in this order: premium payment duration of the main
            // insurance, then top-ups, then ZVS durations. Later steps read the results of earlier
            // ones.
            BT_BeitragszahlungsdauerHV.KorrigiereBeitragszahlungsdauer(_lebenProdukt);

            BT_Zuzahlungen.Korrigiere(_lebenProdukt);

            KorrigiereZVSDauern(_lebenProdukt, PartnerListe, out korrigiereZVSZuZVSDauernMeldung);

            // Only for web-service consumers is the end age recalculated from the corrected ZVS
            // durations and the duration message reported.
            if (WebService_JN(ConsumerId))
            {
                AktualisiereEndalterAnhandDauerDerZVS(_lebenProdukt);
                MeldungHinzufuegen(korrigiereZVSZuZVSDauernMeldung);
            }

            BT_ZVS_BuzB.KorrigiereDauerVonBGleichDauerSHInklKarenzzeit(_lebenProdukt, vp);

            // Runs after the ZVS durations were set at 74 and the B duration at 82, so the premium
            // payment durations are based on final values.
            KorrigiereZVSBeitragszahlungsdauer(_lebenProdukt);

            SetRechnungszins(_lebenProdukt);

            // A risk group is set only for death protection. For any other main insurance it is
            // cleared on both persons, and each person is null-checked because either may be
            // absent.
            if (_hauptversicherung is BT_TodesfallAbsicherung)
            {
                SetRisikogruppe(_hauptversicherung);
            }
            else
            {
                if (_hauptversicherung.VersichertePerson != null)
                {
                    _hauptversicherung.VersichertePerson.Risikogruppe = null;
                }

                if (_hauptversicherung.MitversichertePerson != null)
                {
                    _hauptversicherung.MitversichertePerson.Risikogruppe = null;
                }
            }

            // The occupation clause is set for both persons. The co-insured argument may be null
            // at this point, because it has no guard here, unlike the calls at 111.
            BT_LebenBerufe.SetBerufeklauselUndBerufsschluessel(vp);
            BT_LebenBerufe.SetBerufeklauselUndBerufsschluessel(_mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);

            // The conversion option, occupation group and maximum end age are set for the insured
            // person. The co-insured person gets only the first two, and only when present.
            SetBUUmstellungsoption(_hauptversicherung, vp);
            SetBerufsgruppe(_hauptversicherung, vp);
            SetBuzcMaxEndalter(_hauptversicherung, vp);
            if (_mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden != null)
            {
                SetBUUmstellungsoption(_hauptversicherung, _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);
                SetBerufsgruppe(_hauptversicherung, _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);
            }

            // The surcharges receive both persons in one call, so the co-insured person may be
            // null here.
            SetzeBerufszuschlaege(_hauptversicherung, vp, _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);


            SetzeMaxBURenteUndMaxWertDynamik(_lebenProdukt, vp, _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);

            // The expiry is derived from durations, so it must come after every duration
            // correction above.
            BT_LebenBasis.AblaufAusDauerSetzen(_lebenProdukt, PartnerListe);

            // If the B premium waiver of the insured person has a Staffel, that value's string
            // form selects the BU condition. Without a waiver or Staffel the condition is left
            // unchanged.
            var beitragsbefreiungHV = _lebenProdukt.GetBeitragsbefreiungB(vp);
            if (beitragsbefreiungHV != null)
            {
                if (beitragsbefreiungHV.Staffel != null)
                {
                    BT_BUBedingungen.SetzeBuBedingung(_lebenProdukt, beitragsbefreiungHV.Staffel.ToString());
                }
            }
            // Two rights are read here. L_Rollstuhlklausel feeds rollstuhlklArten, which gates
            // Rollstuhlklausel. L_TrixiIndividualvereinbarung feeds rollstuhlklauselMoeglich,
            // which gates TrixiJN.
            var rollstuhlklArten = IstRechtVorhanden(BT_Rechtezugriff.L_Rollstuhlklausel);

            var rollstuhlklauselMoeglich = IstRechtVorhanden(BT_Rechtezugriff.L_TrixiIndividualvereinbarung);

            // The flags below apply only when the main insurance is a work-capacity protection.
            // Each flag is set to true or to null, never to false, apart from Dienstunfaehigkeit.
            var hauptversicherung = _hauptversicherung as BT_ArbeitskraftAbsicherung;

            if (hauptversicherung != null)
            {
                hauptversicherung.Dienstunfaehigkeit = false;
                if (vp != null && vp.IstSoldat() && _lebenProdukt.IstNbl())
                {
                    hauptversicherung.Soldatenklausel = true;
                }
                else
                {
                    hauptversicherung.Soldatenklausel = null;
                }

                hauptversicherung.KombiKTBU = null;
                // KombiKTBU is always cleared. Kombi_KV is set to the TG6 key only when the health
                // product exists and has TG6.
                if (TAA.GetKrankenProdukt() != null && TAA.GetKrankenProdukt().HatTG6())
                {
                    hauptversicherung.Kombi_KV = BT_Tarif.KV_TARIFE.TG6.ToString();
                }
                else
                {
                    hauptversicherung.Kombi_KV = null;
                }
                if (rollstuhlklauselMoeglich)
                {
                    hauptversicherung.TrixiJN = true;
                }
                else
                {
                    hauptversicherung.TrixiJN = null;
                }
                var warKomfortvariante = hauptversicherung.IstKomfortvariante();
                var warPremiumvariante = hauptversicherung.IstPremiumvariante();
                // The wheelchair clause on the main insurance needs three things: the right, a
                // comfort or premium variant, and an Nlv product. For example, a premium variant
                // on a non-Nlv product gets null.
                if (rollstuhlklArten && (warKomfortvariante || warPremiumvariante) && _lebenProdukt.IstNlv())
                {
                    hauptversicherung.Rollstuhlklausel = true;
                }
                else
                {
                    hauptversicherung.Rollstuhlklausel = null;
                }
            }

            // Each ZVS gets its expiry refreshed, its clauses and label set, and the main
            // insurance's payment mode and tariff generation.
            foreach (var _zvs in _lebenProdukt.GetZusatzVersicherungen())
            {
                _zvs.AblaufDatumAktualisieren();
                var _zvsAV = _zvs as BT_ArbeitskraftAbsicherung;
                // Defaults to the insured person and switches to the co-insured person when the
                // ZVS covers that person. The value is used for the Bp check at 238.
                BT_Person _person = vp;

                if (_zvsAV != null)
                {
                    // Matching is done by PartnerID, and the code requires the insured person of
                    // both the main insurance and the ZVS to be set.
                    if (_hauptversicherung.VersichertePerson.PartnerID.Equals(_zvs.VersichertePerson.PartnerID))
                    {
                        SetBUUmstellungsoption(_zvs, vp);
                        SetBerufsgruppe(_zvs, vp);

                        if (vp != null && vp.IstSoldat() && _lebenProdukt.IstNbl())
                        {
                            _zvsAV.Soldatenklausel = true;
                        }
                        else
                        {
                            _zvsAV.Soldatenklausel = null;
                        }
                    }

                    // Runs after the branch for the insured person. If a ZVS matched both persons,
                    // the co-insured values for options, occupation group and soldier clause would
                    // win.
                    if (_mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden != null && _hauptversicherung.MitversichertePerson.PartnerID.Equals(_zvs.VersichertePerson.PartnerID))
                    {
                        SetBUUmstellungsoption(_zvs, _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);
                        SetBerufsgruppe(_zvs, _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden);

                        if (_mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden != null && _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden.IstSoldat() && _lebenProdukt.IstNbl())
                        {
                            _zvsAV.Soldatenklausel = true;
                        }
                        else
                        {
                            _zvsAV.Soldatenklausel = null;
                        }

                        _person = _mitVersicherteVorNichtÜberschreibbarkeitSchonVorhanden;
                    }

                    // Dienstunfaehigkeit is reset to false on every work-capacity ZVS, whoever it
                    // covers.
                    _zvsAV.Dienstunfaehigkeit = false;
                }

                if (_zvs.VersicherungssummeOderLeistung != null)
                {
                    // Benefits paid out fractionally have their Dauer removed. Other payout modes
                    // keep theirs.
                    foreach (var _versSum in _zvs.VersicherungssummeOderLeistung.Where(_versSum =>
                            _versSum.Auszahlungsweise == BT_ST_Zahlungsweise._4_Fraktioniert &&
                            _versSum.Dauer != null))
                    {
                        _versSum.Dauer = null;
                    }
                }

                _zvs.GewuenschteZahlungsweise = _hauptversicherung.GewuenschteZahlungsweise;

                if (_zvsAV != null)
                {
                    // The label is derived from Art and Auspraegung. Art values other than
                    // Beitragsbefreiung and Rente keep their existing label.
                    if (_zvsAV.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung)
                    {
                        var _erlaubt = BT_ZVS_BuzBp.BuzBpErlaubt(
                            _person: _person,
                            _lebenProdukt: _lebenProdukt,
                            _buz: _zvsAV,
                            _zvsErlaubt: BT_ZVSInfo.ZVSErlaubt(
                                _produkt: _lebenProdukt,
                                _btTarifBegrenzungen: TarifBegrenzungen,
                                _personEnum: GetPersonEnumZuEp(_lebenProdukt, _zvsAV)));

                        // The same allowed flag drives both the dynamisation in the benefit case
                        // and the label. For example, when Bp is allowed the label is "Bp" and the
                        // flag is true.
                        _zvsAV.DynamisierungDerHauptversicherungImLeistungsfall = _erlaubt;

                        if (_erlaubt)
                        {
                            _zvsAV.Bezeichnung = "Bp";
                        }
                        else
                        {
                            _zvsAV.Bezeichnung = "B";
                        }

                        // Auspraegung overrides the B/Bp choice. A dread-disease waiver becomes
                        // "SHB" even when Bp was allowed.
                        if (_zvsAV.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
                        {
                            _zvsAV.Bezeichnung = "SHB";
                        }
                        else if (_zvsAV.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU)
                        {
                            _zvsAV.Bezeichnung = "UB";
                        }
                    }
                    else if (_zvsAV.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                    {
                        // The first matching check wins. For example, a pension with a deviating
                        // benefit duration and a progressive dynamic becomes "Ra", because "Rd" is
                        // tested later.
                        if (_zvsAV.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD)
                        {
                            _zvsAV.Bezeichnung = "SHR";
                        }
                        else if (_zvsAV.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU)
                        {
                            _zvsAV.Bezeichnung = "UR";
                        }
                        else if (_hauptversicherung.IstZulagenRente())
                        {
                            _zvsAV.Bezeichnung = "RR";
                        }
                        else if (_zvsAV.AbweichendeLeistungsdauer != null)
                        {
                            _zvsAV.Bezeichnung = "Ra";
                        }
                        else if (_zvsAV.VersicherungssummeOderLeistung != null && _zvsAV.VersicherungssummeOderLeistung.Any(
                            _x => _x.GarantierteErhoehung.Any(
                                _y => _y.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01)))
                        {
                            _zvsAV.Bezeichnung = "Rd";
                        }
                        else
                        {
                            _zvsAV.Bezeichnung = "R";
                        }
                    }

                    if (_zvsAV.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente)
                    {
                        // Pension ZVS take the payment mode of LebenElementarProduktHV, not the
                        // desired payment mode copied at 232.
                        _zvsAV.SetZahlweise(LebenElementarProduktHV.GetZahlweise());
                    }

                    if (rollstuhlklauselMoeglich)
                    {
                        _zvsAV.TrixiJN = true;
                    }
                    else
                    {
                        _zvsAV.TrixiJN = null;
                    }

                    var istKomfortBU = _zvsAV.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU;
                    _zvsAV.KombiKTBU = null;
                    if (TAA.GetKrankenProdukt() != null && TAA.GetKrankenProdukt().HatTG6())
                    {
                        _zvsAV.Kombi_KV = BT_Tarif.KV_TARIFE.TG6.ToString();
                    }
                    else
                    {
                        _zvsAV.Kombi_KV = null;
                    }
                    // Unlike the main insurance, a ZVS gets the wheelchair clause only for the
                    // KomfortBU Auspraegung on an Nlv product with the right.
                    if (rollstuhlklArten && istKomfortBU && _lebenProdukt.IstNlv())
                    {
                        _zvsAV.Rollstuhlklausel = true;
                    }
                    else
                    {
                        _zvsAV.Rollstuhlklausel = null;
                    }

                    // Runs after the label was chosen, so the label reflects the Auspraegung as it
                    // was before it is changed to EM_EM.
                    if (_hauptversicherung.IstIba() && _zvsAV.IstBuzB())
                    {
                        _zvsAV.Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM;
                    }
                }

                if (_hauptversicherung.IstKonventionell() && _hauptversicherung.HatInvestBonus())
                {
                    _zvs.ProduktAttributHinzufuegen(BT_ST_Produktattribut._49_BonusFondsgebunden);
                }

                var invAnlage = BT_LebenBasis.GetInvestmentanlage(_hauptversicherung);
                SetInvestmentanlage(invAnlage, _zvs);

                // The ZVS inherits the main insurance's tariff generation, or
                // AktuelleTarifgeneration when the main insurance has none.
                if (_hauptversicherung.Tarifgeneration != null)
                    _zvs.Tarifgeneration = _hauptversicherung.Tarifgeneration;
                else
                    _zvs.Tarifgeneration = AktuelleTarifgeneration;
                // These lookups search the whole product rather than the current ZVS, and pick the
                // first non-main B ZVS and the first non-main pension ZVS.
                var zvsBuzB = _lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Beitragsbefreiung);
                var zvsRente = _lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.IstHauptversicherung == false && x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
                // Z.Zt. wird bei FB und FBp für Rente nur einmaliger Risikozuschlag unterstützt, also entweder B oder     Bp zuschläge
                BT_Kondition konditionFBp = null;
                BT_Kondition konditionZuschlag = null;
                if (zvsBuzB != null && zvsRente != null)
                {
                    konditionFBp = zvsBuzB.Kondition.FirstOrDefault(_x => _x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
                    konditionZuschlag = zvsRente.Kondition.FirstOrDefault(_x => _x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag);
                }

                // If only one of the two ZVS has a risk surcharge, it is added to the other. For
                // example, B with a surcharge and pension without one gives the pension the same
                // surcharge. Both or neither leaves them unchanged, so later loop passes add
                // nothing more.
                if (konditionFBp != null && konditionZuschlag == null)
                {
                    zvsRente.Kondition.Add(konditionFBp);
                }
                else if (konditionFBp == null && konditionZuschlag != null)
                {
                    zvsBuzB.Kondition.Add(konditionZuschlag);
                }
            }

            if (_hauptversicherung.IstFondsgebunden())
            {
                _hauptversicherung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Investmentanlage_12;
            }
            // Product dynamics start with the product.
            if (_lebenProdukt.Dynamik != null)
            {
                foreach (var dyn in _lebenProdukt.Dynamik)
                {
                    dyn.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
                }
            }

            // The end age is read before the elementary start dates are aligned and written back
            // to the main insurance afterwards.
            var endeDynHv = BT_DynamikEndalterHV.GetDynamikEndalter(_hauptversicherung, PartnerListe);
            // Every elementary product and its dynamics get the product's start date.
            foreach (var _elementarprodukt in _lebenProdukt.Elementarprodukt)
            {
                _elementarprodukt.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
                if (_elementarprodukt.Dynamik != null)
                {
                    foreach (var dyn in _elementarprodukt.Dynamik)
                    {
                        dyn.Beginn_DateTime = _lebenProdukt.Beginn_DateTime;
                    }
                }
            }
            BT_DynamikEndalterHV.SetDynamikEndalterHv(_hauptversicherung, endeDynHv);

            SetBezeichnungLebenprodukt(_lebenProdukt);
            // Stays null unless the change option is allowed. Every work-capacity protection of
            // the insured person then receives the same value.
            bool? wechseloption = null;
            if (BuWechseloptionErlaubt(_lebenProdukt, vp))
            {
                wechseloption = true;
            }
            foreach (var zvsAV in _lebenProdukt.GetArbeitskraftAbsicherungen(vp))
            {
                zvsAV.Wechseloption = wechseloption;
            }
            // Tariff codes and short names are set after labels and variants above are final.
            TarifKennzeichen.SetzeTkz(_lebenProdukt, Daten);

            SetKurzbezeichnungen(_lebenProdukt);

            // Funeral provision is forced to the single-tariff variant on both the main insurance
            // and the product, with surpluses accumulated.
            if (_hauptversicherung.IstBestattungsvorsorge())
            {
                _hauptversicherung.Variante = BT_TarifstufeInfo.Einzeltarif.Variante;
                _lebenProdukt.Variante = BT_TarifstufeInfo.Einzeltarif.Variante;
                _hauptversicherung.UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Ansammlung_00;
            }

           

            foreach (var _ep in _lebenProdukt.Elementarprodukt)
            {

                // The matches are copied to a list so that removing from _ep.Kondition does not
                // change the sequence being enumerated. Only manually entered risk surcharges
                // whose person is no longer in the partner list are removed.
                foreach (var _kondi in _ep.Kondition.Where(x =>
                    x.ArtID == BT_EnumKonditionBasis.RisikoZuAbschlag && x.ManuelleErfassung == true).ToList())
                {
                    if (_kondi.EntsprechendePerson != null && GetPartner(_kondi.EntsprechendePerson.PartnerID) == null)
                    {
                        _ep.Kondition.Remove(_kondi);
                    }
                }
            }


            // When a TG6 tariff exists, its manual risk surcharge value and pre-enquiry are taken
            // in Prozent_10 from the main insurance for standalone BU. Otherwise they come from
            // the insured person's BU pension ZVS, and are left alone if neither applies.
            var tg6 = BT_ZVS_TG6.GetTG6(TAA.GetKrankenProdukt());
            if (tg6 != null)
            {
                if (_lebenProdukt.IstBUSelbstaendig())
                {
                    var wertManuellerRisikozuschlag = LiefereWertManuellerRisikozuschlag(_hauptversicherung, vp);
                    SetzeWertManuellenRisikozuschlag(tg6, vp, BT_ST_Werteinheit.Prozent_10, wertManuellerRisikozuschlag);
                    var vorabanfrageManuellerRisikozuschlag = LiefereVorabanfrageManuellerRisikozuschlag(_hauptversicherung, vp);
                    SetzeVorabanfrageManuellenRisikozuschlag(tg6, vp, BT_ST_Werteinheit.Prozent_10, vorabanfrageManuellerRisikozuschlag);
                }
                else if (_lebenProdukt.HatBuzRente(vp))
                {
                    var buzRente = _lebenProdukt.GetBuzRente(vp);
                    if (buzRente != null)
                    {
                        var wertManuellerRisikozuschlag = LiefereWertManuellerRisikozuschlag(buzRente, vp);
                        SetzeWertManuellenRisikozuschlag(tg6, vp, BT_ST_Werteinheit.Prozent_10, wertManuellerRisikozuschlag);
                        var vorabanfrageManuellerRisikozuschlag = LiefereVorabanfrageManuellerRisikozuschlag(buzRente, vp);
                        SetzeVorabanfrageManuellenRisikozuschlag(tg6, vp, BT_ST_Werteinheit.Prozent_10, vorabanfrageManuellerRisikozuschlag);
                    }
                }
            }

            // Outside group tariffs and funeral provision, the group contract partner is cleared
            // on the first partner that has one. Only that first partner is changed.
            if (!_lebenProdukt.IstGruppenTarif() && !_lebenProdukt.IstBestattungsversorgung())
            {
                if (PartnerListe != null)
                {
                    var vert = PartnerListe.FirstOrDefault(_p => _p.Gruppenvertragspartner != null);
                    if (vert != null)
                    {
                        vert.Gruppenvertragspartner = null;
                    }
                }
            }

            // A guaranteed maturity benefit of "yes" fills guarantee level 100 and "no" fills
            // level 50. Any other value leaves the guarantee unchanged.
            if (_hauptversicherung.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung._1_ja)
            {
                BT_BeitragsgarantieStufeInfo.FuelleBipro(
                    _hauptversicherung,
                    BT_BeitragsgarantieStufeInfo.Auswahl100.Schluessel);
            }
            else if (_hauptversicherung.VorgabeGarantierteErlebensfallleistung == BT_ST_VorgabeGarantierteErlebensfallleistung._0_nein)
            {
                BT_BeitragsgarantieStufeInfo.FuelleBipro(
                    _hauptversicherung,
                    BT_BeitragsgarantieStufeInfo.Auswahl50.Schluessel);
            }

            // Runs only for a basic pension that has no contribution objects from the default
            // calculation.
            if (_hauptversicherung.IstBasisRente() && _lebenProdukt.GetBeitragsobjekteEntsprechendVorgabeberechnung().Count == 0)
            {
                var vorgabeArt = BT_VorgabeArtInfo.Create(_lebenProdukt);
                if (vorgabeArt != null && vorgabeArt.Schluessel == BT_VorgabeArtInfo.BruttoBeitrag.Schluessel)
                {
                    // The amount is read before the main insurance's default calculations are
                    // deleted and is written back after the gross-premium type is refilled.
                    // Reading it later would lose it.
                    var vorgabeBetrag = BT_Vorgabewert.GetVorgabeWert(_lebenProdukt);
                    _lebenProdukt.LoescheVorgabeberechnungenHV();
                    BT_VorgabeArtInfo.FuelleBipro(BT_VorgabeArtInfo.BruttoBeitrag, _lebenProdukt);
                    BT_Vorgabewert.SetVorgabeWert(vorgabeBetrag, _lebenProdukt);
                }
            }

            // When the main insurance has an investment portfolio, its fund shares are populated
            // through a BT_FondsInfo created without arguments.
            var fondsPortfolioHV = _hauptversicherung.GetInvestmentanlagePortfolio();
            if (fondsPortfolioHV != null)
            {
                var info = new BT_FondsInfo(null, null);
                if (info != null)
                {
                    info.BestueckeFondsanteile(fondsPortfolioHV);
                }
            }
            
        }

        #endregion
    }
}
