/*
 * Checks a Rechtsschutz product sold with the Ab50 package on the FA tablet path. As in the other
 * FA checks, the derived values are filled in before the validations, and each failing check only
 * reports a message ID. This class requires the Ab50 package, an insured group and exactly one
 * deductible of 0, 150 or 250. For services it only requires that the private area exists and does
 * not look for a specific service type inside it.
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
    class PlausiPrivatRechtsSchutzAb50FA : PlausiRechtsschutzFA, IRechtsschutzPlausiFabrik
    {
        public PlausiPrivatRechtsSchutzAb50FA(IBiPROZugriffRechtsschutz produktZugriff, BT_List<IBT_Meldung> meldungsListe)
            : base(produktZugriff, meldungsListe)
        {

        }

        /// <summary>
        /// Keep the Ergänze calls ahead of the checks, because ValidiereTarifjahr depends on the
        /// value that ErgänzeTarifJahr stores.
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
            BT_EnumPaketBasis paket = RSProduktZugriff.GetPaket();

            // Ab50 is the only package accepted; NRVPlus also reports FehlerPaketUngültig.
            if (BT_EnumPaketErweitert.Ab50 != paket)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerPaketUngültig);
            }
        }

        protected void ValidiereVersichertenkreis()
        {
            if (RSProduktZugriff.GetVersichertenkreis() == null)
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerVersichertenkreisFehlt);
            }
        }

        protected void ValidiereSelbstbeteiligung()
        {
            List<BT_Selbstbeteiligung> selbstbeteiligungen = RSProduktZugriff.GetSelbstbeteiligung();
            // A count other than 1 is rejected before any value is read. With one entry, the
            // values 0, 150 and 250 pass.
            if (selbstbeteiligungen.Count == 1)
            {
                BT_Selbstbeteiligung eineSelbstbeteiligung = selbstbeteiligungen.First();
                if (eineSelbstbeteiligung.Wert != 000
                    && eineSelbstbeteiligung.Wert != 150 && eineSelbstbeteiligung.Wert != 250)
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
            // Unlike the Internet and VierPfoten checks, there is no follow-up check on a service
            // type inside the private area.
            if (!RSProduktZugriff.IstLeistungsartBereichPrivatVorhanden())
            {
                FügeDerMeldungslisteEineMeldungHinzu(PlausiMeldungsID.FehlerLeistungsartBereichPrivatFehlt);
            }
        }
    }
}
