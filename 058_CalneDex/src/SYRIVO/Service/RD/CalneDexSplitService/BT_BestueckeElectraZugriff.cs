/*
 * Reads on/off switches by key from table T_bestueckeElectra and turns them into booleans that
 * default to true. Each public getter builds a key from the BESTUECKUNG prefix, a one-letter kind
 * and the given names. HoleWertBool then reads that key through HoleWert.
 */
using System;
using SYRIVO.Net.Global.Logging;
using System.Transactions;
using System.Data.SqlClient;

namespace SYRIVO.Service.RD.CalneDexSplitService
{
    public class BT_BestueckeElectraZugriff : BT_SplittingServiceDBZugriff
    {
		private const string Prefix = "BESTUECKUNG";
        
		public BT_BestueckeElectraZugriff(string _zugriffsinformation) : base(_zugriffsinformation)
        {
        }

		private object HoleWert(string _schluessel)
		{
			// Makes up to RETRIES attempts under the static lock shared with the other access
			// classes. Each failure is swallowed and the next attempt starts; after the last
			// failure null is returned.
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
								using (SqlCommand com = new SqlCommand("SELECT [wert] FROM [T_bestueckeElectra] WHERE [schluessel] = @schluessel", conn))
								{
									com.Parameters.AddWithValue("@schluessel", _schluessel ?? string.Empty);
									object returnValue = com.ExecuteScalar();
									conn.Close();
									scope.Complete();
                                    return returnValue;

								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}

			return null;
		}

		private bool HoleWertBool(string _schluessel, bool _default = true)
		{
			object o = HoleWert(_schluessel);

			if (o == null)
				return _default;

			string s = o.ToString();

			if (string.IsNullOrEmpty(s))
				return _default;

			// Surrounding single quotes are stripped, so a stored 'false' parses to false; text
			// that bool.TryParse rejects, such as yes, falls back to the default.
			s = s.Trim(new char[] {'\''});

			bool bRet;
			if (bool.TryParse(s, out bRet))
				return bRet;

			return _default;
		}

		public bool GetBestueckungModul(string _modulName)
		{
			// Example: module X gives the key BESTUECKUNG_M_X. A missing row, an empty value or
			// unparseable text yields true.
			return HoleWertBool (Prefix + "_M_" + _modulName);
		}

		public bool GetBestueckungSparte(string _sparteName)
		{
			return HoleWertBool (Prefix + "_S_" + _sparteName);
		}

		public bool GetBestueckungKombi(string _sparte1, string _sparte2)
		{
			return HoleWertBool (Prefix + "_K_" + _sparte1 + _sparte2);
		}

		public bool GetBestueckungNummernkreis(string _nummernkreis)
		{
			return HoleWertBool (Prefix + "_N_" + _nummernkreis);
		}

		public bool GetBestueckungTarif(string _tarifName)
		{
			return HoleWertBool (Prefix + "_T_" + _tarifName);
		}
    }
}
