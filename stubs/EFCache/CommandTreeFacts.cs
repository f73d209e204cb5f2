// Stands in for the EFCache library (second-level query cache for Entity Framework 6), which no
// package registry serves here: what a command tree reads or changes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace EFCache
{
    /// <summary>
    /// Kenndaten eines Befehlsbaums: ob er nur liest, welche Entitätsmengen er berührt und ob er
    /// Funktionen enthält, deren Ergebnis sich bei jedem Aufruf ändert (dann nicht zwischenspeichern).
    /// </summary>
    internal class CommandTreeFacts
    {
        private static readonly HashSet<string> NichtDeterministischeFunktionen = new HashSet<string>(
            new[]
            {
                "CurrentDateTime", "CurrentUtcDateTime", "CurrentDateTimeOffset", "NewGuid",
                "GETDATE", "GETUTCDATE", "SYSDATETIME", "SYSUTCDATETIME", "SYSDATETIMEOFFSET",
                "CURRENT_TIMESTAMP", "NEWID", "RAND"
            },
            StringComparer.OrdinalIgnoreCase);

        public CommandTreeFacts(DbCommandTree commandTree)
        {
            if (commandTree == null)
                throw new ArgumentNullException("commandTree");

            var sammler = new Sammler();
            sammler.VisitCommandTree(commandTree);

            IsQuery = commandTree is DbQueryCommandTree;
            AffectedEntitySets = new ReadOnlyCollection<EntitySetBase>(sammler.Mengen.ToList());
            UsesNonDeterministicFunctions = sammler.NichtDeterministisch;
        }

        public bool IsQuery { get; private set; }

        public ReadOnlyCollection<EntitySetBase> AffectedEntitySets { get; private set; }

        public bool UsesNonDeterministicFunctions { get; private set; }

        private class Sammler : BasicCommandTreeVisitor
        {
            public readonly List<EntitySetBase> Mengen = new List<EntitySetBase>();
            public bool NichtDeterministisch;

            public override void Visit(DbScanExpression expression)
            {
                if (!Mengen.Contains(expression.Target))
                    Mengen.Add(expression.Target);

                base.Visit(expression);
            }

            public override void Visit(DbFunctionExpression expression)
            {
                if (NichtDeterministischeFunktionen.Contains(expression.Function.Name))
                    NichtDeterministisch = true;

                base.Visit(expression);
            }
        }
    }
}
