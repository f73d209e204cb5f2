namespace SYRIVO.Net.Global.IO.Csv
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Die Felder einer Zeile in ihrer Reihenfolge.
    /// </summary>
    public class Spalten : ISpalten
    {
        private readonly List<ISpalte> m_spalten = new List<ISpalte>();

        public int Count
        {
            get { return m_spalten.Count; }
        }

        public ISpalte this[int index]
        {
            get { return m_spalten[index]; }
        }

        /// <summary>
        /// Hängt ein Feld hinten an.
        /// </summary>
        public void Add(ISpalte spalte)
        {
            m_spalten.Add(spalte);
        }

        public IEnumerator<ISpalte> GetEnumerator()
        {
            return m_spalten.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            m_spalten.Clear();
        }
    }
}
