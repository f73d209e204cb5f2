/*
 * Holds a fixed catalogue of liability no-claims classes and converts between those classes,
 * selection entries and a motor contract. Each catalogue entry pairs a display text, a string key
 * taken from the class value's Wert, and the class value itself. Each static property builds a
 * fresh instance on every read. Alle() yields these instances lazily in one fixed order, from SF
 * M, SF 0, SF S and SF 1/2 through SF 1 to SF 35. Liste() turns that sequence into selection
 * entries, and both Create overloads search it, returning the first match or null. FuelleBipro
 * resolves a key with Create(string) and writes the result into a contract, clearing the class
 * when the key is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Analyse;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using SYRIVO.Net.BL.Basis;
using System.Collections;


namespace SYRIVO.Net.BL.VersorgungBasis
{
    /// <summary>
    /// Info-Klasse zur Auflistung der verschiedenen Haftpflicht-SFK-Klassen
    /// </summary>
    public class BT_SfkHaftpflichtInfo : BT_InfoMitSchluessel
    {
        /// <summary>
        /// SF-Klasse
        /// </summary>
        public BT_EnumSFKlasseKHBasis Schadenfreiheitsklasse { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_text">Anzeigetext</param>
        /// <param name="_schluessel">Schluessel</param>
        /// <param name="sfk">Schadenfreiheitsklasse</param>
        private BT_SfkHaftpflichtInfo(string _text, string _schluessel, BT_EnumSFKlasseKHBasis sfk)
            : base(_text, _schluessel)
        {
            // The constructor is private, so the static properties below are the only source of
            // instances, and each of them passes a key derived from the same class value it
            // stores.
            Schadenfreiheitsklasse = sfk;
        }


        /// <summary>
        /// Every getter below follows one pattern: a new object per read, a display text "SF …",
        /// and a key built from Wert.ToString() of exactly the class value it stores, so Schluessel
        /// and Schadenfreiheitsklasse always belong together. Because each read creates a new
        /// object, two reads of the same property are different references; compare entries by
        /// Schluessel or Schadenfreiheitsklasse, never by reference.
        /// </summary>
        public static BT_SfkHaftpflichtInfo SchadenklasseM_M
        {
            get
            {
                // The text "SF M" is only for display; Create(string) matches on the key, which is
                // the Wert of SchadenklasseM_M turned into a string, not on this text.
                return new BT_SfkHaftpflichtInfo("SF M", BT_EnumSFKlasseKHBasis.SchadenklasseM_M.Wert.ToString(), BT_EnumSFKlasseKHBasis.SchadenklasseM_M);
            }
        }
        public static BT_SfkHaftpflichtInfo Klasse0_0
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 0", BT_EnumSFKlasseKHBasis.Klasse0_0.Wert.ToString(), BT_EnumSFKlasseKHBasis.Klasse0_0);
            }
        }
        public static BT_SfkHaftpflichtInfo SchadenklasseS_S
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF S", BT_EnumSFKlasseKHBasis.SchadenklasseS_S.Wert.ToString(), BT_EnumSFKlasseKHBasis.SchadenklasseS_S);
            }
        }
        public static BT_SfkHaftpflichtInfo SF1_2
        {
            get
            {
                // SF 1/2 sits between the special classes and SF 1; its key is again just the Wert
                // of SF1_2, so its position in Alle() is set by the yield order, not by the key.
                return new BT_SfkHaftpflichtInfo("SF 1/2", BT_EnumSFKlasseKHBasis.SF1_2.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF1_2);
            }
        }
        public static BT_SfkHaftpflichtInfo SF1
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 1", BT_EnumSFKlasseKHBasis.SF1.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF1);
            }
        }
        public static BT_SfkHaftpflichtInfo SF2
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 2", BT_EnumSFKlasseKHBasis.SF2.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF2);
            }
        }
        public static BT_SfkHaftpflichtInfo SF3
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 3", BT_EnumSFKlasseKHBasis.SF3.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF3);
            }
        }
        public static BT_SfkHaftpflichtInfo SF4
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 4", BT_EnumSFKlasseKHBasis.SF4.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF4);
            }
        }
        public static BT_SfkHaftpflichtInfo SF5
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 5", BT_EnumSFKlasseKHBasis.SF5.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF5);
            }
        }
        public static BT_SfkHaftpflichtInfo SF6
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 6", BT_EnumSFKlasseKHBasis.SF6.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF6);
            }
        }
        public static BT_SfkHaftpflichtInfo SF7
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 7", BT_EnumSFKlasseKHBasis.SF7.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF7);
            }
        }
        public static BT_SfkHaftpflichtInfo SF8
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 8", BT_EnumSFKlasseKHBasis.SF8.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF8);
            }
        }
        public static BT_SfkHaftpflichtInfo SF9
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 9", BT_EnumSFKlasseKHBasis.SF9.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF9);
            }
        }
        public static BT_SfkHaftpflichtInfo SF10
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 10", BT_EnumSFKlasseKHBasis.SF10.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF10);
            }
        }
        public static BT_SfkHaftpflichtInfo SF11
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 11", BT_EnumSFKlasseKHBasis.SF11.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF11);
            }
        }
        public static BT_SfkHaftpflichtInfo SF12
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 12", BT_EnumSFKlasseKHBasis.SF12.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF12);
            }
        }
        public static BT_SfkHaftpflichtInfo SF13
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 13", BT_EnumSFKlasseKHBasis.SF13.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF13);
            }
        }
        public static BT_SfkHaftpflichtInfo SF14
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 14", BT_EnumSFKlasseKHBasis.SF14.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF14);
            }
        }
        public static BT_SfkHaftpflichtInfo SF15
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 15", BT_EnumSFKlasseKHBasis.SF15.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF15);
            }
        }
        public static BT_SfkHaftpflichtInfo SF16
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 16", BT_EnumSFKlasseKHBasis.SF16.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF16);
            }
        }
        public static BT_SfkHaftpflichtInfo SF17
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 17", BT_EnumSFKlasseKHBasis.SF17.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF17);
            }
        }
        public static BT_SfkHaftpflichtInfo SF18
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 18", BT_EnumSFKlasseKHBasis.SF18.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF18);
            }
        }
        public static BT_SfkHaftpflichtInfo SF19
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 19", BT_EnumSFKlasseKHBasis.SF19.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF19);
            }
        }
        public static BT_SfkHaftpflichtInfo SF20
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 20", BT_EnumSFKlasseKHBasis.SF20.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF20);
            }
        }
        public static BT_SfkHaftpflichtInfo SF21
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 21", BT_EnumSFKlasseKHBasis.SF21.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF21);
            }
        }
        public static BT_SfkHaftpflichtInfo SF22
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 22", BT_EnumSFKlasseKHBasis.SF22.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF22);
            }
        }
        public static BT_SfkHaftpflichtInfo SF23
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 23", BT_EnumSFKlasseKHBasis.SF23.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF23);
            }
        }
        public static BT_SfkHaftpflichtInfo SF24
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 24", BT_EnumSFKlasseKHBasis.SF24.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF24);
            }
        }
        public static BT_SfkHaftpflichtInfo SF25
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 25", BT_EnumSFKlasseKHBasis.SF25.Wert.ToString(), BT_EnumSFKlasseKHBasis.SF25);
            }
        }
        public static BT_SfkHaftpflichtInfo SF26
        {
            get
            {
                // From SF 26 onward the value comes from BT_EnumSFKlasseKHErweitert but is handed
                // to a parameter and property typed BT_EnumSFKlasseKHBasis, so these values must
                // be usable wherever a BT_EnumSFKlasseKHBasis is expected.
                return new BT_SfkHaftpflichtInfo("SF 26", BT_EnumSFKlasseKHErweitert.SF26.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF26);
            }
        }
        public static BT_SfkHaftpflichtInfo SF27
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 27", BT_EnumSFKlasseKHErweitert.SF27.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF27);
            }
        }
        public static BT_SfkHaftpflichtInfo SF28
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 28", BT_EnumSFKlasseKHErweitert.SF28.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF28);
            }
        }
        public static BT_SfkHaftpflichtInfo SF29
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 29", BT_EnumSFKlasseKHErweitert.SF29.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF29);
            }
        }
        public static BT_SfkHaftpflichtInfo SF30
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 30", BT_EnumSFKlasseKHErweitert.SF30.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF30);
            }
        }
        public static BT_SfkHaftpflichtInfo SF31
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 31", BT_EnumSFKlasseKHErweitert.SF31.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF31);
            }
        }
        public static BT_SfkHaftpflichtInfo SF32
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 32", BT_EnumSFKlasseKHErweitert.SF32.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF32);
            }
        }
        public static BT_SfkHaftpflichtInfo SF33
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 33", BT_EnumSFKlasseKHErweitert.SF33.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF33);
            }
        }
        public static BT_SfkHaftpflichtInfo SF34
        {
            get
            {
                return new BT_SfkHaftpflichtInfo("SF 34", BT_EnumSFKlasseKHErweitert.SF34.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF34);
            }
        }
        public static BT_SfkHaftpflichtInfo SF35
        {
            get
            {
                // SF 35 is the last entry. A new class needs both a property like this one and a
                // matching yield in Alle(); without the yield it never appears in Liste() and
                // neither Create overload can find it.
                return new BT_SfkHaftpflichtInfo("SF 35", BT_EnumSFKlasseKHErweitert.SF35.Wert.ToString(), BT_EnumSFKlasseKHErweitert.SF35);
            }
        }


        /// <summary>
        /// Liste der Objekte
        /// </summary>
        /// <returns>Liste</returns>
        public static IEnumerable<BT_SfkHaftpflichtInfo> Alle()
        {
            // The order of these 39 yields fixes the order of the selection list and the search
            // order of both Create overloads. Because FirstOrDefault stops at the first hit, an
            // entry placed earlier wins if two entries ever share a key or class value. The
            // iterator is lazy: every enumeration re-runs the getters and builds new objects.
            yield return SchadenklasseM_M;
            yield return Klasse0_0;
            yield return SchadenklasseS_S;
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
        /// Liste für GUI
        /// </summary>
        /// <returns>Liste von Anzeigetext und Wert der Objekte</returns>
        public static List<DM.Schnittstelle.BT_AuswahlEintrag<string>> Liste()
        {
            // A fresh list is built on each call, so callers may change it without affecting later
            // calls.
            List<DM.Schnittstelle.BT_AuswahlEintrag<string>> liste = new List<DM.Schnittstelle.BT_AuswahlEintrag<string>>();

            // Alle() is enumerated once here, giving 39 entries in the catalogue order: SF M, SF
            // 0, SF S, SF 1/2, then SF 1 to SF 35.
            foreach (BT_SfkHaftpflichtInfo item in Alle())
            {
                // AuswahlEintrag() is inherited from the base class and is called once per entry;
                // the entry object itself is not kept.
                liste.Add(item.AuswahlEintrag());
            }

            return liste;
        }

        /// <summary>
        /// Erstellt ein SFK-Haftpflicht - Objekt zu einem vorhandenen Schluessel
        /// </summary>
        /// <param name="sfk">Vorhandener Schluessel</param>
        /// <returns>Objekt oder null</returns>
        public static BT_SfkHaftpflichtInfo Create(string sfk)
        {
            // Linear search over the catalogue; since Alle() is lazy, only entries up to the first
            // match are constructed. When no key matches, the result is null. Callers must pass
            // the key (the Wert as a string), not the display text such as "SF 5".
            return Alle().FirstOrDefault<BT_SfkHaftpflichtInfo>(delegate(BT_SfkHaftpflichtInfo info)
            {
                // String == compares ordinally and case-sensitively, so the argument must equal
                // Wert.ToString() exactly, including any surrounding spaces.
                return info.Schluessel == sfk;
            });
        }

        /// <summary>
        /// Aktuelles Objekt für übergebenes Bipro - Objekt 
        /// </summary>
        /// <param name="vertrag">Bipro-Objekt</param>
        /// <returns>Objekt oder null</returns>
        public static BT_SfkHaftpflichtInfo Create(BT_KfzVertrag vertrag)
        {
            // vertrag must not be null here, because the predicate reads
            // vertrag.SFKlasseHaftpflicht as soon as the first entry is tested.
            return Alle().FirstOrDefault<BT_SfkHaftpflichtInfo>(delegate(BT_SfkHaftpflichtInfo info)
            {
                // Matching uses the == operator of the class type against the class stored in the
                // contract; a contract whose class is none of the 39 catalogue values yields null.
                return info.Schadenfreiheitsklasse == vertrag.SFKlasseHaftpflicht;
            });
        }       


        /// <summary>
        /// Bipro - Objekt befüllen
        /// </summary>
        /// <param name="sfk">Selektierter Schlüssel</param>
        /// <param name="vertrag">Abzufüllendes Bipro-Objekt</param>
        public static void FuelleBipro(string sfk, BT_KfzVertrag vertrag)
        {
            // A null contract makes the method return without doing anything and without throwing.
            if (vertrag == null) return;

            // The key is resolved against the same catalogue as Liste(), so only keys produced by
            // the properties above lead to a class being set.
            BT_SfkHaftpflichtInfo info = Create(sfk);

            if (info != null)
            {
                // Writing the entry's class value keeps the contract consistent with the key. For
                // example, the key of SF10 stores BT_EnumSFKlasseKHBasis.SF10, and Create(vertrag)
                // then returns the SF 10 entry again.
                vertrag.SFKlasseHaftpflicht = info.Schadenfreiheitsklasse;
            }
            else
            {
                // An unknown, empty or null key clears the contract's class instead of keeping the
                // previous value, so after this call the contract holds either the selected class
                // or null.
                vertrag.SFKlasseHaftpflicht = null;
            }
        }  
    }
}
