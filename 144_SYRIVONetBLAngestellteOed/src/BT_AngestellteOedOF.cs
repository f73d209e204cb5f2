using System;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.AngestellteOed
{
    /// <summary>
    /// Erfassung des Einkommens von Angestellten im öffentlichen Dienst (Oberfläche).
    /// </summary>
    public static class BT_AngestellteOedOF
    {
        /// <summary>Schlüssel der Gruppe der Benutzereinstellungen.</summary>
        public const string IDC_GruppeBenutzer = "GruppeBenutzer";

        /// <summary>Schlüssel der Gruppe der Voreinstellungen.</summary>
        public const string IDC_GruppeVoreinstellungen = "GruppeVoreinstellungen";

        /// <summary>Schlüssel der Einkommensgruppe.</summary>
        public const string IDC_GruppeEinkommenAngOeD = "GruppeEinkommenAngOeD";

        /// <summary>Schlüssel des Bruttojahreseinkommens im laufenden Jahr.</summary>
        public const string IDC_BruttoJahreseinkommenAngOeD = "BruttoJahreseinkommenAngOeD";

        /// <summary>
        /// Gruppe mit dem Bruttojahreseinkommen einer Person im öffentlichen Dienst; für den Kunden ist es
        /// ein Pflichtfeld. Ohne Person oder außerhalb des öffentlichen Dienstes null.
        /// </summary>
        public static BT_ErfassungsfeldInfo GetGruppeAngOeD(BT_Person _person, bool _istKunde)
        {
            if (_person == null || !_person.IstOeffentlicherDienst())
            {
                return null;
            }

            BT_ErfassungsfeldInfo gruppe = BT_ErfassungsfeldFabrik.InfoOberpunkt(IDC_GruppeEinkommenAngOeD, "Einkommen im öffentlichen Dienst");
            BT_ErfassungsfeldInfo<decimal?> brutto = BT_ErfassungsfeldFabrik.InfoDecimalEuroPflicht(IDC_BruttoJahreseinkommenAngOeD, "Bruttojahreseinkommen");
            brutto.PflichtFeld = _istKunde;
            brutto.UpdateNoetig = true;
            brutto.Wert = _person.GetEinkommenBruttoJahr(DateTime.Today.Year);
            gruppe.Add(brutto);
            return gruppe;
        }

        /// <summary>
        /// Übernimmt ein Feld der Einkommensgruppe in die Person; ein Partner, der keine Person ist, bleibt unverändert.
        /// </summary>
        public static void SetWertEinkommenAngOeD(BT_ErfassungsfeldInfo _efi, BT_Partner _partner)
        {
            BT_Person _person = _partner as BT_Person;
            if (_efi == null || _person == null || _efi.IstSetterNichtAufrufen())
            {
                return;
            }

            switch (_efi.Schluessel)
            {
                case IDC_BruttoJahreseinkommenAngOeD:
                    _person.SetEinkommenBruttoJahr(_efi.WertDezimal(), DateTime.Today.Year);
                    break;
            }
        }
    }
}
