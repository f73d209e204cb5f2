    /*
     * Gives info items a key stored apart from Text. With the one-argument constructor, Schluessel
     * stays null instead of falling back to Text.
     */
    namespace SYRIVO.Net.BL.Basis
    {
        public abstract class BT_InfoMitSchluessel : BT_InfoBasis
        {
            protected BT_InfoMitSchluessel(string _text)
                : base(_text)
            {

            }
            protected BT_InfoMitSchluessel(string _text, string _schluessel)
                : base(_text)
            {
                Schluessel = _schluessel;
            }

            public override string Schluessel { get; set; }
        }
    }
