/*
 * Exposes the 17 BT_STE_UeberschussverwendungBasis members as BT_EnumItem objects and maps a
 * string back to one of them. Each static property builds a new item on every read, with Wert set
 * to the member and EnumTyp set to the enum type. GetEnumItem reads those properties one after
 * another and compares the input with each Wert text, returning a fresh item on the first match.
 * Nothing is stored between calls. Input that matches no member raises a BT_Exception.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    [BT_EnumKlasse()]
    public class BT_EnumUeberschussverwendungBasis : BT_EnumItem
    {
        /// <summary>
        /// The properties start at 07, and the members 00 to 06 follow after FallendeBonusrente_16.
        /// GetEnumItem tests them in this declared order, not in numeric order.
        /// </summary>
        public static  BT_EnumUeberschussverwendungBasis BonusTodesUndErlebensfall_07
        {
        	 get
        	  {
                 // Every getter here pairs its member with the same EnumTyp, so any item from this
                 // class reports BT_STE_UeberschussverwendungBasis as its enum type.
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.BonusTodesUndErlebensfall_07,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Beitragsverrechnung_08
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Beitragsverrechnung_08,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Sonstiges_09
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Sonstiges_09,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Bonusrente_10
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Bonusrente_10,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Schlussdividende_11
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Schlussdividende_11,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Investmentanlage_12
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Investmentanlage_12,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis KonstanteBonusrente_13
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.KonstanteBonusrente_13,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis DynamischeBonusrente_14
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.DynamischeBonusrente_14,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis TeildynamischeBonusrente_15
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.TeildynamischeBonusrente_15,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis FallendeBonusrente_16
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.FallendeBonusrente_16,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        /// <summary>
        /// Ansammlung_00 is eleventh in line. Looking up its text fails ten checks first, so the
        /// call builds twelve objects: eleven for comparisons and one for the return.
        /// </summary>
        public static  BT_EnumUeberschussverwendungBasis Ansammlung_00
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Ansammlung_00,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Laufzeitverkuerzung_01
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Laufzeitverkuerzung_01,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Summenerhoehung_02
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Summenerhoehung_02,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis LtVermoegensbildungsgesetz_03
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.LtVermoegensbildungsgesetz_03,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis Barauszahlung_04
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.Barauszahlung_04,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis BonusTodesfall_05
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.BonusTodesfall_05,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        public static  BT_EnumUeberschussverwendungBasis BonusErlebensfall_06
        {
        	 get
        	  {
                 return new BT_EnumUeberschussverwendungBasis()
                 {
                     Wert = BT_STE_UeberschussverwendungBasis.BonusErlebensfall_06,
                     EnumTyp = typeof(BT_STE_UeberschussverwendungBasis)
                 };
        	  }
        }
        
        /// <summary>
        /// Walks through the members in declared order, reading each property to get its Wert text
        /// and returning another fresh read of the first one that equals enumItem. Because each
        /// check allocates, the cost grows with a member's position. BonusTodesUndErlebensfall_07
        /// needs two objects, while BonusErlebensfall_06 needs eighteen. A new member needs its own
        /// check here, or its text is rejected.
        /// </summary>
        public static  BT_EnumItem GetEnumItem(string enumItem)
        {
            // The comparison is ordinal and case-sensitive. A value in another letter case, or
            // with extra spaces, is not found.
            if (enumItem == BonusTodesUndErlebensfall_07.Wert.ToString())
                return BonusTodesUndErlebensfall_07;
            if (enumItem == Beitragsverrechnung_08.Wert.ToString())
                return Beitragsverrechnung_08;
            if (enumItem == Sonstiges_09.Wert.ToString())
                return Sonstiges_09;
            if (enumItem == Bonusrente_10.Wert.ToString())
                return Bonusrente_10;
            if (enumItem == Schlussdividende_11.Wert.ToString())
                return Schlussdividende_11;
            if (enumItem == Investmentanlage_12.Wert.ToString())
                return Investmentanlage_12;
            if (enumItem == KonstanteBonusrente_13.Wert.ToString())
                return KonstanteBonusrente_13;
            if (enumItem == DynamischeBonusrente_14.Wert.ToString())
                return DynamischeBonusrente_14;
            if (enumItem == TeildynamischeBonusrente_15.Wert.ToString())
                return TeildynamischeBonusrente_15;
            if (enumItem == FallendeBonusrente_16.Wert.ToString())
                return FallendeBonusrente_16;
            if (enumItem == Ansammlung_00.Wert.ToString())
                return Ansammlung_00;
            if (enumItem == Laufzeitverkuerzung_01.Wert.ToString())
                return Laufzeitverkuerzung_01;
            if (enumItem == Summenerhoehung_02.Wert.ToString())
                return Summenerhoehung_02;
            if (enumItem == LtVermoegensbildungsgesetz_03.Wert.ToString())
                return LtVermoegensbildungsgesetz_03;
            if (enumItem == Barauszahlung_04.Wert.ToString())
                return Barauszahlung_04;
            if (enumItem == BonusTodesfall_05.Wert.ToString())
                return BonusTodesfall_05;
            // BonusErlebensfall_06 is checked last. An unknown string runs all 17 comparisons,
            // allocating 17 items, before the throw below.
            if (enumItem == BonusErlebensfall_06.Wert.ToString())
                return BonusErlebensfall_06;
            else
                throw new BT_Exception(BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem)));
        }
    }
}
