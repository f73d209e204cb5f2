/*
 * Builds a complete, nested tree of input-field descriptions in one call and returns it: a
 * top-level node keyed by the caller's argument holds a lock-all switch followed by seven groups,
 * and those groups hold subsections, composite fields, tables and expanders. Nodes are attached
 * either through Add on a parent or through a KindInfos list set in an object initializer. Every
 * key except the top node's is a fresh Guid string, so two calls never yield matching keys. After
 * the tree is built, two optional passes walk the list that hlp.getFlatListOfShit returns for the
 * root and OR extra BT_Kennzeichen flags into the entries. The second pass reads the
 * _val_allDisabled field and also relies on the _val_allDisabled_ID field, which this method
 * regenerates on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYRIVO.Net.DM.Schnittstelle;
using SYRIVO.Net.DM;
using CalneDex.CYVELIA;

namespace CalneDex.SV.h
{
    public partial class EFIdummyEmitter
    {


        /// <summary>
        /// Returns a freshly built tree on every call. erf becomes the root key and the suffix of
        /// its title, and an erf of exactly "EFI Schritt 2" also switches on the expander pass near
        /// the end. The method writes _val_allDisabled_ID and reads _val_allDisabled, so it is not
        /// independent of earlier calls or of the instance's state.
        /// </summary>
        public BT_ErfassungsfeldInfo GetTabErfassungsfeld(string erf, bool check)
        {
            // Feeds only the "#,##0" number field further down, where Convert.ToDecimal turns it
            // into 123456789M before it is stored.
            int vorgabeZahl = 123456789;

            // Root node of the returned tree. Its key is the caller's erf rather than a Guid, and
            // its display text is "Titel_" followed by erf, so an erf of "A" gives "Titel_A".
            var x = new BT_ErfassungsfeldInfo() { Schluessel = erf, AnzeigeText = "Titel_" + erf };

            // These three locals are reassigned inside the Add argument expressions below. Each
            // later Add therefore goes to whichever group, subsection or sub-subsection was
            // assigned most recently, and moving a line changes which parent it lands under.
            BT_ErfassungsfeldInfo gruppe, abschnitt, unterAbschnitt;

            // A new key is drawn on every call. The lock-all pass at the end finds the switch by
            // comparing against this field, so the assignment must happen before the switch is
            // created and before that pass runs.
            _val_allDisabled_ID = Guid.NewGuid();


            // The lock-all switch is the first child of the root, and its key is the Guid assigned
            // just above. Its shown value comes from _val_allDisabled at build time, so the tree
            // reflects whatever state that field held when the call started. UpdateNoetig is set
            // only on this entry.
            x.Add(new BT_ErfassungsfeldInfo<bool?>() { Schluessel = _val_allDisabled_ID.ToString(), AnzeigeText = "Alle Felder Sperren", UpdateNoetig = true, Wert = _val_allDisabled });



            // First top-level group. Until the next reassignment, gruppe refers to this text
            // group, and the plain text fields and the subsections below are attached to it.
            x.Add(gruppe = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Standard Felder Text" });

            // A plain string field that starts with "Vorgabewert" as its value.
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Textfeld", Wert = "Vorgabewert" });
            // The same kind of field with PflichtFeld set and no Wert, so it starts out as null.
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Textfeld PFLICHTFELD", PflichtFeld = true });

            // A string field with an AuswahlListe. Its starting Wert "Vorgabewert" equals the
            // Schluessel of the first entry. In the second entry the Schluessel and the Wert
            // differ, with a short key and a long text.
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Combobox", Wert = "Vorgabewert", AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Anderer Wert", Wert = "Hier steht ein ganz langer und völlig anderer Wert drin" } }.ToList() });

            // The same two-entry list as above, but marked as required and given no starting
            // value.
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Combobox PFLICHTFELD", PflichtFeld = true, AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Anderer Wert", Wert = "Hier steht ein ganz langer und völlig anderer Wert drin" } }.ToList() });



            // The first subsection of the text group. abschnitt now points here until the next
            // reassignment.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Mit Buttons an den Feldern" });

            // Kennzeichen carries the per-field button flags. This field sets PdfButton alone and
            // has no DatenPaare.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfeld mit PDF Button", 
                                                           Kennzeichen= BT_Kennzeichen.PdfButton});

            // The video button flag is paired with DatenPaare, key-value entries under the keys
            // tec_blVideoURL and tec_blVideoTIP. The two combined-button fields below reuse the
            // same pair of entries.
            abschnitt
             .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfeld mit Video Button", Kennzeichen = BT_Kennzeichen.VideoButton, 
                                                        DatenPaare=new System.Collections.Generic.List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] 
                                                        {new BT_AuswahlEintrag<string>() {Schluessel="tec_blVideoURL", Wert="https://www.youtube.com/watch?v=-PshrRj3amo" },
                                                         new BT_AuswahlEintrag<string>() {Schluessel="tec_blVideoTIP", Wert= "Tooltip zum Video"} } )});

            // InfoButton alone, with no extra data pairs.
            abschnitt
             .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfeld mit Info Button", Kennzeichen = BT_Kennzeichen.InfoButton });

            // BT_Kennzeichen values are combined with the | operator, so one field can carry both
            // the PDF flag and the video flag. Because the video flag is among them, the same two
            // DatenPaare entries as above are given again.
            abschnitt
             .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfeld mit PDF und Video Button", Kennzeichen = BT_Kennzeichen.PdfButton | BT_Kennzeichen.VideoButton, 
                                                        DatenPaare = new System.Collections.Generic.List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] 
                                                        {new BT_AuswahlEintrag<string>() {Schluessel="tec_blVideoURL", Wert="https://www.youtube.com/watch?v=-PshrRj3amo" },
                                                         new BT_AuswahlEintrag<string>() {Schluessel="tec_blVideoTIP", Wert= "Tooltip zum Video"} } )});

            // All three button flags combined in one value, again with the video data pairs.
            abschnitt
             .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfeld mit PDF, Video und INFO Button", Kennzeichen = BT_Kennzeichen.PdfButton | BT_Kennzeichen.VideoButton | BT_Kennzeichen.InfoButton, 
                                                        DatenPaare = new System.Collections.Generic.List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] 
                                                        {new BT_AuswahlEintrag<string>() {Schluessel="tec_blVideoURL", Wert="https://www.youtube.com/watch?v=-PshrRj3amo" },
                                                         new BT_AuswahlEintrag<string>() {Schluessel="tec_blVideoTIP", Wert= "Tooltip zum Video"} } )});


            // The second subsection of the text group. From here on, abschnitt refers to it, and
            // the four composite fields below are added to it.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Zusammengesetzte Felder" });

            // Composite field of type AnredeTitel. The parent has no AnzeigeText of its own, and
            // its two parts are passed through KindInfos instead of Add. The first part carries
            // the label and a two-entry selection list, and the second part has only a key.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.AnredeTitel,KindInfos= new List<BT_ErfassungsfeldInfo>( 
                    
                    new BT_ErfassungsfeldInfo[] { 
                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfelder (BT_Typ.AnredeTitel)", AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Frau", Wert = "Frau" }, new BT_AuswahlEintrag<string>() { Schluessel = "Herr", Wert = "Herr" } }.ToList() },
                    
                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString() } } 
                    
                    ) });

            // Street and house number are built as two string parts in KindInfos. The parent and
            // both parts all carry the same AnzeigeText.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfelder (BT_Typ.StrasseHausnummer)", Typ = BT_Typ.StrasseHausnummer, KindInfos = new List<BT_ErfassungsfeldInfo>(
                    
                      new BT_ErfassungsfeldInfo[] { 
                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfelder (BT_Typ.StrasseHausnummer)"  },
                                                            new BT_ErfassungsfeldInfo<string>() { AnzeigeText = "Textfelder (BT_Typ.StrasseHausnummer)", Schluessel = Guid.NewGuid().ToString() }} 
                    
                     ) });

            // This parent is the non-generic BT_ErfassungsfeldInfo, unlike the two above. Its
            // first part has a three-entry selection list and its second part is a bare string
            // field.
            abschnitt.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Textfelder (BT_Typ.AuswahlTelefon)", Typ = BT_Typ.AuswahlTelefon,KindInfos=new List<BT_ErfassungsfeldInfo>( 

                         new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), 
                          
                                                                                              AuswahlListe = new List<BT_AuswahlEintrag<string>> { new BT_AuswahlEintrag<string> 
                                                                                                                                                    { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, 

                                                                                                                                                    new BT_AuswahlEintrag<string>() 
                                                                                                                                                    { Schluessel = "Anderer Wert", Wert = "Anderer Wert" }, 
                               
                                                                                                                                                    new BT_AuswahlEintrag<string>() 
                                                                                                                                                    { Schluessel = "Noch mehr", Wert = "Noch mehr Werte" } } }, 

                                                             new BT_ErfassungsfeldInfo<string>() 
                                                             { Schluessel = Guid.NewGuid().ToString() } 


                             } ) });

            // Three parts with Min, Max and Wert. On the two string parts, Min and Max are string
            // literals, and each default text has as many characters as its Max value ("ABC" with
            // "3", "XY" with "2"). On the int? part they are ints, and 1234 lies inside 1..9999.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.AmtlichesKennzeichen", Typ = BT_Typ.AmtlichesKennzeichen,KindInfos = new List<BT_ErfassungsfeldInfo>(

                   new BT_ErfassungsfeldInfo[] { 
                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(),Min="1", Max="3", Wert="ABC"},
                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Min="1", Max="2", Wert="XY"},
                                                            new BT_ErfassungsfeldInfo<int?>() { Schluessel = Guid.NewGuid().ToString(), Min=1, Max=9999, Wert = 1234}} 
                
                ) });


            // The third subsection of the text group. Each of its fields gets a specific BT_Typ
            // and a preset string value.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Format Felder" });

            // Field of type Agenturnummer, preset to a nine-digit string.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.Agenturnummer", Typ = BT_Typ.Agenturnummer, Wert="999999999" });
            // The same nine-digit preset as the field above, but under the password type.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.TextBoxPasswort", Typ = BT_Typ.TextBoxPasswort, Wert = "999999999" });
            // The IBAN preset is a placeholder-looking string that begins with the country code
            // DE.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.Iban", Typ = BT_Typ.Iban, Wert = "DE1234567890123456789012" });
            // The Gruppenvertragsnummer preset is an 18-digit string.
            abschnitt.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(),AnzeigeText = "BT_Typ.Gruppenvertragsnummer", Typ = BT_Typ.Gruppenvertragsnummer, Wert="123456789123456789" });


            // Second top-level group. gruppe is reassigned here, so the switch and radio fields
            // and the subsections below no longer go to the text group.
            x.Add(gruppe = new BT_ErfassungsfeldInfo() { AnzeigeText = "Standard Schalter Felder", Schluessel = Guid.NewGuid().ToString() });

            // A nullable bool field that starts at false rather than null.
            gruppe
                .Add(new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std ganze Bool oder Nichts", Wert = false });

            // The required variant of the field above has no Wert, so it starts at null.
            gruppe
                .Add(new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std ganze Bool oder Nichts PFLICHTFELD", PflichtFeld = true });

            // A string selection rendered as radio buttons. Its Wert "Vorgabewert" matches the
            // Schluessel of the first of three entries.
            gruppe
                .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Combobox(BT_Typ.AuswahllisteAlsRadiobuttons)", Wert = "Vorgabewert", Typ= BT_Typ.AuswahllisteAlsRadiobuttons,AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Anderer Wert", Wert = "Anderer Wert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Noch mehr", Wert = "Noch mehr Werte" } }.ToList() });


            gruppe
                .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Combobox(BT_Typ.AuswahllisteAlsRadiobuttons)", Wert = "Vorgabewert", Typ = BT_Typ.AuswahllisteAlsRadiobuttons ,AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Anderer Wert", Wert = "Anderer Wert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Noch mehr", Wert = "Noch mehr Werte" } }.ToList() });

            // The same three-entry list under the GruppeRadioButtons type, stored as one string
            // value.
            gruppe
                .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Combobox(BT_Typ.GruppeRadioButtons)", Wert = "Vorgabewert", Typ =BT_Typ.GruppeRadioButtons, AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Anderer Wert", Wert = "Anderer Wert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Noch mehr", Wert = "Noch mehr Werte" } }.ToList() });

            // The required variant of the field above, with no starting value.
            gruppe
                .Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Combobox(BT_Typ.GruppeRadioButtons) PFLICHTFELD", PflichtFeld = true, Typ=BT_Typ.GruppeRadioButtons, AuswahlListe = new[] { new BT_AuswahlEintrag<string>() { Schluessel = "Vorgabewert", Wert = "Vorgabewert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Anderer Wert", Wert = "Anderer Wert" }, new BT_AuswahlEintrag<string>() { Schluessel = "Noch mehr", Wert = "Noch mehr Werte" } }.ToList() });


            // A radio group modelled as bool? children in KindInfos instead of a string list.
            // Exactly one child starts at true and the other two start at false.
            gruppe
                .Add(new BT_ErfassungsfeldInfo() { AnzeigeText = "Bool (BT_Typ.GruppeRadioButtons)", Typ = BT_Typ.GruppeRadioButtons, Schluessel = Guid.NewGuid().ToString(), KindInfos = new List<BT_ErfassungsfeldInfo>(new[] {new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Vorgabewert", Wert=true, Schluessel=Guid.NewGuid().ToString() },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Anderer Wert", Wert=false, Schluessel=Guid.NewGuid().ToString() },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Noch mehr Werte", Wert=false, Schluessel=Guid.NewGuid().ToString() } }) });

            // The required bool radio group. None of its three children has a Wert, so all start
            // at null.
            gruppe
                .Add(new BT_ErfassungsfeldInfo() { AnzeigeText = "Bool (BT_Typ.GruppeRadioButtons) PFLICHTFELD", Typ = BT_Typ.GruppeRadioButtons, Schluessel = Guid.NewGuid().ToString(), PflichtFeld=true, KindInfos = new List<BT_ErfassungsfeldInfo>(new[] {new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Vorgabewert",  Schluessel=Guid.NewGuid().ToString() },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Anderer Wert",  Schluessel=Guid.NewGuid().ToString() },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Noch mehr Werte",  Schluessel=Guid.NewGuid().ToString() } }) });


            // Checkbox subsection of the switch group. abschnitt now points here.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Checkboxen" });

            // BT_ErfassungsfeldInfo<bool> is not nullable, so this checkbox always has a value.
            // Here it is preset to true.
            abschnitt.Add(new BT_ErfassungsfeldInfo<bool>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Bool (BT_Typ.CheckBoxLabel)", Typ = BT_Typ.CheckBoxLabel, Wert = true });
            // An image checkbox. The picture is given as a DatenPaare entry under the key "Bild"
            // whose value is a file name.
            abschnitt.Add(new BT_ErfassungsfeldInfo<bool>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Bool (BT_Typ.CheckBoxBild)", Typ = BT_Typ.CheckBoxBild, Wert = true, DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) });

            // A checkbox group whose children are non-nullable bool fields of type CheckBoxLabel.
            // None sets Wert, so each starts at the bool default, false.
            abschnitt
            .Add(new BT_ErfassungsfeldInfo() { Typ = BT_Typ.GruppeCheckBox, Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Bool (BT_Typ.GruppeCheckBox)", KindInfos = new List<BT_ErfassungsfeldInfo>(new[] { new BT_ErfassungsfeldInfo<bool>() { AnzeigeText = "Vorgabewert", Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.CheckBoxLabel },
                                                                                                                                                                           new BT_ErfassungsfeldInfo<bool>() { AnzeigeText = "Anderer Wert", Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.CheckBoxLabel },
                                                                                                                                                                           new BT_ErfassungsfeldInfo<bool>() { AnzeigeText = "Noch mehr Werte", Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.CheckBoxLabel } }) });

            // Subsection for the image radio groups that follow.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Besonders schlimme Auswüchse" });
                    
            // Like the bool radio group above, but each child also carries a "Bild" data pair with
            // the same image file name. The first child starts true and the other two start false.
            abschnitt.Add(new BT_ErfassungsfeldInfo() { AnzeigeText = "Bool (BT_Typ.GruppeRadioButtonsBild)", Typ = BT_Typ.GruppeRadioButtonsBild, Schluessel = Guid.NewGuid().ToString(), KindInfos = new List<BT_ErfassungsfeldInfo>(new[] { new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Vorgabewert", Wert=true, Schluessel=Guid.NewGuid().ToString(),  DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Anderer Wert", Wert=false, Schluessel=Guid.NewGuid().ToString(),  DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Noch mehr Werte", Wert=false, Schluessel=Guid.NewGuid().ToString(), DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) } }) });

            // The required image radio group. Its three children have no starting values.
            abschnitt
                .Add(new BT_ErfassungsfeldInfo() { AnzeigeText = "Bool (BT_Typ.GruppeRadioButtonsBild) PFLICHTFELD", Typ = BT_Typ.GruppeRadioButtonsBild, Schluessel = Guid.NewGuid().ToString(), PflichtFeld = true, KindInfos = new List<BT_ErfassungsfeldInfo>(new[] { new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Vorgabewert",  Schluessel=Guid.NewGuid().ToString(),  DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Anderer Wert",  Schluessel=Guid.NewGuid().ToString(),  DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) },
                                                                                                                                                            new BT_ErfassungsfeldInfo<bool?>(){AnzeigeText="Noch mehr Werte",  Schluessel=Guid.NewGuid().ToString(), DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Bild", Wert="_____Rentner70_FOTO_001132_02.png" } } ) } }) });

            // Last subsection of the switch group, holding the button variants.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Buttons" });

            // A button expressed through the Kennzeichen flag on a bool field rather than through
            // BT_Typ. It starts at false.
            abschnitt.Add(new BT_ErfassungsfeldInfo<bool>() { Schluessel = Guid.NewGuid().ToString(), Kennzeichen = BT_Kennzeichen.Button, AnzeigeText = "Kennzeichen Button", Wert = false});
                
            // A container whose Typ is default(BT_Typ), the enum's zero value. Its KindInfos hold
            // 28 bool? children, each with its own button type. Two of the children use
            // BT_Typ.Button and differ only in their label, "BT_Typ.Button" and "Berechnen".
            abschnitt.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), Typ = default(BT_Typ), KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { 
                                                                                                                                                     
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.Button", Typ=BT_Typ.Button },
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="Berechnen", Typ=BT_Typ.Button },            
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonAngeboteErstellen", Typ=BT_Typ.ButtonAngeboteErstellen },
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonAngebotSenden", Typ=BT_Typ.ButtonAngebotSenden },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonBenutzerdatenUebertragen", Typ=BT_Typ.ButtonBenutzerdatenUebertragen },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonDateiLaden", Typ=BT_Typ.ButtonDateiLaden },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonDokument", Typ=BT_Typ.ButtonDokument },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonDrucken", Typ=BT_Typ.ButtonDrucken },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonDruckenPdf", Typ=BT_Typ.ButtonDruckenPdf },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonElaSenden", Typ=BT_Typ.ButtonElaSenden },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonFallLaden", Typ=BT_Typ.ButtonFallLaden },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonInfo", Typ=BT_Typ.ButtonInfo },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonLoeschen", Typ=BT_Typ.ButtonLoeschen },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonModulWechsel", Typ=BT_Typ.ButtonModulWechsel },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonNeuesAngebot", Typ=BT_Typ.ButtonNeuesAngebot },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonOhneRechnung", Typ=BT_Typ.ButtonOhneRechnung },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonPdfHochladen", Typ=BT_Typ.ButtonPdfHochladen },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonPOS", Typ=BT_Typ.ButtonPOS },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonPruefen", Typ=BT_Typ.ButtonPruefen },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonSenden", Typ=BT_Typ.ButtonSenden },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonSpeichern", Typ=BT_Typ.ButtonSpeichern },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonUnterschreiben", Typ=BT_Typ.ButtonUnterschreiben },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonUnterschreibenFortsetzen", Typ=BT_Typ.ButtonUnterschreibenFortsetzen },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonVVGDrucken", Typ=BT_Typ.ButtonVVGDrucken },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonZuruecksetzen", Typ=BT_Typ.ButtonZuruecksetzen },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonZusatzformulareDrucken", Typ=BT_Typ.ButtonZusatzformulareDrucken },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.ButtonZusatzformulareSenden", Typ=BT_Typ.ButtonZusatzformulareSenden },                        
                    new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="BT_Typ.Button_CD_BURN", Typ=BT_Typ.Button_CD_BURN } } ) });



            // Third top-level group, for numbers. The int? and decimal? fields below each come in
            // a preset variant and a required, empty variant.
            x.Add(gruppe = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Standard Felder Zahlen" });

            // An int? field preset to 123456789, which fits within int's range.
            gruppe.Add(new BT_ErfassungsfeldInfo<int?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std ganze Zahl", Wert = 123456789 });
            gruppe.Add(new BT_ErfassungsfeldInfo<int?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std ganze Zahl PFLICHTFELD", PflichtFeld = true });
            // The decimal literal keeps all five fractional digits, 1234.56789.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl", Wert = 1234.56789M });
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl PFLICHTFELD", PflichtFeld = true });
            // If "#,##0" is read as a .NET custom numeric format, 123456789 is shown with group
            // separators, as 123,456,789 under the invariant culture. The separator character
            // depends on the culture.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(#,##0)", AnzeigeFormat = "#,##0", Wert = Convert.ToDecimal(vorgabeZahl) });
            // The int literal 12345 converts implicitly to decimal. Under a .NET custom format,
            // "00000" pads to five digits, so 12345 is shown unchanged, while 12 would show as
            // 00012.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(00000)", AnzeigeFormat = "00000", Wert = 12345 });
            // Under a .NET custom format, "###0.0" keeps one decimal place and has no grouping, so
            // this value is shown as 123456789.1.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(###0.0)", AnzeigeFormat = "###0.0", Wert = 123456789.1M });
            // 123456789123 is too large for int, so the literal is a long that converts implicitly
            // to decimal. Under a .NET custom format, the spaces in "000 000 000 000" are literal
            // characters, and the twelve digits show as 123 456 789 123.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(000 000 000 000)", AnzeigeFormat = "000 000 000 000", Wert = 123456789123 });
            // With the same reading as above, "000 000 00" splits the eight digits of 12345678 as
            // 123 456 78.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(000 000 00)", AnzeigeFormat = "000 000 00", Wert = 12345678 });
            // This field and the four below pair each format with a value that has exactly as many
            // decimals as the format. For example, "#,##0.00" on 12345678.12 would show as
            // 12,345,678.12 under the invariant culture.
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(#,##0.00)", AnzeigeFormat = "#,##0.00", Wert = 12345678.12M });
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(#,##0.000)", AnzeigeFormat = "#,##0.000", Wert = 12345678.123M });
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(#,##0.0000)", AnzeigeFormat = "#,##0.0000", Wert = 12345678.1234M });
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(#,##0.00000)", AnzeigeFormat = "#,##0.00000", Wert = 12345678.12345M });
            gruppe.Add(new BT_ErfassungsfeldInfo<decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std komma Zahl(#,##0.000000)", AnzeigeFormat = "#,##0.000000", Wert = 12345678.123456M });




            // Fourth top-level group, for dates. Its plain fields come first, followed by two
            // subsections.
            x.Add(gruppe = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Standard Felder Datum" });

            // DateTime.Now is read at build time, so the preset includes the current time of day
            // as well as the date.
            gruppe.Add(new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Datum", Wert = DateTime.Now });
            gruppe.Add(new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Std Datum PFLICHTFELD", PflichtFeld = true });




            // This subsection is added to the date group, not to the root, because gruppe still
            // points at the date group.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Sonder Felder Datum" });

            // The preset is computed as noon on the first day of the current month. A call on any
            // day of a given month gives day 1 of that month at 12:00:00.
            abschnitt.Add(new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Datum (BT_Typ.Tag01MMJJJJ12Uhr)", Typ = BT_Typ.Tag01MMJJJJ12Uhr, Wert = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 12, 0, 0) });

            // The same first-of-month-at-noon preset as above, used for the month-and-year type.
            abschnitt.Add(new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Datum (BT_Typ.DatumMMJJJJ)", Typ = BT_Typ.DatumMMJJJJ, Wert = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 12, 0, 0) });

            // NurAnzeige is set here when the field is built, independently of the lock-all pass.
            // The field is preset to the current date and time.
            abschnitt.Add(new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Datum (BT_Typ.DatumTTMM) wird wohl gerade nicht verwendet", Kennzeichen = BT_Kennzeichen.NurAnzeige, Typ = BT_Typ.DatumTTMM, Wert = DateTime.Now });
                    
            // Also marked NurAnzeige when built, with the current date and time as its preset.
            abschnitt.Add(new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Datum (BT_Typ.DatumJJJJ) wird wohl gerade nicht verwendet", Kennzeichen = BT_Kennzeichen.NurAnzeige, Typ = BT_Typ.DatumJJJJ, Wert = DateTime.Now });

            // Second date subsection, holding the time-span composite field.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Zusammengesetzte Felder Zeit" });

            // A from-to time field made of two DateTime? parts in KindInfos. Both parts start at
            // null.
            abschnitt.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "zeit (BT_Typ.ZeitVonBisHHMM)", Typ = BT_Typ.ZeitVonBisHHMM, KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] {new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString()},
                                                                                                                                                                                                     new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString()} }) });

            // Fifth top-level group, for tables and row layouts.
            x.Add(gruppe = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Tabellen" });
       

            // A string field of type Label whose AnzeigeText is the same as that of the table
            // below.
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.Tabelle", Typ = BT_Typ.Label });


            // The table's KindInfos hold a header row and one data row, each with three cells.
            // Cells match up by position: the header labels "BT_Typ.Label", "Datum" and "Zahl" sit
            // above a label cell, an empty DateTime? cell and an empty Decimal? cell.
            gruppe.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.Tabelle", Typ = BT_Typ.Tabelle, KindInfos = 
                    new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { 
                                                                                                                                
                    
                        new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.TabelleUeberschrift", Typ = BT_Typ.TabelleUeberschrift,
                                                                                 
                            KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { 
                                                                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.Label, AnzeigeText = "BT_Typ.Label"},
                                                                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.Label, AnzeigeText = "Datum"},
                                                                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.Label, AnzeigeText = "Zahl"} }) }, 
                        
                        new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.TabelleZeile", Typ = BT_Typ.TabelleZeile, KindInfos = new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { 
                                                                                                                                                                                            new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Typ = BT_Typ.Label, AnzeigeText="Bla Bla Bla"},
                                                                                                                                                                                            new BT_ErfassungsfeldInfo<DateTime?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="" },
                                                                                                                                                                                            new BT_ErfassungsfeldInfo<Decimal?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText="" }}) }}) });



            // A four-column row made of four bare string parts, none of which has a label or a
            // value.
            gruppe.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.TabelleVierSpaltenTextbox", Typ = BT_Typ.TabelleVierSpaltenTextbox,  KindInfos = 
                    new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString()},
                                                                                                                                new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString()},
                                                                                                                                new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString()},
                                                                                                                                new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString()}}) });



            // A row with a label part whose Wert equals its AnzeigeText, followed by two int?
            // parts without values.
            gruppe.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.ZeileZweiIntegerLabel", Typ = BT_Typ.ZeileZweiIntegerLabel, KindInfos = 
                    new List<BT_ErfassungsfeldInfo>(new BT_ErfassungsfeldInfo[] { new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), Typ=BT_Typ.Label, AnzeigeText="Label", Wert="Label"},
                                                                                                                                new BT_ErfassungsfeldInfo<int?>() { Schluessel = Guid.NewGuid().ToString()},
                                                                                                                                new BT_ErfassungsfeldInfo<int?>() { Schluessel = Guid.NewGuid().ToString()}}) });

            // Sixth and last top-level group, holding the field kinds left over from the groups
            // above.
            x.Add(gruppe = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Reste" });


            // A Label field with no Wert. Only its AnzeigeText is set.
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Nur ein Label(BT_Typ.Label)" , Typ= BT_Typ.Label});



            // The image file name is stored as the field's Wert. Its size is given as DatenPaare
            // keyed Height and Width, with percentage strings "10%" and "30%".
            gruppe.Add(new BT_ErfassungsfeldInfo<string>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.Grafik", Typ = BT_Typ.Grafik, Wert = "_____Rentner70_FOTO_001132_02.png",  
                    
                    DatenPaare = new List<BT_AuswahlEintrag<string>>(new BT_AuswahlEintrag<string>[] { new BT_AuswahlEintrag<string>() { Schluessel="Height", Wert="10%"},
                                                                                                             new BT_AuswahlEintrag<string>() { Schluessel="Width", Wert="30%"} } ) });



            // A Banner field with only a key, a text and a type.
            gruppe.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "BT_Typ.Banner", Typ = BT_Typ.Banner });


            // Subsection for the question-and-expander arrangement below.
            gruppe.Add(abschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "POS Nachbau" });

            // A nullable bool question placed directly before the expander node.
            abschnitt.Add(new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Frage für den Expander unten" });

            // unterAbschnitt is assigned here and carries the ExpanderAufklappen flag. Everything
            // added to it below becomes a child of this node rather than of abschnitt.
            abschnitt.Add(unterAbschnitt = new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), Kennzeichen = BT_Kennzeichen.ExpanderAufklappen, AnzeigeText = "Antwort zur Frage drüber" });

            // The first child of the expander is a header-like node flagged Expander.
            unterAbschnitt.Add(new BT_ErfassungsfeldInfo() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Jetzt kommen ganz viele Möglichkeiten", Kennzeichen = BT_Kennzeichen.Expander });
            
            // Enumerable.Range(1, 37) yields the numbers 1 through 37, so the loop adds 37 options
            // labelled "Möglichkeit 1" to "Möglichkeit 37".
            foreach (var i in Enumerable.Range(1, 37))
            {
                // Each option is a nullable bool with a fresh Guid key and the Expander flag.
                unterAbschnitt.Add(new BT_ErfassungsfeldInfo<bool?>() { AnzeigeText = "Möglichkeit " + i, Schluessel = Guid.NewGuid().ToString(), Kennzeichen = BT_Kennzeichen.Expander });
            }

            // The last child of the expander is flagged Information instead of Expander.
            unterAbschnitt.Add(new BT_ErfassungsfeldInfo<bool?>() { Schluessel = Guid.NewGuid().ToString(), AnzeigeText = "Was ganz anderes", Kennzeichen = BT_Kennzeichen.Information });



            // This pass runs only for the exact erf string "EFI Schritt 2". Existing flags are
            // kept and ExpanderStandard is ORed in, so a field with PdfButton | VideoButton ends
            // up with PdfButton | VideoButton | ExpanderStandard. A null Kennzeichen becomes
            // ExpanderStandard alone. Because this pass runs before the lock-all pass, a locked
            // tree for this erf carries both added flags.
            if (erf == "EFI Schritt 2")
                hlp.getFlatListOfShit(x).ForEach(xx => { if (xx.Kennzeichen.HasValue) xx.Kennzeichen = xx.Kennzeichen.Value | BT_Kennzeichen.ExpanderStandard; else xx.Kennzeichen = BT_Kennzeichen.ExpanderStandard; });


            // The lock-all state is read after the whole tree is built, so it covers every node
            // that the flat list yields, including those added through KindInfos, as far as that
            // list includes them.
            if (_val_allDisabled)
            {
                // The lock-all switch is filtered out by comparing against the key drawn at the
                // top of the method, so the switch itself never gets NurAnzeige or loses its
                // required setting. ToList is needed here because ForEach is called on the
                // filtered result.
                var f = hlp.getFlatListOfShit(x).Where(k => k.Schluessel!=_val_allDisabled_ID.ToString()).ToList();
                // Each remaining entry gets NurAnzeige ORed into its flags, or NurAnzeige alone if
                // its Kennzeichen is null. PflichtFeld is also cleared, so a locked form contains
                // no required fields.
                f.ForEach(xx => { if (xx.Kennzeichen.HasValue) xx.Kennzeichen = xx.Kennzeichen.Value | BT_Kennzeichen.NurAnzeige; else xx.Kennzeichen = BT_Kennzeichen.NurAnzeige; xx.PflichtFeld = false; });
            }



            // The caller receives the newly built root. Apart from the returned tree, the only
            // state this call changes is _val_allDisabled_ID.
            return x;
        }
    }
}
