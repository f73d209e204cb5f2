namespace SYRIVO.Net.Global.IO.Csv
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Die Zeilen einer Csv-Quelle in ihrer Reihenfolge.
    /// </summary>
    public class Zeilen : IZeilen
    {
        private readonly List<IZeile> m_zeilen = new List<IZeile>();

        public int Count
        {
            get { return m_zeilen.Count; }
        }

        /// <summary>
        /// Hängt eine Zeile hinten an.
        /// </summary>
        public void Add(IZeile zeile)
        {
            m_zeilen.Add(zeile);
        }

        public IEnumerator<IZeile> GetEnumerator()
        {
            return m_zeilen.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (var zeile in m_zeilen)
            {
                if (zeile != null)
                {
                    zeile.Dispose();
                }
            }
            m_zeilen.Clear();
        }
    }
}
