/*
 * Wraps one BT_Produkt and reaches the related sales product through VerkaufsproduktZugriff. It
 * offers payment, tariff, company and coverage accessors, the tax rate, the line of business and a
 * way to add contributions. Most getters return nullable values, so null means the value is not
 * set.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Allgemein;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Komposit;
using OBRENIX.Businesslogik.BiPROZugriff.Interfaces.Tarifierung;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffProdukt : IBiPROZugriffProduktbaustein
    {
        BT_Produkt Produkt { get; }

        IBiPROZugriffVerkaufsprodukt VerkaufsproduktZugriff { get; }

        BT_ST_Zahlungsart? GetZahlweg();

        /// <summary>
        /// SetZahlweg takes a non-nullable value while GetZahlweg returns a nullable one, so the
        /// payment route can be changed but not cleared here. SetTarifJahr behaves the same way.
        /// </summary>
        void SetZahlweg(BT_ST_Zahlungsart zahlweg);

        void SetTarifVariante(BT_EnumVarianteBasis variante);

        bool? GetVersicherungsBeginnNichtBekannt();

        void SetVersicherungsBeginnNichtBekannt(bool? beginnNichtBekannt);

        int? GetTarifJahr();

        void SetTarifJahr(int tarifjahr);

        string GetBezeichnung();

        BT_ST_Zahlungsweise? GetZahlweise();

        void SetZahlweise(BT_ST_Zahlungsweise? zahlweise);

        BT_ST_Konzerngesellschaft? GetKonzerngesellschaft();

        void SetKonzerngesellschaft(BT_ST_Konzerngesellschaft? konzerngesellschaft);

        BT_EnumPaketBasis GetPaket();

        /// <summary>
        /// Both this check and GetDeckungMitArtId look up a coverage by the same
        /// BT_EnumDeckungBasis key, so callers can test for presence before fetching the access
        /// object.
        /// </summary>
        bool IstDeckungMitArtIdVorhanden(BT_EnumDeckungBasis gesuchteArtId);

        BT_Steuer GetSteuersatz();

        BT_ST_Sparte? GetSparte();

        void AddBeitragUndSteuerelement(BT_Beitrag beitrag);

        bool IstFAProdukt();

        IBiPROZugriffKompositDeckung GetDeckungMitArtId(BT_EnumDeckungBasis gesuchteArtId);

        BT_Person GetVersicherungsnehmerAlsPerson();
    }
}
