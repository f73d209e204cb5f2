/*
 * Decides whether the BAZ-Bp rider may be added for a person. A missing or non-BAZ coverage is
 * refused, and the tariff's permitted-rider list must hold a non-empty entry under "BAZ-Bp". Only
 * then do the general product rules in BT_ZVS_BuzBp.BpErlaubt decide.
 */
namespace SYRIVO.Net.BL.LebenBasis
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Benutzerverwaltung.Contracts;
    using SYRIVO.Net.DM.Basis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.Global.Version;
    using SYRIVO.Net.BL.LebenBasis.Properties;
    using SYRIVO.Net.DM.Schnittstelle;

    public class BT_ZVS_BazBp : BT_LebenPruefung
    {
        public const string Tarifbezeichnung = "BAZ-Bp";

        public const string Feldtext = "Zusatzversicherung";

        public BT_ZVS_BazBp(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul) : 
            base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }
        
        public static Boolean BazBpErlaubt(BT_Person _person, BT_Produkt _produkt, BT_ArbeitskraftAbsicherung _buz, List<BT_AuswahlEintrag<string>> _zvsErlaubt)
        {
            if (_buz == null)
            {
                return false;
            }

            Boolean zvsErlaubt = false;

            if (_buz.IstBaz())
            {
                // Only BAZ coverage is looked up here; for any other coverage zvsErlaubt stays
                // false and the method returns false. A "BAZ-Bp" key whose Wert is null or empty
                // counts as not permitted.
                zvsErlaubt = _zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && !String.IsNullOrEmpty(_eintrag.Wert));
            }

            if (!zvsErlaubt)
            {
                return false;
            }

            // The clause flag is not passed, so its default of true applies and a coverage with
            // Hat2575ProzentKlausel is refused.
            return BT_ZVS_BuzBp.BpErlaubt(_produkt, _buz, _person);
        }
    }
}
