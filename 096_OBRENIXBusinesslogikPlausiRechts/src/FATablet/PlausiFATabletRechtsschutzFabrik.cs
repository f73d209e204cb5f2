/*
 * Picks which FA tablet legal-protection check class to build, from the product's package and the
 * service-type areas it contains. The chosen class gets the caller's access object and message
 * list, so its later ValidiereRechtsschutz call writes findings into that list. A product that
 * matches no branch ends in a NotImplementedException, not a null result.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.Plausi.Rechtsschutz;
using System;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz.FATablet
{
    internal class PlausiFATabletRechtsschutzFabrik
    {
        public PlausiFATabletRechtsschutzFabrik()
        {
        }

        /// <summary>
        /// The tests run top to bottom and the first match wins. For example, Privat and Beruf
        /// areas with package NRVPlus and no Verkehr area gives the private-and-job checker; adding
        /// Verkehr gives the private-job-traffic one.
        /// </summary>
        internal IRechtsschutzPlausiFabrik createPlausi(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
        {
            SYRIVO.Net.DM.Bipro.Datentypen.BT_EnumPaketBasis aktuellesPaket = produktZugriff.GetPaket();

            bool isNRVPlus = aktuellesPaket == BT_EnumPaketErweitert.NRVPlus;

            //Reihenfolge der Kombinationen beachten.
            if (produktZugriff.IstLeistungsartBereichPrivatVorhanden())
            {
                // Ab50 is tested first, so an Ab50 product with a Privat area gets this checker
                // whatever its Beruf or Verkehr areas are.
                if (aktuellesPaket == BT_EnumPaketErweitert.Ab50)
                {
                    return new PlausiPrivatRechtsSchutzAb50FA(produktZugriff, meldungsListe);
                }
                else if (produktZugriff.IstLeistungsartBereichBerufVorhanden() && !produktZugriff.IstLeistungsartBereichVerkehrVorhanden() && isNRVPlus)
                {
                    return new PlausiPrivatBerufsRechtsschutzFA(produktZugriff, meldungsListe);
                }
                else if (produktZugriff.IstLeistungsartBereichBerufVorhanden() && produktZugriff.IstLeistungsartBereichVerkehrVorhanden() && isNRVPlus)
                {
                    return new PlausiPrivatBerufsVerkehrsRechtsschutzFA(produktZugriff, meldungsListe);
                }
                else if (produktZugriff.IstLeistungsartInLeistungsartBereichVorhanden((BT_ST_Leistungsart)19, 0))
                {
                    return new PlausiVierPfotenRechtsschutzFA(produktZugriff, meldungsListe);
                }
                else if (produktZugriff.IstLeistungsartInLeistungsartBereichVorhanden((BT_ST_Leistungsart)20, 0))
                {
                    return new PlausiInternetRechtsschutzFA(produktZugriff, meldungsListe);
                }
            }
            else
            {
                //Verkehr für die Familie
                if (produktZugriff.IstLeistungsartBereichVerkehrVorhanden() && !produktZugriff.IstLeistungsartBereichBerufVorhanden() && isNRVPlus)
                {
                    return new PlausiVerkehrsRechtsschutzFürDieFamilieFA(produktZugriff, meldungsListe);
                }
            }
            throw new NotImplementedException("Produkt wird nicht unterstützt und Plausi kann nicht erstellt werden.");
        }
    }
}
