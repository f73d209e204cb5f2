/*
 * Wraps one BT_Verkaufsprodukt inside a TAA and builds access objects for the products it
 * contains. GetAlleProduktZugriffe dispatches on each product's runtime type, and for SUH products
 * on its line of business. It hands each new wrapper the shared TAA access and this sales product.
 * AggregiereProduktBeiträgeInsVerkaufsProdukt uses the inherited premium and tax accessors to sum
 * the premiums and taxes of all contained products into the sales product's own entries, keyed by
 * payment frequency and kind.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Bipro.Kraftfahrt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Komposit;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Haftpflicht;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Kraftfahrt;
using OBRENIX.Businesslogik.BiPROZugriff.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Sach;
using OBRENIX.Businesslogik.BiPROZugriff.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Unfall;
using System;
using System.Linq;
using BT_EnumKonditionErweitert = SYRIVO.Net.DM.Zendelio.Komposit.BT_EnumKonditionErweitert;
namespace OBRENIX.Businesslogik.BiPROZugriff.Allgemein
{
    /// <summary>
    /// Dies ist der Zugriff auf ein Verkaufsprodukt.
    /// </summary>
    public class BiPROZugriffVerkaufsprodukt : BiPROZugriffProduktbaustein, IBiPROZugriffVerkaufsprodukt
    {

        public BT_Verkaufsprodukt VerkaufsproduktDaten { get; }

        /// <summary>
        /// The base constructor receives the same data first; a null sales product then ends
        /// construction with ArgumentNullException.
        /// </summary>
        public BiPROZugriffVerkaufsprodukt(BT_Verkaufsprodukt verkaufsprodukt, IBiPROZugriffTAA taadaten) : base(verkaufsprodukt, taadaten)
        {
            if (null == verkaufsprodukt)
            {
                throw new ArgumentNullException("verkaufsprodukt");
            }

            this.VerkaufsproduktDaten = verkaufsprodukt;
        }

        public void AddProdukt(IBiPROZugriffProdukt zugriff)
        {
            // A null wrapper, or a wrapper without product data, is silently skipped.
            if ((null != zugriff) && (null != zugriff.Produkt))
            {
                VerkaufsproduktDaten.Produkt.Add(zugriff.Produkt);
            }
        }

        public void SetBezeichnung(string bezeichnung)
        {
            VerkaufsproduktDaten.Bezeichnung = bezeichnung;
        }

        public BT_List<IBiPROZugriffProdukt> GetAlleProduktZugriffe()
        {
            BT_List<IBiPROZugriffProdukt> zugriffsListe = new BT_List<IBiPROZugriffProdukt>();
            // A product that matches no branch gets no wrapper, so the result may hold fewer
            // entries than Produkt. This includes an SUH product whose Sparte is not one of the
            // four listed.
            foreach (BT_Produkt prodbaust in VerkaufsproduktDaten.Produkt)
            {
                if (prodbaust is BT_KfzVersicherung kfzVersicherung)
                {
                    BiPROZugriffProduktKFZ produkt = new BiPROZugriffProduktKFZ(kfzVersicherung, TaaZugriff, VerkaufsproduktDaten);
                    zugriffsListe.Add(produkt);
                }
                else if (prodbaust is BT_Rechtsschutzversicherung bt_Rechtsschutzversicherung)
                {
                    IBiPROZugriffRechtsschutz produkt = new BiPROZugriffRechtsschutz(bt_Rechtsschutzversicherung, TaaZugriff, VerkaufsproduktDaten);
                    zugriffsListe.Add(produkt);
                } else if (prodbaust is BT_SUHVersicherung suhVersicherung)
                {
                    switch (prodbaust.Sparte)
                    {
                        case BT_ST_Sparte.Unfall_030:
                            zugriffsListe.Add(new BiPROZugriffUnfall(suhVersicherung, TaaZugriff, VerkaufsproduktDaten));
                            break;
                        case BT_ST_Sparte.VerbundeneGebaeude_140:
                            zugriffsListe.Add(new BiPROZugriffWohngebäudeGlas(suhVersicherung, TaaZugriff, VerkaufsproduktDaten));
                            break;
                        case BT_ST_Sparte.VerbundeneHausrat_130:
                            zugriffsListe.Add(new BiPROZugriffHausrat(suhVersicherung, TaaZugriff, VerkaufsproduktDaten));
                            break;
                        case BT_ST_Sparte.Haftpflicht_040:
                            zugriffsListe.Add(new BiPROZugriffHaftpflicht(suhVersicherung, TaaZugriff, VerkaufsproduktDaten));
                            break;
                    }
                }
            }
            return zugriffsListe;
        }

        private bool IstFAProdukt(BT_Produktbaustein produktbaustein)
        {
            // True when any condition of the building block has the FamilienSchutz kind; a block
            // without conditions gives false.
            return produktbaustein.Kondition.Any(kondition => kondition.ArtID == BT_EnumKonditionErweitert.FamilienSchutz);
        }


        public void AggregiereProduktBeiträgeInsVerkaufsProdukt()
        {
            // Premiums are merged by Zahlungsweise and ArtID. Example: two products each hold a
            // monthly premium of the same kind, 10 and 15. The first pass finds no valid entry and
            // stores 10; the second finds 10 and stores 25. The sum starts from whatever the sales
            // product already holds, so running this again adds the product amounts a second time.
            BT_Beitrag gleicherBeitrag;
            foreach (BT_Produkt eachVerkaufsprodukt in VerkaufsproduktDaten.Produkt)
            {
                foreach (BT_Beitrag eachBeitrag in eachVerkaufsprodukt.Beitrag)
                {
                    if (IstGültigerBeitrag(eachBeitrag))
                    {
                        gleicherBeitrag = this.GetBeitrag(eachBeitrag.Zahlungsweise, eachBeitrag.ArtID);
                        if (IstGültigerBeitrag(gleicherBeitrag))
                        {
                            this.SetBeitrag(eachBeitrag.Betrag + gleicherBeitrag.Betrag, eachBeitrag.Zahlungsweise, eachBeitrag.ArtID);
                        }
                        else
                        {
                            this.SetBeitrag(eachBeitrag.Betrag, eachBeitrag.Zahlungsweise, eachBeitrag.ArtID);
                        }

                        // Taxes are aggregated only for premiums that passed the validity check,
                        // and under that premium's Zahlungsweise.
                        AggregiereSteuern(eachBeitrag);
                    }
                }
            }
        }

        private void AggregiereSteuern(BT_Beitrag beitrag)
        {
            if (null != beitrag.Steuer && beitrag.Steuer.Count > 0)
            {
                BT_Steuer gleicheSteuer;
                foreach (BT_Steuer eachSteuer in beitrag.Steuer)
                {
                    if (IstGültigeSteuer(eachSteuer))
                    {
                        // Taxes are matched by the premium's Zahlungsweise and the tax kind. ArtID
                        // is read with .Value, so a valid tax must carry a kind.
                        gleicheSteuer = GetSteuer(beitrag.Zahlungsweise, eachSteuer.ArtID.Value);
                        if (IstGültigeSteuer(gleicheSteuer))
                        {
                            // Amounts add up but the rate comes from the current tax. A stored 3
                            // plus an incoming 2 becomes 5, carrying the incoming product's Satz.
                            this.SetSteuernFürZahlweise(eachSteuer.Betrag + gleicheSteuer.Betrag, eachSteuer.Satz, beitrag.Zahlungsweise, eachSteuer.ArtID.Value);
                        }
                        else
                        {
                            this.SetSteuernFürZahlweise(eachSteuer.Betrag, eachSteuer.Satz, beitrag.Zahlungsweise, eachSteuer.ArtID.Value);
                        }
                    }
                }
            }
        }
    }
}
