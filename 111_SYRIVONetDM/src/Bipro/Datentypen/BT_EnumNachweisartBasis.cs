/*
 * Provides the fourteen members of the BT_STE_NachweisartBasis enumeration as BT_EnumItem objects
 * and resolves strings back to them. Each static property builds a new item carrying the member as
 * Wert and the enum type as EnumTyp. GetEnumItem compares its argument with each property's
 * Wert.ToString() in declaration order and returns the first matching item. Otherwise it throws a
 * BT_Exception carrying an error-type message from BT_MeldungsFactory.
 */
namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    using global::SYRIVO.Net.Global;
    using global::SYRIVO.Net.Global.Meldung;
    using System;
    using SYRIVO.Net.DM.Basis;
using global::SYRIVO.Net.Global.Serialisierung;
    
    /// <summary>
    /// <para>Typ: Enumeration, EnumID: 3500032</para>
    /// 
    /// <para>Beschreibung: Der Wert im XML muss der EnumID entsprechen, 
    /// z.B. &lt;POSTKORB&gt;3309&lt;/POSTKORB&gt;</para>
    /// </summary>
    /// <remarks>
    /// Eltern: BT_Nachweisdaten
    /// </remarks>
    [BT_EnumKlasseAttribute]
    public class BT_EnumNachweisartBasis : BT_EnumItem
    {
        /// <summary>
        /// Properties are read-only and compute their item on each access, so no instance is cached
        /// and repeated reads of AgrarierBescheinigung_01 return separate, independent objects.
        /// </summary>
        public static BT_EnumNachweisartBasis AgrarierBescheinigung_01
        {
            get
            {
                // Wert and EnumTyp are set together in the initializer, and EnumTyp names
                // BT_STE_NachweisartBasis for every property in this class.
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.AgrarierBescheinigung_01, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis BeamtenBescheinigung_02
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.BeamtenBescheinigung_02, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis FormularZurUebertragung_03
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.FormularZurUebertragung_03, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis BesondereVereinbarung_04
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.BesondereVereinbarung_04, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis NachweisDerVorversicherung_05
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.NachweisDerVorversicherung_05, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis RechnungskopieZumNachweis_06
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.RechnungskopieZumNachweis_06, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis KopieDesFuehrerscheins_07
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.KopieDesFuehrerscheins_07, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis KopieDesKfzScheinsOder_08
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.KopieDesKfzScheinsOder_08, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis Beratungsverzichtserklaerung_09
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.Beratungsverzichtserklaerung_09, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis Risikoanalyse_10
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.Risikoanalyse_10, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis Beratungsprotokoll_11
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.Beratungsprotokoll_11, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis Empfangsbestaetigung_12
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.Empfangsbestaetigung_12, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        public static BT_EnumNachweisartBasis NachweisDesStatusAls_13
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.NachweisDesStatusAls_13, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }

        /// <summary>
        /// Last of the fourteen members. Adding a fifteenth requires a matching property here and a
        /// branch in GetEnumItem, otherwise its text is rejected with the exception.
        /// </summary>
        public static BT_EnumNachweisartBasis Sterbeurkunde_14
        {
            get
            {
                return new BT_EnumNachweisartBasis { Wert = BT_STE_NachweisartBasis.Sterbeurkunde_14, EnumTyp = typeof(BT_STE_NachweisartBasis) };
            }
        }
        
        /// <summary>
        /// Sucht nach einem definierten EnumItem zu einem gegebenen String.
        /// </summary>
		/// <param name="enumItem">Zu suchender EnumItem</param>
		/// <returns>Gefundene EnumItem. Wenn kein Item zu einer BT_Exception mit einer entsprechenden Meldung.</returns>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
            // Tests proceed in the same order as the properties and stop at the first equal text.
            // Example: input equal to Risikoanalyse_10.Wert.ToString() fails nine comparisons and
            // succeeds on the tenth. The method then returns a new Risikoanalyse_10 item, having
            // created eleven objects in total.
            if (enumItem == AgrarierBescheinigung_01.Wert.ToString())
            {
                return AgrarierBescheinigung_01;
            }
            if (enumItem == BeamtenBescheinigung_02.Wert.ToString())
            {
                return BeamtenBescheinigung_02;
            }
            if (enumItem == FormularZurUebertragung_03.Wert.ToString())
            {
                return FormularZurUebertragung_03;
            }
            if (enumItem == BesondereVereinbarung_04.Wert.ToString())
            {
                return BesondereVereinbarung_04;
            }
            if (enumItem == NachweisDerVorversicherung_05.Wert.ToString())
            {
                return NachweisDerVorversicherung_05;
            }
            if (enumItem == RechnungskopieZumNachweis_06.Wert.ToString())
            {
                return RechnungskopieZumNachweis_06;
            }
            if (enumItem == KopieDesFuehrerscheins_07.Wert.ToString())
            {
                return KopieDesFuehrerscheins_07;
            }
            // Each branch compares against the Wert of a freshly built item, so the cost of a
            // lookup grows with the position of the member in this list.
            if (enumItem == KopieDesKfzScheinsOder_08.Wert.ToString())
            {
                return KopieDesKfzScheinsOder_08;
            }
            if (enumItem == Beratungsverzichtserklaerung_09.Wert.ToString())
            {
                return Beratungsverzichtserklaerung_09;
            }
            if (enumItem == Risikoanalyse_10.Wert.ToString())
            {
                return Risikoanalyse_10;
            }
            if (enumItem == Beratungsprotokoll_11.Wert.ToString())
            {
                return Beratungsprotokoll_11;
            }
            if (enumItem == Empfangsbestaetigung_12.Wert.ToString())
            {
                return Empfangsbestaetigung_12;
            }
            if (enumItem == NachweisDesStatusAls_13.Wert.ToString())
            {
                return NachweisDesStatusAls_13;
            }
            // Final branch. With fourteen comparisons, a miss costs fourteen object creations
            // before the exception is built.
            if (enumItem == Sterbeurkunde_14.Wert.ToString())
            {
                return Sterbeurkunde_14;
            }
				// Reached when the argument, null included, matches none of the fourteen texts.
				// Comparison is ordinal and case-sensitive, so trailing spaces or other letter
				// case also lead here. The input fills the placeholder of the
				// EnummemberNichtGefunden resource text.
				string errorMessage = string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem);
				// The error-type BT_Meldung from the shared factory instance is wrapped in a
				// BT_Exception and thrown. No item is returned, so callers wanting a fallback for
				// unknown text must catch it.
				throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, errorMessage));
        }
    }
}
