/*
 * Builds the selectable BU product lines for a life product and switches a product from one line
 * to another. The static factories return key and text pairs whose keys never depend on their
 * arguments; the arguments only change the display text. GetListe filters these entries by
 * occupation, entry age, user tariff flags and the Auspraegung of the product's work-capacity
 * cover, and Create maps an existing product back to the key of one entry. FuelleBiPro takes a
 * chosen key and passes it to one Wechsel method. That method builds a fresh product that keeps
 * the old ID, adds a new main insurance through an EpAnlegen method, copies data from the old main
 * insurance and, in most cases, riders, defaults and contributions, then swaps the result into the
 * last Verkaufsprodukt of the TAA and hands it back through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.BL.Benutzerverwaltung.API;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_BUProduktlinieInfo : BT_InfoBasis
    {
        /// <summary>
        /// Every access builds a new product with a fresh GUID as ID, the life Sparte and dynamic
        /// taken from presets. The Wechsel methods start from it and then overwrite the ID with the
        /// old product's ID when that one is not null.
        /// </summary>
        private static BT_Produkt NeuesLebenProdukt
        {
            get
            {
                BT_Produkt result = new BT_Produkt();
                result.ID = Guid.NewGuid().ToString();
                result.Sparte = BT_ST_Sparte.Leben_010;
                result.DynamikAusVoreinstellungen = true;
                return result;
            }
        }

        /// <summary>
        /// The key is SelbststaendigeBUBeitragsabzug whatever _istNbl is; only the text suffix
        /// changes. For example, true gives "Selbstständige BU mit Beitragsabzug (BSBU)" and false
        /// gives "... (SBU)". Create, GruppeUeberschussInvestmentanlageAnzeigen and FuelleBiPro
        /// call it without arguments and still compare against the same key.
        /// </summary>
        public static BT_AuswahlEintrag<string> SBUBeitragsabzug(bool _istNbl = false)
        {
            string bezeichnungErgaenzungNBL = string.Empty;
            if (_istNbl) bezeichnungErgaenzungNBL = @" (BSBU)";
            else bezeichnungErgaenzungNBL = @" (SBU)";
            var ergebnis = new BT_AuswahlEintrag<string>(
                "SelbststaendigeBUBeitragsabzug"
                , @"Selbstständige BU mit Beitragsabzug" + bezeichnungErgaenzungNBL
                );
            return ergebnis;
        }

        /// <summary>
        /// Same pattern as SBUBeitragsabzug: the key is fixed and _istNbl only picks the suffix
        /// (BSBU) or (SBU). FuelleBiPro maps this key to WechselInSBU with Bonusrente_10 and BU_BU.
        /// </summary>
        public static BT_AuswahlEintrag<string> SBUBonusrente(bool _istNbl = false)
        {
            string bezeichnungErgaenzungNBL = string.Empty;
            if (_istNbl) bezeichnungErgaenzungNBL = @" (BSBU)";
            else bezeichnungErgaenzungNBL = @" (SBU)";
            var ergebnis = new BT_AuswahlEintrag<string>(
                "SelbststaendigeBUBonusrente"
                , @"Selbstständige BU mit Bonusrente" + bezeichnungErgaenzungNBL
                );
            return ergebnis;
        }

        /// <summary>
        /// A fixed entry with no variants. Create returns its key for an IBU main insurance that is
        /// not Comfort, and FuelleBiPro maps it to WechselInIBU with BU_BU.
        /// </summary>
        public static BT_AuswahlEintrag<string> IBU()
        {
            var ergebnis = new BT_AuswahlEintrag<string>(
                "SelbststaendigeInvestmentBU"
                , "Selbstständige Investment-BU (IBU)"
                );
            return ergebnis;
        }

        /// <summary>
        /// FuelleBiPro maps this key to WechselInRisikoMitBU with BU_BU. GetListe offers it for
        /// BU_BU or UnfallBU_UBU cover, and only outside a Serienangebot.
        /// </summary>
        public static BT_AuswahlEintrag<string> RisikoMitBU()
        {
            var ergebnis = new BT_AuswahlEintrag<string>(
                  "RisikoMitBU"
                , "Risikoversicherung mit BU"
                );
            return ergebnis;
        }
        
        /// <summary>
        /// The text is chosen in priority order. A pupil or student gets the SBUS wording first.
        /// Otherwise a user holding the tariff-name right gets the "business plus" wording. Only in
        /// the remaining case is the NBL suffix (BSBUC or SBUC) appended. The key stays
        /// SBUCBeitragsabzug in every case.
        /// </summary>
        public static BT_AuswahlEintrag<string> SBUCBeitragsabzug(bool _istSchuelerBU = false, IBT_Benutzer _aktuellerBenutzer = null, bool _istNbl = false)
        {
            string bezeichnungErgaenzungNBL = string.Empty;
            if (_istNbl) bezeichnungErgaenzungNBL = @" (BSBUC)";
            else bezeichnungErgaenzungNBL = @" (SBUC)";
            var resultText = _istSchuelerBU ? @"Selbstständige Schüler-BU mit Beitragsabzug (SBUS)" : (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung) ? @"SBU ""business plus"" mit Beitragsabzug (SBUC)" : @"Selbstständige Comfort-BU mit Beitragsabzug" + bezeichnungErgaenzungNBL);
            
            return new BT_AuswahlEintrag<string>("SBUCBeitragsabzug", resultText);
        }

        /// <summary>
        /// Mirrors SBUCBeitragsabzug with the Bonusrente wording and the same priority: pupil or
        /// student first, then the user right, then Comfort with the NBL suffix. The key is always
        /// SBUCBonusrente.
        /// </summary>
        public static BT_AuswahlEintrag<string> SBUCBonusrente(bool _istSchuelerBU = false, IBT_Benutzer _aktuellerBenutzer = null, bool _istNbl = false)
        {
            string bezeichnungErgaenzungNBL = string.Empty;
            if (_istNbl) bezeichnungErgaenzungNBL = @" (BSBUC)";
            else bezeichnungErgaenzungNBL = @" (SBUC)";
            var resultText = _istSchuelerBU ? @"Selbstständige Schüler-BU mit Bonusrente (SBUS)" : (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung) ? @"SBU ""business plus"" mit Bonusrente (SBUC)" : @"Selbstständige Comfort-BU mit Bonusrente" + bezeichnungErgaenzungNBL);

            return new BT_AuswahlEintrag<string>("SBUCBonusrente", resultText);
        }

        /// <summary>
        /// Has no NBL variant. The text goes through the same pupil-first, then user-right
        /// priority; the key is always IBUC.
        /// </summary>
        public static BT_AuswahlEintrag<string> IBUC(bool _istSchuelerBU = false, IBT_Benutzer _aktuellerBenutzer = null)
        {
            var resultText = _istSchuelerBU ? @"Selbstständige Investment-Schüler-BU (IBUS)" : (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung) ? @"Investment BU ""business plus"" (IBUC)" : @"Selbstständige Investment-Comfort-BU (IBUC)");

            return new BT_AuswahlEintrag<string>(
                "IBUC"
                , resultText
            );
        }

        /// <summary>
        /// The text follows the pupil-first, then user-right order. FuelleBiPro maps the key to
        /// WechselInRisikoMitBU with KomfortBU, and the BU-Kompass branch of Create returns it for
        /// any death-cover main insurance.
        /// </summary>
        public static BT_AuswahlEintrag<string> RisikoMitComfortBU(bool _istSchuelerBU = false, IBT_Benutzer _aktuellerBenutzer = null)
        {
            var resultText = _istSchuelerBU ? @"Risikoversicherung mit Schüler-BU" : (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung) ? @"Risikolebensversicherung mit BUZ ""business plus""" : @"Risikoversicherung mit Comfort-BU");

            return new BT_AuswahlEintrag<string>(
                  "RisikoMitComfortBU"
                , resultText
                );
        }
        
        /// <summary>
        /// The text depends only on the user right; a null user gives the Premium wording.
        /// FuelleBiPro maps the key to WechselInSBU with Beitragsverrechnung_08 and PremiumBU.
        /// </summary>
        public static BT_AuswahlEintrag<string> SBUPBeitragsabzug(IBT_Benutzer _aktuellerBenutzer = null)
        {
            var resultText = _aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_WelsazaTarifbezeichnung) ? @"SBU ""first class"" mit Beitragsabzug (SBUP)" : @"Selbstständige Premium-BU mit Beitragsabzug (SBUP)";

            return new BT_AuswahlEintrag<string>(
                "SBUPBeitragsabzug"
                , resultText
                );
        }

        /// <summary>
        /// The key is EinsteigerBU, not the method name, and _istNbl only picks the suffix BSBUFC
        /// or SBUFC. Create recognises this line by a Comfort SBU that carries FallendeLeistung_27,
        /// the attribute EpAnlegenSBUFC sets.
        /// </summary>
        public static BT_AuswahlEintrag<string> SBUFC(bool _istNbl = false)
        {
            string bezeichnungErgaenzungNBL = string.Empty;
            if (_istNbl) bezeichnungErgaenzungNBL = @" (BSBUFC)";
            else bezeichnungErgaenzungNBL = @" (SBUFC)";
            
            return new BT_AuswahlEintrag<string>(
                "EinsteigerBU"
                , @"Selbstständige Einsteiger-BU" + bezeichnungErgaenzungNBL
                );
        }

        /// <summary>
        /// This property returns a new entry on every access, so comparisons must use Schluessel
        /// and not the entry instance. FuelleBiPro maps the key to WechselInSGU.
        /// </summary>
        public static BT_AuswahlEintrag<string> SGU
        {
            get
            {
                return new BT_AuswahlEintrag<string>(
                    "Grundfaehigkeitsversicherung"
                    , @"Selbstständige Grundfähigkeitsversicherung"
                    );
            }
        }

        /// <summary>
        /// This property builds a fresh entry per access. Create returns its key for death cover
        /// that has UR but no BUZ pension, and FuelleBiPro maps it to WechselInRisikoMitUBUZ.
        /// </summary>
        public static BT_AuswahlEintrag<string> RisikoMitUBUZ
        {
            get
            {
                var ergebnis = new BT_AuswahlEintrag<string>(
                      "RisikoMitUBUZ"
                    , @"Risikoversicherung mit Unfall-BUZ"
                    );

                return ergebnis;
            }
        }

        /// <summary>
        /// FuelleBiPro does not test for this key. Like any other unmatched value, it falls through
        /// to WechselInNullAuswahl.
        /// </summary>
        public static BT_AuswahlEintrag<string> NullAuswahl
        {
            get
            {
                var ergebnis = new BT_AuswahlEintrag<string>(
                      "NullAuswahl"
                      , @"NullAuswahl"
                     );

                return ergebnis;
            }
        }

        /// <summary>
        /// istNbl only changes the text, so both branches return the same key, SBUCBeitragsabzug.
        /// Reading IstNbl matters only when the caller would use the entry itself.
        /// </summary>
        public static string GetStandardWert(BT_Produkt _lebenProdukt)
        {
            if (_lebenProdukt != null)
            {
                bool istNbl = _lebenProdukt.IstNbl();
                return SBUCBeitragsabzug(false, null, istNbl).Schluessel;
            }

            return SBUCBeitragsabzug(false).Schluessel;
        }

        /// <summary>
        /// Liefert produkte
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> GetListe(BT_Produkt _lebenProdukt, BT_Person _person, IBT_Benutzer _aktuellerBenutzer, bool _istBUkompass, List<IBT_Meldung> _meldungsListe = null, bool aufrufSerienangebot = false)
        {
            // GetListe is an iterator, so nothing runs until the result is enumerated, including
            // adding messages to _meldungsListe; enumerating twice adds the messages twice. A null
            // product yields an empty sequence. A null _person skips every occupation and age
            // check, leaving altersueberpruefungOK true and istSchuelerOderStudent false.
            if (_lebenProdukt == null) yield break;
            BT_MeldungsFactory meldungFactory = BT_Singleton<BT_MeldungsFactory>.Instance;

            bool altersueberpruefungOK = true;

            bool istSchuelerOderStudent = false;
            int? lebensalter = null;
            if (_person != null)
            {
                // Only occupation group _11 with an EUZ rejection of Ablehnen stops the list. It
                // adds an error message (when a list is given) and yields no entries at all.
                BT_Berufkriterien bk = BT_LebenBerufe.GetBerufkriterien(_person);

                if (bk != null && bk.Berufsgruppe == BT_EnumBerufsgruppeErweitert._11)
                {
                    var abl = bk.EuzAblehnung;
                    if (abl == BT_BuzAblehnung.Ablehnen)
                    {
                        if (_meldungsListe != null) _meldungsListe.Add(meldungFactory.GetBT_Meldung(BT_ST_Meldungsart.BUZahlenmaessigeBeschraenkung
                            , new Nullable<BT_ST_Meldung>(BT_ST_Meldung.EuzAblehnung)
                            , @"Für den angegebenen Beruf ist keine BU-Versicherung möglich."
                            )
                        );
                        yield break;
                    }
                }

                // The age is taken at the product's start date. Below 5 or above 52 the method
                // adds a message with that bound and ends the list empty. A null age skips all age
                // rules.
                istSchuelerOderStudent = _person.IstBerufSchuelerStudentSchuelerBu();
                lebensalter = _person.Lebensalter(_lebenProdukt.Beginn_DateTime);
                if (lebensalter.HasValue)
                {
                    if (lebensalter < 5)
                    {
                        if (_meldungsListe != null) _meldungsListe.Add(meldungFactory.GetBT_Meldung(BT_ST_Meldungsart.BUZahlenmaessigeBeschraenkung
                            , new Nullable<BT_ST_Meldung>(BT_ST_Meldung.LebensalterhoechstgrenzeUeberschritten)
                            , string.Format(Properties.Resources.FehlerMinEintrittsalterVP, 5)
                            )
                        );
                        yield break;
                    }
                    if (lebensalter > 52)
                    {
                        if (_meldungsListe != null) _meldungsListe.Add(meldungFactory.GetBT_Meldung(BT_ST_Meldungsart.BUZahlenmaessigeBeschraenkung
                            , new Nullable<BT_ST_Meldung>(BT_ST_Meldung.LebensalterhoechstgrenzeUeberschritten)
                            , string.Format(Properties.Resources.FehlerMaxEintrittsalterVP, 52)
                            )
                        );
                        yield break;
                    }

                    altersueberpruefungOK = lebensalter <= 52;

                    // For example, with entry age 40 and a maximum end age of 50 from the
                    // occupation, 40 + 15 = 55 > 50. That sets altersueberpruefungOK to false and
                    // adds a hint, so every age-gated line below is left out. A null or zero
                    // maximum skips this check.
                    int? buzcMaxEndalter = BT_LebenBerufe.GetBuzcMaxEndalterAnhandBeruf(_person);
                    if (buzcMaxEndalter != null && buzcMaxEndalter > 0 && lebensalter + 15 > buzcMaxEndalter)
                    {
                        altersueberpruefungOK = false;
                        if (_meldungsListe != null) _meldungsListe.Add(meldungFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis
                            , new Nullable<BT_ST_Meldung>(BT_ST_Meldung.LebensalterhoechstgrenzeUeberschritten)
                            , @"Aufgrund des Eintrittsalters und der berufsbezogenen Endalterbegrenzung wurde die Produktlinie eingegrenzt."
                            )
                        );
                    }
                }
            }
            bool istNbl = _lebenProdukt.IstNbl();

            bool eingeschraenkteProdDategenSegmenteNurRisikoMitBU = false;
            bool einschraenktSGU = false;
            bool einschraenktRisikoLVmitBUZ = false;
            bool einschraenkteProdDategenSegmenteKeinBonus = false;

            // The four restriction flags come from the user's tariff access. Without a user they
            // all stay false and nothing is restricted by tariff.
            if (_aktuellerBenutzer != null)
            {
                einschraenktSGU = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineSgu);
                eingeschraenkteProdDategenSegmenteNurRisikoMitBU = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineRisikoLVmitBUZ);
                einschraenktRisikoLVmitBUZ = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineRisikoLVmitUBUZ);
                einschraenkteProdDategenSegmenteKeinBonus = _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineBonusrente);
            }
            // A Serienangebot blocks both risk lines with BU regardless of the user's tariff
            // flags.
            if (aufrufSerienangebot)
            {
                eingeschraenkteProdDategenSegmenteNurRisikoMitBU = true;
                einschraenktRisikoLVmitBUZ = true;
            }
            einschraenktRisikoLVmitBUZ = true; // risikoLv mit BUZ ist generell im beitrag enthalten!

            // Takes the first work-capacity element whose Auspraegung is one of the five listed.
            // Its Auspraegung decides which branch below applies; if no element matches,
            // auspraegungUzT stays null.
            BT_ArbeitskraftAbsicherung unfallbeiMvstBU = _lebenProdukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>()
                .FirstOrDefault(x => x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU || x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM ||
                                     x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU || x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU ||
                                     x.Auspraegung == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU);

            BT_EnumUnfaehigkeitsZusatzAuspraegungBasis auspraegungUzT = null;
            if (unfallbeiMvstBU != null) auspraegungUzT = unfallbeiMvstBU.Auspraegung;

            // The BU-Kompass path yields a fixed order: SBUC Beitragsabzug, then Bonusrente unless
            // restricted, then SBUP and IBUC for non-NBL, and finally RisikoMitComfortBU. The
            // product's Auspraegung is ignored here, and the yield break means the Einsteiger-BU
            // is never offered in this mode.
            if (_istBUkompass)
            {
                if (altersueberpruefungOK)
                {
                    yield return SBUCBeitragsabzug(istSchuelerOderStudent, _aktuellerBenutzer, istNbl);
                    if (!einschraenkteProdDategenSegmenteKeinBonus)
                    {
                        yield return BT_BUProduktlinieInfo.SBUCBonusrente(istSchuelerOderStudent, _aktuellerBenutzer, istNbl);
                    }
                    if (altersueberpruefungOK && !istNbl)
                    {
                        yield return SBUPBeitragsabzug(_aktuellerBenutzer);
                        yield return IBUC(istSchuelerOderStudent, _aktuellerBenutzer);
                    }
                }
                if (!eingeschraenkteProdDategenSegmenteNurRisikoMitBU)
                {
                    yield return RisikoMitComfortBU(istSchuelerOderStudent, _aktuellerBenutzer);
                }
                yield break;
            }
            else if (auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU)
            {
                if (altersueberpruefungOK)
                {
                    yield return SBUPBeitragsabzug(_aktuellerBenutzer);
                }
                yield break;
            }
            else if (altersueberpruefungOK && !(istNbl && istSchuelerOderStudent))
            {
                if (auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                {
                    yield return SBUCBeitragsabzug(istSchuelerOderStudent, _aktuellerBenutzer, istNbl);
                    if (!einschraenkteProdDategenSegmenteKeinBonus)
                    {
                        yield return SBUCBonusrente(istSchuelerOderStudent, _aktuellerBenutzer, istNbl);
                    }
                }
                else if (auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU)
                {
                    yield return SBUBeitragsabzug(istNbl);
                    if (!einschraenkteProdDategenSegmenteKeinBonus)
                    {
                        yield return SBUBonusrente(istNbl);
                    }
                }
            }

            BT_Elementarprodukt hvu = _lebenProdukt.GetHauptVersicherung();

            // IBUC is added after the SBUC pair, and only for non-NBL Comfort cover that passed
            // the age check.
            if (!istNbl && altersueberpruefungOK && auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
            {
                yield return IBUC(istSchuelerOderStudent, _aktuellerBenutzer);
            }

            // Comfort cover gets the Comfort risk line. BU_BU or UnfallBU_UBU cover gets the plain
            // RisikoMitBU, but not in a Serienangebot.
            if (!eingeschraenkteProdDategenSegmenteNurRisikoMitBU)
            {
                if (auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU)
                {
                    yield return RisikoMitComfortBU(istSchuelerOderStudent, _aktuellerBenutzer);
                }
                else if ((auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU || auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU) && !aufrufSerienangebot)
                {
                    yield return RisikoMitBU();
                }
            }

            if (!einschraenktRisikoLVmitBUZ && (auspraegungUzT != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM && auspraegungUzT != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU && !istNbl) && (istSchuelerOderStudent == false))
            {
                yield return RisikoMitUBUZ;
            }

            // SGU is offered only for non-NBL EM_EM cover when the user has no SGU restriction.
            if (!istNbl && (auspraegungUzT != null && auspraegungUzT == BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM) && !einschraenktSGU)
            {
                yield return SGU;
            }

            //Einsteiger- BU immer am Ende der Liste
            if (altersueberpruefungOK)
            {
                // The Einsteiger-BU requires Comfort cover and no tariff block. For example, an
                // occupation maximum end age of 55 is below 60, so the entry is dropped and a hint
                // is added. Pupils and students never get it, whatever the earlier checks decided.
                bool einsteigerbuEnabled = true;
                if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstTarifVorhanden(BT_Tarifezugriff.L_KeineEinsteigerBU)) einsteigerbuEnabled = false;//Tarifierung Restriction
                else if (auspraegungUzT != BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU) einsteigerbuEnabled = false;//Da FC nur mit Comfort
                else
                {
                    int? buzcMaxEndalter = BT_LebenBerufe.GetBuzcMaxEndalterAnhandBeruf(_person);
                    if (buzcMaxEndalter != null && buzcMaxEndalter > 0 && buzcMaxEndalter < 60)
                    {
                        einsteigerbuEnabled = false;
                        if (_meldungsListe != null) _meldungsListe.Add(meldungFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis
                            , new Nullable<BT_ST_Meldung>(BT_ST_Meldung.LebensalterhoechstgrenzeUeberschritten)
                            , SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisEinschraenkungEinsteigerBU)
                        );
                    }
                }
                if (istSchuelerOderStudent) einsteigerbuEnabled = false;//keine FC mit Schülerbu oder Studibu

                if (einsteigerbuEnabled) yield return SBUFC(istNbl);
            }
        }

        /// <summary>
        /// The constructor is private and only forwards the text to BT_InfoBasis; everything else
        /// in the class is static.
        /// </summary>
        private BT_BUProduktlinieInfo(string _text) : base(_text)
        {
        }

        #region Buildup Lebenprodukt
        
        ///<summary>
        /// Neue Arbeitskraftabsicherung als HV einfügen
        ///</summary>
        public static void EpAnlegenSBU(ref BT_Produkt _produkt, BT_EnumUeberschussverwendungBasis _ueberschussverwendung, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung = null)
        {
            // Adds a new main work-capacity pension cover with the given Auspraegung and
            // Ueberschussverwendung; no existing element is removed. The Wechsel methods call this
            // on a freshly built product, so this cover becomes the one GetHauptVersicherung is
            // expected to find.
            BT_ArbeitskraftAbsicherung neueHV = new BT_ArbeitskraftAbsicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Auspraegung = _auspraegung,
                UeberschussverwendungVorLeistung = _ueberschussverwendung,
                Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                Bezeichnung = String.Empty
            };

            // Every SBU gets the BU and classic attributes. NBL products also get the attribute
            // that pays only on proven BU.
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
            if (_produkt.IstNbl()) neueHV.Produktattribut.Add(BT_ST_Produktattribut.BU_BuzleistungNurBeiNachgewiesenemBu);

            _produkt.Elementarprodukt.Add(neueHV);
        }

        public static void EpAnlegenSBUFC(ref BT_Produkt _produkt)
        {
            // The values are fixed: KomfortBU with Beitragsverrechnung_08, plus
            // FallendeLeistung_27. That attribute is the only thing that lets Create tell this
            // line apart from a Comfort SBU with Beitragsabzug.
            BT_ArbeitskraftAbsicherung neueHV = new BT_ArbeitskraftAbsicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU,
                UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                Bezeichnung = String.Empty
            };

            neueHV.Produktattribut.Add(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);

            neueHV.Produktattribut.Add(BT_ST_Produktattribut.FallendeLeistung_27);
            if (_produkt.IstNbl()) neueHV.Produktattribut.Add(BT_ST_Produktattribut.BU_BuzleistungNurBeiNachgewiesenemBu);

            _produkt.Elementarprodukt.Add(neueHV);
        }

        public static void EpAnlegenIBU(ref BT_Produkt _produkt, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung = null)
        {
            // Unlike the SBU, this sets no Ueberschussverwendung and adds Fondsgebunden_01 instead
            // of the classic attribute. It adds no NBL attribute either.
            BT_ArbeitskraftAbsicherung neueHV = new BT_ArbeitskraftAbsicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Auspraegung = _auspraegung,
                Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung,
                Bezeichnung = String.Empty
            };

            neueHV.Produktattribut.Add(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.Fondsgebunden_01);//immer auf BU; ist grundsätzlich bei allen Beitragsabzügen der Fall

            _produkt.Elementarprodukt.Add(neueHV);
        }

        public static void EpAnlegenRisikoLV(ref BT_Produkt _produkt)
        {
            // The main insurance here is death cover, not work-capacity cover.
            // KopiereZVSInNeuesProdukt and KopiereVorgabeBerechnungUndBeitragInNeuesProdukt
            // therefore treat a move to or from this line as a type switch.
            BT_TodesfallAbsicherung neueHV = new BT_TodesfallAbsicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Bezeichnung = String.Empty,
                Produktgruppe = BT_ST_Produktgruppe.Risikoversicherung
            };
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.Todesfall_MitVsKlausel);
            if (_produkt.IstNbl()) neueHV.Produktattribut.Add(BT_ST_Produktattribut.BU_BuzleistungNurBeiNachgewiesenemBu);

            _produkt.Elementarprodukt.Add(neueHV);
        }

        public static void EpAnlegenRisikoMitUBuz(ref BT_Produkt _produkt)
        {
            // Death cover with Beitragsverrechnung_08 and no NBL attribute. WechselInRisikoMitUBUZ
            // adds the UR and UB riders afterwards.
            BT_TodesfallAbsicherung neueHV = new BT_TodesfallAbsicherung()
            {
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Bezeichnung = String.Empty,
                UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                Produktgruppe = BT_ST_Produktgruppe.Risikoversicherung
            };
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.Todesfall_MitVsKlausel);

            _produkt.Elementarprodukt.Add(neueHV);
        }

        public static void EpAnlegenSGU(ref BT_Produkt _produkt)
        {
            // The fixed EM_EM Auspraegung is what GetListe checks before offering SGU. The product
            // group differs from every other line.
            BT_ArbeitskraftAbsicherung neueHV = new BT_ArbeitskraftAbsicherung()
            {
                Bezeichnung = String.Empty,
                IstHauptversicherung = true,
                Beginn = _produkt.Beginn,
                Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente,
                Auspraegung = BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM,
                UeberschussverwendungVorLeistung = BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08,
                Produktgruppe = BT_ST_Produktgruppe.Taetigkeitsunfaehigkeitsversicherung
            };
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.KlassischNichtFondsgebunden_50);
            neueHV.Produktattribut.Add(BT_ST_Produktattribut.SU_StellungnahmeMedizinischeNotwendigkeit);
            _produkt.Elementarprodukt.Add(neueHV);
        }

        /// <summary>
        /// Erzeugt das Produkt mit der Nullauswahl
        /// </summary>
        public static void EpFuerNullAuswahlAnlegenUndHinzufuegen(ref BT_Produkt _lebenProdukt)
        {
            // Only the text "NULL" is set, with no Art, Auspraegung or attributes. Create checks
            // this exact text and returns null for such a product.
            BT_ArbeitskraftAbsicherung neueHV = new BT_ArbeitskraftAbsicherung()
            {
                IstHauptversicherung = true,
                Beginn = _lebenProdukt.Beginn,
                Bezeichnung = "NULL",
            };
            _lebenProdukt.Elementarprodukt.Add(neueHV);
        } 

        #endregion

        #region Wechsel
        #region SBU
        public static void WechselInSBU(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa, BT_EnumUeberschussverwendungBasis _ueberschussverwendung, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung = null)
        {
            // A null product is left unchanged. Otherwise the steps run in order: build a new
            // product, add the main cover, copy main-cover data, copy riders, copy defaults and
            // contributions, replace the product in the TAA, and reassign the ref. Each copy step
            // reads the new main cover, so it must follow EpAnlegenSBU.
            if (_refLebenProdukt == null) return;
            BT_Produkt neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            neuesProdukt.Versicherungsunternehmen = _refLebenProdukt.Versicherungsunternehmen;
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.DynamikAusVoreinstellungen = _refLebenProdukt.DynamikAusVoreinstellungen;
            if (_refLebenProdukt.Dynamik != null) neuesProdukt.Dynamik.AddRange(_refLebenProdukt.Dynamik);
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            //ep anlegen
            EpAnlegenSBU(ref neuesProdukt, _ueberschussverwendung, _auspraegung);

            //daten übernehmen
            BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
            // Passing _auspraegung == null means the Auspraegung is taken from the old product
            // only when the caller gave none. FondsPortfolio and Hochrechnungszins are cleared
            // after the copy; moving these two lines above UebernehmeDaten would let the copy put
            // the values back.
            if (neueProdukt_HV != null)
            {
                UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, _auspraegung == null);
                neueProdukt_HV.FondsPortfolio = null;
                neueProdukt_HV.Hochrechnungszins = null;
            }

            // Riders are copied before VorgabeBerechnung and Beitrag. Both helpers compare the
            // type of the old and the new main cover.
            KopiereZVSInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt, _person);

            KopiereVorgabeBerechnungUndBeitragInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt);

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            // Last() throws when the TAA has no Verkaufsprodukt. The product is found by the old
            // ID, which the new product shares whenever that ID was not null. If no match is found
            // the TAA is left unchanged, but the caller still receives the new product.
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            // From here on the caller's variable points at the new product; the old instance is
            // still reachable through altesProdukt and, if not replaced, through the TAA.
            _refLebenProdukt = neuesProdukt;
        }
        #endregion

        #region IBU
        /// <summary>
        /// Differs from WechselInSBU in two ways. The insurer is filled by FuelleBipro from a fixed
        /// Konzerngesellschaft value instead of being copied. FondsPortfolio and Hochrechnungszins
        /// are kept from the old main cover, because the IBU is fund-linked.
        /// </summary>
        public static void WechselInIBU(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung = null)
        {
            if (_refLebenProdukt == null) return;
            var neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            BT_GesellschaftInfo.FuelleBipro(BT_ST_Konzerngesellschaft.Ixrolia, neuesProdukt);
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.DynamikAusVoreinstellungen = _refLebenProdukt.DynamikAusVoreinstellungen;
            if (_refLebenProdukt.Dynamik != null) neuesProdukt.Dynamik.AddRange(_refLebenProdukt.Dynamik);
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            //ep anlegen
            EpAnlegenIBU(ref neuesProdukt, _auspraegung);

            //daten übernehmen
            BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
            if (neueProdukt_HV != null)
            {
                UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, _auspraegung == null);
            }

            KopiereZVSInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt, _person);

            KopiereVorgabeBerechnungUndBeitragInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt);

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            _refLebenProdukt = neuesProdukt;
        }
        #endregion

        #region SBUFC
        /// <summary>
        /// Dynamik is not copied, so the product keeps DynamikAusVoreinstellungen true from
        /// NeuesLebenProdukt, and the main cover's Dynamik is set to null after the copy. Passing
        /// false keeps the fixed KomfortBU, and KopiereZVSInNeuesProdukt returns early for an
        /// Einsteiger-BU, so no riders move over.
        /// </summary>
        public static void WechselInSBUFC(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa)
        {
            if (_refLebenProdukt == null) return;
            BT_Produkt neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            neuesProdukt.Versicherungsunternehmen = _refLebenProdukt.Versicherungsunternehmen;
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            //ep anlegen
            EpAnlegenSBUFC(ref neuesProdukt);

            //daten übernehmen
            BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
            if (neueProdukt_HV != null)
            {
                UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, false);
                neueProdukt_HV.FondsPortfolio = null;
                neueProdukt_HV.Hochrechnungszins = null;
                neueProdukt_HV.Dynamik = null;
            }

            KopiereZVSInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt, _person);

            KopiereVorgabeBerechnungUndBeitragInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt);

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            _refLebenProdukt = neuesProdukt;
        }
        #endregion

        #region SGU
        /// <summary>
        /// SGU does not copy riders, VorgabeBerechnung or Beitrag from the old product. After the
        /// copy it clears Dauer, Endalter and Dynamik of the new main cover, and it uses the same
        /// fixed Konzerngesellschaft as WechselInIBU.
        /// </summary>
        public static void WechselInSGU(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa)
        {
            if (_refLebenProdukt == null) return;
            BT_Produkt neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            BT_GesellschaftInfo.FuelleBipro(BT_ST_Konzerngesellschaft.Ixrolia, neuesProdukt);
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.DynamikAusVoreinstellungen = _refLebenProdukt.DynamikAusVoreinstellungen;
            if (_refLebenProdukt.Dynamik != null) neuesProdukt.Dynamik.AddRange(_refLebenProdukt.Dynamik);
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            //ep anlegen
            EpAnlegenSGU(ref neuesProdukt);

            //daten übernehmen
            BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
            if (neueProdukt_HV != null)
            {
                UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, false);
                neueProdukt_HV.Dauer = null;
                neueProdukt_HV.Endalter = null;
                neueProdukt_HV.Dynamik = null;
            }

            #region ZVS
            // Riders are created fresh, and only for an AngebotPlus TAA: SH limited to
            // DreadDisease_DD, then UR and UB.
            if (_taa.IstAngebotPlus())
            {
                BT_ZVS_SH.ErzeugeSH(neuesProdukt, _person, new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD});
                BT_ZVS_Ubuz_UR.ErzeugeUR(neuesProdukt, _person);
                BT_ZVS_Ubuz_UB.ErzeugeUB(neuesProdukt, _person);
            }
            #endregion

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            _refLebenProdukt = neuesProdukt;
        }
        #endregion

        #region RisikoMitBU
        public static void WechselInRisikoMitBU(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa, IBT_Benutzer _aktuellerBenutzer, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis _auspraegung)
        {
            if (_refLebenProdukt == null) return;
            // The old main cover is read first because its insured person is assigned to the new
            // riders at the end.
            var neueHV = _refLebenProdukt.GetHauptVersicherung();
            BT_Produkt neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            neuesProdukt.Versicherungsunternehmen = _refLebenProdukt.Versicherungsunternehmen;
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.DynamikAusVoreinstellungen = _refLebenProdukt.DynamikAusVoreinstellungen;
            if (_refLebenProdukt.Dynamik != null) neuesProdukt.Dynamik.AddRange(_refLebenProdukt.Dynamik);
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            EpAnlegenRisikoLV(ref neuesProdukt);

            //zvs
            var liste = new List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis>() { BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EU_EU, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.DreadDisease_DD, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.EM_EM, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.UnfallBU_UBU };
            // The premium waiver takes the chosen Auspraegung (BU_BU or KomfortBU from
            // FuelleBiPro) and a one-time payment method before it is added.
            BT_ArbeitskraftAbsicherung beitragsbefreiung = BT_BUVersicherungsSchutzInfo.ErzeugeBeitragsbefreiungB(_person, _refLebenProdukt, false);
            beitragsbefreiung.Auspraegung = _auspraegung;//Erbe von HV_Risiko
            beitragsbefreiung.GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6;
            neuesProdukt.Elementarprodukt.Add(beitragsbefreiung);
            // The new GUID in ReferenzAufObjektID is repeated as ObjektID of the
            // guaranteed-pension benefit below. This ties the default calculation to the "R"
            // rider, so both must be created from the same vorgabeBerechnung instance.
            BT_VorgabeBerechnung vorgabeBerechnung = new BT_VorgabeBerechnung() { ArtID = BT_EnumVorgabeBerechnungBasis.GarantierteRente, Kontext = BT_EnumVorgabeBerechnungKontextBasis.ArbeitskraftAbsicherung, ReferenzAufObjektID = Guid.NewGuid().ToString() };
            neuesProdukt.VorgabeBerechnung.Add(vorgabeBerechnung);
            BT_ArbeitskraftAbsicherung zve = new BT_ArbeitskraftAbsicherung() { Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente, Auspraegung = _auspraegung, Bezeichnung = "R", VersichertePerson = new BT_VersichertePerson() { PartnerID = _person.PartnerID }, IstHauptversicherung = false, GewuenschteZahlungsweise = BT_ST_Zahlungsweise.Einmalig_6, Produktgruppe = BT_ST_Produktgruppe.Berufsunfaehigkeitsversicherung };
            BT_VersicherungssummeOderLeistung ubtLeistung = new BT_VersicherungssummeOderLeistung() { Auszahlungsweise = BT_ST_Zahlungsweise.Einmalig_6, ArtID = BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente, ObjektID = vorgabeBerechnung.ReferenzAufObjektID };
            zve.VersicherungssummeOderLeistung.Add(ubtLeistung);
            neuesProdukt.Elementarprodukt.Add(zve);
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_RisikoTarifMitBUundSchnellHilfeRenteVorbelegen))
            {
                // With this user right the guaranteed pension is preset to 1000, and an SH rider
                // is created whose immediate benefit is set to 12000.
                ubtLeistung.Wert = 1000;

                //VBWerte für SH 
                BT_ZVS_SH.ErzeugeSH(neuesProdukt, _person, liste);
                BT_ArbeitskraftAbsicherung sh = neuesProdukt.GetSchnellHilfeSH(_person);
                if (sh != null)
                {
                    const decimal schnellhilfeBetrag = 12000; //die Sofortleistung der SH wird aus der Vorbelegung nicht mehr definiert, wird immer von neu auf 12000 gesetzt...
                    BT_ZVS_SH.SetLeistung(BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString(), sh, neuesProdukt, _person);
                    BT_ZVS_SH.SetVorgabewertSH(schnellhilfeBetrag, sh, neuesProdukt, neuesProdukt.GetArbeitskraftAbsicherungen(liste, _person));
                }
            }
            #region ZVS
            // Daily sickness benefit is generated only when the user has this right and the TAA
            // holds no health insurance. It is generated into the TAA, not into the new product.
            if (_aktuellerBenutzer != null && _aktuellerBenutzer.IstRechtVorhanden(BT_Rechtezugriff.L_TG6vorbelegenJA) && !_taa.HatKrankenVersicherung())
            {
                BT_ZVS_TG6.ErzeugeKrankenTagegeld(_taa, BT_ZVS_TG6.GetTG6TarifID(), _person, _refLebenProdukt.Beginn_DateTime, -1);
            }
            #endregion

            // The new main cover is death cover, so UebernehmeDaten copies only the general
            // fields. Its Auspraegung and benefit part needs a work-capacity main cover.
            // Afterwards every additional work-capacity rider gets the old main cover's insured
            // person; if there was no old main cover this step is skipped.
            if (neueHV != null)
            {
                BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
                if (neueProdukt_HV != null)
                {
                    UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, true);
                }
                foreach (var zusatzUnfall in neuesProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung())
                {
                    zusatzUnfall.VersichertePerson = neueHV.VersichertePerson;
                }
            }

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            _refLebenProdukt = neuesProdukt;
        }
        #endregion

        #region RisikoMitUBUZ
        /// <summary>
        /// UR and UB are generated before the old data is copied. The loop then sets their insured
        /// person to the old main cover's person. No VorgabeBerechnung or Beitrag is taken over.
        /// </summary>
        public static void WechselInRisikoMitUBUZ(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa, IBT_Benutzer _aktuellerBenutzer)
        {
            if (_refLebenProdukt == null) return;
            var neueHV = _refLebenProdukt.GetHauptVersicherung();
            BT_Produkt neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            neuesProdukt.Versicherungsunternehmen = _refLebenProdukt.Versicherungsunternehmen;
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.DynamikAusVoreinstellungen = _refLebenProdukt.DynamikAusVoreinstellungen;
            if (_refLebenProdukt.Dynamik != null) neuesProdukt.Dynamik.AddRange(_refLebenProdukt.Dynamik);
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            EpAnlegenRisikoMitUBuz(ref neuesProdukt);

            #region ZVS
            BT_ZVS_Ubuz_UR.ErzeugeUR(neuesProdukt, _person);
            BT_ZVS_Ubuz_UB.ErzeugeUB(neuesProdukt, _person);
            #endregion

            if (neueHV != null)
            {
                BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
                if (neueProdukt_HV != null)
                {
                    UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, true);
                }
                foreach (var zusatzUnfall in neuesProdukt.GetZusatzVersicherungenArbeitskraftAbsicherung())
                {
                    zusatzUnfall.VersichertePerson = neueHV.VersichertePerson;
                }
            }

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            _refLebenProdukt = neuesProdukt;
        }
        #endregion

        #region Nullauswahl
        /// <summary>
        /// Used for every key that FuelleBiPro does not recognise. It builds the "NULL" main cover
        /// and then copies data, riders, defaults and contributions like the other Wechsel methods.
        /// </summary>
        public static void WechselInNullAuswahl(ref BT_Produkt _refLebenProdukt, BT_Person _person, BT_TAA _taa)
        {
            var neueHV = _refLebenProdukt.GetHauptVersicherung();
            BT_Produkt neuesProdukt = NeuesLebenProdukt;

            //init produkt
            if (_refLebenProdukt.ID != null) neuesProdukt.ID = _refLebenProdukt.ID;
            neuesProdukt.Versicherungsunternehmen = _refLebenProdukt.Versicherungsunternehmen;
            neuesProdukt.Beginn = _refLebenProdukt.Beginn;
            neuesProdukt.Tarifgeneration = _refLebenProdukt.Tarifgeneration;
            neuesProdukt.Variante = _refLebenProdukt.Variante;
            neuesProdukt.DynamikAusVoreinstellungen = _refLebenProdukt.DynamikAusVoreinstellungen;
            if (_refLebenProdukt.Dynamik != null) neuesProdukt.Dynamik.AddRange(_refLebenProdukt.Dynamik);
            neuesProdukt.GewuenschteZahlungsweise = _refLebenProdukt.GewuenschteZahlungsweise;

            EpFuerNullAuswahlAnlegenUndHinzufuegen(ref neuesProdukt);

            if (neueHV != null)
            {
                BT_Elementarprodukt neueProdukt_HV = neuesProdukt.GetHauptVersicherung();
                if (neueProdukt_HV != null)
                {
                    UebernehmeDaten(_refLebenProdukt, ref neueProdukt_HV, true);
                    // AuspraegungBerufsunfaehigkeit_30 is added after the copy, because the null HV gets no attributes
                    // when it is created.
                    neueProdukt_HV.Produktattribut.Add(BT_ST_Produktattribut.AuspraegungBerufsunfaehigkeit_30);
                }
            }

            KopiereZVSInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt, _person);

            KopiereVorgabeBerechnungUndBeitragInNeuesProdukt(ref _refLebenProdukt, ref neuesProdukt);

            // zum taa hinzufügen
            var altesProdukt = _refLebenProdukt;
            var produkte = _taa.Verkaufsprodukt.Last().Produkt;
            var index = produkte.FindIndex(_prod => _prod.ID == altesProdukt.ID);
            if (index >= 0) produkte[index] = neuesProdukt;

            _refLebenProdukt = neuesProdukt;
        }
        #endregion
        
        /// <summary>
        /// Riders move over only when the new main cover is neither Premium nor Einsteiger and the
        /// main cover type is unchanged. Both products must already have a main cover.
        /// </summary>
        public static void KopiereZVSInNeuesProdukt(ref BT_Produkt _refLebenProdukt, ref BT_Produkt _neuesProdukt, BT_Person _person)
        {
            BT_Elementarprodukt hvAltesProdukt = _refLebenProdukt.GetHauptVersicherung();
            BT_Elementarprodukt hvNeuesProdukt = _neuesProdukt.GetHauptVersicherung();
            if (hvNeuesProdukt.IstPremiumBU()) return;
            if (hvNeuesProdukt.IstEinsteigerBU()) return;
            // A switch between death cover and work-capacity cover, in either direction, ends the
            // method without copying any rider.
            if (hvAltesProdukt is BT_TodesfallAbsicherung && hvNeuesProdukt is BT_ArbeitskraftAbsicherung || hvAltesProdukt is BT_ArbeitskraftAbsicherung && hvNeuesProdukt is BT_TodesfallAbsicherung) return;
            {
                //Schnellhilfe SH oder SHR übernehmen
                BT_ArbeitskraftAbsicherung schnellhilfe = _refLebenProdukt.GetSchnellHilfeSHOderSHR(_person);
                // Only one schnellhilfe element is moved, SH or SHR, whichever
                // GetSchnellHilfeSHOderSHR returns.
                if (schnellhilfe != null) _neuesProdukt.Elementarprodukt.Add(schnellhilfe);

                //Beitragsbefreiung
                BT_ArbeitskraftAbsicherung beitragsbefreiung = _refLebenProdukt.GetBeitragsbefreiung(_person);
                // When the new main cover is work-capacity cover, the waiver takes over its
                // Auspraegung before being added. For example, moving from BU_BU to KomfortBU
                // makes the waiver KomfortBU.
                if (beitragsbefreiung != null)
                {
                    //Von KV auf UBUZ/BU wird die Auspraegung immer von neu gesetzt--> Nach Vorgabe alt passen
                    var neueZve = hvNeuesProdukt as BT_ArbeitskraftAbsicherung;
                    if (neueZve != null) beitragsbefreiung.Auspraegung = neueZve.Auspraegung;

                    _neuesProdukt.Elementarprodukt.Add(beitragsbefreiung);
                }

                //Beitragsbefreiung BSHB
                BT_ArbeitskraftAbsicherung beitragsbefreiungshb = _refLebenProdukt.GetBeitragsbefreiungSHB(_person);
                // The SHB waiver is added unchanged.
                if (beitragsbefreiungshb != null)
                {
                    _neuesProdukt.Elementarprodukt.Add(beitragsbefreiungshb);
                }
            }
        }
        /// <summary>
        /// VorgabeBerechnung is appended only when the main cover type stays the same. Beitrag is
        /// appended in every case, unless the old list is null.
        /// </summary>
        public static void KopiereVorgabeBerechnungUndBeitragInNeuesProdukt(ref BT_Produkt _refLebenProdukt, ref BT_Produkt _neuesProdukt)
        {
            BT_Elementarprodukt hvAltesProdukt = _refLebenProdukt.GetHauptVersicherung();
            BT_Elementarprodukt hvNeuesProdukt = _neuesProdukt.GetHauptVersicherung();
            if (!(hvAltesProdukt is BT_TodesfallAbsicherung && hvNeuesProdukt is BT_ArbeitskraftAbsicherung || hvAltesProdukt is BT_ArbeitskraftAbsicherung && hvNeuesProdukt is BT_TodesfallAbsicherung)) _neuesProdukt.VorgabeBerechnung.AddRange(_refLebenProdukt.VorgabeBerechnung);
            if (_refLebenProdukt.Beitrag != null) _neuesProdukt.Beitrag.AddRange(_refLebenProdukt.Beitrag);
        }
        /// <summary>
        /// Copies the old main cover's fields onto the new main cover and returns silently when
        /// either product has no main cover.
        /// </summary>
        private static void UebernehmeDaten(BT_Produkt _altesLebenprodukt, ref BT_Elementarprodukt _neueHV, bool _auspraegungUebernehmen = true)
        {
            if (_altesLebenprodukt == null || _neueHV == null) return;

            BT_Elementarprodukt altesLVHV = _altesLebenprodukt.GetHauptVersicherung();
            if (altesLVHV == null || _neueHV == null) return;

            // Scalar fields are overwritten, while Dynamik and Beitrag are appended to whatever
            // lists the new cover already has. Callers that want a field empty clear it after this
            // call.
            _neueHV.Ablauf_DateTime = altesLVHV.Ablauf_DateTime;
            _neueHV.Beginn_DateTime = altesLVHV.Beginn_DateTime;
            _neueHV.Berufsgruppe = altesLVHV.Berufsgruppe;
            _neueHV.Bezugsrecht = altesLVHV.Bezugsrecht;
            _neueHV.Dauer = altesLVHV.Dauer;
            if (altesLVHV.Dynamik != null) _neueHV.Dynamik.AddRange(altesLVHV.Dynamik);
            _neueHV.Endalter = altesLVHV.Endalter;
            _neueHV.FondsPortfolio = altesLVHV.FondsPortfolio;
            _neueHV.Hochrechnungszins = altesLVHV.Hochrechnungszins;
            _neueHV.Rechnungszins = altesLVHV.Rechnungszins;
            if (altesLVHV.Beitrag != null) _neueHV.Beitrag.AddRange(altesLVHV.Beitrag);
            _neueHV.VersichertePerson = altesLVHV.VersichertePerson;
            _neueHV.Tarifgeneration = altesLVHV.Tarifgeneration;
            _neueHV.Variante = altesLVHV.Variante;
            _neueHV.GewuenschteZahlungsweise = altesLVHV.GewuenschteZahlungsweise;

            // The Auspraegung and benefits come from the first work-capacity pension element
            // anywhere in the old product, not necessarily its main cover. They are applied only
            // when the new main cover is work-capacity cover. _auspraegungUebernehmen false keeps
            // the Auspraegung set by EpAnlegen, but the benefits are still appended.
            BT_ArbeitskraftAbsicherung unfall = _altesLebenprodukt.Elementarprodukt.OfType<BT_ArbeitskraftAbsicherung>().FirstOrDefault(x => x.Art == BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);

            BT_ArbeitskraftAbsicherung neueZve = _neueHV as BT_ArbeitskraftAbsicherung;
            if (unfall != null && neueZve != null)
            {
                if (_auspraegungUebernehmen) neueZve.Auspraegung = unfall.Auspraegung;
                neueZve.VersicherungssummeOderLeistung.AddRange(unfall.VersicherungssummeOderLeistung);
            }
        }
        #endregion Wechsel

        #region Create / Fill
        ///<summary>
        /// Liefert den Schlüssel des auszuwählenden Eintrages, der die aktuelle Auswahl im aktuellen _lebenProdukt wiederspiegelt.
        ///</summary>
        public static string Create(BT_Produkt _produkt, bool _istkompass = false)
        {
            // Returns null for a null product, for a product that is neither BU nor SGU, for one
            // without a main cover, and for the "NULL" main cover from the null choice.
            if (_produkt == null || !(_produkt.IstBerufsunfaehigkeit() || _produkt.IstSgu())) return null;

            var _unfall = _produkt.GetHauptVersicherung();
            if (_unfall == null) return null;

            //nullAuswahl
            if (_unfall.Bezeichnung == @"NULL") return null;

            //BukompassSpezialfaelle
            if (_istkompass)
            {
                // In BU-Kompass mode, any SBU with Beitragsverrechnung_08 or Bonusrente_10 maps to
                // the Comfort keys even when it is not Comfort, and any death cover maps to
                // RisikoMitComfortBU. An SBU with another Ueberschussverwendung falls through to
                // the general rules below.
                if (_unfall.IstSbuP())
                    return SBUPBeitragsabzug().Schluessel;

                if (_unfall.IstSbu())
                {
                    if (_unfall.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        return BT_BUProduktlinieInfo.SBUCBeitragsabzug().Schluessel;
                    if (_unfall.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                        return BT_BUProduktlinieInfo.SBUCBonusrente().Schluessel;
                }
                else if (_unfall.IstIbu()) { return BT_BUProduktlinieInfo.IBUC().Schluessel; }
                else if (_unfall is BT_TodesfallAbsicherung) { return BT_BUProduktlinieInfo.RisikoMitComfortBU().Schluessel; }
            }

            //SGU
            if (_unfall.IstSgu()) { return BT_BUProduktlinieInfo.SGU.Schluessel; }

            //übrige Produkte
            if (_unfall.IstSbuP()) { return BT_BUProduktlinieInfo.SBUPBeitragsabzug().Schluessel; }
            // Outside the special cases, the result depends on Comfort, the attribute and the
            // Ueberschussverwendung, checked in that order.
            if (_unfall.IstSbu())
            {
                if (_unfall.IstComfortBU())
                {
                    // This attribute check must stay ahead of the Ueberschussverwendung checks: an
                    // Einsteiger-BU also uses Beitragsverrechnung_08 and would otherwise map to
                    // SBUCBeitragsabzug.
                    if (_unfall.Produktattribut.Contains(BT_ST_Produktattribut.FallendeLeistung_27))
                    {
                        return BT_BUProduktlinieInfo.SBUFC().Schluessel;
                    }
                    if (_unfall.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                        return BT_BUProduktlinieInfo.SBUCBeitragsabzug().Schluessel;
                    if (_unfall.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                        return BT_BUProduktlinieInfo.SBUCBonusrente().Schluessel;
                }
                // A non-Comfort SBU maps to the plain SBU keys. A Comfort SBU whose
                // Ueberschussverwendung is neither value reaches these same tests, matches
                // neither, and goes on to the later checks.
                if (_unfall.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08)
                    return BT_BUProduktlinieInfo.SBUBeitragsabzug().Schluessel;
                if (_unfall.UeberschussverwendungVorLeistung == BT_EnumUeberschussverwendungBasis.Bonusrente_10)
                    return BT_BUProduktlinieInfo.SBUBonusrente().Schluessel;
            }
            if (_unfall.IstIbu())
            {
                if (_unfall.IstComfortBU())
                    return BT_BUProduktlinieInfo.IBUC().Schluessel;
                return BT_BUProduktlinieInfo.IBU().Schluessel;
            }
            else if (_unfall is BT_TodesfallAbsicherung)
            {
                // Death cover is told apart by its riders. UR without a BUZ pension gives
                // RisikoMitUBUZ, a Comfort BUZ gives RisikoMitComfortBU, and anything else gives
                // RisikoMitBU.
                if (_produkt.HatUR() && !_produkt.HatBuzRente())
                    return BT_BUProduktlinieInfo.RisikoMitUBUZ.Schluessel;
                if (_produkt.HatBuzC())
                    return BT_BUProduktlinieInfo.RisikoMitComfortBU().Schluessel;
                return BT_BUProduktlinieInfo.RisikoMitBU().Schluessel;
            }

            return null;
        }

        ///<summary>
        /// Die Gruppe wird angezeigt, wenn es sich nicht um eine SBUP, SBUC oder SBU BU-Stufe handelt
        /// und es sich um ein BU-Tarif handelt.
        ///</summary>
        public static bool GruppeUeberschussInvestmentanlageAnzeigen(BT_Produkt _produkt)
        {
            // Calls Create outside BU-Kompass mode. It returns true only for a recognised key
            // other than the five SBUP, SBUC and SBU keys, so a null result gives false.
            var aktuellerWertSBU = Create(_produkt);
            if (aktuellerWertSBU != null && aktuellerWertSBU != BT_BUProduktlinieInfo.SBUPBeitragsabzug().Schluessel && aktuellerWertSBU != BT_BUProduktlinieInfo.SBUCBeitragsabzug().Schluessel && aktuellerWertSBU != BT_BUProduktlinieInfo.SBUCBonusrente().Schluessel && aktuellerWertSBU != BT_BUProduktlinieInfo.SBUBeitragsabzug().Schluessel && aktuellerWertSBU != BT_BUProduktlinieInfo.SBUBonusrente().Schluessel) { return true; }
            return false;
        }

        /// <summary>
        /// Dispatches a key produced by the factories to the matching Wechsel method and stops at
        /// the first match. A null product is left alone. The product may be replaced through the
        /// ref parameter, and the TAA's product list is updated as a side effect.
        /// </summary>
        public static void FuelleBiPro(string _wert, ref BT_Produkt _produkt, BT_Person _person, BT_TAA _taa, IBT_Benutzer _aktuellerBenutzer, bool _istkompass = false)
        {
            if (_produkt == null) return;

            //ueberschussbeteiligung uebergeben
            if (_wert == BT_BUProduktlinieInfo.SBUPBeitragsabzug().Schluessel) { BT_BUProduktlinieInfo.WechselInSBU(ref _produkt, _person, _taa, BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, BT_EnumUnfaehigkeitsZusatzAuspraegungErweitert.PremiumBU); return; }
            if (_wert == BT_BUProduktlinieInfo.SBUCBeitragsabzug().Schluessel) { BT_BUProduktlinieInfo.WechselInSBU(ref _produkt, _person, _taa, BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU); return; }
            if (_wert == BT_BUProduktlinieInfo.SBUCBonusrente().Schluessel) { BT_BUProduktlinieInfo.WechselInSBU(ref _produkt, _person, _taa, BT_EnumUeberschussverwendungBasis.Bonusrente_10, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU); return; }
            if (_wert == BT_BUProduktlinieInfo.SBUBeitragsabzug().Schluessel) { BT_BUProduktlinieInfo.WechselInSBU(ref _produkt, _person, _taa, BT_EnumUeberschussverwendungBasis.Beitragsverrechnung_08, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU); return; }
            if (_wert == BT_BUProduktlinieInfo.SBUBonusrente().Schluessel) { BT_BUProduktlinieInfo.WechselInSBU(ref _produkt, _person, _taa, BT_EnumUeberschussverwendungBasis.Bonusrente_10, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU); return; }
            if (_wert == BT_BUProduktlinieInfo.SBUFC().Schluessel) { BT_BUProduktlinieInfo.WechselInSBUFC(ref _produkt, _person, _taa); return; }
            if (_wert == BT_BUProduktlinieInfo.IBUC().Schluessel) { BT_BUProduktlinieInfo.WechselInIBU(ref _produkt, _person, _taa, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU); return; }
            if (_wert == BT_BUProduktlinieInfo.IBU().Schluessel) { BT_BUProduktlinieInfo.WechselInIBU(ref _produkt, _person, _taa, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU); return; }
            if (_wert == BT_BUProduktlinieInfo.RisikoMitBU().Schluessel) { BT_BUProduktlinieInfo.WechselInRisikoMitBU(ref _produkt, _person, _taa, _aktuellerBenutzer, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.BU_BU); return; }
            if (_wert == BT_BUProduktlinieInfo.RisikoMitComfortBU().Schluessel) { BT_BUProduktlinieInfo.WechselInRisikoMitBU(ref _produkt, _person, _taa, _aktuellerBenutzer, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU); return; }
            if (_wert == BT_BUProduktlinieInfo.RisikoMitUBUZ.Schluessel) { BT_BUProduktlinieInfo.WechselInRisikoMitUBUZ(ref _produkt, _person, _taa, _aktuellerBenutzer); return; }
            if (_wert == BT_BUProduktlinieInfo.SGU.Schluessel) { BT_BUProduktlinieInfo.WechselInSGU(ref _produkt, _person, _taa); return; }
            // Every unmatched value, including null, an empty string and the NullAuswahl key,
            // turns the product into the null choice.
            BT_BUProduktlinieInfo.WechselInNullAuswahl(ref _produkt, _person, _taa);
        }

        #endregion

    }
}
