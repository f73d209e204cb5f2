/*
 * Derives a life-insurance check class from BT_LebenPruefung, passing every constructor argument
 * straight to the base, and publishes the codes and label for the "RR" rider. The static
 * ErzeugeBuzRR first has BT_ZVS_Buz.ErzeugeBuz add a BUZ in the KomfortBU form. Only for a
 * ZulagenRente product does it then take the last elementary product and restyle it as an RR
 * pension rider.
 */
using System.Linq;
using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
using SYRIVO.Net.DM.Basis;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;

namespace SYRIVO.Net.BL.LebenBasis
{
// ReSharper disable once InconsistentNaming
    public class BT_ZVS_BuzRR : BT_LebenPruefung
    {
        #region public

        #region public - Tarifbezeichnung...

        public const string Kurzbezeichnung = "RR";
        public const string Tarifbezeichnung = "BUZ-RR";
        public const string Feldtext = "Zusatzversicherung zur ZulagenRente";

        #endregion

        #region public Konstruktor

        public BT_ZVS_BuzRR(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer
            , BT_List<BT_Partner> _partnerListe, SYRIVO.Net.Global.Version.Modul _modul)
            : base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        { }

        #endregion

        #region public - ErzeugeBuzRR

        public static void ErzeugeBuzRR(BT_Produkt _produkt, BT_Person _person)
        {
            BT_ZVS_Buz.ErzeugeBuz(_produkt, _person, BT_EnumUnfaehigkeitsZusatzAuspraegungBasis.KomfortBU, null);
            if (_produkt.IstZulagenRente())
            {
                // LastOrDefault takes the final entry; if that entry is not a
                // BT_ArbeitskraftAbsicherung, the as-cast yields null and nothing is changed.
                var LBuzR = _produkt.Elementarprodukt.LastOrDefault() as BT_ArbeitskraftAbsicherung;
                if (LBuzR != null)
                {
                    LBuzR.Produktgruppe = BT_ST_Produktgruppe.BUZ;
                    LBuzR.Bezeichnung = BT_ZVS_BuzRR.Kurzbezeichnung;
                    // A new single-entry list replaces the attribute list, so any attributes set
                    // earlier are dropped.
                    LBuzR.Produktattribut = new BT_List<BT_ST_Produktattribut> { BT_ST_Produktattribut.ZrVersicherungKommaRegelKommaSteuerlich };
                    LBuzR.Art = BT_EnumUnfaehigkeitsZusatzArtBasis.Rente;
                }
            }
        }

        #endregion

        #endregion
    }
}
