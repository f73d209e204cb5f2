using SYRIVO.Net.DM.Bipro.Datentypen;
using System.Collections.Generic;
using SYRIVO.Net.DM.Bipro.Leben;
using SYRIVO.Net.DM.Schnittstelle;
using System.Linq;

namespace SYRIVO.Net.BL.LebenBasis
{
    /// <summary>
    /// This is a selectable tariff level. Its text, attributes and Stufe are fixed at construction,
    /// and instances come only from the static properties below.
    /// </summary>
    public class BT_StufeInfo : BT_ProduktAttributInfo
    {
        #region Konstruktoren und Felder

        private readonly int m_stufe;

        private BT_StufeInfo
            (string _text, IEnumerable<BT_ST_Produktattribut> _attribute, int _stufe)
            : base(_text, _attribute, null)
        {
            m_stufe = _stufe;
        }

        #endregion

        //*******************************************************************************

        #region Produktattribute aus BP-RRT zur Stufe Todesfallleistung

        public int Stufe
        {
            get { return m_stufe; }
        }

        //Todesfallleistung = Versicherungssumme bzw. Beitragssumme
        // Konditionsstufe -> Schlüssel = "10"
        public static BT_StufeInfo TodesfallSteigend10
        {
            get
            {
                // Each access creates a new instance, so two reads of this property are never
                // reference-equal. Compare levels by Stufe or Schluessel, not by reference.
                return new BT_StufeInfo(
                    "10 - Todesfallleistung" +
                    " steigend 10% bis 100%",
                    new[] { BT_ST_Produktattribut.Todesfallleistung },
                    10);
            }
        }

        //Todesfallleistung = Versicherungssumme bzw. Beitragssumme
        // Konditionsstufe -> Schlüssel = "60"
        public static BT_StufeInfo TodesfallSteigend60
        {
            get
            {
                return new BT_StufeInfo(
                    "60 - Todesfallleistung" +
                    " steigend 60% bis 100%",
                    new[] { BT_ST_Produktattribut.Todesfallleistung },
                    60);
            }
        }

        //Todesfallleistung = Versicherungssumme bzw. Beitragssumme
        // Konditionsstufe -> Schlüssel = "" Standard
        public static BT_StufeInfo TodesfallGleichbleibend
        {
            get
            {
                return new BT_StufeInfo(
                    "100 - Todesfallleistung gleichbleibend bei 100%",
                    new[] { BT_ST_Produktattribut.Todesfallleistung },
                    100);
            }
        }

        //Todesfallleistung = Versicherungssumme bzw. Beitragssumme
        // Konditionsstufe -> Schlüssel = "190"
        public static BT_StufeInfo TodesfallFallend190
        {
            get
            {
                // This falling level is marked by KonstanterBeitrag, not by Todesfallleistung like
                // the other death benefit levels. Create(BT_Elementarprodukt) relies on this
                // attribute to recognise it.
                return new BT_StufeInfo(
                    "190 - Todesfallleistung fallend 190% bis 100%",
                    new[] { BT_ST_Produktattribut.KonstanterBeitrag },
                    190);
            }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden
        // - Rentenfaktor vorhanden
        public static BT_StufeInfo Erlebensfall20
        {
            // The survival benefit levels up to 80 carry the plain Erlebensfallleistung attribute.
            // From 120 upwards, the increased cost attribute replaces it.
            get { return new BT_StufeInfo(TextErlebensfall(20), new[] { BT_ST_Produktattribut.Erlebensfallleistung, BT_ST_Produktattribut.Rentenfaktor }, 20); }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden
        // - Rentenfaktor vorhanden
        //Da es nur für Rentenversicherungen mit reduzierten Abschlusskosten i.H.v. 20% der Beitragssumme zur Auswahl gibt,
        //  übernimmt der Benutzer in diesem Fall die Verantwortung, dass die Rentenversicherungen tatsächlich die
        //  reduzierten Abschlusskosten von 20% der Beitragssumme  beinhalten und die Auswahl stattfinden kann.
        // -> Todesfallleistung und Erlebensfallleistung bleiben für die Berechnung gleich hoch.
        public static BT_StufeInfo Erlebensfall40
        {
            get { return new BT_StufeInfo(TextErlebensfall(40), new[] { BT_ST_Produktattribut.Erlebensfallleistung, BT_ST_Produktattribut.Rentenfaktor }, 40); }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden
        // - Rentenfaktor vorhanden
        public static BT_StufeInfo Erlebensfall60
        {
            get { return new BT_StufeInfo(TextErlebensfall(60), new[] { BT_ST_Produktattribut.Erlebensfallleistung, BT_ST_Produktattribut.Rentenfaktor }, 60); }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden
        // - Rentenfaktor vorhanden
        public static BT_StufeInfo Erlebensfall80
        {
            get { return new BT_StufeInfo(TextErlebensfall(80), new[] { BT_ST_Produktattribut.Erlebensfallleistung, BT_ST_Produktattribut.Rentenfaktor }, 80); }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden, erhöhte Kosten
        // - Rentenfaktor vorhanden
        public static BT_StufeInfo Erlebensfall120
        {
            get { return new BT_StufeInfo(TextErlebensfall(120), new[] { BT_ST_Produktattribut.KostenErlebenfallleistung_120_Prozent, BT_ST_Produktattribut.Rentenfaktor }, 120); }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden, erhöhte Kosten
        // - Rentenfaktor vorhanden
        //Da es nur für Rentenversicherungen mit reduzierten Abschlusskosten i.H.v. 40% der Beitragssumme zur Auswahl gibt,
        //  übernimmt der Benutzer in diesem Fall die Verantwortung, dass die Rentenversicherungen tatsächlich die
        //  reduzierten Abschlusskosten von 40% der Beitragssumme  beinhalten und die Auswahl stattfinden kann.
        // -> Todesfallleistung und Erlebensfallleistung bleiben für die Berechnung gleich hoch.
        public static BT_StufeInfo Erlebensfall140
        {
            get { return new BT_StufeInfo(TextErlebensfall(140), new[] { BT_ST_Produktattribut.KostenErlebenfallleistung_120_Prozent, BT_ST_Produktattribut.Rentenfaktor }, 140); }
        }

        //Erlebensfallleistung = x% der gleichbleibenden Todesfallsumme (= Versicherungssumme)
        //Produktattribute:
        // - Erlebensfallleistung vorhanden, erhöhte Kosten
        // - Rentenfaktor vorhanden
        public static BT_StufeInfo Erlebensfall160
        {
            get { return new BT_StufeInfo(TextErlebensfall(160), new[] { BT_ST_Produktattribut.KostenErlebenfallleistung_120_Prozent, BT_ST_Produktattribut.Rentenfaktor }, 160); }
        }

        private static string TextErlebensfall(int _stufe)
        {
            // The level is used for both the key prefix and the percentage. For example, 20 gives
            // "20 - Erlebensfallsumme von 20% der gleichbleibenden Todesfallsumme (=
            // Versicherungssumme)".
            return string.Format(
                "{0} - Erlebensfallsumme von {0}% der gleichbleibenden Todesfallsumme (= Versicherungssumme)", _stufe);
        }

        /// <summary>
        /// This hides the base class's Alle, so callers holding the base type get the base list and
        /// not these levels. The order matters: the Create overloads use FirstOrDefault, so the
        /// first matching entry wins.
        /// </summary>
        public static new IEnumerable<BT_StufeInfo> Alle()
        {
            yield return TodesfallSteigend10;
            yield return TodesfallSteigend60;
            yield return TodesfallGleichbleibend;
            yield return TodesfallFallend190;

            yield return Erlebensfall20;
            yield return Erlebensfall40;
            yield return Erlebensfall60;
            yield return Erlebensfall80;
            yield return Erlebensfall120;
            yield return Erlebensfall140;
            yield return Erlebensfall160;
        }

        public static BT_StufeInfo Create(IList<BT_ST_Produktattribut> _attribute, int _stufe)
        {
            // A throwaway product is built so that the attribute and level pair is resolved with
            // the same matching rules as an existing product.
            var versicherung = new BT_KapitalbildendeVersicherung { Tarifstufe = _stufe };
            versicherung.Produktattribut.AddRange(_attribute);
            return Create(versicherung);
        }

        public static BT_StufeInfo Create(string _text)
        {
            // An unknown or null text gives null, because no entry matches.
            return Alle().FirstOrDefault(_info => _info.Schluessel == _text);
        }

        public static BT_StufeInfo Create(BT_Elementarprodukt _elProdukt)
        {
            // The list is built once so that every candidate and the comparison see the same
            // instances. Alle() creates new objects on each enumeration.
            var alle = Alle().ToList();
            // Stufe alone is not unique. Level 60 exists both as TodesfallSteigend60
            // (Todesfallleistung) and as Erlebensfall60 (Erlebensfallleistung, Rentenfaktor), so
            // the attribute check tells them apart. Erlebensfall120, 140 and 160 share the same
            // attributes and differ only by Stufe. If nothing matches, the result is null.
            return alle.FirstOrDefault(_info => _info.Stufe == _elProdukt.Tarifstufe && _info.GleicheProduktAttribute(alle, _elProdukt));
        }

        public static void FuelleBipro(string _text, BT_Elementarprodukt _lebenElementarProdukt)
        {
            var info = Create(_text);
            // An unknown text or a missing product leaves the product unchanged.
            if (info == null || _lebenElementarProdukt == null)
            {
                return;
            }
            // The level is written before the attributes. FuelleBiproProduktAttribut receives
            // every level, so it can handle the attributes belonging to the other levels as well
            // as the chosen one.
            _lebenElementarProdukt.Tarifstufe = info.Stufe;
            info.FuelleBiproProduktAttribut(Alle(), _lebenElementarProdukt);
        }

        /// <summary>
        /// This is a lazy iterator, so the checks only run when the result is enumerated. The yield
        /// order is the order in which the entries are shown for selection.
        /// </summary>
        public static IEnumerable<BT_AuswahlEintrag<string>> TarifStufeListe(BT_Produkt _lebenProdukt)
        {
            // Without a product, vs stays null, neither branch applies and the list is empty.
            BT_Elementarprodukt vs = null;
            if (_lebenProdukt != null)
            {
                vs = _lebenProdukt.GetHauptVersicherung();
            }

            //Für konventionelle ...
            if (vs is BT_KapitalbildendeVersicherung && vs.IstKonventionell())
            {
                //... Risikoversicherung
                if (!vs.HatVariableErlebensfallleistung() && vs.HatTodesfallleistung())
                {
                    //Konzepttarife bieten die Stufe 60% nicht an
                    if (!vs.IstKonzeptTarif())
                    {
                        // Level 60 is listed first when it is offered.
                        yield return TodesfallSteigend60.AuswahlEintrag();
                    }
                    yield return TodesfallSteigend10.AuswahlEintrag();
                    yield return TodesfallGleichbleibend.AuswahlEintrag();
                    yield return TodesfallFallend190.AuswahlEintrag();
                }

                //... Erlebensfallversicherung
                else if (vs.HatVariableErlebensfallleistung())
                {
                    // With reduced costs, only 20, 60, 120 and 160 are offered.
                    if (vs.HatReduzierteKosten40())
                    {
                        //Bei reduzierten Kosten entfallen die Stufen 40%, 80% und 140%
                        yield return Erlebensfall20.AuswahlEintrag();
                        yield return Erlebensfall60.AuswahlEintrag();
                        yield return Erlebensfall120.AuswahlEintrag();
                        yield return Erlebensfall160.AuswahlEintrag();
                    }
                    else
                    {
                        //sonst hat der Kunde die Wahl
                        yield return Erlebensfall20.AuswahlEintrag();
                        yield return Erlebensfall40.AuswahlEintrag();
                        yield return Erlebensfall60.AuswahlEintrag();
                        yield return Erlebensfall80.AuswahlEintrag();
                        yield return Erlebensfall120.AuswahlEintrag();
                        yield return Erlebensfall140.AuswahlEintrag();
                        yield return Erlebensfall160.AuswahlEintrag();
                    }
                } // end ... Erlebensfallversicherung
            } // end Für konventionelle ...

            //Für Direktanlage-Rente 
            else if (vs is BT_Rente && vs.Produktattribut.Contains(BT_ST_Produktattribut.Todesfall) && vs.Produktattribut.Contains(BT_ST_Produktattribut.Erlebensfall))
            {
                //Einmalbeitrag / Sofortrente -> nur "gleichbleibend"
                var zahlweise = _lebenProdukt.GetZahlweise();
                // Any payment mode other than a single payment, including an unknown one, gets the
                // three regular death benefit levels.
                if (zahlweise == BT_ST_Zahlungsweise.Einmalig_6)
                {
                    yield return TodesfallGleichbleibend.AuswahlEintrag();
                }
                else
                {
                    yield return TodesfallSteigend10.AuswahlEintrag();
                    yield return TodesfallGleichbleibend.AuswahlEintrag();
                    yield return TodesfallFallend190.AuswahlEintrag();
                }
            }
        }

        #endregion
    }
}
