/*
 * Builds the screen-output rows for the death-benefit and survivor-pension sections of a life
 * insurance product. Each row is made by BT_BildschirmausgabeFabrik and appended to a list the
 * caller passes in. Both methods read a bool array from the caller, and its indices decide which
 * text blocks appear. The death-benefit method emits at most one block through nested else-if
 * chains, using the main insurance's guaranteed death benefit and, for an entry age under 7, the
 * date seven years after birth. The survivor-pension method emits each flagged row on its own, in
 * index order. Neither method clears the list, so rows are added after whatever it already holds.
 */
namespace SYRIVO.Net.BL.LebenOF
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRIVO.Net.BL.Basis;
    using SYRIVO.Net.BL.BasisOF.Bildschirmausgabe;
    using SYRIVO.Net.BL.Leben;
    using SYRIVO.Net.BL.LebenBasis;
    using SYRIVO.Net.DM.Bipro.Leben;
    using SYRIVO.Net.DM.Bipro.Partner;
    using SYRIVO.Net.DM.Schnittstelle.Ausgabe;

    /// <summary>
    /// Liegt im Projekt SYRIVO.Net.BL.LebenOF und hat die Aufgabe, Funktionalität bereit zu stellen die für die Oberfläche gedacht ist.
    /// </summary>
    public partial class BT_LebenOF : BT_Leben, IBT_Oberflaechensteuerung, IBT_Druck
    {
        #region Deklarationen

        /// <summary>
        /// Enthält den Text zur Todesfallausgabe
        /// für LV, RV, PH
        /// </summary>
        /// <param name="_zeile"></param>
        /// <param name="_ausgabeListe"></param>
        /// <param name="_lebenProdukt"></param>
        /// <param name="_person"></param>
        internal void TextSchreibenTodesfalleistung(bool[] _zeile, List<BT_AusgabeObjekt> _ausgabeListe,
            BT_Produkt _lebenProdukt, BT_Person _person)
        {
            // Fetched once and reused by every GarantierteTodesfallleistung call below; it is
            // fetched even when the flags select a block without an amount or select nothing.
            var hauptvers = _lebenProdukt.GetHauptVersicherung();

            // Eintrittsalter holen
            int eintrittsalterHv = BT_EintrittsalterHV.Eintrittsalter(_lebenProdukt, _person);
            // Stays empty unless the entry age is under 7 and a birth date exists; the
            // IsNullOrEmpty checks below use that emptiness to leave out the "ab" and "bis" rows.
            string zvsDatum = string.Empty;
            // Bei einem Eintrittsalter unter 7 Jahren wird das Datum des 7. Geburtstags angezeigt
            if (eintrittsalterHv < 7)
            {
                // A null person or a missing birth date leaves zvsDatum empty even for an entry
                // age under 7, so the date rows are skipped instead of raising an error.
                if (_person != null)
                {
                    if (_person.Geburtsdatum_DateTime.HasValue)
                    {
                        DateTime zvsDate = _person.Geburtsdatum_DateTime.Value;
                        // Example: a birth date of 15.03.2020 gives 15.03.2027; 29.02.2020 gives
                        // 28.02.2027, because AddYears moves to the last valid day when the target
                        // year has no 29 February.
                        zvsDate = zvsDate.AddYears(7);
                        // Two-digit day and month with a four-digit year, so 5 January 2027 is
                        // rendered as 05.01.2027.
                        zvsDatum = zvsDate.ToString("dd.MM.yyyy");
                    }
                }
            }

            // Every level is an else-if chain, so only the first true flag in test order produces
            // output, and each call adds at most one block. Flag 0 is tested first, then flag 12,
            // then the remaining group. The array needs at least 13 entries, because index 12 is
            // read whenever flag 0 is false.
            if (_zeile[0])
            {
                // Under flag 0, flags 5 to 11 are tested in that order. If none is true, nothing
                // is added, not even the blank row.
                if (_zeile[5])
                {
                    // Text bei ZVS
                    if (_lebenProdukt.HatZvs())
                    {
                        // With ZVS the amount sits under its own bold heading as an "aus HV" row.
                        // Without ZVS (the else branch) a single bold row labelled "bei Tod"
                        // carries the amount.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod garantiert"));
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle1("aus HV", GarantierteTodesfallleistung(hauptvers), true,
                                false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
                    }
                    else
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle1Fett("bei Tod",
                                GarantierteTodesfallleistung(hauptvers), true, true));
                    }
                }
                else if (_zeile[6])
                {
                    // Same layout as the ZVS case above, but the amount row is labelled per
                    // contribution year.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.Tabelle1("pro Beitragsjahr", GarantierteTodesfallleistung(hauptvers),
                            true, false, HorizontaleAusrichtung.Linksbuendig, HorizontaleAusrichtung.Rechtsbuendig));
                }
                else if (_zeile[7])
                {
                    // The text row is framed by "ab" and "bis" rows that use the same zvsDatum, so
                    // both appear or neither does.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab " + zvsDatum));
                    }
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(
                        "gesamter Rückkaufswert, mindestens eingezahlte Beiträge für die Hauptversicherung"));
                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("bis " + zvsDatum +
                                                                                  " siehe §1 der Tarifbedingungen"));
                    }
                }
                else if (_zeile[8])
                {
                    // Same structure as flag 7; only the middle text differs (minimum single
                    // premium instead of paid premiums).
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab " + zvsDatum));
                    }
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(
                        "gesamter Rückkaufswert, mindestens Einmalbeitrag"));
                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("bis " + zvsDatum +
                                                                                  " siehe §1 der Tarifbedingungen"));
                    }
                }
                else if (_zeile[9])
                {
                    // This block shows no amount, only the fixed text.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.Ueberschrift(
                            "Einmalbeitrag abzüglich geleisteter garantierter Renten"));
                }
                else if (_zeile[10])
                {
                    // Flags 10 and 11 give the same two-column bold row with the guaranteed
                    // amount; they differ only in the wording "Aufschubphase" versus
                    // "Aufschubdauer".
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.Tabelle2FettFett("bei Tod", "während der Aufschubphase",
                            GarantierteTodesfallleistung(hauptvers)));
                }
                else if (_zeile[11])
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.Tabelle2FettFett("bei Tod", "während der Aufschubdauer",
                            GarantierteTodesfallleistung(hauptvers)));
                }
            }
            else if (_zeile[12])
            {
                // IstBav is checked before flags 7 and 8, so for a BAV product those flags have no
                // effect here. A product that is not BAV and has neither flag set gets no output.
                if (_lebenProdukt.IstBav())
                {
                    // The BAV block shows no amount: it has two narrow text rows, one for before
                    // and one for after the start of the pension.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod "));
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.TextTabelleSchmal23("vor Rentenbeginn:", "Deckungskapital", true,
                            true));
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.TextTabelleSchmal23("nach Rentenbeginn:",
                            "Kapitalabfindung abzüglich geleisteter Renten", true, true));
                }
                else if (_zeile[7])
                {
                    // Same rows as flag 7 under flag 0, including the optional ZVS date rows.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab " + zvsDatum));
                    }
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(
                        "gesamter Rückkaufswert, mindestens eingezahlte Beiträge für die Hauptversicherung"));
                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("bis " + zvsDatum +
                                                                                  " siehe §1 der Tarifbedingungen"));
                    }
                }
                else if (_zeile[8])
                {
                    // Same rows as flag 8 under flag 0, including the optional ZVS date rows.
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));

                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("ab " + zvsDatum));
                    }
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift(
                        "gesamter Rückkaufswert, mindestens Einmalbeitrag"));
                    if (!string.IsNullOrEmpty(zvsDatum))
                    {
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Ueberschrift("bis " + zvsDatum +
                                                                                  " siehe §1 der Tarifbedingungen"));
                    }
                }
            }
            else
            {
                // Reached only when flags 0 and 12 are both false. Flag 1 takes precedence over
                // flags 2, 3, 4 and 8.
                if (_zeile[1])
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                    _ausgabeListe.Add(
                        BT_BildschirmausgabeFabrik.UeberschriftFettNormal("bei Tod ", "Deckungskapital"));
                }
                else
                {
                    if (_zeile[2])
                    {
                        // Flag 5 again decides the ZVS split as under flag 0, but here the row
                        // without ZVS is labelled "bei Tod garantiert" instead of "bei Tod".
                        if (_zeile[5])
                        {
                            // HatZvs is only consulted when flag 5 is set; without flag 5 the else
                            // branch below always uses the two-column layout.
                            if (_lebenProdukt.HatZvs())
                            {
                                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod garantiert"));
                                _ausgabeListe.Add(
                                    BT_BildschirmausgabeFabrik.Tabelle1("aus HV",
                                        GarantierteTodesfallleistung(hauptvers), true, false, HorizontaleAusrichtung.Linksbuendig,
                                        HorizontaleAusrichtung.Rechtsbuendig));
                            }
                            else
                            {
                                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                                _ausgabeListe.Add(
                                    BT_BildschirmausgabeFabrik.Tabelle1Fett("bei Tod garantiert",
                                        GarantierteTodesfallleistung(hauptvers), true, true));
                            }
                        }
                        else
                        {
                            // Without flag 5, "garantiert" moves into the second bold column of a
                            // two-column row next to the amount.
                            _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                            _ausgabeListe.Add(
                                BT_BildschirmausgabeFabrik.Tabelle2FettFett("bei Tod", "garantiert",
                                    GarantierteTodesfallleistung(hauptvers)));
                        }
                    }
                    else if (_zeile[3])
                    {
                        // Same two-column layout, with the second column stating that the amount
                        // applies in the first year.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle2FettFett("bei Tod ", "im 1. Jahr",
                                GarantierteTodesfallleistung(hauptvers)));
                    }
                    else if (_zeile[4])
                    {
                        // Unlike the rows above, the second column here is not bold and points to
                        // the tariff conditions.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Tabelle2FettNormal("bei Tod ", "siehe Tarifbedingungen",
                                GarantierteTodesfallleistung(hauptvers)));
                    }
                    else if (_zeile[8])
                    {
                        // In this branch flag 8 shows only the text, with no ZVS date rows, even
                        // when zvsDatum was set.
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
                        _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFett("bei Tod"));
                        _ausgabeListe.Add(
                            BT_BildschirmausgabeFabrik.Ueberschrift(
                                "gesamter Rückkaufswert, mindestens Einmalbeitrag"));
                    }
                }
            }
        }

        /// <summary>
        /// Schreibt die Texte zur HInterbliebenenrente, wird für alle Formulare benutzt, außerdem gibt es noch
        /// einige spezielle
        /// </summary>
        /// <param name="_lebenProdukt"> </param>
        /// <param name="_zeile"></param>
        /// <param name="_ausgabeListe"></param>
        internal void TextSchreibenHinterbliebenenrente(BT_Produkt _lebenProdukt, bool[] _zeile, List<BT_AusgabeObjekt> _ausgabeListe)
        {
            // Fixed at 1: the heading under flag 0 reads "im 1. Jahr", while the helpers under
            // flags 2, 3 and 4 receive rentenjahr - 1, which is 0.
            var rentenjahr = 1;

            // One blank row comes before the section if any entry in the whole array is true. This
            // includes entries beyond index 5, which this method never reads, so a blank row can
            // appear with nothing after it.
            if (_zeile.Any(x => (x)))
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.LeerZeile());
            }
            // Unlike the death-benefit method, these are independent ifs: several rows can appear
            // together, always in index order 0 to 5. The array must have at least six entries,
            // because each of these indices is read.
            if (_zeile[0])
            {
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Hinterbliebenenrente ",
                                                                      string.Format("im {0}. Jahr", rentenjahr)));
            }

            if (_zeile[1])
            {
                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.UeberschriftFettNormal("Hinterbliebenenrente ",
                                                                                    "nach Ablauf der Rentengarantiezeit"));
            }

            if (_zeile[2])
            {
                // The guaranteed monthly amount is computed for rentenjahr - 1 (0) and placed in a
                // single-column table row.
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Tabelle1("Rente monatlich garantiert",
                                                        HinterbliebenenrenteMonatlichGarantiert(_lebenProdukt,
                                                                                                rentenjahr - 1),
                                                        true, false));
            }

            if (_zeile[3])
            {
                // Passed as the second argument to KonvertToString when the surplus amount is
                // turned into display text.
                const int ColumnWidth = 2;

                decimal ueberschussRente = BerechneHinterbliebenenrenteAusUeberschuss(rentenjahr - 1);

                // The row is added only for a strictly positive amount, so zero or a negative
                // result leaves the surplus row out even when flag 3 is set.
                if (ueberschussRente > decimal.Zero)
                {
                    _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal("+ Rente aus Überschuss",
                                                                                BT_AllgemeineFunktionen.KonvertToString(
                                                                                    ueberschussRente, ColumnWidth), true, false));
                }
            }

            if (_zeile[4])
            {
                BT_Elementarprodukt hauptVersicherung = _lebenProdukt.GetHauptVersicherung();
                // The label comes from the main insurance, while the amount comes from
                // HinterbliebenenrenteMonatlichGesamt on the whole product, called with null as
                // its second argument.
                String text = GetGesamteRenteText(hauptVersicherung);

                _ausgabeListe.Add(BT_BildschirmausgabeFabrik.Tabelle1Normal(text,
                                                                            HinterbliebenenrenteMonatlichGesamt(
                                                                                _lebenProdukt, null,
                                                                                rentenjahr - 1), true, false));
            }

            if (_zeile[5])
            {
                // The helper's text is wrapped in parentheses and shown as a plain heading row
                // without an amount.
                String text = String.Format("({0})", GetErhoehungJeweilsGueltigenUeberschusssatzText(_lebenProdukt.GetHauptVersicherung()));
                
                _ausgabeListe.Add(
                    BT_BildschirmausgabeFabrik.Ueberschrift(text));
            }
        }
        #endregion

    }
}
