/*
 * Lists three settings, each with a display text and two nullable flags, VertragFuerEhegatte and
 * ZulagePartnerBeruecksichtigen. Alle supplies them in a fixed order, and AuswahlEintrag turns one
 * into a selection entry keyed by its text. No lookup by key is offered, so a selection has to be
 * matched back to its entry by comparing Text.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Konstantenklasse für Einstellungsmöglichkeiten zu "Vertrag für Ehegatte, Zulage Partner Berücksichtigen".
    /// </summary>
    public class BT_VertragFuerEhegatte
        : BT_InfoBasis
    {

        /// <summary>
        /// Konstruktor
        /// </summary>
        public BT_VertragFuerEhegatte(string _text, Nullable<bool> _vertragFuerEhegatte, Nullable<bool> _zulagePartnerBeruecksichtigen)
            : base(_text)
        {
            VertragFuerEhegatte = _vertragFuerEhegatte;
            ZulagePartnerBeruecksichtigen = _zulagePartnerBeruecksichtigen;
        }
 
        /// <summary>
        /// Both flags stay null here, a combination that none of the three presets uses.
        /// </summary>
        protected BT_VertragFuerEhegatte()
        { 
            
        }

        #region Properties

        public Nullable<bool> VertragFuerEhegatte { get; set; }

        public Nullable<bool> ZulagePartnerBeruecksichtigen { get; set; }

        #endregion


        #region Attribute

        /// <summary>
        /// Each preset is a new instance on every access. Gewünscht sets both flags to true and
        /// NichtGewünscht sets both to false.
        /// </summary>
        public static BT_VertragFuerEhegatte Gewünscht
        {
            get
            {
                return new BT_VertragFuerEhegatte("gewünscht", true, true);
            }
        }

        public static BT_VertragFuerEhegatte NichtGewünscht          
        {
            get
            {
                return new BT_VertragFuerEhegatte("nicht gewünscht", false, false);
            }
        }

        public static BT_VertragFuerEhegatte Vorhanden
        {
            get
            {
                // This is the only preset whose flags differ: VertragFuerEhegatte is false while
                // ZulagePartnerBeruecksichtigen is true.
                return new BT_VertragFuerEhegatte("vorhanden", false, true);
            }
        }

        #endregion

        #region auf Basis der Attributeigenschaften generierte Funktionen

        /// <summary>
        /// Erzeugt einen Auswahleintrag zur Anzeige.
        /// </summary>
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            get
            {
                // Text serves as both key and display value, so two entries with the same text
                // could not be told apart.
                return new BT_AuswahlEintrag<string>(Text, Text);
            }
        }

        /// <summary>
        /// The order is Gewünscht, NichtGewünscht, Vorhanden, and each call yields new instances.
        /// </summary>
        public static IEnumerable<BT_VertragFuerEhegatte> Alle()
        {
            yield return Gewünscht;
            yield return NichtGewünscht;
            yield return Vorhanden;
        }

        #endregion


    }
}
