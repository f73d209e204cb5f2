/*
 * Provides the check steps shared by the FA-tablet accident plausibilities; the concrete classes
 * call them from ValidiereUnfall in a fixed order. Each step reads one value, through
 * UnfallProduktZugriff or, for the line of business, through ProduktZugriff. When its rule fails,
 * it adds a message id to the shared list; no step returns a result, so later steps still run. The
 * benefit checks share one pattern: an absent benefit is skipped, and a present one needs a
 * non-null, non-zero sum.
 */
using System;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Unfall;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Unfall.FATablet
{
    internal abstract class PlausiUnfallFA : PlausiAllgemeinUnfall
    {
        public PlausiUnfallFA(IBiPROZugriffUnfall produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
        }

        /// <summary>
        /// A line of business other than Unfall_030 gets the same message as a missing one, so the
        /// message does not tell wrong and absent apart.
        /// </summary>
        protected void ValidiereSparte()
        {
            BT_ST_Sparte? sparte = ProduktZugriff.GetSparte();
            if (sparte == null || sparte != BT_ST_Sparte.Unfall_030)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSparteFehlt);
            }
        }

        /// <summary>
        /// The generation must be present and not earlier than midnight of the cut-off built in the
        /// condition; any time on the cut-off day itself passes.
        /// </summary>
        protected void ValidiereTarifdatum()
        {
            DateTime? tarifgeneration = UnfallProduktZugriff.GetTarifgeneration();            
            if (tarifgeneration == null || tarifgeneration < new DateTime(2015, 1, 1))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTarifdatumUngültig);
            }
        }

        /// <summary>
        /// There are two separate internal-error cases. A missing tariff year reports once and
        /// returns, so the second test never sees null.
        /// </summary>
        protected void ValidiereTarifjahr()
        {
            int? tarifjahr = UnfallProduktZugriff.GetTarifJahr();
            if (tarifjahr == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.INTERNER_FEHLER);
                return;
            }

            // This test depends on the machine clock. Once the current date reaches the cut-off,
            // only 201501 is accepted, so 201601 adds the internal error; before the cut-off, any
            // non-null year passes.
            if ((DateTime.Now >= new DateTime(2015, 1, 1)) && (tarifjahr != 201501))
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.INTERNER_FEHLER);
            }
        }

        protected void ValidiereTodesfallleistung()
        {
            if (UnfallProduktZugriff.ExistiertTodesfallleistung())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetTodesfallleistungVersicherungssumme();
                // Only null and exactly zero fail here; every other value, negative ones included,
                // passes this test.
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTodesfallleistungVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereÜbergangsleistung()
        {
            if (UnfallProduktZugriff.ExistiertÜbergangsleistung())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetÜbergangsleistungVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerÜbergangsleistungVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereUnfallTagegeld()
        {
            if (UnfallProduktZugriff.ExistiertUnfallTagegeld())
            {
                // Existence is tested with ExistiertUnfallTagegeld, but the sum is read through
                // GetTagegeldVersicherungssumme.
                decimal? versicherungssumme = UnfallProduktZugriff.GetTagegeldVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerTagegeldVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereKrankenhaustagegeld()
        {
            if (UnfallProduktZugriff.ExistiertKrankenhaustagegeld())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetKrankenhaustagegeldVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerKrankenhaustagegeldVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereKosmetischeOperationen()
        {
            if (UnfallProduktZugriff.ExistiertKosmetischeOperationen())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetKosmetischeOperationenVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerKosmetischeOperationenVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereAktivSchadenhilfe()
        {
            if (UnfallProduktZugriff.ExistiertAktivSchadenhilfe())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetAktivSchadenhilfeVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerAktivSchadenhilfeVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereKinderInvaliditätsschutzBeiKrankheit()
        {
            if (UnfallProduktZugriff.ExistiertKinderInvaliditätsschutzBeiKrankheit())
            {
                decimal? versicherungssumme = UnfallProduktZugriff.GetKinderInvaliditätsschutzBeiKrankheitVersicherungssumme();
                if (versicherungssumme == null || versicherungssumme == 0.0m)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerKinderInvaliditätsschutzBeiKrankheitVersicherungssummeFehlt);
                }
            }
        }

        protected void ValidiereRehaPlus()
        {
            if (UnfallProduktZugriff.ExistiertRehaPlus())
            {
            }
        }

        protected void ValidiereSofortServiceUnfall()
        {
            if (UnfallProduktZugriff.ExistiertSofortServiceUnfall())
            {
            }
        }

        protected void ValidiereFamilienSchutzbrief()
        {
            if (UnfallProduktZugriff.ExistiertFamilienSchutzbrief())
            {
            }
        }

        protected void ValidiereKomplettSchutz()
        {
            if (UnfallProduktZugriff.ExistiertKomplettSchutz())
            {
            }
        }
    }
}
