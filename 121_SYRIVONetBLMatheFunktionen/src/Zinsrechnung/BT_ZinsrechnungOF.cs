/*
 * Interest calculation form backed by the inherited TechnischeDaten key-value store, where every
 * input and result is kept as text under a fixed key and typed properties parse on read.
 * GetExpander builds a framed group of five input fields whose values are shown through GetWert
 * and written back through SetWert, with the field keys matching the store keys.
 * ErzeugeBildschirmausgabe copies the stored inputs into a BT_ZinsrechnungDaten and runs
 * BT_ZinsrechnungRechner.RechneZinsen. It then stores both results and builds the screen lines.
 * Inputs must reach the store through SetWert before the output call, or the calculation runs with
 * nulls treated as 0.
 */
using System;
using System.Collections.Generic;

using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.BL.Basis;

using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;



namespace SYRIVO.Net.BL.MatheFunktionen.Zinsrechnung
{
    public class BT_ZinsrechnungOF : BT_MatheFunktionen
    {
        /// <summary>
        /// Only keeps the business-process object in the inherited Daten property; nothing is read
        /// or calculated here.
        /// </summary>
        public BT_ZinsrechnungOF(BT_Geschaeftsvorgang daten)
        {
            Daten = daten;
        }

        // einfache Variablen
        private string ZielDerBerechnung
        {
            // Text choices go to the store unchanged under the same key the input field uses, so
            // GetWert, SetWert and the store share one key per field.
            get { return TechnischeDaten.GetWertZuSchluessel("ZielDerBerechnung"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("ZielDerBerechnung", value); }
        }
        private string ArtDerVerzinsung
        {
            get { return TechnischeDaten.GetWertZuSchluessel("ArtDerVerzinsung"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("ArtDerVerzinsung", value); }
        }

        //Daten mit Parsing
        private decimal? Zinssatz
        {
            get
            {
                decimal ergebnis;
                // Missing or unparsable text reads as null, which the calculator later treats as
                // 0. TryParse and the setter's ToString both use the current culture, so the text
                // only round-trips under the same culture.
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ZinssatzZinsrechnung"), out ergebnis))
                { return ergebnis; }
                else { return null; }
            }
            set
            {
                // Null deletes the key instead of storing empty text, so a cleared field reads
                // back as null.
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ZinssatzZinsrechnung");
                }
                else {TechnischeDaten.SetzeWertZuSchluessel("ZinssatzZinsrechnung", value.ToString()); }
            }
        }
        private int? Laufzeit
        {
            get
            {
                int ergebnis;
                // Same pattern for a whole number: text such as "2.5" or a value beyond int range
                // fails to parse and reads as null.
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("LaufzeitZinsrechnung"), out ergebnis))
                { return ergebnis; }
                else { return null; }
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("LaufzeitZinsrechnung");
                }
                else { TechnischeDaten.SetzeWertZuSchluessel("LaufzeitZinsrechnung", value.ToString()); }
            }
        }
        /// <summary>
        /// Same nullable parse-and-store pattern as Zinssatz, under the key "Kapital".
        /// </summary>
        private decimal? Kapital
        {
            get
            {
                decimal ergebnis;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Kapital"), out ergebnis))
                { return ergebnis; }
                else { return null; }
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Kapital");
                }
                else { TechnischeDaten.SetzeWertZuSchluessel("Kapital", value.ToString()); }
            }
        }
        /// <summary>
        /// The two result properties are written only by ErzeugeBildschirmausgabe and have no input
        /// field; storing null removes an older result from the store.
        /// </summary>
        private decimal? ErgebnisEndwert
        {
            get
            {
                decimal ergebnis;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisEndwert"), out ergebnis))
                { return ergebnis; }
                else { return null; }
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ErgebnisEndwert");
                }
                else { TechnischeDaten.SetzeWertZuSchluessel("ErgebnisEndwert", value.ToString()); }
            }
        }
        private decimal? ErgebnisBarwert
        {
            get
            {
                decimal ergebnis;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisBarwert"), out ergebnis))
                { return ergebnis; }
                else { return null; }
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ErgebnisBarwert");
                }
                else { TechnischeDaten.SetzeWertZuSchluessel("ErgebnisBarwert", value.ToString()); }
            }

        }


        #region Erfassungsfeld-Beispiel

        /// <summary>
        /// Each child's Schluessel must match a case in GetWert and SetWert, otherwise the field
        /// displays null and its input is never stored.
        /// </summary>
        public  BT_ErfassungsfeldInfo GetExpander()
        {
            var efi = new BT_ErfassungsfeldInfo("Zinsrechnung", "Zinsrechnung");
            efi.AddKennzeichen(BT_Kennzeichen.MitRahmen);

            // Only the two choice fields pass SetWert to AddTo; the numeric fields pass GetWert
            // alone, and their values are stored only when SetWert walks all children of the info
            // it receives.
            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ZielDerBerechnung",
                AnzeigeText = "Ziel der Berechnung",
                PflichtFeld = true,
                AuswahlListe = AuswahllisteZielDerBerechnung()
            }.AddTo(efi, GetWert, SetWert, true);

            new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ArtDerVerzinsung",
                AnzeigeText = "Art der Verzinsung",
                PflichtFeld = true,
                AuswahlListe = AuswahllisteArtDerBerechnung()
            }.AddTo(efi, GetWert, SetWert, true);

            // Entered as a yearly percentage from 0.01 to 99.99; the calculator divides by 100, so
            // 5 becomes 0.05.
            new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZinssatzZinsrechnung",
                AnzeigeText = "Jährlicher Zinssatz",
                Einheit = "%",
                PflichtFeld = true,
                Min = 0.01M,
                Max = 99.99M
            }.AddTo(efi, GetWert);

            // Whole years from 1 to 99, used as the exponent of the growth or discount factor.
            new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "LaufzeitZinsrechnung",
                AnzeigeText = "Laufzeit",
                Einheit = "Jahren",
                Max = 99,
                PflichtFeld = true,
                Min = 1
            }.AddTo(efi, GetWert);

            // No bounds are set; a capital of 0 gives a result of 0.00, which the calculator
            // clears to null, so the output says the calculation is not possible.
            new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Kapital",
                AnzeigeText = "Kapital",
                Einheit = "EUR",
                PflichtFeld = true
            }.AddTo(efi, GetWert);


            return efi;
        }

        /// <summary>
        /// Wird der Felderwert angefordert (z.B. ein int value) 
        ///     muss der schluessel ausgewertet und der entsprechende Wert angefordert werden.
        /// </summary>
        /// <param name="efi"></param>
        /// <returns></returns>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {
            // Unknown keys return null, so such a field shows no value.
            switch (efi.Schluessel)
            {
                case "ZielDerBerechnung":
                    return ZielDerBerechnung;
                case "ArtDerVerzinsung":
                    return ArtDerVerzinsung;
                case "ZinssatzZinsrechnung":
                    return Zinssatz;
                case "LaufzeitZinsrechnung":
                    return Laufzeit;
                case "Kapital":
                    return Kapital;
                default:
                    return null;
            }
        }

        public void SetWert(BT_ErfassungsfeldInfo efiExpander)
        {
            // Children whose key has no case here are skipped without error.
            foreach (var efi in efiExpander.KindInfos)
            {

                switch (efi.Schluessel)
                {
                    case "ZielDerBerechnung":
                        ZielDerBerechnung = efi.WertText();
                        break;
                    case "ArtDerVerzinsung":
                        ArtDerVerzinsung = efi.WertText();
                        break;
                    case "ZinssatzZinsrechnung":
                        Zinssatz = efi.WertDezimal();
                        break;
                    case "LaufzeitZinsrechnung":
                        Laufzeit = efi.WertZahl();
                        break;
                    case "Kapital":
                        Kapital = efi.WertDezimal();
                        break;
                }
                
            }
        }

        #endregion





        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe()
        {
            // Snapshot of the stored inputs; nulls are passed on and the calculator substitutes 0
            // for them.
            var daten = new BT_ZinsrechnungDaten
            {
                ZielDerBerechnung = ZielDerBerechnung,
                ArtDerVerzinsung = ArtDerVerzinsung,
                ZinssatzZinsrechnung = Zinssatz,
                LaufzeitZinsrechnung = Laufzeit,
                Kapital = Kapital,
            };
            // Fills in only the result selected by ZielDerBerechnung, and leaves it null when it
            // rounds to zero or the calculation fails.
            BT_ZinsrechnungRechner.RechneZinsen(daten);

            // Both results are written back, so whichever one this run did not produce replaces
            // any older stored value.
            ErgebnisEndwert = daten.ErgebnisEndwert;
            ErgebnisBarwert = daten.ErgebnisBarwert;

            var ausgabe = new List<BT_AusgabeObjekt>()
            {
                BT_BildschirmausgabeFabrik.UeberschriftExpander("Zinsrechnung"),
                BT_BildschirmausgabeFabrik.LeerZeile()
            };

            #region Ausgabe Ergebnis
            // This branch tests for "Barwert" while the calculator tests for "Endwert". Any other
            // target text makes the calculator fill the present value while this branch reads the
            // end value. That value is null here, so "Berechnung nicht möglich." is shown.
            if (ZielDerBerechnung == "Barwert")
            {
                if (daten.ErgebnisBarwert == null)
                {
                    ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich."));
                }
                else
                {
                    // The decimal was rounded to two places by the calculator, so ToString gives
                    // text such as 907.03, with the current culture's decimal separator.
                    ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Barwert", ErgebnisBarwert.ToString(), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                }
            }
            else
            {
                if (daten.ErgebnisEndwert == null)
                {
                    ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich."));
                }
                else
                {
                    ausgabe.Add(BT_BildschirmausgabeFabrik.Tabelle1("Endwert", ErgebnisEndwert.ToString(), true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig, 2, 1, true, false));
                }
            }
            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            #endregion Ausgabe Ergebnis


            // Both explanatory texts are appended every time, whatever the target or outcome.
            ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Berechnung des Endwertes"));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Welcher Betrag wird am Ende der Laufzeit unter Berücksichtigung einer vorgegebenen Verzinsung fällig, wenn man heute einen festen Betrag anlegt?"));


            ausgabe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            ausgabe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Berechnung des Barwertes"));
            ausgabe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Welchen Betrag muss man unter Berücksichtigung einer vorgegebenen Verzinsung anlegen, um ein gewünschtes Kapital zu erhalten?"));


            // The second tuple item is null: this output adds no further input fields.
            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabe, null);
        }
    }
}
