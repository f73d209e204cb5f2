/*
 * Checks a VierPfoten Rechtsschutz product on the FA tablet path. First the shared Ergänze helpers
 * fill in the tariff year, the tariff date and the premium and tax data. Then a fixed chain of
 * checks runs, and each failure only reports a message ID. This class accepts the NRVPlus or Ab50
 * package and a single deductible of 0 or 150. It requires the VierPfoten service inside the
 * private area, which it checks only after confirming that the private area exists.
 */
using System.Collections.Generic;
using System.Linq;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Rechtsschutz;
using SYRIVO.Net.Global.Meldung;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Rechtsschutz;
using SYRIVO.Net.DM.Bipro.Komposit;
using OBRENIX.Businesslogik.Plausi.Allgemein;

namespace OBRENIX.Businesslogik.Plausi.Rechtsschutz.FATablet
{
    class PlausiVierPfotenRechtsschutzFA : PlausiRechtsschutzFA, IRechtsschutzPlausiFabrik
    {
        public PlausiVierPfotenRechtsschutzFA(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {

        }

        /// <summary>
        /// No insured group is checked in this chain. The fill-in steps must stay ahead of
        /// ValidiereTarifjahr, which reads the tariff year they write.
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
            ValidiereSonderZuAbschlag();
            ValidiereSelbstbeteiligung();
            ValidiereLeistungsartBereich();
        }

        protected void ValidierePaket()
        {
            BT_EnumPaketBasis paket = RSProduktZugriff.GetPaket();

            // Either of the two packages passes; every other value reports FehlerPaketUngültig.
            if (BT_EnumPaketErweitert.NRVPlus != paket &&
                BT_EnumPaketErweitert.Ab50 != paket)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerPaketUngültig);
            }
        }

        protected void ValidiereSelbstbeteiligung()
        {
            List<BT_Selbstbeteiligung> selbstbeteiligungen = RSProduktZugriff.GetSelbstbeteiligung();
            // Exactly one deductible is required. With one entry, 0 and 150 pass, while 250, which
            // is accepted for the private products, fails here.
            if (selbstbeteiligungen.Count == 1)
            {
                BT_Selbstbeteiligung eineSelbstbeteiligung = selbstbeteiligungen.First();
                if (eineSelbstbeteiligung.Wert != 000
                    && eineSelbstbeteiligung.Wert != 150)
                {
                    FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSelbstbeteiligungUngültig);
                }
            }
            else
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerSelbstbeteiligungUngültig);
            }
        }

        protected void ValidiereLeistungsartBereich()
        {
            // Reporting the missing area skips the service check, so the two messages never appear
            // together.
            if (!RSProduktZugriff.IstLeistungsartBereichPrivatVorhanden())
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerLeistungsartBereichPrivatFehlt);
            }
            else
            {
                ValidiereLeistungsart();
            }
        }

        private void ValidiereLeistungsart()
        {
            // The service must be registered under the private area; VierPfoten under any other
            // area still reports FehlerLeistungsartVierPfoten.
            bool leistungsartVorhanden = RSProduktZugriff.IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.VierPfoten, BT_ST_LeistungsartBereich.Privat);
            if (!leistungsartVorhanden)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerLeistungsartVierPfoten);
            }
        }
    }
}
