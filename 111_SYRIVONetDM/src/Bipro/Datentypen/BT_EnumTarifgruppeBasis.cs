/*
 * Provides the four BT_STE_TarifgruppeBasis members as BT_EnumItem objects and turns a string back
 * into one of them. Each static getter builds a new item on every read. GetEnumItem compares the
 * input against each item's Wert text in turn and throws a BT_Exception when none matches.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumTarifgruppeBasis : BT_EnumItem
    {
        /// <summary>
        /// These suffixes are letters rather than numbers. The lookup ignores property names and
        /// matches only on the Wert text.
        /// </summary>
        public static  BT_EnumTarifgruppeBasis Normal_N
        {
        	 get
        	  {
                 return new BT_EnumTarifgruppeBasis()
                 {
                     Wert = BT_STE_TarifgruppeBasis.Normal_N,
                     EnumTyp = typeof(BT_STE_TarifgruppeBasis)
                 };
        	  }
        }
        public static  BT_EnumTarifgruppeBasis Agrarier_A
        {
        	 get
        	  {
                 return new BT_EnumTarifgruppeBasis()
                 {
                     Wert = BT_STE_TarifgruppeBasis.Agrarier_A,
                     EnumTyp = typeof(BT_STE_TarifgruppeBasis)
                 };
        	  }
        }
        public static  BT_EnumTarifgruppeBasis BeamteOeffentlicherDienst_B
        {
        	 get
        	  {
                 return new BT_EnumTarifgruppeBasis()
                 {
                     Wert = BT_STE_TarifgruppeBasis.BeamteOeffentlicherDienst_B,
                     EnumTyp = typeof(BT_STE_TarifgruppeBasis)
                 };
        	  }
        }
        public static  BT_EnumTarifgruppeBasis BeamteAufLebenzeit_L
        {
        	 get
        	  {
                 return new BT_EnumTarifgruppeBasis()
                 {
                     Wert = BT_STE_TarifgruppeBasis.BeamteAufLebenzeit_L,
                     EnumTyp = typeof(BT_STE_TarifgruppeBasis)
                 };
        	  }
        }
        
        /// <summary>
        /// At most five objects are built per call: up to four for the checks and one for the
        /// return. A miss builds four and then throws. The comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            if (enumItem == Normal_N.Wert.ToString())
                return Normal_N;
            if (enumItem == Agrarier_A.Wert.ToString())
                return Agrarier_A;
            if (enumItem == BeamteOeffentlicherDienst_B.Wert.ToString())
                return BeamteOeffentlicherDienst_B;
            if (enumItem == BeamteAufLebenzeit_L.Wert.ToString())
                return BeamteAufLebenzeit_L;
            else
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
