/*
 * Holds one reason entry for the advice form, with nullable flags for preselection, consent,
 * assignment and deletion, plus a screen text and a print text, where the print text falls back to
 * the screen text.
 */
namespace SYRIVO.Net.BL.LebenBasis.Beratungsbogen
{

    public class BT_BeratungsbogenGruendeBasis
    {
        private string m_guiText;
        private string m_druckText;

        /// <summary>
        /// Three flags start as true, while SollZugesteuertWerden stays null until it is set.
        /// </summary>
        public BT_BeratungsbogenGruendeBasis()
        {
            SollFestVorbelegtWerden = true;
            Zustimmung = true;
            SollGeloeschtWerden = true;
        }

        /// <summary>
        /// Gibt an, ob das Ankreuzfeld vorbelegt wird.
        ///     ]true] => wird vorbelegt
        /// </summary>
        public bool? SollFestVorbelegtWerden { get; set; }

        /// <summary>
        /// Gibt an, ob das Ankreuzfeld vorbelegt wird..
        ///     [true] => JA/Vorbelegung.
        /// </summary>
        public bool? Zustimmung { get; set; }

        public bool? SollZugesteuertWerden { get; set; }

        public bool? SollGeloeschtWerden { get; set; }

        public string GuiText
        {
            get
            {
                return m_guiText;
            }
            set
            {
                m_guiText = value;
            }
        }

        public string DruckText
        {
            get
            {
                // A null, empty or whitespace-only print text such as "  " yields GuiText instead,
                // so clearing DruckText restores the screen text.
                if(string.IsNullOrWhiteSpace(m_druckText))
                    return GuiText;
                return m_druckText;
            }
            set
            {
                m_druckText = value;
            }
        }
        
    }

}
