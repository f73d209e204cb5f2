/*
 * Exposes the BT_STE_StellungImBerufBasis members as BT_EnumItem objects, one static property per
 * member, and maps a string back to the matching item. Each property getter builds a new instance
 * whose Wert holds the member and whose EnumTyp holds the enum type. GetEnumItem calls those same
 * getters, first to get the text it compares against and then to build its result. Nothing is
 * cached or shared between calls, so no setup or call order is needed. A string that matches no
 * member ends in a BT_Exception rather than a null result.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Wert and EnumTyp are not declared here, so they come from the BT_EnumItem base. This class
    /// adds only the named values and the lookup, and GetEnumItem hands its result back typed as
    /// that base class.
    /// </summary>
    [BT_EnumKlasse()]
    public class BT_EnumStellungImBerufBasis : BT_EnumItem
    {
        /// <summary>
        /// Each read of a property allocates a new object, so two reads of Unbekannt_00 never
        /// return the same reference. A reference comparison between them is always false, and a
        /// change made to one returned item is not seen by later reads.
        /// </summary>
        public static  BT_EnumStellungImBerufBasis Unbekannt_00
        {
        	 get
        	  {
                 // Every property in this class sets EnumTyp to the same enum type, so the item
                 // itself records which enum its Wert belongs to.
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Unbekannt_00,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Angestellter_01
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Angestellter_01,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Arbeiter_02
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Arbeiter_02,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Beamter_03
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Beamter_03,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Selbststaendiger_04
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Selbststaendiger_04,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Freiberufler_05
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Freiberufler_05,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis RentnerPensionaer_06
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.RentnerPensionaer_06,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Schueler_07
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Schueler_07,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis HausfrauMann_08
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.HausfrauMann_08,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Arbeitsloser_09
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Arbeitsloser_09,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Bundeswehrbeschaeftigter_10
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Bundeswehrbeschaeftigter_10,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Trainee_11
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Trainee_11,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis FreierMitarbeiter_12
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.FreierMitarbeiter_12,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis InWeiterbildung_13
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.InWeiterbildung_13,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis UnbeschaeftigerNicht_14
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.UnbeschaeftigerNicht_14,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Erwerbsunfaehiger_15
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Erwerbsunfaehiger_15,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Student_16
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Student_16,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Auszubildender_17
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Auszubildender_17,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Wehrpflichtiger_18
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Wehrpflichtiger_18,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Zivildienstleistender_19
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Zivildienstleistender_19,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Beamtenanwaerter_20
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Beamtenanwaerter_20,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis MedizinerImPraktischen_21
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.MedizinerImPraktischen_21,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis Praktikant_22
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Praktikant_22,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        public static  BT_EnumStellungImBerufBasis AngestellteRImOeffentlichen_23
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.AngestellteRImOeffentlichen_23,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        /// <summary>
        /// The suffix jumps from 23 to 99 here. GetEnumItem checks this member last, so any string
        /// that matches nothing goes through all 25 comparisons before it throws.
        /// </summary>
        public static  BT_EnumStellungImBerufBasis Sonstiges_99
        {
        	 get
        	  {
                 return new BT_EnumStellungImBerufBasis()
                 {
                     Wert = BT_STE_StellungImBerufBasis.Sonstiges_99,
                     EnumTyp = typeof(BT_STE_StellungImBerufBasis)
                 };
        	  }
        }
        
        /// <summary>
        /// Finds the item whose Wert text equals enumItem. It tests the members in declaration
        /// order and returns on the first hit. Each test reads a getter, so every comparison
        /// allocates an item, and a hit allocates one more for the return value. For example, for
        /// the text of Beamter_03 the checks for 00, 01 and 02 fail and the fourth matches, so five
        /// objects are created in total. The match uses only Wert.ToString(), never the property
        /// name.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            // C# string == is ordinal and case-sensitive. Input that differs from the Wert text
            // only in letter case or surrounding spaces does not match and ends in the exception.
            if (enumItem == Unbekannt_00.Wert.ToString())
                return Unbekannt_00;
            if (enumItem == Angestellter_01.Wert.ToString())
                return Angestellter_01;
            if (enumItem == Arbeiter_02.Wert.ToString())
                return Arbeiter_02;
            if (enumItem == Beamter_03.Wert.ToString())
                return Beamter_03;
            if (enumItem == Selbststaendiger_04.Wert.ToString())
                return Selbststaendiger_04;
            if (enumItem == Freiberufler_05.Wert.ToString())
                return Freiberufler_05;
            if (enumItem == RentnerPensionaer_06.Wert.ToString())
                return RentnerPensionaer_06;
            if (enumItem == Schueler_07.Wert.ToString())
                return Schueler_07;
            if (enumItem == HausfrauMann_08.Wert.ToString())
                return HausfrauMann_08;
            if (enumItem == Arbeitsloser_09.Wert.ToString())
                return Arbeitsloser_09;
            if (enumItem == Bundeswehrbeschaeftigter_10.Wert.ToString())
                return Bundeswehrbeschaeftigter_10;
            if (enumItem == Trainee_11.Wert.ToString())
                return Trainee_11;
            if (enumItem == FreierMitarbeiter_12.Wert.ToString())
                return FreierMitarbeiter_12;
            if (enumItem == InWeiterbildung_13.Wert.ToString())
                return InWeiterbildung_13;
            if (enumItem == UnbeschaeftigerNicht_14.Wert.ToString())
                return UnbeschaeftigerNicht_14;
            if (enumItem == Erwerbsunfaehiger_15.Wert.ToString())
                return Erwerbsunfaehiger_15;
            if (enumItem == Student_16.Wert.ToString())
                return Student_16;
            if (enumItem == Auszubildender_17.Wert.ToString())
                return Auszubildender_17;
            if (enumItem == Wehrpflichtiger_18.Wert.ToString())
                return Wehrpflichtiger_18;
            if (enumItem == Zivildienstleistender_19.Wert.ToString())
                return Zivildienstleistender_19;
            if (enumItem == Beamtenanwaerter_20.Wert.ToString())
                return Beamtenanwaerter_20;
            if (enumItem == MedizinerImPraktischen_21.Wert.ToString())
                return MedizinerImPraktischen_21;
            if (enumItem == Praktikant_22.Wert.ToString())
                return Praktikant_22;
            // Adding a member means adding a property and also a check here. Without the check,
            // GetEnumItem throws for the new member's text even though its property exists.
            if (enumItem == AngestellteRImOeffentlichen_23.Wert.ToString())
                return AngestellteRImOeffentlichen_23;
            // If two members ever produced the same Wert text, the earlier check would always win,
            // and the later member could never be returned from here.
            if (enumItem == Sonstiges_99.Wert.ToString())
                return Sonstiges_99;
            else
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
