/*
 * Decides whether the BUZ-Bp rider is allowed. BuzBpErlaubt passes BAZ coverage on to
 * BT_ZVS_BazBp; for other coverage it requires a non-empty "BUZ-Bp" entry in the permitted list
 * before BpErlaubt applies the product rules. BpErlaubt gathers most knock-out criteria in istBp,
 * so all of them are evaluated. It returns false at once for a missing product or main insurance,
 * self-standing BU or IBU products and, when asked, a 25/75 clause.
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
    using SYRIVO.Net.DM.Bipro.Datentypen;
    using SYRIVO.Net.DM.Schnittstelle;

    public class BT_ZVS_BuzBp : BT_LebenPruefung
    {
        public const string Tarifbezeichnung = "BUZ-Bp";

        public const string Kurzbezeichnung = "Bp";

        public const string Feldtext = "Zusatzversicherung";

        public BT_ZVS_BuzBp(BT_Produkt _lebenProdukt, BT_TarifBegrenzungen _tarifBegrenzungen, IBT_Benutzer _aktuellerBenutzer, BT_List<BT_Partner> _partnerListe, Modul _modul) :
            base(_lebenProdukt, _tarifBegrenzungen, _aktuellerBenutzer, _partnerListe, _modul)
        {
        }

        /// <summary>
        /// _2575KlauselAbfragen lets a caller skip the clause check in BpErlaubt; it defaults to
        /// true.
        /// </summary>
        public static Boolean BuzBpErlaubt(BT_Person _person, BT_Produkt _lebenProdukt, BT_ArbeitskraftAbsicherung _buz, List<BT_AuswahlEintrag<string>> _zvsErlaubt, Boolean _2575KlauselAbfragen = true)
        {
            if (_buz == null)
            {
                return false;
            }

            if (_buz.IstBaz())
            {
                return BT_ZVS_BazBp.BazBpErlaubt(_person, _lebenProdukt, _buz, _zvsErlaubt);
            }

            Boolean zvsErlaubt = _zvsErlaubt.Any(_eintrag => _eintrag.Schluessel == Tarifbezeichnung && !String.IsNullOrEmpty(_eintrag.Wert));

            if (!zvsErlaubt)
            {
                return false;
            }
            
            return BpErlaubt(_lebenProdukt, _buz, _person, _2575KlauselAbfragen);
        }
        public static Boolean BpErlaubt(BT_Produkt _lebenProdukt, BT_ArbeitskraftAbsicherung _buz, BT_Person _person, Boolean _2575KlauselAbfragen = true)
        {
            if (_lebenProdukt == null)
            {
                return false;
            }

            // Knock-out-Kriterien:
            BT_Elementarprodukt hv = _lebenProdukt.GetHauptVersicherung();

            if (hv == null)
            {
                return false;
            }

            // Die BP darf nicht Hauptversicherung sein
            Boolean istBp = true;

            if (_buz.IstHauptversicherung == true)
            {
                istBp = false;
            }

            // Die HV muß über dynamische Überschußrenten verfügen (bzw. muss grundsätzlich in einer
            // Liste der Tarife erfaßt werden, deren Gesellschaft dynamische Überschußrenten bietet).

            if (hv.Dynamik == null || hv.Dynamik.Count < 1)
            {
                istBp = false;
            }

            // Dynamics must both exist on the main insurance and be chosen on the product; a
            // choice of KeineDynamik counts as no dynamics.
            BT_DynamikAuswahl dynamik = BT_DynamikAuswahl.Create(_lebenProdukt);

            if (dynamik == null || dynamik.Schluessel == BT_DynamikAuswahl.KeineDynamik.Schluessel)
            {
                istBp = false;
            }

            // Die HV darf nicht gegen Einmalbeitrag versichert werden
            BT_ST_Zahlungsweise? gewaehlteZahlungsweiseHV = hv.GewuenschteZahlungsweise;

            // A main insurance paid by a single premium (Einmalig_6) excludes the rider.
            if (gewaehlteZahlungsweiseHV == BT_ST_Zahlungsweise.Einmalig_6)
            {
                istBp = false;
            }

            // Zulagenrenten sind vom Produkt ohnehin ausgeschlossen

            if (_lebenProdukt.IstZulagenRente())
            {
                istBp = false;
            }

            // For company pensions, Direktversicherung always excludes the rider, while
            // Pensionsfonds excludes it only when the main insurance is conventional.
            if (_lebenProdukt.IstBav())
            {
                if (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Direktversicherung)
                {
                    istBp = false;
                }

                if (_lebenProdukt.BAV.Durchfuehrungsweg == BT_ST_Durchfuehrungsweg.Pensionsfonds &&  hv.IstKonventionell())
                {
                    istBp = false;
                }
            }

            // Die BP darf nicht als selbständige oder als unselbständige Zusatzversicherung zur Biometrie vereinbart werden.

            if (_lebenProdukt.IstBUSelbstaendig() || _lebenProdukt.IstIbu())
            {
                return false;
            }

            // Knock-Out: Karenzzeit ungleich null

            if (_buz.Karenzzeit != null && (_buz.Karenzzeit.LaufzeitJahre > 0 || _buz.Karenzzeit.LaufzeitMonate > 0))
            {
                istBp = false;
            }

            //Bei Optionen mit der Basisrente beantragt wurde. Hier darf kein BUZ beantragt werden, bei dem diese zu 
            //100% vor Vollendung des 62. Lebensjahrs endet.

            if (_lebenProdukt.IstBasisRente() && _person != null)
            {
                BT_Berufkriterien beruf = BT_LebenBerufe.GetBerufkriterien(_person.GetBeruf());

                // Example: an occupation whose BUZ end age is at most 60 excludes the rider for a
                // Basisrente; 65, 0 or no value leave it allowed.
                if (beruf != null && beruf.BuzMaxEndalter != null && beruf.BuzMaxEndalter > 0 && beruf.BuzMaxEndalter < 62)
                {
                    istBp = false;
                }
            }

            // Immer mindestens zwei Jahre Mindestlaufzeit

            int? dauer = hv.GetBeitragszahlungsdauerInJahren();

            // Example: a premium payment duration of 1 year excludes the rider, and so does an
            // unknown duration.
            if (dauer == null || dauer.Value < 2)
            {
                istBp = false;
            }

            // When SHBJn holds for the person, the rider is excluded.
            if (_lebenProdukt.SHBJn(_person))
            {
                istBp = false;
            }

            // This check comes last, so even a product meeting every other rule is refused when
            // the coverage has the clause.
            if (_2575KlauselAbfragen && _buz.Hat2575ProzentKlausel())
            {
                return false;
            }

            return istBp;
        }
    }
}
