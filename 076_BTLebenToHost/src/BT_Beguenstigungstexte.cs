/*
 * Describes a 500-position segment of beneficiary texts: two string arrays, each spanning 237
 * positions split over three entries, followed by a Leerfeld. Both arrays default to three empty
 * strings when first read, and SchreibeArrayString hands each array to the inherited writer
 * together with its property name.
 */
using SYRIVO.Net.Global.Serialisierung;

namespace BT_LebenToHost
{
    public class BT_Beguenstigungstexte : BT_LebenHostdatenBasis
    {
        public BT_Beguenstigungstexte(int Laenge = 500)
            : base(Laenge, "1040")
        {
        }
        #region Attibute

        /// <summary>
        /// 5 to 241 is 237 positions for MaxLaenge 3 entries, so each text gets 79 characters.
        /// </summary>
        [BT_Valid(MinWert = "5", MaxWert = "241", MaxLaenge = "3")]
        public string[] Beguenstigung_Erleben
        {
            get
            {
                // A null array, whether never set or set to null, is replaced on the next read by
                // three empty strings, so this getter never returns null.
                if (m_beguenstigung_erleben == null)
                {
                    m_beguenstigung_erleben = new[] { "", "", "" };
                }
                return m_beguenstigung_erleben;
            }
            set { m_beguenstigung_erleben = value; }
        }

        /// <summary>
        /// 242 to 478 mirrors the span above: 237 positions, 79 per entry.
        /// </summary>
        [BT_Valid(MinWert = "242", MaxWert = "478", MaxLaenge = "3")]
        public string[] Beguenstigung_Tod
        {
            get
            {
                if (m_beguenstigung_tod == null)
                {
                    m_beguenstigung_tod = new[] { "", "", "" };
                }
                return m_beguenstigung_tod;
            }
            set { m_beguenstigung_tod = value; }
        }
         
        //Leerfeld
        [BT_Valid(MinWert = "479", MaxWert = "500")]
        public string Leerfeld { get; set; }
        #endregion

        #region Methoden
      
        /// <summary>
        /// Reads through the getter, so an array that was never assigned is written as three empty
        /// strings.
        /// </summary>
        public void SchreibeBeguenstigung_Erleben()
        {
            SchreibeArrayString(Beguenstigung_Erleben, "Beguenstigung_Erleben");
        }
        public void SchreibeBeguenstigung_Tod()
        {
            SchreibeArrayString(Beguenstigung_Tod, "Beguenstigung_Tod");
        }
        /// <summary>
        /// Leerfeld covers the remaining 22 positions, 479 to 500, written as one string.
        /// </summary>
        public void SchreibeLeerfeld() { SchreibeString(Leerfeld, "Leerfeld"); }
 
        #endregion

        #region Vars
        private string[] m_beguenstigung_erleben;
        private string[] m_beguenstigung_tod;
        #endregion
    }

  
}
