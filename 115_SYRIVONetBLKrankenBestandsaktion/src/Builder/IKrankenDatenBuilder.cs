using SYRIVO.Net.BL.Kranken;
using SYRIVO.Net.BL.KrankenBestandsaktion.Daten;

namespace SYRIVO.Net.BL.KrankenBestandsaktion.Builder
{
    /// <summary>
    /// Überträgt die Daten eines Kunden Schritt für Schritt in den Krankenantrag, rechnet, druckt und schreibt die Ergebnisse zurück.
    /// </summary>
    public interface IKrankenDatenBuilder
    {
        void SetPrüfungDatenAllgemein();
        void SetMusterKundenDaten();
        void SetMusterKundenDatenMeltenex();
        void SetDokumentanforderungenMeltenex();
        void SetVersichertePersonen();
        void SetVermittler();
        void SetTarifdaten();
        void SetRechnung();
        void SetErgebnisse();
        string SetDruck(bool zentatorAktiviert);
        string SetZentaTor(string zielPdfPfad);
        void AddVersichertePerson();
        void SetAlterszuschlag();
        BT_Kranken GetKrankenDaten();
        IDatenBestandsAktion GetKundenDaten();
    }
}
