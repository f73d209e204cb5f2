/*
 * Static helpers for the flexible call-off phase of a pension main insurance. They cover the
 * selectable years in steps of 5 up to a maximum derived from entry age, and they write, read and
 * clear LaufzeitJahre on BT_Rente.Abrufphase. KorrigiereFlexibleAbrufphase uses
 * FlexAbrufphaseErlaubt to choose a path. If the phase is allowed, a stored value is moved into
 * the range and steps of Liste. If it is not, a stored value is removed. In both cases a hint
 * message is returned whenever something changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.LebenBasis
{
    public class BT_FlexibleAbrufphase
    {
        /// <summary>
        /// This field label is placed into the formatted hint messages.
        /// </summary>
        private const string Feldtext = "Flexible Abrufphase";

        #region STATISCHE Methoden

        /// <summary>
        /// Builds 0, 5, 10, and so on, up to MaxWert inclusive, with the same number as key and
        /// display text. For example, MaxWert 12 gives 0, 5, 10, and a negative MaxWert gives an
        /// empty list.
        /// </summary>
        public static List<BT_AuswahlEintrag<int?>> Liste(BT_Produkt _lebenProdukt, BT_Person _vpHv)
        {
            Int32 MaxWert = MaxFlexAbrufphase(_lebenProdukt, _vpHv);

            var ReturnListe = new List<BT_AuswahlEintrag<int?>>();
            for (var Zaehler = 0; Zaehler <= MaxWert; Zaehler += 5)
            {
                ReturnListe.Add(new BT_AuswahlEintrag<int?>(Zaehler, Zaehler.ToString()));
            }
            return ReturnListe;
        }

        /// <summary>
        /// Returns false for every input; none of the parameters are read.
        /// </summary>
        public static Boolean FlexAbrufphaseErlaubt(BT_Produkt _lebenProdukt, BT_Person _vpHv, IBT_Benutzer _aktuellerBenutzer)
        {
            return false;
        }

        /// <summary>
        /// Defaults to 20 when the product, main insurance or entry age is missing. Otherwise it
        /// uses half the gap between the highest age at the end of the call-off phase and the entry
        /// age, with integer division and a cap of 20. For example, 85 and 50 give 35/2 = 17, and
        /// 85 and 40 give 22, which is capped to 20.
        /// </summary>
        public static Int32 MaxFlexAbrufphase(BT_Produkt _lebenProdukt, BT_Person _person)
        {
            const int MaxAbrufphase = 20;

            if (_lebenProdukt == null)
            {
                return MaxAbrufphase;
            }

            BT_Elementarprodukt HauptVersicherung = _lebenProdukt.GetHauptVersicherung();
            if (HauptVersicherung == null)
            {
                return MaxAbrufphase;
            }

            int? EintrittsalterHV = BT_EintrittsalterHV.EintrittsalterMitNullRueckgabe(_lebenProdukt, _person);
            if (EintrittsalterHV != null)
            {
                int ErgebnisWert = (BT_VersichertBisAlterHV.MaxHoechstalterBeiEndeAbrufphase(HauptVersicherung) - EintrittsalterHV.Value)/2;
                if (ErgebnisWert > MaxAbrufphase)
                {
                    return MaxAbrufphase;
                }
                return ErgebnisWert;
            }
            return MaxAbrufphase;
        }

        /// <summary>
        /// Anything that is not a BT_Rente is ignored. A null number removes the whole Abrufphase;
        /// otherwise a BT_Dauer is created if needed and its LaufzeitJahre is set.
        /// </summary>
        public static void FuelleBiPro(int? _zahl,
                                       BT_Elementarprodukt _lebenElementarProdukt)
        {
            if (_lebenElementarProdukt == null)
            {
                return;
            }

            var Rente = _lebenElementarProdukt as BT_Rente;
            if (Rente == null)
            {
                return;
            }

            if (!_zahl.HasValue)
            {
                Rente.Abrufphase = null;
                return;
            }
            if (Rente.Abrufphase == null)
            {
                Rente.Abrufphase = new BT_Dauer();
            }
            Rente.Abrufphase.LaufzeitJahre = _zahl;
        }

        /// <summary>
        /// Returns the stored years, or null if the pension, its Abrufphase or the years are
        /// missing.
        /// </summary>
        public static int? GetFlexibleAbrufphase(BT_Rente _rente)
        {
            if (_rente != null && _rente.Abrufphase != null && _rente.Abrufphase.LaufzeitJahre != null)
            {
                return _rente.Abrufphase.LaufzeitJahre.Value;
            }
            return null;
        }

        /// <summary>
        /// Clears the Abrufphase of the product's main pension; a missing product or pension is
        /// ignored.
        /// </summary>
        public static void Loeschen(BT_Produkt _lebenProdukt)
        {
            if(_lebenProdukt==null)
            {
                return;
            }
            BT_Rente Rente = _lebenProdukt.GetRenteHV();
            if(Rente==null)
            {
                return;
            }
            Rente.Abrufphase = null;
        }

        #region KorrigiereFlexibleAbrufphase

        /// <summary>
        /// Returns true only when the stored value was changed, and then _meldung holds a hint
        /// describing the change. Otherwise _meldung is null.
        /// </summary>
        public static bool KorrigiereFlexibleAbrufphase(BT_Produkt _lebenProdukt, BT_Person _person,
                                                        IBT_Benutzer _aktuellerBenutzer,
                                                        out IBT_Meldung _meldung)
        {
            IBT_Meldung Meldung = null;
            var Rente = _lebenProdukt.GetRenteHV();

            if (FlexAbrufphaseErlaubt(_lebenProdukt, _person, _aktuellerBenutzer))
            {
                #region FlexAbrufphase erlaubt

                int? OldVal = GetFlexibleAbrufphase(Rente);
                List<BT_AuswahlEintrag<int?>> Liste = BT_FlexibleAbrufphase.Liste(_lebenProdukt, _person);
                // An empty list means no value can be chosen, so nothing is changed.
                if (Liste.Count == 0)
                {
                    _meldung = Meldung;
                    return false;
                }

                int? Min = Liste.Min(_x => _x.Schluessel);
                // An unset value is left unset when 0 is selectable.
                if (OldVal == null && Min == 0)
                {
                    _meldung = Meldung;
                    return false;
                }

                // A missing value, or one below the smallest option, is raised to that option.
                if ((OldVal == null) || (OldVal < Min))
                {
                    FuelleBiPro(Min, Rente);
                    String Meldungstext = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisFlexibleAbrufphase,
                                                        Feldtext, Min);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                        Meldungstext);
                    return true;
                }

                int? Max = Liste.Max(_x => _x.Schluessel);
                // A value above the largest option is lowered to it. For example, a list of 0 to
                // 15 and a stored 18 give 15.
                if ((OldVal > Max) && (OldVal != null) && (Max != null))
                {
                    FuelleBiPro(Max, Rente);
                    String Meldungstext = string.Format(SYRIVO.Net.BL.LebenBasis.Properties.Resources.HinweisFlexibleAbrufphase,
                                                        Feldtext, Max);
                    _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(
                        Meldungstext);
                    return true;
                }

                // A value inside the range but not in the list, such as 7 with options 0, 5 and
                // 10, is replaced by the second entry (5 here), or by the first if only one
                // exists.
                if (
                    !
                     Liste.Any(
                        x =>
                        x.Schluessel == OldVal))
                {
                        string Wert = "";
                        if (Liste.Count > 1)
                        {
                            Wert = Liste.ElementAt(1).Wert;
                        }
                        else
                        {
                            Wert = Liste.ElementAt(0).Wert;
                        }
                    

                    string MeldungsText =
                        "Die Dauer der Abrufphase wurde von "
                        + OldVal.ToString()
                        + " auf "
                        + Wert
                        + " Jahre geändert.";

                    _meldung =
                        BT_Singleton<BT_MeldungsFactory>.Instance
                            .GetHinweismeldungInnerhalbKorrekturFunktionen(
                                MeldungsText);

                    // The replacement is written through SetAbrufphase after converting the
                    // display text back to a number.
                    Rente.SetAbrufphase(BT_AllgemeineFunktionen.ObjektNachInt(Wert));
                    
                    return true;
                }
                #endregion
            }
                else
                    // FlexAbrufphase ist für den Tarif nicht erlaubt, aber die Variante der Flexiblen Abrufphase wurde ausgewählt
                {
                    // When the phase is not allowed, only a pension that still has a stored value
                    // is cleared, and the message names its tariff.
                    if (Rente != null)
                    {
                        if (GetFlexibleAbrufphase(Rente) != null)
                        {
                            FuelleBiPro(null, Rente);

                            String Meldungstext = "Der Einschluss einer flexiblen Abrufphase ist bei Tarif '" + Rente.Bezeichnung + "' nicht zugelassen und wurde gelöscht.";
                            _meldung = BT_Singleton<BT_MeldungsFactory>.Instance.GetHinweismeldungInnerhalbKorrekturFunktionen(Meldungstext);
                            return true;
                        }
                    }
                }

            // Reached when nothing was changed, so the result is false and the message is null.
            _meldung = Meldung;
            return false;
        }

        #endregion KorrigiereFlexibleAbrufphase

        #endregion STATISCHE Methoden
    }
}
