/*
 * Prepares a Torrania Rechtsschutz product by writing fixed and derived values into it; nothing is
 * validated and no message is reported. The steps set the company, yearly payment and the base
 * tariff variant. They derive the tariff year from the tariff generation, copy the insured-object
 * count into every object, and append a private-and-professional service area with PKW traffic
 * cover.
 */
using System;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Rechtsschutz;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz.Torrania
{
    class PlausiTorraniaRechtsschutz : PlausiAllgemeinRechtsschutz, IRechtsschutzPlausiFabrik
    {
        public PlausiTorraniaRechtsschutz(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {
        }

        /// <summary>
        /// Each step writes to the product directly. Calling this twice appends a second service
        /// area element.
        /// </summary>
        public void ValidiereRechtsschutz()
        {
            ErgänzeKonzerngesellschaft();
            ErgänzeZahlungsweise();
            ErgänzeTarifjahr();
            ErgänzeTarifvariante();
            ErgänzeAnzahlGleichartigerObjekte();
            ErgänzeLeistungsartBereich();
        }

        protected void ErgänzeKonzerngesellschaft()
        {
            ProduktZugriff.SetKonzerngesellschaft(BT_ST_Konzerngesellschaft.Torrania);
        }

        protected void ErgänzeZahlungsweise()
        {
            ProduktZugriff.SetZahlweise(BT_ST_Zahlungsweise.Jaehrlich_1);
        }

        protected void ErgänzeTarifjahr()
        {
            DateTime? Tarifgeneration = ProduktZugriff.GetTarifgeneration();
            int Tarifjahr = 0;
            if (Tarifgeneration != null)
            {
                DateTime Versicherungsbeginn = Tarifgeneration.Value;
                // Time of day is dropped before comparing with April 14 of the same year. A
                // generation in year Y on or before that day gives (Y-1)*100+4, and a later one
                // gives Y*100+4; Y=2020 thus gives 201904 or 202004.
                if (new DateTime(Versicherungsbeginn.Year, Versicherungsbeginn.Month, Versicherungsbeginn.Day, 0, 0, 0) <= new DateTime(Versicherungsbeginn.Year, 04, 14))
                {
                    Tarifjahr = Versicherungsbeginn.AddYears(-1).Year * 100
                        + 04;
                }
                else if (new DateTime(Versicherungsbeginn.Year, Versicherungsbeginn.Month, Versicherungsbeginn.Day, 0, 0, 0) > new DateTime(Versicherungsbeginn.Year, 04, 14))
                {
                    Tarifjahr = Versicherungsbeginn.Year * 100
                        + 04;
                }
                // The two branches cover every date, so a present generation always stores a value
                // ending in 04. A null generation stores nothing.
                ProduktZugriff.SetTarifJahr(Tarifjahr);
            }
        }

        protected void ErgänzeTarifvariante()
        {
            ProduktZugriff.SetTarifVariante(BT_EnumVarianteErweitert.Grundtarif_0);
        }

        protected void ErgänzeAnzahlGleichartigerObjekte()
        {
            int anzahlDerVersichertenObjekte = RSProduktZugriff.GetAnzahlDerVersichertenObjekte();
            // The total count of insured objects is written as the count of similar objects in
            // each object.
            RSProduktZugriff.SetAnzahlGleichartigerObjekteInAllenObjekten(anzahlDerVersichertenObjekte);
        }

        protected void ErgänzeLeistungsartBereich()
        {
            // A new element is built and appended on every call, without checking for an existing
            // area.
            BT_LeistungsartBereich lb = new BT_LeistungsartBereich();
            lb.LeistungsartBereich = BT_ST_LeistungsartBereich.Privat_Beruf_1;
            lb.ArtVerkehrsrechtsschutz = BT_ST_ArtVerkehrsrechtsschutz.VerkehrsRechtsschutzFuer_PKWVN;

            ProduktZugriff.Produkt.Elementarprodukt.Add(lb);
        }
    }
}
