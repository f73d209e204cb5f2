/*
 * Adds extra members to five base enum-item classes (Tarifgeneration, Tarifgruppe, SF-Klasse KFV,
 * SF-Klasse KH, Variante), each member backed by a value of a matching BT_STE_ enum type. Every
 * member is a static property whose getter builds a new instance holding that enum value in Wert
 * and the enum's type in EnumTyp. Each class's GetEnumItem maps a string from the BiPro XML to an
 * item by comparing it with Wert.ToString() of its own members in turn. If none matches, it passes
 * the same string on to the base class's GetEnumItem, so base members stay reachable through the
 * extended class. A new member needs both a property and a check in that class's GetEnumItem, or
 * lookups by string will never find it.
 */
using System;

using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Serialisierung;

namespace SYRIVO.Net.DM.Zendelio.Kraftfahrt
{
    #region BT_EnumTarifgenerationErweitert

    /// <summary>
    /// Tarifgeneration
    /// Die Informationen werden nicht als Codes, sondern als einfache Textelemente übertragen:
    /// 200903_200903 Bedingungswerk ab 03/2009 mit Gültigkeit alt und neu ab 03/2009 
    /// 200905_200905 Bedingungswerk ab 05/2009 mit Gültigkeit alt und neu ab 05/2009 
    /// 200907_200907 Bedingungswerk ab 07/2009 mit Gültigkeit alt und neu ab 07/2009 
    /// 201001_201001 Bedingungswerk ab 01/2010 mit Gültigkeit alt und neu ab 01/2010 
    /// 201003_201003 Bedingungswerk ab 03/2010 mit Gültigkeit alt und neu ab 03/2010 
    /// 201010_201010 Bedingungswerk ab 10/2010 mit Gültigkeit alt und neu ab 10/2010 
    /// 201101_201101 Bedingungswerk ab 01/2011 mit Gültigkeit alt und neu ab 01/2011
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumTarifgenerationErweitert : BT_EnumTarifgenerationBasis
    {
        /// <summary>
        /// Each of these properties is a factory, not a cached field: every read runs the getter
        /// and returns a new object, so two reads of K200903_200903 give two distinct instances
        /// that carry the same Wert and EnumTyp.
        /// </summary>
        public static @BT_EnumTarifgenerationErweitert K200903_200903 
        { 
            get
            {
                // Wert and EnumTyp are set together in the object initializer and both come from
                // BT_STE_TarifgenerationErweitert; a new member must set EnumTyp to that same type
                // so the pair stays consistent with the other members of this class.
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K200903_200903, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        public static @BT_EnumTarifgenerationErweitert K200905_200905 
        { 
            get
            {
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K200905_200905, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        public static @BT_EnumTarifgenerationErweitert K200907_200907 
        { 
            get
            {
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K200907_200907, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        public static @BT_EnumTarifgenerationErweitert K201001_201001 
        { 
            get
            {
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K201001_201001, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        public static @BT_EnumTarifgenerationErweitert K201003_201003 
        { 
            get
            {
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K201003_201003, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        public static @BT_EnumTarifgenerationErweitert K201010_201010 
        { 
            get
            {
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K201010_201010, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        public static @BT_EnumTarifgenerationErweitert K201101_201101 
        { 
            get
            {
                // This is the last member checked in GetEnumItem below; any member added after it
                // also needs its own comparison there.
                return new @BT_EnumTarifgenerationErweitert {Wert = BT_STE_TarifgenerationErweitert.K201101_201101, EnumTyp = typeof(BT_STE_TarifgenerationErweitert)};
            }
        }
        
        
        /// <summary>
        /// Statische Methode, um anhand eines Strings das BT_EnumItem zu erhalten
        /// </summary>
        /// <param name="enumItem">In der BiPro-XML Datei definierter String-Wert</param>
        /// <returns>Zugehöriges BT_EnumItem</returns>
        public static @BT_EnumItem GetEnumItem(string enumItem)
        {
         	// The match compares the input with the text form of each member's Wert, using C#
         	// string equality, which is ordinal and case-sensitive. Example: the input
         	// "K201003_201003" fails the first four checks and matches the fifth, which returns a
         	// new K201003_201003 instance. Each check reads the property once to compare and, on a
         	// match, once more to return, so the returned object is a different instance from the
         	// one that was compared.
         	if(enumItem == K200903_200903.Wert.ToString())
                return K200903_200903;
            // Checks run top to bottom and the first equal string wins, so if two members ever
            // produced the same text, only the earlier one could be returned.
            if(enumItem == K200905_200905.Wert.ToString())
                return K200905_200905;
            if(enumItem == K200907_200907.Wert.ToString())
                return K200907_200907;
            if(enumItem == K201001_201001.Wert.ToString())
                return K201001_201001;
            if(enumItem == K201003_201003.Wert.ToString())
                return K201003_201003;
            if(enumItem == K201010_201010.Wert.ToString())
                return K201010_201010;
            if(enumItem == K201101_201101.Wert.ToString())
                return K201101_201101;
            // Reached when no extended member matches, including a null input, since null == a
            // non-null string is false for every check; what happens next depends entirely on
            // BT_EnumTarifgenerationBasis.GetEnumItem, whose result is returned unchanged.
            return BT_EnumTarifgenerationBasis.GetEnumItem(enumItem);
        }        
    }
    #endregion

    #region BT_EnumTarifgruppeErweitert

    /// <summary>
    /// Klasse BT_EnumTarifgruppeErweitert
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumTarifgruppeErweitert : BT_EnumTarifgruppeBasis
    {
        /// <summary>
        /// Same factory pattern as above, with values from BT_STE_TarifgruppeErweitert; each read
        /// returns a new BT_EnumTarifgruppeErweitert.
        /// </summary>
        public static @BT_EnumTarifgruppeErweitert AngestellteOeDFamilienangehoerige_8 
        { 
            get
            {
                // EnumTyp here is BT_STE_TarifgruppeErweitert, not the tariff-generation enum;
                // copying a property from another class without changing both the value and the
                // type would mix enum types within this class.
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.AngestellteOeDFamilienangehoerige_8, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert BahnPostTelekomPostbank_9 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.BahnPostTelekomPostbank_9, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert EVUWohnungsunternehmenD_10 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.EVUWohnungsunternehmenD_10, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert PrivateKrankenhaeuserD_11 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.PrivateKrankenhaeuserD_11, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert LufthansaVerkehrsbetriebe_12 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.LufthansaVerkehrsbetriebe_12, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert BeamterAufLebenszeitF_13 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.BeamterAufLebenszeitF_13, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert AktivesMitgliedFreiwillige_14 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.AktivesMitgliedFreiwillige_14, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        public static @BT_EnumTarifgruppeErweitert PrivatwirtschaftN_0 
        { 
            get
            {
                return new @BT_EnumTarifgruppeErweitert {Wert = BT_STE_TarifgruppeErweitert.PrivatwirtschaftN_0, EnumTyp = typeof(BT_STE_TarifgruppeErweitert)};
            }
        }
        
        /// <summary>
        /// Statische Methode, um anhand eines Strings das BT_EnumItem zu erhalten
        /// </summary>
        /// <param name="enumItem">In der BiPro-XML Datei definierter String-Wert</param>
        /// <returns>Zugehöriges BT_EnumItem</returns>
        public static @BT_EnumItem GetEnumItem(string enumItem)
        {
         	// The lookup tests the eight members in the order written, comparing the input with
         	// each Wert.ToString(). Example: the input "BeamterAufLebenszeitF_13" passes five
         	// failed comparisons and matches the sixth, returning a new BeamterAufLebenszeitF_13
         	// item.
         	if(enumItem == AngestellteOeDFamilienangehoerige_8.Wert.ToString())
                return AngestellteOeDFamilienangehoerige_8;
            if(enumItem == BahnPostTelekomPostbank_9.Wert.ToString())
                return BahnPostTelekomPostbank_9;
            if(enumItem == EVUWohnungsunternehmenD_10.Wert.ToString())
                return EVUWohnungsunternehmenD_10;
            if(enumItem == PrivateKrankenhaeuserD_11.Wert.ToString())
                return PrivateKrankenhaeuserD_11;
            if(enumItem == LufthansaVerkehrsbetriebe_12.Wert.ToString())
                return LufthansaVerkehrsbetriebe_12;
            if(enumItem == BeamterAufLebenszeitF_13.Wert.ToString())
                return BeamterAufLebenszeitF_13;
            if(enumItem == AktivesMitgliedFreiwillige_14.Wert.ToString())
                return AktivesMitgliedFreiwillige_14;
            // The numeric suffix in the member names plays no part in the match;
            // PrivatwirtschaftN_0 is simply checked last because of where its line sits, and only
            // the full text of Wert is compared.
            if(enumItem == PrivatwirtschaftN_0.Wert.ToString())
                return PrivatwirtschaftN_0;
            // Unmatched strings fall back to BT_EnumTarifgruppeBasis.GetEnumItem, so values
            // defined only in the base class are still resolved when the call comes through this
            // class.
            return BT_EnumTarifgruppeBasis.GetEnumItem(enumItem);
        }        
    }
    #endregion

    #region BT_EnumSFKlasseKFVErweitert

    /// <summary>
    /// Klasse BT_EnumSFKlasseKFVErweitert
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumSFKlasseKFVErweitert : BT_EnumSFKlasseKFVBasis
    {
        /// <summary>
        /// SF26 to SF35 each wrap the value of the same name from BT_STE_SFKlasseKFVErweitert; like
        /// the other members, each read builds a new BT_EnumSFKlasseKFVErweitert.
        /// </summary>
        public static @BT_EnumSFKlasseKFVErweitert SF26 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF26, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF27 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF27, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF28 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF28, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF29 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF29, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF30 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF30, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF31 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF31, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF32 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF32, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF33 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF33, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF34 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF34, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKFVErweitert SF35 
        { 
            get
            {
                return new @BT_EnumSFKlasseKFVErweitert {Wert = BT_STE_SFKlasseKFVErweitert.SF35, EnumTyp = typeof(BT_STE_SFKlasseKFVErweitert)};
            }
        }
        
        /// <summary>
        /// Statische Methode, um anhand eines Strings das BT_EnumItem zu erhalten
        /// </summary>
        /// <param name="enumItem">In der BiPro-XML Datei definierter String-Wert</param>
        /// <returns>Zugehöriges BT_EnumItem</returns>
        public static @BT_EnumItem GetEnumItem(string enumItem)
        {
         	// Ten comparisons run in order from SF26 to SF35. Example: the input "SF30" fails four
         	// checks and matches the fifth; an input such as "SF25" matches none of them and goes
         	// on to the base class.
         	if(enumItem == SF26.Wert.ToString())
                return SF26;
            if(enumItem == SF27.Wert.ToString())
                return SF27;
            if(enumItem == SF28.Wert.ToString())
                return SF28;
            if(enumItem == SF29.Wert.ToString())
                return SF29;
            if(enumItem == SF30.Wert.ToString())
                return SF30;
            if(enumItem == SF31.Wert.ToString())
                return SF31;
            if(enumItem == SF32.Wert.ToString())
                return SF32;
            if(enumItem == SF33.Wert.ToString())
                return SF33;
            if(enumItem == SF34.Wert.ToString())
                return SF34;
            if(enumItem == SF35.Wert.ToString())
                return SF35;
            // Any string not covered by the ten members above, including null, is resolved by
            // BT_EnumSFKlasseKFVBasis.GetEnumItem, and its result is returned as is.
            return BT_EnumSFKlasseKFVBasis.GetEnumItem(enumItem);
        }        
    }
    #endregion

    #region BT_EnumSFKlasseKHErweitert

    /// <summary>
    /// Klasse BT_EnumSFKlasseKHErweitert
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumSFKlasseKHErweitert : BT_EnumSFKlasseKHBasis
    {
        /// <summary>
        /// These members have the same names as those in BT_EnumSFKlasseKFVErweitert but are a
        /// separate type backed by BT_STE_SFKlasseKHErweitert, so an item from one class is not an
        /// instance of the other even when both print as SF26.
        /// </summary>
        public static @BT_EnumSFKlasseKHErweitert SF26 
        { 
            get
            {
                // Wert and EnumTyp must both come from BT_STE_SFKlasseKHErweitert here; using the
                // KFV enum in this class would give an item whose EnumTyp does not match its
                // class.
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF26, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF27 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF27, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF28 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF28, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF29 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF29, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF30 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF30, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF31 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF31, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF32 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF32, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF33 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF33, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF34 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF34, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        public static @BT_EnumSFKlasseKHErweitert SF35 
        { 
            get
            {
                return new @BT_EnumSFKlasseKHErweitert {Wert = BT_STE_SFKlasseKHErweitert.SF35, EnumTyp = typeof(BT_STE_SFKlasseKHErweitert)};
            }
        }
        
        /// <summary>
        /// Statische Methode, um anhand eines Strings das BT_EnumItem zu erhalten
        /// </summary>
        /// <param name="enumItem">In der BiPro-XML Datei definierter String-Wert</param>
        /// <returns>Zugehöriges BT_EnumItem</returns>
        public static @BT_EnumItem GetEnumItem(string enumItem)
        {
         	// Same lookup as in the KFV class, but every comparison and every returned item uses
         	// the KH members, so the same input text "SF26" yields a BT_EnumSFKlasseKHErweitert
         	// here.
         	if(enumItem == SF26.Wert.ToString())
                return SF26;
            if(enumItem == SF27.Wert.ToString())
                return SF27;
            if(enumItem == SF28.Wert.ToString())
                return SF28;
            if(enumItem == SF29.Wert.ToString())
                return SF29;
            if(enumItem == SF30.Wert.ToString())
                return SF30;
            if(enumItem == SF31.Wert.ToString())
                return SF31;
            if(enumItem == SF32.Wert.ToString())
                return SF32;
            if(enumItem == SF33.Wert.ToString())
                return SF33;
            if(enumItem == SF34.Wert.ToString())
                return SF34;
            if(enumItem == SF35.Wert.ToString())
                return SF35;
            // Falls back to BT_EnumSFKlasseKHBasis.GetEnumItem, not the KFV base, keeping KH
            // lookups inside the KH class hierarchy.
            return BT_EnumSFKlasseKHBasis.GetEnumItem(enumItem);
        }        
    }
    #endregion

    #region BT_EnumVarianteErweitert

    /// <summary>
    /// Variante
    /// </summary>
    [BT_EnumKlasseAttribute]
    public class BT_EnumVarianteErweitert : BT_EnumVarianteBasis
    {
        /// <summary>
        /// Four extra Variante members backed by BT_STE_VarianteErweitert; as elsewhere, each
        /// property read constructs a new BT_EnumVarianteErweitert.
        /// </summary>
        public static @BT_EnumVarianteErweitert Grundtarif_0 
        { 
            get
            {
                return new @BT_EnumVarianteErweitert {Wert = BT_STE_VarianteErweitert.Grundtarif_0, EnumTyp = typeof(BT_STE_VarianteErweitert)};
            }
        }
        
        public static @BT_EnumVarianteErweitert Haustarif_2 
        { 
            get
            {
                return new @BT_EnumVarianteErweitert {Wert = BT_STE_VarianteErweitert.Haustarif_2, EnumTyp = typeof(BT_STE_VarianteErweitert)};
            }
        }
        
        public static @BT_EnumVarianteErweitert Renault_65 
        { 
            get
            {
                return new @BT_EnumVarianteErweitert {Wert = BT_STE_VarianteErweitert.Renault_65, EnumTyp = typeof(BT_STE_VarianteErweitert)};
            }
        }
        
        public static @BT_EnumVarianteErweitert Nissan_66 
        { 
            get
            {
                return new @BT_EnumVarianteErweitert {Wert = BT_STE_VarianteErweitert.Nissan_66, EnumTyp = typeof(BT_STE_VarianteErweitert)};
            }
        }
        
        /// <summary>
        /// Statische Methode, um anhand eines Strings das BT_EnumItem zu erhalten
        /// </summary>
        /// <param name="enumItem">In der BiPro-XML Datei definierter String-Wert</param>
        /// <returns>Zugehöriges BT_EnumItem</returns>
        public static @BT_EnumItem GetEnumItem(string enumItem)
        {
         	// The four members are compared in order against Wert.ToString(). Example: the input
         	// "Haustarif_2" fails the Grundtarif_0 check and matches the second, returning a new
         	// Haustarif_2 item.
         	if(enumItem == Grundtarif_0.Wert.ToString())
                return Grundtarif_0;
            if(enumItem == Haustarif_2.Wert.ToString())
                return Haustarif_2;
            if(enumItem == Renault_65.Wert.ToString())
                return Renault_65;
            if(enumItem == Nissan_66.Wert.ToString())
                return Nissan_66;
            // Strings that match none of the four members go to BT_EnumVarianteBasis.GetEnumItem,
            // whose result becomes the result of this call.
            return BT_EnumVarianteBasis.GetEnumItem(enumItem);
        }        
    }
    #endregion
}
