/*
 * Drives an annuity calculation screen whose inputs and results are kept as strings in the keyed
 * TechnischeDaten store rather than in fields. GetExpander builds the input group, writes the
 * displayed defaults into the store for missing choices, and hands GetWert and SetWert to the
 * fields as read and write callbacks. SetWert copies edited child values back into the store.
 * ErzeugeBildschirmausgabe then reads the store, lets BT_RentenrechnungRechner compute, saves both
 * results and builds the screen lines. Each typed property wraps one store key, so a renamed key
 * must also be renamed in the switches of GetWert and SetWert.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.BL.MatheFunktionen.Rendite;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;


namespace SYRIVO.Net.BL.MatheFunktionen.Rentenrechnung
{
    public class BT_RentenrechnungOF : BT_MatheFunktionen
    {
        /// <summary>
        /// Only assigns Daten and writes no defaults; GetExpander fills missing choice values
        /// later.
        /// </summary>
        public BT_RentenrechnungOF(BT_Geschaeftsvorgang daten)
        {
            Daten = daten;
        }

        #region Technische Daten
        /// <summary>
        /// Text properties map directly onto store keys. GetExpander treats a null read as "not yet
        /// chosen" and writes a default.
        /// </summary>
        string ArtDerBerechnung { get { return TechnischeDaten.GetWertZuSchluessel("ArtDerBerechnung"); } set { TechnischeDaten.SetzeWertZuSchluessel("ArtDerBerechnung", value); } }
        string Rentenperiode { get { return TechnischeDaten.GetWertZuSchluessel("Rentenperiode"); } set { TechnischeDaten.SetzeWertZuSchluessel("Rentenperiode", value); } }
        string ArtDerRente { get { return TechnischeDaten.GetWertZuSchluessel("ArtDerRente"); } set { TechnischeDaten.SetzeWertZuSchluessel("ArtDerRente", value); } }
        /// <summary>
        /// Numeric properties round-trip through text. The getter returns null when the text is
        /// missing or does not parse, and assigning null deletes the key, so an unset value reads
        /// back as null. Parsing and ToString both use the current culture, so the text round-trips
        /// only while the culture stays the same.
        /// </summary>
        decimal? Zinssatz { get { decimal dRet; if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ZinssatzRentenrechnung"), out dRet)) return dRet; return null; } set { if (!value.HasValue) TechnischeDaten.LoescheEintrag("ZinssatzRentenrechnung"); else TechnischeDaten.SetzeWertZuSchluessel("ZinssatzRentenrechnung", value.ToString()); } }
        int? LaufzeitRentenrechnung { get { int dRet; if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("LaufzeitRentenrechnung"), out dRet)) return dRet; return null; } set { if (!value.HasValue) TechnischeDaten.LoescheEintrag("LaufzeitRentenrechnung"); else TechnischeDaten.SetzeWertZuSchluessel("LaufzeitRentenrechnung", value.ToString()); } }
        string Vorgabe { get { return TechnischeDaten.GetWertZuSchluessel("Vorgabe"); } set { TechnischeDaten.SetzeWertZuSchluessel("Vorgabe", value); } }
        decimal? Vorgabewert { get { decimal dRet; if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Vorgabewert"), out dRet)) return dRet; return null; } set { if (!value.HasValue) TechnischeDaten.LoescheEintrag("Vorgabewert"); else TechnischeDaten.SetzeWertZuSchluessel("Vorgabewert", value.ToString()); } }
        /// <summary>
        /// Within this class the two result properties are written only by
        /// ErzeugeBildschirmausgabe. A null result removes the key.
        /// </summary>
        decimal? ErgebnisBarwertRentenrechnung { get { decimal dRet; if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisBarwertRentenrechnung"), out dRet)) return dRet; return null; } set { if (!value.HasValue) TechnischeDaten.LoescheEintrag("ErgebnisBarwertRentenrechnung"); else TechnischeDaten.SetzeWertZuSchluessel("ErgebnisBarwertRentenrechnung", value.ToString()); } }
        decimal? ErgebnisEndwertRentenrechnung { get { decimal dRet; if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisEndwertRentenrechnung"), out dRet)) return dRet; return null; } set { if (!value.HasValue) TechnischeDaten.LoescheEintrag("ErgebnisEndwertRentenrechnung"); else TechnischeDaten.SetzeWertZuSchluessel("ErgebnisEndwertRentenrechnung", value.ToString()); } }

        #endregion

        /// <summary>
        /// Builds the expander group with seven child fields in a fixed display order. Each choice
        /// field gets its default stored when missing and is added with SetWert, while the rate,
        /// term and amount fields are added with GetWert only.
        /// </summary>
        public BT_ErfassungsfeldInfo GetExpander()
        {
            BT_ErfassungsfeldInfo efiExpander = new BT_ErfassungsfeldInfo("ExpanderRentenrechnung", "Rentenrechnung");
            efiExpander.AddKennzeichen(BT_Kennzeichen.Expander);

            var efiArtDerBerechnung = new BT_ErfassungsfeldInfo<string> { Schluessel = "ArtDerBerechnung", AnzeigeText = "Art der Berechnung", AuswahlListe = AuswahllisteZielDerBerechnung(), StandardWert = "Barwert" };
            // Stores the default when nothing is stored yet, so the calculator, which branches on
            // exact strings such as "Barwert", receives the same value the field displays.
            if (ArtDerBerechnung == null) ArtDerBerechnung = "Barwert";

            efiArtDerBerechnung.AddTo(efiExpander, GetWert, SetWert, true);

            var efiRentenPeriode = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Rentenperiode",
                AnzeigeText = "Rentenperiode",
                AuswahlListe = AuswahllisteZahlweise(null),
                StandardWert = "monatlich"
            };
            if (Rentenperiode == null) Rentenperiode = "monatlich";

            efiRentenPeriode.AddTo(efiExpander, GetWert, SetWert, true);

            var efiArtDerRente = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ArtDerRente",
                AnzeigeText = "Art der Rente",
                AuswahlListe = AuswahllisteArtDerBerechnung(),
                StandardWert = "AuswahleintragVorschuessig"
            };
            if (ArtDerRente == null) ArtDerRente = "AuswahleintragVorschuessig";

            efiArtDerRente.AddTo(efiExpander, GetWert, SetWert, true);

            // The rate field is limited to 0.01 to 99.99 percent. With Vorgabe "Rente", a rate of
            // 0 would make the calculator divide by zero.
            var efiZinssatzRendite = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "ZinssatzRentenrechnung",
                AnzeigeText = "Zinssatz",
                Einheit = "%",
                Max = 99.99m,
                Min = 0.01m,
                PflichtFeld = true
            };

            efiZinssatzRendite.AddTo(efiExpander, GetWert);

            // The term is 1 to 99 years. The calculator multiplies it by the number of payments
            // per year to get the exponent.
            var efiLaufzeitRendite = new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "LaufzeitRentenrechnung",
                AnzeigeText = "Laufzeit",
                Einheit = "Jahren",
                Max = 99,
                Min = 1,
                PflichtFeld = true
            };

            efiLaufzeitRendite.AddTo(efiExpander, GetWert);


            // The field key is "VorgabeRentenrechnung", while the Vorgabe property uses the store
            // key "Vorgabe". The switches in GetWert and SetWert translate between the two.
            var efiVorgabe = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "VorgabeRentenrechnung",
                AnzeigeText = "Vorgabe",
                AuswahlListe = AuswahllisteVorgabe(),
                PflichtFeld = false,
                StandardWert = "Rente"
            };

            // The default "Rente" means a periodic payment is given and the capital is computed.
            if (Vorgabe == null) Vorgabe = "Rente";

            efiVorgabe.AddTo(efiExpander, GetWert, SetWert, true);

            // No Min or Max is set here. The amount's meaning follows Vorgabe: it is the periodic
            // payment for "Rente" and the capital for "Kapital".
            var efiVorgabewert = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Vorgabewert",
                AnzeigeText = "Vorgabewert",
                Einheit = "EUR",
                PflichtFeld = true
            };

            efiVorgabewert.AddTo(efiExpander, GetWert);

            return efiExpander;
        }

        /// <summary>
        /// Read callback that maps a field key to its store property; any other key yields null.
        /// Nullable numbers are boxed, so an unset rate comes back as null rather than 0.
        /// </summary>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "ArtDerBerechnung":
                    return ArtDerBerechnung;
                case "Rentenperiode":
                    return Rentenperiode;
                case "ArtDerRente":
                    return ArtDerRente;
                case "ZinssatzRentenrechnung":
                    return Zinssatz;
                case "LaufzeitRentenrechnung":
                    return LaufzeitRentenrechnung;
                case "VorgabeRentenrechnung":
                    return Vorgabe;
                case "Vorgabewert":
                    return Vorgabewert;

            }
            return null;
        }

        /// <summary>
        /// Write callback that receives the expander itself, not a single field, and copies every
        /// recognised child's value into the store in one pass. Children with other keys are
        /// ignored.
        /// </summary>
        public void SetWert(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var efi in efiExpander.KindInfos)
            {
                switch (efi.Schluessel)
                {
                    case "ArtDerBerechnung":
                        ArtDerBerechnung = efi.WertText();
                        break;
                    case "Rentenperiode":
                        Rentenperiode = efi.WertText();
                        break;
                    case "ArtDerRente":
                        ArtDerRente = efi.WertText();
                        break;
                    case "ZinssatzRentenrechnung":
                        Zinssatz = efi.WertDezimal();
                        break;
                    case "LaufzeitRentenrechnung":
                        // An empty term is stored as 0 rather than deleted, so it reads back as 0,
                        // not null.
                        LaufzeitRentenrechnung = efi.WertZahl() ?? 0;
                        break;
                    case "VorgabeRentenrechnung":
                        Vorgabe = efi.WertText();
                        break;
                    case "Vorgabewert":
                        Vorgabewert = efi.WertDezimal();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the calculation and builds the result screen. The second tuple item is null on
        /// every return path.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe()
        {
            // Missing numbers become 0 here. With Vorgabe "Rente", an empty rate therefore reaches
            // the calculator as 0 %, the division fails there, and its catch clears both results,
            // so the check below reports "Berechnung nicht möglich".
            BT_RentenrechnungDaten ergebnis = new BT_RentenrechnungDaten
            {
                ArtDerBerechnung = ArtDerBerechnung,
                Rentenperiode = Rentenperiode,
                ArtDerRente = ArtDerRente,
                ZinssatzRentenrechnung = Zinssatz ?? 0,
                LaufzeitRentenrechnung = LaufzeitRentenrechnung ?? 0,
                VorgabeRentenrechnung = Vorgabe,
                Vorgabewert = Vorgabewert ?? 0
            };

            // Fills the result fields of ergebnis in place. On failure the calculator leaves them
            // null instead of throwing.
            BT_RentenrechnungRechner.RechneRente(ergebnis);

            // Saving null deletes the store entry, so a failed run leaves no stale result from an
            // earlier run.
            ErgebnisEndwertRentenrechnung = ergebnis.ErgebnisEndwertRentenrechnung;
            ErgebnisBarwertRentenrechnung = ergebnis.ErgebnisBarwertRentenrechnung;

            List<BT_AusgabeObjekt> ausgabeObjektListe = new List<BT_AusgabeObjekt>
            {
                BT_BildschirmausgabeFabrik.UeberschriftExpander("Rentenrechnung", null),
                BT_BildschirmausgabeFabrik.LeerZeile(),
            };

            string sTextFeld;


            // Only the result that matches the chosen kind is checked. If it is null, the screen
            // ends after the heading with a single "not possible" line.
            if (ergebnis.ArtDerBerechnung == "Barwert")
            {
                if (ergebnis.ErgebnisBarwertRentenrechnung == null)
                {
                    ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich"));
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjektListe, null);
                }
            }

            if (ergebnis.ArtDerBerechnung == "Endwert")
            {
                if (ergebnis.ErgebnisEndwertRentenrechnung == null)
                {
                    ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich"));
                    return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjektListe, null);
                }
            }

            // The result row is labelled with the quantity that was not given: a given payment
            // ("Rente") yields "Kapital", and a given capital yields "Rente". Any other value
            // leaves the label empty.
            if (Vorgabe == "Rente")
                sTextFeld = "Kapital";

            else if (Vorgabe == "Kapital")
                sTextFeld = "Rente";

            else
                sTextFeld = "";


            // Shows the present value for "Barwert" and the end value for any other kind. A null
            // nullable prints as an empty string, which can only happen for a kind other than
            // "Barwert" or "Endwert", because those two returned early on null.
            ausgabeObjektListe.Add(
                ArtDerBerechnung == "Barwert" 
                    ? BT_BildschirmausgabeFabrik.Tabelle1Fett(sTextFeld, ErgebnisBarwertRentenrechnung.ToString(), true, true) 
                    : BT_BildschirmausgabeFabrik.Tabelle1Fett(sTextFeld, ErgebnisEndwertRentenrechnung.ToString(), true, true)
            );
            ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());


            // The explanatory text is the same for every input except the Barwert/Endwert
            // paragraph below.
            ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Unter einer Rente versteht man eine periodische in gleicher Höhe über eine bestimmte Laufzeit fällige Zahlung."));
            ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Die Rentenzahlung kann entweder am ersten Tag einer Periode (= vorschüssig) oder am letzten Tag einer Periode (= nachschüssig) fällig werden."));
            ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());

            // Any kind other than "Barwert" gets the end-value explanation.
            if (ArtDerBerechnung == "Barwert")
            {
                ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Berechnung des Barwertes:"));
                ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Welches Kapital muss man unter Berücksichtigung einer vorgegebenen Verzinsung anlegen, um eine gewünschte Rente zu erhalten."));

            }
            else
            {
                ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("Berechnung des Endwertes:"));
                ausgabeObjektListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Welcher Betrag wird am Ende der Laufzeit unter Berücksichtigung einer vorgegebenen Verzinsung fällig, wenn man heute einen festen Betrag anlegt."));
            }


            return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(ausgabeObjektListe, null);
        }

        #region Private Methoden

        /// <summary>
        /// The values "Rente" and "Kapital" are the exact strings that the calculator's switch and
        /// the label logic above compare against.
        /// </summary>
        List<BT_AuswahlEintrag<string>> AuswahllisteVorgabe()
        {
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>("Rente", "Rente"),
                new BT_AuswahlEintrag<string>("Kapital", "Kapital"),
            };
        }

        #endregion

    }
}
