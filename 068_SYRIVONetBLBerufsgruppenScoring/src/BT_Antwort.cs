/*
 * Plain data holder pairing the integer keys FrageSl and AntwortSl with a text.
 */
namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BT_Antwort
    {
        /// <summary>
        /// Leaves both keys at 0 and AntwortText null until they are assigned.
        /// </summary>
        public BT_Antwort() { }
        public BT_Antwort(int frageSl, int antwortSl, string _antwortText)
        {
            this.FrageSl = frageSl;
            this.AntwortSl = antwortSl;
            this.AntwortText = _antwortText;
        }

        public int FrageSl { get; set; }
        public int AntwortSl { get; set; }
        public string AntwortText { get; set; }
    }
}
