/*
 * Runs the plausibility checks for a product with the Privat and Beruf areas on the FA tablet.
 * Each failed rule adds a message to the list passed to the PlausiRechtsschutzFA base. The
 * package, insured-group, deductible and area rules are declared in this class; the other steps
 * come from the base.
 */
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Komposit;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.Global.Meldung;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using OBRENIX.Businesslogik.Plausi.Allgemein;
using OBRENIX.Businesslogik.Plausi.Rechtsschutz;
using System.Linq;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz.FATablet
{
    internal class PlausiPrivatBerufsRechtsschutzFA : PlausiRechtsschutzFA, IRechtsschutzPlausiFabrik
    {
        public PlausiPrivatBerufsRechtsschutzFA(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
        }

        /// <summary>
        /// All three Ergänze calls run before any Validiere call. The checks report by adding to
        /// the message list and return no result.
        /// </summary>
        public void ValidiereRechtsschutz()
        {
            ErgänzeTarifJahr();
            ErgänzeTarifdatum();
            ErgänzeBeitragUndSteuerelement();
            ValidiereTarifdatum();
            ValidiereWeitereSparte();
            ValidiereSteuersatz();
            ValidiereTarifjahr();
            ValidierePaket();
            ValidiereLaufzeitJahre();
            ValidiereVersichertenkreis();
            ValidiereSonderZuAbschlag();
            ValidiereSelbstbeteiligung();
            ValidiereLeistungsartBereich();
        }

        protected void ValidierePaket()
        {
            BT_EnumPaketBasis aktuellesPaket = RSProduktZugriff.GetPaket();

            // The factory shown builds this class only for NRVPlus products, so this repeats that
            // condition and gives 100006 for any other package.
            if (BT_EnumPaketErweitert.NRVPlus != aktuellesPaket)
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100006);
            }
        }

        protected void ValidiereVersichertenkreis()
        {
            // An unset insured group gives message 100018.
            if (!RSProduktZugriff.GetVersichertenkreis().HasValue)
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100018);
            }
        }

        protected void ValidiereSelbstbeteiligung()
        {
            // Exactly one deductible entry is required, and its Wert must be 0, 150 or 250. An
            // empty list or two entries gives 100008, and so does a single entry of 300.
            if (RSProduktZugriff.GetSelbstbeteiligung().Count == 1)
            {
                BT_Selbstbeteiligung selbstbeteiligung = RSProduktZugriff.GetSelbstbeteiligung().First();

                if (!((selbstbeteiligung.Wert == 0) || (selbstbeteiligung.Wert == 150) || (selbstbeteiligung.Wert == 250)))
                {
                    FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100008);
                }
            }
            else
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100008);
            }
        }

        protected void ValidiereLeistungsartBereich()
        {
            // Message 100010 appears only when both the Privat and the Beruf area are missing, so
            // having either one is enough.
            if (!RSProduktZugriff.IstLeistungsartBereichPrivatVorhanden() && !RSProduktZugriff.IstLeistungsartBereichBerufVorhanden())
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100010);
            }
        }
    }
}
