/*
 * Supplies a fixed sample screen and fixed answers for a set of output-building methods. SetWert
 * reads one boolean out of a list of capture fields and stores it in _val_allDisabled, matching
 * fields by the string form of _val_allDisabled_ID. ErzeugeBildschirmausgabe builds the same
 * nested tree of display objects on every call, whatever its argument and whatever SetWert stored,
 * and pairs it with an empty field list. The other two methods return constants.
 */
using System;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM.Schnittstelle.Ausgabe;
using System.Collections.Generic;

using System.Linq;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h
{
    public partial class EFIdummyEmitter {
        /// <summary>
        /// Key compared, as a string, against each field's Schluessel; the methods below read it
        /// but never assign it, so it keeps its initial value.
        /// </summary>
        private Guid _val_allDisabled_ID = Guid.Empty;
        /// <summary>
        /// A null list, or one in which no field matches the key, leaves _val_allDisabled
        /// unchanged.
        /// </summary>
        public void SetWert(List<BT_ErfassungsfeldInfo> ef) {
            if (ef != null) {
                // Each top-level field is expanded through hlp.getFlatListOfShit and the results
                // are joined into one sequence, so a field nested inside another can still match.
                // The sequence is lazy and is walked once by Any and again by First.
                var ausgabe = ef.SelectMany(x => hlp.getFlatListOfShit(x));

                // When several fields share the key, First takes the earliest in flattened order;
                // a null Wert on that field is stored as false.
                if (ausgabe.Any(x => x.Schluessel==_val_allDisabled_ID.ToString()))
                    _val_allDisabled = (ausgabe.First(x => x.Schluessel==_val_allDisabled_ID.ToString()) as BT_ErfassungsfeldInfo<bool?>).Wert ?? false;
            }
        }


        /// <summary>
        /// Always returns false, whatever state the object holds.
        /// </summary>
        public bool KundenDatenUebernahmeDialogAnzeigen() {
            return false;
        }

        /// <summary>
        /// Ignores its argument and returns the same title and text pair for every field.
        /// </summary>
        public Tuple<string, string> ErzeugeAusgabeInfoButton(BT_ErfassungsfeldInfo x) {
            return new Tuple<string, string>("TITEL", "Ich bin eine Info");
        }

        /// <summary>
        /// TopEFI is not read; each call builds a new object tree, so a caller can change the
        /// returned lists without affecting later calls.
        /// </summary>
        public Tuple<List<BT_AusgabeObjekt>, List<BT_ErfassungsfeldInfo>> ErzeugeBildschirmausgabe(string TopEFI) {
            var aOs = new BT_AusgabeObjekt[] {
                new BT_ExpanderObjekt {
                    // Each expander's AnzeigeText names the kind of child object it holds: a word
                    // group, rows, or a table.
                    AnzeigeText ="Expander (Wortgruppe und Wort)"
                    ,KindAusgabeObjekte = new BT_AusgabeObjekt[]{  
                         new BT_Wortgruppe {
                             WortListe = new BT_Wort[]{ new BT_Wort { Text = "Wort" }, new BT_Wort { Text = "und" }, new BT_Wort { Text = "noch" }, new BT_Wort { Text = "ein" }, new BT_Wort { Text = "Wort" },  new BT_Wort { Text = "FERTIG"} }.ToList()
                         }
                    }.ToList()
                },
                new BT_ExpanderObjekt {
                    AnzeigeText ="Expander (Zeile)"
                    ,KindAusgabeObjekte = new BT_AusgabeObjekt[]{  
                        new BT_Zeile {
                            // A row is a list of word groups, each with a HorizontaleGroesse and
                            // an optional Ausrichtung; this first row pairs sizes 2 and 1, the
                            // next one 2, 3 and 1.
                            WortgruppenListe =new BT_Wortgruppe[]{
                                new BT_Wortgruppe{
                                     HorizontaleGroesse = 2,
                                     WortListe = new BT_Wort[]{ new BT_Wort { Text = "Wort" } }.ToList()
                                },
                                new BT_Wortgruppe{
                                     HorizontaleGroesse = 1,
                                     Ausrichtung= HorizontaleAusrichtung.Rechtsbuendig,
                                     WortListe = new BT_Wort[]{ new BT_Wort { Text = "FERTIG"} }.ToList()
                                }
                            }.ToList()
                        },
                        new BT_Zeile {
                            WortgruppenListe =new BT_Wortgruppe[]{
                                new BT_Wortgruppe{
                                     HorizontaleGroesse = 2,
                                     WortListe = new BT_Wort[]{ new BT_Wort { Text = "Wort" }}.ToList()
                                },
                                new BT_Wortgruppe{
                                     HorizontaleGroesse = 3,
                                     Ausrichtung= HorizontaleAusrichtung.Linksbuendig,
                                     WortListe = new BT_Wort[]{ new BT_Wort { Text = "Was in der Mitte" }}.ToList()
                                },
                                new BT_Wortgruppe{
                                     HorizontaleGroesse = 1,
                                     Ausrichtung= HorizontaleAusrichtung.Rechtsbuendig,
                                     WortListe = new BT_Wort[]{ new BT_Wort { Text = "FERTIG"} }.ToList()
                                }
                            }.ToList()
                        },
                    }.ToList()
                },
                new BT_ExpanderObjekt {
                    AnzeigeText ="Expander (Tabelle)"
                    ,KindAusgabeObjekte = new BT_AusgabeObjekt[]{
                        new BT_Tabelle {
                            // The table holds the same BT_Zeile rows as above; its second row sets
                            // neither HorizontaleGroesse nor Ausrichtung, so both of its groups
                            // keep whatever defaults BT_Wortgruppe gives them.
                            ZeilenListe = new BT_Zeile[]{
                                new BT_Zeile {
                                    WortgruppenListe =new BT_Wortgruppe[]{
                                        new BT_Wortgruppe{
                                             HorizontaleGroesse = 2,
                                             WortListe = new BT_Wort[]{ new BT_Wort { Text = "Wort" } }.ToList()
                                        },
                                        new BT_Wortgruppe{
                                             HorizontaleGroesse = 1,
                                             Ausrichtung= HorizontaleAusrichtung.Rechtsbuendig,
                                             WortListe = new BT_Wort[]{ new BT_Wort { Text = "FERTIG"} }.ToList()
                                        }
                                    }.ToList()
                                },
                                new BT_Zeile {
                                    WortgruppenListe =new BT_Wortgruppe[]{
                                        new BT_Wortgruppe{
                                             WortListe = new BT_Wort[]{ new BT_Wort { Text = "Zeile2" }}.ToList()
                                        },
                                        new BT_Wortgruppe{
                                             WortListe = new BT_Wort[]{ new BT_Wort { Text = "FERTIG"} }.ToList()
                                        }
                                    }.ToList()
                                }
                            }.ToList()
                        },
                    }.ToList()
                }
            };
            // The second item is always an empty field list, so this screen carries no capture
            // fields.
            var ausgabe = new Tuple<List<BT_AusgabeObjekt>, List<BT_ErfassungsfeldInfo>>(aOs.ToList(), new List<BT_ErfassungsfeldInfo>());
            return ausgabe;
        }


    }

}
