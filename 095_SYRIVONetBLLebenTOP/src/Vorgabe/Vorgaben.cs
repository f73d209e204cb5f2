/*
 * Assembles the inputs of a tariff optimisation: insurance data, requested benefits and
 * optimisation properties. It forwards changes to the wishes and to the optimisation path to the
 * objects that hold them, so the snapshot-and-restore pairs of the wishes are reachable from one
 * object.
 */
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using SYRIVO.Net.DM.Zendelio.Leben;

namespace SYRIVO.Net.BL.LebenTOP.Vorgabe
{
    using Daten;

    internal class Vorgaben
    {
        public GewuenschteLeistungen Wunsch { get; private set; }
        public Versicherungsdaten Daten { get; private set; }
        public Optimierungseigenschaften Optimierungseigenschaften { get; private set; }

        public Vorgaben(BT_BavBasis bav, IBT_Benutzer aktuellerBenutzer)
        {
            // Daten is built first because the wish array is sized from its DauerInJahren.
            Daten = new Versicherungsdaten(bav, aktuellerBenutzer);
            Wunsch = new GewuenschteLeistungen(bav, Daten.TermineUndDauern.DauerInJahren);
            Optimierungseigenschaften = new Optimierungseigenschaften(bav);

            // Called last so that it sees the completed wishes.
            Daten.KorrigiereGarRentensteigerung(Wunsch);
        }

        public void LoescheTodeswunsch()
        {
            Wunsch.LoescheTodeswunsch();
        }

        public void LoescheBuWunsch()
        {
            Wunsch.LoescheBuWunsch();
        }

        public void AendereOptimierungswegInAlleLeistungen()
        {
            Optimierungseigenschaften.AendereOptimierungswegInAlleLeistungen();
        }


        public void AendereOptimierungswegInAltersLeistungen()
        {
            Optimierungseigenschaften.AendereOptimierungswegInAltersLeistungen();
        }

        public void BestueckeTodeswunsch()
        {
            Wunsch.BestueckeTodeswunsch();
        }

        public void BestueckeBuWunsch()
        {
            Wunsch.BestueckeBuWunsch();
        }

        public void SetzeAblaufwunsch(decimal wert)
        {
            Wunsch.SetzeAblaufwunsch(wert);
        }
    }
}
