/*
 * Checks one Rechtsschutz product on the FA tablet path. ValidiereRechtsschutz first fills in the
 * tariff year, the tariff date and the premium and tax data, and then runs a fixed chain of
 * checks. No check stops the chain: each one only reports a message ID. The checks in this class
 * accept the package NRVPlus or Ab50, require exactly one deductible with value 0, and require the
 * private area to contain the Internet service type.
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
    class PlausiInternetRechtsschutzFA : PlausiRechtsschutzFA, IRechtsschutzPlausiFabrik
    {
        public PlausiInternetRechtsschutzFA(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {

        }

        /// <summary>
        /// The Ergänze steps must come first because ValidiereTarifjahr reads the tariff year that
        /// ErgänzeTarifJahr has just written; both go through the produktZugriff instance passed to
        /// the constructor.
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

            // Only these two packages pass; every other value reports FehlerPaketUngültig.
            if (BT_EnumPaketErweitert.NRVPlus != paket &&
                BT_EnumPaketErweitert.Ab50 != paket)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerPaketUngültig);
            }
        }

        protected void ValidiereSelbstbeteiligung()
        {
            List<BT_Selbstbeteiligung> selbstbeteiligungen = RSProduktZugriff.GetSelbstbeteiligung();
            // An empty list and a list of two or more entries both fail here. With exactly one
            // entry, only the value 0 passes, so a deductible of 150 also reports
            // FehlerSelbstbeteiligungUngültig.
            if (selbstbeteiligungen.Count == 1)
            {
                BT_Selbstbeteiligung eineSelbstbeteiligung = selbstbeteiligungen.First();
                if (eineSelbstbeteiligung.Wert != 000)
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
            // The Internet check runs only when the private area exists, so at most one of the two
            // messages is added.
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
            // Internet counts only inside the private area; the same service under another area
            // does not satisfy this check.
            bool leistungsartVorhanden = RSProduktZugriff.IstLeistungsartInLeistungsartBereichVorhanden(BT_ST_Leistungsart.Internet, BT_ST_LeistungsartBereich.Privat);
            if (!leistungsartVorhanden)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerLeistungsartInternetFehlt);
            }
        }
    }
}
