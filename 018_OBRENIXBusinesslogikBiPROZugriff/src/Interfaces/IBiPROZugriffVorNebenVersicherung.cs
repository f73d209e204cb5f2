/*
 * Exposes one BT_VorNebenVersicherung with its insurer object, cancellation date, insurer name,
 * policy number and cancelling partner. The partner is referenced by an id string, and the date is
 * nullable on both read and write.
 */
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using System;

namespace OBRENIX.Businesslogik.BiPROZugriff.Interfaces
{
    public interface IBiPROZugriffVorNebenVersicherung
    {
        BT_VorNebenVersicherung VorNebenVersicherung { get; }

        BT_Versicherungsunternehmen GetVorNebenVersicherer();

        DateTime? GetGekündigtZum();

        void SetGekündigtZum(DateTime? datum);

        string GetNameVorNebenVersicherer();

        void SetNameVorNebenVersicherer(string name);

        string GetVsnrVorNebenVersicherung();

        void SetVsnrVorNebenVersicherung(string vsnr);

        string GetGekündigtVonPartner();

        void SetGekündigtVonPartner(string partnerId);

        /// <summary>
        /// SetGeschaeftsstelle and SetAbgangsgrund have no matching getters, and
        /// GetVorNebenVersicherer has no setter.
        /// </summary>
        void SetGeschaeftsstelle(string name);

        void SetAbgangsgrund(BT_ST_Abgangsgrund abgangsgrund);
    }
}
