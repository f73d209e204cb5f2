/*
 * Exposes each value of BT_STE_VersicherungssummeOderLeistungBasis as a static property that
 * builds a new BT_EnumItem-derived object, with that value in Wert and the type
 * BT_STE_VersicherungssummeOderLeistungBasis in EnumTyp. GetEnumItem goes the other way. It
 * compares an input string with the string form of each property's Wert, in a fixed order, and
 * returns a freshly built instance for the first match. Input that matches nothing raises a
 * BT_Exception made through the shared BT_MeldungsFactory. Nothing is cached, so the properties
 * and the lookup share no state. A value added to the property list must also get its own branch
 * in GetEnumItem, or its string cannot be turned back into an object.
 */
using System;
using SYRIVO.Net.Global;
using CalneDex.Specifications.Services.VelteNix.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;

namespace CalneDex.Specifications.Services.VelteNix.Bipro.Datentypen
{
    /// <summary>
    /// The 48 static properties below each build an instance with the parameterless constructor and
    /// then fill the inherited Wert and EnumTyp. They appear in the same order in which GetEnumItem
    /// tests them, so property and branch positions line up one to one.
    /// </summary>
    [BT_EnumKlasseAttribute()]
    public class BT_EnumVersicherungssummeOderLeistungBasis : BT_EnumItem
    {
        /// <summary>
        /// Each read of this property returns a new object. Two reads are therefore never the same
        /// reference, and changes made to one caller's object do not carry over to the next read.
        /// GetEnumItem tests this property first, so a matching string costs a single comparison.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantierteAblaufleistung
        {
            // The getter keeps no static field, so the whole construction is repeated on every
            // access, including each access made inside GetEnumItem.
            get
            {
                // The object initializer assigns Wert and EnumTyp only after the constructor has
                // finished, so any code in the BT_EnumItem constructor still sees both unset.
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  {
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantierteAblaufleistung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  }; 
            }
        }
        /// <summary>
        /// This property differs from GarantierteAblaufleistung only in the value placed in Wert.
        /// GetEnumItem tests it second.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamteAblaufleistung
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamteAblaufleistung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// GarantierteRente and GesamteRente repeat the Garantierte/Gesamte pairing of the two
        /// properties above. GetEnumItem tests them third and fourth.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantierteRente
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  {
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantierteRente,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  }; 
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamteRente
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamteRente, 
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Erlebensfallleistung is tested fifth in GetEnumItem, right after the four Ablaufleistung
        /// and Rente properties.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Erlebensfallleistung
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Erlebensfallleistung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// The three KH-prefixed properties, branches 6 to 8, hold values separate from the
        /// unprefixed DeckungssummePersonenschaden, DeckungssummeSachschaden and
        /// DeckungssummeVermoegensschaden, which are branches 16 to 18. As long as their Wert
        /// strings differ, GetEnumItem keeps each pair apart.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KHDeckungssummePersonenschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KHDeckungssummePersonenschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis KHDeckungssummeSachschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KHDeckungssummeSachschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis KHDeckungssummeVermoegensschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KHDeckungssummeVermoegensschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// The five KU-prefixed properties take GetEnumItem branches 9 through 13, in the order
        /// written here.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeTod
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeTod,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeInvaliditaet
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeTagegeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeTagegeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// GetEnumItem compares whole strings with ==. An input equal only to the
        /// Krankenhaustagegeld part of this property's string therefore does not select it. That
        /// input is instead matched at branch 38, by the Krankenhaustagegeld property.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeKrankenhaustagegeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeKrankenhaustagegeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// KUVersicherungssummeAnzahlPlaetze closes the KU group as branch 13. Nothing in this
        /// class attaches a count to it; the object carries only Wert and EnumTyp.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeAnzahlPlaetze
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeAnzahlPlaetze,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// The Garantierte/Gesamte pair for Todesfallleistung takes branches 14 and 15.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantierteTodesfallleistung
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamteTodesfallleistung
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamteTodesfallleistung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// The six Deckungssumme properties, branches 16 to 21, include combined names such as
        /// DeckungssummePersonenSachschaden. Each combined property is a single value in Wert, not
        /// a set of the single-damage values, so selecting it yields one object with one Wert.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummePersonenschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummeSachschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummeSachschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummeVermoegensschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummeVermoegensschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummePersonenSachschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummePersonenSachschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummeSachVermoegensschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummeSachVermoegensschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// DeckungssummePersonenSachVermoegensschaden is branch 21, the last of the Deckungssumme
        /// group. Its string is the longest of the group, but matching needs exact equality, so a
        /// shorter input never reaches it.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummePersonenSachVermoegensschaden
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummePersonenSachVermoegensschaden,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Erstrisikosumme is branch 22 in GetEnumItem.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Erstrisikosumme
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Erstrisikosumme,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Versicherungssumme (branch 23) is a value of its own. It is unrelated, as far as
        /// matching goes, to the KU-prefixed properties and to the three Versicherungssumme*
        /// properties at branches 25 to 27 whose names begin with it.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Versicherungssumme
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Versicherungssumme,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Hoechstentschaedigungssumme is branch 24, between Versicherungssumme and the three
        /// Versicherungssumme* variants.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Hoechstentschaedigungssumme
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// The Neuwert/Zeitwert trio, VersicherungssummeGleitenderNeuwert,
        /// VersicherungssummeNeuwert and VersicherungssummeZeitwert, takes branches 25 to 27 in
        /// that order.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis VersicherungssummeGleitenderNeuwert
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.VersicherungssummeGleitenderNeuwert,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis VersicherungssummeNeuwert
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.VersicherungssummeNeuwert,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis VersicherungssummeZeitwert
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Progression is branch 28. A string matching it has already failed 27 comparisons, each
        /// of which built a throwaway object.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Progression
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Progression,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// LeistungAbInvaliditaetsgrad, RentenzahlungBisAlter and
        /// EinmaligeLeistungBeiVollinvaliditaet take branches 29 to 31. None of them carries a
        /// threshold or age value; such numbers would have to live outside this object.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis LeistungAbInvaliditaetsgrad
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis RentenzahlungBisAlter
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.RentenzahlungBisAlter,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis EinmaligeLeistungBeiVollinvaliditaet
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.EinmaligeLeistungBeiVollinvaliditaet,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// KrankentagegeldNachAmbulanterOP (branch 32) is tested before Krankentagegeld (branch
        /// 37). The order does not matter for matching, because == requires the full string to be
        /// equal.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KrankentagegeldNachAmbulanterOP
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KrankentagegeldNachAmbulanterOP,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// LeistungAbTag is branch 33, and KrankenhaustagegeldMitGenesungsgeld is branch 34.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis LeistungAbTag
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.LeistungAbTag,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis KrankenhaustagegeldMitGenesungsgeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Blindenmonatsrente and ErweiterteGliedertaxe take branches 35 and 36.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Blindenmonatsrente
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Blindenmonatsrente,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis ErweiterteGliedertaxe
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.ErweiterteGliedertaxe,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Krankentagegeld, Krankenhaustagegeld, Pflegetagegeld and Kurtagegeld are branches 37 to
        /// 40 in GetEnumItem.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Krankentagegeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Krankentagegeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis Krankenhaustagegeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Krankenhaustagegeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis Pflegetagegeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Pflegetagegeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )   
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis Kurtagegeld
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Kurtagegeld,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// The Pflegerente level is part of the value itself, so each level is a separate property.
        /// The six properties take branches 41 to 46: Garantierte levels 1 to 3 first, then Gesamte
        /// levels 1 to 3.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantiertePflegerenteStufe1
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantiertePflegerenteStufe2
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantiertePflegerenteStufe3
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// GesamtePflegerenteStufe1 to Stufe3 follow the three Garantierte levels and take branches
        /// 44 to 46.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamtePflegerenteStufe1
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamtePflegerenteStufe2
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamtePflegerenteStufe3
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Sofortleistung is branch 47, the second to last.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Sofortleistung
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  { 
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Sofortleistung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }
        /// <summary>
        /// Werkstattbindung is the last property and the last branch, number 48. A string matching
        /// it passes 47 failed comparisons before returning.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Werkstattbindung
        {
            get
            {
                return new BT_EnumVersicherungssummeOderLeistungBasis()
                  {
                    Wert = BT_STE_VersicherungssummeOderLeistungBasis.Werkstattbindung,
                    EnumTyp = typeof ( BT_STE_VersicherungssummeOderLeistungBasis )
                  };
            }
        }

        /// <summary>
        /// Turns a string back into an instance by testing the 48 properties in order, using
        /// ordinal, case-sensitive string equality. The first match returns a new object, typed as
        /// BT_EnumItem, so callers cast it to BT_EnumVersicherungssummeOderLeistungBasis to use the
        /// derived type. Each test reads a property and so builds one object. The returned object
        /// is built by a further read.
        /// </summary>
        public static BT_EnumItem GetEnumItem(String enumItem)
        {
            // Both sides of a hit are fresh objects. One object is built to read Wert for the
            // comparison, and a second is built by the read in the return statement.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantierteAblaufleistung;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamteAblaufleistung;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantierteRente;
            }
            // Example: an input equal to GesamteRente.Wert.ToString() fails the three tests above
            // and returns here at the fourth. Along the way it builds four objects for the
            // comparisons and a fifth as the result.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamteRente;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Erlebensfallleistung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Erlebensfallleistung;
            }
            // An input that differs from a value's string only in letter case matches none of
            // these tests and ends in the exception at the bottom.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummePersonenschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummePersonenschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeSachschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeSachschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeVermoegensschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KHDeckungssummeVermoegensschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTod;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTagegeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeTagegeld;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeKrankenhaustagegeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeKrankenhaustagegeld;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeAnzahlPlaetze.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KUVersicherungssummeAnzahlPlaetze;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamteTodesfallleistung;
            }
            // If two properties ever produced the same Wert string, the earlier branch would
            // always win. For example, a KH value at branches 6 to 8 would shadow one tested here
            // at branches 16 to 18.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeVermoegensschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeVermoegensschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachVermoegensschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummeSachVermoegensschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachVermoegensschaden.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.DeckungssummePersonenSachVermoegensschaden;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Erstrisikosumme.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Erstrisikosumme;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Versicherungssumme;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme;
            }
            // Adding a value only as a property leaves its string unmatched here. A new property
            // needs its own branch before the exception, at any position, because matching is
            // exact.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeGleitenderNeuwert.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeGleitenderNeuwert;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeNeuwert.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeNeuwert;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Progression.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Progression;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.RentenzahlungBisAlter.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.RentenzahlungBisAlter;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.EinmaligeLeistungBeiVollinvaliditaet.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.EinmaligeLeistungBeiVollinvaliditaet;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KrankentagegeldNachAmbulanterOP.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KrankentagegeldNachAmbulanterOP;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.LeistungAbTag;
            }
            // KrankenhaustagegeldMitGenesungsgeld is tested at branch 34, before
            // Krankenhaustagegeld at branch 38. The input "Krankenhaustagegeld" still falls
            // through this test, because the strings are not equal.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Blindenmonatsrente.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Blindenmonatsrente;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.ErweiterteGliedertaxe.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.ErweiterteGliedertaxe;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Krankentagegeld;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Krankenhaustagegeld;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Pflegetagegeld;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Kurtagegeld.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Kurtagegeld;
            }
            // The six Pflegerente branches, 41 to 46, differ only in the prefix and level in the
            // value's string, so a wrong level digit in the input matches nothing.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3;
            }
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Sofortleistung;
            }
            // This is the final test. An input that matches no value has built 48 objects by this
            // point and falls through to the error below.
            if (enumItem == BT_EnumVersicherungssummeOderLeistungBasis.Werkstattbindung.Wert.ToString())
            {
                return BT_EnumVersicherungssummeOderLeistungBasis.Werkstattbindung;
            }

            // The message factory comes from the BT_Singleton holder, the same source the
            // validators in this folder use.
            BT_MeldungsFactory _meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
            // A null enumItem fails every test above and is formatted here as an empty string, so
            // the text ends after the space.
            string meldungsText = string.Format ( "EnummemberNichtGefunden {0}", enumItem );
            // The exception always carries severity Fehler. The method has no not-found return
            // value, so a caller that wants a soft failure has to catch BT_Exception.
            throw new BT_Exception ( _meldungsFactory.GetBT_Meldung ( BT_ST_Meldungsart.Fehler, null, meldungsText ) );
        }

    }

}
