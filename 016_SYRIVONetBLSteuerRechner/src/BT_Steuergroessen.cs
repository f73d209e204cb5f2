/*
 * Supplies the year-dependent constants and formulas of a German wage and income tax calculation:
 * tariff zones, allowances, lump sums, pension taxation shares, solidarity surcharge, church tax
 * rate and child benefit. All members are static and keep no state, so they can be called in any
 * order. Many methods fix an annual amount and divide it by BT_DatenAllgemein.IntZahlweise to get
 * the share for the requested payment mode. Steuer is the central tariff, built on
 * Grundfreibetrag, the zone limits and the rate methods, and Lohnsteuer5Und6 derives the class V
 * and VI tax from it. The Vorsorgepauschale methods combine incomes and insurance entries from a
 * BT_Verlaufseintrag with rates from BT_SozVers.
 */
using System;
using System.Linq;
using System.IO;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Datentypen;

namespace SYRIVO.Net.BL.SteuerRechner {
    #region Steuergrössen

    /// <summary>
    /// Year checks run from the newest year downwards, so the first match wins. In Steuer,
    /// Grundfreibetrag, EinkommenGrenzeV1, KinderFreiBetragAnno and HaushaltsFreibetragAnno the
    /// newer 2015 values apply only to a yearly view. A 2015 monthly view gets the values of the
    /// years before.
    /// </summary>
    public static class BT_Steuergroessen {
        #region maximale BAV- oder Rürup-Beiträge

        /// <summary>
        /// ### wie MaxBavBeitrag,
        /// jedoch Sonderbeitrag gemäß § 10a (4) EStG plus 1800,-€ pro Jahr
        /// <see cref="MaxBavBeitrag"/>
        /// </summary>
        /// <param name="_termin"></param>
        /// <param name="_zw"></param>
        /// <returns></returns>
        public static decimal MaxBavBeitragMitSonderbeitrag(DateTime _termin, BT_ST_Zahlungsweise _zw) {
            // Adds the amount from GetSonderbeitrag to the 4 % limit of MaxBavBeitrag, both for
            // the same payment mode, so the two parts are scaled alike.
            return MaxBavBeitrag(_termin, _zw) + GetSonderbeitrag(_zw);
        }
      
        public static decimal GetSonderbeitrag(BT_ST_Zahlungsweise _zw) {
            int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(_zw);
            // Divides the yearly 1800 by the number from IntZahlweise, e.g. a divisor of 12 gives
            // 150. A zero or negative divisor skips the division and returns the full 1800.
            if (nPeriodentyp > 0) {
                return 1800M / nPeriodentyp;
            }
            return 1800M;
        }



        /// <summary>
        /// ### die normale bAV-Grenze, um versteuert zu werden
        /// </summary>
        /// <param name="_termin"></param>
        /// <param name="_zw"></param>
        /// <returns></returns>
        public static decimal MaxBavBeitrag(DateTime _termin, BT_ST_Zahlungsweise _zw) {
            // The limit is 4 % of the pension contribution ceiling from BT_SozVers.BbgRente,
            // always read for Bayern_BY whatever the person's state, for the given date and
            // payment mode.
            return BT_SozVers.BbgRente(_termin, BT_ST_Bundesland.Bayern_BY, _zw) * 0.04M;
        }
        public static decimal MaxBeitrag40bMitRahmen(BT_ST_Zahlungsweise _zw) {
            int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(_zw);
            // A divisor of 0 returns 0 instead of dividing. Otherwise 2148 a year is split evenly,
            // e.g. 179 for a divisor of 12.
            if (nPeriodentyp != 0)
            {
                return 2148M / nPeriodentyp;
            }
            return 0;
        }
        public static decimal MaxBeitrag40b(BT_ST_Zahlungsweise _zw) {
            // #### Grenzen sind feste Angaben gemäß Paragraph 40b im Gesetz
            int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(_zw);
            // Same scheme as MaxBeitrag40bMitRahmen with 1752 a year: a divisor of 12 gives 146, a
            // divisor of 0 gives 0.
            if (nPeriodentyp != 0) {
                return 1752M / nPeriodentyp;
            }
            return 0;
        }

        #endregion

        public static int MaxKindAlter() {
            return 25;
        }

        public static int DefaultKindFoerderHoechstAlter() {
            return 18;
        }

        public static decimal GeringfuegigBeschaeftigtGrenze(int _monat, int _jahr, BT_ST_Zahlungsweise _zw = BT_ST_Zahlungsweise.Monatlich_8) {
            // IntZahlweise must not be 0 here, or the division throws. A yearly view multiplies
            // the monthly limit by 12, for example 450 becomes 5400 from 2013 on.
            int nPeriodentyp = 12 / BT_DatenAllgemein.IntZahlweise(_zw);
            int nWert = BT_DatenAllgemein.ZeitWert(_monat, _jahr);
            // The branches compare against the ZeitWert of January 2013 and of April 2003, newest
            // first. The later date gives 450, the span between gives 400 and anything earlier
            // 325, each times the factor above.
            if (nWert >= BT_DatenAllgemein.ZeitWert(1, 2013)) {
                return 450 * nPeriodentyp;
            } else if (nWert >= BT_DatenAllgemein.ZeitWert(4, 2003)) {
                return 400 * nPeriodentyp;
            } else {
                return 325 * nPeriodentyp;
            }

        }
        /// <summary>
        /// Freibetrag für Azubi
        /// </summary>
        /// <returns></returns>
        public static decimal AzubiSozFreiGrenze(int _monat, int _jahr, BT_ST_Zahlungsweise _zw) {
            // Uses the same factor as GeringfuegigBeschaeftigtGrenze, but one fixed monthly amount
            // of 325, e.g. 3900 when the factor is 12.
            int nPeriodentyp = 12 / BT_DatenAllgemein.IntZahlweise(_zw);
            return 325 * nPeriodentyp;
        }

        public static decimal GeringfuegigBeschaeftigtGrenze(DateTime _termin, BT_ST_Zahlungsweise _zw) {
            // Splits the date into month and year and delegates, so both overloads share one set
            // of limits.
            return GeringfuegigBeschaeftigtGrenze(_termin.Month, _termin.Year, _zw);
        }


        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// prozentigen Anteile der Rentenzahlungen bei privat finanzierten vorsorgeaufwendungen
        /// wie bei einer privaten Leibrente
        /// </summary>
        public static decimal ErtragsanteilPrv(int rentenBeginnAlter) {
            // A negative age would index outside the table, so InvalidDataException is thrown
            // before any lookup.
            if (rentenBeginnAlter < 0) {
                throw new System.IO.InvalidDataException("RentenBeginnAlter darf in ErtragsanteilPrv nicht negativ sein");
            }
            // Details im EStG §22 anlage ertragsanteil(rentenbeginnalter)
            short[] ertraegeInProtz = { 59, 59, 58, 58, 57, 57, 56, 56, 56, 55, 55, 54, 54, 53, 53, 52, 52, 51, 51, 50, 50, 49, 49, 48, 48, 47, 47, 46, 45, 45, 44, 44, 43, 42, 42, 41, 40, 40, 39, 38, 38, 37, 36, 35, 35, 34, 33, 33, 32, 31, 30, 29, 29, 28, 27, 26, 26, 25, 24, 23, 22, 22, 21, 20, 19, 18, 18, 17, 16, 15, 15, 14, 13, 13, 12, 11, 10, 10, 9, 9, 8, 7, 7, 6, 6, 5, 5, 5, 4, 4, 4, 4, 3, 3, 2, 2, 2 };
            decimal ergebnis;
            // The table holds 97 entries for ages 0 to 96, and any older age gets 0.01. A valid
            // age reads its whole-percent entry as a fraction, e.g. age 65 reads 18 and returns
            // 0.18.
            if (rentenBeginnAlter > 96) {
                ergebnis = 0.01M;
            }
            else {
                ergebnis = ertraegeInProtz[rentenBeginnAlter] * 0.01M;
            }
            return ergebnis;
        }

        /// <summary>
        /// Maps a duration of 0 to 59 onto a whole-percent table and returns it as a fraction, e.g.
        /// 10 reads 12 and gives 0.12. Negative durations give 0, and anything above 59 gives 0.5,
        /// the same as the last table entry.
        /// </summary>
        public static decimal ErtragsanteilPrivateBU(int _dauer) {
            decimal prozentanteil;
            int[] werte = new int[] {
                0, 0, 1, 2, 4, 5, 7, 8, 9, 10,
                12, 13, 14, 15, 16, 16, 18, 18, 19, 20,
                21, 22, 23, 24, 25, 26, 27, 28, 29, 30,
                30, 31, 32, 33, 34, 35, 35, 36, 37, 38,
                39, 39, 40, 41, 41, 42, 43, 43, 44, 45,
                45, 46, 46, 47, 48, 48, 49, 49, 50, 50
            };
            if (_dauer < 0)
                prozentanteil = 0;
            else if (_dauer > 59)
                prozentanteil = 0.5M;
            else
                prozentanteil = werte[_dauer] * 0.01m;
            return prozentanteil;
        }

        /// <summary>
        /// ### Datei Anlage20Kontanten.cs
        /// Grössen für oeffentliche und rentenversicherungen rentenversicherungen
        /// maximaler steuerbarer Anteil
        /// </summary>
        public static decimal SteuerPflichtAnteilGrv(int rentenBeginnJahr) {
            decimal ergebnis;
            // Pensions starting before 2005 use the life-annuity share for age 65, which is 0.18.
            // From 2005 the share grows 2 points a year to 0.8 in 2020, then 1 point a year, e.g.
            // 2030 gives 0.9. From 2040 on it is 1.
            if (rentenBeginnJahr < 2005) {
                ergebnis = ErtragsanteilPrv(65);
            }
            else if (rentenBeginnJahr <= 2020) {
                ergebnis = 0.5M + 0.02M * (rentenBeginnJahr - 2005);
            }
            else if (rentenBeginnJahr < 2040) {
                ergebnis = 0.8M + 0.01M * (rentenBeginnJahr - 2020);
            }
            else ergebnis = 1;
            return ergebnis;
        }

        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// </summary>
        public static decimal SteuerPflichtAnteilOeDeZusatzversorgung(int _rentenBeginnAlter, bool _ossi) {
            decimal ergebnis;
            // When _ossi is true, the age-based share counts at three quarters and a fixed 0.25 is
            // added, e.g. 0.18 at age 65 becomes 0.18 * 0.75 + 0.25 = 0.385.
            if (_ossi == false) {
                ergebnis = ErtragsanteilPrv(_rentenBeginnAlter);
            }
            else {
                ergebnis = (ErtragsanteilPrv(_rentenBeginnAlter) * 0.75M) + 0.25M;
            }
            return ergebnis;
        }

        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// </summary>
        public static decimal SteuerAnteilBasisRentenBeitrag(int _jahr) {
			decimal ergebnis;
            // Counted share of a basis pension contribution: 0 before 2005, then 0.6 in 2005
            // rising 0.02 a year (0.8 in 2015, 0.98 in 2024), and 1 from 2025.
            if (_jahr < 2005)
                ergebnis = 0;
            else if (_jahr < 2025)
                ergebnis = 0.6M + ((_jahr - 2005) * 0.02M);
            else ergebnis = 1;
            return ergebnis;
		}

        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// </summary>
        public static decimal MaxBasisBeitragSingle(int jahr, BT_ST_Zahlungsweise zw) {
            decimal maxBeitragJahr = 20000;
            // Before 2015 the yearly maximum is fixed at 20000. From 2015 it is the yearly
            // Knappschaft West ceiling times its contribution rate in percent, rounded up to a
            // full euro.
            if (jahr >= 2015) {
                maxBeitragJahr = Math.Ceiling(BT_SozVers.KnappschaftWest(1, jahr, BT_ST_Zahlungsweise.Jaehrlich_1) * BT_SozVers.BeitragssatzKnappschaft(1, jahr) * 0.01M);
            }
			int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(zw);
            // The yearly amount is divided by the period count of zw and rounded to cents, with
            // halves rounded away from zero.
            return Math.Round(maxBeitragJahr / nPeriodentyp, 2, MidpointRounding.AwayFromZero);
		}

        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// </summary>
		public static void BasisSteuerWerteAnno(int _jahr, out decimal _beitragsanteilProzent, out decimal _maxBeitragSingle, out decimal _maxBeitragVerheiratet, out decimal _steuerRenteProzent) {
            // The share is used as a fraction to scale the maximum and only then turned into a
            // percentage, so the order of these steps matters. For 2010, if IntZahlweise yields 1
            // for a yearly mode, the share is 0.7. The maximum of 20000 then gives 14000 for
            // singles and 28000 for couples, and the output percentage is 70.
            decimal chgPGSteuer = SteuerAnteilBasisRentenBeitrag(_jahr);
            _beitragsanteilProzent = chgPGSteuer;
            _maxBeitragSingle = Math.Ceiling(MaxBasisBeitragSingle(_jahr, BT_ST_Zahlungsweise.Jaehrlich_1) * chgPGSteuer);
            _maxBeitragVerheiratet = 2 * _maxBeitragSingle;
            _beitragsanteilProzent = _beitragsanteilProzent * 100;
            // _jahr serves as a pension start year here, so the output is the taxable pension
            // share for that start year in percent, e.g. 2010 gives 60.
            _steuerRenteProzent = SteuerPflichtAnteilGrv(_jahr) * 100;
        }

        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// </summary>
        public static decimal VersorgFreiBetragRente(decimal _rente, int _rentenBeginnJahr,  BT_ST_Zahlungsweise _zw) {
            decimal ergebnis;

            int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(_zw);
            // Pensions starting before 2005 get 40 % of the amount, capped at 3072, without
            // dividing by the period count.
            if (_rentenBeginnJahr < 2005) {
                ergebnis = Math.Min(_rente * 0.4M, 3072);
            }
 			else if (_rentenBeginnJahr < 2020) {
                // For start years 2005 to 2019 the rate falls 1.6 points a year and the cap 120. A
                // supplement of 900 falls 36 a year. Cap and supplement are yearly amounts divided
                // by the period count. Example for 2010 with 10000 and a divisor of 1: min(3200,
                // 2400) + 720 = 3120.
                decimal eckAnteil= Math.Min(_rente * (0.4M - 0.016M * (_rentenBeginnJahr - 2005)), (3000M - 120 * (_rentenBeginnJahr - 2005)) / nPeriodentyp);
                decimal eckPBetrag = (900M - 36 * (_rentenBeginnJahr - 2005)) / nPeriodentyp;
			    ergebnis = (eckAnteil + eckPBetrag);
			}
 			else if (_rentenBeginnJahr < 2040) {
                // From 2020 the same scheme starts again at 16 %, a cap of 1200 and a supplement
                // of 360, shrinking by 0.8 points, 60 and 18 a year. Start years from 2040 get 0.
                decimal eckAnteil = Math.Min(_rente * (0.16M - 0.008M * (_rentenBeginnJahr - 2020)), (1200M - 60 * (_rentenBeginnJahr - 2020)) / nPeriodentyp);
                decimal eckPBetrag = (360m - 18 * (_rentenBeginnJahr - 2020)) / nPeriodentyp;
			    ergebnis = (eckAnteil + eckPBetrag);
             }
			else ergebnis = 0;
			return ergebnis;
		}
        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// </summary>
        public static decimal AltersEntlastung(int _alter, int _jahr, decimal _value, BT_ST_Zahlungsweise _zw) {

			// auslaufende Regelung bis 2040
            decimal ergebnis;
            int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(_zw);
            // Ages up to 64 get no relief, whatever the year or amount.
            if (_alter <= 64) {
                return 0;
            }
             
            // Before 2005 the relief is 40 % of the value, capped at 1908 a year divided by the
            // period count.
            if (_jahr < 2005) {
                ergebnis = Math.Min(_value * 0.4M, 1908M / nPeriodentyp);
            }
            else if (_jahr < 2020) {
                // From 2005 to 2019 the rate drops 1.6 points a year and the cap 76, e.g. 2010
                // gives 32 % capped at 1520. From 2020 the rate starts at 16 % and the cap at 760,
                // shrinking 0.8 points and 38 a year. From 2040 the relief is 0.
                ergebnis = Math.Min(_value * (0.4M - 0.016M * (_jahr - 2005)), (1900M - 76 * (_jahr - 2005)) / nPeriodentyp);
            }
            else if (_jahr < 2040) {
                ergebnis = Math.Min(_value * (0.16M - 0.008M * (_jahr - 2020)), (760M - 38 * (_jahr - 2020)) / nPeriodentyp);
            } 
            else ergebnis = 0;

            return ergebnis;
        }

        /// <summary>
        /// ### Datei Anlage20Konstanten.cs
        /// Arbeitsnehmerpauschbetrag
        /// </summary>
        public static decimal AnPauschBetragAnno(BT_Person person, int monat, int jahr, BT_ST_Zahlungsweise zw) {
            // The income sum and the marginal-job limit are both requested with the same zw and
            // year, so they are compared on one scale.
            decimal bruttoLohnAnno = person.SummeBruttoeinkommen(zw, jahr, null, null);
            decimal geringGrenze = GeringfuegigBeschaeftigtGrenze(monat, jahr, zw);

            // && binds tighter than ||, so an Azubi always qualifies. Employees and civil servants
            // qualify only above the marginal-job limit.
            if ((person.IstAngestellt() || person.IstBeamter()) && bruttoLohnAnno > geringGrenze || person.IstAzubi()) {
				// Year 2011 gets 1000 only in a yearly view. A 2011 monthly view falls to 920, as
				// do 2004 to 2010, and years before 2004 give 1044.
				if (  (jahr >= 2012 || jahr == 2011 && zw == BT_ST_Zahlungsweise.Jaehrlich_1 )  ) {
					return 1000;
				} else if (jahr >= 2004 ) {
					return 920;
				} else {
					return 1044;
				}
			} else {
				// Pensioners who do not qualify above get 102, everyone else 0.
				return person.IstRentner() ? 102 : 0;
			}
		}

		public static decimal SonderausgabenPauschbetragAnno(BT_ST_Lohnsteuerklasse? _steuerKlasse, BT_ST_Veranlagung? _veranlagung, int _jahr ) {
			// A tax class, when given, decides alone. The assessment is read only without a class:
			// the splitting table gives 72, anything else 36, and with neither value the result is
			// 0.
			if ( _steuerKlasse.HasValue ) {
				// Classes I, II and IV always give 36, and classes III and V only from 2010. Class
				// III before 2010 gives 72. Class VI and class V before 2010 match neither branch
				// and end at the final 0.
				if ( _steuerKlasse.Value == BT_ST_Lohnsteuerklasse.I || _steuerKlasse.Value == BT_ST_Lohnsteuerklasse.II || 
					(_steuerKlasse.Value == BT_ST_Lohnsteuerklasse.III && _jahr >= 2010) ||
					(_steuerKlasse.Value == BT_ST_Lohnsteuerklasse.IV || (_steuerKlasse.Value == BT_ST_Lohnsteuerklasse.V && _jahr >= 2010)) ) {
					// ### wenn Option Betrachtungsweise für gesamtes Arbeitsverhältnis gesetzt wird oder keine Splittung besteht, gibt es keinen kleinen Freibetrag
					return 36;
				} else if ( _steuerKlasse.Value == BT_ST_Lohnsteuerklasse.III ) {
					// ### gilt immer für Option Betrachtungsweise für gesamtes Arbeitsverhältnis
					return 72;
				}
			} else if ( _veranlagung.HasValue ) {
				// ### for compatibility not checking if steuerKasse is 0 or 1
				return _veranlagung.Value == BT_ST_Veranlagung.Splittingtabelle ? 72 : 36;
			}
			return 0;
		}

		public static decimal HaushaltsFreibetragAnno(BT_Person person, decimal nSteuerlicheKinder, int jahr, BT_ST_Zahlungsweise betrachtungsweise ) {
			// ### AO §32 Freibetrag für Haushaltserziehende
			// ### der Entlastungsbetrag für Alleinerziehende
			// ### für jedes weitere Kind erhöht sich der Betrag jeweils um 240 Euro pro Jahr

			if ( person == null ) {
				// Both checks come before any use of the person, so bad input throws instead of
				// returning an amount.
				throw new ArgumentNullException( "person", "interner Fehler: Steuergrößen.HaushaltsFreibetragAnno benötigt gültige BiPRO-Person" );
			}
            if (person.Einkommenssteuer == null) {
				throw new ArgumentException( "interner Fehler: Steuergrößen.HaushaltsFreibetragAnno benötigt BiPRO-Person mit gültiger Einkommenssteuer" );
			}
			bool hatEntlastungsrecht = false;
            // The person's own Betrachtungsweise decides which test grants the relief. A monthly
            // view needs class II, and a yearly view needs the Grundtabelle plus an
            // Alleinerziehend household. Any other view never qualifies.
            if (nSteuerlicheKinder > 0) {
                // ### es muss ein Kind vorhanden sein, um EntlastungsbetragAnno zu erhalten
                // ### hier wird die Person überprüft, ob ein Entlastungsanspruch (bei Alleinerziehende) besteht.
                if (
                    (person.Einkommenssteuer.Betrachtungsweise == BT_ST_Zahlungsweise.Monatlich_8 && person.Einkommenssteuer.Lohnsteuerklasse == BT_ST_Lohnsteuerklasse.II) ||
                    (person.Einkommenssteuer.Betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1 && person.Einkommenssteuer.Veranlagung == BT_ST_Veranlagung.Grundtabelle && person.Haushalt != null && person.Haushalt.Haushaltsart == BT_EnumHaushaltsartBasis.Alleinerziehend_03)
                    ) {
                    hatEntlastungsrecht = true;
                }
			}
			if ( hatEntlastungsrecht ) {
                // The betrachtungsweise parameter, not the person's, selects the amount. From
                // 2016, or 2015 in a yearly view, it is 1908 plus 240 per further child. For
                // example 2 children give 2148, and a fractional count of 1.5 gives 2028.
                if (jahr > 2015 || (jahr == 2015 && betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1)) {
                    return 1908m + (nSteuerlicheKinder - 1) * 240m;
                }
                else if (jahr >= 2004) {
                    // Years 2004 up to 2015 give 1308, with 2015 only for a non-yearly parameter.
                    // Earlier years give 2340.
                    return 1308;
                }
                else {
                    return 2340;
                }
			}
			return 0;
		}

		/// <summary>
        /// <para>Vorsorgepauschale jetzt Mindestvorsorgepauschale, die teilweise im Steuerformular angegeben ist 2010</para>
        /// <para>Datei Anlage20Konstanten.cs</para> 
		/// </summary>
		public static decimal VorsorgePauschaleAltAnno(BT_Person _person, int _anzahlPersonen, BT_Verlaufseintrag _verlaufseintrag) {
			// Without a person, an entry or its year there is nothing to compute, so 0 is
			// returned.
			if ( _person == null || _verlaufseintrag == null ||  ! _verlaufseintrag.Jahr.HasValue) {
				return 0;
			}
			// Any count other than 2 is treated as one person, and every per-person limit below is
			// multiplied by this count.
			if ( _anzahlPersonen != 2 ) {
				_anzahlPersonen = 1;
			}

			decimal bruttoEinkommenAnno = 0;
			// The yearly income comes from the nettoNachSteuer entry. A missing entry or value
			// leaves 0, and the amount is then capped at 19175 per person.
			BT_NettoEinkommenEintrag brutto = _verlaufseintrag.GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.nettoNachSteuer);
			if ( brutto != null ) {
				if ( brutto.Wert.HasValue) {
					// ### Jahresgehalt
					bruttoEinkommenAnno = brutto.Wert.Value;
				}
			}
			// ### Grenze 19175 EUR
			bruttoEinkommenAnno = Math.Min( bruttoEinkommenAnno, 19175 * _anzahlPersonen );

			decimal versorgungsAnteilAnno = 0;
			// The pension part is 20 % of the capped income. For anyone not a civil servant the
			// base is 3068 per person minus 16 % of income, never below 0, and everyone gets 1334
			// per person on top.
			decimal rvVorsorgeBetrag = bruttoEinkommenAnno * 0.2M;
			if ( ! _person.IstBeamter() ) {
				// ### Pensionskassen-Vorsorgeziel ist 3068 EUR pro Jahr und Person
				versorgungsAnteilAnno = Math.Max( 3068M * _anzahlPersonen - bruttoEinkommenAnno * 0.16M, 0 );
			}
			versorgungsAnteilAnno = versorgungsAnteilAnno + 1334M * _anzahlPersonen;

			decimal vorsorgePauschaleAnno;
			// Example for one person who is not a civil servant, with 15000 in 2008: 20 % is 3000,
			// and the base is 668 + 1334 = 2002.
			if ( rvVorsorgeBetrag < versorgungsAnteilAnno ) {
				vorsorgePauschaleAnno = rvVorsorgeBetrag;
			} else {
				// When 20 % reaches the base, civil servants get just the base. Others add half
				// the excess, capped at 667 per person, which gives 2002 + 499 = 2501 in the
				// example.
				if ( _person.IstBeamter() ) {
					vorsorgePauschaleAnno = versorgungsAnteilAnno;
				} else {
					decimal rvVorsorgeKrankenVersorgBeitrag = Math.Min( (rvVorsorgeBetrag - versorgungsAnteilAnno) / 2, 667 * _anzahlPersonen );
					vorsorgePauschaleAnno = rvVorsorgeKrankenVersorgBeitrag + versorgungsAnteilAnno;
				}
			}

			// Only for 2003 and earlier the amount is cut down to a multiple of 36, e.g. 2501
			// becomes 2484.
			if ( _verlaufseintrag.Jahr.Value <= 2003 ) {
				// ### die oben ermittelte Versorgungsaufwendung wird auf volle 36 EUR abgerundet
				vorsorgePauschaleAnno = Math.Floor( vorsorgePauschaleAnno / 36M ) * 36M;
			}

			// ### Arbeitslosenversicherung Arbeitnehmeranteil
			decimal vorsorgeAlvAnno = 0;
			// A second upper limit is 3068 per person until 2010. After that it is 300 per person
			// for each year left before 2020, so 2015 gives 1500, and from 2020 it is 0.
			if ( _verlaufseintrag.Jahr.Value <= 2010 ) {
				vorsorgeAlvAnno = 3068 * _anzahlPersonen;
			} else if ( _verlaufseintrag.Jahr.Value <= 2019 ) {
				vorsorgeAlvAnno = 300 * ( 2020 - _verlaufseintrag.Jahr.Value ) * _anzahlPersonen;
			}
			// Before 2019 this limit is reduced by 16 % of income, not below 0, and raised by 2001
			// per person. For 2008 and 15000 this gives 668 + 2001 = 2669.
			if ( _verlaufseintrag.Jahr.Value < 2019 ) {
				vorsorgeAlvAnno = Math.Max( vorsorgeAlvAnno - bruttoEinkommenAnno * 0.16M, 0 ) + 2001 * _anzahlPersonen;
			}
			// The smaller of the two amounts is returned, so 2501 wins in the example. From 2020
			// the limit is 0, and so is the result.
			if ( vorsorgePauschaleAnno > vorsorgeAlvAnno ) {
				return vorsorgeAlvAnno;
			} else {
				return vorsorgePauschaleAnno;
			}
		}

		/// <summary>
        /// <para>Datei Anlage20Konstanten.cs</para>
        /// <para>es darf prinzipiell der volle bbgRV/Halbjahr-Beitrag angerechnet werden</para>
		/// </summary>
		/// <param name="person"></param>
		/// <param name="verlaufseintrag"></param>
		/// <param name="monat"></param>
		/// <param name="istPartner"></param>
		/// <returns></returns>
		public static decimal VorsorgePauschaleNeuAnno(BT_Person person, BT_Verlaufseintrag verlaufseintrag, int monat, bool istPartner ) {
            // Returns 0 before 2005 or when data or the tax class is missing. Otherwise it adds a
            // yearly pension part and a yearly health part. The final Floor of the sum plus 0.99
            // rounds any remainder of at least one cent up to the next euro, e.g. 1600.01 gives
            // 1601 while 1600.00 stays 1600.
            if (verlaufseintrag == null || !verlaufseintrag.Jahr.HasValue || verlaufseintrag.Jahr.Value < 2005 || person == null || person.Einkommenssteuer == null || !person.Einkommenssteuer.Lohnsteuerklasse.HasValue)
				return 0;

			decimal gehaltAnno = 0;
			// The yearly salary comes from the nettoNachSteuer entry. Missing data leaves 0, which
			// also caps the flat health amounts below at 0.
			BT_NettoEinkommenEintrag nettoEinkommen = verlaufseintrag.GetNettoEinkommenEintrag(BT_ST_NettoeinkommenEintrag.nettoNachSteuer);
			if ( nettoEinkommen != null && nettoEinkommen.Wert.HasValue ) {
				gehaltAnno = nettoEinkommen.Wert.Value;
			}

			decimal vsAnRV = 0;
			BT_ST_Lohnsteuerklasse steuerklasse = person.Einkommenssteuer.Lohnsteuerklasse.Value;
			// Only employees get a pension part; everyone else keeps 0.
			if ( person.IstAngestellt() ) {
				// Up to 2009 the base is the salary, capped at the yearly Bayern_BY contribution
				// ceiling.
				if ( verlaufseintrag.Jahr.Value <= 2009 ) {
					vsAnRV = Math.Min( gehaltAnno, BT_SozVers.BbgRente( monat, verlaufseintrag.Jahr.Value, BT_ST_Bundesland.Bayern_BY, BT_ST_Zahlungsweise.Jaehrlich_1 ) );
				} else {
					BT_Sozialversicherung vsaRV;
					// From 2010 the pension insurance entry of the partner or of the person is
					// used, chosen by istPartner.
					if ( istPartner ) {
						vsaRV = verlaufseintrag.GetSozialVersicherungPartner( BT_ST_SozialversicherungArt.Rente );
					} else {
						vsaRV = verlaufseintrag.GetSozialVersicherung( BT_ST_SozialversicherungArt.Rente );
					}
                    // RV-Beitrag immer aus der Bemessungsgröße berechnen
					if (vsaRV != null && vsaRV.Bemessungsgroesse.HasValue) {
						// A monthly entry holds a monthly base and is made yearly. Any other or
						// missing period is taken as yearly already.
						if (verlaufseintrag.Zeitraum.HasValue && verlaufseintrag.Zeitraum == BT_ST_Zahlungsweise.Monatlich_8) {
							vsAnRV = vsaRV.Bemessungsgroesse.Value * 12;
						} else {
							vsAnRV = vsaRV.Bemessungsgroesse.Value;
						}
					} else {
						// Without a base, exempt workers get 0. Others fall back to the salary
						// capped at the ceiling of their work state, or of Bayern_BY when none is
						// set.
						if (person.Berufstaetigkeit != null && person.Berufstaetigkeit.SozVersBefreit == true) {
							vsAnRV = 0;
						} else {
							vsAnRV = Math.Min( gehaltAnno, BT_SozVers.BbgRente( monat, verlaufseintrag.Jahr.Value, person.Berufstaetigkeit.Bundesland ?? BT_ST_Bundesland.Bayern_BY, BT_ST_Zahlungsweise.Jaehrlich_1 ) );
						}
					}
				}
				// Only the share above one half counts, and then the pension rate in percent
				// applies. Example for 2010: 0.7 - 0.5 = 0.2, so a base of 40000 at a rate of 20
				// gives 40000 * 0.2 * 0.2 = 1600.
				vsAnRV = vsAnRV * ( SteuerAnteilBasisRentenBeitrag( verlaufseintrag.Jahr.Value ) - 0.5M );
				vsAnRV = vsAnRV * ( BT_SozVers.BeitragssatzGrv( monat, verlaufseintrag.Jahr.Value ) / 100 );
			}

			decimal vsAnKraVers = 0;
			// Basiskv-Pauschale (1900/2800) min(Basiskv-Beitrag,Basiskv-Pauschale)
			if ( verlaufseintrag.Jahr.Value >= 2010 ) {
				// From 2010 a flat amount by tax class, higher for the self-employed, is capped at
				// 12 % of salary. It is replaced later by the actual contributions when these are
				// higher. Classes not listed keep 0.
				switch ( steuerklasse ) {
					case BT_ST_Lohnsteuerklasse.I:
					case BT_ST_Lohnsteuerklasse.II:
					case BT_ST_Lohnsteuerklasse.IV:
					case BT_ST_Lohnsteuerklasse.V:
					case BT_ST_Lohnsteuerklasse.VI:
						vsAnKraVers = person.IstSelbststaendig() ? 2800 : 1900;
						break;
					case BT_ST_Lohnsteuerklasse.III:
						vsAnKraVers = person.IstSelbststaendig() ? 4800 : 3000;
						break;
				}
				vsAnKraVers = Math.Min( gehaltAnno * 0.12M, vsAnKraVers );
				// ### KV AG-Beitragszuschuss (nur bei Gesetzlich Versicherten, da bei PKV
				// ### Versorgungsbezügen pauschal abgezogen werden
				BT_ST_Bundesland bundesland = person.Berufstaetigkeit != null && person.Berufstaetigkeit.Bundesland.HasValue ? person.Berufstaetigkeit.Bundesland.Value : BT_ST_Bundesland.Bayern_BY;
				decimal anBeitragssatz = 0;

				if ( person.IstGesetzlichKrankenVersichert() == true) {
					BT_Sozialversicherung vsaKV;
					if ( istPartner ) {
						vsaKV = verlaufseintrag.GetSozialVersicherungPartner( BT_ST_SozialversicherungArt.Krankheit );
					} else {
						vsaKV = verlaufseintrag.GetSozialVersicherung( BT_ST_SozialversicherungArt.Krankheit );
					}
					if ( vsaKV != null && vsaKV.Bemessungsgroesse.HasValue ) {
						// For statutory insurance the rate is the employee basis rate plus any
						// additional rate from the Zusatzkv entry. The self-employed also carry
						// the employer basis rate and the employer care rate.
						decimal zusatzBeitragssatz = BT_SozVers.BasisANBeitragssatzKVLohnsteuer( monat, verlaufseintrag.Jahr.Value, person );
						BT_Sozialversicherung vsaZusatzBeitragssatz;
						if ( istPartner ) {
							vsaZusatzBeitragssatz = verlaufseintrag.GetSozialVersicherungPartner( BT_ST_SozialversicherungArt.Zusatzkv );
						} else {
							vsaZusatzBeitragssatz = verlaufseintrag.GetSozialVersicherung( BT_ST_SozialversicherungArt.Zusatzkv );
						}
						if ( vsaZusatzBeitragssatz != null && vsaZusatzBeitragssatz.ANBeitragssatz.HasValue ) {
							zusatzBeitragssatz = zusatzBeitragssatz + vsaZusatzBeitragssatz.ANBeitragssatz.Value;
						}
						if ( person.IstSelbststaendig() ) {
							zusatzBeitragssatz = zusatzBeitragssatz + BT_SozVers.BasisAGBeitragssatzKVLohnsteuer( monat, verlaufseintrag.Jahr.Value );
							zusatzBeitragssatz = zusatzBeitragssatz + BT_SozVers.BeitragssatzPflegeAG( monat, verlaufseintrag.Jahr.Value, bundesland );
						}
						// From here anBeitragssatz holds a euro amount: the base times the summed
						// rate in percent, times 12 for a monthly entry.
						anBeitragssatz = vsaKV.Bemessungsgroesse.Value * zusatzBeitragssatz / 100;
						if ( verlaufseintrag.Zeitraum.HasValue && verlaufseintrag.Zeitraum == BT_ST_Zahlungsweise.Monatlich_8 ) {
							anBeitragssatz = anBeitragssatz * 12;
						}
					}
				} else if ( person.IstPrivatKrankenVersichert() == true ) {
					// For private insurance the monthly basis premiums for health and care are
					// made yearly. Half the statutory health rate is gathered only when a health
					// premium exists, and the employer care rate only when a care premium exists.
					BT_PkvVertrag krankenvoll = person.KrankenVollVersicherung();
					if ( krankenvoll != null ) {
						decimal pkvVersicherungssatz = 0;
						if ( krankenvoll.MonatsBasisBeitragKV.HasValue ) {
							anBeitragssatz = krankenvoll.MonatsBasisBeitragKV.Value * 12;
							pkvVersicherungssatz = pkvVersicherungssatz + BT_SozVers.BeitragssatzKV( monat, verlaufseintrag.Jahr.Value, true ) / 2;
						}
						if ( krankenvoll.MonatsBasisBeitragPV.HasValue ) {
							anBeitragssatz = anBeitragssatz + krankenvoll.MonatsBasisBeitragPV.Value * 12;
							pkvVersicherungssatz = pkvVersicherungssatz + BT_SozVers.BeitragssatzPflegeAG( monat, verlaufseintrag.Jahr.Value, bundesland );
						}
						if ( ! person.IstSelbststaendig() ) {
							// Employees subtract an employer subsidy: the salary capped at the
							// yearly health ceiling, times the gathered rate in percent, rounded
							// to cents.
							decimal pkvZuschuss = Math.Round( Math.Min( gehaltAnno, BT_SozVers.BbgKV( monat, verlaufseintrag.Jahr.Value, BT_ST_Zahlungsweise.Jaehrlich_1 ) ) * pkvVersicherungssatz * 0.01M, 2, MidpointRounding.AwayFromZero );
							anBeitragssatz = anBeitragssatz - pkvZuschuss;
						}
					}
				}
				// The larger of the flat amount and the actual contributions is kept.
				if ( anBeitragssatz > vsAnKraVers ) {
					vsAnKraVers = anBeitragssatz;
				}
			} else {	// ### Vorjahre
				// Before 2010 the flat amounts are 1500 or 2400 for classes I, II and IV, and 3000
				// or 4800 for class III. Classes V and VI keep 0, and the result is capped at 11 %
				// of salary.
				switch ( steuerklasse ) {
					case BT_ST_Lohnsteuerklasse.I:
					case BT_ST_Lohnsteuerklasse.II:
					case BT_ST_Lohnsteuerklasse.IV:
						vsAnKraVers = person.IstSelbststaendig() ? 2400 : 1500;
						break;
					case BT_ST_Lohnsteuerklasse.III:
						vsAnKraVers = person.IstSelbststaendig() ? 4800 : 3000;
						break;
				}
				vsAnKraVers = Math.Min( gehaltAnno * 0.11M, vsAnKraVers );
			}

			// ### rundung
			return Math.Floor( vsAnRV + vsAnKraVers + 0.99M );
		}

		// ### AO para39b berechnung des Eingangssteuersatzes

		// ### quelle Rl39b.2, (Daten wurden für 2002 bis 2004 aus Rl39b zusammengetragen)
		public static decimal Eingangssteuersatz(int _jahr) {
			// Entry rate in percent. Steuer uses it in the first progression zone, and
			// LohnsteuerAnno5Und6Intern uses it as a floor. Years before 2002 give 0.
			if ( _jahr >= 2009 ) {
				return 14;
			} else if ( _jahr >= 2005 ) {
				return 15;
			} else if ( _jahr == 2004 ) {
				return 16;
			} else if ( _jahr >= 2002 ) {
				return 19.9M;
			} else {
				return 0;
			}
		}

		public static decimal Spitzensteuersatz(int _jahr ) {
			// Top rate in percent, used above EndeProgressionszone and for the upper bands of
			// Lohnsteuer5Und6.
			if ( _jahr >= 2005 ) {
				return 42;
			} else if ( _jahr == 2004 ) {
				return 45;
			} else {
				return 48.5M;
			}
		}

		// ### quelle para32a gesetz
		public static decimal Reichensteuersatz(int _jahr ) {
			// The same 45 for every year. Steuer and Lohnsteuer5Und6 read it only from 2007.
			return 45;
		}

		// ### LSt- nach Split, DB-Programm: LST-ohne Split mit Funktion
		// ### für Steuerklassen V und VI
		private static decimal LohnsteuerAnno5Und6Intern(decimal zveAnno, int jahr ) {
			decimal steuer75 = Math.Round( BT_Steuergroessen.Steuer( zveAnno / 12m * 0.75M, jahr, null, BT_ST_Lohnsteuerklasse.I, null ) * 12, 0 );
			decimal steuer125 = Math.Round( BT_Steuergroessen.Steuer( zveAnno / 12m * 1.25M, jahr, null, BT_ST_Lohnsteuerklasse.I, null ) * 12, 0 );
			// Twice the tax difference between 125 % and 75 % of the income; for 20000 these are
			// the taxes on 25000 and on 15000.
			decimal differenz = 2 * ( steuer125 - steuer75 );
			// The result never falls below the entry rate applied to the whole income, rounded
			// down, e.g. 14 % of 10000 gives 1400 from 2009.
			return Math.Max( Math.Floor( zveAnno * BT_Steuergroessen.Eingangssteuersatz(jahr) * 0.01M ), differenz );
		}

		// ### LSt- nach Split, DB-Programm: LST-ohne Split mit Funktion
		// ### für Steuerklassen V und VI
		public static decimal Lohnsteuer5Und6(decimal zveAnno, int jahr ) {
            decimal steuer;
			// Above V2 the formula is evaluated only at V2, and the excess is taxed linearly: at
			// the top rate up to V3 and, from 2007, at the highest rate beyond. Example for 2017
			// with 30000: tax at 27029 plus 2971 * 0.42 = 1247.82.
			if ( zveAnno > BT_Steuergroessen.EinkommenGrenzeV2( jahr ) ) {
				steuer = LohnsteuerAnno5Und6Intern( BT_Steuergroessen.EinkommenGrenzeV2( jahr ), jahr );
				if ( jahr >= 2007 && zveAnno > BT_Steuergroessen.EinkommenGrenzeV3( jahr ) ) {
					steuer = steuer + ( BT_Steuergroessen.EinkommenGrenzeV3( jahr ) - BT_Steuergroessen.EinkommenGrenzeV2( jahr ) ) * BT_Steuergroessen.Spitzensteuersatz(jahr) * 0.01M;
					steuer = steuer + ( zveAnno - BT_Steuergroessen.EinkommenGrenzeV3( jahr ) ) * BT_Steuergroessen.Reichensteuersatz(jahr) * 0.01M;
				} else {
					steuer = steuer + ( zveAnno - BT_Steuergroessen.EinkommenGrenzeV2( jahr ) ) * BT_Steuergroessen.Spitzensteuersatz(jahr) * 0.01M;
				}
			} else if ( zveAnno > BT_Steuergroessen.EinkommenGrenzeV1( jahr, BT_ST_Zahlungsweise.Monatlich_8 ) ) {
				// Between V1 and V2 the lower of two results wins: the formula at the income
				// itself, or the formula at V1 plus the top rate on the excess, rounded down.
				decimal steuer1 = LohnsteuerAnno5Und6Intern( zveAnno, jahr );
				decimal steuer2 = LohnsteuerAnno5Und6Intern( BT_Steuergroessen.EinkommenGrenzeV1( jahr, BT_ST_Zahlungsweise.Monatlich_8 ), jahr );
				steuer2 = Math.Floor( steuer2 + ( zveAnno - BT_Steuergroessen.EinkommenGrenzeV1( jahr, BT_ST_Zahlungsweise.Monatlich_8 ) ) * BT_Steuergroessen.Spitzensteuersatz(jahr) * 0.01M );
				steuer = Math.Min( steuer1, steuer2 );
			} else {
				steuer = LohnsteuerAnno5Und6Intern( zveAnno, jahr );
			}
			// The yearly tax is rounded down to whole euros and returned as a monthly amount in
			// cents, e.g. 2400 gives 200.
			return Math.Round( Math.Floor( steuer ) / 12M, 2, MidpointRounding.AwayFromZero );
		}

		// ### quelle estg, AO para70
		public static decimal Soli(decimal _steuer, bool _splittingtabelle, BT_ST_Zahlungsweise _zw) {
			int faktorSplitting;
			// The splitting table doubles both thresholds.
			if (_splittingtabelle ) {
				faktorSplitting = 2;
			}
			else {
				faktorSplitting = 1;
			}
			int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(_zw);
			// The thresholds use integer division, so a divisor of 12 gives 111 and 81 per person.
			// Below the upper threshold the surcharge is 20 % of the tax above the lower one, at
			// most 5.5 % of the tax and never negative. With a divisor of 1 and the basic table, a
			// tax of 1200 gives min(45.6, 66) = 45.6, and a tax of 900 gives 0.
			if (_steuer < 1336 / nPeriodentyp * faktorSplitting) {
				return Math.Round(Math.Max(Math.Min((_steuer - 972 / nPeriodentyp * faktorSplitting) * 0.2M, _steuer * 0.055M), 0), 2);
			}
			// At or above the threshold the full 5.5 % applies, rounded to cents.
			return Math.Round(_steuer * 0.055M,2);
		}

		// ### Kirchensteuersatz
		public static int KirchenSteuersatz(BT_ST_Bundesland _bundesland ) {
			// Bayern_BY and BadenWuerttemberg_BW give 8, every other state 9.
			if ( _bundesland == BT_ST_Bundesland.Bayern_BY || _bundesland == BT_ST_Bundesland.BadenWuerttemberg_BW ) {
				return 8;
			} else {
				return 9;
			}
		}

		public static int KirchenSteuersatz(BT_Person _person ) {
			if ( _person != null ) {
                // The residence state comes first and the work state is the fallback. With
                // neither, or without a person, the rate is 0.
                BT_ST_Bundesland? bundesland = _person.GetBundeslandWohnort();
				if ( ! bundesland.HasValue ) {
					bundesland = _person.GetBundeslandArbeit();
				}
				if ( bundesland.HasValue ) {
					return KirchenSteuersatz(bundesland.Value);
				}
			}
			return 0;
		}

        /// <summary>
        /// A new DateTime with the same fixed value is built on every read.
        /// </summary>
        public static DateTime Stand {
            get {
                return new DateTime(2016, 12, 01);
            }
        }

        public static int DefaultSteuerJahr {
            get {
                return 2017;
            }
        }

        // ### AO §66 zum Kindergeld
        public static decimal Kindergeld(int anzahlKinder, int jahr, BT_ST_Zahlungsweise zw) {
            decimal kindGeldAnno;
            // Amounts are per child and month. The first two children get the base rate, three
            // children have a fixed total, and each further child adds a higher rate. Example for
            // 2017 with 4 children: 582 + 223 = 805.
            if (jahr >= 2018) {
                if (anzahlKinder < 3) {
                    kindGeldAnno = 194 * anzahlKinder;
                }
                else if (anzahlKinder == 3) {
                    kindGeldAnno = 588;
                }
                else {
                    kindGeldAnno = 588+225 * (anzahlKinder - 3);
                }
            }
            else if (jahr == 2017) {
                if (anzahlKinder < 3) {
                    kindGeldAnno = 192 * anzahlKinder;
                }
                else if (anzahlKinder == 3) {
                    kindGeldAnno = 582;
                }
                else {
                    kindGeldAnno = 582+223 * (anzahlKinder - 3);
                }
            }
            else if (jahr == 2016) {
                if (anzahlKinder < 3) {
                    kindGeldAnno = 190 * anzahlKinder;
                }
                else if (anzahlKinder == 3) {
                    kindGeldAnno = 576;
                }
                else {
                    kindGeldAnno = 576+221 * (anzahlKinder - 3);
                }
            }
            else if (jahr == 2015)  {
                if (anzahlKinder < 3) {
                    kindGeldAnno = 188 * anzahlKinder;
                }
                else if (anzahlKinder == 3) {
                    kindGeldAnno = 570;
                }
                else {
                    kindGeldAnno = 570 + 219 * (anzahlKinder - 3);
                }
            }
            else if (jahr >= 2010) {
                if (anzahlKinder < 3) {
                    kindGeldAnno = 184 * anzahlKinder;
                }
                else if (anzahlKinder == 3) {
                    kindGeldAnno = 558;
                }
                else {
                    kindGeldAnno = 558 + 215 * (anzahlKinder - 3);
                }
            }
            else if (jahr == 2009) {
                if (anzahlKinder < 3) {
                    kindGeldAnno = 164 * anzahlKinder;
                }
                else if (anzahlKinder == 3) {
                    kindGeldAnno = 498;
                }
                else {
                    kindGeldAnno = 498 + 195 * (anzahlKinder - 3);
                }
            }
            else {
                // Before 2009 the first three children share one rate, and the higher rate is
                // added only from the fourth child on.
                if (anzahlKinder < 4) {
                    kindGeldAnno = 154 * anzahlKinder;
                }
                else {
                    kindGeldAnno = 462 + 179 * (anzahlKinder - 3);
                }
            }
            // The monthly total is scaled by 12 over the period count, e.g. 805 gives 9660 for a
            // divisor of 1. A divisor of 0 returns the monthly total unchanged.
            int nPeriodentyp = BT_DatenAllgemein.IntZahlweise(zw);
            if (nPeriodentyp == 0) {
                return kindGeldAnno;
            }
            return kindGeldAnno * 12 / nPeriodentyp;
        }


        // ### AO1 para32 Freibetrag fuer Kinder
        public static decimal KinderFreiBetragAnno(BT_ST_Lohnsteuerklasse? steuerKlasse, int jahr, decimal anzahlKinder, BT_ST_Zahlungsweise betrachtungsweise) {
            // Classes V and VI never get this allowance, and a missing class gets it in full.
            if ((steuerKlasse == BT_ST_Lohnsteuerklasse.V) || (steuerKlasse == BT_ST_Lohnsteuerklasse.VI)) {
                return 0;
            }
            decimal kinderFrBetragAnno;
            // The yearly amount per child is chosen by year and multiplied by a possibly
            // fractional child count, e.g. 2017 with 1.5 children gives 11034. The 2015 amount
            // needs a yearly view, otherwise 7008 applies.
            if (jahr >= 2018) {
                kinderFrBetragAnno = 7428 * anzahlKinder;
            }
            else if (jahr == 2017) {
                kinderFrBetragAnno = 7356 * anzahlKinder;
            }
            else if (jahr == 2016) {
                kinderFrBetragAnno = 7248 * anzahlKinder;
            }
            else if (jahr == 2015 && betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1) {
                kinderFrBetragAnno = 7152 * anzahlKinder;
            }
            else if (jahr > 2009) {
                kinderFrBetragAnno = 7008 * anzahlKinder;
            }
            else if (jahr == 2009) {
                kinderFrBetragAnno = 6024 * anzahlKinder;
            }
            else {
                kinderFrBetragAnno = 5808 * anzahlKinder;
            }
            // Class IV halves the amount, giving 5517 in the example.
            if (steuerKlasse.HasValue && steuerKlasse.Value == BT_ST_Lohnsteuerklasse.IV) {
                return kinderFrBetragAnno / 2;
            }
            return kinderFrBetragAnno;

        }

        public static decimal Steuer(decimal zve, int jahr, BT_ST_Veranlagung? veranlagung, BT_ST_Lohnsteuerklasse? steuerKlasse, decimal? faktor) {
            // zu versteuerndes einkommen
            // ohne Kirchensteuer und Soli

            decimal zvestg;
            zvestg = 0;
            // Exactly one of veranlagung and steuerKlasse must be set; both or neither throw
            // ArgumentException.
            if ( veranlagung.HasValue && steuerKlasse.HasValue ) {
				throw new ArgumentException( "interner Fehler: Bei Steuergrößen.Steuer dürfen Veranlagung und Lohnsteuerklasse nicht gemeinsam verwendet werden." );
			}
			if ( ! veranlagung.HasValue && ! steuerKlasse.HasValue ) {
				throw new ArgumentException( "interner Fehler: Bei Steuergrößen.Steuer muss die Veranlagung oder die Lohnsteuerklasse verwendet werden." );
			}
			// Veranlagung = Jahresbetrag, Lohnsteuer = Monatsbetrag (mal 12)
            int tfv;
			// An assessment is taken as a yearly income. A tax class means a monthly wage, which
			// tfv = 12 turns into a yearly one before the tariff and back into a monthly one at
			// the end.
			if ( veranlagung.HasValue ) {
				tfv = 1;
			} else {
				tfv = 12;
			}
			BT_ST_Zahlungsweise zw;
			if ( veranlagung.HasValue ) {
				// ### Veranlagung : Jahresbetrag
				zw = BT_ST_Zahlungsweise.Jaehrlich_1;
			} else {
				// ### Lohnsteuer : Monatsbetrag
				zw = BT_ST_Zahlungsweise.Monatlich_8;
			}
			// ### Eigentlich ist splitting2 gleich gemeinsame Veranlagung 
			int splitting2;
			// The splitting table and class III halve the yearly income, apply the tariff to one
			// half and double the tax at the end.
			if ( veranlagung == BT_ST_Veranlagung.Splittingtabelle || steuerKlasse == BT_ST_Lohnsteuerklasse.III ) {
				splitting2 = 2;
			}
			else {
				splitting2 = 1;
			}
			// From 2004 the income is cut to whole euros. For 2003 and 2002 it is cut to a band of
			// 36 and moved to a fixed point in it, e.g. 12000 in 2003 gives 11988 + 18 = 12006.
			// Earlier years become 0 and pay no tax.
			if ( jahr > 2003 ) {
				// ### AO §32a (1) S2 mit Splitting und separater Betrachtung
                zve = Math.Floor(tfv * zve / splitting2);	// §19 Auf volle Euro
			}
            else if (jahr == 2003) {
				// ### Anlegungstabellen - Der sogenannte Tabellensatz konstanterWert 36. (TAB)
			    zve = Math.Floor(tfv * zve / (splitting2 * 36)) * 36 + 18;
			}
			else if ( jahr == 2002 ) {
                zve = Math.Floor(tfv * zve / (splitting2 * 36)) * 36 + 27;
			}
			else {
				zve = 0;
			}
			// Incomes up to the basic allowance pay nothing. Because the income is a whole number
			// here, below allowance + 1 means at most the allowance.
			if ( zve < Grundfreibetrag(jahr, zw ) + 1) {
				zvestg = 0;
			} else if ( zve < (GrenzeProgressionszonen(jahr) + 1) ) {
				// ### y ist der Anteil am durchschnittlichen Steuersatz AO §32a #1 S2
				decimal y = (zve - Grundfreibetrag(jahr, zw ))/10000M;
				// First zone: y is the income above the allowance in units of 10000, and the tax
				// is (a * y + 100 * entry rate) * y rounded down, with a coefficient a per year.
				// Example for 2017 with 12000: y = 0.318, and (320.31 + 1400) * 0.318 = 547.06
				// gives 547.
				if ( jahr >= 2017 ) {
					// ### β	β_steuer = 1007.27+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 1007.27M +  Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr == 2016 ) {
					// ### β	β_steuer = 993.62+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 993.62M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr == 2015 && zw == BT_ST_Zahlungsweise.Jaehrlich_1) {
					// ### β	β_steuer = 997.6+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 997.6M + Eingangssteuersatz(jahr) * 100) * y);
				}
				else if (jahr >= 2014) {
					// ### β	β_steuer = 974.58+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 974.58M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr == 2013 ) {
					// ### β	β_steuer = 933.7+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 933.7M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr >= 2010 ) {
					// ### β	β_steuer = 912.17+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 912.17M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr == 2009 ) {
					// ### β	β_steuer = 939.68+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 939.68M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr >= 2005 ) {
					// ### β	β_steuer = 883.74+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 883.74M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr == 2004 ) {
					// ### β	β_steuer = 793.1+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 793.1M + Eingangssteuersatz(jahr) * 100) * y);
				} else if ( jahr >= 2002 ) {
					// For 2002 and 2003 y is measured from 7200 instead of from the basic
					// allowance.
					y = (zve - 7200M) / 10000M;
					// ### β	β_steuer = 768.85+EingangsSteuersatz(jahr)*100
					zvestg = Math.Floor((y * 768.85M + Eingangssteuersatz(jahr) * 100) * y);
				}
			} else if ( zve < EndeProgressionszone(jahr) ) {
				// ### y ist der Anteil am durchschnittlichen Steuersatz
				decimal y = (zve - GrenzeProgressionszonen(jahr))/10000M;
				// Second zone, up to EndeProgressionszone: y is measured from the limit of the
				// first zone, and a quadratic with a constant for each year is applied and rounded
				// down.
				if ( jahr >= 2017 ) {
					zvestg = Math.Floor((y * 223.76M + 2397) * y + 939.57M);
				} else if ( jahr == 2016 ) {
					zvestg = Math.Floor((y * 225.4M + 2397) * y + 952.48M);
				} else if ( jahr == 2015 && zw == BT_ST_Zahlungsweise.Jaehrlich_1) {
					zvestg = Math.Floor((y * 228.74M + 2397) * y + 948.68M);
				}
				else if (jahr >= 2014) {
					zvestg = Math.Floor((y * 228.74M + 2397) * y + 971);
				} else if ( jahr == 2013 ) {
					zvestg = Math.Floor((y * 228.74M + 2397) * y + 1014);
				} else if ( jahr >= 2010 ) {
					zvestg = Math.Floor((y * 228.74M + 2397) * y + 1038);
				} else if ( jahr == 2009 ) {
					zvestg = Math.Floor((y * 228.74M + 2397) * y + 1007);
				} else if ( jahr >= 2005 ) {
					zvestg = Math.Floor((y * 228.74M + 2397) * y + 989);
				} else if ( jahr == 2004 ) {
					zvestg = Math.Floor((y * 265.78M + 2405) * y + 1016);
				} else if ( jahr >= 2002 ) {
					// 2002 and 2003 measure y from 9216, which equals their zone limit.
					y = (zve - 9216M) / 10000M;
					zvestg = Math.Floor((y * 278.65M + 2300) * y + 432);
				}
			} else if ( jahr >= 2007 && zve >= StartReichensteuer(jahr) ) {
                // From 2007, incomes from StartReichensteuer on pay the highest rate minus a
                // deduction for each year. Before 2007 this zone is never entered.
                if (jahr >= 2017) {
                    zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 16164.53M);
                }
                else if (jahr == 2016) {
                    zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 16027.52M);
                }
                else if (jahr == 2015 && zw == BT_ST_Zahlungsweise.Jaehrlich_1) {
                    zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 15783.19M);
                }
                else if (jahr >= 2014) {
                    zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 15761);
                }
				else if (jahr == 2013) {
					zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 15718);
				} else if ( jahr >= 2010 ) {
					zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 15694);
				} else if ( jahr == 2009 ) {
					zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 15576);
				} else {
					zvestg = Math.Floor(zve * Reichensteuersatz(jahr) * 0.01M - 15414);
				}
			} else {
                // Remaining incomes pay the top rate minus a deduction for each year, rounded
                // down.
                if (jahr >= 2017) {
                    zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8475.44M);
                }
                else if (jahr == 2016) {
                    zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8394.14M);
                }
                else if (jahr == 2015 && zw == BT_ST_Zahlungsweise.Jaehrlich_1)  {
                    zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8261.29M);
                }
                else if (jahr >= 2014) {
                    zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8239);
                }
				else if (jahr == 2013) {
					zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8196);
				} else if ( jahr >= 2010 ) {
					zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8172);
				} else if ( jahr == 2009 ) {
					zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8064);
				} else if ( jahr >= 2005 ) {
					zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 7914);
				} else if ( jahr == 2004 ) {
					zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 8845);
				} else if ( jahr >= 2002 ) {
					zvestg = Math.Floor(zve * Spitzensteuersatz(jahr) * 0.01M - 9872);
				}
			}
			// Only class IV applies the optional factor, which multiplies the tax of one person.
			if ( steuerKlasse == BT_ST_Lohnsteuerklasse.IV && faktor != null ) {
				zvestg = zvestg * (decimal) faktor;
			}

			// The tax for one person is multiplied back by the splitting count and divided by tfv,
			// then rounded to cents. Example: class III with 2000 a month in 2017 gives 12000 per
			// person and a tax of 547, so 547 * 2 / 12 = 91.17 a month.
			var res = Math.Round(
                zvestg * splitting2 / tfv
                , 2);
            return res;
		}


        /// <summary>
        /// Basic allowance per person and year. The 2015 value needs a yearly view, and years
        /// before 2002 give 0.
        /// </summary>
        public static decimal Grundfreibetrag(int jahr, BT_ST_Zahlungsweise betrachtungsweise) {
            // in EUR
            if (jahr >= 2017) {
                return 8820;
            }
            else if (jahr == 2016) {
                return 8652;
            }
            else if (jahr == 2015 && betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1) {
                return 8472;
            }
            else if (jahr >= 2014) {
                return 8354;
            }
            else if (jahr == 2013) {
                return 8130;
            }
            else if (jahr >= 2010) {
                return 8004;
            }
            else if (jahr == 2009) {
                return 7834;
            }
            else if (jahr >= 2004) {
                return 7664;
            }
            else if (jahr >= 2002) {
                return 7235;
            }
            return 0;
        }


        /// <summary>
        /// Upper limit of the first progression zone. It has no separate 2015 value, and years
        /// before 2002 give 0.
        /// </summary>
        public static decimal GrenzeProgressionszonen(int jahr) {
            // in EUR
            if (jahr >= 2017) {
                return 13769;
            }
            else if (jahr == 2016) {
                return 13669;
            }
            else if (jahr >= 2010) {
                return 13469;
            }
            else if (jahr == 2009) {
                return 13139;
            }
            else if (jahr >= 2004) {
                return 12739;
            }
            else if (jahr >= 2002) {
                return 9216;
            }
            return 0;
        }

        /// <summary>
        /// Upper limit of the second zone, above which the top or the highest rate applies; 0
        /// before 2002.
        /// </summary>
        public static decimal EndeProgressionszone(int jahr) {
            // in EUR
            if (jahr >= 2017) {
                return 54058;
            }
            else if (jahr == 2016) {
                return 53666;
            }
            else if (jahr >= 2010) {
                return 52882;
            }
            else if (jahr == 2009) {
                return 52552;
            }
            else if (jahr >= 2004) {
                return 52152;
            }
            else if (jahr >= 2002) {
                return 55008;
            }
            return 0;
        }

        /// <summary>
        /// Lower threshold for Lohnsteuer5Und6. Lohnsteuer5Und6 always passes Monatlich_8, so the
        /// yearly 2015 value is never reached from there.
        /// </summary>
        private static decimal EinkommenGrenzeV1(int jahr, BT_ST_Zahlungsweise betrachtungsweise) {
            // Schwelle V1
            // in EUR
            if (jahr >= 2017) {
                return 10240;
            }
            else if (jahr == 2016) {
                return 10070;
            }
            else if (jahr == 2015 && betrachtungsweise == BT_ST_Zahlungsweise.Jaehrlich_1) {
                return 9873;
            }
            else if (jahr >= 2014) {
                return 9763;
            }
            else if (jahr == 2013) {
                return 9550;
            }
            else if (jahr >= 2010) {
                return 9429;
            }
            else if (jahr == 2009) {
                return 9225;
            }
            else if (jahr >= 2005) {
                return 9144;
            }
            else if (jahr == 2004) {
                return 9228;
            }
            else if (jahr >= 2002) {
                return 8946;
            }
            return 0;
        }

        /// <summary>
        /// Middle threshold for Lohnsteuer5Und6, above which the excess is taxed linearly; 0 before
        /// 2002.
        /// </summary>
        private static decimal EinkommenGrenzeV2(int jahr) {
            // Schwelle V2 -- RECHTS
            // in EUR
            if (jahr >= 2017) {
                return 27029;
            }
            else if (jahr == 2016) {
                return 26832;
            }
            else if (jahr >= 2010) {
                return 26441;
            }
            else if (jahr == 2009) {
                return 26276;
            }
            else if (jahr >= 2005) {
                return 25812;
            }
            else if (jahr == 2004) {
                return 26072;
            }
            else if (jahr >= 2002) {
                return 27306;
            }
            return 0;
        }

        /// <summary>
        /// Upper threshold; 0 before 2007, and Lohnsteuer5Und6 reads it only from 2007.
        /// </summary>
        private static decimal EinkommenGrenzeV3(int jahr) {
            // Schwelle V3 -- RECHTS
            // in EUR
            if (jahr >= 2017) {
                return 205043;
            }
            else if (jahr == 2016) {
                return 203557;
            }
            else if (jahr >= 2010) {
                return 200584;
            }
            else if (jahr == 2009) {
                return 200320;
            }
            else if (jahr >= 2007) {
                return 200000;
            }
            return 0;
        }

        /// <summary>
        /// Start of the highest-rate zone in Steuer. It is 0 before 2007, a value Steuer never uses
        /// because it checks the year first.
        /// </summary>
        public static long StartReichensteuer(int jahr) {
            // in EUR
            if (jahr >= 2017) {
                return 256304;
            }
            else if (jahr == 2016) {
                return 254447;
            }
            else if (jahr >= 2010) {
                return 250731;
            }
            else if (jahr == 2009) {
                return 250401;
            }
            else if (jahr >= 2007) {
                return 250001;
            }
            return 0;
        }




	}
    #endregion

}
