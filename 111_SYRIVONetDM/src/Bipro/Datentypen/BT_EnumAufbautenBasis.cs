/*
 * Wraps every value of BT_STE_AufbautenBasis in a BT_EnumAufbautenBasis object, and turns text
 * back into such an object. Each static property builds a new instance on every read, with Wert
 * set to one member and EnumTyp set to typeof(BT_STE_AufbautenBasis). Nothing is cached, so the
 * class keeps no state and its members can be called in any order. GetEnumItem walks the 48
 * properties in declaration order, compares the given string with the string form of each Wert,
 * and returns the first one that is equal. Text that matches none of them leads to a BT_Exception
 * whose message comes from the message factory singleton.
 */
using System;
using System.Xml.Serialization;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Properties;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.Global.Serialisierung;
using SerializableAttribute = System.SerializableAttribute;

namespace SYRIVO.Net.DM.Bipro.Datentypen
{
    /// <summary>
    /// Item fürs Enum
    /// </summary>
    [BT_EnumKlasseAttribute]
	//Diese Klasse wurde durch ein Genertorprogramm generiert.

	public class BT_EnumAufbautenBasis : BT_EnumItem
    {
		
		/// <summary>
		/// GrundstellungOhneAngabe_00
		/// </summary>
		public static BT_EnumAufbautenBasis GrundstellungOhneAngabe_00 
		{
	        // Every read runs the object initializer again, so two reads of this property are
	        // never the same reference and ReferenceEquals between them is always false. The same
	        // holds for every property in this class, including the extra reads that GetEnumItem
	        // makes.
	        get
	        {
				// EnumTyp is set next to Wert so that an object held only as BT_EnumItem still
				// records which type its Wert belongs to. Every getter in this class passes the
				// same typeof here.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.GrundstellungOhneAngabe_00, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// AufzugBauSchraegMoebel_01
		/// </summary>
		public static BT_EnumAufbautenBasis AufzugBauSchraegMoebel_01 
		{
	        get
	        {
				// The braces are an object initializer: the parameterless constructor runs first,
				// and Wert and EnumTyp are assigned afterwards. Any logic in the constructor chain
				// therefore sees them still unassigned.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.AufzugBauSchraegMoebel_01, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Bootstransporter_02
		/// </summary>
		public static BT_EnumAufbautenBasis Bootstransporter_02 
		{
	        get
	        {
				// Nothing is stored in a field, so whatever a caller does with the returned
				// object, the next read starts again from a new instance with this Wert.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Bootstransporter_02, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// FahrzeugBefoerderungKfz_03
		/// </summary>
		public static BT_EnumAufbautenBasis FahrzeugBefoerderungKfz_03 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.FahrzeugBefoerderungKfz_03, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Glastransporter_04
		/// </summary>
		public static BT_EnumAufbautenBasis Glastransporter_04 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Glastransporter_04, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Kabeltransporter_05
		/// </summary>
		public static BT_EnumAufbautenBasis Kabeltransporter_05 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Kabeltransporter_05, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// LangmaterialNachlaeufer_06
		/// </summary>
		public static BT_EnumAufbautenBasis LangmaterialNachlaeufer_06 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.LangmaterialNachlaeufer_06, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Pferde-/Tier-/Viehtransporter_07
		/// </summary>
		public static BT_EnumAufbautenBasis PferdeTierViehtransporter_07 
		{
	        // The summary text, the property name and the assigned member can be spelled
	        // differently. GetEnumItem matches only against the string form of Wert, never against
	        // the summary or the property name.
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.PferdeTierViehtransporter_07, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Sportgeräte_08
		/// </summary>
		public static BT_EnumAufbautenBasis Sportgeraete_08 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Sportgeraete_08, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Verkehrsleittafel,Warnsignal_09
		/// </summary>
		public static BT_EnumAufbautenBasis VerkehrsleittafelWarnsignal_09 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.VerkehrsleittafelWarnsignal_09, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Plane und Spriegel_10
		/// </summary>
		public static BT_EnumAufbautenBasis PlaneUndSpriegel_10 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.PlaneUndSpriegel_10, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Plane und Spriegel,Ladegerät_11
		/// </summary>
		public static BT_EnumAufbautenBasis PlaneUndSpriegelLadegeraet_11 
		{
	        get
	        {
				// PlaneUndSpriegel_10 and PlaneUndSpriegelLadegeraet_11 are two separate members
				// with two separate lookup branches. No code here links a base entry to its
				// Ladegeraet variant.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.PlaneUndSpriegelLadegeraet_11, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// für Wechselaufbauten, ATL_15
		/// </summary>
		public static BT_EnumAufbautenBasis FuerWechselaufbautenATL_15 
		{
	        // The numeric suffixes are not consecutive: 11 is followed by 15, and 23 by 30. No
	        // code here computes or parses these numbers, so the gaps need no handling.
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.FuerWechselaufbautenATL_15, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Tieflader_16
		/// </summary>
		public static BT_EnumAufbautenBasis Tieflader_16 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Tieflader_16, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Kipper_20
		/// </summary>
		public static BT_EnumAufbautenBasis Kipper_20 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Kipper_20, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Kipper,Ladegerät_21
		/// </summary>
		public static BT_EnumAufbautenBasis KipperLadegeraet_21 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.KipperLadegeraet_21, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Kippmulde_22
		/// </summary>
		public static BT_EnumAufbautenBasis Kippmulde_22 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Kippmulde_22, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Abrollbehälter_23
		/// </summary>
		public static BT_EnumAufbautenBasis Abrollbehaelter_23 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Abrollbehaelter_23, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// geschlossener Kasten_30
		/// </summary>
		public static BT_EnumAufbautenBasis GeschlossenerKasten_30 
		{
	        // Four properties (30, 35, 40 and 41) share the same summary text. Each assigns its
	        // own member, and GetEnumItem tells them apart only through the string form of those
	        // members.
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.GeschlossenerKasten_30, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// geschlossener Kasten_35
		/// </summary>
		public static BT_EnumAufbautenBasis GeschlossenerKasten_35 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.GeschlossenerKasten_35, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// geschlossener Kasten_40
		/// </summary>
		public static BT_EnumAufbautenBasis GeschlossenerKasten_40 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.GeschlossenerKasten_40, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// geschlossener Kasten_41
		/// </summary>
		public static BT_EnumAufbautenBasis GeschlossenerKasten_41 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.GeschlossenerKasten_41, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// offener Kasten_45
		/// </summary>
		public static BT_EnumAufbautenBasis OffenerKasten_45 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.OffenerKasten_45, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// offener Kasten,Ladegerät_46
		/// </summary>
		public static BT_EnumAufbautenBasis OffenerKastenLadegeraet_46 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.OffenerKastenLadegeraet_46, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Plattform_47
		/// </summary>
		public static BT_EnumAufbautenBasis Plattform_47 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Plattform_47, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Plattform,Ladegerät_48
		/// </summary>
		public static BT_EnumAufbautenBasis PlattformLadegeraet_48 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.PlattformLadegeraet_48, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Tank-/Silofahrzeug_50
		/// </summary>
		public static BT_EnumAufbautenBasis TankSilofahrzeug_50 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.TankSilofahrzeug_50, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Wechseltank_51
		/// </summary>
		public static BT_EnumAufbautenBasis Wechseltank_51 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Wechseltank_51, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Selbstlader, Ladegerät für _60
		/// </summary>
		public static BT_EnumAufbautenBasis SelbstladerLadegeraetFuer_60 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.SelbstladerLadegeraetFuer_60, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Betontransportmischer_70
		/// </summary>
		public static BT_EnumAufbautenBasis Betontransportmischer_70 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Betontransportmischer_70, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Asphalt-/Teer-Kocher und -Verteiler_71
		/// </summary>
		public static BT_EnumAufbautenBasis AsphaltTeerKocherUnd_71 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.AsphaltTeerKocherUnd_71, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Betonmischer_72
		/// </summary>
		public static BT_EnumAufbautenBasis Betonmischer_72 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Betonmischer_72, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Beton-/Estrichpumpen,Hochdruckwasserstr_73
		/// </summary>
		public static BT_EnumAufbautenBasis BetonEstrichHochdruck_73 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.BetonEstrichHochdruck_73, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Dampf-/Sandstrahlreiniger_74
		/// </summary>
		public static BT_EnumAufbautenBasis DampfSandstrahlReiniger_74 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.DampfSandstrahlReiniger_74, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Förderband-/Siebanlage_75
		/// </summary>
		public static BT_EnumAufbautenBasis FoerderbandSiebanlage_75 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.FoerderbandSiebanlage_75, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Hebebühne_76
		/// </summary>
		public static BT_EnumAufbautenBasis Hebebuehne_76 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Hebebuehne_76, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Kompressor_77
		/// </summary>
		public static BT_EnumAufbautenBasis Kompressor_77 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Kompressor_77, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Kran-/Turmdrehkran und Abstützvorrichtun_78
		/// </summary>
		public static BT_EnumAufbautenBasis KranTurmdrehkran_78 
		{
	        get
	        {
				// The summary ends in a shortened word. Code in this class never reads summaries;
				// only the assigned member matters.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.KranTurmdrehkran_78, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Markierungsmaschine für Verkehrsflächen_79
		/// </summary>
		public static BT_EnumAufbautenBasis MarkierungsmaschineFuer_79 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.MarkierungsmaschineFuer_79, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Schweißgerät mit Generator_80
		/// </summary>
		public static BT_EnumAufbautenBasis SchweissgeraetGenerator_80 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.SchweissgeraetGenerator_80, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Silo-Entleergebläse_81
		/// </summary>
		public static BT_EnumAufbautenBasis Siloentleergeblaese_81 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Siloentleergeblaese_81, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Stromaggregat/Netzersatzanlage_82
		/// </summary>
		public static BT_EnumAufbautenBasis StromaggregatNetzersatzanlage_82 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.StromaggregatNetzersatzanlage_82, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Winde für Kabel-, Seilausbau_83
		/// </summary>
		public static BT_EnumAufbautenBasis WindeFuerKabelSeilAusbau_83 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.WindeFuerKabelSeilAusbau_83, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Sonstige_90
		/// </summary>
		public static BT_EnumAufbautenBasis Sonstige_90 
		{
	        get
	        {
				// Sonstige_90 and SonstigeAufbautenLadegeraet_92 are independent members like the
				// rest. Nothing in this class treats either one as a fallback, so unknown text
				// still throws instead of mapping here.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Sonstige_90, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Sonstige Aufbauten,Ladegerät_92
		/// </summary>
		public static BT_EnumAufbautenBasis SonstigeAufbautenLadegeraet_92 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.SonstigeAufbautenLadegeraet_92, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// ohne, fest installiertes_93
		/// </summary>
		public static BT_EnumAufbautenBasis OhneFestInstalliertes_93 
		{
	        get
	        {
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.OhneFestInstalliertes_93, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// mit, fest installiertem_94
		/// </summary>
		public static BT_EnumAufbautenBasis MitFestInstalliertem_94 
		{
	        get
	        {
				// OhneFestInstalliertes_93 and MitFestInstalliertem_94 are separate members.
				// Nothing here links the pair or checks that only one of them is chosen.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.MitFestInstalliertem_94, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    	
		
		/// <summary>
		/// Freitext_99
		/// </summary>
		public static BT_EnumAufbautenBasis Freitext_99 
		{
	        get
	        {
				// Freitext_99 is an ordinary member too: GetEnumItem returns it only for its exact
				// string, not for arbitrary text. A new member needs both a property like this one
				// and a matching check in GetEnumItem; without the check its text cannot be looked
				// up.
				return new BT_EnumAufbautenBasis(){Wert = BT_STE_AufbautenBasis.Freitext_99, EnumTyp = typeof(BT_STE_AufbautenBasis)};
            }
	    }
	    	    		

        /// <summary>
        /// Zugriff auf die Items anhand des strings
        /// </summary>
        public static BT_EnumItem GetEnumItem(string enumItem)
        {
			// Checks run top to bottom, and the method returns at the first equal string. String
			// == compares ordinally and is case-sensitive, so input that differs in case or has
			// extra spaces matches nothing. Example: text equal to
			// GrundstellungOhneAngabe_00.Wert.ToString() ends the search after one comparison.
			if (enumItem == GrundstellungOhneAngabe_00.Wert.ToString())
			{
				// The property is read a second time here, so the object returned is a fresh
				// instance with the same Wert, not the one just used for the comparison. A hit
				// therefore costs one more allocation.
				return GrundstellungOhneAngabe_00;
			}
		
			if (enumItem == AufzugBauSchraegMoebel_01.Wert.ToString())
			{
				// The declared return type is BT_EnumItem, but every branch returns a
				// BT_EnumAufbautenBasis. Callers that need the derived type can cast any returned
				// value without the cast failing.
				return AufzugBauSchraegMoebel_01;
			}
		
			if (enumItem == Bootstransporter_02.Wert.ToString())
			{
				return Bootstransporter_02;
			}
		
			if (enumItem == FahrzeugBefoerderungKfz_03.Wert.ToString())
			{
				return FahrzeugBefoerderungKfz_03;
			}
		
			if (enumItem == Glastransporter_04.Wert.ToString())
			{
				return Glastransporter_04;
			}
		
			if (enumItem == Kabeltransporter_05.Wert.ToString())
			{
				return Kabeltransporter_05;
			}
		
			if (enumItem == LangmaterialNachlaeufer_06.Wert.ToString())
			{
				return LangmaterialNachlaeufer_06;
			}
		
			if (enumItem == PferdeTierViehtransporter_07.Wert.ToString())
			{
				return PferdeTierViehtransporter_07;
			}
		
			if (enumItem == Sportgeraete_08.Wert.ToString())
			{
				return Sportgeraete_08;
			}
		
			if (enumItem == VerkehrsleittafelWarnsignal_09.Wert.ToString())
			{
				return VerkehrsleittafelWarnsignal_09;
			}
		
			// PlaneUndSpriegel_10 is tested before PlaneUndSpriegelLadegeraet_11. Because == needs
			// exact equality, a text that is a prefix of another cannot capture it, so the order
			// decides only between fully equal strings.
			if (enumItem == PlaneUndSpriegel_10.Wert.ToString())
			{
				return PlaneUndSpriegel_10;
			}
		
			if (enumItem == PlaneUndSpriegelLadegeraet_11.Wert.ToString())
			{
				return PlaneUndSpriegelLadegeraet_11;
			}
		
			// The input text is compared as a whole and no number is parsed out of it. What counts
			// is only whether the full text equals this member's string form.
			if (enumItem == FuerWechselaufbautenATL_15.Wert.ToString())
			{
				return FuerWechselaufbautenATL_15;
			}
		
			if (enumItem == Tieflader_16.Wert.ToString())
			{
				return Tieflader_16;
			}
		
			if (enumItem == Kipper_20.Wert.ToString())
			{
				return Kipper_20;
			}
		
			if (enumItem == KipperLadegeraet_21.Wert.ToString())
			{
				return KipperLadegeraet_21;
			}
		
			if (enumItem == Kippmulde_22.Wert.ToString())
			{
				return Kippmulde_22;
			}
		
			if (enumItem == Abrollbehaelter_23.Wert.ToString())
			{
				return Abrollbehaelter_23;
			}
		
			// The four GeschlossenerKasten tests follow one another. Text for
			// GeschlossenerKasten_41 first fails the tests for 30, 35 and 40, as well as every
			// test above them.
			if (enumItem == GeschlossenerKasten_30.Wert.ToString())
			{
				return GeschlossenerKasten_30;
			}
		
			if (enumItem == GeschlossenerKasten_35.Wert.ToString())
			{
				return GeschlossenerKasten_35;
			}
		
			if (enumItem == GeschlossenerKasten_40.Wert.ToString())
			{
				return GeschlossenerKasten_40;
			}
		
			if (enumItem == GeschlossenerKasten_41.Wert.ToString())
			{
				return GeschlossenerKasten_41;
			}
		
			if (enumItem == OffenerKasten_45.Wert.ToString())
			{
				return OffenerKasten_45;
			}
		
			if (enumItem == OffenerKastenLadegeraet_46.Wert.ToString())
			{
				return OffenerKastenLadegeraet_46;
			}
		
			if (enumItem == Plattform_47.Wert.ToString())
			{
				return Plattform_47;
			}
		
			if (enumItem == PlattformLadegeraet_48.Wert.ToString())
			{
				return PlattformLadegeraet_48;
			}
		
			if (enumItem == TankSilofahrzeug_50.Wert.ToString())
			{
				return TankSilofahrzeug_50;
			}
		
			if (enumItem == Wechseltank_51.Wert.ToString())
			{
				return Wechseltank_51;
			}
		
			// Text matching SelbstladerLadegeraetFuer_60 is found at the 29th test, after 28
			// misses. Each miss reads a property and so builds and discards one instance, and the
			// hit builds two more.
			if (enumItem == SelbstladerLadegeraetFuer_60.Wert.ToString())
			{
				return SelbstladerLadegeraetFuer_60;
			}
		
			if (enumItem == Betontransportmischer_70.Wert.ToString())
			{
				return Betontransportmischer_70;
			}
		
			if (enumItem == AsphaltTeerKocherUnd_71.Wert.ToString())
			{
				return AsphaltTeerKocherUnd_71;
			}
		
			if (enumItem == Betonmischer_72.Wert.ToString())
			{
				return Betonmischer_72;
			}
		
			if (enumItem == BetonEstrichHochdruck_73.Wert.ToString())
			{
				return BetonEstrichHochdruck_73;
			}
		
			if (enumItem == DampfSandstrahlReiniger_74.Wert.ToString())
			{
				return DampfSandstrahlReiniger_74;
			}
		
			if (enumItem == FoerderbandSiebanlage_75.Wert.ToString())
			{
				return FoerderbandSiebanlage_75;
			}
		
			if (enumItem == Hebebuehne_76.Wert.ToString())
			{
				return Hebebuehne_76;
			}
		
			if (enumItem == Kompressor_77.Wert.ToString())
			{
				return Kompressor_77;
			}
		
			if (enumItem == KranTurmdrehkran_78.Wert.ToString())
			{
				return KranTurmdrehkran_78;
			}
		
			if (enumItem == MarkierungsmaschineFuer_79.Wert.ToString())
			{
				return MarkierungsmaschineFuer_79;
			}
		
			if (enumItem == SchweissgeraetGenerator_80.Wert.ToString())
			{
				return SchweissgeraetGenerator_80;
			}
		
			if (enumItem == Siloentleergeblaese_81.Wert.ToString())
			{
				return Siloentleergeblaese_81;
			}
		
			if (enumItem == StromaggregatNetzersatzanlage_82.Wert.ToString())
			{
				return StromaggregatNetzersatzanlage_82;
			}
		
			if (enumItem == WindeFuerKabelSeilAusbau_83.Wert.ToString())
			{
				return WindeFuerKabelSeilAusbau_83;
			}
		
			if (enumItem == Sonstige_90.Wert.ToString())
			{
				return Sonstige_90;
			}
		
			if (enumItem == SonstigeAufbautenLadegeraet_92.Wert.ToString())
			{
				return SonstigeAufbautenLadegeraet_92;
			}
		
			if (enumItem == OhneFestInstalliertes_93.Wert.ToString())
			{
				return OhneFestInstalliertes_93;
			}
		
			if (enumItem == MitFestInstalliertem_94.Wert.ToString())
			{
				return MitFestInstalliertem_94;
			}
		
			// Freitext_99 is the 48th and last test, so its text costs 48 comparisons and 49
			// instances before a result comes back.
			if (enumItem == Freitext_99.Wert.ToString())
			{
				return Freitext_99;
			}
		
            // Reached only when all 48 comparisons failed. A null input lands here too, because
            // null never equals a non-null string. A miss always builds 48 instances before the
            // exception is created.
            var factory = BT_Singleton<BT_MeldungsFactory>.Instance;
            // The resource string serves as the format and the input is its only argument.
            // String.Format writes a null argument as empty text, so a null input does not fail
            // here.
            var meldungsText = String.Format(Resources.EnummemberNichtGefunden, enumItem);
            // The method never returns null: it either returns a matching item or throws. The
            // exception carries Meldungsart Fehler, with null passed as the second argument of
            // GetBT_Meldung.
            throw new BT_Exception(factory.GetBT_Meldung(BT_ST_Meldungsart.Fehler, null, meldungsText));
        }
    }
}
