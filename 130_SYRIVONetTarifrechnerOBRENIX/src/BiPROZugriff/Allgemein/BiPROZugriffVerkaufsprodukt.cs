/*
 * Totals the premiums and taxes of the products inside a BiPRO sales product into the sales
 * product itself, and gives get and set access to the sales product's premium and tax entries.
 * Every lookup and write goes through one BiPROZugriffProduktbaustein, which the constructor
 * builds over the same BT_Verkaufsprodukt. Aggregation walks the premiums of every product and
 * keeps only two premium kinds. For each premium it keeps, it adds the amount and the taxes to the
 * matching sales-product entry, keyed by payment mode, kind and ObjektID.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.TarifrechnerOBRENIX.BiPROZugriff.Allgemein
{
    // Achtung: Methoden dieser Klasse haben Seiteneffekte, sie verändern die in der Klasse
    // marshallten Daten eines Verkaufsprodukts.
    /// <summary>
    /// Bezogen auf die Schnittstellenstruktur wird hier der Gesamt-Verkaufsproduktebaustein bearbeitet.
    /// Dabei werden dann Tarifparameter in die unterlagerten Strukturen (Produkte - n, Produktbausteine - n usw.) geschrieben
    /// bzw. von dort abgefragt. Details siehe dazu z.B. die Klasse BiPROZugriffDeckung.
    /// </summary>
    internal class BiPROZugriffVerkaufsprodukt
    {
        /// <summary>
        /// Only these two premium kinds are summed; the list holds their Wert values, and each is
        /// compared with produktBeitrag.ArtID.Wert.
        /// </summary>
        private static readonly IList<Enum> zuAggregierendeBeitragsarten = new List<Enum>
            {
                BT_EnumBeitragBasis.GesamtbeitragGemaessInkl_01.Wert,
                BT_EnumBeitragBasis.Nettobeitrag_ZuZahlender_02.Wert
            };

        private BiPROZugriffProduktbaustein produktBausteinZugriff;

        public BiPROZugriffVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt)
        {
            if (verkaufsprodukt == null)
            {
                throw new ArgumentNullException("verkaufsprodukt");
            }
            // The accessor is bound to the constructor argument, and VerkaufsproduktDaten is
            // assigned nowhere else in this class; setting the property later does not rebind the
            // accessor.
            produktBausteinZugriff = new BiPROZugriffProduktbaustein(verkaufsprodukt);
            VerkaufsproduktDaten = verkaufsprodukt;
        }

        public BT_Verkaufsprodukt VerkaufsproduktDaten { get; set; }

        // Aggregiert wird in das Verkaufsprodukt hinein, es erhält also BT_Beitrag à produkt.Beitrag.Betrag = Summe(alleProduktbausteinBeiträge à produktbusteine.Beitrag.Betrag)
        public void AggregiereProduktBeiträgeInsVerkaufsProdukt()
        {
            // Each call adds to what the sales product already holds, so a second run counts every
            // product premium again. Example: two products hold 100 and 50 for the same payment
            // mode, kind and ObjektID, and the sales-product entry is not yet valid. The first
            // product writes 100; if that entry then counts as valid, the second writes 150.
            foreach (var produkt in VerkaufsproduktDaten.Produkt)
            {
                foreach (
                    var produktBeitrag in
                        produkt.Beitrag)
                {
                    // DM muss die passenden Beiträge durchgehen und falls die nicht leer sind, zum VP dazuaddieren.
                    if (BiPROZugriffProduktbaustein.IstGültigerBeitrag(produktBeitrag) &&
                        zuAggregierendeBeitragsarten.Contains(produktBeitrag.ArtID.Wert))
                    {
                        // Der korrekte VP Beitrag zum aktuellen Produktbausteinbeitrag
                        var verkaufsproduktBeitrag = GetBeitrag(
                            produktBeitrag.Zahlungsweise,
                            produktBeitrag.ArtID,
                            produktBeitrag.ObjektID);
                        // A sales-product entry that fails IstGültigerBeitrag is overwritten with
                        // the product amount rather than added to.
                        if (BiPROZugriffProduktbaustein.IstGültigerBeitrag(verkaufsproduktBeitrag))
                        {
                            SetBeitrag(
                                produktBeitrag.Betrag + verkaufsproduktBeitrag.Betrag,
                                produktBeitrag.Zahlungsweise,
                                produktBeitrag.ArtID,
                                produktBeitrag.ObjektID);
                        }
                        else
                        {
                            SetBeitrag(
                                produktBeitrag.Betrag,
                                produktBeitrag.Zahlungsweise,
                                produktBeitrag.ArtID,
                                produktBeitrag.ObjektID);
                        }
                        // Taxes are totalled only for premiums that passed the kind filter above,
                        // under the same payment mode and ObjektID.
                        AggregiereSteuern(produktBeitrag);
                    }
                }
            }
        }

        // Die passende BT_Beitrag-Instanz aus den Produkten des VP
        public BT_Beitrag GetBeitrag(BT_ST_Zahlungsweise? zahlungsweise, BT_EnumBeitragBasis beitragsArt, string index = null)
        {
            // Delegates to the accessor bound in the constructor; during aggregation, index
            // carries the premium's ObjektID.
            return produktBausteinZugriff.GetBeitrag(zahlungsweise, beitragsArt, index);
        }

        /// <summary>
        /// When steuerArt is omitted, it takes the zero value of BT_ST_Steuerart.
        /// </summary>
        public BT_Steuer GetSteuer(BT_ST_Zahlungsweise? zahlungsweise, BT_ST_Steuerart steuerArt = default(BT_ST_Steuerart), string index = null)
        {
            return produktBausteinZugriff.GetSteuer(zahlungsweise, steuerArt, index);
        }

        public void SetBeitrag(decimal? beitrag, BT_ST_Zahlungsweise? zahlungsweise, BT_EnumBeitragBasis beitragsArt, string index = null)
        {
            produktBausteinZugriff.SetBeitrag(beitrag, zahlungsweise, beitragsArt, index);
        }

        public void SetSteuernFürZahlweise(decimal? betrag, decimal? satz, BT_ST_Zahlungsweise? zahlungsweise, BT_ST_Steuerart steuerArt = default(BT_ST_Steuerart), string index = null)
        {
            produktBausteinZugriff.SetSteuernFürZahlweise(betrag, satz, zahlungsweise, steuerArt, index);
        }

        /// <summary>
        /// Tax entries are matched by tax type within the premium's payment mode and ObjektID. Only
        /// the amounts are summed; Satz is copied from the current product tax, so the last
        /// matching product's rate remains.
        /// </summary>
        private void AggregiereSteuern(BT_Beitrag beitrag)
        {
            // A null or empty tax list leaves the sales product's taxes unchanged.
            if (beitrag.Steuer != null && beitrag.Steuer.Count > 0)
            {
                foreach (var steuer in beitrag.Steuer)
                {
                    if (BiPROZugriffProduktbaustein.IstGültigeSteuer(steuer))
                    {
                        var verkaufsproduktSteuer = GetSteuer(beitrag.Zahlungsweise, steuer.ArtID.Value, beitrag.ObjektID);
                        if (BiPROZugriffProduktbaustein.IstGültigeSteuer(verkaufsproduktSteuer))
                        {
                            SetSteuernFürZahlweise(
                                steuer.Betrag + verkaufsproduktSteuer.Betrag,
                                steuer.Satz,
                                beitrag.Zahlungsweise,
                                steuer.ArtID.Value,
                                beitrag.ObjektID);
                        }
                        else
                        {
                            SetSteuernFürZahlweise(
                                steuer.Betrag,
                                steuer.Satz,
                                beitrag.Zahlungsweise,
                                steuer.ArtID.Value,
                                beitrag.ObjektID);
                        }
                    }
                }
            }
        }
    }
}
