/*
 * Describes the input fields used to enter contributions to and withdrawals from a value account.
 * Each field carries a key, a display text and, where set, a unit, bounds, a required flag, a
 * default value or a selection list. Every property getter builds a new BT_ErfassungsfeldInfo on
 * each access, so a caller can change the returned object without affecting another caller's copy.
 * The deposit fields cover one-off overtime hours, one-off vacation days and an optional shortened
 * payment term; the withdrawal fields cover the end age, sabbatical, early retirement and an
 * incident case, with heading fields between the groups. Two methods build composite
 * year-and-month fields by attaching subfields to a DoubleIntegerValue parent through AddTo with a
 * getter delegate from the caller, and two others take their age bounds as parameters.
 */
using System;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.BL.BavBasis;
using SYRIVO.Net.BL.LebenBasis;
using SYRIVO.Net.DM;
using SYRIVO.Net.DM.Schnittstelle;

namespace SYRIVO.Net.BL.BavOF.Rechner
{
    public partial class BT_WertkontoRechner : BT_BavOF
    {
        /// <summary>
        /// EfiFabrik zur Generierung von Erfassungsfeldern
        /// </summary>
        internal static partial class BT_WertkontoEfiFabrik
        {
            #region Beitragserfassung

            #region Einzahlung

            /// <summary>
            /// Einmalige Überstunden
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Decimal?> EinzahlungUeberstundenEinmalig
            {
                get
                {
                    // Overtime hours are bounded 0 to 9999 and shown with the unit "Std."; the
                    // decimal type can also hold fractional hours such as 2.5 within that range.
                    return new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "ueberstundenEinmalig",
                            AnzeigeText = "Einmalige Überstunden",
                            Min = 0,
                            Max = 9999,
                            Einheit = "Std."
                        };
                }
            }

            /// <summary>
            /// Einmalige Urlaubstage
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Decimal?> EinzahlungUrlaubEinmalig
            {
                get
                {
                    // Same shape as the overtime field but bounded 0 to 99 days, so a value of 100
                    // lies above Max.
                    return new BT_ErfassungsfeldInfo<decimal?>
                        {
                            Schluessel = "urlaubstageEinmalig",
                            AnzeigeText = "Einmalige Urlaubstage",
                            Min = 0,
                            Max = 99,
                            Einheit = "Tage"
                        };
                }
            }

            /// <summary>
            /// Boolean, ob eine abgekürzte Beitragszahldauer hinterlegt werden soll
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Boolean?> EinzahlungAbgekuerzteBzdJaNein
            {
                get
                {
                    // Nullable yes/no flag with UpdateNoetig set; no StandardWert is given here,
                    // unlike the sabbatical, early-retirement and incident flags further down,
                    // which all set false.
                    return new BT_ErfassungsfeldInfo<bool?>
                        {
                            Schluessel = "abgekBZDJaNein",
                            AnzeigeText = "Abgekürzte Beitragszahldauer",
                            UpdateNoetig = true
                        };
                }
            }

            /// <summary>
            /// Lohnumwandlung: Abgekürzte Beitragszahldauer
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Int32?> EfiAbgekuerzteBeitragszahldauer(BT_ErfassungsfeldInfo.GetWertDelegate GetMethode)
            {
                // The parent holds only key, label and the DoubleIntegerValue type; its years and
                // months parts are created below and attached to it.
                var efiAbgekuerzteBzd = new BT_ErfassungsfeldInfo<int?>
                    {
                        Schluessel = "abgekBZD",
                        AnzeigeText = "Jahre / Monate",
                        Typ = BT_Typ.DoubleIntegerValue
                    };

                // Years part: only a lower bound of 0 is set, so any non-negative number of years
                // lies within range.
                var efi = new BT_ErfassungsfeldInfo<Int32?>();
                efi.Schluessel = ABGEKUERZTEBZD_JAHRE;
                efi.Min = 0;
                // AddTo receives the parent and the caller's getter delegate; both parts are given
                // the same delegate.
                efi.AddTo(efiAbgekuerzteBzd, GetMethode);

                // The local variable is reused for the months part; the years object was already
                // passed to AddTo, so reassigning the variable does not undo that call.
                efi = new BT_ErfassungsfeldInfo<Int32?>();
                efi.Schluessel = ABGEKUERZTEBZD_MONATE;
                efi.Min = 0;
                // Months run from 0 to 11, so a term of three years and six months is entered as 3
                // and 6, and 12 months lies above Max.
                efi.Max = 11;
                efi.AddTo(efiAbgekuerzteBzd, GetMethode);
                // The parent is returned, not the last part; the years part was attached first,
                // then the months part.
                return efiAbgekuerzteBzd;
            }

            #endregion

            #region Auszahlung

            /// <summary>
            /// Wertkonto bis Alter
            /// </summary>
            internal static BT_ErfassungsfeldInfo<int?> WertkontoBisAlter
            {
                get
                {
                    // Required and flagged for update; only Max is set, so an age of 68 exceeds
                    // the bound while no lower bound is given.
                    return new BT_ErfassungsfeldInfo<int?>
                    {
                        Schluessel = "wertkontoBisAlter",
                        AnzeigeText = "Wertkonto bis Alter",
                        PflichtFeld = true,
                        UpdateNoetig = true,
                        Max = 67
                    };
                }
            }

            /// <summary>
            /// Sabbatical (Boolean)
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Boolean?> AuszahlungSabbaticalJaNein
            {
                get
                {
                    // StandardWert is false rather than null; together with UpdateNoetig this is
                    // the same pattern as the early-retirement and incident flags.
                    return new BT_ErfassungsfeldInfo<bool?>
                        {
                            Schluessel = "sabbaticalJaNein",
                            AnzeigeText = "Sabbatical",
                            UpdateNoetig = true,
                            StandardWert = false,
                        };
                }
            }

            /// <summary>
            /// Vorzeitiger Ruhestand (Boolean)
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Boolean?> AuszahlungVorzeitigerRuhestandJaNein
            {
                get
                {
                    // Same as the sabbatical flag, under its own key: default false, update
                    // flagged.
                    return new BT_ErfassungsfeldInfo<bool?>
                        {
                            Schluessel = "vorzRuheJaNein",
                            AnzeigeText = "Vorzeitiger Ruhestand",
                            UpdateNoetig = true,
                            StandardWert = false
                        };
                }
            }

            /// <summary>
            /// Ende Aktives Arbeitsverhältnis
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> AuszahlungEndeArbeitsverhaeltnis
            {
                get
                {
                    // Selection with two entries built from BT_RentenbeginnInfo, completed year of
                    // life and statutory pension start; the default is the Schluessel of the
                    // second entry.
                    return new BT_ErfassungsfeldInfo<string>
                        {
                            Schluessel = "endeAktivesArbeitsverhaeltnis",
                            AnzeigeText = "Ende des aktiven Arbeitsverhältnisses",
                            AuswahlListe = {BT_RentenbeginnInfo.VollendetesLebensjahr.AuswahlEintrag(), BT_RentenbeginnInfo.GesetzlicherRentenbeginn.AuswahlEintrag()},
                            StandardWert = BT_RentenbeginnInfo.GesetzlicherRentenbeginn.Schluessel,
                            UpdateNoetig = true,
                            PflichtFeld = true
                        };
                }
            }


            /// <summary>
            /// Überschrift vorzeitiger Ruhestand
            /// </summary>
            internal static BT_ErfassungsfeldInfo UeberschriftVorzeitigerRuhestand
            {
                get
                {
                    // Heading field: no value type, only key, text and the Ueberschrift marker.
                    return new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "ueberschriftVorzRuhe",
                        AnzeigeText = "Vorzeitiger Ruhestand",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift
                    };
                }
            }

            /// <summary>
            /// Vorzeitiger Ruhestand mit Prozentangabe
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Int32?> AuszahlungVorzeitigerRuhestandProzent
            {
                get
                {
                    // Monthly withdrawal in percent, bounded 70 to 130; for example 100 lies
                    // inside the range and 65 lies below Min.
                    return new BT_ErfassungsfeldInfo<Int32?>
                    {
                        Schluessel = "vorzRuheEntnahme",
                        AnzeigeText = "Vorzeitiger Ruhestand bei einer monatlichen Entnahme von",
                        Einheit = "%",
                        Min = 70,
                        Max = 130,
                        PflichtFeld = true
                    };
                }
            }


            /// <summary>
            /// Wahl zwischen Prozent oder Festbetrag beim Vorzeitigen Ruhestand
            /// </summary>
            internal static BT_ErfassungsfeldInfo<string> AuszahlungVorzeitigerRuhestandArt
            {
                get
                {
                    // Options come from BT_VorzeitigerRuhestandArtInfo.Liste(); the default is the
                    // key of its Prozent entry, and the field is required and flagged for update.
                    return new BT_ErfassungsfeldInfo<string>
                    {
                        Schluessel = "vorzRuheAuswahl",
                        AnzeigeText = "Vorgabe",
                        AuswahlListe = Auswahllisten.BT_VorzeitigerRuhestandArtInfo.Liste(),
                        StandardWert = Auswahllisten.BT_VorzeitigerRuhestandArtInfo.Prozent.Schluessel,
                        UpdateNoetig = true,
                        PflichtFeld = true
                    };
                }
            }

            /// <summary>
            /// vorzeitiger Ruhestand im Alter
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Int32?> AuszahlungRuhestandAlter(Int32? min, Int32? max)
            {
                // Bounds are taken unchanged from the caller: calling with 60 and 66 gives Min 60
                // and Max 66, and passing null leaves that bound null.
                return new BT_ErfassungsfeldInfo<Int32?>
                {
                    Schluessel = "vorzRuheAlter",
                    AnzeigeText = "vorzeitiger Ruhestand im Alter von",
                    Einheit = "Jahren",
                    Min = min,
                    Max = max,
                    PflichtFeld = true
                };
            }

            /// <summary>
            /// Einmaliger Betrag im Alter
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Int32?> AuszahlungEinmaligerBetragAlter(Int32? min, Int32? max)
            {
                // Built like AuszahlungRuhestandAlter but under its own key and text; the caller
                // again supplies both bounds.
                return new BT_ErfassungsfeldInfo<Int32?>
                {
                    Schluessel = "einmaligeEntnahmeAlter",
                    AnzeigeText = "Einmalige Entnahme im Alter von",
                    Einheit = "Jahren",
                    Min = min,
                    Max = max,
                    PflichtFeld = true
                };
            }

            /// <summary>
            /// Wertkonto bis Alter (zwei Felder für Jahr und Monat)
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Int32?> EfiWertkontoBisAlterZweiFelder(BT_ErfassungsfeldInfo.GetWertDelegate GetMethode)
            {
                // Parent for an age in years and months, using the DoubleIntegerValue type and a
                // combined unit text for both parts.
                var efiMeinWert = new BT_ErfassungsfeldInfo<int?>
                {
                    Schluessel = "wkbisAlter",
                    AnzeigeText = "Wertkonto bis Alter",
                    Typ = BT_Typ.DoubleIntegerValue,
                    Einheit = "Jahren und Monaten",
                };

                // Years part marked as Number; of the two parts only this one sets UpdateNoetig.
                var efi = new BT_ErfassungsfeldInfo<Int32?>
                {
                    Schluessel = WERTKONTO_BIS_ALTER_JAHRE,
                    Kennzeichen = BT_Kennzeichen.Number,
                    UpdateNoetig = true,
                };
                efi.AddTo(efiMeinWert, GetMethode);

                // Months part: also a Number, but without UpdateNoetig and, unlike the months of
                // the shortened payment term, without Min or Max.
                efi = new BT_ErfassungsfeldInfo<Int32?>
                {
                    Schluessel = WERTKONTO_BIS_ALTER_MONATE,
                    Kennzeichen = BT_Kennzeichen.Number,
                };
                efi.AddTo(efiMeinWert, GetMethode);
                return efiMeinWert;
            }

            /// <summary>
            /// Überschrift Arbeitsfreie Zeit
            /// </summary>
            internal static BT_ErfassungsfeldInfo AuszahlungSabbatUeberschrift
            {
                get
                {
                    // Heading marker built the same way as the early-retirement heading, with its
                    // own key and text.
                    return new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "ueberschriftSabbat",
                        AnzeigeText = "Arbeitsfreie Zeit",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift
                    };
                }
            }

            /// <summary>
            /// Sabbat von Datum
            /// </summary>
            internal static BT_ErfassungsfeldInfo<DateTime?> AuszahlungSabbatVon
            {
                get
                {
                    // Start date of the work-free period, typed as Datum and required.
                    return new BT_ErfassungsfeldInfo<DateTime?>
                    {
                        Schluessel = "arbfreieZeitVon",
                        AnzeigeText = "Arbeitsfreie Zeit von",
                        Typ = BT_Typ.Datum,
                        PflichtFeld = true
                    };
                }
            }

            /// <summary>
            /// Sabbat bis Datum
            /// </summary>
            internal static BT_ErfassungsfeldInfo<DateTime?> AuszahlungSabbatBis
            {
                get
                {
                    // End date counterpart to the start field with the short label "Bis"; like the
                    // start date it is typed as Datum and required.
                    return new BT_ErfassungsfeldInfo<DateTime?>
                    {
                        Schluessel = "arbfreieZeitBis",
                        AnzeigeText = "Bis",
                        Typ = BT_Typ.Datum,
                        PflichtFeld = true
                    };
                }
            }

            /// <summary>
            /// Sabbat Betrag in Prozent
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Int32?> AuszahlungSabbatBetrag
            {
                get
                {
                    // Same 70 to 130 percent range as the early-retirement withdrawal, under the
                    // key for the work-free period.
                    return new BT_ErfassungsfeldInfo<Int32?>
                    {
                        Schluessel = "arbfreieZeitEntnahme",
                        AnzeigeText = "Mit einer monatlichen Entnahme von",
                        Einheit = "%",
                        Min = 70,
                        Max = 130,
                        PflichtFeld = true
                    };
                }
            }

            /// <summary>
            /// Störfall (Boolean)
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Boolean?> AuszahlungStoerfallJaNein
            {
                get
                {
                    // Defaults to false and is flagged for update, like the sabbatical and
                    // early-retirement flags.
                    return new BT_ErfassungsfeldInfo<bool?>
                {
                    Schluessel = "stoerfallJaNein",
                    AnzeigeText = "Störfall",
                    UpdateNoetig = true,
                    StandardWert = false
                };
                }
            }

            /// <summary>
            /// Überschrift Störfall
            /// </summary>
            internal static BT_ErfassungsfeldInfo UeberschriftStoerfall
            {
                get
                {
                    // Heading marker for the incident group, built like the other two headings.
                    return new BT_ErfassungsfeldInfo
                    {
                        Schluessel = "ueberschriftStoerfall",
                        AnzeigeText = "Störfall",
                        Kennzeichen = BT_Kennzeichen.Ueberschrift
                    };
                }
            }

            /// <summary>
            /// Vorhandenes Kapital bei Störfall
            /// </summary>
            internal static BT_ErfassungsfeldInfo<Decimal?> AuszahlungStoerfallKapital
            {
                get
                {
                    // Required capital amount in EUR; no Min or Max is set, so neither end of the
                    // range is bounded here.
                    return new BT_ErfassungsfeldInfo<decimal?>
                    {
                        Schluessel = "stoerfallKapital",
                        AnzeigeText = "Kapitalauszahlung",
                        Einheit = "EUR",
                        PflichtFeld = true
                    };
                }
            }
            #endregion

            #endregion
        }
    }
}
