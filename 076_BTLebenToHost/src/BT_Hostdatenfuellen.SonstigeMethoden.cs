/*
 * Helpers for filling the host record of a life-insurance application. They test the main
 * insurance and the payment data, clean phone numbers and check strings for digits, look up
 * occupation keys, and map application attributes to short host codes. The instance methods read
 * shared fields of the partial class: hauptversicherung, Grunddaten and antrag.
 * GetBerufsschluesselVonBeruf can also set berufesuchehatmehrertreffer. The three version getters
 * return configured values instead of BT_Version results while a unit-test session is active. That
 * session is switched by ActivateUnitTestSession and DeactivateUnitTestSession.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Bipro.Datentypen;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Bipro.Partner;
using SYRIVO.Net.DM.Bipro.Tarifierung;
using SYRIVO.Net.DM.Zendelio.Kranken;
using SYRIVO.Net.DM.Zendelio.Leben;
using SYRIVO.Net.DM.Zendelio.Tarifierung;
using SYRIVO.Net.Global.Version;
using SYRIVO.Net.BL.Antrag;
using Unfall;
using BT_Produkt = SYRIVO.Net.DM.Bipro.Leben.BT_Produkt;
using BT_Elementarprodukt = SYRIVO.Net.DM.Bipro.Leben.BT_Elementarprodukt;
using BT_KrankenProdukt = SYRIVO.Net.DM.Bipro.Kranken.BT_KrankenProdukt;
using BT_Tarif = SYRIVO.Net.DM.Bipro.Kranken.BT_Tarif;

namespace BT_LebenToHost
{
    public partial class BT_Hostdatenfuellen
    {
        #region Methoden für die Erstellung der Host-Datei für KV/Ivd.

        /// <summary>
        /// True only when the main insurance passes every listed check and carries both product
        /// attributes, and getTarif(Bezeichnung, 1) gives one of the two listed codes. The
        /// &amp;&amp; chain short-circuits, so getTarif is never called when an earlier check
        /// fails.
        /// </summary>
        private bool IstN2x23TarifinKapitalLeben()
        {
            return hauptversicherung.IstKonventionell() &&
                   hauptversicherung.HatTodesfallleistungKonstant() &&
                   hauptversicherung.IstLebenslangerKapitallebensTarif() &&
                   hauptversicherung.Produktattribut.Contains(BT_ST_Produktattribut.ATT_BaLVsMi) &&
                   hauptversicherung.Produktattribut.Contains(BT_ST_Produktattribut.ATT_BaLVsUe) &&
                   (getTarif(hauptversicherung.Bezeichnung, 1) == "2723" ||
                    getTarif(hauptversicherung.Bezeichnung, 1) ==
                    "2823");
        }

        // boo #10866: eigene Methode für die Überprüfung einer Bankverbindung erstellt
        // -------------------------------------------------------------------------
        private bool BankverbindungSollVorhanden()
        {
            // Three payment-method codes require bank details on their own. Code "0418" requires
            // them only together with payment type ZA_Ervertrag; with any other payment type it
            // returns false.
            if (Grunddaten.Zahlweg == "0333" ||
                Grunddaten.Zahlweg == "0336" ||
                Grunddaten.Zahlweg == "0337" ||
                (Grunddaten.Zahlweg == "0418" && antrag.Zahlungsart == BT_ST_Zahlungsart.ZA_Ervertrag))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null or empty input is returned unchanged. A '+' at index 0 turns every '+' into "00";
        /// otherwise every '+' is dropped. Then everything except digits, spaces, '-' and '/' is
        /// removed, and '-' becomes '/'. Example: "+49 (30) 123-45" gives "0049 (30) 123-45", then
        /// "0049 30 123-45", then "0049 30 123/45".
        /// </summary>
        private string TelefonnummerReinigung(string _telefon)
        {
            if (!string.IsNullOrEmpty(_telefon))
            {
                if (_telefon.Contains("+"))
                {
                    if (_telefon.IndexOf("+") == 0)
                    {
                        _telefon = _telefon.Replace("+", "00");
                    }
                    else
                    {
                        _telefon = _telefon.Replace("+", "");
                    }
                }

                // Count() is re-evaluated on every pass, so the bound follows the string as it
                // shrinks.
                for (int i = 0; i < _telefon.Count(); i++)
                {
                    char ch = _telefon[i];
                    if (ch < '0' || ch > '9')
                    {
                        if (ch == ' ' || ch == '-' || ch == '/')
                        {
                            continue;
                        }
                        // i-- after Remove makes the loop re-examine index i, which now holds the
                        // character that followed the removed one. Without it, two adjacent
                        // unwanted characters would leave the second one in place.
                        _telefon = _telefon.Remove(i--, 1);
                    }
                }

                if (_telefon.Contains("-"))
                {
                    _telefon = _telefon.Replace("-", "/");
                }
            }
            return _telefon;
        }

        /// <summary>
        /// Returns the input with every ASCII digit removed, for example "A1b22" gives "Ab". Null
        /// or empty input comes back unchanged.
        /// </summary>
        private string LoeschtZiffern(string _wert)
        {
            if (!string.IsNullOrEmpty(_wert))
            {
                for (int i = 0; i < _wert.Count(); i++)
                {
                    char ch = _wert[i];
                    if (ch >= '0' && ch <= '9')
                    {
                        _wert = _wert.Remove(i, 1);
                        // Steps back so the character shifted into position i is checked too;
                        // otherwise "22" would leave one '2'.
                        i--;
                    }
                }
            }
            return _wert;
        }

        /// <summary>
        /// Returns false at the first character outside '0'..'9'. Null and empty strings return
        /// true, because the loop never runs.
        /// </summary>
        private bool HatNurZiffern(string _wert)
        {
            bool nurZiffern = true;
            if (!string.IsNullOrEmpty(_wert))
            {
                for (int i = 0; i < _wert.Count(); i++)
                {
                    char ch = _wert[i];
                    if (ch < '0' || ch > '9')
                    {
                        nurZiffern = false;
                        return nurZiffern;
                    }
                }
            }
            return nurZiffern;
        }

        /// <summary>
        /// If the search yields exactly one hit that has a non-empty key, that key is returned.
        /// Otherwise, if any hit equals the input exactly, the input's own criteria are used. In
        /// that case berufesuchehatmehrertreffer is set before returning the key.
        /// </summary>
        private string GetBerufsschluesselVonBeruf(string _beruf)
        {
            var bKriterien = BT_LebenBerufe.Berufesuche(_beruf, false);
            if (bKriterien.Count == 1)
            {
                BT_Berufkriterien ergeb = BT_LebenBerufe.GetBerufkriterien(bKriterien.FirstOrDefault());

                if (ergeb != null && !string.IsNullOrEmpty(ergeb.Berufsschluessel))
                {
                    return ergeb.Berufsschluessel;
                }
            }
            // Reached when the search gave zero or several hits, or when the single hit had no
            // key.
            if (bKriterien.Any(b => b == _beruf))
            {
                BT_Berufkriterien ergeb2 = BT_LebenBerufe.GetBerufkriterien(_beruf);
                if (ergeb2 != null && !string.IsNullOrEmpty(ergeb2.Berufsschluessel))
                {
                    berufesuchehatmehrertreffer = true;
                    return ergeb2.Berufsschluessel;
                }
            }

            return "983204"; // Keine Angabe (gemäß Berufegruppen-Skript - Sonstige)
        }

        /// <summary>
        /// Only ErstelltVonNCC == true selects the first code of each pair; any other value takes
        /// the second. PDF signing gives "V"/"Q", which a scanner signature overrides to "T"/"S".
        /// AutoFormular gives "W"/"Q". Otherwise, a cloud supplement on a present BTVersion gives
        /// "4"/"3".
        /// </summary>
        private string GetHerkunftskennzeichen()
        {
            string ergb = "";
            if (antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.US_PDF)
            {
                if (antrag.ErstelltVonNCC == true)
                {
                    ergb = "V";
                }
                else
                {
                    ergb = "Q";
                }

                if (antrag.ElektronischeUnterschriftArt == BT_ST_ElektronischeUnterschriftArt.ELU_Scanner)
                {
                    if (antrag.ErstelltVonNCC == true)
                    {
                        ergb = "T";
                    }
                    else
                    {
                        ergb = "S";
                    }
                }
            }
            else if (antrag.Unterschriftsverfahren == BT_ST_Unterschriftsverfahren.US_AutoFormular)
            {
                if (antrag.ErstelltVonNCC == true)
                {
                    ergb = "W";
                }
                else
                {
                    ergb = "Q";
                }
            }
            else if (antrag.BTVersion != null && antrag.BTVersion.CloudErgaenzung == true)
            {
                if (antrag.ErstelltVonNCC == true)
                {
                    ergb = "4";
                }
                else
                {
                    ergb = "3";
                }
            }
            // Empty when none of the three branches applies.
            return ergb;
        }
        /// <summary>
        /// Takes only BT_Elementarprodukt entries insured for the given partner and returns the
        /// first non-empty occupational group. The result is null when none has one.
        /// </summary>
        private static String GetBerufsgruppe(BT_Produkt _produkt, String _partnerID)
        {
            return _produkt.Elementarprodukt.OfType<BT_Elementarprodukt>().Where(el => el.VersichertePerson.PartnerID == _partnerID).Select(el => el.GetBerufsgruppe()).FirstOrDefault(bg => !string.IsNullOrEmpty(bg));
        }

        /// <summary>
        /// Maps the five risk classes to "1" to "5". A null argument matches no case and yields
        /// "0".
        /// </summary>
        private static string ConvertChanceRisikoKlasse(BT_ST_ChanceRisikoKlasse? _chancerisikoklasse)
        {
            switch (_chancerisikoklasse)
            {
                case BT_ST_ChanceRisikoKlasse.APlus:
                    return "1";
                case BT_ST_ChanceRisikoKlasse.RisikoA:
                    return "2";
                case BT_ST_ChanceRisikoKlasse.RisikoB:
                    return "3";
                case BT_ST_ChanceRisikoKlasse.RisikoC:
                    return "4";
                case BT_ST_ChanceRisikoKlasse.RisikoD:
                    return "5";
            }
            return "0"; // kann beim Produkt BR1 nicht gemappt werden - "0" = keine Angabe
        }
        /// <summary>
        /// ToList runs SindWeitereBerufsangabenNoetig for every elementary product before Any looks
        /// at the results, so no call is skipped. Entries that are not BT_Elementarprodukt are
        /// passed as null by the as-cast.
        /// </summary>
        private Boolean IstScoringFragenErforderlich(BT_Person _person, BT_Produkt _produkt)
        {
            return _produkt.Elementarprodukt.Select(e => BT_LebenBasis.SindWeitereBerufsangabenNoetig(e as BT_Elementarprodukt, _person)).ToList().Any(l => l);
        }

        /// <summary>
        /// Activate before calling the version getters. While isUnitTest is set, they dereference
        /// the stored configuration.
        /// </summary>
        public void ActivateUnitTestSession(UnitTestKonfigurationHostdatenfuellen unitTestKonfigurationHostdatenfuellen)
        {
            this.unitTestKonfigurationHostdatenfuellen = unitTestKonfigurationHostdatenfuellen;
            isUnitTest = true;
        }

        public void DeactivateUnitTestSession()
        {
            // The flag is cleared before the configuration, so the getters fall back to
            // BT_Version.
            isUnitTest = false;
            unitTestKonfigurationHostdatenfuellen = null;
        }

        #region Sonstige Methoden

        /// <summary>
        /// In a test session, the main version and service-pack strings are joined with one space,
        /// for example "12" and "3" give "12 3".
        /// </summary>
        private string GetMainVersion()
        {
            if (isUnitTest)
            {
                return unitTestKonfigurationHostdatenfuellen.UnitTestHauptversion + " " + unitTestKonfigurationHostdatenfuellen.UnitTestServicepackVersion;
            }
            return BT_Version.GetMainVersion();
        }

        private string GetNurHauptVersion()
        {
            if (isUnitTest)
            {
                return unitTestKonfigurationHostdatenfuellen.UnitTestHauptversion;
            }
            return BT_Version.NurHauptversion();
        }

        private string GetNebenversion()
        {
            if (isUnitTest)
            {
                return unitTestKonfigurationHostdatenfuellen.UnitTestServicepackVersion;
            }
            return BT_Version.ServicePackVersion(Modul.Leben);
        }

        /// <summary>
        /// Ermittelt den Sparten-Kenner des Antrags
        /// </summary>
        private static String GetKennzeichenKombiantrag(BT_Antrag _antrag)
        {
            // A null application yields an empty string. Otherwise "N" stands until a rule assigns
            // another code.
            string ergebnis = String.Empty;

            if (_antrag == null)
                return ergebnis;

            ergebnis = "N";

            // The lists are never cleared, so each iteration sees the products of all sales
            // products processed so far. The code left after the last iteration is the one
            // returned.
            List<BT_Produkt> lebenlist = new List<BT_Produkt>();
            List<BT_KrankenProdukt> krankenlist = new List<BT_KrankenProdukt>();

            foreach (BT_Verkaufsprodukt vP in _antrag.Verkaufsprodukt)
            {
                // The product list of every sales product is split by type into life and health
                // products.
                lebenlist.AddRange(vP.Produkt.OfType<BT_Produkt>());
                krankenlist.AddRange(vP.Produkt.OfType<BT_KrankenProdukt>());

                // Vorversicherungsbescheinigung -> ansonsten wird Kombi entschieden
                if (krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstTG6())))
                {
                    // A TG6 tariff outranks every other rule in this iteration.
                    ergebnis = "A";
                }
                else
                {
                    // Box 1: (IBU | IBA | SBU | Risikoversicherung | Basisrente) | (Anhang Unfall | Anhang Pflege)
                    if (lebenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el =>
                          _el.IstIbu() || _el.IstIba() || _el.IstSbu() || _el.IstRisikoversicherung() || _el.IstBasisRente())))
                    {
                        // Box 1 is tested before Box 2, so "I" wins when both would match. The
                        // continue only ends this iteration; a later sales product can still
                        // overwrite the code.
                        if (krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstTA() || _tarif.IstTS())))
                        {
                            ergebnis = "I";
                            continue;
                        }
                    }
                    // Box 2: (IBU | SBU | Risikoversicherung | Basisrente) | (Anhang Unfall | Anhang Pflege)
                    if (lebenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el =>
                                          _el.IstBerufsunfaehigkeit() || _el.IstRisikoversicherung() || _el.IstBasisRente())))
                    {
                        if (krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstTA() || _tarif.IstTS())))
                        {
                            ergebnis = "T";
                            continue;
                        }
                    }
                    // "L" needs either a risk insurance together with an SZU tariff, or a ZR
                    // tariff together with a basic pension.
                    if ((lebenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstRisikoversicherung()))
                            && krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_el => _el.IstSZU())))
                        || (krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_el => _el.IstZR()))
                            && lebenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstBasisRente()))))
                    {
                        ergebnis = "L";
                    }
                    else if (lebenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Elementarprodukt>().Any(_el => _el.IstBieneMaja())))
                    {
                        // Box 6: Risiko | Anhang Pflege
                        ergebnis = "Z";
                        // With PEG or SG1 the code is "M", raised to "Y" by an accident add-on.
                        // Without them, "Z" becomes "F" when an accident add-on exists.
                        if (krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstPEG() || _tarif.IstSG1())))
                        {
                            ergebnis = "M";
                            if (_antrag.HatUnfallZusatzVersicherung())
                            {
                                ergebnis = "Y";
                            }
                        }
                        else
                        {
                            // Box 7: Risiko
                            if (_antrag.HatUnfallZusatzVersicherung())
                            {
                                ergebnis = "F";
                            }
                        }
                    }
                    else
                    {
                        // From here on a branch that assigns nothing keeps the code from the
                        // previous iteration, or "N" on the first pass.
                        if (krankenlist.Any(_prod => _prod.Elementarprodukt != null && _prod.Elementarprodukt.OfType<BT_Tarif>().Any(_tarif => _tarif.IstSZU())))
                        {
                            // Checks all of the application's sales products, not only the current
                            // one.
                            if (_antrag.Verkaufsprodukt.Any(_vkp => _vkp.HatSUHProdukt()))
                            {
                                ergebnis = "U";
                                continue;

                            }
                        }

                        // Always inspects only the first sales product, whichever iteration is
                        // running.
                        if (Unfall.BT_Unfall.enthaeltHandwerkerschutz(_antrag.Verkaufsprodukt.FirstOrDefault()))
                        {
                            ergebnis = "S";
                        }
                        // Box 9: Risiko | Unfall
                        else if (_antrag.HatUnfallZusatzVersicherung())
                        {
                            ergebnis = "F"; 

                        }
                    }
                }
            }
            // Example: one sales product holding only an SZU tariff and a risk insurance yields
            // "L".
            return ergebnis;
        }
        #endregion
        #endregion
    }
}
