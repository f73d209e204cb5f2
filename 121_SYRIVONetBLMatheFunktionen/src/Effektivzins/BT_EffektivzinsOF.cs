/*
 * Calculates and displays the effective annual interest rate of a loan from user inputs, keeping
 * every input and result as text under fixed keys in the TechnischeDaten key/value store.
 * GetExpander builds the input group from the stored values and shows or hides fields depending on
 * the loan type and on which quantity is given (Vorgabe). It also corrects some stored values
 * while doing so. GetWert and SetWert are handed to each field and translate between field keys
 * and the typed properties. ErzeugeBildschirmausgabe copies the inputs into BT_EffektivzinsDaten,
 * runs BT_EffektivzinsRechner, writes the results back to the store and builds the output lines.
 */
using System;
using System.Collections.Generic;
using SYRIVO.Net.BL.BasisOF;
using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

namespace SYRIVO.Net.BL.MatheFunktionen.Effektivzins
{
   /// <summary>
   /// The class has no fields of its own: every value lives as a string in TechnischeDaten, so
   /// state survives between calls only through that store, and every property read parses again.
   /// </summary>
   public class BT_EffektivzinsOF: BT_MatheFunktionen
    {

        /// <summary>
        /// Keeps the passed business transaction in the inherited Daten property; nothing is read
        /// or validated here.
        /// </summary>
        public BT_EffektivzinsOF(DM.Bipro.Allgemein.BT_Geschaeftsvorgang daten) { Daten = daten; }



        #region Eingabewerte
        /// <summary>
        /// Gibt den Nominalkreditbetrag zurück der im Transaktionspool abgelegt ist.
        /// </summary>
        private decimal? Nominalkredit
        {
            // Parses the stored text with decimal.TryParse, so any text that is not a decimal in
            // the current culture, null included, yields null instead of throwing.
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Nominalkredit"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                // Null removes the key rather than storing an empty string, so the getter reads
                // null again. Other values are written with ToString in the current culture, the
                // format TryParse above reads back.
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Nominalkredit");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Nominalkredit", value.ToString());
            }
        }
        /// <summary>
        /// Schlüssel zum Zugriff auf das eingegebene Disagio im Transaktionspool.
        /// </summary>
        private decimal? Disagio
        {
            // Same parse-or-null pattern as Nominalkredit. The form caps the value at 100 percent,
            // but this getter accepts any decimal that parses.
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Disagio"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Disagio");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Disagio", value.ToString());
            }
        }

        /// <summary>
        /// Fee in percent under the key Gebuehr, read and written like the other nullable decimal
        /// inputs.
        /// </summary>
        private decimal? Gebuehr
        {
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Gebuehr"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Gebuehr");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Gebuehr", value.ToString());
            }
        }
        /// <summary>
        /// Loan type as raw text. The keys offered are LvDarlehen, TilgungsDarlehen and
        /// AnnuitaetenDarlehen, and branches in GetExpander, SetWert and the output compare against
        /// exactly these case-sensitive strings.
        /// </summary>
        private string ArtDesDarlehens
        {
            get { return TechnischeDaten.GetWertZuSchluessel("ArtDesDarlehens"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("ArtDesDarlehens", value); }
        }

        private decimal? Nominalzins
        {
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Nominalzins"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Nominalzins");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Nominalzins", value.ToString());
            }
        }

        /// <summary>
        /// Which quantity is given. The option list offers LaufzeitEffektivzins and Tilgung, and
        /// GetExpander also tests for Annuitaet. Any other text matches no branch.
        /// </summary>
        private string Vorgabe
        {
            get { return TechnischeDaten.GetWertZuSchluessel("Vorgabe"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("Vorgabe", value); }
        }

        private decimal? Tilgung
        {
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Tilgung"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Tilgung");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Tilgung", value.ToString());
            }
        }

        /// <summary>
        /// Total term in years, stored under LaufzeitEffektivzins, the same text that serves as a
        /// Vorgabe option. int.TryParse accepts only whole numbers, so a stored fractional value
        /// reads back as null.
        /// </summary>
        private int? Laufzeit
        {
            get
            {
                int wert;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("LaufzeitEffektivzins"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("LaufzeitEffektivzins");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("LaufzeitEffektivzins", value.ToString());
            }
        }

        private decimal? Annuitaet
        {
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("Annuitaet"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Annuitaet");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Annuitaet", value.ToString());
            }
        }

        /// <summary>
        /// Fixed-rate period in years. When Vorgabe is LaufzeitEffektivzins, GetExpander and
        /// GetWert keep it from exceeding Laufzeit.
        /// </summary>
        private int? Festschreibung
        {
            get
            {
                int wert;
                if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("Festschreibung"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("Festschreibung");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("Festschreibung", value.ToString());
            }
        }

        /// <summary>
        /// Payment frequency under the key ZahlweiseEffektivzins. The value jaehrlich also decides
        /// Tilgungsverrechnung in GetExpander.
        /// </summary>
        private string Zahlweise
        {
            get { return TechnischeDaten.GetWertZuSchluessel("ZahlweiseEffektivzins"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("ZahlweiseEffektivzins", value); }
        }

        /// <summary>
        /// Stored under ArtDerVerzinsungEffektivzins and handed to the calculator as
        /// ArtDerZahlweise. GetExpander overwrites it with AuswahleintragNachschuessig for annuity
        /// and constant-repayment loans.
        /// </summary>
        private string ArtDerVerzinsung
        {
            get { return TechnischeDaten.GetWertZuSchluessel("ArtDerVerzinsungEffektivzins"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("ArtDerVerzinsungEffektivzins", value); }
        }

        /// <summary>
        /// Read and shown only for TilgungsDarlehen and AnnuitaetenDarlehen, where its options come
        /// from AuswahllisteZahlweise.
        /// </summary>
        private string Tilgungsverrechnung
        {
            get { return TechnischeDaten.GetWertZuSchluessel("Tilgungsverrechnung"); }
            set { TechnischeDaten.SetzeWertZuSchluessel("Tilgungsverrechnung", value); }
        }
        #endregion eingabewerte

        #region Suchergebnisse
        /// <summary>
        /// Written by ErzeugeBildschirmausgabe after each calculation. A null result deletes the
        /// key, so a failed run leaves no value from an earlier run behind.
        /// </summary>
        private decimal? ErgebnisEffektivzins
        {
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisEffektivzins"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ErgebnisEffektivzins");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("ErgebnisEffektivzins", value.ToString());
            }
        }

        /// <summary>
        /// Repayment rate in percent from the calculator. It is not displayed for LV loans.
        /// </summary>
        private decimal? ErgebnisTilgungssatz
        {
            get
            {
                decimal wert;
                if (decimal.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisTilgungssatz"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ErgebnisTilgungssatz");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("ErgebnisTilgungssatz", value.ToString());
            }
        }

        /// <summary>
        /// Months beyond the whole years in ErgebnisLaufzeit. The output treats 0 and null alike
        /// and then prints whole years only.
        /// </summary>
        private int? ErgebnisRestmonate
        {
            get
            {
                 int wert;
                 if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisRestmonate"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ErgebnisRestmonate");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("ErgebnisRestmonate", value.ToString());
            }
        }

        /// <summary>
        /// Whole years of the calculated term, combined with ErgebnisRestmonate in the output.
        /// </summary>
        private int? ErgebnisLaufzeit
        {
            get
            {
                 int wert;
                 if (int.TryParse(TechnischeDaten.GetWertZuSchluessel("ErgebnisLaufzeit"), out wert))
                {
                    return wert;
                }
                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    TechnischeDaten.LoescheEintrag("ErgebnisLaufzeit");
                    return;
                }
                TechnischeDaten.SetzeWertZuSchluessel("ErgebnisLaufzeit", value.ToString());
            }
        }
        #endregion Suchergebnisse



       #region Versicherungsmathematik

        /// <summary>
        /// Rebuilds the whole input group on every call from the current stored values, so fields
        /// come and go as ArtDesDarlehens and Vorgabe change. It also writes corrected values for
        /// Festschreibung, ArtDerVerzinsung and Tilgungsverrechnung into the store, so calling it
        /// has side effects.
        /// </summary>
        public BT_ErfassungsfeldInfo GetExpander()
        {
            // Upper bounds: 100 for the percentage fields Disagio, Gebühr and Tilgung, and 50 for
            // the nominal rate.
            const int maxProzent = 100;
            const int maxProzentZins = 50;

            // Every field below is attached to this group. SetWert later walks the KindInfos of
            // the group it is given.
            var expander = new BT_ErfassungsfeldInfo("ExpanderEffektivzins", "Effektivzins");
            expander.AddKennzeichen(BT_Kennzeichen.Expander);

            #region Art des Darlehens
            var efiArtDesDarlehens = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ArtDesDarlehens",
                AnzeigeText = "Art des Darlehens",
                PflichtFeld = true,
                UpdateNoetig = true,
                AuswahlListe = AuswahllisteArtDesDarlehens()
            };
            // AddTo attaches the field to the group with GetWert as reader and SetWert as writer,
            // so each field key must match a case in both switches.
            efiArtDesDarlehens.AddTo(expander, GetWert, SetWert, true);
            #endregion Art des Darlehens

            #region Nominalkredit
            var efiNominalkredit = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Nominalkredit",
                AnzeigeText = "Nominalkredit",
                Einheit = "EUR",
                PflichtFeld = true
            };

            efiNominalkredit.AddTo(expander, GetWert, SetWert, true);
            #endregion Nominalkredit

            #region Disagio
            // Optional field: unlike Nominalkredit it is not marked PflichtFeld, and the getter
            // returns null when it is left empty.
            var efiDisagio = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Disagio",
                AnzeigeText = "Disagio",
                Einheit = "%",
                Max = maxProzent
            };

            efiDisagio.AddTo(expander, GetWert, SetWert, true);
            #endregion Disagio

            #region Gebühren
            var efiGebuehr = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Gebuehr",
                AnzeigeText = "Gebühr",
                Einheit = "%",
                Max = maxProzent
            };

            efiGebuehr.AddTo(expander, GetWert, SetWert, true);
            #endregion Gebühren

            #region Nominalzins
            // The nominal rate is capped at 50 percent, lower than the other percentage fields.
            var efiNominalzins = new BT_ErfassungsfeldInfo<decimal?>
            {
                Schluessel = "Nominalzins",
                AnzeigeText = "Nominalzins",
                Einheit = "%",
                PflichtFeld = true,
                Max = maxProzentZins
            };

            efiNominalzins.AddTo(expander, GetWert, SetWert, true);
            #endregion Nominalzins

            #region Vorgabe
            var efiVorgabe = new BT_ErfassungsfeldInfo<string>
                                 {
                                     Schluessel = "Vorgabe",
                                     AnzeigeText = "Vorgabe",
                                     PflichtFeld = true,
                                     AuswahlListe = AuswahllisteVorgabe(ArtDesDarlehens),
                                     UpdateNoetig = true
                                 };

            // For LV loans Vorgabe becomes display-only. SetWert also forces it to
            // LaufzeitEffektivzins for that loan type, so Tilgung cannot be chosen there.
            if(ArtDesDarlehens == "LvDarlehen") efiVorgabe.AddKennzeichen(BT_Kennzeichen.NurAnzeige); 

            efiVorgabe.AddTo(expander, GetWert, SetWert, true);
            #endregion Vorgabe

            // Tilgung is added only when the Vorgabe field holds Tilgung. Otherwise no field edits
            // the stored Tilgung, which is not removed here.
            if (efiVorgabe.Wert == "Tilgung")
            {
           
                #region Tilgung
                var efiTilgung = new BT_ErfassungsfeldInfo<decimal?>
                                     {
                                         Schluessel = "Tilgung",
                                         AnzeigeText = "Tilgung",
                                         Einheit = "%",
                                         PflichtFeld = true,
                                         Max = maxProzent,
                                         
                                     };
                efiTilgung.AddTo(expander, GetWert, SetWert, true);
                #endregion Tilgung
            }



            #region Annuitaet
            // This check reads the stored Vorgabe property, not the field. The else branch adds
            // the term only for LaufzeitEffektivzins, so with Vorgabe Tilgung neither Annuität nor
            // Laufzeit appears.
            if (Vorgabe == "Annuitaet")
            {
                var efiAnnuitaet = new BT_ErfassungsfeldInfo<decimal?>
                {
                    Schluessel = "Annuitaet",
                    AnzeigeText = "Annuität der ersten Zahlung",
                    Einheit = "EUR",
                    UpdateNoetig = true,
                    PflichtFeld = true,
                };
                efiAnnuitaet.AddTo(expander, GetWert, SetWert, true);
            }
            #endregion Annuitaet
            else if (efiVorgabe.Wert == "LaufzeitEffektivzins")
            {
                #region Laufzeit
                // Term limited to 1 through 99 years.
                var efiLaufzeit = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "LaufzeitEffektivzins",
                    AnzeigeText = "Laufzeit gesamt",
                    Einheit = "Jahren",
                    Max = 99,
                    Min = 1,
                    UpdateNoetig = true,
                    PflichtFeld = true

                };
                efiLaufzeit.AddTo(expander, GetWert, SetWert, true);
                #endregion Laufzeit
            }

            #region festschreibung
            var efiFestschreibung = new BT_ErfassungsfeldInfo<int?>
         {
             Schluessel = "Festschreibung",
             AnzeigeText = "Festschreibung",
             Einheit = "Jahren",
             Max = 99,
             Min = 1,
             UpdateNoetig = true,
             PflichtFeld = true

         };
            // Festschreibung is attached with only the getter; unlike most fields, no SetWert and
            // no flag are passed to AddTo.
            efiFestschreibung.AddTo(expander, GetWert);
            #endregion festschreibung

            // Lifted comparisons on int? are false when either side is null, so nothing changes if
            // a value is missing. Example: Festschreibung 15, Laufzeit 10 and Vorgabe
            // LaufzeitEffektivzins store Festschreibung 10. The field was already added above, and
            // GetWert applies the same cap when reading.
            if (Festschreibung > Laufzeit && Laufzeit > 0 && Vorgabe == "LaufzeitEffektivzins") Festschreibung = Laufzeit;


            const string zahlweiseAktuelleVersionen = null;
            // The payment-frequency list is built with a null argument, whereas the
            // Tilgungsverrechnung list below passes the current Zahlweise.
            var efiZahlweise = new BT_ErfassungsfeldInfo<string>
            {
                Schluessel = "ZahlweiseEffektivzins",
                AnzeigeText = "Zahlweise",
                PflichtFeld = true,
                AuswahlListe = AuswahllisteZahlweise(zahlweiseAktuelleVersionen),
                UpdateNoetig = true
            };

            efiZahlweise.AddTo(expander, GetWert, SetWert, true);



            var efiArtDerVerzinsung = new BT_ErfassungsfeldInfo<string>
                                 {
                                     Schluessel = "ArtDerVerzinsungEffektivzins",
                                     AnzeigeText = "Art der Zahlweise",
                                     PflichtFeld = true,
                                     AuswahlListe = AuswahllisteArtDerBerechnung()
                                 };

            // For annuity and constant-repayment loans, the interest mode is fixed to payment in
            // arrears. The stored value is overwritten before AddTo so GetWert delivers it, and
            // the field is read-only.
            if (ArtDesDarlehens == "AnnuitaetenDarlehen" || ArtDesDarlehens == "TilgungsDarlehen")
            {
                efiArtDerVerzinsung.AddKennzeichen(BT_Kennzeichen.NurAnzeige);
                ArtDerVerzinsung = "AuswahleintragNachschuessig";
            }

            efiArtDerVerzinsung.AddTo(expander, GetWert, SetWert, true);

            // Tilgungsverrechnung exists only for these two loan types, so LV loans never show it.
            if (ArtDesDarlehens == "TilgungsDarlehen" || ArtDesDarlehens == "AnnuitaetenDarlehen")
            {
                var efiTilgungsverrechnung = new BT_ErfassungsfeldInfo<string>
                                     {
                                         Schluessel = "Tilgungsverrechnung",
                                         AnzeigeText = "Tilgungsverrechnung",
                                         PflichtFeld = true,
                                         AuswahlListe = AuswahllisteZahlweise(Zahlweise)
                                     };


                // With annual payment, the repayment offset is set to the same value jaehrlich.
                // Other Zahlweise values leave whatever was stored.
                if (Zahlweise != null && Zahlweise == "jaehrlich")
                {
                    Tilgungsverrechnung = Zahlweise;
                }
                // Attached with the getter only, like Festschreibung.
                efiTilgungsverrechnung.AddTo(expander, GetWert); 
            }


            return expander;
        }

        /// <summary>
        /// Ruft Eingabewerte zum Erfassungsfeld aus den Transaktionspools ab.
        /// </summary>
        /// <param name="efi">Erfassungsfeldinfo.</param>
        /// <returns>Wert als Objekt.</returns>
        public object GetWert(BT_ErfassungsfeldInfo efi)
        {
            var schluessel = efi.Schluessel;
            // Keys are compared case-sensitively. An unknown key falls to default and yields null.
            switch (schluessel)
            {
                case "Nominalkredit":
                    return Nominalkredit;
                case "Disagio":
                    return Disagio;
                case "Gebuehr":
                    return Gebuehr;
                case "ArtDesDarlehens":
                    return ArtDesDarlehens;
                case "Nominalzins":
                    return Nominalzins;
                case "Vorgabe":
                    return Vorgabe;
                case "Tilgung":
                    return Tilgung;
                case "Annuitaet":
                    return Annuitaet;
                case "LaufzeitEffektivzins":

                    // Reading the term has a side effect: unless Vorgabe is LaufzeitEffektivzins,
                    // the stored Laufzeit is deleted and null is returned, so a term entered
                    // earlier is lost once another Vorgabe is chosen.
                    if (Vorgabe != "LaufzeitEffektivzins")
                        Laufzeit = null;
                     
                    return Laufzeit;
                case "Festschreibung":

                    // For other Vorgabe values, Laufzeit is deleted here too and the stored
                    // Festschreibung is returned. Otherwise a Festschreibung above Laufzeit is
                    // shown as Laufzeit without changing the store: for example 20 and 12 returns
                    // 12. A null Laufzeit makes the comparison false, so Festschreibung is
                    // returned as it is.
                    if (Vorgabe != "LaufzeitEffektivzins")
                    {
                        Laufzeit = null;
                    }
                    else if (Festschreibung > Laufzeit)
                    {
                        return Laufzeit;
                    }
                        
                    return Festschreibung;
                case "ZahlweiseEffektivzins":
                    return Zahlweise;
                case "ArtDerVerzinsungEffektivzins":
                    return ArtDerVerzinsung;
                 case "Tilgungsverrechnung":
                    return Tilgungsverrechnung;
                default:
                    return null;

            }
        }

        /// <summary>
        /// Schreibt Eingabewerte in die Transaktionspools zurück.
        /// </summary>
        /// <param name="efiExpander">Erfassungsfeldinfo des Expanders.</param>
        public void SetWert(BT_ErfassungsfeldInfo efiExpander)
        {
            // Keys are handled in the order of KindInfos; in GetExpander, Vorgabe comes after
            // ArtDesDarlehens, so the Vorgabe case keeps the forced value for LV loans.
            foreach (BT_ErfassungsfeldInfo efi in efiExpander.KindInfos)
            {
                // There is no default case, so children with other keys are skipped. Each property
                // setter deletes its key when the field value is null.
                switch (efi.Schluessel)
                {
                    case "Nominalkredit":
                        Nominalkredit = efi.WertDezimal();
                        break;
                    case "Disagio":
                        Disagio = efi.WertDezimal();
                        break;
                    case "Gebuehr":
                        Gebuehr = efi.WertDezimal();
                        break;
                    case "ArtDesDarlehens":
                        ArtDesDarlehens = efi.WertText();
                        // Choosing an LV loan forces Vorgabe at once, even before the Vorgabe
                        // child is reached.
                        if (ArtDesDarlehens == "LvDarlehen")
                            Vorgabe = "LaufzeitEffektivzins";

                        break;
                    case "Nominalzins":
                        Nominalzins = efi.WertDezimal();
                        break;
                    case "Vorgabe":
                        Vorgabe = ArtDesDarlehens == "LvDarlehen" ? "LaufzeitEffektivzins" : efi.WertText();
                        break;
                    case "Tilgung":
                        Tilgung = efi.WertDezimal();
                        break;
                    case "LaufzeitEffektivzins":
                        Laufzeit = efi.WertZahl();
                        break;
                    case "Annuitaet":
                        Annuitaet = efi.WertDezimal();
                        break;
                    case "Festschreibung":
                        Festschreibung = efi.WertZahl();
                        break;
                    case "ZahlweiseEffektivzins":
                        Zahlweise = efi.WertText();
                        break;
                    case "ArtDerVerzinsungEffektivzins":
                        ArtDerVerzinsung = efi.WertText();
                        break;
                    case "Tilgungsverrechnung":
                        Tilgungsverrechnung = efi.WertText();
                        break;
                    
                }
            }
    
        }

        /// <summary>
        /// Bildschirmausgabe.   
        /// </summary>
        /// <returns>Ausgabe-Bildschirmmaske. </returns>
        public Tuple<IEnumerable<BT_AusgabeObjekt>,IEnumerable<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe()
        {
            // Every input is parsed again from the store for this snapshot. ArtDerVerzinsung is
            // handed over under the name ArtDerZahlweise.
            var efdaten = new BT_EffektivzinsDaten
            {
                Nominalkredit = Nominalkredit,
                Disagio = Disagio,
                Gebuehr = Gebuehr,
                ArtDesDarlehens = ArtDesDarlehens,
                Nominalzins = Nominalzins,
                Vorgabe = Vorgabe,
                Tilgung = Tilgung,
                Laufzeit = Laufzeit,
                Annuitaet = Annuitaet,
                Festschreibung = Festschreibung,
                Zahlweise = Zahlweise,
                ArtDerZahlweise = ArtDerVerzinsung,
                Tilgungsverrechnung = Tilgungsverrechnung
                
            };
            // The calculator fills the Ergebnis members of efdaten. They are then copied into the
            // store, where a null deletes any old entry.
            BT_EffektivzinsRechner.BerechneEffektivzins(efdaten);

            ErgebnisEffektivzins = efdaten.ErgebnisEffektivzins;
            ErgebnisTilgungssatz = efdaten.ErgebnisTilgungssatz;
            ErgebnisLaufzeit = efdaten.ErgebnisLaufzeit;
            ErgebnisRestmonate = efdaten.ErgebnisRestmonate;
            
            var liste = new List<BT_AusgabeObjekt>();

            // A null effective rate is the only failure signal checked. In that case the output is
            // just the heading "Berechnung nicht möglich".
            if (efdaten.ErgebnisEffektivzins == null)
            {
                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Berechnung nicht möglich"));
            }
            else
            {
                liste.Add(BT_BildschirmausgabeFabrik.UeberschriftExpander("Berechnung des Effektivzins"));                                                    
                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // Displayed results are read back through the properties, so each has gone through
                // a ToString and TryParse round trip before being joined with its unit.
                liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Effektivzins ", ErgebnisEffektivzins + " %"));
                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                // No repayment rate is shown for LV loans.
                if (efdaten.ArtDesDarlehens != "LvDarlehen")
                {
                    liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Tilgungssatz ", ErgebnisTilgungssatz + " %"));
                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
                // A term is listed when the term was given, or when Tilgung was given for a
                // constant-repayment or annuity loan. Other combinations show no term.
                if (efdaten.Vorgabe == "LaufzeitEffektivzins")
                {
                    // Example: ErgebnisLaufzeit 12 with ErgebnisRestmonate 5 prints "12 Jahre  5
                    // Monate" here, while the Tilgung branches below print "12 Jahre und 5
                    // Monate". With 0 or null months, only "12 Jahre" is printed.
                    if (ErgebnisRestmonate == 0 || ErgebnisRestmonate == null)
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Laufzeit", ErgebnisLaufzeit + " Jahre"));
                    }
                    else
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Laufzeit", ErgebnisLaufzeit + " Jahre  " + ErgebnisRestmonate + " Monate"));
                    }
                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
                else if (efdaten.ArtDesDarlehens == "TilgungsDarlehen" && efdaten.Vorgabe == "Tilgung")
                {
                    if (ErgebnisRestmonate == 0 || ErgebnisRestmonate == null)
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Laufzeit", ErgebnisLaufzeit + " Jahre"));
                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }
                    else
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Laufzeit", ErgebnisLaufzeit + " Jahre und " + ErgebnisRestmonate + " Monate"));
                        liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    }
                }
                else if (efdaten.ArtDesDarlehens == "AnnuitaetenDarlehen" && efdaten.Vorgabe == "Tilgung")
                {
                    if (ErgebnisRestmonate == 0 || ErgebnisRestmonate == null)
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Laufzeit", ErgebnisLaufzeit + " Jahre"));
                    }
                    else
                    {
                        liste.Add(BT_BildschirmausgabeFabrik.Tabelle1Fett("Laufzeit", ErgebnisLaufzeit + " Jahre und " + ErgebnisRestmonate + " Monate"));
                    }
                    liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                }
                
                // A closing note on the legal basis of the calculation follows every successful
                // result.
                liste.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                liste.Add(BT_BildschirmausgabeFabrik.Ueberschrift("Das Programm berechnet den anfänglichen effektiven Jahreszins bei Realkrediten nach der Verordnung zur Änderung der Preisangaben- und Fertigpackungsverordnung vom 28.07.2000."));
            }         
             // The second item of the tuple is null: this output adds no input fields.
             return new Tuple<IEnumerable<BT_AusgabeObjekt>, IEnumerable<BT_ErfassungsfeldInfo>>(liste, null);
        }
        #region Auswahllisten
        /// <summary>
        /// Auswahlliste zu Art des Darlehens zurück
        /// </summary>
        /// <returns>Auswahlliste.</returns>
        private static List<BT_AuswahlEintrag<string>> AuswahllisteArtDesDarlehens()
        {
            // The first argument is the key the rest of the class compares with; the second is the
            // text shown to the user.
            return new List<BT_AuswahlEintrag<string>>()
            {
                new BT_AuswahlEintrag<string>("LvDarlehen", "LV-Tilgung"),
                new BT_AuswahlEintrag<string>("TilgungsDarlehen", "mit konstanter Tilgung"),
                new BT_AuswahlEintrag<string>("AnnuitaetenDarlehen", "Annuitätendarlehen")
            };
        }

        /// <summary>
        /// Auswahlliste zu Vorgabe zurück.
        /// </summary>
        /// <returns>Auswahlliste.</returns>
        private List<BT_AuswahlEintrag<string>> AuswahllisteVorgabe( string z = null)
        {
            // Two options only. Their keys match the Vorgabe checks in GetExpander, GetWert and
            // the output.
            var liste = new List<BT_AuswahlEintrag<string>>() {
                        new BT_AuswahlEintrag<string>("LaufzeitEffektivzins","Laufzeit")
                        ,new BT_AuswahlEintrag<string>("Tilgung","Tilgung")
                        };
            return liste;
        }
        #endregion
        #endregion
    }
}
