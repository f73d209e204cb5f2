/*
 * Creates the BUZ-R disability-annuity rider and reads the end age of a person's existing annuity
 * coverage; the constructor only passes its arguments to the base class.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global.Version;

    public class BT_ZVS_BuzR : BT_LebenPruefung
    {
        public const string Tarifbezeichnung = "BUZ-R";

        public const string Kurzbezeichnung = "R";


        public const string Feldtext = "Zusatzversicherung";

        public BT_ZVS_BuzR(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul) : 
            base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }
        public static void ErzeugeBuzR(BT_Produkt _produkt, BT_Person _person)
        {
            // The rider is created with the kind Rente; the created coverage is not returned.
            BT_ZVS_Buz.ErzeugeBuz(_produkt, _person, null, BT_EnumUnfaehigkeitsZusatzArtBasis.Rente);
        }

        public static int? GetBuzEndalterRente(BT_Produkt _produkt, BT_Person _person, List<BT_EnumUnfaehigkeitsZusatzAuspraegungBasis> _alleBuzAuspraegungen)
        {
            var buzRenten = _produkt.RentenElementarProdukt(_alleBuzAuspraegungen, _person);

            // Only the first matching annuity coverage counts. A null or empty list gives null, as
            // does a coverage without Endalter.
            BT_ArbeitskraftAbsicherung buz = buzRenten?.FirstOrDefault();

            return buz?.Endalter;
        }
    }
}
