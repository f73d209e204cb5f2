/*
 * Plain data holder pairing an integer key with a text; the parameterless constructor leaves the
 * text null.
 */
namespace SYRIVO.Net.BL.BerufsgruppenScoring
{
    public class BT_Frage
    {
        public BT_Frage() { }

        public BT_Frage(int frageSl, string _frageText)
        {
            FrageSl = frageSl;

            FrageText = _frageText;
        }

        public int FrageSl { get; set; }

        public string FrageText { get; set; }
    }
}
