/*
 * Drives the LV-Rendite input form and its result screen. Every input is kept as text in the
 * inherited TechnischeDaten key-value store. The private nullable properties parse and write that
 * store, so it is the only state shared by the form builder, the GetWert and SetWert callbacks and
 * the output method. GetExpander builds the field tree, handing out GetWert to fill each field
 * and, for some fields, SetWert to write the whole expander back. ErzeugeBildschirmausgabe then
 * copies the stored values into a BT_LvRenditeDaten, runs BT_LvRenditeRechner on it, saves the
 * rate under "LvRenditeErgebnis" and builds the screen lines.
 */
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Bipro.Allgemein;
using SYRIVO.Net.DM.Schnittstelle;
using System;
using System.Collections.Generic;
using static SYRIVO.Net.BL.BasisOF.Bildschirmausgabe.BT_BildschirmausgabeFabrik;
using Auswahl = System.Tuple<string, string, object>;
using BT_NetBasis = SYRIVO.Net.DM.Schnittstelle.Ausgabe.BT_AusgabeObjekt;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.BL.BasisOF;

namespace SYRIVO.Net.BL.MatheFunktionen.LvRendite
{
    public class BT_LvRenditeOF : BT_MatheFunktionen
    {
        /// <summary>
        /// Stores the transaction in the inherited Daten; no input value is read or checked here.
        /// </summary>
        public BT_LvRenditeOF(BT_Geschaeftsvorgang daten)
        {
            Daten = daten;
        }

        #region technische Daten
        /// <summary>
        /// Each property in this region maps one store key. Get returns null when the key is
        /// missing or its text does not parse, and set with null deletes the key. Values are
        /// written with ToString and read back with TryParse, and both use the current culture, so
        /// the stored text reads back only under the same culture.
        /// </summary>
        private int? Laufzeit
        {
            get
            {
                int tmp;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("Laufzeit"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Laufzeit");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Laufzeit", value.ToString());
            }
        }
        private int? Zahldauer
        {
            get
            {
                int tmp;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("Zahldauer"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Zahldauer");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Zahldauer", value.ToString());
            }
        }
        /// <summary>
        /// Unlike the other properties, Zahlweise passes raw text through without parsing, and a
        /// null value goes to SetzeWertZuSchluessel instead of deleting the key.
        /// </summary>
        private string Zahlweise
        {
            get
            {
                return TechnischeDaten.GetWertZuSchluessel("Zahlweise");
            }
            set
            {
                TechnischeDaten.SetzeWertZuSchluessel("Zahlweise", value);
            }
        }
        private decimal? Betrag
        {
            get
            {
                decimal tmp;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Betrag"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Betrag");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Betrag", value.ToString());
            }
        }
        private decimal? DynamikProzent
        {
            get
            {
                decimal tmp;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("DynamikProzent"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("DynamikProzent");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("DynamikProzent", value.ToString());
            }
        }
        private int? Dynamikbeginn
        {
            get
            {
                int tmp;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("Dynamikbeginn"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Dynamikbeginn");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Dynamikbeginn", value.ToString());
            }
        }
        private int? Dynamikende
        {
            get
            {
                int tmp;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("Dynamikende"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Dynamikende");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Dynamikende", value.ToString());
            }
        }
        private decimal? Depoteinzahlung
        {
            get
            {
                decimal tmp;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Depoteinzahlung"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Depoteinzahlung");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Depoteinzahlung", value.ToString());
            }
        }
        private int? Depotdauer
        {
            get
            {
                int tmp;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("Depotdauer"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Depotdauer");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Depotdauer", value.ToString());
            }
        }
        private decimal? Ablaufleistung
        {
            get
            {
                decimal tmp;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Ablaufleistung"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("Ablaufleistung");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("Ablaufleistung", value.ToString());
            }
        }
        /// <summary>
        /// Uses the key LvRenditeErgebnis. It is written only by ErzeugeBildschirmausgabe and has
        /// no case in GetWert or SetWert, so it is never offered as a form field.
        /// </summary>
        private decimal? ErgebnisLvRendite
        {
            get
            {
                decimal tmp;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("LvRenditeErgebnis"), out tmp))
                    return tmp;
                else
                    return null;
            }
            set
            {
                if (value == null)
                    TechnischeDaten.LoescheEintrag("LvRenditeErgebnis");
                else
                    TechnischeDaten.SetzeWertZuSchluessel("LvRenditeErgebnis", value.ToString());
            }
        }
        #endregion

        #region Erfassung
        /// <summary>
        /// Builds the field tree from the current store contents. Max, Min and StandardWert are
        /// read from the stored values while the tree is built, so the bounds follow the values
        /// saved by the last SetWert. For example, after Laufzeit 20 is stored, the Zahldauer field
        /// allows 1 to 20.
        /// </summary>
        public BT_ErfassungsfeldInfo GetExpander()
        {
            // Serves as the upper bound of the Dynamik percentage field, not of any rendite value.
            const int INT_MAX_RENDITE = 10;

            #region Rendite
            var expander = new BT_ErfassungsfeldInfo("ExpanderLvRendite", "LV-Rendite")
                                    .AddKennzeichen(BT_Kennzeichen.LV_RENDITE);

            // Laufzeit is required and bounded from 1 to 99 years. The stored value becomes the
            // upper bound of the Zahldauer field.
            new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "Laufzeit",
                AnzeigeText = "Laufzeit",
                Einheit = "Jahren",
                Max = 99,
                Min = 1,
                UpdateNoetig = true,
                PflichtFeld = true,
            }.AddTo(expander, GetWert);
            // The upper bound is the stored Laufzeit, which is null as long as no Laufzeit is
            // stored. GetWert additionally clamps a stored Zahldauer that is larger.
            new BT_ErfassungsfeldInfo<int?>
            {
                Schluessel = "Zahldauer",
                AnzeigeText = "Zahldauer",
                Einheit = "Jahren",
                Max = this.Laufzeit,
                Min = 1,
                UpdateNoetig = true,
                PflichtFeld = true,
            }.AddTo(expander, GetWert);
            var ef_Zahlweise = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "Zahlweise",
                AnzeigeText = "Zahlweise",
                PflichtFeld = false,
                AuswahlListe = BT_MatheFunktionen.AuswahllisteZahlweise(),
                StandardWert = "monatlich"
            };
            // Writes the default into the store before the field is attached. GetWert then returns
            // monatlich, and the calculation gets a Zahlweise even if the user never touches the
            // field.
            if (Zahlweise == null)
                Zahlweise = "monatlich";
            // This field, like Dynamikbeginn and Dynamikende, receives SetWert as an extra
            // callback and a true flag, which the plain fields do not.
            ef_Zahlweise.AddTo(expander, GetWert, SetWert, true);
            new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Betrag",
                AnzeigeText = "Beitrag",
                Einheit = "EUR",
                UpdateNoetig = true,
            }.AddTo(expander, GetWert);
            var ef_DynamikProzent = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "DynamikProzent",
                AnzeigeText = "Dynamik",
                Max = INT_MAX_RENDITE,
                Einheit = "%",
                UpdateNoetig = true,
            };
            ef_DynamikProzent.AddTo(expander, GetWert);
            // Wert is filled by GetWert, so the Dynamik window fields appear only once a
            // percentage is stored. Otherwise both window bounds are deleted, so an old window
            // cannot reach the calculation.
            if (ef_DynamikProzent.Wert != null)
            {
                var ef_Dynamikbeginn = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "Dynamikbeginn",
                    AnzeigeText = "Dynamik ab Jahr",
                    UpdateNoetig = true,
                    Max = this.Zahldauer,
                    Min = 2,
                    StandardWert = 2
                };
                ef_Dynamikbeginn.AddTo(expander, GetWert, SetWert, true);
                // Stores the field value immediately, because the Dynamikende field below takes
                // its Min from the stored Dynamikbeginn. This must therefore happen before that
                // field is built.
                Dynamikbeginn = ef_Dynamikbeginn.WertZahl();
                // By default the window ends in the last contribution year. With Zahldauer 25 and
                // Dynamikbeginn 2, the allowed end years are 2 to 25.
                var ef_Dynamikende = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "Dynamikende",
                    AnzeigeText = "Dynamik bis Jahr",
                    UpdateNoetig = true,
                    Max = this.Zahldauer,
                    Min = Dynamikbeginn,
                    StandardWert = Zahldauer
                };
                ef_Dynamikende.AddTo(expander, GetWert, SetWert, true);
                Dynamikende = ef_Dynamikende.WertZahl();
            }
            else
                Dynamikbeginn = Dynamikende = null;


            var ef_Depoteinzahlung = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Depoteinzahlung",
                AnzeigeText = "Depoteinzahlung",
                Einheit = "EUR",
                UpdateNoetig = true,
            };
            ef_Depoteinzahlung.AddTo(expander, GetWert);
            // Depotdauer is offered, and then required, only when a Depoteinzahlung is stored. Its
            // upper bound is the Zahldauer.
            if (ef_Depoteinzahlung.Wert != null)
            {
                new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "Depotdauer",
                    AnzeigeText = "Depotdauer",
                    Einheit = "Jahren",
                    Max = this.Zahldauer,
                    Min = 1,
                    UpdateNoetig = true,
                    PflichtFeld = true,
                }.AddTo(expander, GetWert);
            }
            // The target maturity amount is required, while Beitrag is optional.
            new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Ablaufleistung",
                AnzeigeText = "Ablaufleistung",
                Einheit = "EUR",
                PflichtFeld = true,
            }.AddTo(expander, GetWert);
            #endregion Rendite
            return expander;
        }

        /// <summary>
        /// Supplies each field's initial value from the store by its key. Any unknown key yields
        /// null.
        /// </summary>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {
            switch (efi.Schluessel)
            {
                case "Laufzeit": return Laufzeit;
                case "Zahldauer":
                    // A Zahldauer longer than the Laufzeit is clamped and saved. For example,
                    // Laufzeit 10 with Zahldauer 12 stores and shows 10. If either value is null,
                    // the lifted comparison is false and nothing changes.
                    if (Zahldauer > Laufzeit)
                        Zahldauer = Laufzeit;
                    return Zahldauer;
                case "Zahlweise": return Zahlweise;
                case "Betrag": return Betrag;
                case "DynamikProzent": return DynamikProzent;
                case "Dynamikbeginn": return Dynamikbeginn;
                case "Dynamikende": return Dynamikende;
                case "Depoteinzahlung": return Depoteinzahlung;
                case "Depotdauer": return Depotdauer;
                case "Ablaufleistung": return Ablaufleistung;
            }
            return null;
        }

        /// <summary>
        /// Writes every child field back to the store, in the order the fields were added to the
        /// expander.
        /// </summary>
        public void SetWert(BT_ErfassungsfeldInfo efiExpander)
        {
            foreach (var ef in efiExpander.KindInfos)
                switch (ef.Schluessel)
                {
                    case "Laufzeit": this.Laufzeit = ef.WertZahl(); break;
                    case "Zahldauer": this.Zahldauer = ef.WertZahl(); break;
                    case "Zahlweise": this.Zahlweise = ef.WertText(); break;
                    case "Betrag": this.Betrag = ef.WertDezimal(); break;
                    case "DynamikProzent": this.DynamikProzent = ef.WertDezimal(); break;
                    case "Dynamikbeginn": this.Dynamikbeginn = ef.WertZahl(); break;
                    case "Dynamikende": this.Dynamikende = ef.WertZahl(); break;
                    // Clearing the Depoteinzahlung also deletes the Depotdauer. Depoteinzahlung
                    // comes before Depotdauer in the tree, so the Depotdauer case below already
                    // sees the new value and drops its own when no deposit is set.
                    case "Depoteinzahlung":
                        this.Depoteinzahlung = ef.WertDezimal();
                        if (this.Depoteinzahlung == null)
                            this.Depotdauer = null;
                        break;
                    case "Depotdauer": this.Depotdauer = this.Depoteinzahlung == null ? null : ef.WertZahl(); break;
                    case "Ablaufleistung": this.Ablaufleistung = ef.WertDezimal(); break;
                }
        }
        #endregion

        #region Bildschirmausgabe
        /// <summary>
        /// Runs the calculation on the stored inputs and returns the output lines. The second tuple
        /// element is always null.
        /// </summary>
        public Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe()
        {
            #region Berechnung
            BT_LvRenditeDaten werte = new BT_LvRenditeDaten();
            // Missing numbers become 0 through GetValueOrDefault, so incomplete input still
            // reaches the calculator. Only Zahlweise can stay null.
            werte.Laufzeit = Laufzeit.GetValueOrDefault();
            werte.Zahldauer = Zahldauer.GetValueOrDefault();
            werte.Zahlweise = Zahlweise;
            werte.Beitrag = Betrag.GetValueOrDefault();
            werte.DynamikProzent = DynamikProzent.GetValueOrDefault();
            werte.Dynamikbeginn = Dynamikbeginn.GetValueOrDefault();
            werte.Dynamikende = Dynamikende.GetValueOrDefault();
            werte.Depoteinzahlung = Depoteinzahlung.GetValueOrDefault();
            werte.Depotdauer = Depotdauer.GetValueOrDefault();
            werte.Ablaufleistung = Ablaufleistung.GetValueOrDefault();

            // The calculator reports through werte.LvRenditeErgebnis, where null means no result.
            // The value is saved so the store always holds the latest rate, or no entry.
            BT_LvRenditeRechner.BerechneLvRendite(werte);
            ErgebnisLvRendite = werte.LvRenditeErgebnis;
            #endregion

            var ausgabe = new List<BT_AusgabeObjekt>();

            if (werte.LvRenditeErgebnis == null)
            {
                // Shown instead of any figures whenever the calculator leaves the result null.
                ausgabe.Add(Ueberschrift("Berechnung nicht möglich."));
            }
            else
            {

                ausgabe.Add(UeberschriftExpander("Berechnung der LV-Rendite"));
                ausgabe.Add(LeerZeile());
                // Adds 0.00001 before formatting to two decimals, so a value on or just below a
                // rounding boundary lands on the upper side. For example, 3.125 becomes 3.12501
                // and is shown as 3.13. The F2 text uses the current culture's decimal separator.
                decimal aufgerundete_lvrendite = werte.LvRenditeErgebnis.Value + 0.00001m;
                string lvrendite = Convert.ToSingle(aufgerundete_lvrendite).ToString("F2");
                ausgabe.Add(Tabelle1Fett("Rendite Lebensversicherung ", lvrendite + " %"));
                ausgabe.Add(LeerZeile());


                // A null Depoteinzahlung compares false here, so the note appears only for a
                // positive deposit.
                if (Depoteinzahlung > 0)
                {
                    ausgabe.Add(LeerZeile());
                    ausgabe.Add(Ueberschrift("Bei der Berechnung der Rendite wird der Beitrag nach Zahlweise erst nach Ablauf der Depotdauer berücksichtigt."));
                    ausgabe.Add(LeerZeile());
                }

                ausgabe.Add(Ueberschrift("Unter der Rendite einer Kapitalanlage versteht man das Verhältnis des jährlichen Ertrags bezogen auf den Kapitaleinsatz, also die \"Verzinsung des eingesetzen Kapitals\"."));
            }

            return Tuple.Create((IEnumerable<BT_AusgabeObjekt>)ausgabe, (IEnumerable<BT_ErfassungsfeldInfo>)null);
        }
        #endregion
    }
}
