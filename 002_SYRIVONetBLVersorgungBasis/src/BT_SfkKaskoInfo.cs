/*
 * Builds the catalogue of no-claims classes (from M and 0 up to SF 35) offered for comprehensive
 * cover, and maps between a class's string key and the class value stored on a motor contract.
 * Each static property builds a new entry that pairs a display label, the key taken from the class
 * value's Wert, and the class value itself. Alle yields these entries in a fixed order, and Liste,
 * both Create overloads and FuelleBipro all work by scanning it. Lookups return the first match or
 * null, and FuelleBipro writes the result into the contract's SFKlasseKasko, or clears it when the
 * key is not found.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.DM.Schnittstelle;    

namespace SYRIVO.Net.BL.VersorgungBasis
{
    /// <summary>
    /// Katalog fuer alle SFK Klassen die es im Kasko gibt
    /// </summary>
    public class BT_SfkKaskoInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// The class value that FuelleBipro copies into a contract and that Create(BT_KfzVertrag)
        /// compares against; the entries for SF 26 to SF 35 store values from
        /// BT_EnumSFKlasseKFVErweitert here.
        /// </summary>
        public BT_EnumSFKlasseKFVBasis Schadenfreiheitsklasse { get; set; }
        
        /// <summary>
        /// Private, so entries come only from the static properties below; _text is the label
        /// passed to the base class and _schluessel the key that Create(string) matches against
        /// Schluessel.
        /// </summary>
        private BT_SfkKaskoInfo(string _text, string _schluessel, BT_EnumSFKlasseKFVBasis sfk)
            : base(_text, _schluessel) 
        {
            Schadenfreiheitsklasse = sfk;           
        }

        #region SF Angaben

        /// <summary>
        /// Each getter below builds a new instance on every call, so two reads of the same property
        /// give separate objects that share the same label, key and class value.
        /// </summary>
        public static BT_SfkKaskoInfo SchadenklasseM_M
        {
            get { return new BT_SfkKaskoInfo("SF M", BT_EnumSFKlasseKFVBasis.SchadenklasseM_M.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SchadenklasseM_M); }
        }
                        
        public static BT_SfkKaskoInfo Klasse0_0
        {
            get { return new BT_SfkKaskoInfo("SF 0", BT_EnumSFKlasseKFVBasis.Klasse0_0.Wert.ToString(), BT_EnumSFKlasseKFVBasis.Klasse0_0); }
        }

        public static BT_SfkKaskoInfo SF1_2
        {
            get { return new BT_SfkKaskoInfo("SF 1/2", BT_EnumSFKlasseKFVBasis.SF1_2.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF1_2); }
        }

        public static BT_SfkKaskoInfo SF1
        {
            get { return new BT_SfkKaskoInfo("SF 1", BT_EnumSFKlasseKFVBasis.SF1.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF1); }
        }

        public static BT_SfkKaskoInfo SF2
        {
            get { return new BT_SfkKaskoInfo("SF 2", BT_EnumSFKlasseKFVBasis.SF2.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF2); }
        }

        public static BT_SfkKaskoInfo SF3
        {
            get { return new BT_SfkKaskoInfo("SF 3", BT_EnumSFKlasseKFVBasis.SF3.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF3); }
        }

        public static BT_SfkKaskoInfo SF4
        {
            get { return new BT_SfkKaskoInfo("SF 4", BT_EnumSFKlasseKFVBasis.SF4.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF4); }
        }

        public static BT_SfkKaskoInfo SF5
        {
            get { return new BT_SfkKaskoInfo("SF 5", BT_EnumSFKlasseKFVBasis.SF5.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF5); }
        }

        public static BT_SfkKaskoInfo SF6
        {
            get { return new BT_SfkKaskoInfo("SF 6", BT_EnumSFKlasseKFVBasis.SF6.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF6); }
        }

        public static BT_SfkKaskoInfo SF7
        {
            get { return new BT_SfkKaskoInfo("SF 7", BT_EnumSFKlasseKFVBasis.SF7.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF7); }
        }

        public static BT_SfkKaskoInfo SF8
        {
            get { return new BT_SfkKaskoInfo("SF 8", BT_EnumSFKlasseKFVBasis.SF8.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF8); }
        }

        public static BT_SfkKaskoInfo SF9
        {
            get { return new BT_SfkKaskoInfo("SF 9", BT_EnumSFKlasseKFVBasis.SF9.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF9); }
        }

        public static BT_SfkKaskoInfo SF10
        {
            get { return new BT_SfkKaskoInfo("SF 10", BT_EnumSFKlasseKFVBasis.SF10.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF10); }
        }

        public static BT_SfkKaskoInfo SF11
        {
            get { return new BT_SfkKaskoInfo("SF 11", BT_EnumSFKlasseKFVBasis.SF11.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF11); }
        }

        public static BT_SfkKaskoInfo SF12
        {
            get { return new BT_SfkKaskoInfo("SF 12", BT_EnumSFKlasseKFVBasis.SF12.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF12); }
        }

        public static BT_SfkKaskoInfo SF13
        {
            get { return new BT_SfkKaskoInfo("SF 13", BT_EnumSFKlasseKFVBasis.SF13.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF13); }
        }

        public static BT_SfkKaskoInfo SF14
        {
            get { return new BT_SfkKaskoInfo("SF 14", BT_EnumSFKlasseKFVBasis.SF14.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF14); }
        }

        public static BT_SfkKaskoInfo SF15
        {
            get { return new BT_SfkKaskoInfo("SF 15", BT_EnumSFKlasseKFVBasis.SF15.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF15); }
        }

        public static BT_SfkKaskoInfo SF16
        {
            get { return new BT_SfkKaskoInfo("SF 16", BT_EnumSFKlasseKFVBasis.SF16.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF16); }
        }

        public static BT_SfkKaskoInfo SF17
        {
            get { return new BT_SfkKaskoInfo("SF 17", BT_EnumSFKlasseKFVBasis.SF17.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF17); }
        }

        public static BT_SfkKaskoInfo SF18
        {
            get { return new BT_SfkKaskoInfo("SF 18", BT_EnumSFKlasseKFVBasis.SF18.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF18); }
        }

        public static BT_SfkKaskoInfo SF19
        {
            get { return new BT_SfkKaskoInfo("SF 19", BT_EnumSFKlasseKFVBasis.SF19.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF19); }
        }

        public static BT_SfkKaskoInfo SF20
        {
            get { return new BT_SfkKaskoInfo("SF 20", BT_EnumSFKlasseKFVBasis.SF20.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF20); }
        }

        public static BT_SfkKaskoInfo SF21
        {
            get { return new BT_SfkKaskoInfo("SF 21", BT_EnumSFKlasseKFVBasis.SF21.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF21); }
        }

        public static BT_SfkKaskoInfo SF22
        {
            get { return new BT_SfkKaskoInfo("SF 22", BT_EnumSFKlasseKFVBasis.SF22.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF22); }
        }

        public static BT_SfkKaskoInfo SF23
        {
            get { return new BT_SfkKaskoInfo("SF 23", BT_EnumSFKlasseKFVBasis.SF23.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF23); }
        }

        public static BT_SfkKaskoInfo SF24
        {
            get { return new BT_SfkKaskoInfo("SF 24", BT_EnumSFKlasseKFVBasis.SF24.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF24); }
        }

        public static BT_SfkKaskoInfo SF25
        {
            get { return new BT_SfkKaskoInfo("SF 25", BT_EnumSFKlasseKFVBasis.SF25.Wert.ToString(), BT_EnumSFKlasseKFVBasis.SF25); }
        }

        /// <summary>
        /// From SF 26 on, key and class value come from BT_EnumSFKlasseKFVErweitert rather than
        /// BT_EnumSFKlasseKFVBasis, but they are stored in the same Schadenfreiheitsklasse
        /// property.
        /// </summary>
        public static BT_SfkKaskoInfo SF26
        {
            get { return new BT_SfkKaskoInfo("SF 26", BT_EnumSFKlasseKFVErweitert.SF26.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF26); } 
        }

        public static BT_SfkKaskoInfo SF27
        {
            get { return new BT_SfkKaskoInfo("SF 27", BT_EnumSFKlasseKFVErweitert.SF27.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF27); } 
        }

        public static BT_SfkKaskoInfo SF28
        {
            get { return new BT_SfkKaskoInfo("SF 28", BT_EnumSFKlasseKFVErweitert.SF28.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF28); } 
        }

        public static BT_SfkKaskoInfo SF29
        {
            get { return new BT_SfkKaskoInfo("SF 29", BT_EnumSFKlasseKFVErweitert.SF29.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF29); } 
        }

        public static BT_SfkKaskoInfo SF30
        {
            get { return new BT_SfkKaskoInfo("SF 30", BT_EnumSFKlasseKFVErweitert.SF30.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF30); } 
        }

        public static BT_SfkKaskoInfo SF31
        {
            get { return new BT_SfkKaskoInfo("SF 31", BT_EnumSFKlasseKFVErweitert.SF31.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF31); } 
        }

        public static BT_SfkKaskoInfo SF32
        {
            get { return new BT_SfkKaskoInfo("SF 32", BT_EnumSFKlasseKFVErweitert.SF32.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF32); } 
        }

        public static BT_SfkKaskoInfo SF33
        {
            get { return new BT_SfkKaskoInfo("SF 33", BT_EnumSFKlasseKFVErweitert.SF33.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF33); } 
        }

        public static BT_SfkKaskoInfo SF34
        {
            get { return new BT_SfkKaskoInfo("SF 34", BT_EnumSFKlasseKFVErweitert.SF34.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF34); } 
        }

        public static BT_SfkKaskoInfo SF35
        {
            get { return new BT_SfkKaskoInfo("SF 35", BT_EnumSFKlasseKFVErweitert.SF35.Wert.ToString(), BT_EnumSFKlasseKFVErweitert.SF35); } 
        }

        #endregion

        /// <summary>
        /// Alle existierende Infos und zurueckgebens
        /// </summary>
        public static IEnumerable<BT_SfkKaskoInfo> Alle()
        {
            // This order sets the order of Liste and decides which entry wins in the Create
            // lookups if two entries ever share a key or class value. Every enumeration calls the
            // getters again and so yields fresh instances.
            yield return SchadenklasseM_M;
            yield return Klasse0_0;
            yield return SF1_2;
            yield return SF1;
            yield return SF2;
            yield return SF3;
            yield return SF4;
            yield return SF5;
            yield return SF6;
            yield return SF7;
            yield return SF8;
            yield return SF9;
            yield return SF10;
            yield return SF11;
            yield return SF12;
            yield return SF13;
            yield return SF14;
            yield return SF15;
            yield return SF16;
            yield return SF17;
            yield return SF18;
            yield return SF19;
            yield return SF20;
            yield return SF21;
            yield return SF22;
            yield return SF23;
            yield return SF24;
            yield return SF25;
            yield return SF26;
            yield return SF27;
            yield return SF28;
            yield return SF29;
            yield return SF30;
            yield return SF31;
            yield return SF32;
            yield return SF33;
            yield return SF34;
            yield return SF35;
        }


        /// <summary>
        /// Builds a new list with one selection entry per catalogue entry, in the order of Alle,
        /// for example SF M first and SF 35 last.
        /// </summary>
        public static List<BT_AuswahlEintrag<string>> Liste()
        {
            List<BT_AuswahlEintrag<string>> liste = new List<BT_AuswahlEintrag<string>>();
            foreach (BT_SfkKaskoInfo info in Alle())
            {
                liste.Add(info.AuswahlEintrag());            
            }
            return liste;
        }

        /// <summary>
        /// Looks an entry up by its key with an ordinal string comparison. An unknown key, an empty
        /// string or null gives null, so callers must check the result, as FuelleBipro does.
        /// </summary>
        public static BT_SfkKaskoInfo Create(string sfk)
        {
            // Stops at the first entry whose key matches, so later entries are never built for an
            // early match such as SF M.
            return Alle().FirstOrDefault(info => info.Schluessel == sfk);
        }

        /// <summary>
        /// Reverse lookup from a contract's stored class value to its catalogue entry, so its label
        /// and key can be shown again; null comes back when no entry matches, for example when the
        /// contract has no class set.
        /// </summary>
        public static BT_SfkKaskoInfo Create(BT_KfzVertrag vertrag)
        {
            // Compares with the == operator of the class value type, once per entry until one
            // matches.
            return Alle().FirstOrDefault(info => info.Schadenfreiheitsklasse == vertrag.SFKlasseKasko);
        }

        /// <summary>
        /// Turns a key chosen from Liste back into the class value and stores it on the contract;
        /// calling Create and then this method makes a key, the class value and back again line up.
        /// </summary>
        public static void FuelleBipro(string sfk, BT_KfzVertrag vertrag)
        {
            // Without a contract there is nothing to fill, so the method leaves quietly instead of
            // failing.
            if (vertrag == null)
            {
                return;
            }

            var info = Create(sfk);
            if (info != null)
            {
                // A key such as the Wert of SF5 finds the SF 5 entry, and its class value
                // overwrites whatever the contract held.
                vertrag.SFKlasseKasko = info.Schadenfreiheitsklasse;
            }
            else
            {
                // An unknown key does not leave the old class in place: it clears SFKlasseKasko,
                // so the contract never keeps a class that no longer matches the chosen key.
                vertrag.SFKlasseKasko = null;
            }
        }
    }

    
}
