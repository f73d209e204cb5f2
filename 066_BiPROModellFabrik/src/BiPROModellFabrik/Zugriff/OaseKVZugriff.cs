/*
 * Reads the result data of a KFZ Oase calculation into simple objects that hold amounts per
 * payment mode. OaseKVZugriff hands the product accessor to its base and reads the one-time
 * Unfallmeldestecker amounts. SetzeOptionen maps each optional Kfz add-on cover to its own
 * property. EinmaligBeitraegeZugriff and SteuerBeitraegeZugriff each take a BiPRO contribution
 * list and pick out the entries for one contribution type.
 */
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Kraftfahrt;
using SYRIVO.Net.DM.Zendelio.Kraftfahrt;
using System.Linq;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Basis;

namespace BiPROModellFabrik.Zugriff
{
    /// <summary>
    /// Zugriffsklasse für die Ergenisdaten einer OaseKV Beispielanwendung
    /// </summary>
    public class OaseKVZugriff : AbstractOaseZugriff, IOaseKVZugriff, IBeitraegeZahlweiseZugriff
    {

        /// <summary>
        /// Daten zu den Fahrerschutz
        /// </summary>
        public IBeitraegeZahlweiseZugriff FahrerSchutz { get; set; }
        /// <summary>
        /// Daten zu der freien Werkstattwahl
        /// </summary>
        public IBeitraegeZahlweiseZugriff FreieWerkstattwahl { get; set; }
        /// <summary>
        /// Daten zu der GAP Deckung
        /// </summary>
        public IBeitraegeZahlweiseZugriff GAPDeckung { get; set; }
        /// <summary>
        /// Daten zu der KaskoPlus
        /// </summary>
        public IBeitraegeZahlweiseZugriff KaskoPlus { get; set; }
        /// <summary>
        /// Daten des Schutzbriefes
        /// </summary>
        public IBeitraegeZahlweiseZugriff SchutzBrief { get; set; }
        /// <summary>
        /// Daten der UnfallHilfe
        /// </summary>
        public IBeitraegeZahlweiseZugriff UnfallHilfe { get; set; }
        /// <summary>
        /// Daten des Unfallmelde Steckers
        /// </summary>
        public IEinmaligBeitraegeZugriff Unfallmeldestecker { get; set; }
        /// <summary>
        /// Die Schnittstelle setzt einen Zugriff auf die Daten der OaseKV voraus
        /// </summary>
        /// <param name="produktZugriff">der Zugriff</param>
        public OaseKVZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff)
            : this(produktZugriff, false)
        { }
        /// <summary>
        /// Hier koennen die allgemeine Daten gelesen werden. Zusätzlich können
        /// die Daten bestimmter Optionen gelesen werden.
        /// </summary>
        /// <param name="produktZugriff">der Zugriff</param>
        /// <param name="alle">True = auch die Daten der Optionen</param>
        public OaseKVZugriff(IBiPROZugriffKfzVersicherungOase produktZugriff, bool alle)
            : base(produktZugriff)
        {
            // The result can be null when the list holds no one-time Unfallmeldestecker
            // contribution, so readers of Unfallmeldestecker must allow for that.
            this.Unfallmeldestecker = new EinmaligBeitraegeZugriff(produktZugriff.GetBeitraege()).Beitraege;
        }
        /// <summary>
        /// Abstrakte Methode, um die Optionen zu lesen
        /// </summary>
        /// <param name="produktZugriff">der zugriff</param>
        protected override void SetzeOptionen(IBiPROZugriffKfzVersicherungOase produktZugriff)
        {
            // The options are looked for on the Elementarprodukte of the Kfz insurance.
            BT_KfzVersicherung kf = produktZugriff.KfzVersicherung;
            foreach (SYRIVO.Net.DM.Bipro.Tarifierung.BT_Elementarprodukt ep in kf.Elementarprodukt)
            {
                // The list is typed with the Tarifierung base class. Only the Kraftfahrt subtype
                // carries KfzZusatzVersicherung, so other Elementarprodukte are skipped.
                if (ep is SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)
                {
                    SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt helper = (SYRIVO.Net.DM.Bipro.Kraftfahrt.BT_Elementarprodukt)ep;
                    foreach (BT_KfzZusatzVersicherung erg in helper.KfzZusatzVersicherung)
                    {
                        // Add-on covers without any contribution are skipped, so their property
                        // keeps whatever value it had before, by default none.
                        if (erg.Beitrag.Any())
                        {
                            // Each ArtID is checked against the six known options in turn. An
                            // ArtID that matches none of them is ignored.
                            if (BT_EnumKfzZusatzVersicherungErweitert.FreieWerkstattwahl == erg.ArtID)
                            {
                                // A fresh OptionZugriff replaces any earlier one. If the same
                                // ArtID occurs more than once with contributions, the last one
                                // read wins.
                                this.FreieWerkstattwahl = new OptionZugriff();
                                // SetzeWerte fills the new option from this add-on's own
                                // contribution list.
                                this.SetzeWerte(FreieWerkstattwahl, erg.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.GAPDeckung == erg.ArtID)
                            {
                                // This branch follows the same pattern as FreieWerkstattwahl, but
                                // for the GAP cover.
                                this.GAPDeckung = new OptionZugriff();
                                this.SetzeWerte(GAPDeckung, erg.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.KaskoPlus == erg.ArtID)
                            {
                                // Same pattern, for KaskoPlus.
                                this.KaskoPlus = new OptionZugriff();
                                this.SetzeWerte(KaskoPlus, erg.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.SchutzBrief == erg.ArtID)
                            {
                                // Same pattern, for SchutzBrief.
                                this.SchutzBrief = new OptionZugriff();
                                this.SetzeWerte(SchutzBrief, erg.Beitrag);

                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.FahrerSchutz == erg.ArtID)
                            {
                                // Same pattern, for FahrerSchutz.
                                this.FahrerSchutz = new OptionZugriff();
                                this.SetzeWerte(FahrerSchutz, erg.Beitrag);
                            }
                            else if (BT_EnumKfzZusatzVersicherungErweitert.Unfallhilfe == erg.ArtID)
                            {
                                // Same pattern, for UnfallHilfe.
                                this.UnfallHilfe = new OptionZugriff();
                                this.SetzeWerte(UnfallHilfe, erg.Beitrag);
                            }
                        }
                    }
                }
            }


        }

    }

    /// <summary>
    /// Zugriff auf die allgemeinen Daten einer Option
    /// </summary>
    public class OptionZugriff : IBeitraegeZahlweiseZugriff
    {
        /// <summary>
        /// Jährlicher Beitrag
        /// </summary>
        public decimal? Jährlich { get; set; }

        /// <summary>
        /// Halbjährlicher Beitrag
        /// </summary>
        public decimal? Halbjährlich { get; set; }

        /// <summary>
        /// Vierteljährlicher Beitrag
        /// </summary>
        public decimal? Vierteljährlich { get; set; }

        /// <summary>
        /// Monatlicher Beitrag
        /// </summary>
        public decimal? Monatlich { get; set; }

    }

    /// <summary>
    /// Kapselt die Daten der einmaligen Beträge
    /// </summary>
    public class EinmaligBeitraegeZugriff
    {

        /// <summary>
        /// Daten des Unfallmeldestecker
        /// </summary>
        public EinmaligBeitraege Beitraege { get; set; }
        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="beitraege">BiPRO Daten</param>
        public EinmaligBeitraegeZugriff(BT_List<BT_Beitrag> beitraege)
        {
            // Beitraege stays null unless at least one matching one-time contribution is found.
            Beitraege = null;
            // An empty list leaves Beitraege null.
            if (beitraege.Any())
            {
                foreach (BT_Beitrag beitragHelper in beitraege)
                {
                    // ArtID is compared against extended contribution types; entries of any other
                    // type are passed over.
                    BT_EnumBeitragBasis enumHelper = beitragHelper.ArtID;
                    if (BT_EnumBeitragErweitert.BruttoBeitragUnfallmeldestecker == enumHelper)
                    {
                        // Entries without a payment mode are skipped, as are those with any mode
                        // other than Einmalig_6. For example, a gross Unfallmeldestecker entry
                        // paid monthly leaves EinmaligBrutto unset.
                        if (beitragHelper.Zahlungsweise != null)
                        {
                            if (beitragHelper.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                // The object is created on the first match only, so gross and net
                                // values end up on the same instance whichever comes first.
                                if (Beitraege == null)
                                    this.Beitraege = new EinmaligBeitraege();

                                // A later gross entry with the same payment mode overwrites an
                                // earlier one.
                                this.Beitraege.EinmaligBrutto = beitragHelper.Betrag;
                            }
                        }
                    }
                    else if (BT_EnumBeitragErweitert.NettoBeitragUnfallmeldestecker == enumHelper)
                    {
                        // The net branch applies the same payment-mode filter as the gross branch.
                        if (beitragHelper.Zahlungsweise != null)
                        {
                            if (beitragHelper.Zahlungsweise == BT_ST_Zahlungsweise.Einmalig_6)
                            {
                                // If a gross entry was read earlier, that instance is reused here.
                                if (Beitraege == null)
                                    this.Beitraege = new EinmaligBeitraege();

                                // As with the gross amount, the last matching net entry wins.
                                this.Beitraege.EinmaligNetto = beitragHelper.Betrag;

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Zugriff auf die Beiträge
    /// </summary>
    public class SteuerBeitraegeZugriff
    {
        /// <summary>
        /// Daten der Steuerbeitraege
        /// </summary>
        public SteuerBeitraege Beitraege { get; set; }
        /// <summary>
        /// Konstruktor 
        /// </summary>
        /// <param name="beitraege">BiPRO Daten</param>
        public SteuerBeitraegeZugriff(BT_List<BT_Beitrag> beitraege)
        {
            // SteuerBeitraege is always created, so Beitraege is never null. Its properties stay
            // unset for payment modes that do not occur in the list.
            this.Beitraege = new SteuerBeitraege();
            foreach (BT_Beitrag beitragHelper in beitraege)
            {
                BT_EnumBeitragBasis enumHelper = beitragHelper.ArtID;
                // Only entries of type GesamtbeitragGemaessInkl_01 count. Their first tax entry
                // gives the tax amount for that payment mode.
                if (BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01 == enumHelper)
                {
                    // Payment modes other than these four, including Einmalig, are ignored.
                    switch (beitragHelper.Zahlungsweise)
                    {
                        case BT_ST_Zahlungsweise.Jaehrlich_1:
                            // Each matching entry must contain at least one Steuer element,
                            // because index 0 is read without a check.
                            this.Beitraege.Jährlich = beitragHelper.Steuer[0].Betrag;
                            // The tax rate is taken only from the yearly entry, so it stays unset
                            // when no yearly contribution exists.
                            this.Beitraege.Steuersatz = beitragHelper.Steuer[0].Satz;
                            break;
                        case BT_ST_Zahlungsweise.Halbjaehrlich_2:
                            // For the other payment modes, only the tax amount is stored.
                            this.Beitraege.Halbjährlich = beitragHelper.Steuer[0].Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Vierteljaehrlich_4:
                            // If the same payment mode appears twice, the later entry overwrites
                            // the earlier amount.
                            this.Beitraege.Vierteljährlich = beitragHelper.Steuer[0].Betrag;
                            break;
                        case BT_ST_Zahlungsweise.Monatlich_8:
                            // The monthly tax amount is handled like the half-yearly and quarterly
                            // ones.
                            this.Beitraege.Monatlich = beitragHelper.Steuer[0].Betrag;
                            break;

                    }
                }
            }
        }

    }


}
