/*
 * Runs the plausibility checks for the family traffic product on the FA tablet. Failed rules are
 * recorded in the message list held by the PlausiRechtsschutzFA base. The step order matches the
 * Privat-Beruf checker; the package, insured-group, deductible and area rules are declared here.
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
    internal class PlausiVerkehrsRechtsschutzFürDieFamilieFA : PlausiRechtsschutzFA, IRechtsschutzPlausiFabrik
    {
        public PlausiVerkehrsRechtsschutzFürDieFamilieFA(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe) : base(produktZugriff, meldungsListe)
        {
        }

        /// <summary>
        /// The Ergänze steps come first, then every Validiere step, each free to add its own
        /// message, so a single run can leave several entries.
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

            // The factory shown creates this class only when the package is NRVPlus; any other
            // package gives 100006.
            if (BT_EnumPaketErweitert.NRVPlus != aktuellesPaket)
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100006);
            }
        }

        protected void ValidiereVersichertenkreis()
        {
            // A Versichertenkreis without a value gives 100018.
            if (!RSProduktZugriff.GetVersichertenkreis().HasValue)
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100018);
            }
        }

        protected void ValidiereSelbstbeteiligung()
        {
            // A deductible list with other than one entry, such as none, gives 100008. A single
            // entry passes only with Wert 0, 150 or 250, so 500 also gives 100008.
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
            // Unlike the Privat-Beruf checker, only the Verkehr area is required here, and its
            // absence gives 100010.
            if (!RSProduktZugriff.IstLeistungsartBereichVerkehrVorhanden())
            {
                FügeDerMeldungslisteEineMeldungHinzu((PlausiMeldungsID)100010);
            }
        }
    }
}
