/*
 * Holds the rules for the Ra form of a BUZ pension. Ra is a disability rider with a deviating
 * benefit duration. BuzRaErlaubt decides whether Ra may be offered for a product and person, and
 * adds notices to a caller-owned list. Both BuzRaErlaubt and the public PruefeEintrittsalterRa go
 * through the private entry-age check. PruefeBuzRaRd and that public check return a message or
 * null. GetBuzVerlaengerteLeistungsdauerJN and SetBuzVerlaengerteLeistungsdauerJN read and write
 * the extended-duration flag on the first BUZ whose Art is Rente. The setter changes the product
 * in place: the guaranteed pension entry, the deviating duration, end ages and the Bezeichnung.
 */
#region Using-Direktiven

using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.LebenBasis.Properties;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

#endregion;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_ZVS_BuzRa : BT_ZVS_Buz
    {
        #region  public - Tarifbezeichnung...

        public const string Tarifbezeichnung = "BUZ-Ra";
        public const string Kurzbezeichnung = "Ra";
        public const string Feldtext = "Zusatzversicherung";

        #endregion

        #region public Konstruktor

        public BT_ZVS_BuzRa(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer
            , BT_List<BT_Partner> _partnerListe, SYRIVO.Net.Global.Version.Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        #endregion

        #region public MindesteintrittsalterRa / HoechsteintrittsalterRa

        /// <summary>
        /// Default minimum entry age for Ra; a BasisRente product uses the next property instead.
        /// </summary>
        public static int MindesteintrittsalterRa
        {
            get { return 14; }
        }

        public static int MindesteintrittsalterRaBasisRente
        {
            get { return 15; }
        }

        /// <summary>
        /// Raised maximum entry age. It applies when the user holds the L_BAFinGrenzen right or the
        /// occupation limits the BUZ end age below 62; otherwise HoechsteintrittsalterRaNormal
        /// applies.
        /// </summary>
        public static int HoechsteintrittsalterRa
        {
            get { return 50; }
        }

        public static int HoechsteintrittsalterRaNormal
        {
            get { return 40; }
        }

        #endregion

        #region public BuzRaErlaubt

        /// <summary>
        /// Returns false at the first rule that fails. Only the tariff, entry-age, Abrufphase and
        /// Bolz rules add a Hinweis to _meldungen, so the caller must pass a non-null list. The
        /// product-type, rider and contribution-waiver rules return false silently.
        /// </summary>
        public static bool BuzRaErlaubt(BT_Produkt _lebenProdukt, BT_Person _person,
            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen,
            List<BT_AuswahlEintrag<string>> _zvsErlaubt,
            List<IBT_Meldung> _meldungen,
            IBT_Benutzer _aktuellerBenutzer)
        {
            # region - Ra erlaubt an Produkttarif
            // Both parts must hold. The allowed-rider list needs an entry keyed "BUZ-Ra" with a
            // non-empty value, and the product needs either a BUZ pension for this person or an HV
            // Arbeitskraftabsicherung.
            if (!(_zvsErlaubt.Any(_eintrag =>_eintrag.Schluessel == Tarifbezeichnung && !string.IsNullOrEmpty(_eintrag.Wert))
                && (_lebenProdukt.HatBuzR(_alleBuzAuspraegungen, _person) || _lebenProdukt.HatHvArbeitskraftAbsicherung())))
            {
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                         BT_ST_Meldung.Hinweis,
                                                                         Resources.HinweisRaNichtErlaubtTarif));
                return false;
            }
            IBT_Meldung Meldung;
            // Uses the private overload; its message is added only when the age check fails.
            if (!PruefeEintrittsalterRa(_lebenProdukt, _person, out Meldung, _aktuellerBenutzer))
            {
                _meldungen.Add(Meldung);
                return false;
            }
            # endregion

            #region - Parameter für folgende Prüfungen

            var Beitragsbefreiung = _lebenProdukt.GetBeitragsbefreiung(_person);
            // BefDauer falls back to 0 when there is no contribution waiver or it has no duration
            // in years. The final rule then rejects any product that is not single-premium.
            int BefDauer = (Beitragsbefreiung) != null ? Beitragsbefreiung.DauerInJahren() ?? 0 : 0;
            BT_ST_Zahlungsweise? LZahlungsweise = _lebenProdukt.GetZahlweise();

            # endregion

            #region - nur Prüfungen, die aktuell nicht im Rechner abgebildet werden

            // These product kinds are ruled out for Ra without any message.
            if (_lebenProdukt.IstNPFR() || _lebenProdukt.IstNPKFR() || _lebenProdukt.IstNPKR())
            {
                return false;
            }

            // Any of these riders blocks Ra, also without a message.
            if (_lebenProdukt.HatBaz() || _lebenProdukt.HatEuz() || _lebenProdukt.HatSchnellHilfeRente(_person)
                || _lebenProdukt.HatBUKarenzzeit(_person))
            {
                return false;
            }
            
            # endregion
            
            # region - Prüfungen zur aufgeschoben beginnenden Rente der Versicherungsvariante Konventionell

            BT_Elementarprodukt LHauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (LHauptVersicherung.IstKonventionell() && LHauptVersicherung is BT_Rente)
            {
                // The age at which the call-off phase starts is Endalter minus the Abrufphase
                // years, with 0 years if none is set. Example: Endalter 67 and 5 years gives 62,
                // which passes both limits. Endalter 64 and 5 years gives 59, which fails both. If
                // Endalter is null the result is null, every lifted comparison is false, and the
                // check passes.
                int? BufAbrufphaseJahre = LHauptVersicherung.Endalter - (LHauptVersicherung.GetAbrufphaseJahre() ?? 0);
                // BasisRente and Direktversicherung need the call-off phase to start at 62 or
                // later; other products need 60 or later.
                if ((LHauptVersicherung.IstBasisRente() || _lebenProdukt.IstDirektversicherung())
                        ? BufAbrufphaseJahre < 62
                        : BufAbrufphaseJahre < 60)
                {
                    _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                            BT_ST_Meldung.SystemHinweis,
                                                                                            "Bei der gewählten Abrufphase ist der Abschluss einer BUZ mit einer abgekürzten Leistungsdauer nicht möglich."));
                    return false;
                }
            }

            // A Pensionszusage with Bolz whose main insurance has a guaranteed pension increase
            // cannot take Ra.
            if (_lebenProdukt.IstPensionszusage() && _lebenProdukt.HatBolz()
                && LHauptVersicherung.HatGarantierteRentensteigerung())
            {
                _meldungen.Add(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Hinweis,
                                                                                       null,
                                                                                       "Bei garantierter Rentensteigerung in der HV ist als BUZ-Rente nur Rd erlaubt."));
                return false;
            }

            // A null payment mode also differs from Einmalig_6, so it is held to the minimum
            // waiver duration. Example: BefDauer 4 rejects Ra silently, while 5 passes.
            if (LZahlungsweise != BT_ST_Zahlungsweise.Einmalig_6)
            {
                if (BefDauer < 5)
                {
                    return false;
                }
            }

            #endregion

            return true;
        }

        #endregion

        #region private PruefeEintrittsalterRa

        /// <summary>
        /// If the birth date or the product start is missing, no limit is checked: the method
        /// returns true with a null message. The message text is built together with the limit, so
        /// it always names the limit that was applied.
        /// </summary>
        private static bool PruefeEintrittsalterRa(BT_Produkt _lebenProdukt, BT_Person _person, out IBT_Meldung _meldung, IBT_Benutzer _aktuellerBenutzer)
        {
            if (_person.Geburtsdatum_DateTime.HasValue && _lebenProdukt.Beginn_DateTime.HasValue)
            {
                int BufMaxAlterBuzNormal = HoechsteintrittsalterRaNormal;
                if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_BAFinGrenzen))
                {
                    BufMaxAlterBuzNormal = HoechsteintrittsalterRa;
                }
                string BufAltersgrenze = "Das max. Eintrittsalter für Ra beträgt " + BufMaxAlterBuzNormal + " Jahre.";

                BT_Berufkriterien Berufkriterien = BT_LebenBerufe.GetBerufkriterien(_person);
                if (Berufkriterien != null)
                {
                    int? BufMaxEndalter = Berufkriterien.BuzMaxEndalter;
                    // A null or 0 BuzMaxEndalter means no occupational limit. Only values from 1
                    // to 61 raise the maximum to HoechsteintrittsalterRa.
                    if (BufMaxEndalter != null && BufMaxEndalter > 0 && BufMaxEndalter < 62)
                    {
                        BufMaxAlterBuzNormal = HoechsteintrittsalterRa;
                        BufAltersgrenze = "Bei Berufen mit max. BUZ-Endalter kleiner 62 Jahren beträgt das max. Eintrittsalter für Ra " + BufMaxAlterBuzNormal + " Jahre.";
                    }
                }

                // Age is taken at the product start, and the limits are strict comparisons.
                // Example: age 40 passes the normal maximum of 40 and age 41 fails. Age 14 passes
                // the default minimum, but fails for a BasisRente product, whose minimum is 15.
                var BufLebensalter = _person.Geburtsdatum_DateTime.Value.Lebensalter(_lebenProdukt.Beginn_DateTime.Value);
                if (BufLebensalter > BufMaxAlterBuzNormal)
                {
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefung, BT_ST_Meldung.SystemHinweis, BufAltersgrenze);
                    return false;
                }

                var BufMindesteintrittsalterRa = MindesteintrittsalterRa;
                if (_lebenProdukt.IstBasisRente())
                {
                    BufMindesteintrittsalterRa = MindesteintrittsalterRaBasisRente;
                }
                if (BufLebensalter < BufMindesteintrittsalterRa)
                {
                    BufAltersgrenze = "Das Mindesteintrittsalter für Ra beträgt " + BufMindesteintrittsalterRa + " Jahre.";
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefung, BT_ST_Meldung.SystemHinweis, BufAltersgrenze);
                    return false;
                }
            }
            _meldung = null;
            return true;
        }

        #endregion  

        #region public PruefeBuzRaRd

        /// <summary>
        /// Returns a message only when the rider is flagged as both Ra and Rd, because a deviating
        /// duration excludes a guaranteed increase. Otherwise it returns null.
        /// </summary>
        public static IBT_Meldung PruefeBuzRaRd(BT_ArbeitskraftAbsicherung _buz, BT_Person _person)
        {
            if (_buz.IstBuzRenteRa() && _buz.IstBuzRenteRd())
            {
                return BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Pruefung, BT_ST_Meldung.System,
                                                                               "BUZ-Renten dürfen bei abweichender Leistungsdauer (Tarif Ra) keine garantierte Rentensteigerung (Tarif Rd) besitzen.");
            }
            return null;
        }

        /// <summary>
        /// Skips the age check unless the rider is an Ra pension, so a non-Ra rider always yields
        /// null.
        /// </summary>
        public static IBT_Meldung PruefeEintrittsalterRa(BT_Produkt _lebenProdukt, BT_ArbeitskraftAbsicherung _buz, BT_Person _person, IBT_Benutzer _aktuellerBenutzer)
        {
            IBT_Meldung Meldung;
            if (_buz.IstBuzRenteRa() && !PruefeEintrittsalterRa(_lebenProdukt, _person, out Meldung, _aktuellerBenutzer))
            {
                return Meldung;
            }
            return null;
        }
        
        #endregion

        #region public GetBuzVerlaengerteLeistungsdauerJN

        /// <summary>
        /// Only ever returns true or false. It is true only when the first BUZ pension has at least
        /// one benefit entry and an AbweichendeLeistungsdauer whose LaufzeitJahre is set.
        /// </summary>
        public static bool? GetBuzVerlaengerteLeistungsdauerJN(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            if (_produkt == null || _person == null)
            {
                return false;
            }

            BT_ArbeitskraftAbsicherung LBuzR = _produkt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person).FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            
            if (LBuzR == null)
            {
                return false;
            }

            if (LBuzR.VersicherungssummeOderLeistung != null && LBuzR.VersicherungssummeOderLeistung.Count > 0 && LBuzR.AbweichendeLeistungsdauer != null)
            {
                if (LBuzR.AbweichendeLeistungsdauer.LaufzeitJahre.HasValue)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region public SetBuzVerlaengerteLeistungsdauerJN

        /// <summary>
        /// Does nothing when the product, the person or a BUZ pension is missing. First it makes
        /// sure a monthly, currency-valued guaranteed pension entry exists, which the true branch
        /// then changes.
        /// </summary>
        public static void SetBuzVerlaengerteLeistungsdauerJN(bool? _wert, BT_Produkt _lebenProdukt, BT_Person _person,
                            List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen, BT_List<BT_Partner> _partnerListe)
        {
            if (_lebenProdukt == null || _person == null)
            {
                return;
            }

            BT_ArbeitskraftAbsicherung LBuzR = _lebenProdukt.GetArbeitskraftAbsicherungen(_alleBuzAuspraegungen, _person).FirstOrDefault(_buz => _buz.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
            if (LBuzR == null)
            {
                return;
            }

            BT_VersicherungssummeOderLeistung LGarantieRente = LBuzR.VersicherungssummeOderLeistung.FirstOrDefault(_vsol => _vsol.ArtID == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente && _vsol.Werteinheit == BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20 && _vsol.Auszahlungsweise == BT_ST_Zahlungsweise.Monatlich_8);
            if (LGarantieRente == null)
            {
                LGarantieRente = new BT_VersicherungssummeOderLeistung
                {
                    ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente,
                    Werteinheit = BT_ST_Werteinheit.WaehrungGemWaehrungsschluessel_20,
                    Auszahlungsweise = BT_ST_Zahlungsweise.Monatlich_8,
                };
                // The new entry is appended only when the list exists; otherwise it stays
                // detached, though the code below still edits it.
                if (LBuzR.VersicherungssummeOderLeistung != null)
                {
                    LBuzR.VersicherungssummeOderLeistung.Add(LGarantieRente);
                }
            }

            // Only true switches the extended duration on; null is treated like false.
            if (_wert == true)
            {
                // Anlegen LangeLaufzeit
                if (LBuzR.AbweichendeLeistungsdauer == null)
                {
                    // The first switch-on creates an empty duration and lowers the BUZ end age by
                    // 5 through the shared end-age update, but only when Endalter is above 5.
                    LBuzR.AbweichendeLeistungsdauer = new BT_Dauer();
                    if (LBuzR.Endalter != null && LBuzR.Endalter > 5)
                    {
                        BT_LebenBasis.AktualisiereEndalterFuerElementarprodukt(LBuzR.Endalter - 5, _lebenProdukt, LBuzR, _partnerListe);
                    }
                }
                // Endalter is read after that update, so the benefit-level end age is set 5 years
                // above it, or to 67 when Endalter is null. Example: if the update set Endalter
                // from 67 to 62, this passes 67. A repeat call with the duration already present
                // skips the lowering and passes the current Endalter plus 5.
                BT_BULeistungsstufeRenteInfo.SetBuzEndalterLeistungsstufe(LBuzR.Endalter != null ? LBuzR.Endalter + 5 : 67, _lebenProdukt, _person, _alleBuzAuspraegungen);
                LBuzR.Bezeichnung = BT_ZVS_BuzRa.Kurzbezeichnung;
                // Ra carries no guaranteed-pension duration. Only the first progressive-dynamic
                // entry is removed, because FirstOrDefault returns a single match.
                LGarantieRente.Dauer = null;
                                
                var LProgressiveDynamik = LGarantieRente.GarantierteErhoehung.FirstOrDefault(_dynamik => _dynamik.ArtID == BT_EnumDynamikBasis.ProgressiveDynamik_01);
                if (LProgressiveDynamik != null)
                {
                    LGarantieRente.GarantierteErhoehung.Remove(LProgressiveDynamik);
                }
            }
            else
            {
                // Switching off drops the duration and resets the label to "R", keeping "Rd"
                // unchanged. End ages are not adjusted back here.
                LBuzR.AbweichendeLeistungsdauer = null;
                if (LBuzR.Bezeichnung != "Rd")
                {
                    LBuzR.Bezeichnung = "R";
                }
            }
        }

        #endregion
    }
}
