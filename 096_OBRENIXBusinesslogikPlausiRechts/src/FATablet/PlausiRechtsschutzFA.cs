/*
 * Holds the fill-in and check steps that the FA tablet Rechtsschutz classes share. The Ergänze
 * methods write derived values into the product. The tariff year comes from the tariff version as
 * year times 100 plus month. The tariff date is one of two fixed dates, picked by the start of
 * cover. The Validiere methods then report message IDs for an unusable tariff generation, an
 * unexpected further line of business, or a tariff year that is missing or rejected.
 */
using System;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz.FATablet
{
    abstract class PlausiRechtsschutzFA : PlausiAllgemeinRechtsschutz
    {
        public PlausiRechtsschutzFA(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {

        }

        protected void ErgänzeTarifJahr()
        {
            DateTime? tarifversiontDatum = RSProduktZugriff.GetTarifVersion();
            if (tarifversiontDatum != null)
            {
                int tarifjahr;
                // The yyyyMM text always parses as a number, so month M of year Y is stored as
                // Y*100+M; month 7 of year Y, for example, gives Y*100+7. A missing version leaves
                // the tariff year unset.
                if (Int32.TryParse(tarifversiontDatum.Value.ToString("yyyyMM"), out tarifjahr))
                {
                    ProduktZugriff.SetTarifJahr(tarifjahr);
                }
            }
        }

        protected void ErgänzeTarifdatum()
        {
            DateTime? versicherungsbeginn = ProduktZugriff.GetVersicherungsBeginn();
            if (versicherungsbeginn != null)
            {
                // The comparison includes the time of day, so a start at midnight on the cutoff
                // day already receives the later tariff date. A null start sets nothing.
                if (versicherungsbeginn >= new DateTime(2016, 12, 22))
                {
                    ProduktZugriff.SetTarifDatum(new DateTime(2017, 01, 01));
                }
                else
                {
                    ProduktZugriff.SetTarifDatum(new DateTime(2016, 01, 01));
                }
            }
        }

        protected void ValidiereTarifdatum()
        {
            DateTime? tarifgeneration = RSProduktZugriff.GetTarifgeneration();
            // Both a missing generation and one before the cutoff report the same error.
            if (tarifgeneration == null || tarifgeneration < new DateTime(2016, 01, 01))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifdatumUngültig);
            }
        }

        protected void ValidiereWeitereSparte()
        {
            BT_ST_WeitereSparte? weitereSparte = RSProduktZugriff.GetWeitereSparte();
            // A null value also differs from KeineWeitereSparte_0, so an unset field reports
            // FehlerWeitereSparteFehlt just as any other line of business does.
            if (weitereSparte != BT_ST_WeitereSparte.KeineWeitereSparte_0)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerWeitereSparteFehlt);
            }
        }

        protected void ValidiereTarifjahr()
        {
            int? tarifJahr = RSProduktZugriff.GetTarifJahr();
            if (tarifJahr == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifjahrUngültig);
            }
            else if (DateTime.Now >= new DateTime(2016, 12, 22) && tarifJahr == 201601)
            {
                // This branch depends on the local system clock. Only the exact value 201601 is
                // rejected, and only once the clock has passed the cutoff; 201512, for example,
                // still passes.
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifjahrUngültig);
            }
        }
    }
}
