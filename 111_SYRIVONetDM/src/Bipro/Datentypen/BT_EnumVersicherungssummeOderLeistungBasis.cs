/*
 * Represents one closed set of sum-or-benefit kinds as objects. Each static property builds a new
 * instance whose Wert is the like-named BT_STE_VersicherungssummeOderLeistungBasis member and
 * whose EnumTyp is that type. GetEnumItem turns text back into such an item. It tests the input
 * against the string form of each property's Wert in declaration order and returns a new instance
 * for the first equal one. Nothing is cached, so every property read and every lookup test
 * allocates. The property list and the lookup chain must be kept in step by hand, because a member
 * with a getter but no branch can never be found from text.
 */
using System;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SYRIVO.Net.DM.Basis;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Carries the BT_EnumKlasse attribute just as BT_EnumVermittlerrolleSchluesselBasis does; no
    /// method in this class reads it.
    /// </summary>
    [BT_EnumKlasse]
	public class BT_EnumVersicherungssummeOderLeistungBasis : BT_EnumItem
	{
		#region Enummember

        /// <summary>
        /// Every member getter has one shape: an object initializer on a new instance sets Wert to
        /// the like-named BT_STE member and EnumTyp to typeof that type. Because nothing is stored,
        /// reading GarantierteAblaufleistung twice gives two objects for which ReferenceEquals is
        /// false. Changing Wert or EnumTyp on one returned object never shows up in the next read.
        /// A new member needs a getter of this shape plus its own branch in GetEnumItem; a getter
        /// without a branch can be read but never looked up from text.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantierteAblaufleistung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantierteAblaufleistung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Second in the lookup chain: text equal to its Wert string fails one test and passes the
        /// second. That costs three allocations, two for the tests and one for the returned item.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamteAblaufleistung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamteAblaufleistung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantierteRente
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantierteRente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Fourth in the chain, so a matching input for GesamteRente is compared with four Wert
        /// strings. It triggers five instance creations, four for the tests and one for the result.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamteRente
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamteRente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Erlebensfallleistung is fifth; its lookup creates six instances, five during the tests
        /// and one when returning.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Erlebensfallleistung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Erlebensfallleistung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// The KH members and the plain Deckungssumme members declared later carry different Wert
        /// values despite similar names. GetEnumItem separates them only by exact string equality,
        /// so text must match one string form character for character.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KHDeckungssummePersonenschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KHDeckungssummePersonenschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KHDeckungssummeSachschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KHDeckungssummeSachschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KHDeckungssummeVermoegensschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KHDeckungssummeVermoegensschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// The five KU getters differ only in the BT_STE member they assign. EnumTyp is the same
        /// type for every getter in the class, so EnumTyp alone cannot tell any two items apart.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeTod
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeTod, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeInvaliditaet
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeInvaliditaet, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeTagegeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeTagegeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeKrankenhaustagegeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeKrankenhaustagegeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KUVersicherungssummeAnzahlPlaetze
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KUVersicherungssummeAnzahlPlaetze, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// GarantierteTodesfallleistung and GesamteTodesfallleistung are 14th and 15th in the
        /// chain. Their positions affect only how many tests and allocations a lookup costs, not
        /// which item it returns, as long as every Wert string is distinct.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantierteTodesfallleistung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantierteTodesfallleistung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamteTodesfallleistung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamteTodesfallleistung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Each combined Deckungssumme name is a getter of its own that assigns one Wert.
        /// GetEnumItem matches one string to one member and offers no way to assemble an item from
        /// several inputs.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummePersonenschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummePersonenschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummeSachschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummeSachschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummeVermoegensschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummeVermoegensschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// DeckungssummePersonenSachschaden, DeckungssummeSachVermoegensschaden and
        /// DeckungssummePersonenSachVermoegensschaden each need their own branch in GetEnumItem;
        /// none is derived from the single-damage members.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummePersonenSachschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummePersonenSachschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummeSachVermoegensschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummeSachVermoegensschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis DeckungssummePersonenSachVermoegensschaden
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.DeckungssummePersonenSachVermoegensschaden, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Versicherungssumme's name is a prefix of the following Versicherungssumme… names, and it
        /// is tested before them. That does not matter, because == compares whole strings rather
        /// than starts.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Erstrisikosumme
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Erstrisikosumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Versicherungssumme
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Versicherungssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Hoechstentschaedigungssumme
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Hoechstentschaedigungssumme, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis VersicherungssummeGleitenderNeuwert
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.VersicherungssummeGleitenderNeuwert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// VersicherungssummeNeuwert and VersicherungssummeZeitwert are separate members, not
        /// settings of one item; an item carries the single Wert chosen when its getter builds it.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis VersicherungssummeNeuwert
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.VersicherungssummeNeuwert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis VersicherungssummeZeitwert
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.VersicherungssummeZeitwert, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// From Progression to the end, getters and lookup branches keep the same order. This makes
        /// each branch easy to pair with its getter when members are added or removed.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Progression
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Progression, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis LeistungAbInvaliditaetsgrad
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.LeistungAbInvaliditaetsgrad, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis RentenzahlungBisAlter
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.RentenzahlungBisAlter, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis EinmaligeLeistungBeiVollinvaliditaet
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.EinmaligeLeistungBeiVollinvaliditaet, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// KrankentagegeldNachAmbulanterOP is declared and tested before Krankentagegeld. Text for
        /// Krankentagegeld still passes it unmatched, because string == requires equal length and
        /// characters, not a shared start.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis KrankentagegeldNachAmbulanterOP
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KrankentagegeldNachAmbulanterOP, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis LeistungAbTag
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.LeistungAbTag, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis KrankenhaustagegeldMitGenesungsgeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.KrankenhaustagegeldMitGenesungsgeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Blindenmonatsrente
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Blindenmonatsrente, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis ErweiterteGliedertaxe
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.ErweiterteGliedertaxe, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Krankentagegeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Krankentagegeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Krankenhaustagegeld is a separate getter from KrankenhaustagegeldMitGenesungsgeld and
        /// KUVersicherungssummeKrankenhaustagegeld. Each returns its own Wert, and GetEnumItem
        /// picks among them only by the exact string.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Krankenhaustagegeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Krankenhaustagegeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Pflegetagegeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Pflegetagegeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Kurtagegeld
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Kurtagegeld, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// The Stufe number is part of each member's identity. Three levels in Garantierte and
        /// Gesamte variants make six separate getters with no level parameter, so a new level means
        /// two new getters and two new branches.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantiertePflegerenteStufe1
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe1, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantiertePflegerenteStufe2
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe2, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GarantiertePflegerenteStufe3
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GarantiertePflegerenteStufe3, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamtePflegerenteStufe1
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe1, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamtePflegerenteStufe2
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe2, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis GesamtePflegerenteStufe3
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.GesamtePflegerenteStufe3, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        public static BT_EnumVersicherungssummeOderLeistungBasis Sofortleistung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Sofortleistung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        /// <summary>
        /// Werkstattbindung is the 48th and last getter. Text matching it goes through 47 failed
        /// tests and one passing test, creating 49 instances in all.
        /// </summary>
        public static BT_EnumVersicherungssummeOderLeistungBasis Werkstattbindung
        {
          get { return new BT_EnumVersicherungssummeOderLeistungBasis() {Wert = BT_STE_VersicherungssummeOderLeistungBasis.Werkstattbindung, EnumTyp = typeof(BT_STE_VersicherungssummeOderLeistungBasis)}; }
        } 
        #endregion

		
      /// <summary>
      /// Maps text back to an item and never returns null. It either returns a new instance of this
      /// class, typed as BT_EnumItem so a caller wanting the subclass must cast, or it throws. Work
      /// grows with position: two allocations for the first member, 49 for the last, and 48 for
      /// text that matches nothing.
      /// </summary>
      public static BT_EnumItem GetEnumItem(string enumItem)
      {        
        // Each test reads a getter, so it builds a throwaway instance only to call
        // Wert.ToString(). String == is ordinal and case-sensitive, and the input is not trimmed,
        // so text differing from a string form in case or surrounding spaces fails every test. A
        // null enumItem raises nothing at these comparisons, since string == accepts null
        // operands, and it falls through to the throw.
        if (enumItem == GarantierteAblaufleistung.Wert.ToString())
        {
          return GarantierteAblaufleistung;
        } 
        if (enumItem == GesamteAblaufleistung.Wert.ToString())
        {
          return GesamteAblaufleistung;
        } 
        if (enumItem == GarantierteRente.Wert.ToString())
        {
          return GarantierteRente;
        } 
        if (enumItem == GesamteRente.Wert.ToString())
        {
          return GesamteRente;
        } 
        if (enumItem == Erlebensfallleistung.Wert.ToString())
        {
          return Erlebensfallleistung;
        } 
        // A matched branch reads the getter again rather than reusing the object built for its
        // test, so the returned item is a different object from the one compared.
        if (enumItem == KHDeckungssummePersonenschaden.Wert.ToString())
        {
          return KHDeckungssummePersonenschaden;
        } 
        if (enumItem == KHDeckungssummeSachschaden.Wert.ToString())
        {
          return KHDeckungssummeSachschaden;
        } 
        if (enumItem == KHDeckungssummeVermoegensschaden.Wert.ToString())
        {
          return KHDeckungssummeVermoegensschaden;
        } 
        if (enumItem == KUVersicherungssummeTod.Wert.ToString())
        {
          return KUVersicherungssummeTod;
        } 
        if (enumItem == KUVersicherungssummeInvaliditaet.Wert.ToString())
        {
          return KUVersicherungssummeInvaliditaet;
        } 
        if (enumItem == KUVersicherungssummeTagegeld.Wert.ToString())
        {
          return KUVersicherungssummeTagegeld;
        } 
        if (enumItem == KUVersicherungssummeKrankenhaustagegeld.Wert.ToString())
        {
          return KUVersicherungssummeKrankenhaustagegeld;
        } 
        if (enumItem == KUVersicherungssummeAnzahlPlaetze.Wert.ToString())
        {
          return KUVersicherungssummeAnzahlPlaetze;
        } 
        if (enumItem == GarantierteTodesfallleistung.Wert.ToString())
        {
          return GarantierteTodesfallleistung;
        } 
        if (enumItem == GesamteTodesfallleistung.Wert.ToString())
        {
          return GesamteTodesfallleistung;
        } 
        // The KH tests run before these Deckungssumme tests. If two members ever shared a string
        // form, the earlier test would win and the later member could not be reached from text.
        if (enumItem == DeckungssummePersonenschaden.Wert.ToString())
        {
          return DeckungssummePersonenschaden;
        } 
        if (enumItem == DeckungssummeSachschaden.Wert.ToString())
        {
          return DeckungssummeSachschaden;
        } 
        if (enumItem == DeckungssummeVermoegensschaden.Wert.ToString())
        {
          return DeckungssummeVermoegensschaden;
        } 
        if (enumItem == DeckungssummePersonenSachschaden.Wert.ToString())
        {
          return DeckungssummePersonenSachschaden;
        } 
        if (enumItem == DeckungssummeSachVermoegensschaden.Wert.ToString())
        {
          return DeckungssummeSachVermoegensschaden;
        } 
        if (enumItem == DeckungssummePersonenSachVermoegensschaden.Wert.ToString())
        {
          return DeckungssummePersonenSachVermoegensschaden;
        } 
        // Erstrisikosumme is 22nd, so reaching it takes 22 tests; the chain never skips by group,
        // so all KH, KU and earlier Deckungssumme tests always run first.
        if (enumItem == Erstrisikosumme.Wert.ToString())
        {
          return Erstrisikosumme;
        } 
        if (enumItem == Versicherungssumme.Wert.ToString())
        {
          return Versicherungssumme;
        } 
        if (enumItem == Hoechstentschaedigungssumme.Wert.ToString())
        {
          return Hoechstentschaedigungssumme;
        } 
        if (enumItem == VersicherungssummeGleitenderNeuwert.Wert.ToString())
        {
          return VersicherungssummeGleitenderNeuwert;
        } 
        if (enumItem == VersicherungssummeNeuwert.Wert.ToString())
        {
          return VersicherungssummeNeuwert;
        } 
        if (enumItem == VersicherungssummeZeitwert.Wert.ToString())
        {
          return VersicherungssummeZeitwert;
        } 
        // Returning ends the scan at once, so no later test runs after a match and later getters
        // are not touched.
        if (enumItem == Progression.Wert.ToString())
        {
          return Progression;
        } 
        if (enumItem == LeistungAbInvaliditaetsgrad.Wert.ToString())
        {
          return LeistungAbInvaliditaetsgrad;
        } 
        if (enumItem == RentenzahlungBisAlter.Wert.ToString())
        {
          return RentenzahlungBisAlter;
        } 
        if (enumItem == EinmaligeLeistungBeiVollinvaliditaet.Wert.ToString())
        {
          return EinmaligeLeistungBeiVollinvaliditaet;
        } 
        if (enumItem == KrankentagegeldNachAmbulanterOP.Wert.ToString())
        {
          return KrankentagegeldNachAmbulanterOP;
        } 
        if (enumItem == LeistungAbTag.Wert.ToString())
        {
          return LeistungAbTag;
        } 
        if (enumItem == KrankenhaustagegeldMitGenesungsgeld.Wert.ToString())
        {
          return KrankenhaustagegeldMitGenesungsgeld;
        } 
        if (enumItem == Blindenmonatsrente.Wert.ToString())
        {
          return Blindenmonatsrente;
        } 
        if (enumItem == ErweiterteGliedertaxe.Wert.ToString())
        {
          return ErweiterteGliedertaxe;
        } 
        if (enumItem == Krankentagegeld.Wert.ToString())
        {
          return Krankentagegeld;
        } 
        if (enumItem == Krankenhaustagegeld.Wert.ToString())
        {
          return Krankenhaustagegeld;
        } 
        if (enumItem == Pflegetagegeld.Wert.ToString())
        {
          return Pflegetagegeld;
        } 
        if (enumItem == Kurtagegeld.Wert.ToString())
        {
          return Kurtagegeld;
        } 
        // The six Pflegerente tests follow getter order, Garantierte levels 1 to 3 before Gesamte
        // levels 1 to 3. For GesamtePflegerenteStufe3, the 46th member, a lookup allocates 47
        // instances.
        if (enumItem == GarantiertePflegerenteStufe1.Wert.ToString())
        {
          return GarantiertePflegerenteStufe1;
        } 
        if (enumItem == GarantiertePflegerenteStufe2.Wert.ToString())
        {
          return GarantiertePflegerenteStufe2;
        } 
        if (enumItem == GarantiertePflegerenteStufe3.Wert.ToString())
        {
          return GarantiertePflegerenteStufe3;
        } 
        if (enumItem == GesamtePflegerenteStufe1.Wert.ToString())
        {
          return GesamtePflegerenteStufe1;
        } 
        if (enumItem == GesamtePflegerenteStufe2.Wert.ToString())
        {
          return GesamtePflegerenteStufe2;
        } 
        if (enumItem == GesamtePflegerenteStufe3.Wert.ToString())
        {
          return GesamtePflegerenteStufe3;
        } 
        if (enumItem == Sofortleistung.Wert.ToString())
        {
          return Sofortleistung;
        } 
        // This is the last branch; any input that gets past it has been compared with all 48
        // string forms.
        if (enumItem == Werkstattbindung.Wert.ToString())
        {
          return Werkstattbindung;
        } 
        // Reached only when no branch matched, including null and text differing in case or
        // spacing. The factory comes from BT_Singleton, and the message text is the
        // EnummemberNichtGefunden resource format with the input as its only argument. For null
        // input, string.Format renders that argument as empty text. Unknown text therefore never
        // yields null or a default item.
        throw new BT_Exception(
            BT_Singleton<BT_MeldungsFactory>.Instance.GetBT_Meldung(
                BT_ST_Meldungsart.Fehler,
                null,
                string.Format(Properties.Resources.EnummemberNichtGefunden, enumItem))
                );       
      }
	}
}
