/*
 * Builds a fixed catalogue of "Kompakttarif" choices, each pairing one or more KV_TARIFE values
 * with a display text, and turns the matching ones into selection entries. Every static property
 * creates a new instance on each read. Alle and AlleFuerAnwartschaft enumerate those properties in
 * a fixed order. Liste asks BT_BeihilfeTarife for the base tariffs allowed for the given persons,
 * then keeps only the catalogue entries whose tariff set equals that allowed set exactly.
 */
using System.Collections
  .Generic;
using System.Linq;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Kranken;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Partner;

namespace SYRIVO.Net.BL.Kranken.Auswahllisten
{
    /// <summary>
    /// Catalogue entry for the selection list: Tarife holds the tariff codes the entry stands for,
    /// and Text holds its label. The static members below are the only instances that Alle hands
    /// out.
    /// </summary>
    public class BT_BeihilfeInfo : BT_InfoTarifBasis<BT_BeihilfeInfo>
    {
        #region KV_TARIFE.BK21

        /// <summary>
        /// This is the only entry with two tariffs. In Liste it is chosen only when the allowed set
        /// is exactly BK30 plus BK21. An allowed set of just BK30 matches Kompakttarif30 instead,
        /// because the counts differ (1 vs 2).
        /// </summary>
        public static BT_BeihilfeInfo Kompakttarif3021
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK30, BT_Tarif.KV_TARIFE.BK21 }, Text = "Kompakttarif (BK30/BK21)" }; } }

        /// <summary>
        /// Like every property here, this getter builds a new object and list on each access.
        /// Changes made to a returned instance are lost on the next read, and two reads are never
        /// the same reference.
        /// </summary>
        public static BT_BeihilfeInfo Kompakttarif50
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK50 }, Text = "Kompakttarif (BK50)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK50
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK50 }, Text = "Kompakttarif (BAK50)" }; } }

        public static BT_BeihilfeInfo Kompakttarif30
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK30 }, Text = "Kompakttarif (BK30)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK30
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK30 }, Text = "Kompakttarif (BAK30)" }; } }

        public static BT_BeihilfeInfo Kompakttarif30H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK30H }, Text = "Kompakttarif (BK30H)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK30H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK30H }, Text = "Kompakttarif (BAK30H)" }; } }

        public static BT_BeihilfeInfo Kompakttarif35
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK35 }, Text = "Kompakttarif (BK35)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK35
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK35 }, Text = "Kompakttarif (BAK35)" }; } }

        public static BT_BeihilfeInfo Kompakttarif35H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK35H }, Text = "Kompakttarif (BK35H)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK35H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK35H }, Text = "Kompakttarif (BAK35H)" }; } }

        public static BT_BeihilfeInfo Kompakttarif40
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK40 }, Text = "Kompakttarif (BK40)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK40
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK40 }, Text = "Kompakttarif (BAK40)" }; } }

        public static BT_BeihilfeInfo Kompakttarif40H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK40H }, Text = "Kompakttarif (BK40H)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK40H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK40H }, Text = "Kompakttarif (BAK40H)" }; } }


        public static BT_BeihilfeInfo Kompakttarif45
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK45 }, Text = "Kompakttarif (BK45)" }; } }

        public static BT_BeihilfeInfo Kompakttarif45H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK45H }, Text = "Kompakttarif (BK45H)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK45
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK45 }, Text = "Kompakttarif (BAK45)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK45H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK45H }, Text = "Kompakttarif (BAK45H)" }; } }

        public static BT_BeihilfeInfo Kompakttarif50H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK50H }, Text = "Kompakttarif (BK50H)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK50H
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK50H }, Text = "Kompakttarif (BAK50H)" }; } }

        #endregion

        #region KV_TARIFE.kv_BASIS

        /// <summary>
        /// These two entries are also yielded by Alle, so Liste can select them like the others.
        /// </summary>
        public static BT_BeihilfeInfo Kompakttarif20
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BK20 }, Text = "Kompakttarif (BK20)" }; } }

        public static BT_BeihilfeInfo KompakttarifBAK20
        { get { return new BT_BeihilfeInfo { Tarife = new List<BT_Tarif.KV_TARIFE> { BT_Tarif.KV_TARIFE.BAK20 }, Text = "Kompakttarif (BAK20)" }; } }
        #endregion

        /// <summary>
        /// Yields 23 entries: first the combined BK30/BK21 entry, then every BK entry, then every
        /// BAK entry. Each call creates new instances, because each yield reads a property. The
        /// order of this sequence is the order in which Liste emits matches.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeInfo>> Alle()
        {
            yield return Kompakttarif3021;
            yield return Kompakttarif20;
            yield return Kompakttarif30;
            yield return Kompakttarif30H;
            yield return Kompakttarif35;
            yield return Kompakttarif35H;
            yield return Kompakttarif40;
            yield return Kompakttarif40H;
            yield return Kompakttarif45;
            yield return Kompakttarif45H;
            yield return Kompakttarif50;
            yield return Kompakttarif50H;
            yield return KompakttarifBAK20;
            yield return KompakttarifBAK30;
            yield return KompakttarifBAK35;
            yield return KompakttarifBAK30H;
            yield return KompakttarifBAK35H;
            yield return KompakttarifBAK40;
            yield return KompakttarifBAK40H;
            yield return KompakttarifBAK45;
            yield return KompakttarifBAK45H;
            yield return KompakttarifBAK50;
            yield return KompakttarifBAK50H;
        }

        /// <summary>
        /// Yields 12 entries: the combined entry and the BK tariffs in descending number, without
        /// and then with the H suffix. No BAK entry is included. This sequence is not used by
        /// Liste.
        /// </summary>
        public static IEnumerable<BT_InfoTarifBasis<BT_BeihilfeInfo>> AlleFuerAnwartschaft()
        {
            yield return Kompakttarif3021;
            yield return Kompakttarif50;
            yield return Kompakttarif45;
            yield return Kompakttarif40;
            yield return Kompakttarif35;
            yield return Kompakttarif30;
            yield return Kompakttarif20;
            yield return Kompakttarif50H;
            yield return Kompakttarif45H;
            yield return Kompakttarif40H;
            yield return Kompakttarif35H;
            yield return Kompakttarif30H;
        }

        /// <summary>
        /// Yields selection entries for the catalogue items whose tariff set equals the allowed
        /// base tariffs for these inputs. The sequence is lazy, so no lookup happens until a caller
        /// enumerates it.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> Liste(BT_Person _beihilfeberechtigtePerson, BT_Person _person, int _einkommensGrenzePartner, int anz_BeruecksichtigungsfaehigenPersonen)
        {
            // The allowed tariffs depend on both persons, the partner income limit and the number
            // of persons taken into account.
            var erlaubteBasisTarife = BT_BeihilfeTarife.GetErlaubteBasisTarife(_beihilfeberechtigtePerson, _person, _einkommensGrenzePartner, anz_BeruecksichtigungsfaehigenPersonen);
            // A null result yields an empty sequence rather than throwing.
            if (erlaubteBasisTarife != null)
            {
                foreach (var i in Alle())
                {
                    // Skip unless the sizes are equal and every allowed tariff occurs in the
                    // entry, which makes the two sets equal regardless of order. Intersect drops
                    // duplicates. An allowed sequence such as {BK30, BK30} therefore has count 2
                    // but intersects to 1 with Kompakttarif30, so it matches nothing. An empty
                    // allowed sequence also matches nothing, since no entry has zero tariffs.
                    if (i.Tarife.Count != erlaubteBasisTarife.Count() || i.Tarife.Intersect(erlaubteBasisTarife).Count() != erlaubteBasisTarife.Count())
                        continue;
                    // The key and value come from the base class, through Identifizierer and
                    // AuswahlEintrag().
                    yield return new BT_AuswahlEintrag<string>(i.Identifizierer, i.AuswahlEintrag().Wert);
                }
            }
        }

        /// <summary>
        /// Parameterless constructor used by the object initializers in the static properties
        /// above.
        /// </summary>
        public BT_BeihilfeInfo() { }
    }
}
