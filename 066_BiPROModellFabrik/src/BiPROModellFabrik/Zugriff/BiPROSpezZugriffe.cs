/*
 * Reads premium amounts out of BiPRO motor-insurance data and exposes them per payment frequency
 * (yearly, half-yearly, quarterly, monthly). The base class constructor first fills the
 * product-level totals from the insurance's Beitrag list, then calls a subclass hook that scans
 * each Kraftfahrt element's additional covers and builds one OptionZugriff per recognised cover
 * kind. Gross and net accessors filter a Beitrag list by its ArtID and copy matching amounts into
 * a Beitraege container. The OaseBiPRO classes combine these: fee containers from the sales
 * product's list, plus one access for the ordinary product and one built with the second sales
 * product and the flag set to true.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using System.Linq;

namespace BiPROModellFabrik.Zugriff
{
    /// <summary>
    /// Basis für alle Oase-Zugriffe, die sich über die Optionen vorhalten.
    /// </summary>
    public abstract class AbstractOaseZugriff : IBeitraegeZahlweiseZugriff
    {
        /// <summary>
        /// SetzeWerte runs before SetzeOptionen, and both run before any subclass constructor body,
        /// so an override of SetzeOptionen must not rely on state the subclass constructor sets.
        /// </summary>
        public AbstractOaseZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff)
        {
            SetzeWerte(produktZugriff);
            SetzeOptionen(produktZugriff);
        }

        /// <summary>
        /// Called once from the base constructor with the same product access that SetzeWerte used;
        /// implementations fill their option properties from the additional covers.
        /// </summary>
        protected abstract void SetzeOptionen(IBiPROZugriffKfzVersicherungOase produktZugriff);

        /// <summary>
        /// These four amounts stay null unless a GesamtbeitragGemaessInkl_01 entry with the
        /// matching frequency is found in SetzeWerte.
        /// </summary>
        public decimal? Jährlich { get; set; }

        public decimal? Halbjährlich { get; set; }

        public decimal? Vierteljährlich { get; set; }

        public decimal? Monatlich { get; set; }

        /// <summary>
        /// Scans the insurance-level Beitrag list once for every Kraftfahrt element present. Each
        /// pass writes the same values, so the result only depends on whether at least one such
        /// element exists; with none, all four amounts stay null.
        /// </summary>
        protected void SetzeWerte(IBiPROZugriffKfzVersicherungOase produktZugriff)
        {
            BT_KfzVersicherung kfzVersicherung = produktZugriff.KfzVersicherung;
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarprodukt in kfzVersicherung.Elementarprodukt)
            {
                // Only elements of the Kraftfahrt subtype trigger a scan; plain Tarifierung
                // elements are skipped.
                if (elementarprodukt is SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)
                {
                    foreach (BT_Beitrag beitrag in kfzVersicherung.Beitrag)
                    {
                        // Only gross totals count here; net entries and other ArtIDs are ignored.
                        if (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 ==
                            beitrag.ArtID)
                        {
                            // A frequency without a case leaves its amount untouched, and when two
                            // entries share a frequency the later one in the list wins.
                            switch (beitrag.Zahlungsweise)
                            {
                                case BT_ST_Zahlungsweise.Jaehrlich_1:
                                    Jährlich = beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                                    Halbjährlich = beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                                    Vierteljährlich = beitrag.Betrag;
                                    break;
                                case BT_ST_Zahlungsweise.Monatlich_8:
                                    Monatlich = beitrag.Betrag;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies gross totals from a cover's own Beitrag list into the given option. The argument
        /// must be an OptionZugriff at runtime, otherwise the casts throw InvalidCastException.
        /// </summary>
        protected void SetzeWerte(IBeitraegeZahlweiseZugriff optionZugriff, BT_List<BT_Beitrag> beitraege)
        {
            foreach (BT_Beitrag beitrag in beitraege)
            {
                // Same filter as the product-level overload, so option amounts are gross totals
                // too.
                if (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 == beitrag.ArtID)
                {
                    // Last entry per frequency wins; unmatched frequencies leave the option's
                    // amount null.
                    switch (beitrag.Zahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            ((OptionZugriff)optionZugriff).Jährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            ((OptionZugriff)optionZugriff).Halbjährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            ((OptionZugriff)optionZugriff).Vierteljährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Monatlich_8:
                            ((OptionZugriff)optionZugriff).Monatlich = beitrag.Betrag;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plain holder for a gross and a net one-off amount.
    /// </summary>
    public class EinmaligBeitraege : IEinmaligBeitraegeZugriff
    {
        public decimal? EinmaligBrutto { get; set; }

        public decimal? EinmaligNetto { get; set; }
    }

    /// <summary>
    /// Adds a tax rate to the four frequency amounts inherited from Beitraege.
    /// </summary>
    public class SteuerBeitraege : Beitraege, ISteuerBeitraegeZugriff
    {
        public decimal? Steuersatz { get; set; }
    }

    /// <summary>
    /// Plain container for amounts per payment frequency; a null value means no entry was found for
    /// that frequency.
    /// </summary>
    public class Beitraege : IBeitraegeZahlweiseZugriff
    {
        public decimal? Jährlich { get; set; }

        public decimal? Halbjährlich { get; set; }

        public decimal? Vierteljährlich { get; set; }

        public decimal? Monatlich { get; set; }
    }


    /// <summary>
    /// Builds a Beitraege container from the entries whose ArtID is GesamtbeitragGemaessInkl_01.
    /// </summary>
    public class BruttoBeitraegeZugriff
    {
        public Beitraege Beitraege { get; set; }

        public BruttoBeitraegeZugriff(BT_List<BT_Beitrag> beitraege)
        {
            // A fresh container is always created, so Beitraege is non-null even for an empty
            // list.
            Beitraege = new Beitraege();
            foreach (BT_Beitrag beitrag in beitraege)
            {
                BT_EnumBeitragBasis beitragBasis = beitrag.ArtID;

                if (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 ==
                    beitragBasis)
                {
                    // For entries {Gesamt, Monatlich, 12.50} and {Netto, Monatlich, 10.50}, only
                    // the first passes the filter and Monatlich becomes 12.50.
                    switch (beitrag.Zahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            Beitraege.Jährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            Beitraege.Halbjährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            Beitraege.Vierteljährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Monatlich_8:
                            Beitraege.Monatlich = beitrag.Betrag;
                            break;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Mirror of BruttoBeitraegeZugriff, keeping only Nettobeitrag_ZuZahlender_02 entries.
    /// </summary>
    public class NettoBeitraegeZugriff
    {
        public Beitraege Beitraege { get; set; }

        public NettoBeitraegeZugriff(BT_List<BT_Beitrag> beitraege)
        {
            Beitraege = new Beitraege();
            foreach (BT_Beitrag beitrag in beitraege)
            {
                BT_EnumBeitragBasis beitragBasis = beitrag.ArtID;

                // With the same two example entries, Monatlich here becomes 10.50.
                if (BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02 ==
                    beitragBasis)
                {
                    switch (beitrag.Zahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            Beitraege.Jährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            Beitraege.Halbjährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            Beitraege.Vierteljährlich = beitrag.Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Monatlich_8:
                            Beitraege.Monatlich = beitrag.Betrag;
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Bundles the fee containers of one sales product with KH accesses for two sales-product
    /// accesses.
    /// </summary>
    public class OaseBiPROKHZugriff : IOaseBiPROKHZugriff
    {
        public IBeitraegeZahlweiseZugriff BruttoBeitraege { get; set; }

        public IBeitraegeZahlweiseZugriff NettoBeitraege { get; set; }

        public ISteuerBeitraegeZugriff SteuerBeitraege { get; set; }

        public IOaseKHZugriff KHZugriff { get; set; }

        public IOaseKHZugriff KHZugriffKomplett { get; set; }

        public OaseBiPROKHZugriff(IBiPROZugriffVerkaufsproduktOase verkaufsproduktZugriff,
            IBiPROZugriffVerkaufsproduktOase verkaufsproduktKomplettZugriff)
        {
            var beitraege = verkaufsproduktZugriff.GetBeitraege();
            // With an empty fee list the three fee properties stay null, while the KH accesses
            // below are still built.
            if (beitraege.Any())
            {
                // Both containers are built from the same list, each applying its own ArtID
                // filter.
                this.BruttoBeitraege = new BruttoBeitraegeZugriff(beitraege).Beitraege;
                this.NettoBeitraege = new NettoBeitraegeZugriff(beitraege).Beitraege;
                this.SteuerBeitraege = new SteuerBeitraegeZugriff(beitraege).Beitraege;
            }
            // The first sales product yields the access with the flag left false; the second,
            // passed with true, fills KHZugriffKomplett.
            KHZugriff = new OaseKHZugriff(verkaufsproduktZugriff.GetProdukt());
            KHZugriffKomplett = new OaseKHZugriff(verkaufsproduktKomplettZugriff.GetProdukt(), true);
        }
    }

    /// <summary>
    /// Adds KT accesses on top of everything the KH base constructor sets up.
    /// </summary>
    public class OaseBiPROKTZugriff : OaseBiPROKHZugriff, IOaseBiPROKTZugriff
    {
        public IOaseKTZugriff KTZugriff { get; set; }

        public IOaseKTZugriff KTZugriffKomplett { get; set; }

        public OaseBiPROKTZugriff(IBiPROZugriffVerkaufsproduktOase verkaufsproduktZugriff,
            IBiPROZugriffVerkaufsproduktOase verkaufsproduktKomplettZugriff)
            : base(verkaufsproduktZugriff, verkaufsproduktKomplettZugriff)
        {
            // Runs after the base constructor, so the KH accesses already exist; the KT accesses
            // read the Kasko product of each sales product.
            KTZugriff = new OaseKTZugriff(verkaufsproduktZugriff.GetKaskoProdukt());
            KTZugriffKomplett = new OaseKTZugriff(verkaufsproduktKomplettZugriff.GetKaskoProdukt(), true);
        }
    }

    /// <summary>
    /// Adds KV accesses on top of the KH base setup.
    /// </summary>
    public class OaseBiPROKVZugriff : OaseBiPROKHZugriff, IOaseBiPROKVZugriff
    {
        public IOaseKVZugriff KVZugriff { get; set; }

        public IOaseKVZugriff KVZugriffKomplett { get; set; }

        public OaseBiPROKVZugriff(IBiPROZugriffVerkaufsproduktOase verkaufsproduktZugriff,
            IBiPROZugriffVerkaufsproduktOase verkaufsproduktKomplettZugriff)
            : base(verkaufsproduktZugriff, verkaufsproduktKomplettZugriff)
        {
            // Like the KT variant, both KV accesses are built from GetKaskoProdukt.
            KVZugriff = new OaseKVZugriff(verkaufsproduktZugriff.GetKaskoProdukt());
            KVZugriffKomplett = new OaseKVZugriff(verkaufsproduktKomplettZugriff.GetKaskoProdukt(), true);
        }
    }

    /// <summary>
    /// Zugriff auf die Produkt-Optionen für die KH-Variante.
    /// </summary>
    public class OaseKHZugriff : AbstractOaseZugriff, IOaseKHZugriff
    {
        /// <summary>
        /// Each option stays null unless a matching additional cover with at least one Beitrag
        /// entry is found.
        /// </summary>
        public IBeitraegeZahlweiseZugriff FreieWerkstattwahl { get; set; }

        public IBeitraegeZahlweiseZugriff FahrerSchutz { get; set; }

        public IBeitraegeZahlweiseZugriff GAPDeckung { get; set; }

        public IBeitraegeZahlweiseZugriff UnfallHilfe { get; set; }

        /// <summary>
        /// Delegates with the flag set to false.
        /// </summary>
        public OaseKHZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff)
            : this(produktZugriff, false)
        { }

        public OaseKHZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff, bool alle)
            : base(produktZugriff)
        {}

        /// <summary>
        /// Visits every additional cover of every Kraftfahrt element and routes it by ArtID to one
        /// of four options; other kinds are ignored.
        /// </summary>
        protected override void SetzeOptionen(IBiPROZugriffKfzVersicherungOase produktZugriff)
        {
            BT_KfzVersicherung kfzVersicherung = produktZugriff.KfzVersicherung;

            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarprodukt in kfzVersicherung.Elementarprodukt)
            {
                if (elementarprodukt is SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)
                {
                    SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt kraftfahrt = (SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)elementarprodukt;
                    
                    foreach (BT_KfzZusatzVersicherung variante in kraftfahrt.KfzZusatzVersicherung)
                    {
                        // Covers without any Beitrag entry are skipped, so their option remains
                        // null instead of an empty OptionZugriff.
                        if (variante.Beitrag.Any())
                        {
                            if (BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl == variante.ArtID)
                            {
                                // A new OptionZugriff is created per match, so a later cover of
                                // the same kind replaces an earlier one completely.
                                FreieWerkstattwahl = new OptionZugriff();
                                SetzeWerte(FreieWerkstattwahl, variante.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz == variante.ArtID)
                            {
                                FahrerSchutz = new OptionZugriff();
                                SetzeWerte(FahrerSchutz, variante.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung == variante.ArtID)
                            {
                                GAPDeckung = new OptionZugriff();
                                SetzeWerte(GAPDeckung, variante.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe == variante.ArtID)
                            {
                                UnfallHilfe = new OptionZugriff();
                                SetzeWerte(UnfallHilfe, variante.Beitrag);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zugriff auf die Produkt-Optionen für die KT-Variante.
    /// </summary>
    public class OaseKTZugriff : AbstractOaseZugriff, IOaseKTZugriff
    {
        /// <summary>
        /// Each frequency-based option stays null unless a matching cover with Beitrag entries
        /// exists.
        /// </summary>
        public IBeitraegeZahlweiseZugriff FreieWerkstattwahl { get; set; }

        public IBeitraegeZahlweiseZugriff FahrerSchutz { get; set; }

        public IBeitraegeZahlweiseZugriff SchutzBrief { get; set; }

        public IBeitraegeZahlweiseZugriff UnfallHilfe { get; set; }

        public IEinmaligBeitraegeZugriff Unfallmeldestecker { get; set; }

        public OaseKTZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff)
            : this(produktZugriff, false)
        { }

        /// <summary>
        /// The base constructor has already run SetzeWerte and SetzeOptionen when the body sets
        /// Unfallmeldestecker.
        /// </summary>
        public OaseKTZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff, bool alle)
            : base(produktZugriff)
        {
            // Built from the product's own fee list via GetBeitraege rather than from the
            // additional covers.
            Unfallmeldestecker = new EinmaligBeitraegeZugriff(produktZugriff.GetBeitraege()).Beitraege;
        }

        /// <summary>
        /// Same routing as the KH variant, except that SchutzBrief takes the place of GAPDeckung.
        /// </summary>
        protected override void SetzeOptionen(IBiPROZugriffKfzVersicherungOase produktZugriff)
        {
            BT_KfzVersicherung kfzVersicherung = produktZugriff.KfzVersicherung;

            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt elementarprodukt in kfzVersicherung.Elementarprodukt)
            {
                if (elementarprodukt is SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)
                {
                    SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt kraftfahrt = (SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)elementarprodukt;

                    foreach (BT_KfzZusatzVersicherung variante in kraftfahrt.KfzZusatzVersicherung)
                    {
                        // Covers without Beitrag entries are skipped, leaving the option null.
                        if (variante.Beitrag.Any())
                        {
                            if (BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl == variante.ArtID)
                            {
                                FreieWerkstattwahl = new OptionZugriff();
                                SetzeWerte(FreieWerkstattwahl, variante.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz == variante.ArtID)
                            {
                                FahrerSchutz = new OptionZugriff();
                                SetzeWerte(FahrerSchutz, variante.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief == variante.ArtID)
                            {
                                // Replaces any SchutzBrief option built from an earlier matching
                                // cover.
                                SchutzBrief = new OptionZugriff();
                                SetzeWerte(SchutzBrief, variante.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe == variante.ArtID)
                            {
                                UnfallHilfe = new OptionZugriff();
                                SetzeWerte(UnfallHilfe, variante.Beitrag);
                            }
                        }
                    }
                }
            }
        }
    }
}
