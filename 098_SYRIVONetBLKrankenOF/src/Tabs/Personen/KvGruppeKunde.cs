/*
 * Builds the entry fields for the customer, passing both customer and partner to CheckGildeMeister
 * first. It then adds, in a fixed order, whether and how the customer is insured, then gender,
 * birth date, occupation and federal state. The inherited fertig flag is read only after these
 * fields are added. While it is false, six more fields follow: free medical care, children to
 * consider, marriage, partner insurance, number of children to insure and income. The number of
 * children also needs the partner.
 */
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.Kranken.Plausibilitäten;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.KrankenOF.Tabs.Personen
{
    public class KvGruppeKunde : KvGruppePerson
    {
        public KvGruppeKunde(BT_KrankenOF _of)
            : base(_of)
        { }

        public override BT_ErfassungsfeldInfo GetGruppeEfis()
        {
            BT_ErfassungsfeldInfo efiGruppe_ = BT_KrankenEfiFactory.GruppeKundeEfi;
            BT_Person kunde = of.getKunde();
            BT_Person partner = of.getPartner();
            CheckGildeMeister(kunde, partner);
            SetPersonVersichernJN(efiGruppe_, kunde);
            SetMinderjAnwaerterVersichern(efiGruppe_, kunde);
            SetGeschlecht(efiGruppe_, kunde);
            SetGeburtsDatum(efiGruppe_, kunde);
            SetBeruf(efiGruppe_, kunde);
            SetBundesland(efiGruppe_, kunde);
            if(!fertig)
            {
                SetFreieHeilfuersorge(efiGruppe_, kunde);
                SetBerueckKinder(efiGruppe_, kunde);
                SetVerheiratet(efiGruppe_, kunde);
                SetPartnerVersichern(efiGruppe_, kunde);

                SetAnzahlVersicherndeKinder(efiGruppe_, kunde, partner);
                SetEinkommen(efiGruppe_, kunde);
            }
            return efiGruppe_;
        }
    }
}
