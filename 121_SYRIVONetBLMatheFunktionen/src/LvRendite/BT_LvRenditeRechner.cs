/*
 * Computes a yearly yield in percent for a stream of contributions against one maturity payment,
 * and writes it into werte.LvRenditeErgebnis. BerechneLvRendite lays the contributions out in a
 * year-by-payment matrix: a one-off deposit in year 0, flat contributions after the deposit
 * period, and raised contributions in the dynamic phase. It flattens that matrix together with the
 * negated maturity payment and maps it onto a monthly grid. rendite then searches for the rate at
 * which matHelpBerech's discounted sum of that grid is zero.
 */
using System;
using System.Linq;
using System.Diagnostics;

namespace SYRIVO.Net.BL.MatheFunktionen.LvRendite
{
	public static class BT_LvRenditeRechner
	{
		/// <param name="werte">Objekt, das die Eingabeparameter enthält und in denen auch das Ergebnis übergeben wird.</param>
		public static void BerechneLvRendite( BT_LvRenditeDaten werte )
		{
			try
			{
				// With neither a deposit nor a regular contribution there is nothing to measure a
				// yield on.
				if( werte.Depoteinzahlung <= 0 && werte.Beitrag <= 0 )
				{
					werte.LvRenditeErgebnis = null;
					return;
				}

				int anzahlMonatsbeitraege = BT_MatFkt.WandleInAnzahl( werte.Zahlweise );
				// Years up to and including this zero-based index are covered by the deposit and
				// get no regular contribution (see the check on jahr below).
				int erhoehungEndeDerLaufzeit = werte.Depotdauer - 1; // das Jahr muss als 0 übergeben werden.
				int dynamikAb = werte.Dynamikbeginn - 1;
				int dynamikBis = werte.Dynamikende - 1;

				// If there is a deposit and the dynamic phase would start inside the deposit
				// period, its start moves to the first year after it. Example: Depotdauer 5 gives
				// index 4; Dynamikbeginn 3 gives 2, which becomes 5.
				if( werte.Depoteinzahlung > 0 && dynamikAb > 0 && erhoehungEndeDerLaufzeit > 0 && dynamikAb <= erhoehungEndeDerLaufzeit )
				{
					dynamikAb = erhoehungEndeDerLaufzeit + 1;
				}
				int versicherungsdauer = werte.Laufzeit;
				// Yearly growth factor, e.g. DynamikProzent 3 gives 1.03.
				decimal monatsbeitrag = 1 + werte.DynamikProzent / 100;
				// One row per policy year, one column per payment in the year; entries of years
				// from Zahldauer on stay zero.
				decimal[,] Zahlungen = new decimal[versicherungsdauer, anzahlMonatsbeitraege];
				for( int jahr = 0; jahr < werte.Zahldauer; jahr++ )
				{
					// The deposit sits only in the first payment slot of year 0.
					if( jahr == 0 && werte.Depoteinzahlung > 0 )
					{
						// Depoteinzahlung eintragen.
						Zahlungen[jahr, 0] = werte.Depoteinzahlung;
					}
					if( jahr > erhoehungEndeDerLaufzeit ) // Jahre nach der Depotdauer
					{
						if( jahr < dynamikAb ) // alle Monate des Jahres eintragen
						{
							for( int monate = 0; monate < anzahlMonatsbeitraege; monate++ )
							{
								Zahlungen[jahr, monate] = werte.Beitrag;
							}
						}
						if( dynamikAb <= jahr && jahr < dynamikBis ) // Jahre der Dynamik, Beitrag jährlich erhöht
						{
							for( int i = 0; i < anzahlMonatsbeitraege; i++ )
							{
								// The first dynamic year is already raised once. Example: factor
								// 1.03, dynamikAb 5: year 5 pays 1.03 × Beitrag, year 6 pays
								// 1.0609 × Beitrag.
								Zahlungen[jahr, i] = (decimal)Math.Pow( (double)monatsbeitrag, jahr + 1 - dynamikAb ) * werte.Beitrag;
							}
						}
						if( dynamikBis <= jahr && jahr < werte.Zahldauer ) // Jahre nach der Dynamik mit dem zuletzt erhöhten Beitrag, alle Monate des Jahres eintragen
						{
							for( int i = 0; i < anzahlMonatsbeitraege; i++ )
							{
								// Uses the fixed exponent dynamikBis - dynamikAb + 1; with
								// dynamikAb 5 and dynamikBis 8, every later year pays 1.03^4 ×
								// Beitrag.
								Zahlungen[jahr, i] = (decimal)Math.Pow( (double)monatsbeitrag, dynamikBis - dynamikAb + 1 ) * werte.Beitrag;
							}
						}
					}
				}

				// One slot more than the matrix, because slot 0 takes the maturity payment.
				decimal[] stream = new decimal[Zahlungen.Length + 1];

				// für die Berechnung der Rendite muss die Ablaufleistung einen negativen Wert haben.
				stream[0] = -werte.Ablaufleistung;
				for( int i = 0; i < versicherungsdauer; i++ )
				{
					for( int j = 0; j < anzahlMonatsbeitraege; j++ )
					{
						// Fills from the end. Year 0, slot 0 lands at the last index, and the
						// final slot of the last year lands at index 1, so the payments follow the
						// maturity value in reverse time order.
						stream[stream.Length - 1 - j - anzahlMonatsbeitraege * i] = Zahlungen[i, j];
					}
				}
				BT_MatFkt.RundeBeitragspol( ref stream );
				BT_MatFkt.Reverse( ref stream );
				// Index 0 plus 75 years of 12 months; matHelpBerech reads up to w[laufzeit * 12].
				double[] zahlungenBerechnung = new double[901];
				for( int i = 0; i < 901; i++ )
				{
					zahlungenBerechnung[i] = 0.0;
				}

				for( int i = 0; i < stream.Length; i++ )
				{
					// die Ablaufleistung hat einen negativen Wert. Die Einzahlungen am Anfang sind hier immer positiv.
					zahlungenBerechnung[i * 12 / anzahlMonatsbeitraege] = -1 * Convert.ToDouble( stream[i] );
				}
				// Returns percent, or 999.99 when no sign change is found; that sentinel also ends
				// in the null branch below.
				double wert = rendite( zahlungenBerechnung, versicherungsdauer, 12 );
				if( wert > 150 || wert < 0 ) // Grenzen analog VB5-Code
				{
					werte.LvRenditeErgebnis = null;
				}
				else
				{
					werte.LvRenditeErgebnis = Convert.ToDecimal( Math.Round( wert, 2 ) );
				}
			}
			catch( System.Exception exc )
			{
				// The exception is logged and the result is cleared, so the caller sees that no
				// yield could be computed.
				Trace.WriteLine( exc );
				werte.LvRenditeErgebnis = null;
			}
		}

		/// <summary>
		/// Finds a zero of matHelpBerech for rates between 0.001 and 1.5, using a bracketing search
		/// in the manner of Brent's method that mixes bisection with secant and inverse quadratic
		/// steps. It returns the rate times 100.
		/// </summary>
		public static double rendite( double[] w, int laufzeit, int zahlweise )
		{
			double matRend = 0.0;
			int endeStamp = 0;

			double erelp;
			double eabslim = 5.9604650e-8;
			double eps = 1.0e-10;
			double matNk = 0.0010;
			double matNg = 1.5000;
			double matNst, matWk, s, matWg, e, p, q, r, matNgegen, matWgegen, dAlt;
			double d = 0.0;
			matNst = matNk;
			matWk = matHelpBerech( w, laufzeit, zahlweise, matNst );

			matNst = matNg;
			matWg = matHelpBerech( w, laufzeit, zahlweise, matNst );
			// Equal signs at both ends mean no root is bracketed.
			if( matWk * matWg > 0.0 )
			{
				matRend = 999.99;
			}
			else
			{
				matNgegen = matNk;
				matWgegen = matWk;
				d = matNg - matNk;
				dAlt = d;
				do
				{
					while( endeStamp != 1 )
					{
						// Keeps matNgegen on the opposite sign to matNg, so the root stays
						// enclosed.
						if( matWg * matWgegen > 0.0 )
						{
							matNgegen = matNk;
							matWgegen = matWk;
							d = matNg - matNk;
							dAlt = d;
						}
						// Swaps so that matNg is the point with the smaller absolute value, which
						// serves as the current best estimate.
						if( Math.Abs( matWgegen ) < Math.Abs( matWg ) )
						{
							matNk = matNg;
							matNg = matNgegen;
							matNgegen = matNk;
							matWk = matWg;
							matWg = matWgegen;
							matWgegen = matWk;
						}
						// Tolerance, e.g. for matNg 0.05: 2 × 5.96e-8 × 0.05 + 5e-11 ≈ 6e-9.
						erelp = 2.0 * eabslim * Math.Abs( matNg ) + 0.5 * eps;
						e = 0.5 * ( matNgegen - matNg );
						if( ( Math.Abs( e ) > erelp ) && ( matWg != 0.0 ) )
						{
							// Falls back to bisection when the earlier step was tiny or the last
							// step did not reduce the value.
							if( ( Math.Abs( dAlt ) < erelp ) || ( Math.Abs( matWk ) <= Math.Abs( matWg ) ) )
							{
								d = e;
								dAlt = d;
							}
							else
							{
								// With only two distinct points it takes a secant step; otherwise
								// it uses inverse quadratic interpolation through three points.
								if( matNk == matNgegen )
								{
									s = matWg / matWk;
									p = 2.0 * e * s;
									q = 1.0 - s;
								}
								else
								{
									q = matWk / matWgegen;
									r = matWg / matWgegen;
									s = matWg / matWk;
									p = s * ( 2.0 * e * q * ( q - r ) - ( matNg - matNk ) * ( r - 1.0 ) );
									q = ( q - 1.0 ) * ( r - 1.0 ) * ( s - 1.0 );
								}
								if( p > 0.0 )
								{
									q = -q;
								}
								p = Math.Abs( p );
								// Rejects the interpolated step if it lands too close to the far
								// end of the bracket or shrinks too slowly against the earlier
								// step, and then bisects instead.
								if( 2.0 * p >= 3.0 * e * q - Math.Abs( erelp * q ) || p >= Math.Abs( 0.5 * dAlt * q ) )
								{
									d = e;
									dAlt = d;
								}
								else
								{
									dAlt = d;
									d = p / q;
								}
							}
							matNk = matNg;
							matWk = matWg;
							// Moves at least one tolerance in the direction of the bracket, so the
							// new point always differs.
							if( Math.Abs( d ) <= erelp )
							{
								matNg = matNg + Math.Abs( erelp ) * Math.Sign( e );
							}
							else
							{
								matNg = matNg + d;
							}
							matNst = matNg;
							matWg = matHelpBerech( w, laufzeit, zahlweise, matNst );
						}
						else
						{
							matRend = matNst * 100.0;
							endeStamp = 1;
						}
					}
				}
				while( matWg * ( matWgegen / Math.Abs( matWgegen ) ) > 0.0 );
			}
			return matRend;
		}

		/// <summary>
		/// Values the grid at the rate matnst. Each year's payments gain simple interest for the
		/// rest of the year; for 12 per year, w[1] is multiplied by 1 + 11/12 × rate and w[12] by
		/// 1. The year total is discounted by (1 + rate)^j, and w[0] is added without discounting.
		/// </summary>
		public static double matHelpBerech( double[] w, int laufzeit, int zahlweise, double matnst )
		{
			int j, l, t, k;
			double bkwwj = 0.0;
			double ki = 0.0;
			for( j = 1; j <= laufzeit; j++ )
			{
				t = ( j - 1 ) * zahlweise + 1;
				k = zahlweise - 1;
				for( l = 1; l <= zahlweise; l++ )
				{
					bkwwj = bkwwj + w[t] * ( 1.0 + (double)k / zahlweise * matnst );
					k = k - 1;
					t = t + 1;
				}
				ki = ki + bkwwj / Math.Pow( matnst + 1, j );
				bkwwj = 0.0;
			}
			ki = ki + w[0];
			return ki;
		}
	}
}
