/*
 * Reads and writes life-contract action data in SQL Server through ADO.NET: prior-contract records
 * per customer record id, the active product-to-calculator mappings, and stored processing states
 * of calculation runs keyed by a run identifier. Each public database method opens its own
 * SqlConnection from the Zugriffsinformation property, which has to be assigned after construction
 * and is passed through a decryption helper on every read. The SQL texts are built lazily by
 * properties and cached in private fields. Single contracts are inserted either through the stored
 * procedure spINSERT_VORVERTRAG or through a hand-written INSERT, and batch saving shares one
 * connection across all contracts. All parameters come from one private helper, and most methods
 * log exceptions through Log4BT before rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SYRIVO.Net.DB;
using SYRIVO.Net.Global.Logging;
using System.Data.SqlClient;
using SYRIVO.Net.BL.BestandsaktionLeben;
using System.Reflection;
using System.Data;

namespace SYRIVO.Net.BL.BestandsaktionLebenBasis
{
    /// <summary>
    /// Database-backed implementation of BT_IBestandsaktionMelleNortenService. Between calls an
    /// instance keeps no open connection, only the raw connection string and the cached SQL texts,
    /// so every public method connects, works and disposes its connection within the same call.
    /// </summary>
    public class BT_BestandsaktionMelleNortenbankDatenService : BT_IBestandsaktionMelleNortenService
    {
        #region Felder

        /// <summary>
        /// Backing field for EnableFehlerSuchLogging. It starts as false and is only changed
        /// through that property's setter.
        /// </summary>
        private Boolean enableFehlerSuchLogging = false;

        /// <summary>
        /// Returned through the meldung out parameter by the processing-state methods when
        /// Zugriffsinformation yields null, in which case no database call is made and the method
        /// reports failure.
        /// </summary>
        private const String HinweisTextKeineZugriffsinformationenGesetzt = "Keine Zugriffsinformationen gesetzt";
        private const String HinweisTextAktionsNummerNichtEindeutig = "Die Nummer der Aktion ist bereits vergeben";
        /// <summary>
        /// Used in every catch block as the start of the log text, followed by a space and the name
        /// of the running method, e.g. "Fehler TrySpeichereVorvertraege". The untyped
        /// TryVerarbeitungsstandLaden also returns it as meldung when no stored row matches the run
        /// identifier.
        /// </summary>
        private const String HinweisTextFehler = "Fehler";
        private const String HinweisTextFehlerBeiKonfiguration = "bei GetConfiguration";

        #endregion Felder

        #region Konstruktoren

        /// <summary>
        /// Internal, so instances can only be created inside this assembly. It sets no state:
        /// Zugriffsinformation stays empty until a caller assigns it, and until then the database
        /// methods skip their work or report failure instead of connecting.
        /// </summary>
        internal BT_BestandsaktionMelleNortenbankDatenService()
        { 
        }

        #endregion Konstruktoren

        #region Eigenschaften

        /// <summary>
        /// Switch for diagnostic logging. Reading and writing it has no effect on how the database
        /// methods in this class run.
        /// </summary>
        public bool EnableFehlerSuchLogging
        {
            get
            {
                return this.enableFehlerSuchLogging;
            }
            set
            {
                this.enableFehlerSuchLogging = value;
            }
        }      

        #region SQL Command Statements

        /// <summary>
        /// Raw connection string exactly as assigned through the Zugriffsinformation setter. It is
        /// kept in this unprocessed form and only passed through the decryption helper when the
        /// getter is read.
        /// </summary>
        private String zugriffsinformation = String.Empty;

        /// <summary>
        /// Cache for MappingSQLCommand. Like the other command fields below, it stays empty until
        /// its property is first read and then holds the built text for the lifetime of the
        /// instance.
        /// </summary>
        private String mappingSQLCommand = String.Empty;

        private String vorvertragHinzufuegenSQLCommand = String.Empty;

        private String vorvertraegeByKundensatzId = String.Empty;

        private String speichereVerarbeitungsStand = String.Empty;

        private String ladeVerarbeitungsStandbyUID = String.Empty;

        private String ladeVerarbeitungsStandbyUIDAndType = String.Empty;

        private String loescheVerarbeitungsStandbyUID = String.Empty;

        /// <summary>
        /// SQL that lists the product mappings. It selects only rows whose Aktiv column equals the
        /// string 'TRUE', sorted by Name. The five selected column names must match the names that
        /// Zuordnungen reads, because the reader looks up each value by column name.
        /// </summary>
        public String MappingSQLCommand
        {
            get
            {
                // Lazy build: the text is produced on first access and stored in the field. Since
                // the built text is never empty, later reads skip the builder and return the
                // cached string. The same pattern is used by every command property in this class.
                if (String.IsNullOrEmpty(this.mappingSQLCommand))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(" SELECT ");
                    builder.AppendLine(" Name, ");
                    builder.AppendLine(" Anzeigename, ");
                    builder.AppendLine(" Mapping, ");
                    builder.AppendLine(" Beschreibung, ");
                    builder.AppendLine(" NavigationsPunkt");
                    builder.AppendLine(" FROM ");
                    builder.AppendLine(" LebenBestandsaktionRechnerMapping ");
                    builder.AppendLine(" WHERE Aktiv = 'TRUE' ");
                    builder.AppendLine(" ORDER BY Name");
                    // AppendLine ends each fragment with a line break. Keywords and column names
                    // therefore stay separated even where a fragment carries no surrounding
                    // spaces.
                    this.mappingSQLCommand = builder.ToString();
                }
                return this.mappingSQLCommand;
            }
        }

        /// <summary>
        /// SQL Command für das Hinzufügen des Verarbeitungsstands für Berechnungen
        /// </summary>
        public String VerarbeitungsStandHinzufuegenSQLCommand
        {
            get
            {
                // Builds the INSERT for one processing-state row with run identifier, type and
                // data. Its parameter names, including the spelling @Berechungsdurchlauf, must
                // match exactly the names TryVerarbeitungsstandHinzufuegen adds to the command.
                // The timestamp column LetzteAenderung, which the loaders sort by, is not set by
                // this statement.
                if (String.IsNullOrEmpty(this.speichereVerarbeitungsStand))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine("INSERT INTO [LebenbestandsaktionenVerarbeitungsdaten]([Berechungsdurchlauf],[Typ], [Daten]) ");
                    builder.AppendLine(" VALUES ");
                    builder.AppendLine("(@Berechungsdurchlauf, @Typ, @Daten)");
                    this.speichereVerarbeitungsStand = builder.ToString();
                }
                return this.speichereVerarbeitungsStand;
            }
        }

        /// <summary>
        /// SQL Command für das Löschen des Verarbeitungsstands mittels Unique Identifier
        /// </summary>
        public String VerarbeitungsStandEntfernenSQLCommand
        {
            get
            {
                // The DELETE filters only on the run identifier. It therefore removes the rows of
                // every Typ stored for that run in one statement.
                if (String.IsNullOrEmpty(this.loescheVerarbeitungsStandbyUID))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(" DELETE from [LebenbestandsaktionenVerarbeitungsdaten]");
                    builder.AppendLine(" WHERE ");
                    builder.AppendLine(" Berechungsdurchlauf = @Berechungsdurchlauf");
                    this.loescheVerarbeitungsStandbyUID = builder.ToString();
                }
                return this.loescheVerarbeitungsStandbyUID;
            }
        }


        /// <summary>
        /// SQL Command für das laden des Verarbeitungsstands mittels Unique Identifier
        /// </summary>
        public String VerarbeitungsStandDatenByUIDSQLCommand
        {
            get
            {
                // Load query for a run without a type filter. Its parameter is spelled
                // @Berechnungsdurchlauf, unlike the insert and delete texts, and the untyped
                // loader adds exactly that spelling. Rows come back in ascending LetzteAenderung
                // order, so the first row read is the one with the smallest timestamp.
                if (String.IsNullOrEmpty(this.ladeVerarbeitungsStandbyUID))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(" SELECT [Daten] ");
                    builder.AppendLine(" FROM LebenbestandsaktionenVerarbeitungsdaten ");
                    builder.AppendLine(" WHERE ");
                    builder.AppendLine(" Berechungsdurchlauf=@Berechnungsdurchlauf ");
                    builder.AppendLine(" ORDER BY LetzteAenderung");
                    this.ladeVerarbeitungsStandbyUID = builder.ToString();
                }
                return this.ladeVerarbeitungsStandbyUID;
            }
        }

        /// <summary>
        /// SQL Command für das laden des Verarbeitungsstands mittels Unique Identifier und Typ
        /// </summary>
        public String VerarbeitungsStandDatenByUIDAndTypeSQLCommand
        {
            get
            {
                // Same query as the untyped load with an extra Typ filter. The caller receives
                // every matching row, not just one, again ordered ascending by LetzteAenderung.
                if (String.IsNullOrEmpty(this.ladeVerarbeitungsStandbyUIDAndType))
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine(" SELECT [Daten] ");
                    builder.AppendLine(" FROM LebenbestandsaktionenVerarbeitungsdaten ");
                    builder.AppendLine(" WHERE ");
                    builder.AppendLine(" Berechungsdurchlauf=@Berechnungsdurchlauf ");
                    builder.AppendLine(" AND ");
                    builder.AppendLine(" Typ=@Typ ");
                    builder.AppendLine(" ORDER BY LetzteAenderung");
                    this.ladeVerarbeitungsStandbyUIDAndType = builder.ToString();
                }
                return this.ladeVerarbeitungsStandbyUIDAndType;
            }
        }

        public String VorvertragHinzufuegenSQLCommand
        {
            get
            {
                // Hand-written INSERT with 35 columns and one named parameter per column.
                // TrySpeichereVorvertragPerManuellemSQLCommand adds exactly these 35 parameter
                // names, so any column added here needs a matching parameter there, or SQL Server
                // rejects the statement for an undeclared variable. The age value goes to the
                // single column Endalter.
                if (String.IsNullOrEmpty(this.vorvertragHinzufuegenSQLCommand))
                {
                    this.vorvertragHinzufuegenSQLCommand = @"INSERT INTO [LebenbestandsaktionenVorvertragsdaten]
                                                       ([KundensatzId]
                                                       ,[Vorvertragsnummer]
                                                       ,[Betreuungsnummer]
                                                       ,[Tarifstring]
                                                       ,[Bruttobeitrag]
                                                       ,[Nettobeitrag]
                                                       ,[Zahlweise]
                                                       ,[Teilbetrag_BUZ]
                                                       ,[Vorvertragsstatus]
                                                       ,[Beginn_Datum]
                                                       ,[Ablauf_Datum]
                                                       ,[Dynamik_Prozentwert]
                                                       ,[Versicherungssumme]
                                                       ,[BU_Jahresrente]
                                                       ,[Endalter]
                                                       ,[MedZuschlag]
                                                       ,[Klausel]
                                                       ,[Anzahl_Kinder]
                                                       ,[Jahr_Zulagenbeantragung_1]
                                                       ,[Jahr_Zulagenbeantragung_2]
                                                       ,[Dauerzulageantrag_liegt_vor]
                                                       ,[Grundzulage_gewaehrt_1]
                                                       ,[Grundzulage_gewaehrt_2]
                                                       ,[Kinderzulage_gewaehrt_1]
                                                       ,[Kinderzulage_gewaehrt_2]
                                                       ,[Zulage_Anteilig]
                                                       ,[Avwl]
                                                       ,[Ueberschuss_Schluessel]
                                                       ,[Deckstock_Schluessel]
                                                       ,[Fondsgar_Schluessel]
                                                       ,[Anzahl_Riestervertraege]
                                                       ,[Ursprung_Schluessel]
                                                       ,[Versart_Schluessel]
                                                       ,[Dauer_Antrag_Ab]
                                                       ,[GesamtJahresBruttoBeitrag])
                                                 VALUES
                                                       (@KundensatzId,
                                                       @Vorvertragsnummer, 
                                                       @Betreuungsnummer, 
                                                       @Tarifstring,
                                                       @Bruttobeitrag,
                                                       @Nettobeitrag,
                                                       @Zahlweise,
                                                       @Teilbetrag_BUZ,
                                                       @Vorvertragsstatus,
                                                       @Beginn_Datum,
                                                       @Ablauf_Datum,
                                                       @Dynamik_Prozentwert,
                                                       @Versicherungssumme,
                                                       @BU_Jahresrente,
                                                       @Endalter,
                                                       @MedZuschlag,
                                                       @Klausel,
                                                       @Anzahl_Kinder,
                                                       @Jahr_Zulagenbeantragung_1,
                                                       @Jahr_Zulagenbeantragung_2,
                                                       @Dauerzulageantrag_liegt_vor,
                                                       @Grundzulage_gewaehrt_1,
                                                       @Grundzulage_gewaehrt_2,
                                                       @Kinderzulage_gewaehrt_1,
                                                       @Kinderzulage_gewaehrt_2,
                                                       @Zulage_Anteilig,
                                                       @Avwl,
                                                       @Ueberschuss_Schluessel,
                                                       @Deckstock_Schluessel,
                                                       @Fondsgar_Schluessel,
                                                       @Anzahl_Riestervertraege,
                                                       @Ursprung_Schluessel,
                                                       @Versart_Schluessel,
                                                       @Dauer_Antrag_Ab,
                                                       @GesamtJahresBruttoBeitrag)";
                }
                return this.vorvertragHinzufuegenSQLCommand;
            }
        }

        public String VorvertraegeByKundensatzId
        {
            get
            {
                // Reads all prior-contract rows of one customer record, in ascending Id order,
                // which is insertion order for an identity key. The select returns BU_Endalter and
                // HV_Endalter as separate columns. Id and LetzteAenderung are selected as well but
                // are not copied into the transfer object by TryHoleVorvertraege.
                if (String.IsNullOrEmpty(this.vorvertraegeByKundensatzId))
                {
                    this.vorvertraegeByKundensatzId = @"SELECT 
                                                       [Id]
                                                      ,[KundensatzId]
                                                      ,[Vorvertragsnummer]
                                                      ,[Betreuungsnummer]
                                                      ,[Tarifstring]
                                                      ,[Bruttobeitrag]
                                                      ,[Nettobeitrag]
                                                      ,[Zahlweise]
                                                      ,[Teilbetrag_BUZ]
                                                      ,[Vorvertragsstatus]
                                                      ,[Beginn_Datum]
                                                      ,[Ablauf_Datum]
                                                      ,[Dynamik_Prozentwert]
                                                      ,[Versicherungssumme]
                                                      ,[BU_Jahresrente]
                                                      ,[BU_Endalter]
                                                      ,[HV_Endalter]
                                                      ,[MedZuschlag]
                                                      ,[Klausel]
                                                      ,[Anzahl_Kinder]
                                                      ,[Jahr_Zulagenbeantragung_1]
                                                      ,[Jahr_Zulagenbeantragung_2]
                                                      ,[Dauerzulageantrag_liegt_vor]
                                                      ,[Grundzulage_gewaehrt_1]
                                                      ,[Grundzulage_gewaehrt_2]
                                                      ,[Kinderzulage_gewaehrt_1]
                                                      ,[Kinderzulage_gewaehrt_2]
                                                      ,[Zulage_Anteilig]
                                                      ,[Avwl]
                                                      ,[Ueberschuss_Schluessel]
                                                      ,[Deckstock_Schluessel]
                                                      ,[Fondsgar_Schluessel]
                                                      ,[Anzahl_Riestervertraege]
                                                      ,[Ursprung_Schluessel]
                                                      ,[Versart_Schluessel]
                                                      ,[Dauer_Antrag_Ab]
                                                      ,[LetzteAenderung]
                                                      ,[GesamtJahresBruttoBeitrag] 
                                                  FROM [LebenbestandsaktionenVorvertragsdaten]
                                                  WHERE [KundensatzId] = @KundensatzId
                                                  ORDER BY Id";
                }
                return this.vorvertraegeByKundensatzId;
            }
        }

        /// <summary>
        /// Connection string used by every database method. The setter stores the value unchanged,
        /// and the getter runs it through
        /// BT_AllgemeinerDataProvider.EntschluesselePasswortAusConString on every read. Each method
        /// therefore calls that helper again each time it tests or uses the property.
        /// </summary>
        public String Zugriffsinformation
        {
            // The helper runs on each access, so a method that checks the property and then opens
            // a connection converts the stored value at least twice.
            get { return BT_AllgemeinerDataProvider.EntschluesselePasswortAusConString(this.zugriffsinformation); }
            set { this.zugriffsinformation = value; }
        }

        #endregion SQL Command Statements

        #endregion Eigenschaften

        #region ============ Öffentliche Methoden ==============

        /// <summary>
        /// Lädt die Vorvertragsdaten zu einer Kundensatz-Id mittels SQL Kommando aus der Datenbank.
        /// </summary>
        /// <param name="kundenSatzId">Die Kundensatz-Id, zu der die Vorvertragsdaten geladen werden</param>
        /// <param name="vorvertrage">Die gefundenen Vorvertragsdaten als Liste des BT_BestandsaktionLebenVorvertragsdatenTransferObjekt</param>
        public bool TryHoleVorvertraege(String kundenSatzId, out List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertrage)
        {
            try
            {
                // An empty or null customer record id is rejected before any database work. The
                // exception is caught by this method's own catch block, logged and rethrown, so
                // callers see an ArgumentOutOfRangeException rather than a false result.
                if (String.IsNullOrEmpty(kundenSatzId))
                {
                    throw new ArgumentOutOfRangeException("TryGetVorvertraege");
                }

                // The out list is created before the connection check. If Zugriffsinformation
                // yields an empty string, the method returns true with this empty list and never
                // contacts the database.
                vorvertrage = new List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt>();
                if (!String.IsNullOrEmpty(this.Zugriffsinformation))
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                        using (SqlCommand command = new SqlCommand(this.VorvertraegeByKundensatzId, DBVerbindung))
                        {
                            // The id is sent as a VarChar parameter and never concatenated into
                            // the SQL text, so quotes or other special characters in it cannot
                            // change the statement.
                            command.Parameters.Add(this.ErzeugeSQLParameter("@KundensatzId", System.Data.SqlDbType.VarChar, kundenSatzId));
                            DBVerbindung.Open();
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                // One transfer object is built per row in the order the query
                                // returns them, so the list follows ascending Id. No rows simply
                                // leaves the list empty while the result is still true.
                                while (reader.Read())
                                {
                                    BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt = new BT_BestandsaktionLebenVorvertragsdatenTransferObjekt();
                                    // Each column is fetched by name through the ReadString reader
                                    // extension and stored as a string on the transfer object.
                                    // Renaming a column in VorvertraegeByKundensatzId therefore
                                    // requires the same change here.
                                    datenobjekt.KundensatzId = reader.ReadString("KundensatzId");
                                    datenobjekt.Vorvertragsnummer = reader.ReadString("Vorvertragsnummer");
                                    datenobjekt.Betreuungsnummer = reader.ReadString("Betreuungsnummer");
                                    datenobjekt.Tarifstring = reader.ReadString("Tarifstring");
                                    datenobjekt.Bruttobeitrag = reader.ReadString("Bruttobeitrag");
                                    datenobjekt.Nettobeitrag = reader.ReadString("Nettobeitrag");
                                    datenobjekt.Zahlweise = reader.ReadString("Zahlweise");
                                    datenobjekt.Teilbetrag_BUZ = reader.ReadString("Teilbetrag_BUZ");
                                    datenobjekt.Vorvertragsstatus = reader.ReadString("Vorvertragsstatus");
                                    datenobjekt.Beginn_Datum = reader.ReadString("Beginn_Datum");
                                    datenobjekt.Ablauf_Datum = reader.ReadString("Ablauf_Datum");
                                    datenobjekt.Dynamik_Prozentwert = reader.ReadString("Dynamik_Prozentwert");
                                    datenobjekt.Versicherungssumme = reader.ReadString("Versicherungssumme");
                                    datenobjekt.BU_Jahresrente = reader.ReadString("BU_Jahresrente");
                                    datenobjekt.BU_Endalter = reader.ReadString("BU_Endalter");
                                    datenobjekt.HV_Endalter = reader.ReadString("HV_Endalter");
                                    datenobjekt.MedZuschlag = reader.ReadString("MedZuschlag");
                                    datenobjekt.Klausel = reader.ReadString("Klausel");
                                    datenobjekt.Anzahl_Kinder = reader.ReadString("Anzahl_Kinder");
                                    datenobjekt.Jahr_Zulagenbeantragung_1 = reader.ReadString("Jahr_Zulagenbeantragung_1");
                                    datenobjekt.Jahr_Zulagenbeantragung_2 = reader.ReadString("Jahr_Zulagenbeantragung_2");
                                    datenobjekt.Dauerzulageantrag_liegt_vor = reader.ReadString("Dauerzulageantrag_liegt_vor");
                                    datenobjekt.Grundzulage_gewaehrt_1 = reader.ReadString("Grundzulage_gewaehrt_1");
                                    datenobjekt.Grundzulage_gewaehrt_2 = reader.ReadString("Grundzulage_gewaehrt_2");
                                    datenobjekt.Kinderzulage_gewaehrt_1 = reader.ReadString("Kinderzulage_gewaehrt_1");
                                    datenobjekt.Kinderzulage_gewaehrt_2 = reader.ReadString("Kinderzulage_gewaehrt_2");
                                    datenobjekt.Zulage_Anteilig = reader.ReadString("Zulage_Anteilig");
                                    datenobjekt.Avwl = reader.ReadString("Avwl");
                                    datenobjekt.Ueberschuss_Schluessel = reader.ReadString("Ueberschuss_Schluessel");
                                    datenobjekt.Deckstock_Schluessel = reader.ReadString("Deckstock_Schluessel");
                                    datenobjekt.Fondsgar_Schluessel = reader.ReadString("Fondsgar_Schluessel");
                                    datenobjekt.Anzahl_Riestervertraege = reader.ReadString("Anzahl_Riestervertraege");
                                    datenobjekt.Ursprung_Schluessel = reader.ReadString("Ursprung_Schluessel");
                                    datenobjekt.Versart_Schluessel = reader.ReadString("Versart_Schluessel");
                                    datenobjekt.Dauer_Antrag_Ab = reader.ReadString("Dauer_Antrag_Ab");
                                    datenobjekt.GesamtJahresBruttoBeitrag = reader.ReadString("GesamtJahresBruttoBeitrag");
                                    vorvertrage.Add(datenobjekt);
                                }
                            }
                        }
                    }
                }
                // True only says that no exception occurred. An empty list can mean no matching
                // rows or no connection information, and the result does not tell these cases
                // apart.
                return true;
            }
            catch (Exception exp)
            {
                // Logs the failure with the method name and rethrows with "throw;", which keeps
                // the original stack trace. This catch also receives the
                // ArgumentOutOfRangeException raised above for an empty id.
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Fügt einen BT_BestandsaktionLebenVorvertragsdatenTransferObjekt mittels stored procedures in die Datenbank ein.
        /// </summary>
        /// <param name="datenobjekt">Der einzufügenden Vorvertragsdaten als BT_BestandsaktionLebenVorvertragsdatenTransferObjekt</param>        
        public bool TrySpeichereVorvertragPerStoredProcedure(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt)
        {
            try
            {
                // The result stays false when Zugriffsinformation yields null. In that case no
                // connection is opened and nothing is written.
                Boolean gelungen = false;
                if (this.Zugriffsinformation != null)
                {
                    using (SqlConnection sqlConnection = new SqlConnection(Zugriffsinformation))
                    {
                        // A freshly created SqlConnection starts closed, so this branch opens it.
                        // The helper performs the same check again before it executes, which lets
                        // it also be called with a connection that is already open.
                        if (sqlConnection.State != System.Data.ConnectionState.Open)
                        {
                            sqlConnection.Open();
                        }
                        // The result of the helper is passed on unchanged. False means a required
                        // field was empty, and the using block closes the connection on both
                        // paths.
                        gelungen = SpeichereVorvertragPerStoredProcedure(datenobjekt, sqlConnection);
                    }
                }

                return gelungen;
            }
            catch (Exception exp)
            {
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Shared worker for single and batch saving. It runs on a connection owned by the caller
        /// and never closes it, so TrySpeichereVorvertraege can reuse one connection for all
        /// contracts. It returns false without writing when KundensatzId or Vorvertragsnummer is
        /// empty; any database error propagates as an exception.
        /// </summary>
        private bool SpeichereVorvertragPerStoredProcedure(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt, SqlConnection sqlConnection)
        {
            try
            {
                // Both arguments are checked through BT_ArgumentGuard before a command is built.
                // Any exception raised there is logged and rethrown by the catch block of this
                // method.
                BT_ArgumentGuard.RequireNotNull(datenobjekt, "datenobjekt");
                BT_ArgumentGuard.RequireNotNull(sqlConnection, "sqlConnection");

                Boolean gelungen = false;

                // CommandType.StoredProcedure makes ADO.NET call spINSERT_VORVERTRAG by name with
                // the parameter collection. The 38 parameter names added below must match the
                // procedure's declared parameters.
                using (SqlCommand command = new SqlCommand("spINSERT_VORVERTRAG", sqlConnection))
                {
                    command.CommandType = CommandType.StoredProcedure;

                    // KundensatzId and Vorvertragsnummer are the only required fields. If either
                    // is null or empty, the method returns false before executing, and the using
                    // block disposes the partly filled command. Example: a record with
                    // KundensatzId "A1" and an empty Vorvertragsnummer adds one parameter and then
                    // returns false.
                    if (String.IsNullOrEmpty(datenobjekt.KundensatzId))
                    {
                        return false;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@KundensatzId", System.Data.SqlDbType.VarChar, datenobjekt.KundensatzId));

                    if (String.IsNullOrEmpty(datenobjekt.Vorvertragsnummer))
                    {
                        return false;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Vorvertragsnummer", System.Data.SqlDbType.VarChar, datenobjekt.Vorvertragsnummer));

                    // Optional fields that are null or empty are replaced by String.Empty on the
                    // caller's transfer object itself, so the object is changed by this call. A
                    // parameter whose Value is null is not sent to SQL Server at all, which is why
                    // null is never passed on.
                    if (String.IsNullOrEmpty(datenobjekt.Betreuungsnummer))
                    {
                        datenobjekt.Betreuungsnummer = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Betreuungsnummer", System.Data.SqlDbType.VarChar, datenobjekt.Betreuungsnummer));

                    // Aktionsnummer is sent only on this stored-procedure path. Neither the manual
                    // INSERT nor the read query contains it.
                    if (String.IsNullOrEmpty(datenobjekt.Aktionsnummer))
                    {
                        datenobjekt.Aktionsnummer = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Aktionsnummer", System.Data.SqlDbType.VarChar, datenobjekt.Aktionsnummer));

                    if (String.IsNullOrEmpty(datenobjekt.Tarifstring))
                    {
                        datenobjekt.Tarifstring = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Tarifstring", System.Data.SqlDbType.VarChar, datenobjekt.Tarifstring));

                    if (String.IsNullOrEmpty(datenobjekt.Bruttobeitrag))
                    {
                        datenobjekt.Bruttobeitrag = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Bruttobeitrag", System.Data.SqlDbType.VarChar, datenobjekt.Bruttobeitrag));

                    if (String.IsNullOrEmpty(datenobjekt.Nettobeitrag))
                    {
                        datenobjekt.Nettobeitrag = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Nettobeitrag", System.Data.SqlDbType.VarChar, datenobjekt.Nettobeitrag));

                    if (String.IsNullOrEmpty(datenobjekt.Zahlweise))
                    {
                        datenobjekt.Zahlweise = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Zahlweise", System.Data.SqlDbType.VarChar, datenobjekt.Zahlweise));

                    if (String.IsNullOrEmpty(datenobjekt.Teilbetrag_BUZ))
                    {
                        datenobjekt.Teilbetrag_BUZ = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Teilbetrag_BUZ", System.Data.SqlDbType.VarChar, datenobjekt.Teilbetrag_BUZ));

                    if (String.IsNullOrEmpty(datenobjekt.Vorvertragsstatus))
                    {
                        datenobjekt.Vorvertragsstatus = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Vorvertragsstatus", System.Data.SqlDbType.VarChar, datenobjekt.Vorvertragsstatus));

                    if (String.IsNullOrEmpty(datenobjekt.Beginn_Datum))
                    {
                        datenobjekt.Beginn_Datum = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Beginn_Datum", System.Data.SqlDbType.VarChar, datenobjekt.Beginn_Datum));

                    if (String.IsNullOrEmpty(datenobjekt.Ablauf_Datum))
                    {
                        datenobjekt.Ablauf_Datum = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Ablauf_Datum", System.Data.SqlDbType.VarChar, datenobjekt.Ablauf_Datum));

                    if (String.IsNullOrEmpty(datenobjekt.Dynamik_Prozentwert))
                    {
                        datenobjekt.Dynamik_Prozentwert = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Dynamik_Prozentwert", System.Data.SqlDbType.VarChar, datenobjekt.Dynamik_Prozentwert));

                    // Dynamik_ADG_Text is also passed only to the stored procedure. The
                    // hand-written INSERT has no column for it.
                    if (String.IsNullOrEmpty(datenobjekt.Dynamik_ADG_Text))
                    {
                        datenobjekt.Dynamik_ADG_Text = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Dynamik_ADG_Text", System.Data.SqlDbType.VarChar, datenobjekt.Dynamik_ADG_Text));

                    if (String.IsNullOrEmpty(datenobjekt.Versicherungssumme))
                    {
                        datenobjekt.Versicherungssumme = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Versicherungssumme", System.Data.SqlDbType.VarChar, datenobjekt.Versicherungssumme));

                    if (String.IsNullOrEmpty(datenobjekt.BU_Jahresrente))
                    {
                        datenobjekt.BU_Jahresrente = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@BU_Jahresrente", System.Data.SqlDbType.VarChar, datenobjekt.BU_Jahresrente));

                    // On this path BU_Endalter and HV_Endalter go to separate parameters, matching
                    // the two columns the read query returns. The manual insert instead writes
                    // BU_Endalter into a single Endalter column.
                    if (String.IsNullOrEmpty(datenobjekt.BU_Endalter))
                    {
                        datenobjekt.BU_Endalter = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@BU_Endalter", System.Data.SqlDbType.VarChar, datenobjekt.BU_Endalter));

                    if (String.IsNullOrEmpty(datenobjekt.HV_Endalter))
                    {
                        datenobjekt.HV_Endalter = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@HV_Endalter", System.Data.SqlDbType.VarChar, datenobjekt.HV_Endalter));

                    if (String.IsNullOrEmpty(datenobjekt.MedZuschlag))
                    {
                        datenobjekt.MedZuschlag = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@MedZuschlag", System.Data.SqlDbType.VarChar, datenobjekt.MedZuschlag));

                    if (String.IsNullOrEmpty(datenobjekt.Klausel))
                    {
                        datenobjekt.Klausel = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Klausel", System.Data.SqlDbType.VarChar, datenobjekt.Klausel));

                    if (String.IsNullOrEmpty(datenobjekt.Anzahl_Kinder))
                    {
                        datenobjekt.Anzahl_Kinder = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Anzahl_Kinder", System.Data.SqlDbType.VarChar, datenobjekt.Anzahl_Kinder));

                    if (String.IsNullOrEmpty(datenobjekt.Jahr_Zulagenbeantragung_1))
                    {
                        datenobjekt.Jahr_Zulagenbeantragung_1 = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Jahr_Zulagenbeantragung_1", System.Data.SqlDbType.VarChar, datenobjekt.Jahr_Zulagenbeantragung_1));

                    if (String.IsNullOrEmpty(datenobjekt.Jahr_Zulagenbeantragung_2))
                    {
                        datenobjekt.Jahr_Zulagenbeantragung_2 = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Jahr_Zulagenbeantragung_2", System.Data.SqlDbType.VarChar, datenobjekt.Jahr_Zulagenbeantragung_2));

                    if (String.IsNullOrEmpty(datenobjekt.Dauerzulageantrag_liegt_vor))
                    {
                        datenobjekt.Dauerzulageantrag_liegt_vor = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Dauerzulageantrag_liegt_vor", System.Data.SqlDbType.VarChar, datenobjekt.Dauerzulageantrag_liegt_vor));

                    if (String.IsNullOrEmpty(datenobjekt.Grundzulage_gewaehrt_1))
                    {
                        datenobjekt.Grundzulage_gewaehrt_1 = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Grundzulage_gewaehrt_1", System.Data.SqlDbType.VarChar, datenobjekt.Grundzulage_gewaehrt_1));

                    if (String.IsNullOrEmpty(datenobjekt.Grundzulage_gewaehrt_2))
                    {
                        datenobjekt.Grundzulage_gewaehrt_2 = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Grundzulage_gewaehrt_2", System.Data.SqlDbType.VarChar, datenobjekt.Grundzulage_gewaehrt_2));

                    if (String.IsNullOrEmpty(datenobjekt.Kinderzulage_gewaehrt_1))
                    {
                        datenobjekt.Kinderzulage_gewaehrt_1 = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Kinderzulage_gewaehrt_1", System.Data.SqlDbType.VarChar, datenobjekt.Kinderzulage_gewaehrt_1));

                    if (String.IsNullOrEmpty(datenobjekt.Kinderzulage_gewaehrt_2))
                    {
                        datenobjekt.Kinderzulage_gewaehrt_2 = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Kinderzulage_gewaehrt_2", System.Data.SqlDbType.VarChar, datenobjekt.Kinderzulage_gewaehrt_2));

                    if (String.IsNullOrEmpty(datenobjekt.Zulage_Anteilig))
                    {
                        datenobjekt.Zulage_Anteilig = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Zulage_Anteilig", System.Data.SqlDbType.VarChar, datenobjekt.Zulage_Anteilig));

                    if (String.IsNullOrEmpty(datenobjekt.Avwl))
                    {
                        datenobjekt.Avwl = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Avwl", System.Data.SqlDbType.VarChar, datenobjekt.Avwl));

                    if (String.IsNullOrEmpty(datenobjekt.Ueberschuss_Schluessel))
                    {
                        datenobjekt.Ueberschuss_Schluessel = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Ueberschuss_Schluessel", System.Data.SqlDbType.VarChar, datenobjekt.Ueberschuss_Schluessel));

                    if (String.IsNullOrEmpty(datenobjekt.Deckstock_Schluessel))
                    {
                        datenobjekt.Deckstock_Schluessel = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Deckstock_Schluessel", System.Data.SqlDbType.VarChar, datenobjekt.Deckstock_Schluessel));

                    if (String.IsNullOrEmpty(datenobjekt.Fondsgar_Schluessel))
                    {
                        datenobjekt.Fondsgar_Schluessel = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Fondsgar_Schluessel", System.Data.SqlDbType.VarChar, datenobjekt.Fondsgar_Schluessel));

                    if (String.IsNullOrEmpty(datenobjekt.Anzahl_Riestervertraege))
                    {
                        datenobjekt.Anzahl_Riestervertraege = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Anzahl_Riestervertraege", System.Data.SqlDbType.VarChar, datenobjekt.Anzahl_Riestervertraege));

                    if (String.IsNullOrEmpty(datenobjekt.Ursprung_Schluessel))
                    {
                        datenobjekt.Ursprung_Schluessel = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Ursprung_Schluessel", System.Data.SqlDbType.VarChar, datenobjekt.Ursprung_Schluessel));

                    if (String.IsNullOrEmpty(datenobjekt.Versart_Schluessel))
                    {
                        datenobjekt.Versart_Schluessel = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Versart_Schluessel", System.Data.SqlDbType.VarChar, datenobjekt.Versart_Schluessel));

                    if (String.IsNullOrEmpty(datenobjekt.Dauer_Antrag_Ab))
                    {
                        datenobjekt.Dauer_Antrag_Ab = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@Dauer_Antrag_Ab", System.Data.SqlDbType.VarChar, datenobjekt.Dauer_Antrag_Ab));

                    if (String.IsNullOrEmpty(datenobjekt.GesamtJahresBruttoBeitrag))
                    {
                        datenobjekt.GesamtJahresBruttoBeitrag = String.Empty;
                    }
                    command.Parameters.Add(ErzeugeSQLParameter("@GesamtJahresBruttoBeitrag", System.Data.SqlDbType.VarChar, datenobjekt.GesamtJahresBruttoBeitrag));

                    // Guards callers that hand over a closed connection. On the normal path the
                    // caller has already opened it, and the check then does nothing.
                    if (sqlConnection.State != System.Data.ConnectionState.Open)
                    {
                        sqlConnection.Open();
                    }
                    // The number of affected rows is ignored. Success is reported whenever the
                    // procedure runs without throwing, even if it inserted nothing.
                    command.ExecuteNonQuery();
                    gelungen = true;
                }
                return gelungen;
            }
            catch (Exception exp)
            {
                // Logs with this method's name and rethrows. When called from
                // TrySpeichereVorvertraege, the same exception is logged a second time by that
                // method's catch block under its own name.
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " " 
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Fügt ein List des BT_BestandsaktionLebenVorvertragsdatenTransferObjekt mittels stored procedures in die Datenbank ein.
        /// </summary>
        /// <param name="vorvertraege">Die einzufügenden Vorvertragsdaten als List des BT_BestandsaktionLebenVorvertragsdatenTransferObjekt</param>        
        public bool TrySpeichereVorvertraege(List<BT_BestandsaktionLebenVorvertragsdatenTransferObjekt> vorvertraege)
        {
            try
            {
                // The list itself is checked through BT_ArgumentGuard. Its elements are handed to
                // the worker, whose own guard checks each contract.
                BT_ArgumentGuard.RequireNotNull(vorvertraege, "vorvertraege");
                // Starts as true, so the result reports whether every contract was written. An
                // empty list, or connection information that yields null, leaves it true even
                // though nothing is inserted.
                Boolean gelungen = true ;

                if (this.Zugriffsinformation != null)
                {
                    // One connection serves the whole batch. No transaction is opened here, so
                    // contracts inserted before an exception remain in the database.
                    using (SqlConnection sqlConnection = new SqlConnection(Zugriffsinformation))
                    {
                        if (sqlConnection.State != System.Data.ConnectionState.Open)
                        {
                            sqlConnection.Open();
                        }

                        // Contracts are written in ascending Vorvertragsindex order, not in list
                        // order. Example: indexes 2, 0, 1 are saved as 0, 1, 2. A LINQ orderby is
                        // stable, so contracts with equal indexes keep their list order.
                        foreach (BT_BestandsaktionLebenVorvertragsdatenTransferObjekt vertrag in from vertrag in vorvertraege orderby vertrag.Vorvertragsindex select vertrag)
                        {
                            // A skipped contract, one missing KundensatzId or Vorvertragsnummer,
                            // marks the batch as failed but does not stop the loop. Example: if
                            // the contract with index 1 has no Vorvertragsnummer, indexes 0 and 2
                            // are still inserted and the method returns false. An exception, by
                            // contrast, ends the loop at once.
                            if (!this.SpeichereVorvertragPerStoredProcedure(vertrag, sqlConnection))
                            {
                                gelungen = false;
                            }
                        }
                    }
                }
                return gelungen;
            }
            catch (Exception exp)
            {
                // Logs and rethrows any error from the guard, from opening the connection or from
                // a single insert. The contracts not yet processed at that point are not written.
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " " 
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Single-contract entry point. It always takes the stored-procedure path, so it gets the
        /// same required-field check and the same empty-string normalization.
        /// </summary>
        public bool TrySpeichereVorvertrag(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt)
        {
            return this.TrySpeichereVorvertragPerStoredProcedure(datenobjekt);
        }

        /// <summary>
        /// Fügt einen BT_BestandsaktionLebenVorvertragsdatenTransferObjekt mittels SQL Kommando in die Datenbank ein.
        /// </summary>
        /// <param name="datenobjekt">Die einzufügenden Vorvertragsdaten als BT_BestandsaktionLebenVorvertragsdatenTransferObjekt</param>        
        public bool TrySpeichereVorvertragPerManuellemSQLCommand(BT_BestandsaktionLebenVorvertragsdatenTransferObjekt datenobjekt)
        {
            try
            {
                // Stays false when Zugriffsinformation yields null. Unlike the stored-procedure
                // path, this method has no required fields: an empty KundensatzId or
                // Vorvertragsnummer is written as an empty string instead of causing a false
                // result.
                Boolean gelungen = false;
                if (this.Zugriffsinformation != null)
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                        // Uses the cached 35-column INSERT from VorvertragHinzufuegenSQLCommand.
                        // The command and its connection are disposed when this block ends,
                        // whether or not the insert succeeded.
                        using (SqlCommand command = new SqlCommand(this.VorvertragHinzufuegenSQLCommand, DBVerbindung))
                        {
                            // Holds one parameter at a time. Each new SqlParameter replaces the
                            // reference, while the previous one stays in command.Parameters, so
                            // the collection grows by one per field.
                            System.Data.SqlClient.SqlParameter helpParameter = null;

                            helpParameter = new SqlParameter("@KundensatzId", System.Data.SqlDbType.VarChar);
                            // As on the stored-procedure path, null or empty fields are set to
                            // String.Empty on the caller's object before binding. A null Value
                            // would leave the parameter unsent and make SQL Server reject the
                            // statement.
                            if (String.IsNullOrEmpty(datenobjekt.KundensatzId))
                            {
                                datenobjekt.KundensatzId = String.Empty;                                
                            }
                            helpParameter.Value = datenobjekt.KundensatzId;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Vorvertragsnummer", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Vorvertragsnummer))
                            {
                                datenobjekt.Vorvertragsnummer = String.Empty;   
                            }
                            helpParameter.Value = datenobjekt.Vorvertragsnummer;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Betreuungsnummer", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Betreuungsnummer))
                            {
                                datenobjekt.Betreuungsnummer = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Betreuungsnummer;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Tarifstring", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Tarifstring))
                            {
                                datenobjekt.Tarifstring = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Tarifstring;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Bruttobeitrag", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Bruttobeitrag))
                            {
                                datenobjekt.Bruttobeitrag = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Bruttobeitrag;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Nettobeitrag", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Nettobeitrag))
                            {
                                datenobjekt.Nettobeitrag = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Nettobeitrag;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Zahlweise", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Zahlweise))
                            {
                                datenobjekt.Zahlweise = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Zahlweise;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Teilbetrag_BUZ", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Teilbetrag_BUZ))
                            {
                                datenobjekt.Teilbetrag_BUZ = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Teilbetrag_BUZ;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Vorvertragsstatus", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Vorvertragsstatus))
                            {
                                datenobjekt.Vorvertragsstatus = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Vorvertragsstatus;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Beginn_Datum", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Beginn_Datum))
                            {
                                datenobjekt.Beginn_Datum = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Beginn_Datum;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Ablauf_Datum", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Ablauf_Datum))
                            {
                                datenobjekt.Ablauf_Datum = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Ablauf_Datum;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Dynamik_Prozentwert", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Dynamik_Prozentwert))
                            {
                                datenobjekt.Dynamik_Prozentwert = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Dynamik_Prozentwert;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Versicherungssumme", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Versicherungssumme))
                            {
                                datenobjekt.Versicherungssumme = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Versicherungssumme;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@BU_Jahresrente", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.BU_Jahresrente))
                            {
                                datenobjekt.BU_Jahresrente = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.BU_Jahresrente;
                            command.Parameters.Add(helpParameter);

                            // The parameter name is @Endalter to match the INSERT text, and its
                            // value comes from BU_Endalter. HV_Endalter is not written by this
                            // method.
                            helpParameter = new SqlParameter("@Endalter", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.BU_Endalter))
                            {
                                datenobjekt.BU_Endalter = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.BU_Endalter;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@MedZuschlag", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.MedZuschlag))
                            {
                                datenobjekt.MedZuschlag = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.MedZuschlag;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Klausel", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Klausel))
                            {
                                datenobjekt.Klausel = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Klausel;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Anzahl_Kinder", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Anzahl_Kinder))
                            {
                                datenobjekt.Anzahl_Kinder = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Anzahl_Kinder;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Jahr_Zulagenbeantragung_1", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Jahr_Zulagenbeantragung_1))
                            {
                                datenobjekt.Jahr_Zulagenbeantragung_1 = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Jahr_Zulagenbeantragung_1;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Jahr_Zulagenbeantragung_2", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Jahr_Zulagenbeantragung_2))
                            {
                                datenobjekt.Jahr_Zulagenbeantragung_2 = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Jahr_Zulagenbeantragung_2;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Dauerzulageantrag_liegt_vor", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Dauerzulageantrag_liegt_vor))
                            {
                                datenobjekt.Dauerzulageantrag_liegt_vor = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Dauerzulageantrag_liegt_vor;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Grundzulage_gewaehrt_1", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Grundzulage_gewaehrt_1))
                            {
                                datenobjekt.Grundzulage_gewaehrt_1 = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Grundzulage_gewaehrt_1;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Grundzulage_gewaehrt_2", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Grundzulage_gewaehrt_2))
                            {
                                datenobjekt.Grundzulage_gewaehrt_2 = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Grundzulage_gewaehrt_2;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Kinderzulage_gewaehrt_1", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Kinderzulage_gewaehrt_1))
                            {
                                datenobjekt.Kinderzulage_gewaehrt_1 = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Kinderzulage_gewaehrt_1;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Kinderzulage_gewaehrt_2", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Kinderzulage_gewaehrt_2))
                            {
                                datenobjekt.Kinderzulage_gewaehrt_2 = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Kinderzulage_gewaehrt_2;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Zulage_Anteilig", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Zulage_Anteilig))
                            {
                                datenobjekt.Zulage_Anteilig = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Zulage_Anteilig;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Avwl", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Avwl))
                            {
                                datenobjekt.Avwl = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Avwl;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Ueberschuss_Schluessel", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Ueberschuss_Schluessel))
                            {
                                datenobjekt.Ueberschuss_Schluessel = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Ueberschuss_Schluessel;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Deckstock_Schluessel", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Deckstock_Schluessel))
                            {
                                datenobjekt.Deckstock_Schluessel = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Deckstock_Schluessel;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Fondsgar_Schluessel", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Fondsgar_Schluessel))
                            {
                                datenobjekt.Fondsgar_Schluessel = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Fondsgar_Schluessel;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Anzahl_Riestervertraege", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Anzahl_Riestervertraege))
                            {
                                datenobjekt.Anzahl_Riestervertraege = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Anzahl_Riestervertraege;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Ursprung_Schluessel", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Ursprung_Schluessel))
                            {
                                datenobjekt.Ursprung_Schluessel = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Ursprung_Schluessel;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Versart_Schluessel", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Versart_Schluessel))
                            {
                                datenobjekt.Versart_Schluessel = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Versart_Schluessel;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@Dauer_Antrag_Ab", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.Dauer_Antrag_Ab))
                            {
                                datenobjekt.Dauer_Antrag_Ab = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.Dauer_Antrag_Ab;
                            command.Parameters.Add(helpParameter);

                            helpParameter = new SqlParameter("@GesamtJahresBruttoBeitrag", System.Data.SqlDbType.VarChar);
                            if (String.IsNullOrEmpty(datenobjekt.GesamtJahresBruttoBeitrag))
                            {
                                datenobjekt.GesamtJahresBruttoBeitrag = String.Empty;
                            }
                            helpParameter.Value = datenobjekt.GesamtJahresBruttoBeitrag;
                            command.Parameters.Add(helpParameter);

                            // The connection is opened only after all 35 parameters are bound. The
                            // time it is held open therefore covers just the execution of the
                            // statement.
                            DBVerbindung.Open();
                            command.ExecuteNonQuery();
                            // Success means the INSERT ran without an exception. The affected row
                            // count is not checked.
                            gelungen = true;
                        }
                    }
                }
                return gelungen;
            }
            catch (Exception exp)
            {
                // Logs with the method name and rethrows. Callers receive either true, false for
                // missing connection information, or an exception.
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Holt die Informationen über die, in der Datenbank hinterlegten, Produktzuordnungen ab
        /// </summary>
        /// <returns>Liefert eine gefüllte oder ungefüllte Liste der gefundenen Produktzuordnungen</returns>
        public List<BT_BestandsaktionLebenProduktZuordnung> Zuordnungen()
        {
            // Returns an empty list, not null, when Zugriffsinformation yields an empty string or
            // the query finds no active mappings. Callers can iterate the result without a null
            // check.
            try
            {
                List<BT_BestandsaktionLebenProduktZuordnung> liste = new List<BT_BestandsaktionLebenProduktZuordnung>();
                if (!String.IsNullOrEmpty(this.Zugriffsinformation))
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                        using (SqlCommand command = new SqlCommand(this.MappingSQLCommand, DBVerbindung))
                        {
                            // Opened only after the command is created. The reader below is closed
                            // before the connection is disposed, because the using blocks unwind
                            // in reverse order.
                            DBVerbindung.Open();
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // One mapping object is built per active row, and the list
                                    // keeps the query's ordering by Name.
                                    BT_BestandsaktionLebenProduktZuordnung mapping = new BT_BestandsaktionLebenProduktZuordnung();
                                    mapping.Name = reader.ReadString("Name");
                                    mapping.Anzeigename= reader.ReadString("Anzeigename");
                                    // The database column Mapping is stored in the property
                                    // MappedToRechner. The other four columns map to properties of
                                    // the same name.
                                    mapping.MappedToRechner = reader.ReadString("Mapping");
                                    mapping.Beschreibung = reader.ReadString("Beschreibung");
                                    mapping.NavigationsPunkt = reader.ReadString("NavigationsPunkt");
                                    liste.Add(mapping);
                                }
                            }
                        }
                    }
                }
                return liste;
            }
            catch (Exception exp)
            {
                // Database errors are logged and rethrown, so an empty list always means no data
                // and never a swallowed failure.
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " " 
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Löscht den Verarbeitungsstand eines durchgeführten Berechnungsdurchlaufs in der Datenbank
        /// </summary>
        /// <param name="identifier">Gibt die eindeutige Kennung des zu löschenden Berechnungsdurchlaufs an</param>
        /// <param name="meldung">Gibt im Fehlerfall einen Hinweistext zurück. In aller Regel ist dieser bei erfolgreicher Verarbeitung leer.</param>
        /// <returns>Gibt TRUE zurück bei erfolgreicher Verarbeitung. Ansonsten FALSE.</returns>
        public bool TryVerarbeitungsstandEntfernen(String identifier, out String meldung)
        {
            // Both outputs start with failure values: false and an empty message. They change only
            // on the paths below.
            Boolean gelungen = false;
            meldung = String.Empty;

            try
            {
                if (this.Zugriffsinformation != null)
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                       
                        using (SqlCommand command = new SqlCommand(this.VerarbeitungsStandEntfernenSQLCommand, DBVerbindung))
                        {
                            // The identifier is bound as given. The DELETE removes every row of
                            // that run regardless of Typ, and zero deleted rows still count as
                            // success, because only an exception prevents gelungen from becoming
                            // true.
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Berechungsdurchlauf", SqlDbType.VarChar, identifier));
                            DBVerbindung.Open();
                            command.ExecuteNonQuery();
                            gelungen = true;
                        }
                    }
                }
                else
                {
                    // Without connection information the method reports false with this text
                    // instead of throwing.
                    meldung = HinweisTextKeineZugriffsinformationenGesetzt;
                }
                return gelungen;
            }
            catch (Exception exp)
            {
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " " 
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Unlike the missing-connection case, database errors do not come back through
                // meldung. They are logged and rethrown to the caller.
                throw;
            }
        }

      
        /// <summary>
        /// Speichert den Verarbeitungsstand eines durchgeführten Berechnungsdurchlaufs in der Datenbank
        /// </summary>
        /// <param name="identifier">Gibt die eindeutige Kennung des abzuspeichernden Berechnungsdurchlaufs an</param>
        /// <param name="typ">Gibt den Typ des abzuspeichernden Verarbeitungsstands an</param>
        /// <param name="datenEncrypted">Gibt die abzuspeichernden Daten an</param>
        /// <param name="meldung">Gibt im Fehlerfall einen Hinweistext zurück. In aller Regel ist dieser bei erfolgreicher Verarbeitung leer.</param>
        /// <returns>Gibt TRUE zurück bei erfolgreicher Verarbeitung. Ansonsten FALSE.</returns>
        public bool TryVerarbeitungsstandHinzufuegen(String identifier, String typ, String datenEncrypted, out String meldung)
        {
            // Each call inserts a new row and never updates an existing one. Saving twice with the
            // same identifier and typ leaves two rows, and the typed loader then returns both
            // entries.
            Boolean gelungen = false;
            meldung = String.Empty;

            try
            {
                if (this.Zugriffsinformation != null)
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                        using (SqlCommand command = new SqlCommand(this.VerarbeitungsStandHinzufuegenSQLCommand, DBVerbindung))
                        {
                            // The three values are bound as VarChar parameters in the order of the
                            // INSERT's column list. Their names must match the placeholders in
                            // VerarbeitungsStandHinzufuegenSQLCommand.
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Berechungsdurchlauf", SqlDbType.VarChar, identifier));
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Typ", SqlDbType.VarChar, typ));
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Daten", SqlDbType.VarChar, datenEncrypted));
                            DBVerbindung.Open();
                            command.ExecuteNonQuery();
                            gelungen = true;
                        }
                    }
                }
                else
                {
                    // As in the delete method, missing connection information is reported through
                    // false and meldung, and no exception is raised.
                    meldung = HinweisTextKeineZugriffsinformationenGesetzt;
                }
                return gelungen;
            }
            catch (Exception exp)
            {
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " " 
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Läd den Verarbeitungsstand eines durchgeführten Berechnungsdurchlaufs aus der Datenbank
        /// </summary>
        /// <param name="uid">Gibt die eindeutige Kennung des zu ladenden Berechnungsdurchlaufs an</param>
        /// <param name="datenEncrypted">Gibt die Datenstring zurück</param>
        /// <param name="meldung">Gibt im Fehlerfall einen Hinweistext zurück. In aller Regel ist dieser bei erfolgreicher Verarbeitung leer.</param>
        /// <returns>Gibt TRUE zurück bei erfolgreicher Verarbeitung. Ansonsten FALSE.</returns>
        public bool TryVerarbeitungsstandLaden(String uid,  out String datenEncrypted, out String meldung)
        {
            // The data output starts empty, so a false result never leaves the caller with stale
            // data from an earlier call.
            Boolean gelungen = false;
            meldung = String.Empty;
            datenEncrypted = String.Empty;
            try
            {
                if (this.Zugriffsinformation != null)
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                        using (SqlCommand command = new SqlCommand(this.VerarbeitungsStandDatenByUIDSQLCommand, DBVerbindung))
                        {
                            // Uses the spelling @Berechnungsdurchlauf, which
                            // VerarbeitungsStandDatenByUIDSQLCommand expects. The insert and
                            // delete methods use the other spelling for their own commands.
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Berechnungsdurchlauf", SqlDbType.VarChar, uid));
                            DBVerbindung.Open();
                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                // HasRows separates found from not found before reading. With
                                // rows, only the first is taken, because the loop breaks after one
                                // iteration. With the ascending sort, that is the row with the
                                // smallest LetzteAenderung. Example: rows stamped 08:00 and 09:00
                                // for the same run return the 08:00 data.
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        datenEncrypted = reader.ReadString("Daten");
                                        gelungen = true;
                                        break;
                                    }                                   
                                }
                                else
                                {
                                    // No stored row for the run gives false with the generic
                                    // "Fehler" text, which callers can tell apart from the
                                    // missing-connection message.
                                    meldung = BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler; 
                                }
                            }
                        }
                       
                    }
                }
                else
                {
                    meldung = BT_BestandsaktionMelleNortenbankDatenService.HinweisTextKeineZugriffsinformationenGesetzt;
                }
                return gelungen;
            }
            catch (Exception exp)
            {
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Database errors are logged and rethrown, so this overload returns false only for
                // no rows or missing connection information.
                throw;
            }
        }

        /// <summary>
        /// Läd den Verarbeitungsstand eines durchgeführten Berechnungsdurchlaufs aus der Datenbank
        /// </summary>
        /// <param name="uid">Gibt die eindeutige Kennung des zu ladenden Berechnungsdurchlaufs an</param>
        /// <param name="typ">Gibt den Typ des erwarteten Berechnungsstands an</param>
        /// <param name="datenEncryptedList">Gibt die Datenstring zurück</param>
        /// <param name="meldung">Gibt im Fehlerfall einen Hinweistext zurück. In aller Regel ist dieser bei erfolgreicher Verarbeitung leer.</param>
        /// <returns>Gibt TRUE zurück bei erfolgreicher Verarbeitung. Ansonsten FALSE.</returns>
        public bool TryVerarbeitungsstandLaden(String uid, String typ, out System.Collections.Generic.List<String>  datenEncryptedList, out String meldung)
        {
            // The list is created up front, so callers always get a non-null list, even on the
            // false paths.
            meldung = String.Empty;
            datenEncryptedList = new List<String>();
            try
            {
                if (this.Zugriffsinformation != null)
                {
                    using (System.Data.SqlClient.SqlConnection DBVerbindung = new System.Data.SqlClient.SqlConnection(this.Zugriffsinformation))
                    {
                        using (SqlCommand command = new SqlCommand(this.VerarbeitungsStandDatenByUIDAndTypeSQLCommand, DBVerbindung))
                        {                            
                            // Both filters are bound as VarChar parameters under the names used in
                            // VerarbeitungsStandDatenByUIDAndTypeSQLCommand.
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Berechnungsdurchlauf", SqlDbType.VarChar, uid));
                            command.Parameters.Add(this.ErzeugeSQLParameter("@Typ", SqlDbType.VarChar, typ));
                            DBVerbindung.Open();

                            using (SqlDataReader reader = command.ExecuteReader())
                            {
                                // Every matching row is appended in ascending LetzteAenderung
                                // order. Example: three saves with the same run and type yield a
                                // list of three strings, oldest first.
                                if (reader.HasRows)
                                {                                    
                                    while (reader.Read())
                                    {
                                        datenEncryptedList.Add(reader.ReadString("Daten"));
                                    }
                                }                                
                                else
                                {
                                    // No matching rows is not a failure here. The method still
                                    // returns true, with an empty list and "Keine Treffer" as
                                    // meldung.
                                    meldung = "Keine Treffer";
                                }
                            }
                        }
                    }
                }
                else
                {
                    meldung = HinweisTextKeineZugriffsinformationenGesetzt;
                    return false;
                }
                // True covers both outcomes, rows found or none, so callers need the list's count
                // or the meldung to tell them apart.
                return true;
            }
            catch (Exception exp)
            {
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Unlike the other methods, this overload logs the error and returns false instead
                // of rethrowing. meldung stays empty, and the list may already hold rows read
                // before the failure.
                return false;
            }
        }

        #endregion ============ Öffentliche Methoden ==============

        #region ============ Private Methoden ==============

        /// <summary>
        /// Creates every parameter in this class: a typed SqlParameter whose Value is set to the
        /// given object unchanged. An empty parameter name is rejected through BT_ArgumentGuard
        /// before the parameter is built.
        /// </summary>
        private System.Data.SqlClient.SqlParameter ErzeugeSQLParameter(String parameterName, SqlDbType sqlDbType, Object wert)
        {
            try
            {
                BT_ArgumentGuard.RequireNotNullOrEmpty(parameterName, "parameterName");                
                // The value is assigned as given and not replaced by DBNull.Value. A null wert
                // produces a parameter that ADO.NET does not send, so the save methods replace
                // null fields with String.Empty before calling this helper.
                return new System.Data.SqlClient.SqlParameter(parameterName, sqlDbType)
                {
                    Value = wert
                };
            }
            catch (Exception exp)
            {
                // Logs the failure under this helper's name before throwing again. The calling
                // method's catch block then logs the same exception under its own name.
                Log4BT.Fehler(BT_LogBereich.Trace, exp, BT_BestandsaktionMelleNortenbankDatenService.HinweisTextFehler + " "
                    + System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw exp;
            }
        }
        #endregion ============ Private Methoden ==============
    }
}
