// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: a store command that answers reads from the cache and
// invalidates the cache after writes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EFCache
{
    /// <summary>
    /// Umhüllt einen Befehl des Providers. Lesende Befehle werden, wenn die Regel es erlaubt, aus
    /// dem Zwischenspeicher beantwortet bzw. nach dem Lesen dort abgelegt; schreibende Befehle
    /// verwerfen nach der Ausführung alle Einträge der geänderten Entitätsmengen.
    /// </summary>
    internal class CachingCommand : DbCommand, ICloneable
    {
        private readonly DbCommand _command;
        private readonly CommandTreeFacts _commandTreeFacts;
        private readonly CacheTransactionHandler _cacheTransactionHandler;
        private readonly CachingPolicy _cachingPolicy;

        public CachingCommand(DbCommand command, CommandTreeFacts commandTreeFacts,
            CacheTransactionHandler cacheTransactionHandler, CachingPolicy cachingPolicy)
        {
            if (command == null)
                throw new ArgumentNullException("command");

            _command = command;
            _commandTreeFacts = commandTreeFacts;
            _cacheTransactionHandler = cacheTransactionHandler;
            _cachingPolicy = cachingPolicy;
        }

        internal DbCommand WrappedCommand
        {
            get { return _command; }
        }

        public override string CommandText
        {
            get { return _command.CommandText; }
            set { _command.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return _command.CommandTimeout; }
            set { _command.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return _command.CommandType; }
            set { _command.CommandType = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return _command.Connection; }
            set { _command.Connection = value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return _command.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _command.Transaction; }
            set { _command.Transaction = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return _command.DesignTimeVisible; }
            set { _command.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return _command.UpdatedRowSource; }
            set { _command.UpdatedRowSource = value; }
        }

        public override void Cancel()
        {
            _command.Cancel();
        }

        public override void Prepare()
        {
            _command.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return _command.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (!_commandTreeFacts.IsQuery)
            {
                // Schreibende Befehle mit Rückgabe (z.B. vom Server erzeugte Schlüssel) laufen
                // beim ExecuteReader; danach sind die Daten geändert.
                var ergebnis = _command.ExecuteReader(behavior);
                InvalidiereGeaenderteMengen();
                return ergebnis;
            }

            if (!IstZwischenspeicherbar())
                return _command.ExecuteReader(behavior);

            var schluessel = ErzeugeSchluessel();
            object wert;
            if (_cacheTransactionHandler.GetItem(Transaction, schluessel, out wert))
                return new CachedDataReader((CachedResults)wert);

            CachedResults ergebnisse;
            using (var reader = _command.ExecuteReader(behavior))
            {
                ergebnisse = CachedResults.Lese(reader);
            }

            if (ergebnisse.Zeilen.Count <= _cachingPolicy.GetMaximumCacheableRows(_commandTreeFacts.AffectedEntitySets))
                LegeAb(schluessel, ergebnisse);

            return new CachedDataReader(ergebnisse);
        }

        public override int ExecuteNonQuery()
        {
            var anzahl = _command.ExecuteNonQuery();
            if (!_commandTreeFacts.IsQuery)
                InvalidiereGeaenderteMengen();

            return anzahl;
        }

        public override object ExecuteScalar()
        {
            if (!_commandTreeFacts.IsQuery)
            {
                var ergebnis = _command.ExecuteScalar();
                InvalidiereGeaenderteMengen();
                return ergebnis;
            }

            if (!IstZwischenspeicherbar())
                return _command.ExecuteScalar();

            var schluessel = "__scalar__" + ErzeugeSchluessel();
            object wert;
            if (_cacheTransactionHandler.GetItem(Transaction, schluessel, out wert))
                return wert;

            wert = _command.ExecuteScalar();
            LegeAb(schluessel, wert);
            return wert;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _command.Dispose();

            base.Dispose(disposing);
        }

        public object Clone()
        {
            var klonbar = _command as ICloneable;
            if (klonbar == null)
                throw new InvalidOperationException("Der umhüllte Befehl " + _command.GetType().FullName + " kann nicht geklont werden.");

            return new CachingCommand((DbCommand)klonbar.Clone(), _commandTreeFacts, _cacheTransactionHandler, _cachingPolicy);
        }

        private bool IstZwischenspeicherbar()
        {
            return !_commandTreeFacts.UsesNonDeterministicFunctions
                && _cachingPolicy.CanBeCached(_commandTreeFacts.AffectedEntitySets, CommandText,
                    Parameters.Cast<DbParameter>().Select(p => new KeyValuePair<string, object>(p.ParameterName, p.Value)));
        }

        private IEnumerable<string> MengenNamen()
        {
            return _commandTreeFacts.AffectedEntitySets.Select(m => m.EntityContainer.Name + "." + m.Name).ToList();
        }

        private void LegeAb(string schluessel, object wert)
        {
            TimeSpan gleitendeFrist;
            DateTimeOffset absoluteFrist;
            _cachingPolicy.GetExpirationTimeout(_commandTreeFacts.AffectedEntitySets, out gleitendeFrist, out absoluteFrist);

            _cacheTransactionHandler.PutItem(Transaction, schluessel, wert, MengenNamen(), gleitendeFrist, absoluteFrist);
        }

        private void InvalidiereGeaenderteMengen()
        {
            var mengen = MengenNamen();
            if (mengen.Any())
                _cacheTransactionHandler.InvalidateSets(Transaction, mengen);
        }

        /// <summary>
        /// Der Schlüssel besteht aus Datenbank, Befehlstext und allen Parameterwerten.
        /// </summary>
        private string ErzeugeSchluessel()
        {
            var schluessel = new StringBuilder();
            if (Connection != null)
                schluessel.Append(Connection.DataSource).Append('|').Append(Connection.Database).Append('|');

            schluessel.Append(CommandText);

            foreach (DbParameter parameter in Parameters)
            {
                schluessel.Append('|').Append(parameter.ParameterName).Append('=');
                var wert = parameter.Value;
                if (wert == null || wert is DBNull)
                    schluessel.Append("<null>");
                else if (wert is byte[])
                    schluessel.Append(BitConverter.ToString((byte[])wert));
                else
                    schluessel.Append(wert.GetType().Name).Append(':').Append(Convert.ToString(wert, CultureInfo.InvariantCulture));
            }

            return schluessel.ToString();
        }
    }
}
