using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace SYRIVO.Net.Global.Parallelism
{
    /// <summary>
    /// Partitioniert eine Liste dynamisch und behält dabei die Indizes der Elemente als Schlüssel.
    /// </summary>
    /// <typeparam name="TSource">Typ der Listenelemente</typeparam>
    public class SortierbarerListPartitioner<TSource> : OrderablePartitioner<TSource>
    {
        /// <summary>
        /// die zu partitionierende Liste
        /// </summary>
        private readonly IList<TSource> _input;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="input">die zu partitionierende Liste</param>
        public SortierbarerListPartitioner(IList<TSource> input)
            : base(true, false, true)
        {
            // Base flags: keys ordered within each partition, not across partitions, and keys
            // normalized as list indices.
            _input = input;
        }

        /// <summary>
        /// Dynamische Partitionen werden unterstützt.
        /// </summary>
        public override bool SupportsDynamicPartitions
        {
            get { return true; }
        }

        /// <summary>
        /// Erstellt die gewünschte Anzahl Partitionen über eine gemeinsame dynamische Quelle.
        /// </summary>
        /// <param name="partitionCount">Anzahl der Partitionen</param>
        /// <returns>Enumeratoren der Partitionen</returns>
        public override IList<IEnumerator<KeyValuePair<long, TSource>>> GetOrderablePartitions(int partitionCount)
        {
            // All partitions share one dynamic source, so elements are handed out on demand rather
            // than split in fixed blocks.
            IEnumerable<KeyValuePair<long, TSource>> dynamischePartitionen = GetOrderableDynamicPartitions();
            IEnumerator<KeyValuePair<long, TSource>>[] partitionen = new IEnumerator<KeyValuePair<long, TSource>>[partitionCount];
            for (int i = 0; i < partitionCount; i++)
            {
                // Each enumerator pulls from the same counter, so no index is handed out twice
                // across partitions.
                partitionen[i] = dynamischePartitionen.GetEnumerator();
            }
            return partitionen;
        }

        /// <summary>
        /// Erstellt eine dynamische Partitionsquelle.
        /// </summary>
        /// <returns>dynamische Partitionsquelle</returns>
        public override IEnumerable<KeyValuePair<long, TSource>> GetOrderableDynamicPartitions()
        {
            // A new source per call starts again at index 0; enumerators from separate calls do
            // not share progress.
            return new ListDynamicPartitions(_input);
        }

        /// <summary>
        /// Gemeinsame Quelle, aus der sich alle Partitionen threadsicher das nächste Element holen.
        /// </summary>
        private class ListDynamicPartitions : IEnumerable<KeyValuePair<long, TSource>>
        {
            /// <summary>
            /// die zu partitionierende Liste
            /// </summary>
            private IList<TSource> _input;

            /// <summary>
            /// nächste zu vergebende Position
            /// </summary>
            private int _pos;

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="input">die zu partitionierende Liste</param>
            internal ListDynamicPartitions(IList<TSource> input)
            {
                _input = input;
            }

            /// <summary>
            /// Liefert die Elemente mit ihrem Index, bis die Liste erschöpft ist.
            /// </summary>
            /// <returns>Enumerator über Index und Element</returns>
            public IEnumerator<KeyValuePair<long, TSource>> GetEnumerator()
            {
                while (true)
                {
                    // Increment then minus one yields a unique zero-based index per call; with 3
                    // items, calls get 0, 1, 2, and later calls get 3 and stop.
                    int position = Interlocked.Increment(ref _pos) - 1;
                    // Count is read on every step, so the list must not change size while
                    // partitions run.
                    if (position >= _input.Count)
                    {
                        yield break;
                    }
                    // The index is the order key, so a consumer can restore the original order
                    // from the keys.
                    yield return new KeyValuePair<long, TSource>(position, _input[position]);
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                // Non-generic form forwards to the generic enumerator so both draw from the same
                // counter.
                return ((IEnumerable<KeyValuePair<long, TSource>>)this).GetEnumerator();
            }
        }
    }
}
