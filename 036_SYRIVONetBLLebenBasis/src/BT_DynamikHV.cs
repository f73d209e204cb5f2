/*
 * Decides whether the main insurance of a BiPRO life product may carry a dynamic increase, and
 * removes the dynamic when it may not. DynamikErlaubt runs a fixed chain of checks on the
 * inherited Lebenprodukt and stops at the first failure, appending one message to the caller's
 * list. The checks cover mixed-financed bAV, the tariff checks in DynamikTarifeErlaubt,
 * tax-financed basis pension, a care-pension limit, a short premium term, limits for
 * workforce-protection pensions, entry age, and sum limits for SH and NES. IstErlaubt wraps that
 * chain and returns only the first message, and KorrigiereDynamik uses it to reset the product to
 * no dynamic. The static helpers read or write the first Dynamik entry of an elementary product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.LebenBasis.Properties;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Version;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Holds no state of its own; the product, tariff limits, user, partner list and module are
    /// passed to the base class, whose properties are read by every check.
    /// </summary>
    public class BT_DynamikHV : BT_LebenPruefung
    {
        public BT_DynamikHV(
            BT_Produkt _lebenProdukt,
            BT_TarifBegrenzungen _tarifBegrenzungen,
            SYRIVO.Net.BL.Benutzerverwaltung.Contracts.IBT_Benutzer _aktuellerBenutzer,
            BT_List<BT_Partner> _partnerListe, Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        /// <summary>
        /// Prüft eine Dynamik-Kombination
        /// </summary>
        /// <param name="_meldungsListe">Änderungsmeldungen</param>
        /// <returns>Änderungen wurden vorgenommen</returns>
        public Boolean DynamikErlaubt(List<IBT_Meldung> _meldungsListe = null)
        {
            // The parameter name given here matches the constructor argument that supplied the
            // product.
            if (Lebenprodukt == null)
            {
                throw new ArgumentNullException(
                    "_lebenProdukt", 
                    "Abfrage, ob Dynamik erlaubt ist, benötigt gültiges BiPRO-Leben-Produkt");
            }

            BT_Elementarprodukt HauptVersicherung = Lebenprodukt.GetHauptVersicherung();
            if (HauptVersicherung == null)
            {
                // This path throws instead of returning false; IstErlaubt checks both conditions
                // first and turns them into messages.
                throw new NullReferenceException(
                    "Abfrage, ob Dynamik erlaubt ist, benötigt im BiPRO-Leben-Produkt gültige Hauptversicherung");
            }

            // If the caller passes no list, a local list absorbs the messages, so the result is
            // only the Boolean.
            if (_meldungsListe == null)
            {
                _meldungsListe = new List<IBT_Meldung>();
            }

            // The check applies only to bAV that is not a Direktversicherung and is
            // mixed-financed.
            if (Lebenprodukt.IstBav() && !Lebenprodukt.IstDirektversicherung() && (Lebenprodukt.IstMischfinanzierteBav()))
            {
                _meldungsListe.Add(
                    BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                        BT_ST_Meldungsart.Fehler, null, "Keine Dynamik bei Mischfananzierung erlaubt."));
                return false;
            }


            // The tariff checks add at most one message to the same list, so one list collects the
            // result of both methods.
            if (!DynamikTarifeErlaubt(_meldungsListe))
            {
                return false;
            }

            BT_MeldungsFactory MeldungsSingleton = BT_Singleton<BT_MeldungsFactory>.Instance;
            if (HauptVersicherung.IstBasisRente())
            {
                // Only a main insurance that is also a BT_Rente can be checked for tax financing;
                // any other basis-pension type passes this step.
                var HauptVersicherungRente = HauptVersicherung as BT_Rente;
                if ((HauptVersicherungRente != null) && (HauptVersicherungRente.IstSteuerfinanzierteBasisRente()))
                {
                    _meldungsListe.Add(
                        MeldungsSingleton.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN, "Bei einer steuerfinanzierten BasisRente kann keine Dynamik gerechnet werden."));
                    return false;
                }
            }

            var HauptProd = HauptVersicherung as BT_PflegeAbsicherung;
            if (HauptProd != null)
            {
                // The guaranteed pension is read for Jaehrlich_1 and multiplied by 12; only if
                // that gives 0 is the Einmalig_6 value used, and it is not multiplied. For
                // example, 3000 becomes 36000 and is refused below.
                decimal GarRente = HauptProd.GetVersicherungssummeOderLeistungWert(
                    SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis
                      .GarantierteRente,
                    BT_ST_Zahlungsweise.Jaehrlich_1);
                if (GarRente == 0)
                {
                    GarRente = HauptProd.GetVersicherungssummeOderLeistungWert(
                        SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumVersicherungssummeOderLeistungBasis
                          .GarantierteRente, BT_ST_Zahlungsweise.Einmalig_6);
                }
                else
                {
                    GarRente *= 12;
                }


                // The limit of 36000 is inclusive, so exactly 36000 already blocks the dynamic.
                if ((GarRente != 0) && (GarRente >= 36000))
                {
                    _meldungsListe.Add(
                        MeldungsSingleton.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN, Resources.HinweisDynamikPflegeRenteObergrenze));
                    return false;
                }
            }


            // Test, ob Enddatum bei HV nahe ist
            int? Bezugszeit = HauptVersicherung.GetBeitragszahlungsdauerInJahren();
            // Without a known premium term this whole check is skipped.
            if (Bezugszeit != null)
            {
                // The default limit is 4 years. It becomes 10 for a DaxRente, or for NFR/NFRP/NFCR
                // with a Sicherungskonzept that is either a basis pension other than InvestGarant
                // or a bAV DoppelInvestRente.
                int Bezimit = 4;
                if ((HauptVersicherung.IstDaxRente() ||
                     (
                         (HauptVersicherung.IstNFR() || HauptVersicherung.IstNFRP() || HauptVersicherung.IstNFCR()) &&
                         HauptVersicherung.HatSicherungskonzept() &&
                         (
                             (HauptVersicherung.IstBasisRente() && (!HauptVersicherung.IstInvestGarant()))
                             || ((Lebenprodukt.IstBav()) && (HauptVersicherung.IstDoppelInvestRente())))
                         )))
                {
                    Bezimit = 10;
                }

                // A term of 0 or less passes. With limit 4 a term of 4 fails, and the message
                // shows 5 (limit + 1).
                if ((Bezugszeit > 0) && Bezugszeit <= Bezimit)
                {
                    if (_meldungsListe != null)
                    {
                        _meldungsListe.Add(
                            MeldungsSingleton.GetBT_Meldung(
                                BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                                String.Format(Resources.HinweisDynamikBzd, Bezimit + 1)));
                    }
                    return false;
                }
            }

            // This covers every BT_ArbeitskraftAbsicherung in the product, not only the main
            // insurance, that has a guaranteed-pension entry. The query is only evaluated by the
            // loop below.
            IEnumerable<BT_ArbeitskraftAbsicherung> SuchErgebnisse = Lebenprodukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().Where(
                _r => (_r.VersicherungssummeOderLeistung != null)
                      && _r.VersicherungssummeOderLeistung.Any(
                          _vsol =>
                          _vsol.ArtID ==
                          BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente));

            foreach (var Ergebnis in SuchErgebnisse)
            {
                // The same rule as for the care pension applies: the annual value is multiplied by
                // 12, and the Einmalig_6 value is the fallback when the annual value is 0.
                decimal BuWert = Ergebnis.GetVersicherungssummeOderLeistungWert(
                    BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                    BT_ST_Zahlungsweise.Jaehrlich_1);
                if (BuWert == 0)
                {
                    BuWert = Ergebnis.GetVersicherungssummeOderLeistungWert(
                        BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                        BT_ST_Zahlungsweise.Einmalig_6);
                }
                else
                {
                    BuWert *= 12;
                }

                if (BuWert != 0)
                {
                    // The upper limit comes from the insured occupation or occupational group,
                    // looked up with the partner list.
                    decimal DynHoechstGrenze = BT_ZVS_Buz.MaxDynGrenzeAusBerufBzwBerufsgruppe(Ergebnis,
                                                                                                 PartnerListe);
                    if (BuWert >= DynHoechstGrenze)
                    {
                        // For an Einsteiger-BU main insurance a sum above the limit ends the
                        // method with true at once, so the entry-age, SH and NES checks below are
                        // not run.
                        if (HauptVersicherung.IstEinsteigerBU())
                        {
                            return true;
                        }
                        if (_meldungsListe != null)
                        {
                            // SGU and BU get different message texts; both are errors and both
                            // lead to false.
                            if (Ergebnis.IstSgu())
                            {
                                _meldungsListe.Add(
                                    MeldungsSingleton.GetBT_Meldung(
                                        BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                                        Resources.HinweisDynamikSguObergrenze));
                            }
                            else
                            {
                                _meldungsListe.Add(
                                    MeldungsSingleton.GetBT_Meldung(
                                        BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                                        Resources.HinweisDynamikBUObergrenze));
                            }
                        }

                        return false;
                    }
                }
            }

            // The entry-age check builds its own checker on the same context; a non-null message
            // means the entry age is too high.
            var DynamikEndalterHV = new BT_DynamikEndalterHV(Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer,
                                                             PartnerListe, Modul);
            IBT_Meldung MeldungDynamikEndalter = DynamikEndalterHV.PruefeObEintrittsalterHoeherWieErlaubt();
            if (MeldungDynamikEndalter != null)
            {
                _meldungsListe.Add(MeldungDynamikEndalter);
                return false;
            }
            
            if (Lebenprodukt.IstRisikoLebensversicherung())
            {
                // Only an SH sum of exactly 30000 is refused here; any other sum passes.
                var _sh = Lebenprodukt.GetSchnellHilfeSH(VP);
                if ((_sh != null) && (_sh.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung) == 30000))
                {
                    _meldungsListe.Add(
                        MeldungsSingleton.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                            "Die Versicherungssumme von SH übersteigt die max. Dynamikgrenze"));
                    return false;
                }
            }

            if (LebenHv.IstNES())
            {
                // The limit of 1,000,000 is inclusive.
                if (LebenHv.GetVersicherungssummeOderLeistungWert(BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme) >= 1000000)
                {
                    _meldungsListe.Add(
                        MeldungsSingleton.GetBT_Meldung(
                            BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                            "Die Versicherungssumme übersteigt die max. Dynamikgrenze"));
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Checks that only depend on the tariff: a single premium rules out any dynamic, and then
        /// the dynamic percentage is validated. It throws under the same conditions as
        /// DynamikErlaubt.
        /// </summary>
        public Boolean DynamikTarifeErlaubt(List<IBT_Meldung> _meldungsListe = null)
        {
            if (Lebenprodukt == null)
            {
                throw new ArgumentNullException(
                    "_lebenProdukt",
                    "Abfrage, ob Dynamik erlaubt ist, benötigt gültiges BiPRO-Leben-Produkt");
            }

            BT_Elementarprodukt HauptVersicherung = Lebenprodukt.GetHauptVersicherung();
            if (HauptVersicherung == null)
            {
                throw new NullReferenceException(
                    "Abfrage, ob Dynamik erlaubt ist, benötigt im BiPRO-Leben-Produkt gültige Hauptversicherung");
            }

            if (HauptVersicherung.IstEinmalbeitrag())
            {
                if (_meldungsListe != null)
                {
                    // A single premium is reported as a hint rather than an error, but it still
                    // returns false.
                    _meldungsListe.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.INTERN, Resources.HinweisDynamikZahlweise));
                }
                return false;                
            }

            IBT_Meldung Meldung;
            var ProzentWert = new BT_DynamikProzentwertHV(Lebenprodukt, TarifBegrenzungen, AktuellerBenutzer,
                                                        PartnerListe, Modul);
            // The percentage checker may refuse without a message; only a non-null message is
            // added.
            if (!ProzentWert.IstErlaubt(out Meldung))
            {
                if ((_meldungsListe != null) && (Meldung != null))
                {
                    _meldungsListe.Add(Meldung);
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// This overload gives the same result as the one below, but without the message.
        /// </summary>
        public bool IstErlaubt()
        {
            IBT_Meldung Meldung;
            return IstErlaubt(out Meldung);
        }

        /// <summary>
        /// Unlike DynamikErlaubt, a missing product or main insurance becomes an error message here
        /// instead of an exception. Each failing check adds at most one message, so FirstOrDefault
        /// returns that message, or null if the percentage check refused without one.
        /// </summary>
        public bool IstErlaubt(out IBT_Meldung _meldung)
        {
            BT_MeldungsFactory Fabrik = BT_Singleton<BT_MeldungsFactory>.Instance;
            var TempBiProLebenProdukt = Lebenprodukt;
            if (TempBiProLebenProdukt == null)
            {
                _meldung = Fabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                                                "Dynamik nicht erlaubt, da kein Lebenprodukt vorhanden ist.");
                return false;
            }

            if (TempBiProLebenProdukt.GetHauptVersicherung() == null)
            {
                _meldung = Fabrik.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.INTERN,
                                                "Dynamik nicht erlaubt, da kein Lebenelementarprodukt vorhanden ist.");
                return false;
            }

            var Meldungsliste = new List<IBT_Meldung>();

            if (!DynamikErlaubt(Meldungsliste))
            {
                _meldung = Meldungsliste.FirstOrDefault();
                return false;
            }

            _meldung = null;
            return true;
        }

        public Boolean KorrigiereDynamik(out IBT_Meldung _meldung)
        {
            // The short circuit means IstErlaubt only runs when the main insurance has a dynamic.
            // Returning true means the product was changed to KeineDynamik, and _meldung gives the
            // reason.
            if (LebenHv.HatDynamik() && !IstErlaubt(out _meldung))
            {
                BT_DynamikAuswahl.FuelleBipro(BT_DynamikAuswahl.KeineDynamik.Schluessel, Lebenprodukt);
                return true;
            }
            _meldung = null;
            return false;
        }

        #region GET

        /// <summary>
        /// Returns the first Dynamik entry of the main insurance, or null if the product or the
        /// main insurance is missing.
        /// </summary>
        public static BT_Dynamik GetDynamikHV(BT_Produkt _lebenprodukt)
        {
            if (_lebenprodukt == null)
            {
                return null;
            }
            BT_Elementarprodukt Lebenselemnt = _lebenprodukt.GetHauptVersicherung();
            if (Lebenselemnt != null)
            {
                return Lebenselemnt.Dynamik.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Gives the ArtID of the first Dynamik entry, or null if there is no element or no entry.
        /// </summary>
        public static BT_EnumDynamikBasis DynamikArt(BT_Elementarprodukt _elProd)
        {
            if (_elProd == null)
            {
                return null;
            }
            if (_elProd.Dynamik.FirstOrDefault() != null)
            {
                return _elProd.Dynamik.FirstOrDefault().ArtID;
            }
            return null;
        }

        /// <summary>
        /// Gives the Hochrechnung flag of the main insurance's first Dynamik entry; null can mean
        /// no entry or an unset flag.
        /// </summary>
        public static bool? GetDynamikBerechnungJN(BT_Produkt _lebenprodukt)
        {
            var DynHV = GetDynamikHV(_lebenprodukt);
            if (DynHV != null)
            {
                return DynHV.Hochrechnung;
            }
            return null;
        }

        /// <summary>
        /// When no Dynamik entry exists, this does nothing; no entry is created.
        /// </summary>
        public static void SetDynamikBerechnungJN(BT_Produkt _lebenprodukt, bool? _wert)
        {
            var DynHV = GetDynamikHV(_lebenprodukt);
            if (DynHV == null)
            {
                return;
            }
            DynHV.Hochrechnung = _wert;
        }

        /// <summary>
        /// Gives the start of the first Dynamik entry; null when the collection is null or empty.
        /// </summary>
        public static DateTime? DynamikBeginn(BT_Elementarprodukt _elProd)
        {
            if (_elProd.Dynamik != null)
            {
                if (_elProd.Dynamik.FirstOrDefault() != null)
                {
                    return _elProd.Dynamik.FirstOrDefault().Beginn_DateTime;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the end of the first Dynamik entry, under the same null rules as DynamikBeginn.
        /// </summary>
        public static DateTime? DynamikAblauf(BT_Elementarprodukt _elProd)
        {
            if (_elProd.Dynamik != null)
            {
                if (_elProd.Dynamik.FirstOrDefault() != null)
                {
                    return _elProd.Dynamik.FirstOrDefault().Ablauf_DateTime;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false for a null product, for any product with BAV data, or for a missing main
        /// insurance. Otherwise it returns true unless the main insurance is BU, SGU, a care
        /// pension, a conventional lifelong tariff, or NES.
        /// </summary>
        public static bool DynamikartAngestelltenErlaubt(BT_Produkt _lebenprodukt)
        {
            if (_lebenprodukt == null)
            {
                return false;
            }

            if (_lebenprodukt.BAV != null)
            {
                return false;
            }
            BT_Elementarprodukt HauptVersicherung = _lebenprodukt.GetHauptVersicherung();
            if (HauptVersicherung == null)
            {
                return false;
            }

            if (
                !HauptVersicherung.IstBerufsunfaehigkeit()
                && !HauptVersicherung.IstSgu()
                && !HauptVersicherung.IstPflegeRente()
                && (!(HauptVersicherung.IstKonventionell() && HauptVersicherung.IstLebenslangerTarif()))
                && !HauptVersicherung.IstNES())
            {
                return true;
            }
            return false;
        }

        #endregion GET

    }
}
