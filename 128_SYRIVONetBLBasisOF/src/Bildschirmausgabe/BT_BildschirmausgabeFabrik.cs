/*
 * Builds the on-screen display model. Each method wraps strings or decimals in BT_Wort items, puts
 * those into BT_Wortgruppe columns that carry a width value, an alignment and a wrap flag, and
 * returns either one group or a BT_Zeile that holds its groups left to right. Many overloads take
 * decimal? values, turn them into text with KonvertToString and a number of decimal places (2
 * unless the caller gives one), and then call the string overload that does the layout. The Fett,
 * Normal and Unterstrichen variants either set formatting on single words or build a row first and
 * then call AddFormatierung or ResetFormatierung on it. The only shared value is the currency
 * suffix constant, and every call creates its objects anew, so no call order or setup is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.BL.Basis;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using SYRIVO.Net.Global;
using SYRIVO.Net.Global.Meldung;

namespace SYRIVO.Net.BL.BasisOF.Bildschirmausgabe
{
    /// <summary>
    /// Static factory with no mutable state. Every method creates new BT_Wort, BT_Wortgruppe and
    /// BT_Zeile objects, so a caller can change a returned object without affecting results handed
    /// to other callers.
    /// </summary>
    public static class BT_BildschirmausgabeFabrik
    {
        /// <summary>
        /// Currency suffix for amounts. The leading space is part of the constant, so "12,50"
        /// becomes "12,50 EUR" without an extra separator. The suffix alone is never empty, so code
        /// that must leave empty cells empty has to test the value before appending, as TabellePTF
        /// with three values and Tabelle do.
        /// </summary>
        private const string Waehrungsstring = " EUR";

        /// <summary>
        /// Gibt eine BT_Wortgruppe mit dem BT_Wort mit der entsprechenden Überschrift zurück.
        /// Setzt Umbruch auf true
        /// </summary>
        /// <param name="_text">Text der Wortgruppe</param>
        /// <returns>BT_Wortgruppe mit BT_Wort</returns>
        public static BT_AusgabeObjekt Ueberschrift( string _text )
        {
            // Returns a bare group, not a BT_Zeile: one plain word with Umbruch set. No width or
            // alignment is given, so the BT_Wortgruppe defaults apply.
            return new BT_Wortgruppe
                   {
                       WortListe =
                       {
                           new BT_Wort
                           {
                               Text = _text
                           }
                       },
                       Umbruch = true
                   };
        }


        /// <summary>
        /// Gibt eine BT_Wortgruppe mit dem BT_Wort mit der entsprechenden Überschrift in Fett zurück
        /// Setzt Umbruch auf true
        /// </summary>
        /// <param name="_text">Text der Wortgruppe</param>
        /// <returns>BT_Wortgruppe mit BT_Wort</returns>
        public static BT_AusgabeObjekt UeberschriftFett( string _text )
        {
            // Same structure as Ueberschrift. The bold formatting sits on the single word, not on
            // the group.
            return new BT_Wortgruppe
                   {
                       WortListe =
                       {
                           new BT_Wort
                           {
                               Formatierung = Formatierung.Fett,
                               Text = _text
                           }
                       },
                       Umbruch = true
                   };
        }

        /// <summary>
        /// One wrapping group with two words in order: _text1 bold, then _text2 without formatting.
        /// Neither text is checked, so an empty _text2 still adds a second, empty word.
        /// </summary>
        public static BT_AusgabeObjekt UeberschriftFettNormal( string _text1, string _text2 )
        {
            return new BT_Wortgruppe
                   {
                       WortListe =
                       {
                           new BT_Wort
                           {
                               Formatierung = Formatierung.Fett,
                               Text = _text1
                           },
                           new BT_Wort
                           {
                               Text = _text2
                           }
                       },
                       Umbruch = true
                   };
        }

        public static BT_AusgabeObjekt TextLinksRechts( string _text1, string _text2, bool _ersterTextFett = false,
                                                        bool _zweiterTextFett = false )
        {
            // Two groups, each with width 2, so both halves get the same share. The first is
            // left-aligned and the second right-aligned, which puts the two texts at opposite ends
            // of the row.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 2,
                                      Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                                  };
            // Each side gets its own word so the two bold flags act independently. With a flag
            // false, Formatierung is never assigned, and the word keeps the BT_Wort default.
            var wortX = new BT_Wort
                        {
                            Text = _text1
                        };
            if ( _ersterTextFett )
                wortX.Formatierung = Formatierung.Fett;

            wortgruppeLinks.WortListe.Add( wortX );
            // Umbruch is set on both halves, not only on the last group, unlike several two-column
            // helpers further down.
            wortgruppeLinks.Umbruch = true;

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 2,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            var wort = new BT_Wort
                       {
                           Text = _text2
                       };
            if ( _zweiterTextFett )
                wort.Formatierung = Formatierung.Fett;

            wortgruppeRechts.WortListe.Add( wort );
            wortgruppeRechts.Umbruch = true;

            // Order in WortgruppenListe is the display order, so the left-aligned group must be
            // added first.
            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppeLinks,
                           wortgruppeRechts
                       }
                   };
        }

        public static BT_AusgabeObjekt UeberschriftFettInFarbeFuerTabelle( string _text )
        {
            // Table heading shortcut. It delegates to UeberschriftExpanderFettMitFarbe with the
            // grey background and no second text, giving a bold heading on a grey row and group.
            return UeberschriftExpanderFettMitFarbe( _text, BT_Hintergrundfarbe.HintergrundGrau );
        }

        public static BT_AusgabeObjekt UeberschriftExpander( string _text, string _text2 = null )
        {
            // Bold heading row for a collapsible level. The heading is the first word of one
            // group, and an optional plain second word follows in the same group.
            var wortgruppe = new BT_Wortgruppe();
            BT_Wort wort = new BT_Wort
                           {
                               Formatierung = Formatierung.Fett,
                               Text = _text
                           };
            wortgruppe.WortListe.Add( wort );
            // The second word is added only when _text2 has a visible character. null, "" and "
            // " all leave the group with the heading word alone.
            if ( !string.IsNullOrWhiteSpace( _text2 ) )
            {
                var wort2 = new BT_Wort
                            {
                                Text = _text2
                            };
                wortgruppe.WortListe.Add( wort2 );
            }
            wortgruppe.Umbruch = true;
            // GleicheHoeheWieExpander is explicitly false here, whereas the colored variants
            // UeberschriftExpanderFettMitFarbe and UeberschriftExpanderMitFarbe set it to true on
            // both group and row.
            wortgruppe.GleicheHoeheWieExpander = false;

            var zeile = new BT_Zeile();
            // This is the only method in the class that sets AusgabeTyp. Every other heading
            // variant leaves the row at its default type.
            zeile.AusgabeTyp = BT_AusgabeTyp.EbeneMitPlusMinus;
            zeile.WortgruppenListe.Add( wortgruppe );
            return zeile;
        }

        public static BT_AusgabeObjekt UeberschriftExpanderFettMitFarbe( string _text,
                                                                         BT_Hintergrundfarbe _farbe,
                                                                         string _text2 = null )

        {
            // Same word layout as UeberschriftExpander (bold heading plus optional plain second
            // word), but without the plus/minus row type. The background color and
            // GleicheHoeheWieExpander true are set on the group and on the row.
            var wortgruppe = new BT_Wortgruppe();
            BT_Wort wort = new BT_Wort
                           {
                               Formatierung = Formatierung.Fett,
                               Text = _text
                           };
            wortgruppe.WortListe.Add( wort );
            // As in UeberschriftExpander, a null or whitespace-only _text2 adds no second word.
            if ( !string.IsNullOrWhiteSpace( _text2 ) )
            {
                var wort2 = new BT_Wort
                            {
                                Text = _text2
                            };
                wortgruppe.WortListe.Add( wort2 );
            }
            wortgruppe.Umbruch = true;
            // The color is assigned twice, to the group here and to the row below, so both objects
            // carry the same value. A change to one assignment should be mirrored in the other.
            wortgruppe.FarbigHinterlegen = _farbe;
            wortgruppe.GleicheHoeheWieExpander = true;

            var zeile = new BT_Zeile();
            zeile.FarbigHinterlegen = _farbe;
            zeile.GleicheHoeheWieExpander = true;
            zeile.WortgruppenListe.Add( wortgruppe );
            return zeile;
        }


        public static BT_AusgabeObjekt UeberschriftExpanderMitFarbe( string _text, BT_Hintergrundfarbe _farbe,
                                                                     string _text2 = null )
        {
            // Differs from UeberschriftExpanderFettMitFarbe in two points: the heading word is not
            // bold, and the group's Umbruch is false.
            var wortgruppe = new BT_Wortgruppe();
            wortgruppe.WortListe.Add( new BT_Wort
                                      {
                                          Text = _text
                                      } );
            // Optional second word, added only for text with a visible character, exactly as in
            // the other heading variants.
            if ( !string.IsNullOrWhiteSpace( _text2 ) )
            {
                wortgruppe.WortListe.Add( new BT_Wort
                                          {
                                              Text = _text2
                                          } );
            }
            // This is the only heading variant in the class that turns wrapping off on its group.
            // The others set Umbruch to true.
            wortgruppe.Umbruch = false;
            wortgruppe.FarbigHinterlegen = _farbe;
            wortgruppe.GleicheHoeheWieExpander = true;

            var zeile = new BT_Zeile();
            zeile.FarbigHinterlegen = _farbe;
            zeile.GleicheHoeheWieExpander = true;
            zeile.WortgruppenListe.Add( wortgruppe );
            return zeile;
        }

        public static BT_AusgabeObjekt UeberschriftExpanderFettMitFarbeUndUmbruch( string _text,
                                                                                   BT_Hintergrundfarbe _farbe,
                                                                                   string _text2 = null )
        {
            // Bold heading on a colored row with wrapping. Here GleicheHoeheWieExpander is false
            // on every word, on the group and on the row.
            var wortgruppe = new BT_Wortgruppe();
            wortgruppe.WortListe.Add( new BT_Wort
                                      {
                                          Text = _text,
                                          GleicheHoeheWieExpander = false,
                                          Formatierung = Formatierung.Fett
                                      } );
            // The optional second word gets the same false GleicheHoeheWieExpander as the heading
            // word, but no bold.
            if ( !string.IsNullOrWhiteSpace( _text2 ) )
            {
                wortgruppe.WortListe.Add( new BT_Wort
                                          {
                                              Text = _text2,
                                              GleicheHoeheWieExpander = false
                                          } );
            }
            wortgruppe.FarbigHinterlegen = _farbe;
            wortgruppe.Umbruch = true;
            wortgruppe.GleicheHoeheWieExpander = false;

            var zeile = new BT_Zeile();
            zeile.FarbigHinterlegen = _farbe;
            // VertikaleGroesse is explicitly set to null, so the row carries no fixed height
            // value, unlike LeerZeile and HorizontalTrenner, which set 14.
            zeile.VertikaleGroesse = null;
            zeile.GleicheHoeheWieExpander = false;

            zeile.WortgruppenListe.Add( wortgruppe );
            return zeile;
        }

        public static BT_AusgabeObjekt UeberschriftExpanderMitFarbeUndUmbruch( string _text, BT_Hintergrundfarbe _farbe,
                                                                               string _text2 = null )
        {
            // Delegates with _randlinks 0 and no bold. Unlike
            // UeberschriftExpanderFettMitFarbeUndUmbruch, the words produced here get
            // GleicheHoeheWieExpander true, while the group and row get false.
            return UeberschriftExpanderMitFarbeUndUmbruchRandLinks( _text, _farbe, _text2 );
        }

        public static BT_AusgabeObjekt UeberschriftExpanderMitFarbeUndUmbruchRandLinks( string _text,
                                                                                        BT_Hintergrundfarbe _farbe,
                                                                                        string _text2 = null,
                                                                                        int _randlinks = 0 )
        {
            // Colored, wrapping heading whose words carry the left margin. _randlinks is copied
            // into each word rather than into the group, so the heading and the optional second
            // word both get the same margin. The default 0 is what
            // UeberschriftExpanderMitFarbeUndUmbruch passes.
            var wortgruppe = new BT_Wortgruppe();
            wortgruppe.WortListe.Add( new BT_Wort
                                      {
                                          Text = _text,
                                          GleicheHoeheWieExpander = true,
                                          RandLinks = _randlinks
                                      } );
            // The second word is added only when _text2 has a visible character, and it repeats
            // the margin and the word-level flag of the first word.
            if ( !string.IsNullOrWhiteSpace( _text2 ) )
            {
                wortgruppe.WortListe.Add( new BT_Wort
                                          {
                                              Text = _text2,
                                              GleicheHoeheWieExpander = true,
                                              RandLinks = _randlinks
                                          } );
            }
            // Word-level GleicheHoeheWieExpander is true, while the group here and the row below
            // set it to false. The same split is used by the bold RandLinks variant.
            wortgruppe.FarbigHinterlegen = _farbe;
            wortgruppe.Umbruch = true;
            wortgruppe.GleicheHoeheWieExpander = false;

            var zeile = new BT_Zeile();
            zeile.FarbigHinterlegen = _farbe;
            // VertikaleGroesse is cleared on the row, as in
            // UeberschriftExpanderFettMitFarbeUndUmbruch.
            zeile.VertikaleGroesse = null;
            zeile.GleicheHoeheWieExpander = false;

            zeile.WortgruppenListe.Add( wortgruppe );
            return zeile;
        }

        public static BT_AusgabeObjekt UeberschriftExpanderFettMitFarbeUndUmbruchRandLinks( string _text,
                                                                                            BT_Hintergrundfarbe _farbe,
                                                                                            string _text2 = null,
                                                                                            int _randlinks = 0 )
        {
            // Same as UeberschriftExpanderMitFarbeUndUmbruchRandLinks except that the first word
            // is bold. The optional second word stays plain and gets the same margin.
            var wortgruppe = new BT_Wortgruppe();
            wortgruppe.WortListe.Add( new BT_Wort
                                      {
                                          Text = _text,
                                          GleicheHoeheWieExpander = true,
                                          RandLinks = _randlinks,
                                          Formatierung = Formatierung.Fett
                                      } );
            if ( !string.IsNullOrWhiteSpace( _text2 ) )
            {
                wortgruppe.WortListe.Add( new BT_Wort
                                          {
                                              Text = _text2,
                                              GleicheHoeheWieExpander = true,
                                              RandLinks = _randlinks
                                          } );
            }
            // Color, wrap and the false height flag are set the same way as in the plain RandLinks
            // variant, so the two differ only in the bold first word.
            wortgruppe.FarbigHinterlegen = _farbe;
            wortgruppe.Umbruch = true;
            wortgruppe.GleicheHoeheWieExpander = false;

            var zeile = new BT_Zeile();
            zeile.FarbigHinterlegen = _farbe;
            zeile.VertikaleGroesse = null;
            zeile.GleicheHoeheWieExpander = false;

            zeile.WortgruppenListe.Add( wortgruppe );
            return zeile;
        }

        public static BT_AusgabeObjekt TextMitVariable( string _text1, string _wert, string _text2 )
        {
            // The three parts are joined into one word, so the value cannot be formatted
            // separately. C# concatenation treats null as empty: ("Noch ", "3", " Tage") gives
            // "Noch 3 Tage", and ("Noch ", null, " Tage") gives "Noch  Tage".
            return new BT_Wortgruppe
                   {
                       WortListe =
                       {
                           new BT_Wort
                           {
                               Text = _text1 + _wert + _text2
                           }
                       },
                       Umbruch = true
                   };
        }

        public static BT_AusgabeObjekt TextAufzaehlungFett( string _text1, string _text2 )
        {
            // Two words in one wrapping group: the lead text plain, then the item text bold. It is
            // the mirror of UeberschriftFettNormal, which makes the first word bold.
            return new BT_Wortgruppe
                   {
                       WortListe =
                       {
                           new BT_Wort
                           {
                               Text = _text1
                           },
                           new BT_Wort
                           {
                               Text = _text2,
                               Formatierung = Formatierung.Fett
                           }
                       },
                       Umbruch = true
                   };
        }

        public static BT_AusgabeObjekt TextAufzaehlung( string _text1, string _text2 )
        {
            // The left column width comes from the label length, three units per character, and
            // the right column takes what is left of 100. Example: _text1 "a)" has length 2,
            // giving 6 and 94. Above 33 characters the right width turns negative (34 characters
            // give 102 and -2), and a null _text1 throws NullReferenceException on Length.
            int breiteWortgruppeLinks = _text1.Length * 3;
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = breiteWortgruppeLinks
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text1
                                           } );

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 100 - breiteWortgruppeLinks
                                   };
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = _text2
                                            } );
            // Only the right group wraps. The label group keeps the default Umbruch of
            // BT_Wortgruppe.
            wortgruppeRechts.Umbruch = true;

            BT_Zeile zeile = new BT_Zeile
                             {
                                 WortgruppenListe =
                                 {
                                     wortgruppeLinks,
                                     wortgruppeRechts
                                 }
                             };
            return zeile;
        }

        public static BT_AusgabeObjekt Fussnote( string _text )
        {
            // A single group with one small-font word. Umbruch is not set here, unlike most
            // helpers in this class, so the group keeps the BT_Wortgruppe default.
            return new BT_Wortgruppe
                   {
                       WortListe =
                       {
                           new BT_Wort
                           {
                               Text = _text,
                               Schriftgroesse = Schriftgroesse.Klein
                           }
                       }
                   };
        }

        public static BT_AusgabeObjekt FussnoteMitUmbruch( string _zeichen, string _text )
        {
            // Same width rule as TextAufzaehlung: the marker gets three units per character and
            // the text gets the rest of 100. For a one-character marker such as "*" that is 3 and
            // 97. The same limits apply: a null marker throws, and long markers drive the right
            // width below zero.
            int breiteWortgruppeLinks = _zeichen.Length * 3;
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = breiteWortgruppeLinks
                                  };
            // Both the marker word and the text word use the small font, so marker and note appear
            // in the same size.
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _zeichen,
                                               Schriftgroesse = Schriftgroesse.Klein
                                           } );

            // Only the text group wraps, so a long note can continue on further lines beside the
            // marker column.
            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 100 - breiteWortgruppeLinks,
                                       Umbruch = true
                                   };
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = _text,
                                                Schriftgroesse = Schriftgroesse.Klein
                                            } );
            BT_Zeile zeile = new BT_Zeile
                             {
                                 WortgruppenListe =
                                 {
                                     wortgruppeLinks, wortgruppeRechts
                                 }
                             };
            return zeile;
        }

        public static BT_Zeile LeerZeile( int _vertikaleGroesse )
        {
            // Empty row whose height is set only for a positive value. 0 or a negative number
            // leaves VertikaleGroesse at the BT_Zeile default, so LeerZeile(0) is not the same as
            // the parameterless LeerZeile().
            BT_Zeile leerzeile = new BT_Zeile();
            if ( _vertikaleGroesse > 0 )
                leerzeile.VertikaleGroesse = _vertikaleGroesse;
            return leerzeile;
        }

        public static BT_Zeile LeerZeile()
        {
            var leerzeile = new BT_Zeile();
            // The parameterless empty line turns wrapping on through SetUmbruch and fixes the
            // height at 14, the same value used by LeereZeileMitFarbe and HorizontalTrenner.
            leerzeile.SetUmbruch( true );
            leerzeile.VertikaleGroesse = 14;
            return leerzeile;
        }

        public static BT_Zeile LeereZeileMitFarbe( BT_Hintergrundfarbe _farbe )
        {
            // Same height 14 and SetUmbruch(true) as LeerZeile(), plus a background color on the
            // row.
            var leerzeile = new BT_Zeile
                            {
                                VertikaleGroesse = 14,
                                FarbigHinterlegen = _farbe
                            };
            leerzeile.SetUmbruch( true );
            return leerzeile;
        }

        public static BT_Zeile HorizontalTrenner()
        {
            // Separator row: SetUmbruch(false), one group of width 3 without words and with
            // Umbruch false, the HorizontalTrenner flag, and height 14. The empty group is the
            // row's only content.
            var zeile = new BT_Zeile();
            zeile.SetUmbruch( false );
            var wort = new BT_Wortgruppe
                       {
                           HorizontaleGroesse = 3
                       };
            wort.Umbruch = false;
            zeile.WortgruppenListe.Add( wort );
            zeile.HorizontalTrenner = true;
            zeile.VertikaleGroesse = 14;
            return zeile;
        }

        public static List<BT_AusgabeObjekt> LeereBildschirmausgabe()
        {
            // The result is never empty: it always holds exactly one LeerZeile(), so callers get
            // one entry they can show.
            return new List<BT_AusgabeObjekt>
                   {
                       LeerZeile()
                   };
        }

        // 2 Spalten


        /// <summary>
        /// Gibt eine Wortgruppe inklusive eingetragenem Wert, der je nach Parameter rechts oder linksbündig anhängig ist
        /// und dem Zeilenumbruch zurück.
        /// </summary>
        /// <param name="_text">Text der im BT_Wort gesetzt werden soll</param>
        /// <param name="_wert">Wert der im BT_Wort als Text gesetzt werden soll</param>
        /// <param name="_linksbuendig">true = linksbündig; false = rechtsbündig</param>
        /// <param name="_seitenumbruch">true = die Textspalte wird umgebrochen; false = kein Umbruch</param>
        /// <returns>Gibt eine Wortgruppe zurück mit den Wortgruppen {Text, Wert} und True beim Zeilenumbruch</returns>
        public static BT_AusgabeObjekt TextTabelle( string _text, string _wert, bool _linksbuendig = true, bool _seitenumbruch = true )
        {
            // Two columns with widths 2 and 1. _seitenumbruch goes only to the text group's
            // Umbruch, and the value group keeps its default. The alignment flag affects only the
            // value group; the text group gets no alignment.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );
            wortgruppe1.Umbruch = _seitenumbruch;

            // true picks left alignment for the value and false picks right alignment. There is no
            // centered option here.
            var alignment = _linksbuendig ? HorizontaleAusrichtung.Linksbuendig : HorizontaleAusrichtung.Rechtsbuendig;
            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = alignment
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _wert
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        public static BT_AusgabeObjekt TextTabelle2spaltig( string _text1, string _text2 )
        {
            // Two equal columns of width 1, both wrapping and both plain. It is the base of the
            // FettNormal and NormalFett variants below.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.Umbruch = true;
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe2.Umbruch = true;
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text2
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        /// <summary>
        /// Gibt eine Wortgruppe inklusive eingetragener fetter Text und normalgesetzter Wert sowie dem
        /// Zeilenumbruch zurück.
        /// </summary>
        /// <param name="_text1">erste String im Wort</param>
        /// <param name="_text2">zweite String im Wert</param>
        /// <returns>zurück mit den Wortgruppen {Text, Wert} und True beim Zeilenumbruch</returns>
        public static BT_AusgabeObjekt TextTabelle2spaltigFettNormal( string _text1, string _text2 )
        {
            // Same layout as TextTabelle2spaltig. Only the first word is bold.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.Umbruch = true;
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe2.Umbruch = true;
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text2
                                       } );
            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        public static BT_AusgabeObjekt TextTabelle2spaltigNormalFett( string _text1, string _text2 )
        {
            // Same layout as TextTabelle2spaltig. Only the second word is bold.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.Umbruch = true;
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe2.Umbruch = true;
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text2
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        public static BT_AusgabeObjekt TextTabelleFett( string _text, string _wert )
        {
            // Widths 2 and 1 as in TextTabelle, but the value is bold and always left-aligned, and
            // the text group always wraps. The value group keeps its default Umbruch.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );
            wortgruppe1.Umbruch = true;

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _wert
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }


        public static BT_AusgabeObjekt TextTabelleSchmal( string _text, string _wert, bool _linksbuendig = true,
                                                          bool _umbruch = true )
        {
            // Proportions reversed from TextTabelle: text width 1, value width 2. Both groups take
            // the same _umbruch flag, whereas TextTabelle sets the flag only on the text group.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );
            wortgruppe1.Umbruch = _umbruch;

            // As in TextTabelle, only the value group is aligned by the flag. The text group keeps
            // its default alignment.
            var alignment = _linksbuendig ? HorizontaleAusrichtung.Linksbuendig : HorizontaleAusrichtung.Rechtsbuendig;
            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2,
                                  Ausrichtung = alignment
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _wert
                                       } );
            wortgruppe2.Umbruch = _umbruch;

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        public static BT_AusgabeObjekt TextTabelleSchmal23( string _text, string _wert, bool _linksbuendig = true,
                                                            bool _umbruch = true )
        {
            // Same logic as TextTabelleSchmal with widths 2 and 3, which gives the value a
            // slightly larger share than the text.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );
            wortgruppe1.Umbruch = _umbruch;

            var alignment = _linksbuendig ? HorizontaleAusrichtung.Linksbuendig : HorizontaleAusrichtung.Rechtsbuendig;
            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 3,
                                  Ausrichtung = alignment
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _wert
                                       } );
            wortgruppe2.Umbruch = _umbruch;

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        public static BT_AusgabeObjekt TextTabelleFettSchmal( string _text, string _wert )
        {
            // Widths 1 and 2 with a bold, left-aligned value. Only the text group wraps.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );
            wortgruppe1.Umbruch = true;

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2,
                                  Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _wert
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2
                       }
                   };
        }

        // 3 Spalten

        /// <summary>
        ///   Gibt eine Wortgruppe inklusive eingetragenem Wert sowie dem Zeilenumbruch zurück.
        /// </summary>
        /// <param name = "_text">0. Spalte</param>
        /// <param name="_wert">1. Spalte</param>
        /// <param name="_mitEUR">(Default = true) Hängt " EUR" an den Wert an</param>
        /// <param name="_mitFussnote">(Default = false), Hängt eine hochgestellte 1) an den Wert an (für Fussnote)</param>
        /// <param name="_ausrichtung1">(Default = LINKS) Horizontale Ausrichtung der Wortgruppe mit dem Text</param>
        /// <param name="_ausrichtung2">(Default = RECHTS) Horizontale Ausrichtung der Wortgruppe mit dem Wert</param>
        /// <param name="_horizontaleGroesse1">(Default = 2) Größe in der Wortgruppe Text</param>
        /// <param name="_horizontaleGroesse2">(Default = 1) Größe in der Wortgruppe Wert</param>
        /// <param name="_umbruch1">(Default = TRUE) setzt Text in der Wortgruppe mit dem Text um</param>
        /// <param name="_umbruch2">(Default = FALSE) setzt Text in der Wortgruppe mit dem Wert um</param>
        /// <param name="_farbe">(Default = null) optionale Hintergrundfarbe als Parameter übergeben.</param>
        /// <returns>BT_Zeile mit zwei Wortgruppen - Text und Wert sowie dem Zeilenumbruch</returns>
        public static BT_AusgabeObjekt Tabelle1( string _text, string _wert, bool _mitEUR = true,
                                                 bool _mitFussnote = false,
                                                 HorizontaleAusrichtung _ausrichtung1 = HorizontaleAusrichtung.Linksbuendig,
                                                 HorizontaleAusrichtung _ausrichtung2 = HorizontaleAusrichtung.Rechtsbuendig,
                                                 int _horizontaleGroesse1 = 2, int _horizontaleGroesse2 = 1,
                                                 bool _umbruch1 = true, bool _umbruch2 = false,
                                                 BT_Hintergrundfarbe? _farbe = null )
        {
            // Central two-column amount row that most decimal overloads reach. The text group
            // takes width, alignment and wrap from the parameters (defaults 2, left, wrap), and so
            // does the value group (defaults 1, right, no wrap). The value word is always bold;
            // the Tabelle1Normal variants remove this afterwards with ResetFormatierung.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = _horizontaleGroesse1,
                                  Ausrichtung = _ausrichtung1
                              };

            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );
            wortgruppe1.Umbruch = _umbruch1;
            // _farbe is nullable so that "no color" differs from any real color. When it has a
            // value, it is unwrapped with a cast and applied to the text group here, to the value
            // group and to the row below.
            if ( _farbe != null )
            {
                wortgruppe1.FarbigHinterlegen = (BT_Hintergrundfarbe)_farbe;
            }

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = _horizontaleGroesse2,
                                  Ausrichtung = _ausrichtung2
                              };

            //Wenn _mitEUR = True, wird der String um " EUR" erweitert 
            string wert;
            // _mitFussnote counts only when _mitEUR is true. Example with _wert "250,00": without
            // currency it stays "250,00", with currency it becomes "250,00 EUR", and with the
            // footnote the result of KonvertToHochgestelltString(1) and ")" follow " EUR". A null
            // _wert with currency yields " EUR" alone.
            if ( _mitEUR )
            {
                if ( _mitFussnote )
                {
                    wert = _wert + Waehrungsstring + BT_AllgemeineFunktionen.KonvertToHochgestelltString( 1 ) + ")";
                }
                else
                {
                    wert = _wert + Waehrungsstring;
                }
            }
            else
            {
                wert = _wert;
            }

            // Bold is fixed on the value word. The text word gets no formatting.
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = wert,
                                           Formatierung = Formatierung.Fett
                                       } );
            wortgruppe2.Umbruch = _umbruch2;
            if ( _farbe != null )
            {
                wortgruppe2.FarbigHinterlegen = (BT_Hintergrundfarbe)_farbe;
            }

            var zeile = new BT_Zeile();

            // The row itself is colored only when _farbe is given. Otherwise it keeps the BT_Zeile
            // default, as the two groups do.
            if ( _farbe != null )
            {
                zeile.FarbigHinterlegen = (BT_Hintergrundfarbe)_farbe;
            }
            zeile.WortgruppenListe.Add( wortgruppe1 );
            zeile.WortgruppenListe.Add( wortgruppe2 );
            return zeile;
        }


        public static BT_AusgabeObjekt Tabelle1Fett( string _text, string _wert, bool _mitEur = true,
                                                     bool _umbruch = true )
        {
            // Two columns 2:1 in which both words are bold. _umbruch controls only the label
            // group; the right-aligned value group keeps its default wrap.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 2,
                                      Umbruch = _umbruch
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text,
                                               Formatierung = Formatierung.Fett
                                           } );

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 1,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            // With _mitEur false the value is used unchanged. There is no footnote option here,
            // unlike Tabelle1.
            string euro = _mitEur ? _wert + Waehrungsstring : _wert;
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = euro,
                                                Formatierung = Formatierung.Fett
                                            } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppeLinks,
                                wortgruppeRechts
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1FettNormal( string _text, string _text2, string _wert,
                                                           bool _mitEur = true, bool _mitFussnote = false,
                                                           bool _umbruch = true )
        {
            // The left group holds two words: _text in bold, then _text2 plain. The value on the
            // right is plain and right-aligned at width 1.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 2,
                                      Umbruch = _umbruch
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text,
                                               Formatierung = Formatierung.Fett
                                           } );
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text2
                                           } );

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 1,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            // Same suffix rule as Tabelle1: the footnote marker is added only together with "
            // EUR", and without currency the raw value is used.
            string euro = null;
            if ( _mitEur )
            {
                if ( _mitFussnote )
                {
                    euro = _wert + Waehrungsstring + BT_AllgemeineFunktionen.KonvertToHochgestelltString( 1 ) + ")";
                }
                else
                {
                    euro = _wert + Waehrungsstring;
                }
            }
            else
            {
                euro = _wert;
            }
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = euro
                                            } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppeLinks,
                                wortgruppeRechts
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1FettBreit( string _text, decimal? _wert )
        {
            // Wider label column, 3 to 1. The decimal is always formatted with two places and
            // always gets " EUR"; no flag drops it.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 3
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text,
                                               Formatierung = Formatierung.Fett
                                           } );

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 1,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = _wert.KonvertToString( 2 ) + Waehrungsstring,
                                                Formatierung = Formatierung.Fett
                                            } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppeLinks,
                                wortgruppeRechts
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1FettUnterstrichen( string _text, string _wert, bool _umbruch = true )
        {
            // Both words are added plain. Bold and underline are applied afterwards to the whole
            // row.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 2,
                                      Umbruch = _umbruch
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text
                                           } );

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 1,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            // " EUR" is appended without a check, so a null _wert shows " EUR" alone.
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = _wert + Waehrungsstring
                                            } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppeLinks,
                                wortgruppeRechts
                            }
                        };
            // The row gets both Fett and Unterstrichen through two separate AddFormatierung calls,
            // bold first.
            zeile.AddFormatierung( Formatierung.Fett );
            zeile.AddFormatierung( Formatierung.Unterstrichen );
            return zeile;
        }

        /// <summary>
        ///   Gibt eine Wortgruppe inklusive eingetragenem Wert sowie dem Zeilenumbruch zurück.
        /// </summary>
        public static BT_AusgabeObjekt Tabelle1( string _text, decimal? _wert, bool _mitEur = true )
        {
            // Decimal entry point with two decimal places. The literal 2 binds to the _nk
            // parameter of the decimal/int overload, which converts with KonvertToString(2) and
            // ends in the string Tabelle1 with its defaults, so the value is bold, right-aligned
            // and carries " EUR" when _mitEur is true.
            return Tabelle1( _text, _wert, 2, _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle1MitFarbe( string _text, decimal? _wert, BT_Hintergrundfarbe _farbe,
                                                         bool _mitEur = true )
        {
            // Builds the same row as Tabelle1(string, decimal?, bool) before the color is applied.
            var zeile = Tabelle1( _text, _wert, 2, _mitEur );
            // FarbigHinterlegen is set only on the returned row, not on its groups. The _farbe
            // parameter of the string Tabelle1 colors both groups as well.
            zeile.FarbigHinterlegen = _farbe;
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1Fett( string _text, decimal? _wert, bool _mitEur = true )
        {
            // Same chain as Tabelle1: two decimal places, then the string Tabelle1Fett with its
            // default label wrap.
            return Tabelle1Fett( _text, _wert, 2, _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle1FettUnterstrichen( string _text, decimal? _wert, bool _mitEur = true )
        {
            // With _mitEur the string overload is reached, which always appends " EUR". Without
            // it, the bold row without currency is built and underlined.
            if ( _mitEur )
                return Tabelle1FettUnterstrichen( _text, _wert, 2 );
            // The literal 2 is the decimal-place count passed to Tabelle1Fett(decimal, int, bool).
            // The label keeps that method's default wrap, and the cast to BT_Zeile is needed to
            // reach AddFormatierung.
            var zeile = Tabelle1Fett( _text, _wert, 2, false ) as BT_Zeile;
            zeile?.AddFormatierung( Formatierung.Unterstrichen );
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1( string _text, decimal? _wert, int _nk, bool _mitEur = true )
        {
            // Converts with the caller's decimal places and passes the text to the string
            // Tabelle1. Footnote, alignments, widths, wraps and color all keep that overload's
            // defaults.
            return Tabelle1( _text, _wert.KonvertToString( _nk ), _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle1Fett( string _text, decimal? _wert, int _nk, bool _mitEur = true )
        {
            // Converts with the caller's decimal places and builds the bold two-column row. The
            // label wrap keeps its default of true.
            return Tabelle1Fett( _text, _wert.KonvertToString( _nk ), _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle1FettUnterstrichen( string _text, decimal? _wert, int _nk,
                                                                  bool _umbruch = true )
        {
            // The third argument here is a wrap flag, not a currency flag: the string overload it
            // calls always appends " EUR".
            return Tabelle1FettUnterstrichen( _text, _wert.KonvertToString( _nk ), _umbruch );
        }

        public static BT_AusgabeObjekt Tabelle1Normal( string _text, string _wert, bool _mitEUR = true,
                                                       bool _mitFussnote = false,
                                                       HorizontaleAusrichtung _ausrichtung1 =
                                                           HorizontaleAusrichtung.Linksbuendig,
                                                       HorizontaleAusrichtung _ausrichtung2 =
                                                           HorizontaleAusrichtung.Rechtsbuendig,
                                                       int _horizontaleGroesse1 = 2, int _horizontaleGroesse2 = 1,
                                                       bool _umbruch1 = true, bool _umbruch2 = false,
                                                       BT_Hintergrundfarbe? _farbe = null )
        {
            // Builds the full Tabelle1 row, including its bold value word, then calls
            // ResetFormatierung on the returned row. Every parameter is passed through unchanged,
            // so defaults and colors match Tabelle1.
            var zeile = Tabelle1( _text, _wert, _mitEUR, _mitFussnote, _ausrichtung1, _ausrichtung2, _horizontaleGroesse1,
                                  _horizontaleGroesse2, _umbruch1, _umbruch2, _farbe );
            zeile.ResetFormatierung();
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1Normal( string _text, decimal? _wert )
        {
            // Two decimal places with currency through Tabelle1(string, decimal?, bool), then
            // ResetFormatierung on the result.
            var wortgruppe = Tabelle1( _text, _wert );
            wortgruppe.ResetFormatierung();
            return wortgruppe;
        }

        public static BT_AusgabeObjekt Tabelle1Normal( string _text, decimal? _wert, int _nk )
        {
            // Same as the two-place overload but with the caller's decimal places. Currency stays
            // on.
            var wortgruppe = Tabelle1( _text, _wert, _nk );
            wortgruppe.ResetFormatierung();
            return wortgruppe;
        }

        public static BT_AusgabeObjekt Tabelle1NormalOhneEur( string _text, decimal? _wert, int _nk = 2 )
        {
            // The named arguments turn off currency and footnote. Everything else uses the
            // Tabelle1Normal defaults: widths 2 and 1, left text and right value.
            var wortgruppe = Tabelle1Normal( _text, _wert.KonvertToString( _nk ), _mitEUR: false, _mitFussnote: false );
            return wortgruppe;
        }

        public static BT_AusgabeObjekt Tabelle1NormalEinheit( string _text, string _wert, string _einheit )
        {
            // Two columns 2:1, label left and wrapping, value and unit right-aligned and plain.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 2
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text
                                           } );
            wortgruppeLinks.Umbruch = true;

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 1,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            // Value and unit are joined with one space in a single word. A null _einheit leaves a
            // trailing space, so ("5", null) gives "5 ".
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Text = _wert + " " + _einheit
                                            } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppeLinks,
                           wortgruppeRechts
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle1FettEinheit( string _text, decimal? _wert, string _einheit, int _nk )
        {
            // Builds the plain unit row and then adds bold at row level. The cast is needed
            // because Tabelle1NormalEinheit is typed as BT_AusgabeObjekt, and the null-conditional
            // call guards the cast.
            var zeile = Tabelle1NormalEinheit( _text, _wert, _einheit, _nk ) as BT_Zeile;
            zeile?.AddFormatierung( Formatierung.Fett );
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle1NormalEinheit( string _text, decimal? _wert, string _einheit, int _nk )
        {
            // Converts the value with _nk places and reuses the string layout, so the unit is
            // appended after one space.
            return Tabelle1NormalEinheit( _text, _wert.KonvertToString( _nk ), _einheit );
        }


        /// <summary>
        /// Gibt eine BT_Zeile mit drei BT_Wortgruppen im verhältnissen 1/1/2 mit den ausgefüllten Inhalt zurück.
        /// EUR wird automatisch gesetzt.
        /// </summary>
        /// <param name="_text1">Text in 1. Wortgruppe</param>
        /// <param name="_text2">Text in 2. Wortgruppe</param>
        /// <param name="_wert">Wert in 3. Wortgruppe</param>
        /// <returns>Zurück gegeben wird eine Zeile mit drei Wortgruppen.</returns>
        public static BT_AusgabeObjekt Tabelle2( string _text1, string _text2, string _wert )
        {
            // Three columns with widths 1, 1 and 2, in which only the value is bold and carries "
            // EUR". No group sets alignment or wrap, so their defaults apply.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text2
                                       } );

            var wortgruppe3 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            // " EUR" is appended without a check, so a null _wert still yields " EUR".
            wortgruppe3.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _wert + Waehrungsstring
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2,
                           wortgruppe3
                       }
                   };
        }

        public static BT_AusgabeObjekt TabellePTF( string _text, string _wert1, string _wert2, string _wert3,
                                                   bool _waehrung = true, bool _fettdruck = false,
                                                   bool _rechtsbuendig = false, bool _umbruchWertSpalten = false )
        {
            // Text column width 3 followed by three right-aligned value columns of width 2.
            // _fettdruck applies to all four words alike, _rechtsbuendig only to the text column,
            // and _umbruchWertSpalten only to the value columns; the text column always wraps.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 3,
                             Ausrichtung = _rechtsbuendig ? HorizontaleAusrichtung.Rechtsbuendig : HorizontaleAusrichtung.Linksbuendig,
                             Umbruch = true
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Formatierung = _fettdruck ? Formatierung.Fett : null,
                                      Text = _text
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _umbruchWertSpalten
                          };
            // The currency suffix is added only to values that are not null or empty, so a blank
            // cell stays blank instead of showing " EUR" alone.
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Formatierung = _fettdruck ? Formatierung.Fett : null,
                                       Text = _waehrung && !string.IsNullOrEmpty( _wert1 )
                                                  ? _wert1 + Waehrungsstring
                                                  : _wert1
                                   } );

            var wgWert2 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _umbruchWertSpalten
                          };
            wgWert2.WortListe.Add( new BT_Wort
                                   {
                                       Formatierung = _fettdruck ? Formatierung.Fett : null,
                                       Text = _waehrung && !string.IsNullOrEmpty( _wert2 )
                                                  ? _wert2 + Waehrungsstring
                                                  : _wert2
                                   } );

            var wgWert3 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _umbruchWertSpalten
                          };
            wgWert3.WortListe.Add( new BT_Wort
                                   {
                                       Formatierung = _fettdruck ? Formatierung.Fett : null,
                                       Text = _waehrung && !string.IsNullOrEmpty( _wert3 )
                                                  ? _wert3 + Waehrungsstring
                                                  : _wert3
                                   } );

            // The row is vertically centered. Every TabellePTF variant and the generic Tabelle set
            // this on the row.
            return new BT_Zeile
                   {
                       Ausrichtung = VertikaleAusrichtung.Mitte,
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1,
                           wgWert2,
                           wgWert3
                       }
                   };
        }

        public static BT_AusgabeObjekt TabellePTF( string _text, string _wert1, bool _waehrung = true,
                                                   bool _fettdruck = false, bool _rechtsbuendig = false,
                                                   bool _umbruchWertSpalten = false )
        {
            // Two-column version with the same widths 3 and 2. Here _waehrung appends " EUR"
            // without an emptiness check, so a null or empty value becomes " EUR".
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 3,
                             Ausrichtung = _rechtsbuendig ? HorizontaleAusrichtung.Rechtsbuendig : HorizontaleAusrichtung.Linksbuendig,
                             Umbruch = true
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Formatierung = _fettdruck ? Formatierung.Fett : null,
                                      Text = _text
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _umbruchWertSpalten
                          };
            // Bold and currency follow the same flags as in the four-column overload, except for
            // the missing empty check.
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Formatierung = _fettdruck ? Formatierung.Fett : null,
                                       Text = _waehrung ? _wert1 + Waehrungsstring : _wert1
                                   } );

            return new BT_Zeile
                   {
                       Ausrichtung = VertikaleAusrichtung.Mitte,
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1
                       }
                   };
        }

        public static BT_AusgabeObjekt TabellePTF( string _text, string _wert1, string _wert2, bool _waehrung = true,
                                                   bool _fettdruck = false, bool _rechtsbuendig = false,
                                                   bool _umbruchWertSpalten = false )
        {
            // Three-column version with widths 3, 2 and 2. Like the two-column overload it adds
            // the suffix without checking for empty values.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 3,
                             Ausrichtung = _rechtsbuendig ? HorizontaleAusrichtung.Rechtsbuendig : HorizontaleAusrichtung.Linksbuendig,
                             Umbruch = true
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Formatierung = _fettdruck ? Formatierung.Fett : null,
                                      Text = _text
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _umbruchWertSpalten
                          };
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Formatierung = _fettdruck ? Formatierung.Fett : null,
                                       Text = _waehrung ? _wert1 + Waehrungsstring : _wert1
                                   } );

            var wgWert2 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _umbruchWertSpalten
                          };
            wgWert2.WortListe.Add( new BT_Wort
                                   {
                                       Formatierung = _fettdruck ? Formatierung.Fett : null,
                                       Text = _waehrung ? _wert2 + Waehrungsstring : _wert2
                                   } );

            return new BT_Zeile
                   {
                       Ausrichtung = VertikaleAusrichtung.Mitte,
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1,
                           wgWert2
                       }
                   };
        }

        public static BT_AusgabeObjekt TabellePTFSchmal( string _text, string _wert1, string _wert2, string _wert3,
                                                         string _wert4, bool _waehrung = true, bool _fettdruck = false,
                                                         bool _rechtsbuendig = false )
        {
            // Narrower text column: width 2 instead of 3, with each value column also at width 2,
            // so the row has five groups of width 2.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 2,
                             Ausrichtung = _rechtsbuendig ? HorizontaleAusrichtung.Rechtsbuendig : HorizontaleAusrichtung.Linksbuendig,
                             Umbruch = true
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Formatierung = _fettdruck ? Formatierung.Fett : null,
                                      Text = _text
                                  } );

            // The row is created with only the text group. The loop below appends the value groups
            // in parameter order, so _wert1 sits right of the text and _wert4 last.
            var zeile = new BT_Zeile
                        {
                            Ausrichtung = VertikaleAusrichtung.Mitte,
                            WortgruppenListe =
                            {
                                wgText
                            }
                        };
            foreach ( string wert in new[] { _wert1, _wert2, _wert3, _wert4 } )
            {
                // The value groups get no Umbruch, and the currency is appended without an
                // emptiness check, so a null value shows " EUR".
                var wgWert = new BT_Wortgruppe
                             {
                                 HorizontaleGroesse = 2,
                                 Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                             };
                wgWert.WortListe.Add( new BT_Wort
                                      {
                                          Formatierung = _fettdruck ? Formatierung.Fett : null,
                                          Text = _waehrung ? wert + Waehrungsstring : wert
                                      } );
                zeile.WortgruppenListe.Add( wgWert );
            }
            return zeile;
        }

        public static BT_AusgabeObjekt TabellePTFSchmal( string _text, string _wert1, string _wert2, string _wert3,
                                                         string _wert4, string _wert5, bool _waehrung = true,
                                                         bool _fettdruck = false, bool _rechtsbuendig = false )
        {
            // Same as the four-value TabellePTFSchmal with a fifth value column, so the row holds
            // six groups of width 2.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 2,
                             Ausrichtung = _rechtsbuendig ? HorizontaleAusrichtung.Rechtsbuendig : HorizontaleAusrichtung.Linksbuendig,
                             Umbruch = true
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Formatierung = _fettdruck ? Formatierung.Fett : null,
                                      Text = _text
                                  } );

            var zeile = new BT_Zeile
                        {
                            Ausrichtung = VertikaleAusrichtung.Mitte,
                            WortgruppenListe =
                            {
                                wgText
                            }
                        };
            // The array fixes the column order. Adding a value means adding it to this array as
            // well.
            foreach ( string wert in new[] { _wert1, _wert2, _wert3, _wert4, _wert5 } )
            {
                var wgWert = new BT_Wortgruppe
                             {
                                 HorizontaleGroesse = 2,
                                 Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                             };
                wgWert.WortListe.Add( new BT_Wort
                                      {
                                          Formatierung = _fettdruck ? Formatierung.Fett : null,
                                          Text = _waehrung ? wert + Waehrungsstring : wert
                                      } );
                zeile.WortgruppenListe.Add( wgWert );
            }
            return zeile;
        }

        public static BT_AusgabeObjekt TagegeldZeile( string _text, string _tagegeld, decimal? _wert )
        {
            // A null amount becomes an empty string, so the value column stays blank; a present
            // value is formatted with two places. No currency is appended on either path.
            string wert = _wert.HasValue ? _wert.KonvertToString( 2 ) : "";
            return TagegeldZeile( _text, _tagegeld, wert );
        }

        public static BT_AusgabeObjekt TagegeldZeile( string _text, string _tagegeld, string _wert )
        {
            // Three plain columns with widths 1, 1 and 2: text left-aligned, daily rate and amount
            // right-aligned.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 1,
                             Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Text = _text
                                  } );

            var wgTagegeld = new BT_Wortgruppe
                             {
                                 HorizontaleGroesse = 1,
                                 Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                             };
            wgTagegeld.WortListe.Add( new BT_Wort
                                      {
                                          Text = _tagegeld
                                      } );

            var wgWert = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 2,
                             Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                         };
            wgWert.WortListe.Add( new BT_Wort
                                  {
                                      Text = _wert
                                  } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgText,
                           wgTagegeld,
                           wgWert
                       }
                   };
        }

        public static BT_AusgabeObjekt TagegeldUeberschrift( string _text1, string _text2, string _text3 )
        {
            // Heading row with the same widths and alignments as TagegeldZeile (1 left, 1 right, 2
            // right), with all three words bold.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text2
                                       } );

            var wortgruppe3 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe3.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text3
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2,
                           wortgruppe3
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle2( string _text1, string _text2, decimal? _wert )
        {
            // Fixes two decimal places and goes through the decimal/int overload.
            return Tabelle2( _text1, _text2, _wert, 2 );
        }

        public static BT_AusgabeObjekt Tabelle2( string _text1, string _text2, decimal? _wert, int _nk )
        {
            // Converts with _nk places and builds the Tabelle2 row, with the bold value plus "
            // EUR".
            return Tabelle2( _text1, _text2, _wert.KonvertToString( _nk ) );
        }

        public static BT_AusgabeObjekt Tabelle2Normal( string _text1, string _text2, string _wert )
        {
            // Tabelle2 row with bold value and currency, then ResetFormatierung on the result.
            var wortgruppe = Tabelle2( _text1, _text2, _wert );
            wortgruppe.ResetFormatierung();
            return wortgruppe;
        }

        public static BT_AusgabeObjekt Tabelle2FettFett( string _text1, string _text2, string _wert )
        {
            // Two groups 1:2. Both texts are joined with a space into one bold word, and the value
            // is bold with " EUR". The label wraps, and the value group keeps its default.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 1
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Formatierung = Formatierung.Fett,
                                               Text = _text1 + " " + _text2
                                           } );
            wortgruppeLinks.Umbruch = true;

            var wortgruppeRechts = new BT_Wortgruppe
                                   {
                                       HorizontaleGroesse = 2,
                                       Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                   };
            wortgruppeRechts.WortListe.Add( new BT_Wort
                                            {
                                                Formatierung = Formatierung.Fett,
                                                Text = _wert + Waehrungsstring
                                            } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppeLinks,
                           wortgruppeRechts
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle2Fett( string _text1, string _text2, string _wert )
        {
            // Tabelle2 layout (1, 1, 2) with the first text bold as well as the value.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text2
                                       } );

            var wortgruppe3 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe3.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _wert + Waehrungsstring
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2,
                           wortgruppe3
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle2FettNormal( string _text1, string _text2, decimal? _wert, int _nk )
        {
            // Converts with _nk places and reuses the string layout.
            return Tabelle2FettNormal( _text1, _text2, _wert.KonvertToString( _nk ) );
        }

        public static BT_AusgabeObjekt Tabelle2FettNormal( string _text1, string _text2, string _wert )
        {
            // Tabelle2 layout with the first text bold and the value plain but still with " EUR".
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text2
                                       } );

            var wortgruppe3 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe3.WortListe.Add( new BT_Wort
                                       {
                                           Text = _wert + Waehrungsstring
                                       } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wortgruppe1,
                           wortgruppe2,
                           wortgruppe3
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle( List<string> _spaltenListe, List<int> _horizontaleGroesseListe,
                                                List<bool> _waehrungListe = null,
                                                List<bool> _fettdruckListe = null,
                                                List<HorizontaleAusrichtung> _ausrichtungListe = null,
                                                bool _umbruchWertSpalten = false,
                                                Schriftgroesse _schriftGroesse = Schriftgroesse.Mittel)
        {
			// Each optional list must have the same length as _spaltenListe, otherwise
			// BT_Exception is thrown with a PROGRAMMFEHLER message. _horizontaleGroesseListe is
			// not checked and is indexed per column, so it needs at least as many entries or the
			// indexer throws ArgumentOutOfRangeException; extra entries are ignored.
			if ( _waehrungListe != null && _spaltenListe.Count != _waehrungListe.Count )
			{
				throw new BT_Exception(
					BT_Singleton< BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler,
						BT_ST_Meldung.PROGRAMMFEHLER,
						"Fehler in TabellePTF: _spaltenListe und _waehrungListe müssen gleich viele Elemente enthalten." ) );
			}
			if ( _ausrichtungListe != null && _spaltenListe.Count != _ausrichtungListe.Count )
			{
				throw new BT_Exception(
					BT_Singleton< BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler,
						BT_ST_Meldung.PROGRAMMFEHLER,
						"Fehler in TabellePTF: _spaltenListe und _ausrichtungListe müssen gleich viele Elemente enthalten." ) );
			}
			if ( _fettdruckListe != null && _spaltenListe.Count != _fettdruckListe.Count )
			{
				throw new BT_Exception(
					BT_Singleton< BT_MeldungsFactory>.Instance.GetBT_Meldung(
						BT_ST_Meldungsart.Fehler,
						BT_ST_Meldung.PROGRAMMFEHLER,
						"Fehler in TabellePTF: _spaltenListe und _fettdruckListe müssen gleich viele Elemente enthalten." ) );
			}

            // Initialisierungswerte für waehrung, ausrichtung und fettdruck setzen, falls optional -> null    
            // - Waehrung: false (kein EUR)
			if ( _waehrungListe == null )
			{
				// A missing list is replaced by a default list of the same length, so the loop
				// below can index all three lists without null checks. Lists passed in are only
				// read, never changed.
				_waehrungListe = new List<bool>();
				for ( int i = 0; i < _spaltenListe.Count; i++ )
								 {
					_waehrungListe.Add( false );
				}
			}

			// - Ausrichtung: Mittig
			if ( _ausrichtungListe == null )
			{
				_ausrichtungListe = new List<HorizontaleAusrichtung>();
				for ( int i = 0; i < _spaltenListe.Count; i++ )
								 {
					// Default alignment for every column is centered, unlike the fixed-layout
					// helpers, which mostly align values to the right.
					_ausrichtungListe.Add( HorizontaleAusrichtung.Zentriert );
				}
			}

			// - Fettdruck: false (normal)
			if ( _fettdruckListe == null )
			{
				_fettdruckListe = new List<bool>();
				for ( int i = 0; i < _spaltenListe.Count; i++ )
								 {
					_fettdruckListe.Add( false );
				}
			}

			// Zeile mit Wortgruppen erstellen
			var wgZeile = new BT_Zeile
						  {
							  Ausrichtung = VertikaleAusrichtung.Mitte
						  };
			// One group per column with the given width and alignment, and the shared
			// _umbruchWertSpalten. Example: columns ["Beitrag", "12,00", ""], widths [3, 2, 2],
			// currency [false, true, true] gives "Beitrag", "12,00 EUR" and "", because the empty
			// third cell gets no suffix.
			for ( int i = 0; i < _spaltenListe.Count; i++ )
							 {
					var wg = new BT_Wortgruppe
							 {
								 HorizontaleGroesse = _horizontaleGroesseListe[ i ],
								 Ausrichtung = _ausrichtungListe[ i ],
								 Umbruch = _umbruchWertSpalten
							 };
				// Every word uses _schriftGroesse (default Mittel). Bold is chosen per column, and
				// false yields a null Formatierung.
				var wort = new BT_Wort
						   {
							   Text = _waehrungListe[ i ] && !string.IsNullOrEmpty( _spaltenListe[i] )
										? _spaltenListe[ i ] + Waehrungsstring
										: _spaltenListe[ i ],
							   Formatierung = _fettdruckListe[ i ] ? Formatierung.Fett : null,
							   Schriftgroesse = _schriftGroesse
						   };
					wg.WortListe.Add( wort );
				wgZeile.WortgruppenListe.Add( wg );
			}
			return wgZeile;
        }

        /// <summary>
        /// Gibt eine BT_Zeile mit drei BT_Wortgruppen 4-3-3 mit den Inhalten _text1(+ &lt;wert&gt;) - _wert1(+&lt;EUR&gt;) - _wert2(+ &lt;EUR&gt;) zurück.
        /// EUR-Zeichen abhängig von Parameter _mitEUR.
        /// </summary>
        /// <param name="_text1">Text in 1, Wortgruppe</param>
        /// <param name="_wert1">Wert in 2. Wortgruppe</param>
        /// <param name="_wert2">Wert in 3. Wortgruppe</param>
        /// <param name="_mitEur">(Default = true) Entscheidet ob ein EUR-Zeichen nach dem Wert angehängt wird.</param>
        public static BT_AusgabeObjekt Tabelle3( string _text1, string _wert1, string _wert2, bool _mitEur = true )
        {
            // Three columns 4-3-3: a wrapping label, then two right-aligned values. The suffix is
            // chosen once. With _mitEur false it is string.Empty, so the values pass unchanged,
            // and a null value then becomes "".
            string eur = Waehrungsstring;
            if ( !_mitEur )
            {
                eur = string.Empty;
            }

            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 4
                         };
            wgText.Umbruch = true;
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Text = _text1
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                          };
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Text = _wert1 + eur
                                   } );

            var wgWert2 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                          };
            wgWert2.WortListe.Add( new BT_Wort
                                   {
                                       Text = _wert2 + eur
                                   } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1,
                           wgWert2
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle3( string _text, decimal? _wert1, decimal? _wert2, bool _mitEur = true )
        {
            // Fixes two decimal places and passes the currency flag on.
            return Tabelle3( _text, _wert1, _wert2, 2, _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle3( string _text, decimal? _wert1, decimal? _wert2, int _nk,
                                                 bool _mitEur = true )
        {
            // Both values are converted with the same _nk, so the two columns show the same number
            // of places.
            return Tabelle3( _text, _wert1.KonvertToString( _nk ), _wert2.KonvertToString( _nk ), _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle3Prozent( string _text1, string _wert1, string _wert2 )
        {
            // Same layout as Tabelle3, but the suffix is always " %". The local named eur holds
            // that percent suffix.
            string eur = " %";

            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 4
                         };
            wgText.Umbruch = true;
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Text = _text1
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                          };
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Text = _wert1 + eur
                                   } );

            var wgWert2 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                          };
            wgWert2.WortListe.Add( new BT_Wort
                                   {
                                       Text = _wert2 + eur
                                   } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1,
                           wgWert2
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle3Prozent( string _text, decimal? _wert1, decimal? _wert2 )
        {
            return Tabelle3Prozent( _text, _wert1, _wert2, 2 );
        }

        public static BT_AusgabeObjekt Tabelle3Prozent( string _text, decimal? _wert1, decimal? _wert2, int _nk )
        {
            return Tabelle3Prozent( _text, _wert1.KonvertToString( _nk ), _wert2.KonvertToString( _nk ) );
        }

        public static BT_AusgabeObjekt Tabelle3OhneEUR( string _text1, string _wert1, string _wert2 )
        {
            // All three words are bold and get no suffix. Unlike Tabelle3, the label group gets no
            // Umbruch.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 4
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Text = _text1,
                                      Formatierung = Formatierung.Fett
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                          };
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Text = _wert1,
                                       Formatierung = Formatierung.Fett
                                   } );

            var wgWert2 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                          };
            wgWert2.WortListe.Add( new BT_Wort
                                   {
                                       Text = _wert2,
                                       Formatierung = Formatierung.Fett
                                   } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1,
                           wgWert2
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle3Fett( string _text, decimal? _wert1, decimal? _wert2, bool _mitEur = true )
        {
            // Fixes two decimal places and passes the currency flag on.
            return Tabelle3Fett( _text, _wert1, _wert2, 2, _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle3Fett( string _text, decimal? _wert1, decimal? _wert2, int _nk,
                                                     bool _mitEur = true )
        {
            // Converts both values with _nk and builds the bold Tabelle3 row.
            return Tabelle3Fett( _text, _wert1.KonvertToString( _nk ), _wert2.KonvertToString( _nk ), _mitEur );
        }

        public static BT_AusgabeObjekt Tabelle3Fett( string _text1, string _wert1, string _wert2, bool _mitEur = true )
        {
            // Bold is added at row level to the finished Tabelle3 row rather than per word. The
            // cast to BT_Zeile is needed to reach AddFormatierung.
            var zeile = Tabelle3( _text1, _wert1, _wert2, _mitEur ) as BT_Zeile;
            zeile?.AddFormatierung( Formatierung.Fett );
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle3FettProzent( string _text1, string _wert1, string _wert2 )
        {
            // Percent row from Tabelle3Prozent, with bold added at row level.
            var zeile = Tabelle3Prozent( _text1, _wert1, _wert2 ) as BT_Zeile;
            zeile?.AddFormatierung( Formatierung.Fett );
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle3FettProzent( string _text, decimal? _wert1, decimal? _wert2 )
        {
            // Fixes two decimal places.
            return Tabelle3FettProzent( _text, _wert1, _wert2, 2 );
        }

        public static BT_AusgabeObjekt Tabelle3FettProzent( string _text, decimal? _wert1, decimal? _wert2, int _nk )
        {
            // Converts both values with _nk and builds the bold percent row.
            return Tabelle3FettProzent( _text, _wert1.KonvertToString( _nk ), _wert2.KonvertToString( _nk ) );
        }

        public static BT_AusgabeObjekt TextTabelle3( string _text1, string _text2, string _text3,
                                                     bool _mitUmbruch = false )
        {
            // Layout 4-3-3 with one _mitUmbruch flag for all three groups, off by default. All
            // words are plain, with no suffix.
            var wgText = new BT_Wortgruppe
                         {
                             HorizontaleGroesse = 4,
                             Umbruch = _mitUmbruch
                         };
            wgText.WortListe.Add( new BT_Wort
                                  {
                                      Text = _text1
                                  } );

            var wgWert1 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _mitUmbruch
                          };
            wgWert1.WortListe.Add( new BT_Wort
                                   {
                                       Text = _text2
                                   } );

            var wgWert2 = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 3,
                              Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              Umbruch = _mitUmbruch
                          };
            wgWert2.WortListe.Add( new BT_Wort
                                   {
                                       Text = _text3
                                   } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgText,
                           wgWert1,
                           wgWert2
                       }
                   };
        }

        public static BT_AusgabeObjekt TextTabelle3Fett( string _text1, string _text2, string _text3 )
        {
            // Bold is added to each group rather than to the row, unlike Tabelle3Fett. The cast to
            // BT_Zeile is needed to iterate WortgruppenListe.
            var zeile = TextTabelle3( _text1, _text2, _text3 ) as BT_Zeile;
            if ( zeile != null )
            {
                foreach ( BT_Wortgruppe wg in zeile.WortgruppenListe )
                {
                    wg.AddFormatierung( Formatierung.Fett );
                }
                return zeile;
            }
            return null;
        }

        // Variable Anzahl Spalten
        public static BT_Zeile
            Zeile(
            string _beschreibung,
            IEnumerable<decimal> _werte,
            int _nk = 2,
            bool _mitEUR = true )
        {
            // The first column is the description. Each value is formatted with "N" plus _nk, the
            // standard numeric format with group separators and _nk decimals in the current
            // culture. Example: 1234.5 with _nk 2 gives "1,234.50" under en-US or "1.234,50" under
            // de-DE, then " EUR". An empty _werte leaves only the description, and a null _werte
            // makes Select throw ArgumentNullException.
            List<string> list = new List<string>
                                {
                                    _beschreibung
                                };

            foreach ( string s in _werte.Select( _wert => _wert.ToString( "N" + _nk ) ) )
            {
                if ( _mitEUR )
                {
                    list.Add( s + Waehrungsstring );
                }
                else
                {
                    list.Add( s );
                }
            }

            // The strings are handed to the BT_Zeile constructor that takes a list, which builds
            // the columns from them.
            return new BT_Zeile( list );
        }

        public static BT_Zeile
            Zeile( string _beschreibung, decimal _wert, int _anzahlWerte = 1, int _nk = 2, bool _mitEUR = true )
        {
            List<decimal> list = new List<decimal>();

            // Repeats the same value _anzahlWerte times. Example: ("Summe", 10m, 3) gives three
            // identical value columns next to the description. 0 or a negative count gives no
            // value columns, only the description.
            for ( int i = 0; i < _anzahlWerte; i++ )
            {
                list.Add( _wert );
            }
            return Zeile( _beschreibung, list, _nk, _mitEUR );
        }

        /// <summary>
        ///   Löst eine neue Zeile aus, die in der ersten Spalte beschreibung enthält, in Spalte 2, 3, 4... bis zur letzten jeweils einen Wert. An jeden Wert wird " EUR" angefügt.
        /// </summary>
        ///   <param name="_beschreibung"> Zeilenbeschreibung</param>
        /// <param name="_werte">eine IEnumerable Decimal-Liste mit den Werten</param>
        /// <returns>BT_Zeile</returns>
        public static BT_Zeile ZeileMitEuroUndCent( string _beschreibung, IEnumerable<decimal> _werte )
        {
            // Fixes two decimal places and the currency suffix.
            return Zeile( _beschreibung, _werte, 2, true );
        }

        /// <summary>
        ///   Löst eine neue Zeile aus, die eine Wertezeile zurückgibt, in der die Spalten gleich befüllt sind.
        /// </summary>
        /// <param name="_beschreibung"> Zeilenbeschreibung</param>
        /// <param name="_wert"> Wert</param>
        /// <param name="_anzahlWerte">Anzahl der Wertespalten in der Zeile</param>
        /// <returns>BT_Zeile</returns>
        public static BT_Zeile ZeileMitEuroUndCent( string _beschreibung, decimal _wert, int _anzahlWerte )
        {
            // Same repeat loop as Zeile(string, decimal, int, int, bool), with two places and
            // currency fixed.
            List<decimal> list = new List<decimal>();

            for ( int i = 0; i < _anzahlWerte; i++ )
            {
                list.Add( _wert );
            }
            return ZeileMitEuroUndCent( _beschreibung, list );
        }

        public static BT_Zeile ZeileMitEuroUndCent( string beschreibung, decimal wert )
        {
            // Two-element list: the description and the value formatted "N2" with " EUR". Unlike
            // the other overloads here, it builds the list directly instead of going through
            // Zeile.
            var list = new List<string>
                       {
                           beschreibung
                           , wert.ToString( "N2" ) + Waehrungsstring
                       };
            return new BT_Zeile( list );
        }

        public static string FormatiereZahlSHU( decimal _wert )
        {
            string ausgabe;
            // Three ranges. From a million up, the value is divided by a million and printed with
            // default decimal ToString, with no grouping or rounding: 2500000 gives "2.5 Mio." (or
            // "2,5 Mio." in de-DE) and 1234567 gives "1.234567 Mio.". Values from 1000 up print
            // with group separators and no decimals, so 1234.56 rounds to "1,235". Values below
            // 1000, including all negatives, use "n" with the culture's default decimals: 12.5
            // gives "12.50".
            if ( _wert >= 1000000 )
            {
                ausgabe = _wert / 1000000 + " Mio.";
            }
            else if ( _wert >= 1000 )
            {
                // The custom format rounds to whole numbers, so 999999.6 stays in this branch and
                // prints "1,000,000" instead of switching to the Mio. form.
                ausgabe = String.Format( "{0:0,0}", _wert );
            }
            else
            {
                ausgabe = String.Format( "{0:n}", _wert );
            }
            return ausgabe;
        }

        public static string ZahlAlsStringMitVz(decimal _wert)
        {
            // The sign is split off first, so the thresholds of FormatiereZahlSHU apply to the
            // magnitude. Otherwise -2500 would fall into the "n" branch and print two decimals.
            bool negativ = false;
            if (_wert < 0)
            {
                _wert *= -1;
                negativ = true;
            }

            string zahl = FormatiereZahlSHU(_wert);
            // The prefix is "- " or "+ " with a space, and zero counts as positive. Example: -2500
            // gives "- 2,500" and 0 gives "+ 0.00" in an English culture.
            string ausgabe = (negativ ? "- " : "+ ") + zahl;
            return ausgabe;
        }

        public static BT_AusgabeObjekt TabelleSHU1( string _text, decimal _wert )
        {
            // Two columns 2:1. The value is formatted by FormatiereZahlSHU, and " EUR" is a
            // separate second word in the same right-aligned group.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = FormatiereZahlSHU( _wert )
                                       } );
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = Waehrungsstring
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2
                            }
                        };
            return zeile;
        }

        /// <summary>
        /// The string overload shows _wert unchanged, with no currency word. The MitVz variants
        /// append the suffix to the string themselves.
        /// </summary>
        public static BT_AusgabeObjekt TabelleSHU1( string _text, string _wert )
        {
            var wortgruppe1 = new BT_Wortgruppe
            {
                HorizontaleGroesse = 2
            };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _text
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _wert
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt TabelleMitVzSHU1(string _text, decimal _wert)
        {
            // Signed value with currency as one string. Example: -1500 gives "- 1,500 EUR" in a
            // single word, whereas the decimal TabelleSHU1 puts number and currency in separate
            // words.
            return TabelleSHU1(_text, ZahlAlsStringMitVz(_wert) + Waehrungsstring);
        }

        public static BT_AusgabeObjekt TabelleSHU1Fett( string _text, decimal _wert )
        {
            // Bold label. The number and the separate currency word stay plain.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = FormatiereZahlSHU( _wert )
                                       } );
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = Waehrungsstring
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt TabelleSHU1Fett( string _text, string _wert )
        {
            // Bold label, with the given string as a plain value and no currency added.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _wert
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt TabelleMitVzSHU1Fett(string _text, decimal _wert)
        {
            // Signed value plus " EUR" as one string in the bold-label layout.
            return TabelleSHU1Fett(_text, ZahlAlsStringMitVz(_wert) + Waehrungsstring);
        }

        public static BT_AusgabeObjekt TabelleSHU1FettFett( string _text, decimal _wert )
        {
            // Label, number and currency word are all bold, each set on its own word.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = FormatiereZahlSHU( _wert )
                                       } );
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = Waehrungsstring
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt TabelleSHU1FettFett( string _text, string _wert )
        {
            // Bold label and bold string value, with no currency added.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _text
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig,
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _wert
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt TabelleMitVzSHU1FettFett(string _text, decimal _wert)
        {
            // Signed value plus " EUR" as one string, with label and value bold.
            return TabelleSHU1FettFett(_text, ZahlAlsStringMitVz(_wert) + Waehrungsstring);
        }

        public static BT_AusgabeObjekt Tabelle5NormalEinheit( string _text, decimal? _apsumme, decimal? _lebenswert,
                                                              decimal? _bruttobeitrag, decimal? _nettobeitrag, int _nk )
        {
            // All four decimals are converted with the same _nk. The string overload adds neither
            // currency nor unit.
            return Tabelle5NormalEinheit( _text, _apsumme.KonvertToString( _nk ), _lebenswert.KonvertToString( _nk ),
                                          _bruttobeitrag.KonvertToString( _nk ), _nettobeitrag.KonvertToString( _nk ) );
        }

        public static BT_AusgabeObjekt Tabelle3Normal( string _spalte1, string _spalte2, string _spalte3 )
        {
            // Three plain columns with widths 2, 3 and 3: the first left-aligned, the other two
            // right-aligned, and no group sets a wrap flag.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2,
                                  Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Text = _spalte1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 3,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Text = _spalte2
                                       } );

            var wortgruppe3 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 3,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe3.WortListe.Add( new BT_Wort
                                       {
                                           Text = _spalte3
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2,
                                wortgruppe3
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle3Normal( string _text, decimal? _wertSpalte1, decimal? _wertSpalte2,
                                                       int _nk )
        {
            // Same layout as the string Tabelle3Normal, with a left-aligned text column and two
            // right-aligned value columns.
            var wortgruppeLinks = new BT_Wortgruppe
                                  {
                                      HorizontaleGroesse = 2,
                                      Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                                  };
            wortgruppeLinks.WortListe.Add( new BT_Wort
                                           {
                                               Text = _text
                                           } );

            var wortgruppeMitWert1 = new BT_Wortgruppe
                                     {
                                         HorizontaleGroesse = 3,
                                         Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                     };
            // The two value columns are converted by different extension methods: KonvertToString
            // here and KonvertToStringOhneNullRueckgabe for the third column. Keep that difference
            // when changing either column.
            wortgruppeMitWert1.WortListe.Add( new BT_Wort
                                              {
                                                  Text = _wertSpalte1.KonvertToString( _nk ),
                                              } );

            var wortgruppeMitWert2 = new BT_Wortgruppe
                                     {
                                         HorizontaleGroesse = 3,
                                         Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                                     };
            wortgruppeMitWert2.WortListe.Add( new BT_Wort
                                              {
                                                  Text = _wertSpalte2.KonvertToStringOhneNullRueckgabe( _nk ),
                                              } );

            var alleWortgruppen = new BT_Zeile
                                  {
                                      WortgruppenListe =
                                      {
                                          wortgruppeLinks,
                                          wortgruppeMitWert1,
                                          wortgruppeMitWert2
                                      }
                                  };
            return alleWortgruppen;
        }

        public static BT_AusgabeObjekt Tabelle4Fett( string _spalte1, string _spalte2, string _spalte3, string _spalte4 )
        {
            // Four bold columns with widths 1, 3, 3 and 2. The first is left-aligned, the rest
            // right-aligned, and only the two middle groups wrap.
            var wortgruppe1 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 1,
                                  Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                              };
            wortgruppe1.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _spalte1
                                       } );

            var wortgruppe2 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 3,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe2.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _spalte2
                                       } );
            wortgruppe2.Umbruch = true;

            var wortgruppe3 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 3,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe3.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _spalte3
                                       } );
            wortgruppe3.Umbruch = true;

            var wortgruppe4 = new BT_Wortgruppe
                              {
                                  HorizontaleGroesse = 2,
                                  Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                              };
            wortgruppe4.WortListe.Add( new BT_Wort
                                       {
                                           Formatierung = Formatierung.Fett,
                                           Text = _spalte4
                                       } );

            var zeile = new BT_Zeile
                        {
                            WortgruppenListe =
                            {
                                wortgruppe1,
                                wortgruppe2,
                                wortgruppe3,
                                wortgruppe4
                            }
                        };
            return zeile;
        }

        public static BT_AusgabeObjekt Tabelle4NormalEinheit( string _spalte1, string _spalte2, string _spalte3,
                                                              string _spalte4 )
        {
            // Four plain columns with widths 1, 3, 3 and 2. Columns two to four each get " EUR"
            // without a check, so a null value shows " EUR" alone.
            var wgLinks = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 1,
                              Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                          };
            wgLinks.WortListe.Add( new BT_Wort
                                   {
                                       Text = _spalte1
                                   } );

            var wg2 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 3,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg2.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte2 + Waehrungsstring
                               } );

            var wg3 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 3,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg3.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte3 + Waehrungsstring
                               } );

            var wg4 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 2,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg4.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte4 + Waehrungsstring
                               } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgLinks,
                           wg2,
                           wg3,
                           wg4
                       }
                   };
        }

        public static BT_AusgabeObjekt Tabelle5NormalEinheit( string _spalte1, string _spalte2, string _spalte3,
                                                              string _spalte4, string _spalte5 )
        {
            // Five plain columns with widths 2, 3, 3, 3 and 3. The first is left-aligned and the
            // rest right-aligned; no suffix and no wrap flag are added.
            var wgLinks = new BT_Wortgruppe
                          {
                              HorizontaleGroesse = 2,
                              Ausrichtung = HorizontaleAusrichtung.Linksbuendig
                          };
            wgLinks.WortListe.Add( new BT_Wort
                                   {
                                       Text = _spalte1
                                   } );

            var wg2 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 3,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg2.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte2
                               } );

            var wg3 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 3,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg3.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte3
                               } );

            var wg4 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 3,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg4.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte4
                               } );

            var wg5 = new BT_Wortgruppe
                      {
                          HorizontaleGroesse = 3,
                          Ausrichtung = HorizontaleAusrichtung.Rechtsbuendig
                      };
            wg5.WortListe.Add( new BT_Wort
                               {
                                   Text = _spalte5
                               } );

            return new BT_Zeile
                   {
                       WortgruppenListe =
                       {
                           wgLinks,
                           wg2,
                           wg3,
                           wg4,
                           wg5
                       }
                   };
        }
    }
}
