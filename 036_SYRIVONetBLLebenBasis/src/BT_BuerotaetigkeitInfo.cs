/*
 * Maps the share of office work in a job between a display text, a string key and a
 * BT_ST_Buerotaetigkeit value held in BT_Berufstaetigkeit.Buerotaetigkeit. Three static properties
 * build fresh entries, Alle() yields them, and all Get and Set overloads resolve through a
 * FirstOrDefault search over that sequence. Reading turns the stored enum into its name and looks
 * it up as a key; writing stores the entry's enum value, or null when no entry matches.
 * Auswahleintraege exposes the same entries as key/text pairs.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// Entries are new objects on every access, so compare them by Schluessel or Buerotaetigkeit,
    /// not by reference.
    /// </summary>
    public class BT_BuerotaetigkeitInfo : BT_InfoBasis
    {
        private BT_BuerotaetigkeitInfo(string text, string schluessel, BT_ST_Buerotaetigkeit buerotaetigkeit) : base(text)
        {
            Schluessel          = schluessel;
            Buerotaetigkeit     = buerotaetigkeit;
        }
        
        // Daten
        public string                       Schluessel      { get; set; }
        public BT_ST_Buerotaetigkeit        Buerotaetigkeit { get; set; }

        // Get
        public static string Get(List<BT_Berufstaetigkeit> berufstaetigkeiten)
        {
            // A null or empty list gives null, as does a list where no record has a known office
            // share.
            if (berufstaetigkeiten == null || berufstaetigkeiten.Count < 1) return null;

            // The key of the first record that resolves is returned; later records are not
            // checked.
            foreach (var _berufstaetigkeit in berufstaetigkeiten)
            {
                var info = Get(_berufstaetigkeit);
                if (info != null) return info.Schluessel;
            }
            return null;
        }
        public static BT_BuerotaetigkeitInfo Get(string schluessel)
        {
            return Alle().FirstOrDefault(_info => _info.Schluessel == schluessel);
        }
        public static BT_BuerotaetigkeitInfo Get(BT_Berufstaetigkeit berufstaetigkeit)
        {
            if (berufstaetigkeit == null) return null;
            if (berufstaetigkeit.Buerotaetigkeit == null) return null;

            // Keys are built from the enum member names below, so the stored value's ToString
            // matches a key directly; e.g. UmfangBuerotaetigkeit039_03 finds Anteil0Bis40.
            return Get(berufstaetigkeit.Buerotaetigkeit.ToString());
        }

        // Set
        public static void Set(string text, List<BT_Berufstaetigkeit> berufstaetigkeiten)
        {
            if (berufstaetigkeiten == null || berufstaetigkeiten.Count < 1) return;

            foreach (var _berufstaetigkeit in berufstaetigkeiten)
            {
                // The first argument is resolved as a key by Set(string, BT_Berufstaetigkeit).
                Set(text, _berufstaetigkeit);
            }
        }
        public static void Set(string schluessel, BT_Berufstaetigkeit berufstaetigkeit)
        {
            // An unknown or null key resolves to null, which clears the field in the overload
            // below.
            Set(Get(schluessel), berufstaetigkeit);
        }
        public static void Set(BT_ST_Buerotaetigkeit buerotaetigkeit, BT_Berufstaetigkeit berufstaetigkeit)
        {
            // An enum value without an entry clears the field instead of being stored directly.
            Set(Alle().FirstOrDefault(eintrag => eintrag.Buerotaetigkeit == buerotaetigkeit), berufstaetigkeit);
        }
        public static void Set(BT_BuerotaetigkeitInfo info, BT_Berufstaetigkeit berufstaetigkeit)
        {
            if (berufstaetigkeit == null) return;

            // No entry means the office share is reset to null rather than left unchanged.
            if (info == null)
            {
                berufstaetigkeit.Buerotaetigkeit = null;
                return;
            }

            berufstaetigkeit.Buerotaetigkeit = info.Buerotaetigkeit;
        }

        public static BT_BuerotaetigkeitInfo Anteil80Bis100
        {
            // Text and enum are passed separately while the key derives from the enum, so the
            // three must be changed together.
            get { return new BT_BuerotaetigkeitInfo("80 - 100 %", BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit80100_01.ToString(), BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit80100_01); }
        }
        public static BT_BuerotaetigkeitInfo Anteil41Bis80
        {
            get { return new BT_BuerotaetigkeitInfo("40 - 79 %", BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit4079_02.ToString(), BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit4079_02); }
        }
        public static BT_BuerotaetigkeitInfo Anteil0Bis40
        {
            get { return new BT_BuerotaetigkeitInfo("0 - 39 %", BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit039_03.ToString(), BT_ST_Buerotaetigkeit.UmfangBuerotaetigkeit039_03); }
        }

        // Enumerationen
        public static List<BT_AuswahlEintrag<string>> Auswahlliste()
        {
            return Auswahleintraege().ToList();
        }
        public static IEnumerable<BT_AuswahlEintrag<string>> Auswahleintraege()
        {
            yield return Anteil80Bis100.AuswahlEintrag;
            yield return Anteil41Bis80.AuswahlEintrag;
            yield return Anteil0Bis40.AuswahlEintrag;
            yield break;
        }
        public BT_AuswahlEintrag<string> AuswahlEintrag
        {
            // Created on each access from Schluessel as value and Text as label.
            get { return new BT_AuswahlEintrag<string>(Schluessel, Text); }
        }

        // Liste
        public static IEnumerable<BT_BuerotaetigkeitInfo> Alle()
        {
            // Lookups take the first match, so this order decides which entry wins if two ever
            // share a key or enum value.
            yield return Anteil80Bis100;
            yield return Anteil41Bis80;
            yield return Anteil0Bis40;
            yield break;
        }
    }
}
