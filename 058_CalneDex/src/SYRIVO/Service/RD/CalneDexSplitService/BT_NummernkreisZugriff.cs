/*
 * Issues seven-digit application numbers per key from table T_antragsNummer. Each key maps to
 * fixed leading range digits, and a stored running counter supplies the rest.
 * GetNaechsteAntragsnummer makes sure a row exists, inserting one with counter 0 if needed. It
 * then reads the counter, writes it back increased by one and formats the number with zero
 * padding. All database work runs under the static lock shared with the other access classes,
 * inside a TransactionScope with the base class timeout.
 */
using System;
using System.Linq;
using SYRIVO.Net.Global.Logging;
using System.Transactions;
using System.Data.SqlClient;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    public class BT_NummernkreisZugriff : BT_SplittingServiceDBZugriff
    {
		/// <summary>
		/// Total digits of an application number: range digits plus zero padding plus counter.
		/// </summary>
		private const int AnzahlStellen = 7;

		public BT_NummernkreisZugriff(string _zugriffsinformation) : base(_zugriffsinformation)
        {
        }

		private bool EintragVorhanden(string _schluessel)
		{
			lock (lockObject)
			{
				for (int idx = 0; idx < RETRIES; idx++)
				{
					try
					{
						object anzahl;

						// als Transaction, falls zueufällig gerade ein Eintrag geschrieben wird
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TIMEOUT))
						{
							using (SqlConnection conn = new SqlConnection(Zugriffsinformation))
							{
								conn.Open();
								using (SqlCommand com = new SqlCommand("SELECT COUNT(*) FROM [T_antragsNummer] WHERE [schluessel] = @schluessel", conn))
								{
									com.Parameters.AddWithValue("@schluessel", _schluessel ?? string.Empty);
									anzahl = com.ExecuteScalar();
									conn.Close();
									scope.Complete();
								}
							}
						}

						int iAnzahl;
						// Returns true only for a count above zero; a result that is not an
						// integer counts as absent.
						if (anzahl != null && int.TryParse(anzahl.ToString(), out iAnzahl) && iAnzahl > 0)
						{
							return true;
						}

						return false;
					}
					catch (Exception)
					{
						throw;
					}

				}
			}
			throw new Exception("Fehler in EintragVorhanden: Eintrag konnte nicht aus Datenbank abgerufen werden.");
		}

		private void InitialisiereEintrag(string _schluessel)
		{
			if (EintragVorhanden(_schluessel))
				return;

			lock (lockObject)
			{
				for (int idx = 0; idx < RETRIES; idx++)
				{
					try
					{
						// als Transaction, falls zueufällig gerade ein Eintrag geschrieben wird
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TIMEOUT))
						{
							using (SqlConnection conn = new SqlConnection(Zugriffsinformation))
							{
								conn.Open();
								// The values are positional: the key, its range digits and a
								// counter of 0, so the first number issued uses counter 1. The
								// range lookup throws for an unknown key before anything is
								// inserted.
								SqlCommand com = new SqlCommand("INSERT INTO [T_antragsNummer] VALUES(@schluessel, '" + GetNummernkreisZuSchluessel(_schluessel) + "', 0)", conn);
								com.Parameters.AddWithValue("@schluessel", _schluessel ?? string.Empty);

								com.ExecuteScalar();
								conn.Close();
								scope.Complete();
								return;
							}
						}
					}
					catch (Exception)
					{
						throw;
					}

				}
			}
		}

		private int? GetAktuelleLfdNr(string _schluessel)
		{
			lock (lockObject)
			{
				for (int idx = 0; idx < RETRIES; idx++)
				{
					try
					{
						object wert;

						// als Transaction, falls zueufällig gerade ein Eintrag geschrieben wird
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TIMEOUT))
						{
							using (SqlConnection conn = new SqlConnection(Zugriffsinformation))
							{
								conn.Open();
								using (SqlCommand com = new SqlCommand("SELECT [lfdnr] FROM [T_antragsNummer] WHERE [schluessel] = @schluessel", conn))
								{
									com.Parameters.AddWithValue("@schluessel", _schluessel ?? string.Empty);
									wert = com.ExecuteScalar();
									conn.Close();
									scope.Complete();
								}
							}
						}

						if (wert == null)
							return null;

						int lfdNr;

						// No row, or a value that is not an integer, gives null, which
						// GetNaechsteAntragsnummer turns into an exception.
						if (!int.TryParse(wert.ToString(), out lfdNr))
						{
							return null;
						}


						return lfdNr;
					}
					catch (Exception)
					{
						throw;
					}

				}
			}
			throw new Exception("Fehler in GetAktuelleLfdNr: Es konnte keine neue Antragsnummer erstellt werden.");
		}

		private static string GetNummernkreisZuSchluessel(string _schluessel)
		{
			// Matching ignores case, so care and CARE both give 69. A null key throws from
			// ToUpper, and any other unlisted key throws the not-implemented exception.
			switch (_schluessel.ToUpper())
			{
				case "AR":
					return "495";
				case "BKV":
					return "65";
				case "CARE":
					return "69";
				case "REST":
					return "51";
				case "NPV":
					return "79";
				case "TEST":
					return "99";
				default:
					throw new Exception("Fehler in GetNummernkreisZuSchluessel: Nummernkreis zu Schlüssel " + _schluessel + " nicht implementiert.");
			}
		}

		private void AendereEintrag(string _schluessel, int? _wert)
		{
			// A null counter leaves the row untouched; a missing row is created first so the
			// update has a target.
			if (!_wert.HasValue)
				return;

			if (!EintragVorhanden(_schluessel))
			{
				InitialisiereEintrag(_schluessel);
			}

			lock (lockObject)
			{
				for (int idx = 0; idx < RETRIES; idx++)
				{
					try
					{
						// als Transaction, falls zueufällig gerade ein Eintrag geschrieben wird
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TIMEOUT))
						{
							using (SqlConnection conn = new SqlConnection(Zugriffsinformation))
							{
								conn.Open();
								using (SqlCommand com = new SqlCommand("UPDATE [T_antragsNummer] SET [lfdnr] = " + _wert + " WHERE [schluessel] = @schluessel", conn))
								{
									com.Parameters.AddWithValue("@schluessel", _schluessel ?? string.Empty);
									com.ExecuteScalar();
									conn.Close();
								}
							}
							scope.Complete();
							return;
						}
					}
					catch (Exception)
					{
						throw;
					}

				}
			}
		}

		private static string ErzeugeAntragsnummer(string _schluessel, int _aktuelleLfdNr)
		{
			string nummernkreis = GetNummernkreisZuSchluessel(_schluessel);
			string returnValue = nummernkreis;
			string lfdNr = _aktuelleLfdNr.ToString();

			// Example: AR maps to 495 and counter 10000 has five digits, so 3 + 5 = 8 > 7 and this
			// throws because the range is used up.
			if (nummernkreis.Length + lfdNr.Length > AnzahlStellen)
			{
				throw new Exception("Fehler in ErzeugeAntragsnummer: Die zur Verfügung stehenden Antragsnummern sind aufgebraucht.");
			}

			// For range 495 this gives 10^4 = 10000, and for 65 it gives 10^5 = 100000. The
			// warning below fires when fewer than 1000 remain: AR at counter 9001 leaves 999.
			double anzahlAntragsnummernGesamt = Math.Pow(10, AnzahlStellen - nummernkreis.Length); // anz stellen = 7 - Länge nummernkreis, Anzahl möglicher Antragsnummern wird als Potenz von 10 errechnet

			// Warnung, falls weniger als 1000 Antragsnummern vorhanden sind
			if(anzahlAntragsnummernGesamt - _aktuelleLfdNr < 1000)
			{
				Log4BT.Warnung(BT_LogBereich.Hauptprogramm, "Für den Nummernkreis " + nummernkreis + " (" + _schluessel + ") stehen nur noch " + (anzahlAntragsnummernGesamt - _aktuelleLfdNr) + " Antragsnummern zur Verfügung.");
			}

			// Fills zeros between range and counter: AR with counter 42 gives 495 + 00 + 42 =
			// 4950042.
			for (int idx = 0; idx < AnzahlStellen - nummernkreis.Length - lfdNr.Length; idx++)
			{
				returnValue += "0";
			}

			return returnValue + _aktuelleLfdNr;
		}

		public string GetNaechsteAntragsnummer(string _schluessel)
		{
			// The lock covers the whole check, read, increment and write sequence. C# locks are
			// reentrant, so the helpers can take the same lock again. It serializes callers only
			// within this process.
			lock (lockObject)
			try
			{
				if (!EintragVorhanden(_schluessel))
				{
					InitialisiereEintrag(_schluessel);
				}

				int? aktuelleLfdNr = GetAktuelleLfdNr(_schluessel);

				if (!aktuelleLfdNr.HasValue)
					throw new Exception("Fehler in GetNaechsteAntragsnummer: Eintrag zu Nummernkreis " + _schluessel + " konnte in der Datenbank nicht erzeugt werden.");

				// The stored value plus one is both the number issued now and the value written
				// back.
				aktuelleLfdNr += 1; // nächste Antragsnummer

				AendereEintrag(_schluessel, aktuelleLfdNr);

				return ErzeugeAntragsnummer(_schluessel, aktuelleLfdNr.Value);
			}
			catch (Exception ex)
			{
				// Logged here and rethrown unchanged, so callers still receive the original
				// exception.
				Log4BT.Fehler(BT_LogBereich.Hauptprogramm, ex, "Fehler in GetNaechsteAntragsnummer");
				throw;
			}
		}

		/// <summary>
		/// Only checks that the range row exists, that the number starts with the range digits and
		/// that it has the full length. Every error, including a null number,
		/// returns false.
		/// </summary>
		public bool AntragsnummerGueltig(string _schluessel, string _antragsnummer)
		{
			try
			{
				if (!EintragVorhanden(_schluessel))
				{
					return false;
				}

				string nummernkreis = GetNummernkreisZuSchluessel(_schluessel);

				// Example for TEST, range 99: 9900001 passes, while 990001 (six characters) and
				// 8800001 (wrong leading digits) fail.
				if (_antragsnummer.Length != AnzahlStellen || !_antragsnummer.StartsWith(nummernkreis, StringComparison.Ordinal))
				{
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				Log4BT.Fehler(BT_LogBereich.Hauptprogramm, ex, "Fehler in AntragsnummerGueltig");
				return false;
			}
		}
    }
}
