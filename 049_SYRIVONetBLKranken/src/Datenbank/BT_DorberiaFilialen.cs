/*
 * Loads the contact and classification data of one branch from the T_dorberiaFilialenNeu table
 * into this object's properties, looked up by its key. The constructors take a connection string
 * directly or read it from the KrankenDBKonfiguration section, then call Create at once. Create
 * runs one parameterized SELECT inside a TransactionScope, under the static lock inherited from
 * BT_KrankenDBZugriff. A failed attempt is retried, and the last failure is reported as a
 * BT_Exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using SYRIVO.Net.Global.Logging;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Konfiguration;
using SYRIVO.Net.Global;

namespace SYRIVO.Net.BL.Kranken.Datenbank
{
    public class BT_DorberiaFilialen : BT_KrankenDBZugriff
    {
        public string Art { get; set; }

        public string Agenturnummer { get; set; }

        public string Betreuung { get; set; }

        public string Strasse { get; set; }

        public string PLZ { get; set; }

        public string Ort { get; set; }

        public string Telefon { get; set; }

        public string Fax { get; set; }

        public string EMail { get; set; }

        public string Ansprechpartner { get; set; }

        /// <summary>
        /// True only after a row was read whose art column is non-null and non-empty; on a fresh
        /// instance it stays false when no row matches.
        /// </summary>
        public bool FilialeGefunden { get; set; }

        /// <summary>
        /// Member names are used verbatim both as bracketed column names in the SELECT and for the
        /// GetOrdinal lookups, so each must match a column of T_dorberiaFilialenNeu exactly;
        /// renaming a member changes the query.
        /// </summary>
        public enum BT_DBSpalte
        {
            art, betreuung, agenturnummer, strasse, plz, ort, telefon, fax, email, ansprechpartner
		}

        /// <summary>
        /// Leaves the access information empty, so Initialize has to be called before Create can
        /// connect.
        /// </summary>
        public BT_DorberiaFilialen()
        {
        }

        /// <summary>
        /// Exceptions from Create propagate unchanged here, unlike in the single-argument
        /// constructor.
        /// </summary>
        public BT_DorberiaFilialen(string _filialNummer, string _zugriffsinformation) : base(_zugriffsinformation)
        {
            Create(_filialNummer);
        }

        public BT_DorberiaFilialen(string _filialNummer)
        {
            try
            {
                // A missing or failing configuration section also ends up in the catch below.
                var cfg = BT_Konfiguration.GetKonfiguration<BT_KrankenDBKonfiguration>("KrankenDBKonfiguration");
                Initialize(cfg.Zugriffsinformation);
                Create(_filialNummer);
            }
            catch(Exception exp)
            {
                // Create has already logged each failed attempt, so a database failure is logged
                // once more here and then replaced by a new BT_Exception with the same message.
                Log4BT.Fehler(BT_LogBereich.Fachlichkeit, exp);
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehler_Allgemein, "Fehler beim Auslesen der Filialdaten"));
            }
        }


        public void Create(string _schluessel)
        {
            // lockObject is static in the base class, so reads by all instances of this and other
            // derived classes in the process run one at a time, retries included.
            lock (lockObject)
            {
                // Success returns; an exception is logged and the body is retried, and only a
                // failure on the last of the RETRIES attempts is rethrown.
                for (int i = 0; i < RETRIES; i++)
                {
                    try
                    {
                        // Each attempt gets its own scope with the inherited TIMEOUT of 60
                        // seconds; if an exception leaves the block before Complete, disposing the
                        // scope rolls the transaction back.
                        using (var scope = new TransactionScope(TransactionScopeOption.Required, TIMEOUT))
                        {
                            using (var sqlConnection = new SqlConnection(Zugriffsinformation))
                            {
                                sqlConnection.Open();
                                var selectCommand = "SELECT [" + BT_DBSpalte.art + "],[" + BT_DBSpalte.betreuung + "],[" + BT_DBSpalte.agenturnummer +
                                    "],[" + BT_DBSpalte.strasse + "],[" + BT_DBSpalte.plz + "],[" + BT_DBSpalte.ort + "],[" + BT_DBSpalte.telefon + "],[" + BT_DBSpalte.fax + "],[" +
                                    BT_DBSpalte.email + "],[" + BT_DBSpalte.ansprechpartner + "]" +
                                    " FROM [T_dorberiaFilialenNeu] WHERE [schluessel] = @schluessel";

                                using (var sqlCommand = new SqlCommand(selectCommand, sqlConnection))
                                {
                                    // A null key is sent as an empty string.
                                    sqlCommand.Parameters.AddWithValue("@schluessel", _schluessel ?? string.Empty);
                                    using (var reader = sqlCommand.ExecuteReader())
                                    {
                                        // Each row overwrites every property, so with several
                                        // matching rows the values of the last one remain; with no
                                        // rows the properties keep whatever they held before.
                                        while (reader.Read())
                                        {
                                            // IsDBNull maps a database NULL to null; GetString
                                            // throws for a non-string column, which counts as a
                                            // failed attempt and leads to a retry.
                                            Art = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.art.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.art.ToString()));
                                            Betreuung = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.betreuung.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.betreuung.ToString()));
                                            Agenturnummer = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.agenturnummer.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.agenturnummer.ToString()));
                                            Strasse = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.strasse.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.strasse.ToString()));
                                            PLZ = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.plz.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.plz.ToString()));
                                            Ort = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.ort.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.ort.ToString()));
                                            Telefon = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.telefon.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.telefon.ToString()));
                                            Fax = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.fax.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.fax.ToString()));
                                            EMail = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.email.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.email.ToString()));
                                            Ansprechpartner = reader.IsDBNull(reader.GetOrdinal(BT_DBSpalte.ansprechpartner.ToString())) == true ? null : reader.GetString(reader.GetOrdinal(BT_DBSpalte.ansprechpartner.ToString()));
                                            // Example: a row with art NULL sets FilialeGefunden to
                                            // false even when the other columns are filled.
                                            FilialeGefunden = !string.IsNullOrEmpty(Art);
                                        }
                                    }
                                    sqlConnection.Close();
                                    // Completing the scope lets the transaction commit when the
                                    // using blocks dispose; the return then leaves the retry loop.
                                    scope.Complete();
                                    return;
                                }
                            }
                        }
                        
                    }
                    catch (Exception exp)
                    {
                        Log4BT.Fehler(BT_LogBereich.Fachlichkeit, exp);
                        // With the default RETRIES of 10, only the failure at i = 9 throws;
                        // earlier failures go straight to the next attempt with no pause.
                        if (i >= RETRIES - 1)
                            throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, BT_ST_Meldung.Fehler_Allgemein, "Fehler beim Auslesen der Filialdaten"));
                    }
                }
            }
        }
    }
}
