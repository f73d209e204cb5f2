/*
 * Supplements a Torrania accident offer with fixed values rather than checking it. It sets the
 * company, yearly payment, the base tariff variant and a tariff year derived from the tariff
 * generation. No messages are added here, and all four steps write through ProduktZugriff.
 */
using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Komposit;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.Plausi.Unfall.Torrania
{
    internal class PlausiTorraniaUnfall : PlausiAllgemeinUnfall, IUnfallPlausiFabrik
    {
        public PlausiTorraniaUnfall(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
        }

        public void ValidiereUnfall()
        {
            ErgänzeKonzerngesellschaft();
            ErgänzeZahlungsweise();
            ErgänzeTarifjahr();
            ErgänzeTarifvariante();
        }

        protected void ErgänzeKonzerngesellschaft()
        {
            ProduktZugriff.SetKonzerngesellschaft(BT_ST_Konzerngesellschaft.Torrania);
        }

        protected void ErgänzeZahlungsweise()
        {
            ProduktZugriff.SetZahlweise(BT_ST_Zahlungsweise.Jaehrlich_1);
        }

        /// <summary>
        /// The time is stripped, then the date is compared with 14 April of the same year. On or
        /// before that day the tariff year is the previous year times 100 plus 4, otherwise the
        /// same year times 100 plus 4. For example, 14 April of 2016 at any hour gives 201504, and
        /// 15 April gives 201604. Without a generation, no tariff year is set.
        /// </summary>
        protected void ErgänzeTarifjahr()
        {
            DateTime? tarifgeneration = ProduktZugriff.GetTarifgeneration();
            int tarifjahr = 0;
            if (tarifgeneration.HasValue)
            {
                DateTime tg = (DateTime)tarifgeneration;
                DateTime tg0 = new DateTime(tg.Year, tg.Month, tg.Day, 0, 0, 0);
                if (tg0.CompareTo(new DateTime(tg.Year, 4, 14)) <= 0)
                {
                    tarifjahr = tg.AddYears(-1).Year * 100 + 4;
                }
                else if (tg0.CompareTo(new DateTime(tg.Year, 4, 14)) > 0)
                {
                    tarifjahr = tg.Year * 100 + 4;
                }

                ProduktZugriff.SetTarifJahr(tarifjahr);
            }
        }

        protected void ErgänzeTarifvariante()
        {
            ProduktZugriff.SetTarifVariante(BT_EnumVarianteErweitert.Grundtarif_0);
        }
    }
}
