/*
 * Base for selectable info items. Text serves as both display text and key unless a subclass
 * overrides Schluessel. AuswahlEintrag turns the key and text into a BT_AuswahlEintrag<string>.
 */
using SYRIVO.Net.DM.Schnittstelle;

    namespace SYRIVO.Net.BL.Basis
    {
        public abstract class BT_InfoBasis
        {
            protected BT_InfoBasis() {}

            protected BT_InfoBasis(string _text)
            {
                Text = _text;
            }
        
            public virtual BT_AuswahlEintrag<string> AuswahlEintrag()
            {
                return new BT_AuswahlEintrag<string>(Schluessel, Text);
            }
            public string Text { get; set; }
            public virtual string Schluessel { get { return Text; } set { Text = value; } }

            /// <summary>
            /// Marker value used as both key and text of the static LoeschenAuswahlEintrag. Each
            /// read of that property creates a new entry.
            /// </summary>
            public static string LoeschenTxt { get { return "<löschen>"; } }

            public static BT_AuswahlEintrag<string> LoeschenAuswahlEintrag
            {
                get
                {
                    return new BT_AuswahlEintrag<string>(LoeschenTxt, LoeschenTxt);
                }
            }
        }
    }
