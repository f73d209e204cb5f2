/*
 * Offers child allowance counts from 0.0 to 9.0 in half steps as selection entries and stores a
 * chosen count on a BT_Person. Alle builds the instances once under a lock, and Liste caches
 * entries derived from them. Create checks the range, and FuelleBipro parses text or takes a
 * number and passes it to the person.
 */
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.SteuerRechner;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Auswahllisten
{
    public class BT_AnzahlKinderInfo : BT_InfoBasis
    {
        private BT_AnzahlKinderInfo(decimal anzahl, string text)
            : base(text)
        {
            AnzahlKinder = anzahl;
        }

        /// <summary>
        /// Alle hands the same cached instances to every caller, so setting this changes them for
        /// all callers. Liste entries already built keep the old value.
        /// </summary>
        public decimal AnzahlKinder { get; set; }

        public BT_AuswahlEintrag<decimal?> AuswahlEintrag
        {
            get { return new BT_AuswahlEintrag<decimal?>(AnzahlKinder, Text); }
        }

        #region statische Verwaltung

        public static decimal Min
        {
            get { return decimal.Zero; }
        }

        public static decimal Max
        {
            get { return new decimal(9); }
        }

        /// <summary>
        /// Liste holds its lock while calling Alle, which takes the second lock. Alle never takes
        /// the first, so the locks are always taken in one order.
        /// </summary>
        private static readonly object lockObjectListe = new object();
        private static readonly object lockObjectAlle = new object();

        private static List<BT_AuswahlEintrag<decimal?>> liste;

        private static List<BT_AnzahlKinderInfo> alle;

        public static List<BT_AuswahlEintrag<decimal?>> Liste()
        {
            lock (lockObjectListe)
            {
                return liste ?? (liste = Alle().Select(info => info.AuswahlEintrag).ToList());
            }
        }

        public static List<BT_AnzahlKinderInfo> Alle()
        {
            lock (lockObjectAlle)
            {
                if (alle == null)
                {
                    alle = new List<BT_AnzahlKinderInfo>();
                    // Decimal steps are exact, so the loop yields 0.0, 0.5 up to 9.0, which is 19
                    // entries, all inside the range Create accepts.
                    for (decimal i = Min; i <= Max; i += 0.5m)
                    {
                        alle.Add(Create(i));
                    }
                }
                return alle;
            }
        }

        /// <summary>
        /// Both bounds are inclusive. A value like 1.3 is accepted even though the list holds no
        /// such entry.
        /// </summary>
        public static BT_AnzahlKinderInfo Create(decimal anzahl)
        {
            if (Min <= anzahl && anzahl <= Max)
            {
                // ToString uses the current culture, so the decimal separator depends on it.
                return new BT_AnzahlKinderInfo(anzahl, anzahl.ToString("0.0"));
            }
            return null;
        }

        public static BT_AnzahlKinderInfo Create(BT_Person person)
        {
            if (person == null) return null;
            var anzahl = person.GetAnzahlKinderfreibetag();
            if (anzahl != null)
            {
                return Create(anzahl.Value);
            }
            return null;
        }

        /// <summary>
        /// Blank text is ignored, while unparsable text throws. TryParse also uses the current
        /// culture, so text made by Create parses back. The range is not checked here.
        /// </summary>
        public static void FuelleBipro(string anzahlTxt, BT_Person person)
        {
            if (string.IsNullOrWhiteSpace(anzahlTxt)) return;
            decimal anzahl;
            if (decimal.TryParse(anzahlTxt, out anzahl))
            {
                FuelleBipro(anzahl, person);
                return;
            }
            throw new System.ArgumentException(
                "interner Fehler: BT_AnzahlKinderInfo.FuelleBipro(..) benötigt gültigen Text-Eintrag", "anzahlTxt");
        }

        /// <summary>
        /// Only null is rejected. Any number, including one outside Min and Max, is passed on to
        /// the person.
        /// </summary>
        public static void FuelleBipro(decimal anzahl, BT_Person person)
        {
            if (person == null)
                throw new System.ArgumentNullException("person",
                                                       "interner Fehler: BT_AnzahlKinderInfo.FuelleBipro(..) benötigt gültige BiPRO-Person");
            person.SetAnzahlKinderfreibetrag(anzahl);
        }

        #endregion
    }
}
