/*
 * Decides whether the BUZ-Rd rider may be offered and creates it. The rider needs a non-empty
 * "BUZ-Rd" entry in the permitted list and an existing BUZ-R or a main disability coverage.
 * Otherwise a hint is added to the caller's message list. Past that gate, it is allowed only for
 * comfort-BUZ NLV products whose main insurance runs at least two years.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.Global;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global.Meldung;
    using SYRIVO.Net.Global.Version;

    using SYRIVO.Net.BL.LebenBasis.Properties;

    using SYRIVO.Net.DM.Schnittstelle;

    public class BT_ZVS_BuzRd : BT_LebenPruefung
    {
        public const string Tarifbezeichnung = "BUZ-Rd";

        public const string Kurzbezeichnung = "Rd";

        public const string Feldtext = "Zusatzversicherung";

        public BT_ZVS_BuzRd(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul) :
            base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }
        
        public static Boolean BuzRdErlaubt(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen, List<BT_AuswahlEintrag<string>> _zvsErlaubt, List<IBT_Meldung> _meldungen, Boolean _istBUKompass)
        {
            var elementarProdukt = _produkt.GetHauptVersicherung();

            // Ausnahme: BUZ-Rd kann auch mit anderen Risiken versichert werden (Crossselling)
            Boolean zvsErlaubt = _zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == BT_ZVS_BuzRd.Tarifbezeichnung && !String.IsNullOrEmpty(_eintrag.Wert));
            // A main insurance that is itself a disability coverage stands in for a BUZ-R rider.
            Boolean hatBuzR = _produkt.HatBuzR(_alleBuzAuspraegungen, _person) || _produkt.HatHvArbeitskraftAbsicherung();

            // For a pension commitment with Bolz, the rider is allowed only when the main
            // insurance has a guaranteed annuity increase.
            if (_produkt.IstPensionszusage() && _produkt.HatBolz() && !elementarProdukt.HatGarantierteRentensteigerung())
            {
                hatBuzR = false;
            }
            // Both conditions are needed. If either fails, one hint is appended to _meldungen,
            // which therefore must not be null.
            if (!zvsErlaubt || !hatBuzR)
            {
                var meldungsFactory = BT_Singleton<BT_MeldungsFactory>.Instance;
                _meldungen.Add(meldungsFactory.GetBT_Meldung(BT_ST_Meldungsart.Hinweis, BT_ST_Meldung.TarifLaesstNichtZu, Resources.HinweisRdNichtErlaubtTarif));
                return false;
            }

            var leistungsdauerRHV = elementarProdukt.Dauer?.LaufzeitJahre;

            // Example: a comfort-BUZ NLV whose main insurance runs 1 year gives false, and one
            // running 5 years gives true. Every other product gives false without adding a
            // message.
            if (_produkt.HatKomfortBuz() && _produkt.IstNlv() && leistungsdauerRHV != null)
            {
                if (leistungsdauerRHV >= 2)
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        public static void ErzeugeBuzRd(BT_Produkt _produkt, BT_Person _person)
        {
            // This is the same creation call as BT_ZVS_BuzR.ErzeugeBuzR, with the kind Rente.
            BT_ZVS_Buz.ErzeugeBuz(_produkt, _person, null, BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
        }
    }
}
